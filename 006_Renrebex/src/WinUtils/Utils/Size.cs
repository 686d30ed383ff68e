/*
 * An immutable pair of doubles for a width and height. Equality compares both exactly, and the
 * hash mixes both values, so a Size can serve as a dictionary key.
 */
using System;

namespace Renrebex.WinUtils.Utils
{
    /// <summary>
    /// A width and height in pixels. Empty is 0x0, the value of a size not yet measured.
    /// </summary>
    public struct Size : IEquatable<Size>
    {
        public static readonly Size Empty = new Size(0d, 0d);

        private readonly double width;
        private readonly double height;

        public Size(double width, double height)
        {
            this.width = width;
            this.height = height;
        }

        public double Width { get { return width; } }
        public double Height { get { return height; } }

        public bool Equals(Size other)
        {
            // Compares exactly, with no tolerance. A size computed as 0.1 + 0.2 does not equal
            // 0.3, and a size holding NaN is not equal even to itself.
            return width == other.width && height == other.height;
        }

        public override bool Equals(object obj)
        {
            return obj is Size && Equals((Size)obj);
        }

        public override int GetHashCode()
        {
            // Scaling the height's hash keeps swapped sizes such as 2x3 and 3x2 from always
            // hashing alike.
            return width.GetHashCode() ^ (height.GetHashCode() * 397);
        }

        public static bool operator ==(Size a, Size b)
        {
            return a.Equals(b);
        }

        public static bool operator !=(Size a, Size b)
        {
            return !a.Equals(b);
        }

        public override string ToString()
        {
            // The doubles are formatted in the current culture, so 1.5 by 2 reads "1.5x2" or
            // "1,5x2".
            return width + "x" + height;
        }
    }
}

/*
 * Width and height pair that rejects negative values when built with the constructor and prints
 * itself as text.
 */
using System;

namespace PlatformPCL.Display
{
    public struct Size
    {
        public double Width;
        public double Height;

        /// <summary>
        /// A negative value throws ArgumentException; the public fields and the default value do
        /// not go through this check.
        /// </summary>
        public Size(double width, double height)
        {
            if (width < 0) {
                throw new ArgumentException("The width value is less than 0.");
            }

            if (height < 0) {
                throw new ArgumentException("The height value is less than 0.");
            }

            Width = width;
            Height = height;
        }


        internal string DebugDisplayString { get { return Width + "  " + Height; } }

        public override string ToString()
        {
            // Doubled braces produce literal braces, so Size(3, 4) prints {Width:3 Height:4}.
            return string.Format("{{Width:{0} Height:{1}}}", Width, Height);
        }
    }
}

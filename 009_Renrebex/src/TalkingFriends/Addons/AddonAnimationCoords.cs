/*
 * Holds an addon's X, Y and Z position in an animation, with exact equality operators and a
 * negative-infinity placeholder that stands for a default.
 */
using System.Linq;
using Windows.Foundation;

namespace Renrebex.TalkingFriends.Addons
{
    public struct AddonAnimationCoords
    {
        public double X;
        public double Y;
        /// <summary>
        /// Z position of addon in animation.
        /// </summary>
        public double Z;

        public AddonAnimationCoords(double x, double y, double width, double height, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public static bool operator ==(AddonAnimationCoords a, AddonAnimationCoords b)
        {
            // Uses exact floating-point comparison, so coordinates that differ only by rounding
            // count as unequal, while negative infinity equals itself, so the placeholder matches
            // its own copies.
            return a.X == b.X && a.Y == b.Y && a.Z == b.Z;
        }

        public static bool operator !=(AddonAnimationCoords a, AddonAnimationCoords b)
        {
            return !(a == b);
        }

        // This value must be different from any valid coordinates.
        public static readonly AddonAnimationCoords PlaceholderForDefault = new AddonAnimationCoords(
            double.NegativeInfinity, double.NegativeInfinity, double.NegativeInfinity, double.NegativeInfinity, double.NegativeInfinity);
    }
}

/*
 * Holds fixed rectangles for named touch areas. BaseScene registers DEBUG_ZONE, HEAD, BODY and
 * BALLS with its touch zone manager.
 */
using PlatformPCL.Display;

namespace Renrebex.GameClient.Utils
{
    public sealed class TouchZones
    {
        public static readonly Rectangle DEBUG_ZONE = new Rectangle(270, 0, 30, 30);
        public static readonly Rectangle HEAD = new Rectangle(100, 100, 115, 106);
        public static readonly Rectangle BODY = new Rectangle(100, 205, 115, 162);
        public static readonly Rectangle BALLS = new Rectangle(115, 287, 80, 58);
        public static readonly Rectangle GIFT = new Rectangle(81, 173, 151, 159);
    }
}

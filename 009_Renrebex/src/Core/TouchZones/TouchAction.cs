/*
 * Touch actions are numbered 1 to 3, so default(TouchAction), which is zero, matches no member.
 */
namespace Renrebex.Core.TouchZones
{
    public enum TouchAction
    {
        Down = 1,

        Move = 2,

        Up = 3
    }
}

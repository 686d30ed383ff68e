/*
 * Pressed, moved and released touch states, plus Unknown.
 */
namespace Renrebex.Core.TouchZones
{
    public enum TouchEventState
    {
        Pressed,

        Moved,

        Released,

        Unknown
    }
}

/*
 * Four slide directions, plus None for no direction.
 */
namespace Renrebex.Core.TouchZones
{
    public enum SlideDirection
    {
        Left,

        Right,

        Up,

        Down,

        None
    }
}

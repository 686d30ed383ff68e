/*
 * Callback signature that receives the direction of a slide gesture.
 */
namespace Renrebex.Core.TouchZones
{
    public delegate void SlideGestureDelegate(SlideDirection direction);
}

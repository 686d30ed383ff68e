/*
 * Tracking callback that takes x and y coordinates and returns a bool.
 */
namespace Renrebex.Core.TouchZones
{
    public delegate bool TrackDelegate(int x, int y);
}

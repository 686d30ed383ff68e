/*
 * Callback that takes the x and y coordinates where tracking starts.
 */
namespace Renrebex.Core.TouchZones
{
    public delegate void TrackStartDelegate(int x, int y);
}

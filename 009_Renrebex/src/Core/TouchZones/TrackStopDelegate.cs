/*
 * Callback with no parameters, for the end of tracking.
 */
namespace Renrebex.Core.TouchZones
{
    public delegate void TrackStopDelegate();
}

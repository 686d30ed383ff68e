/*
 * Four screen orientations; the zero default is Portrait.
 */
namespace Renrebex.WinUtils.Utils
{
    public enum Orientation
    {
        Portrait,
        PortraitFlipped,
        Landscape,
        LandscapeFlipped
    }
}

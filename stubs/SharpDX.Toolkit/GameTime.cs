// Stands in for SharpDX.Toolkit.GameTime (SharpDX Toolkit renderer); the game names the type only.
namespace SharpDX.Toolkit
{
    public class GameTime
    {
    }
}

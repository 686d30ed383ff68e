// Stands in for SharpDX.Toolkit.Content.ContentManager (SharpDX Toolkit renderer); the game names
// the type only.
namespace SharpDX.Toolkit.Content
{
    public class ContentManager
    {
    }
}

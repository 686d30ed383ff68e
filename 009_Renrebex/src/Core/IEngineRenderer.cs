/*
 * Sets out a SharpDX Toolkit renderer that holds a graphics device, a content manager and a
 * scene-to-video matrix, and is loaded, drawn once per GameTime and unloaded.
 */
using SharpDX;
using SharpDX.Toolkit;
using SharpDX.Toolkit.Content;
using SharpDX.Toolkit.Graphics;

namespace Renrebex.Core
{
    public interface IEngineRenderer
    {
        GraphicsDevice GraphicsDevice { get; set; }

        ContentManager ContentManager { get; set; }

        Matrix SceneToVideoTransform { get; set; }

        void Load();

        void Draw(GameTime time);

        void Unload();
    }
}

// Stands in for SharpDX.Toolkit.Graphics.Texture2D (SharpDX Toolkit renderer): a holder of the
// Direct3D 11 texture it wraps.
namespace SharpDX.Toolkit.Graphics
{
    public class Texture2D
    {
        private readonly SharpDX.Direct3D11.Texture2D texture;

        private Texture2D(SharpDX.Direct3D11.Texture2D texture)
        {
            this.texture = texture;
        }

        public static Texture2D New(GraphicsDevice device, SharpDX.Direct3D11.Texture2D texture)
        {
            return new Texture2D(texture);
        }
    }
}

// Stands in for SharpDX.Toolkit.Graphics.GraphicsDevice (SharpDX Toolkit renderer): a holder of
// the Direct3D 11 device it wraps.
namespace SharpDX.Toolkit.Graphics
{
    public class GraphicsDevice
    {
        private readonly SharpDX.Direct3D11.Device device;

        public GraphicsDevice(SharpDX.Direct3D11.Device device)
        {
            this.device = device;
        }

        public static implicit operator SharpDX.Direct3D11.Device(GraphicsDevice graphicsDevice)
        {
            return graphicsDevice == null ? null : graphicsDevice.device;
        }
    }
}

/*
 * A recorded frame with a settable duration in milliseconds that writes its pixels into a buffer
 * the caller supplies.
 */
namespace Renrebex.Core.Recording
{
    public interface IFrameInfo
    {
        int DurationInMiliseconds { get; set; }

        void GetFramePixelBuffer(byte[] pixelBuffer);
    }
}

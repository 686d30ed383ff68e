/*
 * Names three kinds of bitmap source: video frame, image, or none.
 */
using System; using System.Threading.Tasks;
using Windows.Storage;
using Windows.UI.Xaml.Media.Imaging;

namespace Renrebex.Core.Animations
{
    public enum BitmapProxyType
    {
        VideoFrame,
        Image,
        None
    }
}

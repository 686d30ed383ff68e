/*
 * Builds a bitmap image source stream or a bitmap image from an asset path and returns each as an
 * untyped object.
 */
using System.Threading.Tasks;

namespace Renrebex.TalkingFriends.Addons
{
    public interface IStreamFactory
    {
        Task<object> CreateBitmapImageSourceStream(string assetPath);

        Task<object> CreateBitmapImage(string assetPath);
    }
}

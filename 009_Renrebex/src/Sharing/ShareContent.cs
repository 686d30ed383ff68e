/*
 * Kinds of share content: video, image, or none.
 */
namespace Renrebex.Sharing
{
    public enum ShareContent
    {
        Video,

        Image,

        None
    }
}

/*
 * Callback that receives a sender and an ImageSharingResult.
 */
namespace Renrebex.XAML
{
    public delegate void ShareListDelegate(object sender, ImageSharingResult result);
}

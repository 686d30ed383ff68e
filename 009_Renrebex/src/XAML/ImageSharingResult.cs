/*
 * Image sharing results: successful, failed, dismissed or unknown.
 */
namespace Renrebex.XAML
{
    public enum ImageSharingResult
    {
        Successful,

        Failed,

        Dismissed,

        Unknown
    }
}

/*
 * YouTube share results: canceled, upload pressed or unknown.
 */
namespace Renrebex.XAML
{
    public enum YouTubeShareResult
    {
        Canceled,

        UploadPressed,

        Unknown
    }
}

/*
 * Outcomes of a video upload, one of which is that an upload is already running.
 */
namespace Renrebex.Sharing
{
    public enum VideoUploadResult
    {
        AlreadyUploading,

        Failed,

        Success,

        Unknown
    }
}

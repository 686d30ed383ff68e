// Stands in for Google.Apis.Upload (the Google API client's resumable media upload types) as
// YoutubeHelper uses them.
using System;

namespace Google.Apis.Upload
{
    public enum UploadStatus
    {
        NotStarted,
        Starting,
        Uploading,
        Completed,
        Failed
    }

    public interface IUploadProgress
    {
        UploadStatus Status { get; }

        long BytesSent { get; }

        Exception Exception { get; }
    }

    internal class UploadProgress : IUploadProgress
    {
        public UploadProgress(UploadStatus status, long bytesSent, Exception exception)
        {
            Status = status;
            BytesSent = bytesSent;
            Exception = exception;
        }

        public UploadStatus Status { get; private set; }

        public long BytesSent { get; private set; }

        public Exception Exception { get; private set; }
    }

    public static class ResumableUpload<TResponse>
    {
        /// <summary>
        /// The smallest chunk a resumable upload sends: 256 KB.
        /// </summary>
        public const int MinimumChunkSize = 256 * 1024;
    }
}

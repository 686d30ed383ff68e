// Stands in for the Google YouTube Data API v3 client (Google.Apis.YouTube.v3, Google.Apis.Services):
// the service surface YoutubeHelper calls. No Google server is reachable here and nothing ever
// signs in, so an upload ends Failed without sending anything.
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Google.Apis.Upload;
using Google.Apis.YouTube.v3.Data;

namespace Google.Apis.Services
{
    public abstract class BaseClientService
    {
        public class Initializer
        {
            public object HttpClientInitializer { get; set; }

            public string ApplicationName { get; set; }
        }
    }
}

namespace Google.Apis.YouTube.v3
{
    public class YouTubeService : Google.Apis.Services.BaseClientService
    {
        public static class Scope
        {
            public const string YoutubeUpload = "https://www.googleapis.com/auth/youtube.upload";
        }

        public YouTubeService(Initializer initializer)
        {
            Videos = new VideosResource();
        }

        public VideosResource Videos { get; private set; }
    }

    public class VideosResource
    {
        internal VideosResource()
        {
        }

        public InsertMediaUpload Insert(Video body, string part, Stream stream, string contentType)
        {
            return new InsertMediaUpload();
        }

        /// <summary>
        /// A video upload. Without a signed-in credential it fails at once and reports that
        /// through ProgressChanged and its result; ResponseReceived is never raised.
        /// </summary>
        public class InsertMediaUpload
        {
            internal InsertMediaUpload()
            {
            }

            public int ChunkSize { get; set; }

            public event Action<IUploadProgress> ProgressChanged;

            public event Action<Video> ResponseReceived;

            public Task<IUploadProgress> UploadAsync(CancellationToken cancellationToken)
            {
                IUploadProgress progress = new UploadProgress(UploadStatus.Failed, 0,
                    new InvalidOperationException("Not signed in to YouTube: no Google service is available."));
                if (ProgressChanged != null)
                {
                    ProgressChanged(progress);
                }
                return Task.FromResult(progress);
            }
        }
    }
}

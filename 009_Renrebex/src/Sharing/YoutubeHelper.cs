/*
 * Uploads a recorded video file to YouTube through one static entry point: it signs the user in
 * with Google, lets them confirm or edit the title and description, sends the file as a resumable
 * upload and then offers a dialog for sharing the resulting link. The public UploadVideo stores
 * its arguments in static fields, removes any saved login and authenticates. It then hands off to
 * UploadLastVideo, which reads those fields, shows the share window and calls the private
 * UploadVideo overload for the transfer. While one call is running, a static flag makes any other
 * call return without doing anything, and the stored text fields are cleared once the completion
 * handler has run.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using Windows.Storage;
using Google.Apis.YouTube.v3;
using Google.Apis.Upload;
using Google.Apis.Util.Store;
using Windows.ApplicationModel.Activation;
using Google.Apis.Auth.OAuth2;
using Renrebex.Utils;
using Renrebex.Core;
using Windows.UI.Xaml.Media.Imaging;
using Renrebex.XAML;
using System.IO;
using Renrebex.TalkingFriends.Localization;
using Google.Apis.YouTube.v3.Data;
using Windows.UI.Popups;
using Renrebex.FunNetworks.Grid;

namespace Renrebex.Sharing
{
    public class YoutubeHelper
    {
        /// <summary>
        /// Set and reset only by the public UploadVideo, so a second call made while this is true
        /// returns at once and its handler is never invoked.
        /// </summary>
        static bool uploadingVideo = false;

        /// <summary>
        /// Carries the file from the public entry point to UploadLastVideo, which sets it back to
        /// null after an upload attempt.
        /// </summary>
        static StorageFile lastVideoFile = null;
        /// <summary>
        /// These four values carry the caller's text into UploadLastVideo, which reads them only
        /// after authentication has finished.
        /// </summary>
        static string lastVideoTitle;
        static string lastVideoDescription;
        static string lastLinkShareTitle;
        static string lastLinkShareMessage;

        /// <summary>
        /// Invoked once per accepted call with the final result; a null handler simply skips the
        /// notification.
        /// </summary>
        static EventHandler<YoutubeUploadEventArgs> completion;

        /// <summary>
        /// Being async void, the method cannot be awaited, so callers learn the outcome only
        /// through completionHandler. The tags check runs before any state is touched, so a missing
        /// tag list leaves the busy flag unset.
        /// </summary>
        public static async void UploadVideo(StorageFile videoFile, string title, string description, string linkShareTitle, string linkShareMessage, EventHandler<YoutubeUploadEventArgs> completionHandler)
        {
            //Check if tags are set and throw exception
            if(AppConfiguration.YoutubeTags == null)
            {
                throw new Exception("Missing YouTube tags in Renrebex.Code.AppConfiguration.YoutubeTags. Set tags prior to calling method UploadVideo() (preferably on app startup.)");
            }

            if (!uploadingVideo)
            {
                uploadingVideo = true;
                lastVideoTitle = title;
                lastVideoDescription = description;
                lastLinkShareTitle = linkShareTitle;
                lastLinkShareMessage = linkShareMessage;
                completion = completionHandler;
                // Stays Unknown when authentication yields no credential, so a failed sign-in is
                // reported as Unknown rather than Failed.
                VideoUploadResult result = VideoUploadResult.Unknown;
                // save file it's not deleted
                lastVideoFile = videoFile;
                // show spinner to load google login
                InfiniteProgressControl control = new InfiniteProgressControl();
                await control.ShowAsync();
                // Removes any authorization result stored under WebAuthResult.Name before sign-in
                // starts, the same step ClearYoutubeLoginData performs.
                await PasswordVaultDataStore.Default.DeleteAsync<WebAuthResult>(WebAuthResult.Name);
                UserCredential credential = await AuthenticateGoogleAccount();
                control.Hide(500);
                if (credential != null)
                {
                    result = await UploadLastVideo(credential);
                }
                // The busy flag is cleared before the handler runs, and the text fields are nulled
                // only after the handler returns.
                uploadingVideo = false;

                if (completion != null)
                {
                    // The sender is null because the helper has no instance.
                    completion(null, new YoutubeUploadEventArgs() { Result = result });
                }

                lastVideoTitle = null;
                lastVideoDescription = null;
                lastLinkShareTitle = null;
                lastLinkShareMessage = null;
                completion = null;
            }
        }

        /// <summary>
        /// async void, so callers cannot tell when the deletion has completed.
        /// </summary>
        public static async void ClearYoutubeLoginData()
        {
            await PasswordVaultDataStore.Default.DeleteAsync<WebAuthResult>(WebAuthResult.Name);
        }

        /// <summary>
        /// Requests only the upload scope and stores the token under the key "user". Any exception
        /// thrown during authorization is turned into a null credential, which makes the caller
        /// skip the upload.
        /// </summary>
        static async Task<UserCredential> AuthenticateGoogleAccount()
        {
            try
            {
                return await GoogleWebAuthorizationBroker.AuthorizeAsync(
                            AppConfiguration.YouTubeClientSecretJSONUri,
                            new[] { YouTubeService.Scope.YoutubeUpload },
                            "user",
                            CancellationToken.None);
            }
            catch (Exception e)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the watch link only when the server responded, the progress view reached
        /// completion and the user did not close it; every other outcome returns null. The progress
        /// popup is started before the transfer and awaited afterwards, so the method returns only
        /// after the popup has finished.
        /// </summary>
        static async Task<Uri> UploadVideo(UserCredential credential, StorageFile videoFile, string title, string description, string[] tags)
        {
            ProgressView progressView = new ProgressView();
            progressView.HideOnComplete = true;
            progressView.ProgressText = LocalizationManager.UploadingVideo;
            progressView.CompleteText = LocalizationManager.YtUploadedMessage;
            progressView.IconSource = new BitmapImage(CommonUtils.CreatePlatformUri("Images/recorder_menu_button_icon_youtube_large.png", "TalkingFriends"));
            Task progressViewTask = null;

            try
            {
                var youtubeService = new YouTubeService(new Google.Apis.Services.BaseClientService.Initializer()
                {
                    HttpClientInitializer = credential,
                    ApplicationName = "Talking Friends Application"
                });

                // The video is published as public and embeddable, with the caller's title,
                // description and tags.
                var video = new Video();
                video.Snippet = new VideoSnippet();
                video.Snippet.Title = title;
                video.Snippet.Description = description;
                video.Snippet.Tags = tags;
                video.Snippet.CategoryId = "24"; // See https://developers.google.com/youtube/v3/docs/videoCategories/list
                video.Status = new VideoStatus();
                video.Status.Embeddable = true;
                video.Status.PrivacyStatus = "public";
                var filepath = videoFile.Path;

                Uri videoUrl = null;
                bool cancelUploading = false;
                
                progressViewTask = progressView.ShowAsPopupAsync(delayHideInMiliseconds: 200);

                Action<IUploadProgress> uploadProgress = null;
                using (var fileStream = await videoFile.OpenStreamForReadAsync())
                {
                    // "snippet,status" names the parts of the Video object sent along with the
                    // file, and the content type is given generically as video.
                    var videosInsertRequest = youtubeService.Videos.Insert(video, "snippet,status", fileStream, "video/*");
                    // With the library's minimum chunk size, ProgressChanged fires after each
                    // small chunk, so the progress bar updates often.
                    videosInsertRequest.ChunkSize = ResumableUpload<Video>.MinimumChunkSize;

                    if (uploadProgress == null)
                    {
                        uploadProgress = (progress) =>
                        {
                            if(cancelUploading)
                            {
                                throw new Exception("Youtube upload was canceled");
                            }
                            switch (progress.Status)
                            {
                                case UploadStatus.Uploading:
                                    {
                                        // Fraction between 0 and 1 taken from the still-open
                                        // stream: for example, 5 MB sent of a 20 MB file gives
                                        // 0.25.
                                        float percentageComplete = (float)progress.BytesSent / (float)fileStream.Length;

                                        if(progressView != null)
                                        {
                                            Action action = () =>
                                            {
                                                progressView.Report(percentageComplete);
                                            };
                                            // Progress events are raised off the UI thread, so the
                                            // view is updated through the UI dispatcher.
                                            CommonUtils.RunOnUIThread(action);
                                        }
                                    }
                                    break;
                            }
                        };
                    }
                    videosInsertRequest.ProgressChanged += uploadProgress;

                    // The inserted Video's Id forms the watch link; if no response arrives,
                    // videoUrl stays null and the method returns null.
                    videosInsertRequest.ResponseReceived += (vid) =>
                    {
                        videoUrl = new Uri("http://www.youtube.com/watch?v=" + vid.Id);
                    };

                    EventHandler eventHandler = null;
                    CancellationTokenSource uploadCancelToken = null;
                    // When the progress view finishes after being closed by the user, the upload's
                    // token is cancelled. Nulling the token afterwards ensures Cancel runs at most
                    // once.
                    eventHandler = (s, e) =>
                    {
                        if(uploadCancelToken != null && progressView.WasClosed)
                        {
                            uploadCancelToken.Cancel(false);
                            uploadCancelToken = null;
                        }
                    };
                    uploadCancelToken = new CancellationTokenSource();
                    // The upload starts before the Finished handler is attached; the handler only
                    // reads uploadCancelToken, which already exists at this point.
                    var uploadTask = videosInsertRequest.UploadAsync(uploadCancelToken.Token);
                    progressView.Finished += eventHandler;

                    var uploadResult = await uploadTask;

                    // On Completed, reporting 1 lets the view finish and hide itself. Any other
                    // status keeps the view open with the failure text instead.
                    if (uploadResult != null)
                    {
                        switch (uploadResult.Status)
                        {
                            case UploadStatus.Completed:
                                progressView.Report(1);
                                break;
                            default:
                                progressView.HideOnComplete = false;
                                progressView.CompleteText = LocalizationManager.UploadFailed;
                                progressView.Report(1);
                                break;
                        }
                    }
                }

                // Waits for the popup to close so the checks below see its final state.
                await progressViewTask;

                // If the user closed the view during the upload, null is returned even when the
                // server had already accepted the video.
                if (progressView.IsComplete && !progressView.WasClosed)
                {
                    return videoUrl;
                }

                cancelUploading = true;

                return null;
            }
            catch (Exception)
            {
                // Runs only if the popup was already shown: it switches the popup to the failure
                // message and waits for it to close before returning null.
                if (progressView != null && progressViewTask != null)
                {
                    progressView.HideOnComplete = false;
                    progressView.CompleteText = LocalizationManager.UploadFailed;
                    progressView.Report(1);

                    await progressViewTask;
                }
            }

            return null;
        }

        static async Task<VideoUploadResult> UploadLastVideo(UserCredential credential)
        {
            // Pre-fills the share window with the caller's text, or with placeholder words when
            // that text is null.
            YouTubeShare shareWindow = new YouTubeShare();
            shareWindow.Title = lastVideoTitle != null ? lastVideoTitle : "Title";
            shareWindow.Description = lastVideoDescription != null ? lastVideoDescription : "Description";

            await shareWindow.ShowAsPopupAsync(delayHideInMiliseconds: 300);

            // Any outcome other than pressing Upload, such as closing the window, reports Failed
            // rather than Unknown.
            if(shareWindow.ShareResult != YouTubeShareResult.UploadPressed)
            {
                return VideoUploadResult.Failed;
            }

            Uri videoUrl = await UploadVideo(credential, lastVideoFile, shareWindow.Title, shareWindow.Description, AppConfiguration.YoutubeTags);

            if (videoUrl != null)
            {
                GridManager.Instance.ParseShareText("videoLink");

                string notificationTitle = lastLinkShareTitle;
                string notificationMessage = lastLinkShareMessage;

                // Builds the share text. For example, "Watch %s now" with link L becomes "Watch L
                // now" (every %s is replaced), "Look" becomes "Look \nL", and a null message
                // becomes just L.
                if (notificationMessage != null)
                {
                    if (notificationMessage.Contains("%s"))
                    {
                        notificationMessage = notificationMessage.Replace("%s", videoUrl.ToString());
                    }
                    else
                    {
                        notificationMessage = notificationMessage + " \n" + videoUrl.ToString();
                    }
                }
                else
                {
                    notificationMessage = videoUrl.ToString();
                }

                // Shown only after a successful upload; the title may be null when the caller
                // passed none.
                var shareLink = new ShareLinkDialog()
                {
                    IconSource = new BitmapImage(CommonUtils.CreatePlatformUri("Images/recorder_menu_button_icon_youtube_large.png", "TalkingFriends")),
                    NotificationText = LocalizationManager.YtUploadedMessage,
                    ShareTitle = notificationTitle,
                    ShareMessage = notificationMessage
                };

                await shareLink.ShowAsPopupAsync(delayHideInMiliseconds: 0);
            }

            // Reached after an upload attempt, whether it succeeded or not; the early return above
            // leaves the file reference in place.
            lastVideoFile = null;
            return videoUrl != null ? VideoUploadResult.Success : VideoUploadResult.Failed;
        }

        /// <summary>
        /// Passes the result of a continued web authentication activation to the Google
        /// continuation manager, which completes the pending authorization.
        /// </summary>
        public async static void ContinueAuthenticationAsync(IWebAuthenticationBrokerContinuationEventArgs args)
        {
            var data = args.WebAuthenticationResult;
            GoogleAuthorizationContinuationManager.ContinueAuthenticationAsync(data);
        }
    }
}

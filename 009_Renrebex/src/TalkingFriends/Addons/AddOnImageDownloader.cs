/*
 * Downloads add-on and category images into the app's local storage folder and keeps an in-memory
 * list of the image files already stored there. The constructor starts a background scan of the
 * add-on folder, and the download loop waits for that scan to finish before checking any image
 * against the list. Callers queue (local path, remote URL) pairs through CheckAndDownload, and one
 * worker loop at a time drains the shared queue. For each item it raises OnCachedFileReady or
 * OnDownloadFinished, and it raises OnDownloadQueueFinished when the queue empties. ensureLock
 * guards the queue, downloadLock guards the isDownloading flag, and the cached-path list is locked
 * on itself.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Windows.Storage;
using Windows.Storage.Streams;
using Renrebex.Utils;

namespace Renrebex.TalkingFriends.Addons
{
    public class AddOnImageDownloader
    {
        /// <summary>
        /// Lock order is always ensureLock first, then downloadLock, both here and when the loop
        /// ends, so the two locks cannot deadlock each other.
        /// </summary>
        private object ensureLock = new object();
        private object downloadLock = new object();

        private StoreInventory storeInventory;
        private StorageFolder localFolder;
        /// <summary>
        /// Each pair holds the local relative path in Item1 and the remote URL in Item2, and the
        /// loop takes items from the front with PopFirst.
        /// </summary>
        private List<Tuple<string, string>> imagesToDownload = new List<Tuple<string, string>>();
        private bool isDownloading;
        private bool isLocalCacheReady;
        /// <summary>
        /// Scanned paths are relative to the local folder, with forward slashes and no leading
        /// slash. Downloaded files are added using the local path exactly as the caller gave it.
        /// </summary>
        private List<string> localCachedFiles = new List<string>();
        /// <summary>
        /// Completed once by the startup scan, which lets any download loop that started early go
        /// on past its await.
        /// </summary>
        private TaskCompletionSource<bool> localCacheSearchFinished = new TaskCompletionSource<bool>();

        public event EventHandler OnCacheReady;
        public event EventHandler OnDownloadQueueFinished;
        public event EventHandler<AddonImageDownloaderEventArgs> OnDownloadFinished;
        public event EventHandler<AddonImageDownloaderEventArgs> OnCachedFileReady;

        public bool IsDownloading
        {
            get
            {
                return isDownloading;
            }
        }

        public AddOnImageDownloader(StoreInventory storeInventory)
        {
            this.storeInventory = storeInventory;
            this.localFolder = ApplicationData.Current.LocalFolder;

            // The scan is not awaited, so the constructor returns before the cache is ready.
            CacheLocalFiles();
        }

        internal async void CheckAndDownload(AddOnCategory category)
        {
            // No icon is queued for the drinks category.
            if (!category.Id.Equals(AddOnCategory.DRINKS_CATEGORY_ID))
            {
                String url = this.storeInventory.GetCategoryIconUrl(category);
                String filepath = this.storeInventory.GetCategoryIconFilepath(category);
                EnsureImageExists(filepath, url);
            }
        }

        /// <summary>
        /// Consumable add-ons are skipped. Icon and preview pairs are queued for every other add-on
        /// without checking local storage first, because the loop does that check. All icons are
        /// queued ahead of all previews.
        /// </summary>
        internal void CheckAndDownload(List<AddOn> addOnsToDownload)
        {
            List<Tuple<string, string>> missingIcons = new List<Tuple<string, string>>();
            List<Tuple<string, string>> missingPreviews = new List<Tuple<string, string>>();

            foreach (AddOn addOn in addOnsToDownload)
            {
                if (!addOn.IsConsumable)
                {
                    string remoteIconPath = this.storeInventory.GetIconUrl(addOn);
                    string localIconPath = this.storeInventory.GetIconFilepath(addOn);
                    missingIcons.Add(new Tuple<string, string>(localIconPath, remoteIconPath));

                    string remotePreviewPath = this.storeInventory.GetPreviewOnUrl(addOn);
                    string localPreviewPath = this.storeInventory.GetPreviewOnFilepath(addOn);
                    missingPreviews.Add(new Tuple<string, string>(localPreviewPath, remotePreviewPath));
                }
            }

            EnsureAllImagesExists(missingIcons);
            EnsureAllImagesExists(missingPreviews);
        }

        private void CacheLocalFiles()
        {
            // Runs on the thread pool, so OnCacheReady is raised from a background thread. If the
            // add-on base folder is missing, the cache is still marked ready, with an empty list.
            Task.Run(async () =>
            {
                var localFolders = await this.localFolder.GetFoldersAsync();
                var addonCategory = localFolders.FirstOrDefault(folder => folder.Name == StoreInventory.LocalBaseUri);
                if (addonCategory != null)
                {
                    await BuildLocalFolderCache(addonCategory);
                }
                this.isLocalCacheReady = true;
                this.localCacheSearchFinished.TrySetResult(true);
                if (this.OnCacheReady != null)
                {
                    this.OnCacheReady(this, null);
                }
            });
        }

        /// <summary>
        /// Walks the folder depth-first, recording files in subfolders before the files of the
        /// folder itself.
        /// </summary>
        private async Task BuildLocalFolderCache(StorageFolder folder)
        {
            var folders = await folder.GetFoldersAsync();
            for (int i = 0; i < folders.Count; i++)
            {
                await BuildLocalFolderCache(folders[i]);
            }
            var files = await folder.GetFilesAsync();
            for (int i = 0; i < files.Count; i++)
            {
                lock (this.localCachedFiles)
                {
                    // For example, if the local folder is C:\L and the file is C:\L\a\b.png, the
                    // path becomes "\a\b.png", then "/a/b.png", and the leading slash is removed,
                    // leaving "a/b.png".
                    String path = files[i].Path.Replace(this.localFolder.Path, "").Replace("\\", "/");
                    if (path != null && path.Length > 0 && path[0] == '/')
                    {
                        path = path.Substring(1);
                    }
                    this.localCachedFiles.Add(path);
                }
            }
        }



        private void EnsureImageExists(String localPath, String remotePath)
        {
            lock (ensureLock)
            {
                imagesToDownload.Add(new Tuple<string, string>(localPath, remotePath));
                StartImageDownloading();
            }
        }

        private void EnsureAllImagesExists(List<Tuple<string, string>> imagePaths)
        {
            lock (ensureLock)
            {
                imagesToDownload.AddRange(imagePaths);
                StartImageDownloading();
            }
        }



        /// <summary>
        /// If a loop is already running, this returns at once. The running loop still picks up the
        /// new items because it re-reads the queue on every pass. Being async void, no caller can
        /// observe when it finishes or whether it fails.
        /// </summary>
        private async void StartImageDownloading()
        {
            lock (downloadLock)
            {
                if (isDownloading)
                {
                    return;
                }
                isDownloading = true;
            }

            await Task.Run(async () =>
            {
                await this.localCacheSearchFinished.Task;
                // The count is read outside ensureLock, while PopFirst is taken under it.
                while (imagesToDownload.Count > 0)
                {
                    Tuple<string, string> missingImage;
                    lock (ensureLock)
                    {
                        missingImage = imagesToDownload.PopFirst();
                    }
                    string localPath = missingImage.Item1;
                    string remotePath = missingImage.Item2;

                    if (CheckIfImageIsCached(localPath))
                    {
                        if (this.OnCachedFileReady != null)
                        {
                            this.OnCachedFileReady(this, new AddonImageDownloaderEventArgs(localPath, remotePath));
                        }
                        continue;
                    }
                    // DownloadImage swallows its failures, so OnDownloadFinished is raised even
                    // when no file was written.
                    await DownloadImage(new Uri(remotePath), localPath);
                    if (this.OnDownloadFinished != null)
                    {
                        this.OnDownloadFinished(this, new AddonImageDownloaderEventArgs(localPath, remotePath));
                    }
                }
            });

            if (this.OnDownloadQueueFinished != null)
            {
                this.OnDownloadQueueFinished(this, null);
            }

            // The flag is cleared and the queue re-checked under ensureLock. This way, items added
            // after the loop's last check but before the flag reset still start a new loop instead
            // of sitting idle.
            lock (ensureLock)
            {
                lock (downloadLock)
                {
                    isDownloading = false;
                }
                if (imagesToDownload.Count > 0)
                {
                    StartImageDownloading();
                }
            }
        }

        private async Task DownloadImage(Uri webUri, string localPath)
        {
            // Without a connection, nothing is written and the path is not added to the list, so a
            // later request for the same image tries again.
            if (!CommonUtils.IsInternetConnectionAvailable())
            {
                return;
            }
            HttpClient httpClient = null;
            Stream webInputStream = null;
            Stream fileOutputStream = null;
            StorageFile localCacheFile = null;

            try
            {
                httpClient = new HttpClient();
                webInputStream = await httpClient.GetStreamAsync(webUri);

                string localfileName = Path.GetFileName(localPath);
                StorageFolder localFolder = this.localFolder;
                StorageFolder localFileFolder = await FileUtils.GetOrCreateFolderFromPath(localFolder, localPath);
                // ReplaceExisting overwrites any older copy of the file with the same name.
                localCacheFile = await localFileFolder.CreateFileAsync(localfileName, CreationCollisionOption.ReplaceExisting);

                IRandomAccessStream randomAccessStream = await localCacheFile.OpenAsync(FileAccessMode.ReadWrite);

                fileOutputStream = randomAccessStream.AsStream();

                // A synchronous copy that blocks the worker thread until the whole response is
                // read.
                webInputStream.CopyTo(fileOutputStream);

                fileOutputStream.Dispose();
                webInputStream.Dispose();
                httpClient.Dispose();

                // The path is recorded only after the copy has completed, so a failed download is
                // never counted as cached.
                lock (this.localCachedFiles)
                {
                    this.localCachedFiles.Add(localPath);
                }
            }
            catch
            {
                // Any failure disposes whatever was opened and deletes the file that was created.
                // This stops a partial file from being picked up as cached by the next startup
                // scan. Errors from the delete are ignored.
                if (httpClient != null)
                {
                    httpClient.Dispose();
                }
                if (webInputStream != null)
                {
                    webInputStream.Dispose();
                }
                if (fileOutputStream != null)
                {
                    fileOutputStream.Dispose();
                }
                if (localCacheFile != null)
                {
                    try
                    {
                        await localCacheFile.DeleteAsync();
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Returns false until the startup scan ends. After that it uses an exact, case-sensitive
        /// string match against the recorded paths.
        /// </summary>
        internal bool CheckIfImageIsCached(string filePath)
        {
            if (!this.isLocalCacheReady)
            {
                return false;
            }
            return this.localCachedFiles.Contains(filePath);
        }
    }
}

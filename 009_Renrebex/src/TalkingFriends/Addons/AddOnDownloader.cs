using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Renrebex.WinUtils.Log;
using Windows.Storage;

namespace Renrebex.TalkingFriends.Addons
{
    /// <summary>
    /// Downloads queued add-on packages one at a time and unpacks them with AddonZipHelper into
    /// the extracted add-ons folder, reporting each step to the item's status listener. Items
    /// queued before the downloader is initialized wait until it is.
    /// </summary>
    public class AddOnDownloader
    {
        private const string TAG = "AddOnDownloader";

        private readonly StoreInventory storeInventory;
        private readonly Queue<AddOnDownloaderQueueItem> queue = new Queue<AddOnDownloaderQueueItem>();
        private bool initialized;
        private bool running;

        public event EventHandler Initialized;

        public AddOnDownloader(StoreInventory storeInventory, AddOnManager addOnManager)
        {
            this.storeInventory = storeInventory;
        }

        /// <summary>
        /// Called by AddOnManager after it has taken in new add-on data. Download URLs are built
        /// from the store inventory, so the downloader is initialized once that is ready; then
        /// Initialized is raised and any waiting downloads start.
        /// </summary>
        public void InitDownloaderServiceWithNewAddOnDataReceived()
        {
            if (!storeInventory.IsReady)
            {
                return;
            }
            lock (queue)
            {
                initialized = true;
            }
            var handler = Initialized;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
            StartIfNeeded();
        }

        public void Enqueue(AddOnDownloaderQueueItem item)
        {
            lock (queue)
            {
                queue.Enqueue(item);
            }
            item.StatusUpdateListener.OnPending();
            StartIfNeeded();
        }

        private void StartIfNeeded()
        {
            lock (queue)
            {
                if (!initialized || running || queue.Count == 0)
                {
                    return;
                }
                running = true;
            }
            Task.Run(ProcessQueueAsync);
        }

        private async Task ProcessQueueAsync()
        {
            while (true)
            {
                AddOnDownloaderQueueItem item;
                lock (queue)
                {
                    if (queue.Count == 0)
                    {
                        running = false;
                        return;
                    }
                    item = queue.Dequeue();
                }
                await DownloadAndInstallAsync(item);
            }
        }

        private async Task DownloadAndInstallAsync(AddOnDownloaderQueueItem item)
        {
            var listener = item.StatusUpdateListener;
            // The current version may have been installed since the item was queued.
            if (item.GetInstallState() == AddonInfoState.Installed)
            {
                listener.OnFinished();
                return;
            }
            try
            {
                listener.OnStarted();
                Logger.DebugT(TAG, "Downloading " + item.Description + " from " + item.AddOnUri);
                using (var package = await DownloadAsync(item.AddOnUri, listener))
                {
                    var destinationFolder = await ApplicationData.Current.LocalFolder.CreateFolderAsync(
                        AddonDownloaderService.EXTRACTED_ADDONS_FOLDER, CreationCollisionOption.OpenIfExists);
                    await AddonZipHelper.UnZipFileAsync(item.AddOnUri, package, destinationFolder,
                        e => listener.OnProgressChange((int)Math.Round(e.Progress * 100), true));
                }
                listener.OnFinished();
            }
            catch (Exception e)
            {
                Logger.ErrorT(TAG, e, "Error installing " + item.Description);
                listener.OnError(e);
            }
        }

        /// <summary>
        /// Reads the whole package into memory, reporting the percentage received when the server
        /// sends the length.
        /// </summary>
        private static async Task<Stream> DownloadAsync(Uri uri, IDownloadStatusUpdateListener listener)
        {
            using (var client = new HttpClient())
            using (var response = await client.GetAsync(uri, HttpCompletionOption.ResponseHeadersRead))
            {
                response.EnsureSuccessStatusCode();
                long? length = response.Content.Headers.ContentLength;
                var package = new MemoryStream();
                using (var input = await response.Content.ReadAsStreamAsync())
                {
                    var buffer = new byte[81920];
                    int read;
                    while ((read = await input.ReadAsync(buffer, 0, buffer.Length)) > 0)
                    {
                        package.Write(buffer, 0, read);
                        if (length.HasValue && length.Value > 0)
                        {
                            listener.OnProgressChange((int)(package.Length * 100 / length.Value), false);
                        }
                    }
                }
                package.Position = 0;
                return package;
            }
        }
    }
}

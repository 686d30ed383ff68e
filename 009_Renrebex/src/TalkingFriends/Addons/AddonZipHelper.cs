/*
 * Unpacks an addon zip stream into a storage folder, reports progress while it works, and then
 * saves the addon's description as JSON. UnZipFileAsync exposes the task as a WinRT IAsyncAction.
 * The helper walks every entry and skips any whose path is rooted or climbs with "..". It writes
 * each remaining file through a recursive method that creates folders along the way. Each written
 * file is also passed to AddonInfoParser, which fills a shared AddonInfo. FinishUp and the JSON
 * save run only after all entries are done.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Threading.Tasks;
using Windows.Foundation;
using Windows.Storage;
using Windows.Storage.Streams;

namespace Renrebex.TalkingFriends.Addons {
    public sealed class AddonZipHelper {
        private const string TAG = "AddonZipHelper";

        public static IAsyncAction UnZipFileAsync(Uri addonUri, Stream zipFileStream, StorageFolder destinationFolder, Action<AddonProgressEventArgs> OnAddonExtractProgress) {
            return UnZipFileHelper(addonUri, zipFileStream, destinationFolder, OnAddonExtractProgress).AsAsyncAction();
        }

        private static async Task UnZipFileHelper(Uri addonUri, Stream zipFileStream, StorageFolder destinationFolder, Action<AddonProgressEventArgs> OnAddonExtractProgress) {
            // AddonInfo is given the extracted-addons path under the app's local folder, while
            // files are written through the destinationFolder argument.
            string addonUnzipDestinationPath = ApplicationData.Current.LocalFolder.Path + "/" + AddonDownloaderService.EXTRACTED_ADDONS_FOLDER;
            var addonInfo = new AddonInfo(addonUri, addonUnzipDestinationPath);
            
            using (var zipArchive = new ZipArchive(zipFileStream, ZipArchiveMode.Read)) {
                int entriesExtracted = 0;
                // Starts at -1 so the first entry is always reported, even if its rounded
                // percentage is 0.
                int currentProgressPercent = -1;

                foreach (var entry in zipArchive.Entries) {
                    if (IsEntryPathInsideFolder(entry.FullName)) {
                        await UnzipZipArchiveEntryAsync(entry, entry.FullName, destinationFolder, addonInfo);
                    }
                    // Skipped entries are counted too, so progress still reaches 1.0 on the last
                    // entry.
                    ++entriesExtracted;

                    // With 3 entries this gives 0.333, 0.667 and 1.0, which round to 33, 67 and
                    // 100, so each one is reported. With 400 entries, entries 1 and 2 both round
                    // to 0, because Math.Round sends 0.5 to the even 0, so only entry 1 is
                    // reported.
                    var addonProgress = (double) entriesExtracted/zipArchive.Entries.Count;
                    var newProgressPercent = (int) Math.Round(addonProgress*100);
                    // only dispatch progress change, if integer part of percentage has increased
                    if (currentProgressPercent != newProgressPercent) {
                        var eventArgs = new AddonProgressEventArgs();
                        eventArgs.AddonUri = addonUri;
                        eventArgs.Progress = addonProgress;
                        OnAddonExtractProgress(eventArgs);
                    }
                    currentProgressPercent = newProgressPercent;
                }
            }
            // Runs only after every entry has been fed to the parser, and before the info is
            // saved.
            addonInfo.FinishUp();
            
            // save addon info json to file
            string jsonFilename = AddonInfoParser.CreateJsonFilenameFromUri(addonUri);
            await AddonInfoParser.SaveToFile(addonInfo, jsonFilename);
        }

        /// <summary>
        /// An empty path counts as inside. "a/../b" is rejected because one segment is exactly
        /// "..", while "a/..b" is allowed.
        /// </summary>
        private static bool IsEntryPathInsideFolder(string entryPath) {
            if (string.IsNullOrEmpty(entryPath)) {
                return true;
            }
            if (Path.IsPathRooted(entryPath) || entryPath.StartsWith("/") || entryPath.StartsWith("\\")) {
                return false;
            }
            foreach (var segment in entryPath.Split('/', '\\')) {
                if (segment == "..") {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Only a forward slash counts, so a backslash path goes straight to the file branch.
        /// </summary>
        private static bool IfPathContainDirectory(string entryPath) {
            if (string.IsNullOrEmpty(entryPath)) {
                return false;
            }
            return entryPath.Contains("/");
        }

        /// <summary>
        /// For "skins/cat/eye.png", the directory part is opened or created under unzipFolder, and
        /// the method calls itself with "eye.png". That name has no "/", so the call writes the
        /// file. A directory entry such as "skins/" has an empty file name, so only the folder is
        /// created.
        /// </summary>
        private static async Task UnzipZipArchiveEntryAsync(ZipArchiveEntry entry, string filePath, StorageFolder unzipFolder, AddonInfo addonInfo) {
            if (IfPathContainDirectory(filePath)) {
                string dirpath = Path.GetDirectoryName(filePath);
                unzipFolder = await unzipFolder.CreateFolderAsync(dirpath, CreationCollisionOption.OpenIfExists);
                var fileName = Path.GetFileName(filePath);
                if (!string.IsNullOrEmpty(fileName)) {
                    await UnzipZipArchiveEntryAsync(entry, fileName, unzipFolder, addonInfo);
                }
            }
            else {

                using (Stream fileDataStream = entry.Open()) {
                    // The whole entry is buffered in memory, sized by its uncompressed length. The
                    // loop is needed because Read may return fewer bytes than requested.
                    byte[] buffer = new byte[entry.Length];
                    int bytesRead = 0;
                    while (bytesRead < buffer.Length) {
                        int read = fileDataStream.Read(buffer, bytesRead, buffer.Length - bytesRead);
                        if (read <= 0) {
                            break;
                        }
                        bytesRead += read;
                    }

                    // ReplaceExisting overwrites a file left by an earlier extraction.
                    StorageFile file = await unzipFolder.CreateFileAsync(entry.Name, CreationCollisionOption.ReplaceExisting);
                    using (IRandomAccessStream zipStream = await file.OpenAsync(FileAccessMode.ReadWrite))
                    using (Stream outputStream = zipStream.AsStreamForWrite() ) {
                        outputStream.Write(buffer, 0, buffer.Length);
                        outputStream.Flush();
                    }
                }

                // Gives the parser a factory that opens a fresh stream on the entry, because the
                // stream above has already been disposed.
                Func<Task<Stream>> createZipStream = async () => entry.Open();
                await AddonInfoParser.ParseAddonInfoData(addonInfo, entry.Name, entry.FullName, createZipStream);
            }
        }
    }
}

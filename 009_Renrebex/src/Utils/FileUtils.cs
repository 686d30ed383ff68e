namespace Renrebex.Utils
{
	using System;
    using System.Collections.Generic;
	using System.Linq;
	using System.Threading.Tasks;
	using Windows.Storage;
	using Renrebex.WinUtils.Log;

    using System.IO;
    using System.Threading;
    
    using SharpDX.IO;

    /// <summary>
    /// Helper functions for dealing with file system and operations.
    /// </summary>
	public static class FileUtils
	{
        private static Dictionary<string, Stream> cachedStreams = new Dictionary<string, Stream>();
        private static SemaphoreSlim writeSemaphore = new SemaphoreSlim(1, 1);

        public static async Task<Stream> GetCachedFileStreamAsync(Uri fileUri)
        {
            // The cache key is the content URI's original string, so two URIs that resolve to the
            // same content URI share one cached stream.
            Uri file = fileUri.GetContentUri();
            await writeSemaphore.WaitAsync();

            if (cachedStreams.ContainsKey(file.OriginalString))
            {
                Stream returnStream = cachedStreams[file.OriginalString];
                // Every caller gets the same Stream instance, rewound to the start; concurrent
                // readers share its position, and disposing it breaks later cache hits.
                try
                {
                    returnStream.Seek(0, SeekOrigin.Begin);
                }
                finally
                {
                    writeSemaphore.Release();
                }
                return returnStream;
            }
            else
            {
                writeSemaphore.Release();

                // The semaphore is released while the file opens so other callers are not blocked
                // by I/O; two callers can then both open the same file, and only the first stream
                // added is cached while the second caller still gets its own uncached stream.
                Stream stream = await GetFileStreamAsync(fileUri);

                await writeSemaphore.WaitAsync();

                if(!cachedStreams.ContainsKey(file.OriginalString))
                {
                    cachedStreams.Add(file.OriginalString, stream);
                }

                writeSemaphore.Release();

                return stream;
            }
        }

        /// <summary>
        /// Opens a file stream for reading for the given file uri.
        /// </summary>
        /// <param name="fileUri">The relative file uri given.</param>
        /// <returns>An opened stream for reading.</returns>
        public static async Task<Stream> GetFileStreamAsync(Uri fileUri)
        {
            Stream fileStream = null;
            var file = await StorageFile.GetFileFromApplicationUriAsync(fileUri.GetContentUri());
            var inputStream = await file.OpenAsync(FileAccessMode.Read);

            fileStream = inputStream.AsStream();

            return fileStream;
        }


        /// <summary>
        /// Gets or creates a folder from the given path within the given root folder.
        /// </summary>
        /// <param name="root">The root folder, where the path exists.</param>
        /// <param name="folderPath">The folder path.</param>
        /// <returns>A task that returns the created/extracted folder at the given path.</returns>
        public static async Task<StorageFolder> GetOrCreateFolderFromPath(this StorageFolder root, string folderPath)
        {
            StorageFolder foundFolder = root;
            string[] folders;
            folders = folderPath.Split('/');

            // The last segment is treated as a file name and skipped, so "a/b/c.txt" creates or
            // opens "a" and "b" and returns "b"; a path with no '/' returns the root itself.
            for (int i = 0; i < folders.Length - 1; i++)
            {
                // OpenIfExists makes repeated calls idempotent instead of failing on existing
                // folders.
                StorageFolder tempFolder = await foundFolder.CreateFolderAsync(folders[i], CreationCollisionOption.OpenIfExists);
                foundFolder = tempFolder;
            }

            return foundFolder;
        }


        /// <summary>
        /// Opens the target file at the given path within the root folder.
        /// </summary>
        /// <param name="root">The root folder, where the path exists.</param>
        /// <param name="path">The file path.</param>
        /// <returns>A task that returns the opened file at the given path, or null if the folder is not found.</returns>
        public static async Task<StorageFile> OpenFileFromPath(this StorageFolder root, string path)
        {
            StorageFile foundFile = null;

            if (root != null && path != null)
            {
                StorageFolder foundFolder = root;

                string[] folders;
                folders = path.Split('/');

                // All segments but the last are folder names matched exactly by Name; the first
                // one missing ends the search with null rather than an exception.
                for (int i = 0; i < folders.Length - 1; i++)
                {
                    IReadOnlyList<StorageFolder> folderList = await foundFolder.GetFoldersAsync();
                    // An empty folder cannot contain the next segment, so the lookup stops here.
                    if (folderList == null || folderList.Count == 0)
                    {
                        return null;
                    }

                    bool tempFolderFound = false;
                    for (int j = 0; j < folderList.Count; j++)
                    {
                        if (folderList[j].Name == folders[i])
                        {
                            foundFolder = folderList[j];
                            tempFolderFound = true;
                            break;
                        }
                    }

                    if (foundFolder == null || !tempFolderFound)
                    {
                        return null;
                    }
                }

                IStorageItem storageItem = null;
                if (foundFolder != null)
                {
                    IReadOnlyList<StorageFile> fileList = await foundFolder.GetFilesAsync();
                    // The last segment is the file name; with no '/' the file is looked up
                    // directly in the root.
                    string lastElement = folders.Last();
                    for (int i = 0; i < fileList.Count; i++)
                    {
                        if (fileList[i].Name == lastElement)
                        {
                            storageItem = fileList[i];
                            break;
                        }
                    }
                }

                // Null when no file name matched, or when root or path was null.
                foundFile = storageItem as StorageFile;
            }
            return foundFile;
        }

        /// <summary>
        /// Gets a recursive folder, starting from the installed location folder within the app package.
        /// </summary>
        /// <param name="folderPath">The folder path.</param>
        public static async Task<StorageFolder> GetRecursiveFolderFromInstalledLocation(string folderPath)
        {
            StorageFolder foundFolder = Windows.ApplicationModel.Package.Current.InstalledLocation;
            string[] folders = folderPath.Split('/');

            // Unlike GetOrCreateFolderFromPath, every segment including the last is a folder, and
            // nothing is created; a missing folder makes GetFolderAsync throw.
            for (int i = 0; i < folders.Length; i++)
            {
                foundFolder = await foundFolder.GetFolderAsync(folders[i]);
            }
            return foundFolder;
        }

        /// <summary>
        /// Creates a native file stream object with the given Uri.
        /// </summary>
        /// <param name="fileUri">The Uri path to the file.</param>
        /// <returns>The opened file stream or null if it can't be opened.</returns>
        public static Stream CreateFileStream(Uri fileUri)
        {
            string nativeFilePath = fileUri.GetNativeFilePath();

            if (nativeFilePath != null)
            {
                try
                {
                    // CreateNew fails if the file already exists; that failure, like any other, is
                    // logged and turned into a null return.
                    var result = new NativeFileStream(nativeFilePath, NativeFileMode.CreateNew, NativeFileAccess.ReadWrite, NativeFileShare.Read);
                    return result;
                }
                catch (Exception ex)
                {
                    Logger.Debug("Error CreateFileStream() file:{0} exception:{1}", nativeFilePath, ex);
                }
            }
            return null;
        }

        /// <summary>
        /// Opens an existing file stream of the file path.
        /// </summary>
        /// <param name="fileUri">The path of the file in the search location.</param>
        /// <returns>An opened file stream or null if error occurs.</returns>
        public static Stream OpenFileStream(Uri fileUri)
        {
            Stream stream = null;

            string nativeFilePath = fileUri.GetNativeFilePath();
            if (nativeFilePath != null)
            {
                try
                {
                    // Any exception is swallowed, so a missing file and a denied access both yield
                    // null.
                    stream = OpenFileStream(nativeFilePath);
                }
                catch { }
            }
            return stream;
        }

        /// <summary>
        /// Opens an existing file stream of the file path.
        /// </summary>
        /// <param name="filePath">The path of the file in the search location.</param>
        /// <returns>An opened file stream.</returns>
        public static Stream OpenFileStream(string filePath)
        {
            // Unlike the Uri overload, failures here propagate to the caller.
            var stream = new NativeFileStream(filePath, NativeFileMode.Open, NativeFileAccess.Read, NativeFileShare.Read);

            return stream;
        }

        /// <summary>
        /// Opens an existing file stream of the file path.
        /// </summary>
        /// <param name="filePath">The path of the file in the search location.</param>
        /// <returns>An opened file stream.</returns>
        public static Stream OpenFileStreamForWrite(string filePath)
        {
            // Open mode requires the file to exist; the stream is read-write while others may only
            // read.
            var stream = new NativeFileStream(filePath, NativeFileMode.Open, NativeFileAccess.ReadWrite, NativeFileShare.Read);

            return stream;
        }
	}
}

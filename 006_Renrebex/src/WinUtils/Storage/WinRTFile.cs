/*
 * Wraps a WinRT StorageFile as an IFile. OpenAsync turns the requested access into a WinRT mode
 * and hands back a .NET Stream over the file. MoveAsync splits a full destination path into a
 * target folder and a file name. Each WinRT operation runs as a Task that can be cancelled through
 * the given token.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Windows.Storage;
using Windows.Storage.Streams;

namespace Renrebex.WinUtils.Storage
{
    /// <summary>
    /// IFile over a WinRT StorageFile.
    /// </summary>
    class WinRTFile : IFile
    {
        private readonly StorageFile _file;

        public WinRTFile(StorageFile file)
        {
            _file = file;
        }

        public string Name { get { return _file.Name; } }
        public string Path { get { return _file.Path; } }
        public DateTimeOffset DateCreated { get { return _file.DateCreated; } }

        public async Task<Stream> OpenAsync(FileAccess fileAccess, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Only Read opens the file read-only. Write and ReadWrite both open it ReadWrite,
            // because FileAccessMode has no write-only mode.
            FileAccessMode mode = fileAccess == FileAccess.Read ? FileAccessMode.Read : FileAccessMode.ReadWrite;
            IRandomAccessStream stream = await _file.OpenAsync(mode).AsTask(cancellationToken).ConfigureAwait(false);
            return stream.AsStream();
        }

        public Task DeleteAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            return _file.DeleteAsync().AsTask(cancellationToken);
        }

        /// <summary>
        /// By default a rename fails when the name is taken. MoveAsync below replaces an existing
        /// file instead.
        /// </summary>
        public Task RenameAsync(string newName, NameCollisionOption collisionOption = NameCollisionOption.FailIfExists, CancellationToken cancellationToken = default(CancellationToken))
        {
            return _file.RenameAsync(newName, (Windows.Storage.NameCollisionOption)collisionOption).AsTask(cancellationToken);
        }

        /// <summary>
        /// newPath is the whole destination path: its folder and the file's new name.
        /// </summary>
        public async Task MoveAsync(string newPath, NameCollisionOption collisionOption = NameCollisionOption.ReplaceExisting, CancellationToken cancellationToken = default(CancellationToken))
        {
            // For "C:\x\y\b.txt", the folder "C:\x\y" is looked up and the file is moved there
            // under the name "b.txt". The folder is only looked up and never created, so it must
            // already exist.
            StorageFolder folder = await StorageFolder.GetFolderFromPathAsync(System.IO.Path.GetDirectoryName(newPath)).AsTask(cancellationToken).ConfigureAwait(false);
            await _file.MoveAsync(folder, System.IO.Path.GetFileName(newPath), (Windows.Storage.NameCollisionOption)collisionOption).AsTask(cancellationToken).ConfigureAwait(false);
        }
    }
}

/*
 * Wraps a WinRT StorageFolder so callers work only through IFolder and IFile. Each member forwards
 * to the wrapped folder, and any StorageFile or StorageFolder that comes back is wrapped in a new
 * WinRTFile or Folder. Every WinRT operation becomes a Task through AsTask(cancellationToken), so
 * cancelling the token cancels the WinRT operation. ConfigureAwait(false) lets each continuation
 * run off the caller's context. The option enums are cast by numeric value, so their members must
 * keep the same values as the Windows.Storage enums.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Windows.Storage;

namespace Renrebex.WinUtils.Storage
{
    /// <summary>
    /// IFolder over a WinRT StorageFolder.
    /// </summary>
    class Folder : IFolder
    {
        /// <summary>
        /// Set once in the constructor; every member reads through it.
        /// </summary>
        private readonly StorageFolder _folder;

        public Folder(StorageFolder folder)
        {
            _folder = folder;
        }

        public string Name { get { return _folder.Name; } }
        public string Path { get { return _folder.Path; } }
        public DateTimeOffset DateCreated { get { return _folder.DateCreated; } }

        public async Task<IFile> CreateFileAsync(string desiredName, CreationCollisionOption option, CancellationToken cancellationToken = default(CancellationToken))
        {
            StorageFile file = await _folder.CreateFileAsync(desiredName, (Windows.Storage.CreationCollisionOption)option).AsTask(cancellationToken).ConfigureAwait(false);
            return new WinRTFile(file);
        }

        /// <summary>
        /// A rooted path is opened as it is; any other name is looked up in this folder.
        /// </summary>
        public async Task<IFile> GetFileAsync(string fileName, CancellationToken cancellationToken = default(CancellationToken))
        {
            // "C:\data\a.txt" is rooted, so it is opened by full path even when it lies outside
            // this folder. "a.txt" is looked up only in this folder; a leading "\" also counts as
            // rooted.
            StorageFile file = System.IO.Path.IsPathRooted(fileName)
                ? await StorageFile.GetFileFromPathAsync(fileName).AsTask(cancellationToken).ConfigureAwait(false)
                : await _folder.GetFileAsync(fileName).AsTask(cancellationToken).ConfigureAwait(false);
            return new WinRTFile(file);
        }

        public async Task<IList<IFile>> GetFilesAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            var files = await _folder.GetFilesAsync().AsTask(cancellationToken).ConfigureAwait(false);
            // Each item is wrapped, and ToList copies the result into a new list of the interface
            // type.
            return files.Select(f => (IFile)new WinRTFile(f)).ToList();
        }

        public async Task<IFolder> CreateFolderAsync(string folderName, CreationCollisionOption option, CancellationToken cancellationToken = default(CancellationToken))
        {
            StorageFolder folder = await _folder.CreateFolderAsync(folderName, (Windows.Storage.CreationCollisionOption)option).AsTask(cancellationToken).ConfigureAwait(false);
            return new Folder(folder);
        }

        public async Task<IFolder> GetFolderAsync(string folderName, CancellationToken cancellationToken = default(CancellationToken))
        {
            StorageFolder folder = await _folder.GetFolderAsync(folderName).AsTask(cancellationToken).ConfigureAwait(false);
            return new Folder(folder);
        }

        public async Task<IList<IFolder>> GetFoldersAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            var folders = await _folder.GetFoldersAsync().AsTask(cancellationToken).ConfigureAwait(false);
            return folders.Select(f => (IFolder)new Folder(f)).ToList();
        }

        public async Task<ExistenceCheck> CheckExistsAsync(string name, CancellationToken cancellationToken = default(CancellationToken))
        {
            // TryGetItemAsync yields null for a missing name instead of throwing, so absent names
            // give NotFound. Found items are split into folder or file by their item type.
            IStorageItem item = await _folder.TryGetItemAsync(name).AsTask(cancellationToken).ConfigureAwait(false);
            if (item == null)
                return ExistenceCheck.NotFound;
            return item.IsOfType(StorageItemTypes.Folder) ? ExistenceCheck.FolderExists : ExistenceCheck.FileExists;
        }

        public Task DeleteAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            // The WinRT operation is returned as a task without awaiting, so a failure shows up
            // only when the caller awaits it.
            return _folder.DeleteAsync().AsTask(cancellationToken);
        }

        public Task RenameAsync(string desiredName, NameCollisionOption option, CancellationToken cancellationToken = default(CancellationToken))
        {
            return _folder.RenameAsync(desiredName, (Windows.Storage.NameCollisionOption)option).AsTask(cancellationToken);
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Renrebex.WinUtils;
using Renrebex.WinUtils.Storage;
using FileAccess = Renrebex.WinUtils.Storage.FileAccess;

namespace Renrebex.Tests.Ads
{
    /// <summary>
    /// Test store for StorageManager.Current: the install and local folders are directories on
    /// disk. A file opened for ReadAndWrite keeps its old bytes, as a WinRT StorageFile does.
    /// </summary>
    internal sealed class FolderStorage : IStorageManager
    {
        public FolderStorage(string installPath, string localPath)
        {
            InstallFolder = new DiskFolder(installPath);
            LocalFolder = new DiskFolder(localPath);
        }

        public IFolder InstallFolder { get; private set; }
        public IFolder LocalFolder { get; private set; }
        public IFolder RoamingFolder { get { throw new NotSupportedException(); } }
        public IFolder TemporaryFolder { get { throw new NotSupportedException(); } }
        public ISettings LocalSettings { get { throw new NotSupportedException(); } }
        public ISettings RoamingSettings { get { throw new NotSupportedException(); } }

        private sealed class DiskFolder : IFolder
        {
            public DiskFolder(string path)
            {
                Path = path;
            }

            public string Name { get { return System.IO.Path.GetFileName(Path); } }
            public string Path { get; private set; }
            public DateTimeOffset DateCreated { get { return Directory.GetCreationTime(Path); } }

            public Task<IFile> CreateFileAsync(string desiredName, CreationCollisionOption option, CancellationToken cancellationToken = default(CancellationToken))
            {
                string path = System.IO.Path.Combine(Path, desiredName);
                if (option == CreationCollisionOption.ReplaceExisting || !System.IO.File.Exists(path))
                {
                    System.IO.File.WriteAllBytes(path, new byte[0]);
                }
                return Task.FromResult<IFile>(new DiskFile(path));
            }

            public Task<IFile> GetFileAsync(string fileName, CancellationToken cancellationToken = default(CancellationToken))
            {
                string path = System.IO.Path.Combine(Path, fileName);
                if (!System.IO.File.Exists(path))
                {
                    throw new FileNotFoundException(path);
                }
                return Task.FromResult<IFile>(new DiskFile(path));
            }

            public Task<ExistenceCheck> CheckExistsAsync(string name, CancellationToken cancellationToken = default(CancellationToken))
            {
                string path = System.IO.Path.Combine(Path, name);
                ExistenceCheck result = System.IO.File.Exists(path) ? ExistenceCheck.FileExists
                    : Directory.Exists(path) ? ExistenceCheck.FolderExists : ExistenceCheck.NotFound;
                return Task.FromResult(result);
            }

            public Task<IList<IFile>> GetFilesAsync(CancellationToken cancellationToken = default(CancellationToken)) { throw new NotSupportedException(); }
            public Task<IFolder> CreateFolderAsync(string folderName, CreationCollisionOption option, CancellationToken cancellationToken = default(CancellationToken)) { throw new NotSupportedException(); }
            public Task<IFolder> GetFolderAsync(string folderName, CancellationToken cancellationToken = default(CancellationToken)) { throw new NotSupportedException(); }
            public Task<IList<IFolder>> GetFoldersAsync(CancellationToken cancellationToken = default(CancellationToken)) { throw new NotSupportedException(); }
            public Task DeleteAsync(CancellationToken cancellationToken = default(CancellationToken)) { throw new NotSupportedException(); }
            public Task RenameAsync(string desiredName, NameCollisionOption option, CancellationToken cancellationToken = default(CancellationToken)) { throw new NotSupportedException(); }
        }

        private sealed class DiskFile : IFile
        {
            public DiskFile(string path)
            {
                Path = path;
            }

            public string Name { get { return System.IO.Path.GetFileName(Path); } }
            public string Path { get; private set; }
            public DateTimeOffset DateCreated { get { return System.IO.File.GetCreationTime(Path); } }

            public Task<Stream> OpenAsync(FileAccess fileAccess, CancellationToken cancellationToken = default(CancellationToken))
            {
                Stream stream = fileAccess == FileAccess.Read
                    ? new FileStream(Path, FileMode.Open, System.IO.FileAccess.Read)
                    : new FileStream(Path, FileMode.Open, System.IO.FileAccess.ReadWrite);
                return Task.FromResult(stream);
            }

            public Task DeleteAsync(CancellationToken cancellationToken = default(CancellationToken)) { throw new NotSupportedException(); }
            public Task RenameAsync(string newName, NameCollisionOption collisionOption = NameCollisionOption.FailIfExists, CancellationToken cancellationToken = default(CancellationToken)) { throw new NotSupportedException(); }
            public Task MoveAsync(string newPath, NameCollisionOption collisionOption = NameCollisionOption.ReplaceExisting, CancellationToken cancellationToken = default(CancellationToken)) { throw new NotSupportedException(); }
        }
    }
}

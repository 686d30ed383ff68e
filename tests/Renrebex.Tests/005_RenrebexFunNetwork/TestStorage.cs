using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Renrebex.WinUtils;
using Renrebex.WinUtils.Storage;
using File = System.IO.File;
using FileAccess = Renrebex.WinUtils.Storage.FileAccess;

namespace Renrebex.Tests.FunNetwork
{
    /// <summary>
    /// Test store for StorageManager.Current: local settings in memory, the local folder a fresh
    /// directory on disk (SQLite needs a real path).
    /// </summary>
    internal sealed class TestStorage : IStorageManager, IDisposable
    {
        private readonly string localPath;

        public TestStorage()
        {
            localPath = Path.Combine(Path.GetTempPath(), "funnetwork-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(localPath);
            LocalFolder = new DiskFolder(localPath);
            LocalSettings = new MemorySettings();
        }

        public void Dispose()
        {
            try { Directory.Delete(localPath, true); } catch (IOException) { }
        }

        public IFolder LocalFolder { get; private set; }
        public ISettings LocalSettings { get; private set; }
        public IFolder InstallFolder { get { throw new NotSupportedException(); } }
        public IFolder RoamingFolder { get { throw new NotSupportedException(); } }
        public IFolder TemporaryFolder { get { throw new NotSupportedException(); } }
        public ISettings RoamingSettings { get { throw new NotSupportedException(); } }

        private sealed class MemorySettings : ISettings, IProperty
        {
            private readonly ConcurrentDictionary<string, object> values = new ConcurrentDictionary<string, object>();

            public string Name { get { return "LocalSettings"; } }
            public IProperty Values { get { return this; } }
            public object this[string key] { get { return values[key]; } set { values[key] = value; } }
            public bool Contains(string key) { return values.ContainsKey(key); }
            public bool Remove(string key) { object v; return values.TryRemove(key, out v); }
            public ISettings GetContainer(string containerName) { throw new NotSupportedException(); }
            public ISettings CreateContainer(string containerName) { throw new NotSupportedException(); }
            public void DeleteContainer(string containerName) { throw new NotSupportedException(); }
        }

        private sealed class DiskFolder : IFolder
        {
            public DiskFolder(string path) { Path = path; }

            public string Name { get { return System.IO.Path.GetFileName(Path); } }
            public string Path { get; private set; }
            public DateTimeOffset DateCreated { get { return Directory.GetCreationTime(Path); } }

            public Task<IFile> CreateFileAsync(string desiredName, CreationCollisionOption option, CancellationToken cancellationToken = default(CancellationToken))
            {
                string path = System.IO.Path.Combine(Path, desiredName);
                if (option == CreationCollisionOption.ReplaceExisting || !File.Exists(path))
                {
                    File.WriteAllBytes(path, new byte[0]);
                }
                return Task.FromResult<IFile>(new DiskFile(path));
            }

            public Task<IFile> GetFileAsync(string fileName, CancellationToken cancellationToken = default(CancellationToken))
            {
                string path = System.IO.Path.Combine(Path, fileName);
                if (!File.Exists(path))
                {
                    throw new FileNotFoundException(path);
                }
                return Task.FromResult<IFile>(new DiskFile(path));
            }

            public Task<ExistenceCheck> CheckExistsAsync(string name, CancellationToken cancellationToken = default(CancellationToken))
            {
                string path = System.IO.Path.Combine(Path, name);
                return Task.FromResult(File.Exists(path) ? ExistenceCheck.FileExists
                    : Directory.Exists(path) ? ExistenceCheck.FolderExists : ExistenceCheck.NotFound);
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
            public DiskFile(string path) { Path = path; }

            public string Name { get { return System.IO.Path.GetFileName(Path); } }
            public string Path { get; private set; }
            public DateTimeOffset DateCreated { get { return File.GetCreationTime(Path); } }

            public Task<Stream> OpenAsync(FileAccess fileAccess, CancellationToken cancellationToken = default(CancellationToken))
            {
                Stream stream = new FileStream(Path, FileMode.Open,
                    fileAccess == FileAccess.Read ? System.IO.FileAccess.Read : System.IO.FileAccess.ReadWrite);
                return Task.FromResult(stream);
            }

            public Task DeleteAsync(CancellationToken cancellationToken = default(CancellationToken))
            {
                File.Delete(Path);
                return Task.FromResult(true);
            }

            public Task RenameAsync(string newName, NameCollisionOption collisionOption = NameCollisionOption.FailIfExists, CancellationToken cancellationToken = default(CancellationToken)) { throw new NotSupportedException(); }
            public Task MoveAsync(string newPath, NameCollisionOption collisionOption = NameCollisionOption.ReplaceExisting, CancellationToken cancellationToken = default(CancellationToken)) { throw new NotSupportedException(); }
        }
    }
}

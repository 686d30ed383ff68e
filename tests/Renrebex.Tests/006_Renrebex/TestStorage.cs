/*
 * Stands in for StorageManager.Current in tests. One object serves as the storage manager, the
 * local settings container and its value store, backed by a concurrent dictionary. Install and
 * local folders map to disk directories through DiskFolder and DiskFile. Asynchronous members
 * finish at once through Task.FromResult and ignore their cancellation token, and the members the
 * tests do not use throw NotSupportedException. WithTempFolder gives each test a throwaway local
 * folder that Dispose removes.
 */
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

namespace Renrebex.Tests
{
    /// <summary>
    /// Test store for StorageManager.Current: local settings in memory; the install and local
    /// folders, where given, are directories on disk (SQLite needs a real path), and a folder not
    /// given throws when asked for. A file opened for ReadAndWrite keeps its old bytes, as a WinRT
    /// StorageFile does.
    /// </summary>
    internal sealed class TestStorage : IStorageManager, ISettings, IProperty, IDisposable
    {
        /// <summary>
        /// Settings values live only in memory for the store's lifetime. The indexer's getter
        /// throws KeyNotFoundException for a missing key, while Contains and Remove report presence
        /// without throwing.
        /// </summary>
        private readonly ConcurrentDictionary<string, object> values = new ConcurrentDictionary<string, object>();
        /// <summary>
        /// Null when no path was given, which makes the matching property throw
        /// NotSupportedException.
        /// </summary>
        private readonly IFolder installFolder, localFolder;
        /// <summary>
        /// Set only by WithTempFolder, so Dispose deletes nothing for a store built on paths the
        /// caller gave.
        /// </summary>
        private string tempPath;

        public TestStorage(string installPath = null, string localPath = null)
        {
            installFolder = installPath == null ? null : new DiskFolder(installPath);
            localFolder = localPath == null ? null : new DiskFolder(localPath);
        }

        /// <summary>
        /// A store whose local folder is a fresh temp directory, deleted on Dispose.
        /// </summary>
        public static TestStorage WithTempFolder()
        {
            // A GUID in N format keeps each test's directory name unique.
            string path = Path.Combine(Path.GetTempPath(), "teststorage-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return new TestStorage(null, path) { tempPath = path };
        }

        public void Dispose()
        {
            if (tempPath != null)
            {
                // Deletes recursively. An IOException, such as one from a file still open, is
                // swallowed so that it does not fail the test's disposal.
                try { Directory.Delete(tempPath, true); } catch (IOException) { }
            }
        }

        public IFolder InstallFolder { get { return installFolder ?? throw new NotSupportedException(); } }
        public IFolder LocalFolder { get { return localFolder ?? throw new NotSupportedException(); } }
        /// <summary>
        /// LocalSettings and Values both return this object, so code using LocalSettings.Values
        /// reaches the indexer, Contains and Remove below.
        /// </summary>
        public ISettings LocalSettings { get { return this; } }
        public IFolder RoamingFolder { get { throw new NotSupportedException(); } }
        public IFolder TemporaryFolder { get { throw new NotSupportedException(); } }
        public ISettings RoamingSettings { get { throw new NotSupportedException(); } }

        public string Name { get { return "LocalSettings"; } }
        public IProperty Values { get { return this; } }
        public ISettings GetContainer(string containerName) { throw new NotSupportedException(); }
        public ISettings CreateContainer(string containerName) { throw new NotSupportedException(); }
        public void DeleteContainer(string containerName) { throw new NotSupportedException(); }

        public object this[string key] { get { return values[key]; } set { values[key] = value; } }
        public bool Contains(string key) { return values.ContainsKey(key); }
        public bool Remove(string key) { object v; return values.TryRemove(key, out v); }

        private sealed class DiskFolder : IFolder
        {
            public DiskFolder(string path) { Path = path; }

            public string Name { get { return System.IO.Path.GetFileName(Path); } }
            public string Path { get; private set; }
            /// <summary>
            /// The directory's creation time in local time, converted to DateTimeOffset with the
            /// local offset.
            /// </summary>
            public DateTimeOffset DateCreated { get { return Directory.GetCreationTime(Path); } }

            public Task<IFile> CreateFileAsync(string desiredName, CreationCollisionOption option, CancellationToken cancellationToken = default(CancellationToken))
            {
                string path = System.IO.Path.Combine(Path, desiredName);
                // ReplaceExisting, or a missing file, writes an empty file. For any other option
                // an existing file is returned with its bytes kept.
                if (option == CreationCollisionOption.ReplaceExisting || !File.Exists(path))
                {
                    File.WriteAllBytes(path, new byte[0]);
                }
                return Task.FromResult<IFile>(new DiskFile(path));
            }

            public Task<IFile> GetFileAsync(string fileName, CancellationToken cancellationToken = default(CancellationToken))
            {
                string path = System.IO.Path.Combine(Path, fileName);
                // A missing file throws FileNotFoundException from the call itself, before any
                // task is returned.
                if (!File.Exists(path))
                {
                    throw new FileNotFoundException(path);
                }
                return Task.FromResult<IFile>(new DiskFile(path));
            }

            public Task<ExistenceCheck> CheckExistsAsync(string name, CancellationToken cancellationToken = default(CancellationToken))
            {
                string path = System.IO.Path.Combine(Path, name);
                // A file is checked before a folder, and a name that matches neither gives
                // NotFound.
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
                // FileMode.Open needs the file to exist and does not truncate it. Read maps to
                // read-only access and every other value to ReadWrite. The caller owns the
                // returned stream; one left open can make Dispose's delete fail silently, leaving
                // the temp folder behind.
                Stream stream = new FileStream(Path, FileMode.Open,
                    fileAccess == FileAccess.Read ? System.IO.FileAccess.Read : System.IO.FileAccess.ReadWrite);
                return Task.FromResult(stream);
            }

            public Task DeleteAsync(CancellationToken cancellationToken = default(CancellationToken))
            {
                // File.Delete does not throw for a missing file, so deleting twice still
                // completes.
                File.Delete(Path);
                return Task.FromResult(true);
            }

            public Task RenameAsync(string newName, NameCollisionOption collisionOption = NameCollisionOption.FailIfExists, CancellationToken cancellationToken = default(CancellationToken)) { throw new NotSupportedException(); }
            public Task MoveAsync(string newPath, NameCollisionOption collisionOption = NameCollisionOption.ReplaceExisting, CancellationToken cancellationToken = default(CancellationToken)) { throw new NotSupportedException(); }
        }
    }
}

/*
 * Platform-neutral folder handle that creates, fetches, lists, checks, deletes and renames its
 * child files and folders asynchronously, each call taking an optional cancellation token.
 * Children come back as IFile and IFolder, so a caller walks a tree by chaining GetFolderAsync
 * calls from a root such as IStorageManager.LocalFolder.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Renrebex.WinUtils.Storage
{
	public interface IFolder
	{
		string Name { get; }
		string Path { get; }
		DateTimeOffset DateCreated { get; }

		Task<IFile> CreateFileAsync(string desiredName, CreationCollisionOption option,
			CancellationToken cancellationToken = default(CancellationToken));

		Task<IFile> GetFileAsync(string fileName, CancellationToken cancellationToken = default(CancellationToken));

		Task<IList<IFile>> GetFilesAsync(CancellationToken cancellationToken = default(CancellationToken));

		Task<IFolder> CreateFolderAsync(string folderName, CreationCollisionOption option,
			CancellationToken cancellationToken = default(CancellationToken));

		Task<IFolder> GetFolderAsync(string folderName,
			CancellationToken cancellationToken = default(CancellationToken));

		Task<IList<IFolder>> GetFoldersAsync(CancellationToken cancellationToken = default(CancellationToken));

		/// <summary>
		/// Returns NotFound, FileExists or FolderExists, so a single call tells a file apart from a
		/// folder by name.
		/// </summary>
		Task<ExistenceCheck> CheckExistsAsync(string name, CancellationToken cancellationToken = default(CancellationToken));

		Task DeleteAsync(CancellationToken cancellationToken = default(CancellationToken));

		Task RenameAsync(string desiredName, NameCollisionOption option, CancellationToken cancellationToken = default(CancellationToken));
	}
}

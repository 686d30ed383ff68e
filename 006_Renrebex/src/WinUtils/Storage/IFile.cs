/*
 * Platform-neutral file handle exposing name, path and creation time, plus async open, delete,
 * rename and move, each taking an optional cancellation token.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Renrebex.WinUtils.Storage
{
	public interface IFile
	{
		string Name { get; }
		string Path { get; }
		DateTimeOffset DateCreated { get; }

		Task<Stream> OpenAsync(FileAccess fileAccess, CancellationToken cancellationToken = default(CancellationToken));

		Task DeleteAsync(CancellationToken cancellationToken = default(CancellationToken));

		Task RenameAsync(string newName, NameCollisionOption collisionOption = NameCollisionOption.FailIfExists, CancellationToken cancellationToken = default(CancellationToken));

		/// <summary>
		/// The default option here is ReplaceExisting, not FailIfExists as in RenameAsync; pass an
		/// option explicitly to change it.
		/// </summary>
		Task MoveAsync(string newPath, NameCollisionOption collisionOption = NameCollisionOption.ReplaceExisting, CancellationToken cancellationToken = default(CancellationToken));
	}
}

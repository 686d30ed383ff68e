/*
 * Platform hook that asynchronously opens a readable stream for a URI.
 */
using System;
using System.IO;
using System.Threading.Tasks;

namespace PlatformPCL.Storage
{
	public interface IPlatformStorage
	{
		Task<Stream> OpenStreamForReadAsync(Uri csvUri);
	}
}

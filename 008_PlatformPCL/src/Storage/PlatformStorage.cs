/*
 * Opens files packaged with the app for reading, through the Windows Runtime storage API, behind
 * one shared IPlatformStorage instance.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Windows.Storage;

namespace PlatformPCL.Storage
{
    internal sealed class PlatformStorage : IPlatformStorage
    {
        private static IPlatformStorage _instance = new PlatformStorage();
        internal static IPlatformStorage Instance { get { return _instance; } }

        private PlatformStorage()
        {
        }

        public async Task<Stream> OpenStreamForReadAsync(System.Uri csvUri)
        {
            // The URI is resolved to a StorageFile first, and that file's stream is then returned
            // as a .NET Stream.
            var file = await StorageFile.GetFileFromApplicationUriAsync(csvUri);
            return await file.OpenStreamForReadAsync();
        }
    }
}

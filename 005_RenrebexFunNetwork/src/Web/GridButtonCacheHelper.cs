/*
 * Keeps one cached grid button image, grid_button.png, in the app's local folder. Saving replaces
 * any earlier copy and returns its path. Lookup returns a path only while the file exists, and
 * deletion treats a missing file as already deleted.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Windows.Foundation;
using Renrebex.WinUtils;
using Renrebex.WinUtils.Storage;

namespace Renrebex.FunNetwork.Web
{
    internal static class GridButtonCacheHelper
    {
        private const string GridButtonFileName = "grid_button.png";

        public static async Task DeleteGridButtonAsync()
        {
            try
            {
                var file = await StorageManager.Current.LocalFolder.GetFileAsync(GridButtonFileName)
                    .ConfigureAwait(false);

                await file.DeleteAsync().ConfigureAwait(false);
            }
            catch (FileNotFoundException)
            {
                // file not found, nothing to delete
            }
        }

        public static async Task<string> SaveGridButtonAsync(Stream buttonStream)
        {
            if (buttonStream != null && buttonStream.CanRead)
            {
                var file = await StorageManager.Current.LocalFolder.CreateFileAsync(GridButtonFileName, CreationCollisionOption.ReplaceExisting).ConfigureAwait(false);
                // buttonStream is disposed here, so the caller gives up ownership and must not use
                // the stream afterwards.
                using (var fileStream = await file.OpenAsync(Renrebex.WinUtils.Storage.FileAccess.ReadWrite).ConfigureAwait(false))
                using (buttonStream)
                {
                    await buttonStream.CopyToAsync(fileStream).ConfigureAwait(false);
                }

                return file.Path;
            }

            // A null or unreadable stream returns null and leaves any existing cached file
            // untouched.
            return null;
        }

        public static async Task<string> GetGridButtonUriAsync()
        {
            var existence = await StorageManager.Current.LocalFolder.CheckExistsAsync(GridButtonFileName)
                .ConfigureAwait(false);
            
            // Only NotExist gives null; any other check result returns the path.
            if (existence == ExistenceCheck.NotExist)
            {
                return null;
            }

            // Builds the path from the local folder path and the file name without opening the
            // file.
            return System.IO.Path.Combine(StorageManager.Current.LocalFolder.Path, GridButtonFileName);
        }
    }
}

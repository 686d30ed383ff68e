/*
 * Keeps one string in a fixed file in the app's local folder. Saving replaces any earlier file,
 * loading returns the whole text or null if the file is absent, and deleting does nothing if the
 * file is already gone. The methods share only the file name, so they need no call order.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Renrebex.WinUtils;

namespace Renrebex.FunNetwork.Web
{
    internal static class GridDataCacheHelper
    {
        private const string GridFileName = "grid_cache.json";

        public static async Task SaveGridCacheAsync(string gridData)
        {
            // ReplaceExisting makes each save overwrite the previous cache instead of failing when
            // the file already exists.
            var file = await StorageManager.Current.LocalFolder.CreateFileAsync(GridFileName, Renrebex.WinUtils.Storage.CreationCollisionOption.ReplaceExisting).ConfigureAwait(false);

            using (var stream = await file.OpenAsync(Renrebex.WinUtils.Storage.FileAccess.ReadWrite).ConfigureAwait(false))
            using (var outputWriter = new StreamWriter(stream.AsOutputStream().AsStreamForWrite()))
            {
                // WriteLineAsync adds a line terminator, so a later load returns the saved text
                // followed by a newline.
                await outputWriter.WriteLineAsync(gridData).ConfigureAwait(false);
            }
        }

        public static async Task<string> LoadGridCacheAsync()
        {
            try
            {
                var file = await StorageManager.Current.LocalFolder.GetFileAsync(GridFileName).ConfigureAwait(false);

                using (var stream = await file.OpenAsync(Renrebex.WinUtils.Storage.FileAccess.Read).ConfigureAwait(false))
                using (var inputReader = new StreamReader(stream.AsInputStream().AsStreamForRead()))
                {
                    return await inputReader.ReadToEndAsync().ConfigureAwait(false);
                }
            }
            catch (FileNotFoundException)
            {
            }

            // Only a missing file leads here; other read errors still propagate to the caller.
            return null;
        }

        public static async Task DeleteGridCacheAsync()
        {
            try
            {
                var file = await StorageManager.Current.LocalFolder.GetFileAsync(GridFileName).ConfigureAwait(false);
                await file.DeleteAsync().ConfigureAwait(false);
            }
            catch (FileNotFoundException)
            {
            }
        }

    }
}

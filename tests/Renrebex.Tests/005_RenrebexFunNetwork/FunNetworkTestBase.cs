/*
 * Gives every FunNetwork test class its own store, its own local HTTP server, and helpers that
 * build the app objects as the app wires them. xUnit makes a new instance per test, so the
 * constructor swaps StorageManager.Current for a fresh temp-folder store. Dispose stops the server
 * and deletes that folder. Tests write the grid cache file before initialising a grid manager,
 * then wait through InitAndWaitForGrid or WaitUntil, both capped at ten seconds.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Renrebex.FunNetwork.Data;
using Renrebex.FunNetwork.Settings;
using Renrebex.FunNetwork.Web;
using Renrebex.WinUtils;

namespace Renrebex.Tests.FunNetwork
{
    /// <summary>
    /// A fresh store (StorageManager.Current) and a local HTTP server per test, and the app
    /// wiring AppContext does: AppData from AppSettings, handed to the grid manager.
    /// </summary>
    public abstract class FunNetworkTestBase : IDisposable
    {
        protected const string AppId = "santa";

        internal readonly TestStorage Storage = TestStorage.WithTempFolder();
        internal readonly LocalHttpServer Server = new LocalHttpServer();

        protected FunNetworkTestBase()
        {
            StorageManager.Current = Storage;
        }

        public void Dispose()
        {
            Server.Dispose();
            Storage.Dispose();
        }

        protected static AppData NewAppData(bool develPlatform)
        {
            var appData = new AppData { Settings = new AppSettings { ApplicationId = AppId, DevelPlatform = develPlatform } };
            appData.Init();
            return appData;
        }

        protected static GridManager NewGridManager(AppData appData)
        {
            return new GridManager { AppData = appData, UserData = new UserData() };
        }

        /// <summary>
        /// The grid as GridManager caches it after a download.
        /// </summary>
        protected void WriteGridCache(string json)
        {
            File.WriteAllText(GridCachePath, json);
        }

        protected string GridCachePath
        {
            get { return Path.Combine(Storage.LocalFolder.Path, "grid_cache.json"); }
        }

        protected static async Task<JObject> InitAndWaitForGrid(GridManager gridManager)
        {
            var loaded = new TaskCompletionSource<JObject>();
            // The handler is attached before Init so that a load raised during Init is not missed;
            // TrySetResult ignores any later load.
            gridManager.OnGridDataLoad += (grid, time) => loaded.TrySetResult(grid);
            gridManager.Init();
            // WaitAsync throws TimeoutException if no grid loads within ten seconds.
            return await loaded.Task.WaitAsync(TimeSpan.FromSeconds(10));
        }

        protected static async Task WaitUntil(Func<bool> condition)
        {
            var deadline = DateTime.UtcNow.AddSeconds(10);
            // Polls every 20 ms and throws TimeoutException once ten seconds pass with the
            // condition still false.
            while (!condition())
            {
                if (DateTime.UtcNow > deadline)
                {
                    throw new TimeoutException();
                }
                await Task.Delay(20);
            }
        }
    }
}

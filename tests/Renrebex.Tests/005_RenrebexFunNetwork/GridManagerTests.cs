using System;
using System.IO;
using System.Threading.Tasks;
using Renrebex.WinUtils;
using Xunit;

namespace Renrebex.Tests.FunNetwork
{
    /// <summary>
    /// The grid request itself (RequestGrid: package version, device model, screen, network) reads
    /// WinRT only (Package.Current, EasClientDeviceInformation, NetworkInformation), so fetching
    /// and the fallback server cannot run here; these tests cover the cache half.
    /// </summary>
    [Collection("StorageManager")]
    public class GridManagerTests : FunNetworkTestBase
    {
        /// <summary>
        /// Two apps: santa with ia 1 and elf with ia 0. IsAppInstalled follows ia, so santa counts
        /// as installed and elf does not.
        /// </summary>
        private const string Grid = @"{""reportingId"":""rep-1"",""appGroups"":[{""appGroupItems"":[
            {""guid"":""6f1c2a4e-0000-4000-8000-000000000001"",""friendId"":""santa"",""ia"":1},
            {""guid"":""6f1c2a4e-0000-4000-8000-000000000002"",""friendId"":""elf"",""ia"":0}]}]}";

        [Fact]
        public async Task Init_HandsCachedGridAndItsRefreshTimeToListeners()
        {
            WriteGridCache(Grid);
            Storage.LocalSettings.Values["LastGridRefreshTime"] = 1500000000000L;
            var gridManager = NewGridManager(NewAppData(false));

            DateTime? loadedTime = null;
            gridManager.OnGridDataLoad += (grid, time) => loadedTime = time;
            var loaded = await InitAndWaitForGrid(gridManager);

            Assert.Equal("rep-1", (string)loaded["reportingId"]);
            Assert.Same(loaded, gridManager.GridJson);
            // The stored 1500000000000 ms from the Unix epoch must equal the asserted UTC time.
            // The comparison goes through ToUniversalTime, so the kind of DateTime the listener
            // gets does not matter.
            Assert.Equal(new DateTime(2017, 7, 14, 2, 40, 0, DateTimeKind.Utc), loadedTime.Value.ToUniversalTime());
            Assert.True(gridManager.IsAppInstalled("santa"));
            Assert.False(gridManager.IsAppInstalled("elf"));
        }

        [Fact]
        public async Task Init_AfterAppUpdate_DropsCachedGridWithoutEvent()
        {
            WriteGridCache(Grid);
            Storage.LocalSettings.Values["LastGridRefreshTime"] = 1500000000000L;
            Storage.LocalSettings.Values["AppDataLastVersion"] = "0.9.0.0";
            var gridManager = NewGridManager(NewAppData(false));
            var fired = false;
            gridManager.OnGridDataLoad += (grid, time) => fired = true;

            gridManager.Init();

            // Both the cache file and LastGridRefreshTime must be gone; the test polls for that
            // rather than assuming Init finished the cleanup.
            await WaitUntil(() => !File.Exists(GridCachePath) && !Storage.LocalSettings.Values.Contains("LastGridRefreshTime"));
            Assert.False(fired);
            Assert.Null(gridManager.GridJson);
        }
    }
}

/*
 * Runs the news and grid-button managers against a grid cache whose URLs point at the local
 * server. It checks what they download, what they request on close and what they keep between
 * runs. Each manager's Init is called before the grid manager's, and results are awaited through
 * the ready events with a ten-second cap.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Renrebex.FunNetwork.Web;
using Xunit;

namespace Renrebex.Tests.FunNetwork
{
    /// <summary>
    /// News and the grid button come from the URLs in the grid, served here by the local server.
    /// </summary>
    [Collection("StorageManager")]
    public class NewsAndGridButtonTests : FunNetworkTestBase
    {
        [Fact]
        public async Task News_PreloadedFromGridUrl_CloseReportsTimings()
        {
            Server.Answer("/news/7.html", 200, "<html>seven</html>");
            Server.Answer("/news/close", 200, "");
            WriteGridCache(@"{""news"":{""NewsId"":7,""Timestamp"":1234,""Enabled"":true,
                ""FullScreenNewsHtmlUrl"":""" + Server.BaseUrl + @"/news/7.html"",
                ""CloseUrl"":""" + Server.BaseUrl + @"/news/close?id=7""}}");
            // On the release platform news validity asks NetworkInformation (WinRT); the devel
            // platform skips those checks.
            var appData = NewAppData(true);
            var gridManager = NewGridManager(appData);
            var newsManager = new NewsManager { AppData = appData, GridManager = gridManager };
            var ready = new TaskCompletionSource<string>();
            // Only a ready event with content completes the wait; a call with null content is
            // ignored.
            newsManager.OnNewsReady += (news, content) => { if (content != null) ready.TrySetResult(content); };

            newsManager.Init();
            gridManager.Init();

            // The html at FullScreenNewsHtmlUrl is fetched, and NewsId 7 from the grid becomes
            // NewsData.NewsId.
            Assert.Equal("<html>seven</html>", await ready.Task.WaitAsync(TimeSpan.FromSeconds(10)));
            Assert.True(newsManager.IsNewsReady);
            Assert.Equal(7, newsManager.NewsData.NewsId);
            Assert.Equal("/news/7.html", Server.NextRequest().Path);

            // Calling Opened then Closed makes the manager request CloseUrl with dtClose, dtWait
            // and dtLoad appended after its own id=7. It also clears IsNewsReady and stores the
            // news Timestamp 1234 as newslastShownTs.
            newsManager.Opened(null);
            newsManager.Closed();

            var close = Server.NextRequest();
            Assert.Equal("/news/close", close.Path);
            Assert.Matches(@"^\?id=7&dtClose=\d+&dtWait=\d+&dtLoad=\d+$", close.Query);
            Assert.False(newsManager.IsNewsReady);
            Assert.Equal(1234L, Storage.LocalSettings.Values["newslastShownTs"]);
        }

        [Fact]
        public async Task GridButton_OwnAppsLargeButtonDownloadedAndCached_ThenServedFromCache()
        {
            var png = new byte[] { 0x89, 0x50, 0x4E, 0x47, 1, 2, 3 };
            Server.Answer("/buttons/santa_120.png", 200, png);
            // The grid lists elf before santa and gives both a _60 button. The only request is for
            // /buttons/santa_120.png, so the button comes from the item whose friendId equals the
            // app id santa, with _60 turned into _120.
            WriteGridCache(@"{""gridHtmlUrl"":""" + Server.BaseUrl + @"/grid.html"",""appGroups"":[{""appGroupItems"":[
                {""guid"":""6f1c2a4e-0000-4000-8000-000000000002"",""friendId"":""elf"",""ia"":0,""gridButtonUrl"":""" + Server.BaseUrl + @"/buttons/elf_60.png""},
                {""guid"":""6f1c2a4e-0000-4000-8000-000000000001"",""friendId"":""santa"",""ia"":1,""gridButtonUrl"":""" + Server.BaseUrl + @"/buttons/santa_60.png""}]}]}");
            var appData = NewAppData(false);

            var first = await InitGridHtml(appData);

            Assert.Equal(Server.BaseUrl + "/grid.html", first.Item1);
            // Item2 is a path to a local file that holds the downloaded bytes.
            Assert.Equal(png, File.ReadAllBytes(first.Item2));
            Assert.Equal("/buttons/santa_120.png", Server.NextRequest().Path);

            // A second run with a new grid manager but the same store gets the same URL and path,
            // and no request reaches the server.
            var second = await InitGridHtml(appData);

            Assert.Equal(first, second);
            Assert.Equal(0, Server.Requests.Count);
        }

        private static async Task<Tuple<string, string>> InitGridHtml(Renrebex.FunNetwork.Data.AppData appData)
        {
            var gridManager = NewGridManager(appData);
            var gridHtmlManager = new GridHtmlManager { AppData = appData, GridManager = gridManager };
            var ready = new TaskCompletionSource<Tuple<string, string>>();
            gridHtmlManager.OnGridHtmlReady += (htmlUrl, buttonUri) => ready.TrySetResult(Tuple.Create(htmlUrl, buttonUri));
            gridHtmlManager.Init();
            gridManager.Init();
            return await ready.Task.WaitAsync(TimeSpan.FromSeconds(10));
        }
    }
}

/*
 * Holds one news entry, filled by Json.NET from a grid's "news" object by property name, which
 * Json.NET matches case-insensitively.
 */
namespace Renrebex.FunNetwork.Web
{
	public class News
	{
		public string AdvertisedAppIdForClient { get; set; }

		public string AppId { get; set; }

		public string CloseUrl { get; set; }

		public bool Enabled { get; set; }

		public string FullScreenNewsHtmlUrl { get; set; }

		public int NewsId { get; set; }

		public string RequiredConnectivity { get; set; }

		public long Timestamp { get; set; }

		public string Url { get; set; }
	}
}

/*
 * Settable holder for Facebook and Sina Weibo application ids.
 */
namespace Renrebex.FunNetwork.Settings
{
	public sealed class SocialSettings
	{
		public string FacebookAppId { get; set; }
		public string SinaWeiboAppId { get; set; }
	}
}

/*
 * Settable holder for an application id and a development-platform flag.
 */
namespace Renrebex.FunNetwork.Settings
{
	public sealed class AppSettings
	{
		public string ApplicationId { get; set; }
		public bool DevelPlatform { get; set; }
	}
}

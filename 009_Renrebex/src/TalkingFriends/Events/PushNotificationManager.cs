/*
 * Holds the shared push notification manager, created as the WinRT implementation when the type is
 * initialized.
 */
namespace Renrebex.TalkingFriends.Events
{
	public class PushNotificationManager
	{

		public static IPushNotificationManager Instance = new WinRTPushNotificationManager();
	}
}

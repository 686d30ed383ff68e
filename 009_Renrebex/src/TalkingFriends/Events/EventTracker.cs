/*
 * Process-wide tracker, a WinRTEventTracker unless the public field is reassigned.
 */
namespace Renrebex.TalkingFriends.Events
{
    public class EventTracker
    {
        public static IEventTracker Instance = new WinRTEventTracker();
    }
}

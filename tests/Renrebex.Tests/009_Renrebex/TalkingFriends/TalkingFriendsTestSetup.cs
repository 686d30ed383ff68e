using System.Collections.Generic;
using Renrebex.Core;
using Renrebex.TalkingFriends.Events;
using Renrebex.WinUtils;

namespace Renrebex.Tests.TalkingFriends
{
    /// <summary>
    /// Puts a fresh in-memory settings store behind StorageManager.Current, switches analytics to
    /// the app's DummyEventTracker, and turns add-ons on and sets an IAP prefix, which 009's
    /// wardrobe and coin packs need; this game (010) sets neither, so they stay off in it.
    /// </summary>
    internal static class TalkingFriendsTestSetup
    {
        public static void Install()
        {
            StorageManager.Current = new TestStorage();
            EventTracker.Instance = new DummyEventTracker();
            AppConfiguration.HasAddons = true;
            AppConfiguration.ApplicationIapPrefix = "com.example.talkingfriends";
        }
    }

    /// <summary>
    /// Records every event it is registered for.
    /// </summary>
    internal sealed class RecordingListener : IEventListener
    {
        public readonly List<KeyValuePair<int, object>> Events = new List<KeyValuePair<int, object>>();

        public void OnEvent(int eventId, object eventData)
        {
            Events.Add(new KeyValuePair<int, object>(eventId, eventData));
        }
    }
}

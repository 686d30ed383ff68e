using System.Collections.Generic;
using Renrebex.TalkingFriends;
using Renrebex.TalkingFriends.Events;
using Renrebex.WinUtils;
using Xunit;
using AppContext = Renrebex.Core.AppContext;

namespace Renrebex.Tests.TalkingFriends
{
    [Collection("StorageManager")]
    public class PushSettingTests
    {
        /// <summary>
        /// The setting is written, then PUSH_SETTINGS_CHANGED goes over the bus, as the settings
        /// entry and the start-up prompt do. On: the subscribe path opens the channel (WinRT, so here
        /// it fails and reports false) and keeps the registered address. Off: the unsubscribe path
        /// forgets it.
        /// </summary>
        [Fact]
        public void NotificationsSettingReachesThePushManagerThroughTheBus()
        {
            TalkingFriendsTestSetup.Install();
            var push = new WinRTPushNotificationManager();
            push.Init(new AppContext());
            var reported = new List<bool>();
            push.SubscriptionChanged += reported.Add;
            var values = StorageManager.Current.LocalSettings.Values;
            values["PushChannelUri"] = "channel";

            TalkingFriendsApplicationSettings.PushNotifications = true;
            EventBus.Instance.FireEvent(TalkingFriendsEvents.PUSH_SETTINGS_CHANGED);

            Assert.Equal(new[] { false }, reported);
            Assert.False(TalkingFriendsApplicationSettings.PushNotifications);
            Assert.Equal("channel", values["PushChannelUri"]);

            TalkingFriendsApplicationSettings.PushNotifications = false;
            EventBus.Instance.FireEvent(TalkingFriendsEvents.PUSH_SETTINGS_CHANGED);

            Assert.Equal(new[] { false, false }, reported);
            Assert.False(values.Contains("PushChannelUri"));
        }
    }
}

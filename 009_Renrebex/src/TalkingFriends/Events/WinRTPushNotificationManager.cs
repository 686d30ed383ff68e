/*
 * Connects a FunNetwork push manager to the app's settings and event bus. Init copies AppData and
 * GridManager from the context, hooks the subscription callback, listens for PUSH_SETTINGS_CHANGED
 * and then initializes the inner manager. On app start and resume the push channel is checked and
 * reloaded. A settings event subscribes or unsubscribes according to the stored PushNotifications
 * flag, and the subscription result is written back to that flag and forwarded through
 * SubscriptionChanged.
 */
using System;
using Renrebex.Core;
using AppContext = Renrebex.Core.AppContext;
using Renrebex.FunNetwork.Notifications;
using Renrebex.TalkingFriends;

namespace Renrebex.TalkingFriends.Events
{
    public class WinRTPushNotificationManager : IPushNotificationManager, IEventListener
    {
        private Renrebex.FunNetwork.Notifications.PushNotificationManager manager;
        public event Action<bool> SubscriptionChanged;

        public WinRTPushNotificationManager()
        {
            manager = new Renrebex.FunNetwork.Notifications.PushNotificationManager();
        }

        public void Init(AppContext appContext)
        {
            manager.AppData = appContext.AppData;
            manager.GridManager = appContext.GridManager;
            // The callback and the bus listener are attached before manager.Init(), so a result
            // reported during initialization still reaches this class.
            manager.OnSubscribedToPushNotifications += OnSubscribedToPushNotifications;
            EventBus.Instance.AddListener(TalkingFriendsEvents.PUSH_SETTINGS_CHANGED, this);
            manager.Init();
        }

        public void OnAppStart()
        {
            manager.CheckAndReloadPushChannel();
        }

        public void OnAppResume()
        {
            manager.CheckAndReloadPushChannel();
        }

        public void OnAppSuspend()
        {

        }

        public void OnEvent(int eventId, object eventData)
        {
            if (eventId == TalkingFriendsEvents.PUSH_SETTINGS_CHANGED)
            {
                if (TalkingFriendsApplicationSettings.PushNotifications)
                {
                    manager.SubscribeToPushNotifications();
                }
                else
                {
                    manager.UnSubscribeFromPushNotifications();
                }
            }
        }

        private void OnSubscribedToPushNotifications(bool subscribed)
        {
            // Storing the reported result keeps the saved flag in line with the real subscription,
            // even when it differs from what was requested.
            TalkingFriendsApplicationSettings.PushNotifications = subscribed;
            // Copying the delegate to a local means a handler removed between the null check and
            // the call does not cause a null invocation.
            var handler = SubscriptionChanged;
            if (handler != null)
            {
                handler(subscribed);
            }
        }
    }
}

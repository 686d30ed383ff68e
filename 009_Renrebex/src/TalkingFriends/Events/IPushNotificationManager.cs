/*
 * Push notification manager with the same Init and app start, resume and suspend calls as the
 * event tracker, plus a SubscriptionChanged event that carries a bool.
 */
using System;
using Renrebex.Core;
using AppContext = Renrebex.Core.AppContext;

namespace Renrebex.TalkingFriends.Events
{
    public interface IPushNotificationManager
    {
        event Action<bool> SubscriptionChanged;

        void Init(AppContext appContext);

        void OnAppStart();

        void OnAppResume();

        void OnAppSuspend();
    }
}

/*
 * Implements the push notification interface with empty methods, so Init, start, resume and
 * suspend do nothing and SubscriptionChanged is never raised.
 */
using System;
using Renrebex.Core;
using AppContext = Renrebex.Core.AppContext;

namespace Renrebex.TalkingFriends.Events
{
    public class DummyPushNotificationManager : IPushNotificationManager
    {
        public event Action<bool> SubscriptionChanged;
        public void Init(AppContext appContext)
        {

        }

        public void OnAppStart()
        {

        }

        public void OnAppResume()
        {

        }

        public void OnAppSuspend()
        {

        }
    }
}

/*
 * Holds at most one open push channel, guarded by Lock, and keeps the subscribed flag and the last
 * registered channel address in local storage so both survive a restart. Subscribing and the
 * reload on start or resume both go through OpenChannelAsync, which passes the channel address to
 * RegisterChannelAsync only when it differs from the stored one. The failure and success paths of
 * an open both end by raising OnSubscribedToPushNotifications. AppData and GridManager must be set
 * before a channel opens, since registration and every received push use them.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using Windows.Networking.PushNotifications;
using Renrebex.FunNetwork.Data;
using Renrebex.FunNetwork.Web;
using Renrebex.WinUtils;
using Renrebex.WinUtils.Log;
using Renrebex.WinUtils.Storage;
using Renrebex.WinUtils.Utils;
using Renrebex.WinUtils.Web;

namespace Renrebex.FunNetwork.Notifications
{
    /// <summary>
    /// Opens the app's push channel while the user is subscribed, registers its address with the
    /// backend and hands the data of each push (keys such as "reward" and "pnd") to the grid.
    /// The registration address is the local setting "PushRegistrationUrl"; while it is unset the
    /// channel is opened but not registered.
    /// </summary>
    public class PushNotificationManager
    {
        private const string Tag = "PushNotificationManager";

        private static readonly IsolatedStorageProperty<bool> setting_IsSubscribed = new IsolatedStorageProperty<bool>("PushSubscribed", false);
        private static readonly IsolatedStorageProperty<string> setting_RegisteredChannelUri = new IsolatedStorageProperty<string>("PushChannelUri", null);
        private static readonly IsolatedStorageProperty<string> setting_RegistrationUrl = new IsolatedStorageProperty<string>("PushRegistrationUrl", null);

        private readonly object Lock = new object();

        private PushNotificationChannel Channel;

        public AppData AppData { private get; set; }

        public GridManager GridManager { private get; set; }

        /// <summary>
        /// Reports whether the app is subscribed after each subscribe or unsubscribe.
        /// </summary>
        public event Action<bool> OnSubscribedToPushNotifications;

        public void Init()
        {
            Logger.DebugT(Tag, "Init(subscribed={0})", setting_IsSubscribed.Value);
        }

        /// <summary>
        /// Channels expire, so a subscribed app opens its channel again on start and resume.
        /// </summary>
        public void CheckAndReloadPushChannel()
        {
            if (!setting_IsSubscribed.Value)
            {
                return;
            }
            // The task is not awaited, so this returns before the channel opens; the subscription
            // event reports the result.
            OpenChannelAsync().FailOnException();
        }

        public void SubscribeToPushNotifications()
        {
            OpenChannelAsync().FailOnException();
        }

        public void UnSubscribeFromPushNotifications()
        {
            lock (Lock)
            {
                // Channel is null if no channel was opened or it was already closed; a repeated
                // unsubscribe then only clears the settings and raises the event again.
                if (Channel != null)
                {
                    Channel.PushNotificationReceived -= Channel_PushNotificationReceived;
                    Channel.Close();
                    Channel = null;
                }
            }
            setting_IsSubscribed.Value = false;
            // Clearing the stored address makes the next open register again, even if the platform
            // hands back the same address.
            setting_RegisteredChannelUri.Clear();
            Logger.DebugT(Tag, "Unsubscribed from push notifications");
            DispatchSubscribed(false);
        }

        private async Task OpenChannelAsync()
        {
            PushNotificationChannel channel;
            try
            {
                channel = await PushNotificationChannelManager.CreatePushNotificationChannelForApplicationAsync();
            }
            catch (Exception e)
            {
                Logger.ErrorT(Tag, e, "Cannot open push channel");
                // A failed open turns the stored flag off, so CheckAndReloadPushChannel stops
                // retrying on later starts until SubscribeToPushNotifications is called.
                setting_IsSubscribed.Value = false;
                DispatchSubscribed(false);
                return;
            }

            lock (Lock)
            {
                // The handler moves from the old channel to the new one under Lock, so a reload
                // does not leave two handlers and deliver each push twice.
                if (Channel != null)
                {
                    Channel.PushNotificationReceived -= Channel_PushNotificationReceived;
                }
                Channel = channel;
                Channel.PushNotificationReceived += Channel_PushNotificationReceived;
            }
            setting_IsSubscribed.Value = true;
            Logger.DebugT(Tag, "Push channel open: {0}", channel.Uri);

            // The backend is told only when the address changed since the last registration.
            if (channel.Uri != setting_RegisteredChannelUri.Value)
            {
                await RegisterChannelAsync(channel.Uri);
            }
            DispatchSubscribed(true);
        }

        private async Task RegisterChannelAsync(string channelUri)
        {
            var registrationUrl = setting_RegistrationUrl.Value;
            if (string.IsNullOrWhiteSpace(registrationUrl))
            {
                Logger.WarnT(Tag, "No push registration address set; channel not registered");
                return;
            }

            // The app id and device id go in the query string; the channel address goes escaped in
            // the form-style body.
            var url = new Url(registrationUrl)
                .SetParameter("appname", AppData.ApplicationId)
                .SetParameter("uid", DeviceManager.Current.UID);
            var response = await RestCall.PostAsync(url, AppData.UserAgent, string.Format("channel={0}", Uri.EscapeDataString(channelUri)));
            // Only a 200 stores the address; any other answer leaves the old value, so the next
            // open tries to register again.
            if (response.StatusCode != null && response.StatusCode.Value == HttpStatusCode.OK)
            {
                setting_RegisteredChannelUri.Value = channelUri;
                Logger.DebugT(Tag, "Push channel registered");
                return;
            }
            Logger.ErrorT(Tag, response.Exception, "Push channel registration failed");
        }

        private void Channel_PushNotificationReceived(PushNotificationChannel sender, PushNotificationReceivedEventArgs args)
        {
            string payload = null;
            // Any other notification type, or a missing body, leaves payload null; ParsePushData
            // turns that into an empty dictionary, so the grid is still asked to check.
            if (args.NotificationType == PushNotificationType.Raw && args.RawNotification != null)
            {
                payload = args.RawNotification.Content;
            }
            else if (args.NotificationType == PushNotificationType.Toast && args.ToastNotification != null)
            {
                // A toast carries its data in the launch argument of its root element.
                var launch = args.ToastNotification.Content.DocumentElement.GetAttribute("launch");
                payload = launch;
            }

            var data = ParsePushData(payload);
            Logger.DebugT(Tag, "Push received: {0}", data.ToDebugString());
            // GridManager must already be set, or every push fails here.
            GridManager.CheckAndReloadGridData(data);
        }

        /// <summary>
        /// Reads "key=value" pairs joined by '&amp;', after an optional '?'.
        /// </summary>
        private static IDictionary<string, string> ParsePushData(string payload)
        {
            var data = new Dictionary<string, string>();
            if (string.IsNullOrWhiteSpace(payload))
            {
                return data;
            }
            // IndexOf gives -1 when there is no '?', so Substring(0) keeps the whole payload;
            // "app?reward=5&pnd=x" becomes "reward=5&pnd=x", and "reward=5" stays as it is.
            var query = payload.Substring(payload.IndexOf('?') + 1);
            foreach (var pair in query.Split('&'))
            {
                var separator = pair.IndexOf('=');
                // A pair with no '=' (-1) or an empty key (0) is skipped, so "=3&a" yields
                // nothing; a repeated key keeps its last value.
                if (separator <= 0)
                {
                    continue;
                }
                data[Uri.UnescapeDataString(pair.Substring(0, separator))] = Uri.UnescapeDataString(pair.Substring(separator + 1));
            }
            return data;
        }

        private void DispatchSubscribed(bool subscribed)
        {
            // Copying the delegate first means a handler removed between the null check and the
            // call cannot cause a NullReferenceException.
            var handler = OnSubscribedToPushNotifications;
            if (handler != null)
            {
                handler(subscribed);
            }
        }
    }
}

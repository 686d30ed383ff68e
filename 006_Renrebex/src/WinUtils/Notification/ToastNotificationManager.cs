/*
 * Shows or schedules local toast notifications built from the image-and-text toast template. Each
 * toast has one line of text, an optional image, an optional launch payload and a packaged sound.
 * Init creates the ToastNotifier under a lock, and until that succeeds SetNotification and
 * RemoveNotifications do nothing. A delivery time schedules the toast; otherwise it is shown at
 * once if the user allows notifications. Failures to create, show or schedule are logged rather
 * than thrown.
 */
using System;
using System.Collections.Generic;
using Renrebex.WinUtils.Log;
using Renrebex.WinUtils.Utils;
using Windows.Data.Xml.Dom;
using Windows.Foundation;
using Windows.UI.Notifications;

namespace Renrebex.WinUtils.Notification
{
    public class ToastNotificationManager
    {
        private const string Tag = "ToastNotificationManager";
        /// <summary>
        /// Guards ToastNotifier, which Init sets and the public methods read.
        /// </summary>
        private readonly object Lock = new object();

        private ToastNotifier ToastNotifier { get; set; }

        public void Init()
        {
            Logger.DebugT(Tag, "Init()");
            lock (Lock)
            {
                // Null when creation fails, which turns both public methods into no-ops.
                ToastNotifier = GetToastNotifier();
            }
        }

        public void SetNotification(string text, string imgUri, string payload, DateTime? deliveryTime, bool playSound = true)
        {
            lock (Lock)
            {
                if (ToastNotifier == null)
                    return;

                var toastContent = GetToastOutputScheme(text, imgUri, payload, playSound);
                // Content is built and delivered inside the lock, so concurrent calls are handled
                // one at a time.
                if (toastContent == null)
                    return;

                SetNotification(toastContent, deliveryTime);
            }
        }

        public void RemoveNotifications()
        {
            Logger.DebugT(Tag, "Removing scheduled toast notifications");
            lock (Lock)
            {
                if (ToastNotifier == null)
                    return;

                // Only scheduled toasts are removed; toasts already shown are left alone.
                RemoveScheduledNotifications();
            }
        }

        private void SetNotification(XmlDocument content, DateTime? deliveryTime)
        {
            try
            {
                // Scheduling ignores the user's notification setting. An immediate toast is shown
                // only when that setting is Enabled, and is otherwise dropped.
                if (deliveryTime != null)
                {
                    // ToLocalTime treats an unspecified-kind DateTime as UTC and leaves a local
                    // one unchanged.
                    var notification = new ScheduledToastNotification(content, deliveryTime.Value.ToLocalTime());
                    ToastNotifier.AddToSchedule(notification);
                    Logger.DebugT(Tag, "Toast notification added to schedule. DeliveryTime:{0} Content:{1}", notification.DeliveryTime, content.GetXml());
                }
                else if (ToastNotifier.Setting == NotificationSetting.Enabled)
                {
                    var notification = new ToastNotification(content);
                    // Delivery failures are reported later through this event, not as an exception
                    // from Show.
                    notification.Failed += Notification_Failed;

                    Logger.DebugT(Tag, "Showing toast notification. Content:{0}", content.GetXml());
                    ToastNotifier.Show(notification);
                }
            }
            catch (Exception e)
            {
                Logger.DebugT(Tag, e, "Unable to set toast notification");
            }
        }

        private void Notification_Failed(ToastNotification sender, ToastFailedEventArgs args)
        {
            // Logs the platform error code along with the XML that could not be shown.
            Logger.DebugT(Tag, args.ErrorCode, "Unable to show local toast notification. Content:{0}", sender.Content.GetXml());
        }
        
        private void RemoveScheduledNotifications()
        {
            IReadOnlyList<ScheduledToastNotification> scheduledNotifications = null;
            try
            {
                scheduledNotifications = ToastNotifier.GetScheduledToastNotifications();
            }
            catch (Exception e)
            {
                Logger.DebugT(Tag, e, "Unable to get scheduled toast notifications");
            }
            // A failed lookup counts as nothing to remove. Each removal failure is logged, and the
            // loop continues.
            if (scheduledNotifications == null)
                return;
            foreach (var scheduledNotification in scheduledNotifications)
            {
                try
                {
                    ToastNotifier.RemoveFromSchedule(scheduledNotification);
                }
                catch (Exception e)
                {
                    Logger.DebugT(Tag, e, "Unable to remove scheduled toast notification");
                }
            }
        }

        private XmlDocument GetToastOutputScheme(string text, string imgUri, string payload, bool playsound)
        {
            // The platform class must be fully qualified because this class has the same name.
            var toastXml = Windows.UI.Notifications.ToastNotificationManager.GetTemplateContent(ToastTemplateType.ToastImageAndText01);
            var toastText = toastXml.GetElementsByTagName("text");
            // The text goes into the template's first text element as a text node.
            toastText[0].AppendChild(toastXml.CreateTextNode(text));

            // Without imgUri, the image element keeps whatever src the template carries.
            if (!String.IsNullOrEmpty(imgUri))
            {
                var toastImage = toastXml.GetElementsByTagName("image");
                ((XmlElement)toastImage[0]).SetAttribute("src", imgUri);
            }

            if (!String.IsNullOrEmpty(payload))
            {
                // The launch attribute on the root toast element carries payload to the app when
                // the user activates the toast.
                var toastNode = toastXml.GetElementsByTagName("toast");
                ((XmlElement)toastNode[0]).SetAttribute("launch", payload);
            }

            // An audio element is appended to the root, with silent set from the negated
            // playSound, the packaged sound as source and looping off.
            var node = toastXml.SelectSingleNode("/toast");
            var audio = toastXml.CreateElement("audio");
            audio.SetAttribute("silent", StringUtils.ToUniString(!playsound));
            audio.SetAttribute("src", "ms-appx:///Resources/push_notification.wav");
            audio.SetAttribute("loop", "false");

            node.AppendChild(audio);

            return toastXml;
        }

        private ToastNotifier GetToastNotifier()
        {
            try
            {
                // A failure is logged and returned as null.
                return Windows.UI.Notifications.ToastNotificationManager.CreateToastNotifier();
            }
            catch (Exception e)
            {
                Logger.DebugT(Tag, e, "Unable to create toast notifier");
            }
            return null;
        }

    }
}

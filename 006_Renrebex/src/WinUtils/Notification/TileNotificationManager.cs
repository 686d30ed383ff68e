/*
 * Drives the app's live tile through a single TileUpdater, which Init creates and a lock guards.
 * Each image URI becomes the XML of a square 150x150 or wide 310x150 image template, and empty
 * URIs are skipped. Branding shows the app name only when UseTileTitle is set. Content is either
 * shown immediately or scheduled for a delivery time, and RemoveNotifications drops both the
 * scheduled and the current content. Until Init succeeds, every public method returns without
 * changing the tile; errors from creating, scheduling and updating are logged rather than thrown.
 */
using System;
using System.Collections.Generic;
using Windows.Data.Xml.Dom;
using Windows.UI.Notifications;
using Renrebex.WinUtils.Log;

namespace Renrebex.WinUtils.Notification
{
    public class TileNotificationManager
    {
        private const string Tag = "TileNotificationManager";
        /// <summary>
        /// Guards TileUpdater, which Init can replace while other methods are using it.
        /// </summary>
        private readonly object Lock = new object();

        private TileUpdater TileUpdater { get; set; }
        /// <summary>
        /// Write-only. It is read each time a template is built, so it only affects content built
        /// after it is set.
        /// </summary>
        public bool UseTileTitle { private get; set; }

        public void Init()
        {
            Logger.DebugT(Tag, "Init()");
            lock (Lock)
            {
                // Null if the updater cannot be created, in which case every public method returns
                // without effect.
                TileUpdater = GetTileUpdater();
                if (TileUpdater != null)
                    TileUpdater.EnableNotificationQueue(true);
            }
        }

        public void SetDefaultNotifications(string[] mediumImageUris, string[] wideImageUris)
        {
            Logger.DebugT(Tag, "Setting default flip tile notifications");

            // The XML is built outside the lock. An empty URI in either array yields no entry, so
            // the list can be shorter than the inputs.
            List<XmlDocument> content = new List<XmlDocument>();
            for (int i = 0; i < mediumImageUris.Length; i++)
            {
                var tileContent = GetTileOutputScheme(mediumImageUris[i], TileTemplateType.TileSquare150x150Image);
                if (tileContent != null)
                    content.Add(tileContent);
            }
            
            for(int i = 0; i < wideImageUris.Length; i++)
            {
                var tileContent = GetTileOutputScheme(wideImageUris[i], TileTemplateType.TileWide310x150Image);
                if (tileContent != null)
                    content.Add(tileContent);
            }

            lock (Lock)
            {
                if (TileUpdater == null)
                    return;

                // Existing tile content is cleared first, so the defaults (square ones, then wide
                // ones) become the whole rotation. Scheduled notifications are not touched here.
                TileUpdater.Clear();
                foreach (var tileNotification in content)
                {
                    AddTileNotification(tileNotification);
                }
            }
        }

        public void SetNotification(string mediumImageUri, string wideImageuri, DateTime? deliveryTime)
        {
            lock (Lock)
            {
                if (TileUpdater == null)
                    return;

                // The square and wide versions are added separately with the same delivery time. A
                // null or empty URI skips only its own size.
                var mediumTileContent = GetTileOutputScheme(mediumImageUri, TileTemplateType.TileSquare150x150Image);
                if (mediumTileContent != null)
                    AddTileNotification(mediumTileContent, deliveryTime);

                var wideTileContent = GetTileOutputScheme(wideImageuri, TileTemplateType.TileWide310x150Image);
                if (wideTileContent != null)
                    AddTileNotification(wideTileContent, deliveryTime);
            }
        }

        public void RemoveNotifications()
        {
            Logger.DebugT(Tag, "Removing tile notifications");
            lock (Lock)
            {
                if (TileUpdater == null)
                    return;

                RemoveScheduledNotifications();
                TileUpdater.Clear();
            }
        }

        private void RemoveScheduledNotifications()
        {
            IReadOnlyList<ScheduledTileNotification> scheduledNotifications = null;
            try
            {
                scheduledNotifications = TileUpdater.GetScheduledTileNotifications();
            }
            catch (Exception e)
            {
                Logger.DebugT(Tag, e, "Unable to get scheduled tile notification");
            }
            // A failed lookup is logged and treated as nothing to remove. A failure on one entry
            // is logged, and the loop goes on with the rest.
            if (scheduledNotifications == null)
                return;
            foreach (var scheduledNotification in scheduledNotifications)
            {
                try
                {
                    TileUpdater.RemoveFromSchedule(scheduledNotification);
                }
                catch (Exception e)
                {
                    Logger.DebugT(Tag, e, "Unable to remove scheduled tile notification");
                }
            }
        }

        private void AddTileNotification(XmlDocument content, DateTime? deliveryTime = null)
        {
            try
            {
                // A delivery time always schedules, whatever the user's setting. Without one, the
                // tile is updated now only when notifications are Enabled; otherwise the content
                // is dropped silently.
                if (deliveryTime != null)
                {
                    // ToLocalTime treats a DateTime of unspecified kind as UTC and leaves a local
                    // one unchanged, so callers should pass UTC or local values.
                    var notification = new ScheduledTileNotification(content, deliveryTime.Value.ToLocalTime());
                    TileUpdater.AddToSchedule(notification);
                    Logger.DebugT(Tag, "Tile notification added to schedule. DeliveryTime:{0} Content:{1}", notification.DeliveryTime, content.GetXml());
                }
                else if (TileUpdater.Setting == NotificationSetting.Enabled)
                {
                    var notification = new TileNotification(content);
                    TileUpdater.Update(notification);
                    Logger.DebugT(Tag, "Updated tile notification. Content:{0}", content.GetXml());
                }
            }
            catch (Exception e)
            {
                Logger.DebugT(Tag, e, "Unable to set tile notification");
            }
        }

        private XmlDocument GetTileOutputScheme(string imageUri, TileTemplateType templateType)
        {
            if (String.IsNullOrEmpty(imageUri))
            {
                Logger.DebugT(Tag, "Image uri for template type {0} is not set", templateType);
                return null;
            }

            // Only the first image element's src is replaced, and branding is written on the first
            // binding element.
            var tileXml = TileUpdateManager.GetTemplateContent(templateType);
            if (tileXml != null)
            {
                var elements = tileXml.GetElementsByTagName("image");
                elements[0].Attributes.GetNamedItem("src").NodeValue = imageUri;

                // Branding "none" hides the app name on the tile, and "name" shows it.
                string branding = "none";
                // The two templates that the callers here pass are not in the block-and-text list,
                // so for them branding follows UseTileTitle alone.
                if (UseTileTitle && !IsBlockAndTextTemplate(templateType))
                    branding = "name";

                XmlElement bindingElement = (XmlElement)tileXml.GetElementsByTagName("binding").Item(0);
                bindingElement.SetAttribute("branding", branding);
            }
            return tileXml;
        }

        private bool IsBlockAndTextTemplate(TileTemplateType templateType)
        {
            // The listed wide templates are treated as unable to take name branding. When
            // UseTileTitle is set, this is logged and branding stays "none".
            switch (templateType)
            {
                case TileTemplateType.TileWide310x150BlockAndText01:
                case TileTemplateType.TileWide310x150BlockAndText02:
                case TileTemplateType.TileWide310x150PeekImageAndText01:
                case TileTemplateType.TileWide310x150PeekImage03:
                    if (UseTileTitle)
                        Logger.DebugT(Tag, "Cannot set name branding on ImageAndText tile templates");
                    return true;
                default:
                    return false;
            }
        }

        private TileUpdater GetTileUpdater()
        {
            try
            {
                // A failure is logged and returned as null rather than thrown.
                return TileUpdateManager.CreateTileUpdaterForApplication();
            }
            catch (Exception e)
            {
                Logger.DebugT(Tag, e, "Unable to create tile updater");
            }
            return null;
        }
    }
}

/*
 * Describes one pending add-on or gift download, built only through the two static factories
 * because the constructor and most setters are private. Each item holds its type, a display
 * description, the package URI, a delegate that reads the current install state from the source
 * object each time it is called, and a listener that receives the download status callbacks.
 */
using System;
using Renrebex.TalkingFriends.Addons;

namespace Renrebex.TalkingFriends.Addons
{
    public class AddOnDownloaderQueueItem
    {
        /** Public factory method for add-ons. */
        public static AddOnDownloaderQueueItem CreateForAddOn(AddOn addOn)
        {
            // The URI is parsed here, so a null or malformed FullAnimationUrl throws while the
            // item is created. The listener writes its updates back to this same add-on.
            return new AddOnDownloaderQueueItem
            {
                DownloadType = DownloadType.AddOn,
                Description = addOn.Description,
                AddOnUri = new Uri(addOn.FullAnimationUrl),
                GetInstallState = () => addOn.AddonInfoState,
                StatusUpdateListener = new DefaultStatusUpdateListener(addOn)
            };
        }

        /** Public factory method for add-on gifts. */
        public static AddOnDownloaderQueueItem CreateForAddOnGift(AddOnGift addOnGift, IDownloadStatusUpdateListener downloadStatusUpdateListener = null)
        {
            // The description gets a "Gift: " prefix, so an add-on described as Hat shows as
            // "Gift: Hat". The install state is read from the gift's own state, not from its
            // add-on.
            AddOnDownloaderQueueItem ret = new AddOnDownloaderQueueItem
            { 
                DownloadType = DownloadType.Gift,
                Description = "Gift: " + addOnGift.AddOn.Description,
                AddOnUri = new Uri(addOnGift.FullAnimationUrl),
                GetInstallState = () => addOnGift.AddonGiftInfoState
            };
            // With no listener passed in, a no-op listener is set, so StatusUpdateListener is
            // never left null by this factory.
            if (downloadStatusUpdateListener != null)
            {
                ret.StatusUpdateListener = downloadStatusUpdateListener;
            }
            else
            {
                ret.StatusUpdateListener = new DummyStatusUpdateListener();
            }
            return ret;
        }

        /// <summary>
        /// StatusUpdateListener's internal setter is the only one that code outside this class can
        /// use after creation.
        /// </summary>
        private AddOnDownloaderQueueItem()
        {
        }

        /** Gets the download type. */
        public DownloadType DownloadType { get; private set; }

        /** Get add-on description. */
        public string Description { get; private set; }

        /** Gets the URI of add-on package. */
        public Uri AddOnUri { get; private set; }

        /** Gets install status listener. */
        public IDownloadStatusUpdateListener StatusUpdateListener { get; internal set; }

        /** Gets install state of the item. */
        public Func<AddonInfoState> GetInstallState { get; private set; }
    }
}

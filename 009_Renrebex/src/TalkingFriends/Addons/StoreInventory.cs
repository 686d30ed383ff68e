/*
 * Builds download URLs and matching local cache paths for add-on and category images, animations
 * and backgrounds, from a shared instance configured by Setup. Setup must run first because it
 * stores the engine's video height and the download base URL. Until then IsReady is false, the
 * base URL is null and the height is 0, so most builders yield incomplete paths. Remote URLs start
 * with the base URL and local paths with LocalBaseUri, and most file names embed the height or
 * icon size, so a URL and its local path differ only in that prefix.
 */
using Newtonsoft.Json.Linq;
using Renrebex.Core;
using Renrebex.WinUtils;
using Renrebex.WinUtils.Storage;
using Renrebex.WinUtils.Utils;

namespace Renrebex.TalkingFriends.Addons
{
    public class StoreInventory
    {
        public static StoreInventory Instance = new StoreInventory();
        public static readonly string LocalBaseUri = "CachedAddonImages";

        private string dlBaseUrl;
        private int iconSize = 148;
        private int height;

        /// <summary>
        /// Returns the engine's video height or width, or 0 when no engine instance exists.
        /// </summary>
        public static int MeasureAssets(bool height)
        {
            Assert.NotNull(Engine.Instance, "Engine instance is null");
            if (Engine.Instance == null)
            {
                return 0;
            }
            return height ? Engine.Instance.VideoHeight : Engine.Instance.VideoWidth;
        }

        public void Setup(JObject jsonObject)
        {
            // Captured once here, so later changes to the engine's video height reach the URLs
            // only if Setup runs again.
            this.height = Engine.Instance.VideoHeight;
            this.AddOnNumberLimit = jsonObject.ParseProperty("storeInventory.addOnNumberLimit", 2);
            this.dlBaseUrl = jsonObject.ParseProperty("storeInventory.dlBaseUrl", (string)null);
            // Clamps the limit to 0..9, so 12 becomes 9 and -1 becomes 0.
            if (AddOnNumberLimit < 0)
            {
                this.AddOnNumberLimit = 0;
            }
            else if (AddOnNumberLimit > 9)
            {
                this.AddOnNumberLimit = 9;
            }
        }

        public bool IsReady
        {
            get { return this.dlBaseUrl != null; }
        }

        public int AddOnNumberLimit { get; private set; }

        public int Height
        {
            get { return this.height; }
        }

        public int IconSize
        {
            get { return this.iconSize; }
            set { this.iconSize = value; }
        }

        public string GetPreviewOffUrl(AddOn addOn)
        {
            // For example, base "B/", folder "f", Id "x", height 480 and file "p.png" give
            // "B/f/x.on.480.a.p.png".
            return string.Concat(this.dlBaseUrl, addOn.PreviewFolder, "/", addOn.Id, ".on.", this.height, ".a.", addOn.PreviewOffUrl);
        }

        public string GetPreviewOnUrl(AddOn addOn)
        {
            return string.Concat(this.dlBaseUrl, addOn.PreviewFolder, "/", addOn.Id, ".on.", this.height, ".a.", addOn.PreviewOnUrl);
        }

        public string GetPreviewOnFilepath(AddOn addOn)
        {
            return string.Concat(LocalBaseUri, "/", addOn.PreviewFolder, "/", addOn.Id, ".on.", this.height, ".a.", addOn.PreviewOnUrl);
        }

        public string GetThumbnailnUrl(AddOn addOn)
        {
            return string.Concat(this.dlBaseUrl, addOn.PreviewFolder, "/", addOn.Id, ".on.", this.height, ".a.", addOn.ThumbnailUrl);
        }

        public string GetIconUrl(AddOn addOn)
        {
            return string.Concat(this.dlBaseUrl, addOn.IconFolder, "/", addOn.Id, ".", this.iconSize, ".", addOn.IconUrl);
        }

        public string GetIconFilepath(AddOn addOn)
        {
            return string.Concat(LocalBaseUri, "/", addOn.IconFolder, "/", addOn.Id, ".", this.iconSize, ".", addOn.IconUrl);
        }

        internal string GetAnimationUrl(string addOnId, string addonAnimationFolder, string animationUrl)
        {
            IProperty localSettings = StorageManager.Current.LocalSettings.Values;
            // Works before Setup by falling back to the stored "assetsURLPrefix" setting, then to
            // the configured fallback prefix, though the height is still 0 at that point.
            string prefix = this.dlBaseUrl != null
                ? this.dlBaseUrl
                : (localSettings.Contains("assetsURLPrefix") ? localSettings["assetsURLPrefix"].ToString() : AppConfiguration.AssetsURLPrefixFallback);
            return string.Format("{0}{1}/{2}.{3}.a.{4}", prefix, addonAnimationFolder, addOnId, this.height, animationUrl);
        }

        public string GetCategoryIconUrl(AddOnCategory addOnCategory)
        {
            // Uses a fixed 148 in the name rather than IconSize.
            return this.dlBaseUrl + addOnCategory.Folder + "/" + addOnCategory.Id + ".148." + addOnCategory.IconUrl;
        }

        public string GetCategoryIconFilepath(AddOnCategory addOnCategory)
        {
            return LocalBaseUri + "/" + addOnCategory.Folder + "/" + addOnCategory.Id + ".148." + addOnCategory.IconUrl;
        }

        public string GetAdditionalBackgroundUrl(string fname)
        {
            return this.dlBaseUrl + "background/" + fname;
        }

        public string GetAdditionalBackgroundFilename(string id, bool _480, bool local)
        {
            // Local names are just the id plus ".jpg". Remote names add the size, so id "b" with
            // height 720 gives "b.720.a.jpg", or "b.480.a.jpg" when _480 is set.
            return id + (local ? "" : ("." + (_480 ? "480" : ("" + height)) + ".a")) + ".jpg";
        }

    }
}

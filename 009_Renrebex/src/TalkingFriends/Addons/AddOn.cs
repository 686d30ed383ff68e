/*
 * Models one store add-on as Json.NET reads it from the store inventory JSON, along with runtime
 * state: install progress, install error, the category objects linked after parsing, and animation
 * frames loaded on demand. Json.NET builds each instance through the public constructor, so its
 * defaults stand for any field the JSON omits. Categories and conflict classes are filled through
 * private token setters. After parsing, the unmarshaller adds matching category objects to
 * CategoryMap, which IsConsumable reads. The install state, full animation URL and version are
 * recomputed from the current fields on every access, and LoadFrameData reads frame data from a
 * file at most once per instance.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Renrebex.WinUtils;

namespace Renrebex.TalkingFriends.Addons
{
    [JsonObject]
    public class AddOn
    {
        /// <summary>
        /// Set only after a successful read in LoadFrameData and guarded by loadLock, so concurrent
        /// callers read the file once.
        /// </summary>
        private bool didLoadFrames = false;
        /// <summary>
        /// Per-instance lock. A clone starts with its own lock and with didLoadFrames false, so
        /// LoadFrameData on a clone reads the file again even though AnimationFrames was copied.
        /// </summary>
        private Object loadLock = new Object();

        /// <summary>
        /// Json.NET calls this constructor before assigning JSON values, so these defaults remain
        /// for absent fields. Strings become empty, the optional purchase, background and character
        /// fields stay null, and the collections start empty so code iterating Categories works
        /// without a "categories" key.
        /// </summary>
        public AddOn()
        {
            this.CategoryMap = new Dictionary<string, AddOnCategory>();
            this.Categories = new List<string>();
            this.ConflictClasses = new List<string>();
            this.Description = String.Empty;
            this.PreviewFolder = String.Empty;
            this.IconFolder = String.Empty;
            this.AnimationFolder = String.Empty;
            this.PreviewOffUrl = String.Empty;
            this.PreviewOnUrl = String.Empty;
            this.ThumbnailUrl = String.Empty;
            this.IconUrl = String.Empty;
            this.AnimationUrls = String.Empty;
            this.OnClickUrl = String.Empty;
            this.OnClickDialogIcon = String.Empty;
            this.OnClickDialogText = String.Empty;
            this.OnClickDialogTitle = String.Empty;
            this.Vopt = null;
            this.Backgrounds = null;
            this.CompatibleCharacters = null;
            this.IapId = null;
            this.IapPrice = null;
        }

        /// <summary>
        /// Copies every JSON-backed field and State under a new Id. Collections and AnimationFrames
        /// are assigned by reference, so the clone shares the same CategoryMap, Categories and
        /// ConflictClasses instances with the source. InstallProgress and InstallError are not
        /// copied and start at their defaults.
        /// </summary>
        private AddOn(String id, AddOn otherAddon)
        {
            Id = id;
            State = otherAddon.State;
            CategoryMap = otherAddon.CategoryMap;
            AnimationFrames = otherAddon.AnimationFrames;
            Categories = otherAddon.Categories;
            ConflictClasses = otherAddon.ConflictClasses;
            Description = otherAddon.Description;
            Price = otherAddon.Price;
            ReturnDiscount = otherAddon.ReturnDiscount;
            BuyAgainDiscount = otherAddon.BuyAgainDiscount;
            Position = otherAddon.Position;
            Z = otherAddon.Z;
            PreviewFolder = otherAddon.PreviewFolder;
            IconFolder = otherAddon.IconFolder;
            AnimationFolder = otherAddon.AnimationFolder;
            PreviewOffUrl = otherAddon.PreviewOffUrl;
            PreviewOnUrl = otherAddon.PreviewOnUrl;
            ThumbnailUrl = otherAddon.ThumbnailUrl;
            IconUrl = otherAddon.IconUrl;
            AnimationUrls = otherAddon.AnimationUrls;
            Vopt = otherAddon.Vopt;
            Backgrounds = otherAddon.Backgrounds;
            CompatibleCharacters = otherAddon.CompatibleCharacters;
            OnClickUrl = otherAddon.OnClickUrl;
            OnClickDialogIcon = otherAddon.OnClickDialogIcon;
            OnClickDialogText = otherAddon.OnClickDialogText;
            OnClickDialogTitle = otherAddon.OnClickDialogTitle;
            IapId = otherAddon.IapId;
            IapPrice = otherAddon.IapPrice;
            OldHeight = otherAddon.OldHeight;
        }

        /// <summary>
        /// The JsonProperty attribute lets Json.NET use the private setter, and the JSON key is
        /// "addOnId" rather than the property name.
        /// </summary>
        [JsonProperty("addOnId")]
        public String Id { get; private set; }

        public IList<string> Categories { get; private set; }

        /// <summary>
        /// Receives the raw "categories" token during deserialization and converts it with the
        /// AsList extension. The getter returns null, so the token itself is never kept.
        /// </summary>
        [JsonProperty("categories")]
        private JToken CategoriesToken
        {
            get { return null; }
            set { this.Categories = value.AsList<string>(); }
        }

        public IList<string> ConflictClasses { get; private set; }

        /// <summary>
        /// Same pattern as CategoriesToken, for the "conflictClasses" key.
        /// </summary>
        [JsonProperty("conflictClasses")]
        private JToken ConflictClassesToken 
        {
            get { return null; }
            set { this.ConflictClasses = value.AsList<string>(); }
        }

        [JsonProperty]
        public String Description { get; set; }

        [JsonProperty]
        public int Price { get; set; }

        [JsonProperty]
        public int ReturnDiscount { get; set; }

        [JsonProperty]
        public int BuyAgainDiscount { get; set; }

        [JsonProperty]
        public int Position { get; private set; }

        [JsonProperty]
        public int Z { get; set; }

        [JsonProperty]
        public String PreviewFolder { get; set; }

        [JsonProperty]
        public String IconFolder { get; set; }

        [JsonProperty]
        public String AnimationFolder { get; set; }

        [JsonProperty]
        public String PreviewOffUrl { get; set; }

        [JsonProperty]
        public String PreviewOnUrl { get; set; }

        [JsonProperty]
        public String ThumbnailUrl { get; set; }

        [JsonProperty]
        public String IconUrl { get; set; }

        [JsonProperty]
        public String AnimationUrls { get; set; }

        [JsonProperty]
        public String Vopt { get; private set; }

        [JsonProperty]
        public String Backgrounds { get; private set; }

        [JsonProperty]
        public String CompatibleCharacters { get; private set; }

        [JsonProperty]
        public String OnClickUrl { get; private set; }

        [JsonProperty]
        public String OnClickDialogIcon { get; private set; }

        [JsonProperty]
        public String OnClickDialogText { get; private set; }

        [JsonProperty]
        public String OnClickDialogTitle { get; private set; }

        [JsonProperty]
        public String IapId { get; private set; }

        [JsonProperty]
        public String IapPrice { get; set; }

        [JsonProperty]
        public int OldHeight { get; set; }

        public AddOnState State { get; set; }
        /// <summary>
        /// Filled by AddOnUnmarshaller with the category objects whose IDs appear in Categories.
        /// Unknown IDs are left out, so it can hold fewer entries than Categories.
        /// </summary>
        public IDictionary<string, AddOnCategory> CategoryMap { get; private set; }
        public int InstallProgress { get; set; }
        public Exception InstallError { get; set; }
        public AddonInfo AnimationFrames { get; set; }

        public AddonInfoState AddonInfoState
        {
            // Not cached: each read asks AddonInfoParser with the current Id and the version
            // parsed from AnimationUrls.
            get { return AddonInfoParser.IsAddOnInstalled(Id, AddOnVersion); }
        }

        public String FullAnimationUrl
        {
            get { return AddonInfoParser.GetFullAnimationUrl(Id, AnimationFolder, AnimationUrls); }
        }

        public int AddOnVersion
        {
            // Recomputed on each read. For example, AnimationUrls "3.png" gives 3, and an empty or
            // non-numeric leading segment gives 1.
            get { return ParseAddOnVersion(AnimationUrls); }
        }

        public bool IsConsumable
        {
            // Depends on CategoryMap, so it stays false until categories have been linked.
            get { return this.CategoryMap.ContainsKey(AddOnCategory.DRINKS_CATEGORY_ID); }
        }

        public int CalculateReturnPrice()
        {
            // Treats ReturnDiscount as a percentage of Price and rounds to the nearest integer.
            // For example, Price 200 and ReturnDiscount 30 give 60.
            return (int)Math.Round(0.01f * Price * ReturnDiscount);
        }

        public void LoadFrameData()
        {
            lock (loadLock)
            {
                if (didLoadFrames)
                {
                    return;
                }
                // Overwrites any AnimationFrames assigned earlier. If reading throws,
                // didLoadFrames stays false and the next call tries again.
                AnimationFrames = AddonInfoParser.ReadFromFile(AddonInfoParser.CreateJsonFilename(this));
                didLoadFrames = true;
            }
        }

        public AddOn CloneWithNewId(String newId)
        {
            return new AddOn(newId, this);
        }

        public override string ToString()
        {
            // Lists most JSON fields for logging. Categories, OldHeight and the runtime state are
            // not included.
            StringBuilder sb = new StringBuilder();
            sb.Append("AddOn [id=");
            sb.Append(Id);
            sb.Append(", conflictClasses=");
            sb.Append(ConflictClasses);
            sb.Append(", description=");
            sb.Append(Description);
            sb.Append(", price=");
            sb.Append(Price);
            sb.Append(", returnDiscount=");
            sb.Append(ReturnDiscount);
            sb.Append(", buyAgainDiscount=");
            sb.Append(BuyAgainDiscount);
            sb.Append(", position=");
            sb.Append(Position);
            sb.Append(", z=");
            sb.Append(Z);
            sb.Append(", previewFolder=");
            sb.Append(PreviewFolder);
            sb.Append(", iconFolder=");
            sb.Append(IconFolder);
            sb.Append(", animationFolder=");
            sb.Append(AnimationFolder);
            sb.Append(", previewOffUrl=");
            sb.Append(PreviewOffUrl);
            sb.Append(", previewOnUrl=");
            sb.Append(PreviewOnUrl);
            sb.Append(", thumbnailUrl=");
            sb.Append(ThumbnailUrl);
            sb.Append(", iconUrl=");
            sb.Append(IconUrl);
            sb.Append(", animationUrls=");
            sb.Append(AnimationUrls);
            sb.Append(", vopt=");
            sb.Append(Vopt);
            sb.Append(", backgrounds=");
            sb.Append(Backgrounds);
            sb.Append(", compatibleCharacters=");
            sb.Append(CompatibleCharacters);
            sb.Append(", onClickUrl=");
            sb.Append(OnClickUrl);
            sb.Append(", onClickDialogTitle=");
            sb.Append(OnClickDialogTitle);
            sb.Append(", onClickDialogText=");
            sb.Append(OnClickDialogText);
            sb.Append(", onClickDialogIcon=");
            sb.Append(OnClickDialogIcon);
            sb.Append(", iapId=");
            sb.Append(IapId);
            sb.Append(", iapPrice=");
            sb.Append(IapPrice);
            sb.Append("]");
            return sb.ToString();
        }

        internal static int ParseAddOnVersion(String animationUrl)
        {
            int addonVersion = 1;
            string[] sp = animationUrl.Split('.');
            // Only the text before the first '.' is parsed, so "12.a.png" gives 12 and "anim.png"
            // gives 1. TryParse writes 0 on failure, which is why the default of 1 is restored.
            if (sp.Length < 0 || !Int32.TryParse(sp[0], out addonVersion))
            {
                addonVersion = 1;
            }
            return addonVersion;
        }

    }
}

using System;
using System.IO;
using System.Collections.Generic;
using System.Threading.Tasks;

using PlatformPCL;
using static PlatformPCL.Platform;

namespace Renrebex.TalkingFriends.Addons {
    public class OldAddonManager {
        /// <summary>
        /// Shared instance, created on the first read of Instance; the public constructor still
        /// allows separate instances with their own addon tables.
        /// </summary>
        private static OldAddonManager instance;
        /// <summary>
        /// Set by ParseAddonData before any CSV is read, because ReadCsvAsync loads each frame's
        /// bitmap through it.
        /// </summary>
        private IStreamFactory streamFactory;
        /// <summary>
        /// Becomes true only after every addon and animation has been loaded; until then
        /// GetAddonAnimation returns null.
        /// </summary>
        private bool dataParsed;

        public OldAddonManager() {

        }

        public static OldAddonManager Instance {
            get {
                if(instance == null) {
                    instance = new OldAddonManager();
                }
                return instance;
            }
        }

        /// <summary>
        /// All three addon groups start disabled, so GetAddonAnimation returns an empty list for a
        /// known animation until a flag is cleared.
        /// </summary>
        static OldAddonManager() {
            CapDisabled = true;
            ShirtDisabled = true;
            BowDisabled = true;
        }

        /// <summary>
        /// Keyed by Addon.Name; ParseAddonData fills it with five addons, and GetAddonAnimation
        /// indexes it directly, so an unknown key would throw KeyNotFoundException.
        /// </summary>
        private Dictionary<string, Addon> addons = new Dictionary<string, Addon>();
        public static bool CapDisabled { get; set; }
        public static bool ShirtDisabled { get; set; }
        public static bool BowDisabled { get; set; }

        /// <summary>
        /// Returns the overlay animations to draw with the given character animation: null before
        /// parsing or for an unrecognised name, otherwise one entry per enabled addon in a fixed
        /// order. The shirt comes first, then cap and sunglasses, then bow and surfboard.
        /// </summary>
        public List<AddonAnimation> GetAddonAnimation(string currentAnimation, int frame) {
            if(!dataParsed) {
                return null;
            }
            // The knockout animation maps to each addon's poke_head_fall clip rather than to a
            // clip of the same name.
            if(currentAnimation == "knockout") {
                List<AddonAnimation> addonAnimations = new List<AddonAnimation>();
                if(!ShirtDisabled) {
                    var greenShirt = addons["green_shirt"];
                    addonAnimations.Add(greenShirt.Animations["poke_head_fall"]);
                }
                if(!CapDisabled) {
                    addonAnimations.Add(addons["green_cap"].Animations["poke_head_fall"]);
                    addonAnimations.Add(addons["sunglasses_black"].Animations["poke_head_fall"]);
                }
                if(!BowDisabled) {
                    // Only the surfboard is added under the bow flag here, since red_bow gets no
                    // poke_head_fall animation during parsing.
                    addonAnimations.Add(addons["surfboard"].Animations["poke_head_fall"]);
                }
                return addonAnimations;
            } else if(currentAnimation == "talk" || currentAnimation == "blink" || currentAnimation == "fart") {
                List<AddonAnimation> addonAnimations = new List<AddonAnimation>();
                if(!ShirtDisabled) {
                    var greenShirt = addons["green_shirt"];
                    addonAnimations.Add(greenShirt.Animations[currentAnimation]);
                }
                if(!CapDisabled) {
                    addonAnimations.Add(addons["green_cap"].Animations[currentAnimation]);
                    addonAnimations.Add(addons["sunglasses_black"].Animations[currentAnimation]);
                }
                if(!BowDisabled) {
                    addonAnimations.Add(addons["red_bow"].Animations[currentAnimation]);
                    addonAnimations.Add(addons["surfboard"].Animations[currentAnimation]);
                }
                return addonAnimations;
            }
            return null;
        }

        /// <summary>
        /// Loads the addons one after another, awaiting each animation in turn. The lookups always
        /// find their keys once this completes, because each animation is registered before its CSV
        /// is read, even if reading then fails.
        /// </summary>
        public async Task ParseAddonData(IStreamFactory streamFactory) {
            this.streamFactory = streamFactory;

            Addon greenCap = new Addon("green_cap", "green_cap_");
            addons[greenCap.Name] = greenCap;
            await ParseAddonData(greenCap, "blink");
            await ParseAddonData(greenCap, "talk");
            await ParseAddonData(greenCap, "fart");
            await ParseAddonData(greenCap, "poke_head_fall");

            Addon sunglassesBlack = new Addon("sunglasses_black", "sunglasses_black_");
            addons[sunglassesBlack.Name] = sunglassesBlack;
            await ParseAddonData(sunglassesBlack, "blink");
            await ParseAddonData(sunglassesBlack, "talk");
            await ParseAddonData(sunglassesBlack, "fart");
            await ParseAddonData(sunglassesBlack, "poke_head_fall");


            // An empty frame prefix means this addon's frame images are named by number alone.
            Addon greenShirt = new Addon("green_shirt", string.Empty);
            addons[greenShirt.Name] = greenShirt;
            await ParseAddonData(greenShirt, "blink");
            await ParseAddonData(greenShirt, "fart");
            await ParseAddonData(greenShirt, "talk");
            await ParseAddonData(greenShirt, "poke_head_fall");

            Addon redBow = new Addon("red_bow", "red_bow_");
            addons[redBow.Name] = redBow;
            // Only three animations are loaded for red_bow, matching the animations
            // GetAddonAnimation asks of it.
            await ParseAddonData(redBow, "blink");
            await ParseAddonData(redBow, "talk");
            await ParseAddonData(redBow, "fart");

            Addon surfBoard = new Addon("surfboard", string.Empty);
            addons[surfBoard.Name] = surfBoard;
            await ParseAddonData(surfBoard, "blink");
            await ParseAddonData(surfBoard, "talk");
            await ParseAddonData(surfBoard, "fart");
            await ParseAddonData(surfBoard, "poke_head_fall");
            dataParsed = true;
        }

        /// <summary>
        /// Registers the animation first, then fills its frame list from the CSV; any exception is
        /// swallowed, leaving the animation with whatever frames were read.
        /// </summary>
        private async Task ParseAddonData(Addon addon, string animationName) {
            AddonAnimation animation = new AddonAnimation(animationName, addon);
            addon.Animations[animation.Name] = animation;
            String csvPath = string.Format("{0}coordsIpad.csv", animation.FolderPath);
            // The ms-appx scheme resolves the path inside the application package.
            Uri csvUri = new Uri("ms-appx://" + csvPath, UriKind.Absolute);
            // Prefix for frame images, e.g. FolderPath followed by "red_bow_", to which
            // ReadCsvAsync appends the frame number.
            string frameAssetPath = animation.FolderPath + addon.FramePrefix;
            List<AddonFrame> frames = animation.Frames;
            try {
                await this.ReadCsvAsync(csvUri, frameAssetPath, frames);
            } catch(Exception) {

            }
        }

        /// <summary>
        /// Each CSV row gives x, y, width and height for one frame, and the row's position selects
        /// the image file for that frame.
        /// </summary>
        private async Task ReadCsvAsync(Uri csvUri, string folderPath, List<AddonFrame> frames) {
            Stream stream = await PlatformStorage.OpenStreamForReadAsync(csvUri);
            using(StreamReader reader = new StreamReader(stream)) {
                String currentLine;
                try {
                    int count = 0;
                    while((currentLine = reader.ReadLine()) != null) {
                        string[] framePositionTokens = null;
                        if(currentLine.Length > 0) {
                            framePositionTokens = currentLine.Split(',');
                        }
                        // A row with fewer than four fields raises an exception, which the outer
                        // catch absorbs, so reading stops and earlier frames are kept.
                        if(framePositionTokens.Length < 4) {
                            throw new IOException("CSV Parse Error: less than 4 tokens.");
                        }
                        double x;
                        double y;
                        double width;
                        double height;
                        // A field that fails to parse leaves its value at 0.
                        double.TryParse(framePositionTokens[0], out x);
                        double.TryParse(framePositionTokens[1], out y);
                        double.TryParse(framePositionTokens[2], out width);
                        double.TryParse(framePositionTokens[3], out height);

                        var frame = new AddonFrame(x, y, width, height);
                        // Zero-padded to four digits, so the eighth row (count 7) loads "0007.png"
                        // after the prefix.
                        var uriPathString = folderPath + count.ToString("D4") + ".png";
                        // The stream and the bitmap are created separately, both from the same
                        // asset path.
                        frame.Stream = await streamFactory.CreateBitmapImageSourceStream(uriPathString);
                        frame.BitmapImage = await streamFactory.CreateBitmapImage(uriPathString);

                        frames.Add(frame);
                        ++count;
                    }
                } catch(Exception) {

                }
            }
        }
    }
}

using System.Collections.Generic;

namespace Renrebex.TalkingFriends.Addons {
    /// <summary>
    /// One animation of a bundled accessory. FolderPath is the package path of its coordinates
    /// and frames, laid out as the bundled animations are: /Assets/Animations/&lt;animation&gt;/&lt;addon&gt;/.
    /// </summary>
    public class AddonAnimation {
        private const string BUNDLED_ANIMATIONS_FOLDER = "/Assets/Animations/";

        public AddonAnimation(string name, Addon addon) {
            Name = name;
            Addon = addon;
            FolderPath = BUNDLED_ANIMATIONS_FOLDER + name + "/" + addon.Name + "/";
            Frames = new List<AddonFrame>();
        }

        public string Name { get; private set; }

        public Addon Addon { get; private set; }

        public string FolderPath { get; private set; }

        public List<AddonFrame> Frames { get; private set; }
    }
}

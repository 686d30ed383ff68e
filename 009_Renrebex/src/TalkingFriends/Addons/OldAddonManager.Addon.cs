using System.Collections.Generic;

namespace Renrebex.TalkingFriends.Addons {
    /// <summary>
    /// A bundled accessory of the old add-on system: its name, the prefix of its frame image
    /// names, and its animations by name.
    /// </summary>
    public class Addon {
        public Addon(string name, string framePrefix) {
            Name = name;
            FramePrefix = framePrefix;
            Animations = new Dictionary<string, AddonAnimation>();
        }

        public string Name { get; private set; }

        public string FramePrefix { get; private set; }

        public Dictionary<string, AddonAnimation> Animations { get; private set; }
    }
}

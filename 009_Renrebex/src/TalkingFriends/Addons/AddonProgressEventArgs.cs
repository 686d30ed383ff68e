/*
 * Carries an addon URI and an extraction progress fraction as event arguments.
 */
using System;

namespace Renrebex.TalkingFriends.Addons {

    public class AddonProgressEventArgs : EventArgs {
        public Uri AddonUri { get; set; }
        public double Progress { get; set; }
    }

}

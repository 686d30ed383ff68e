/*
 * Carries an addon URI together with an exception as event arguments.
 */
using System;

namespace Renrebex.TalkingFriends.Addons {

    public class AddonErrorEventArgs : EventArgs {
        public Uri AddonUri { get; set; }
        public Exception Exception { get; set; }
    }

}

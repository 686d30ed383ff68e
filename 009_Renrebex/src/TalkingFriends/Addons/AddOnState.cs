namespace Renrebex.TalkingFriends.Addons
{
    /// <summary>
    /// Add-on lifecycle states. The order follows the flow from not bought through purchase,
    /// download and extraction to ENABLED, which the comments call the final state.
    /// </summary>
    public enum AddOnState
    {
        /**
         * Means user can buy it.
         */
        NOT_BOUGHT,

        /**
         * Just a state, from which we go to either PURCHASE_ERROR or
         * BOUGHT_NOT_INSTALLED after purchase processing.
         */
        PENDING_PURCHASE,

        /**
         * Purchase error.
         */
        PURCHASE_ERROR,

        /**
         * Means user can install or update this add-on.
         */
        BOUGHT_NOT_INSTALLED,

        /**
         * Installation error - bought but not installed, user can retry installation.
         */
        INSTALL_ERROR,

        /**
         * Means there is newer version of this add-on, user must(?) upgrade it.
         */
        TO_UPDATE,

        /**
         * Just a state, from which we start install/update process, either
         * from BOUGHT_NOT_INSTALLED, or TO_UPDATE states.
         */
        PENDING_INSTALL,

        /**
         * We are downloading it now.
         */
        DOWNLOADING,

        /**
         * Means that available resources are being extracted from downloaded APK.
         */
        EXTRACTING,

        /**
         * Means that it is ready to be installed and used.
         */
        READY,

        /**
         * Means that add-on is readily installed and can be used. If this state is reached then
         * also "equipped" info exists.
         * This is the last state in add-on state graph
         */
        ENABLED
    }
}

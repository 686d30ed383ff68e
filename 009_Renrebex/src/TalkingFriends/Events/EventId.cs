namespace Renrebex.TalkingFriends.Events
{
    /// <summary>
    /// Event ids read by the wardrobe and the photo scenes. The add-on ids are the ones
    /// CommonEvents gives the same events, since listeners tell events apart by number alone.
    /// </summary>
    public static class EventId
    {
        /// <summary>
        /// Carries a List&lt;AddOnChangeEvent&gt;.
        /// </summary>
        public const int ADD_ON_RESPONSE = CommonEvents.ADDONS_CHANGED;

        /// <summary>
        /// Carries the new AddOn.
        /// </summary>
        public const int ADD_ON_LIST_UPDATE = CommonEvents.ADDONS_ADDED;

        public const int PhotoCaptured = -800;
        public const int INFO_STARTING = -801;
        public const int INFO_ENDING = -802;
    }
}

namespace Renrebex.TalkingFriends.Wardrobe
{
    /// <summary>
    /// Holds only a shown flag.
    /// </summary>
    public class ImageSharingListViewHelper
    {
        public bool IsShown { get; set; }
    }
}

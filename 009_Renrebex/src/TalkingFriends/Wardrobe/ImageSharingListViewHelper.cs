namespace Renrebex.TalkingFriends.Wardrobe
{
    /// <summary>
    /// Holds only a shown flag; hiding or pressing back on the list clears it.
    /// </summary>
    public class ImageSharingListViewHelper
    {
        public bool IsShown { get; set; }

        public void Hide()
        {
            IsShown = false;
        }

        public void OnBackPressed()
        {
            Hide();
        }
    }
}

/*
 * Exposes the categories, add-ons and header child views declared in the XAML so a parent can
 * reach them. On activation it activates the categories view before the add-ons view. A coin
 * balance given to it is passed straight to the header.
 */
using Windows.UI.Xaml.Controls;

namespace Renrebex.TalkingFriends.Wardrobe.View
{
    /// <summary>
    /// Large-screen main view: one header over the categories and the add-ons side by side.
    /// </summary>
    public sealed partial class WardrobeXlargeMainView : UserControl
    {
        public WardrobeXlargeMainView()
        {
            this.InitializeComponent();
        }

        public WardrobeCategoriesView CategoriesView
        {
            get { return categoriesView; }
        }

        public WardrobeAddOnsView AddOnsView
        {
            get { return addOnsView; }
        }

        public WardrobeHeaderView HeaderView
        {
            get { return headerView; }
        }

        internal void OnActivate()
        {
            categoriesView.OnActivate();
            addOnsView.OnActivate();
        }

        internal void UpdateGoldCoinBalance(int currentBalance)
        {
            headerView.SetCurrentGoldCoinsBalance(currentBalance);
        }
    }
}

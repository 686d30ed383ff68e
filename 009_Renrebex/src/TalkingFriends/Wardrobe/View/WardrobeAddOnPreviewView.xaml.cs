/*
 * Lets the user page through a category's add-ons in a slide panel, sorted by add-on Position,
 * with prev/next buttons that wrap around. The control is the slide panel's item provider: the
 * panel asks ItemAtIndex for pages, and each page comes from a small cache with a
 * most-recently-used order. At most three page views are kept alive. currentItem and
 * currentItemIndex track the shown add-on and drive the "n/total" footer. They are kept in step by
 * UpdateItemPosition, which every path that changes the selection goes through. Init must run
 * before UpdateView, since it creates the list and stores the state manager given to new pages.
 */
using System;
using System.Collections.Generic;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;

using Renrebex.Core;
using Renrebex.TalkingFriends.Localization;
using Renrebex.TalkingFriends.Wardrobe.Model;
using Renrebex.UI;
using Renrebex.UI.State;
using Renrebex.UI.Themes;

namespace Renrebex.TalkingFriends.Wardrobe.View
{
    public sealed partial class WardrobeAddOnPreviewView : UserControl, IDeactivatable, ISlidePanelItemProvider
       , IComparer<WardrobeAddOnItem>
    {
        /// <summary>
        /// Maximum number of page views kept in pageCache. Older ones are dropped when a new page
        /// is created.
        /// </summary>
        private const int CACHE_SIZE = 3;

        /// <summary>
        /// Always kept sorted by add-on Position through this class's Compare.
        /// </summary>
        private List<WardrobeAddOnItem> wardrobeAddOnItems;
        // ReSharper disable once InconsistentNaming
        private WardrobeAddOnItem currentItem;
        private int currentItemIndex;
        private bool init;
        
        /// <summary>
        /// pageCache and recentlyUsed hold the same items. recentlyUsed lists them newest first,
        /// and its tail marks the next page to evict.
        /// </summary>
        private Dictionary<WardrobeAddOnItem, WardrobeAddOnPreviewPageView> pageCache = new Dictionary<WardrobeAddOnItem, WardrobeAddOnPreviewPageView>();
        private List<WardrobeAddOnItem> recentlyUsed = new List<WardrobeAddOnItem>(4);

        private UiStateManager stateManager;

        public WardrobeAddOnPreviewView()
        {
            InitializeComponent();

            ApplyStyles();

            UpdateLayout();
        }

        private void ApplyStyles()
        {
            UITheme.AssignImageSource(navigationBarBackgroundBrush, UITheme.WardrobeAddOnPreviewNavBarBackgroundUri);
            UITheme.AssignSource(prevButton, UITheme.WardrobeAddOnPreviewPrevArrowUri);
            UITheme.AssignSource(nextButton, UITheme.WardrobeAddOnPreviewNextArrowUri);
        }


        internal void Init(UiStateManager stateManager)
        {
            if (init)
            {
                return;
            }
            init = true;
            // Later page views created in GetPreviewPageForItem are initialised with this state
            // manager.
            this.stateManager = stateManager;

            if (headerView != null)
            {
                headerView.Init(stateManager);
                headerView.ShowCurrentGoldCoinsBalance(true);
            }
            
            wardrobeAddOnItems = new List<WardrobeAddOnItem>();
        }

        internal void UpdateView(IList<WardrobeAddOnItem> addOnItems)
        {
            UpdateView(addOnItems, currentItem);
        }

        internal void UpdateView(IList<WardrobeAddOnItem> addOnItems, WardrobeAddOnItem showItem)
        {
            // The list is copied, so changes to the caller's list do not affect this view.
            wardrobeAddOnItems = new List<WardrobeAddOnItem>(addOnItems);
            wardrobeAddOnItems.Sort(this);
            var show = -1;
            if (showItem != null)
            {
                show = wardrobeAddOnItems.IndexOf(showItem);
            }
            // For example, a showItem missing from the new list gives IndexOf -1, so the first
            // sorted item is shown.
            if (show < 0)
            {
                show = 0;
            }

            // The provider is set before the selection changes so the panel can request pages for
            // the chosen index.
            slidePanel.ItemProvider = this;
            ChangeItem(show);
            headerView.ShowCurrentGoldCoinsBalance(true);
        }

        internal void UpdateGoldCoinBalance(int goldCoinBalance)
        {
            headerView.SetCurrentGoldCoinsBalance(goldCoinBalance);
        }

        internal void SetPriceLineClickable(bool clickable)
        {
        }

        /// <summary>
        /// Only refreshes a page that is already cached. Uncached items are skipped and get fresh
        /// data when the panel next requests them.
        /// </summary>
        internal void UpdateItemView(WardrobeAddOnItem addOnItem)
        {
            var pageView = GetPreviewPageForItem(addOnItem, false);
            if (pageView == null)
            {
                return;
            }
            pageView.UpdateView(addOnItem);
        }

        internal void AddItemView(WardrobeAddOnItem addOnItem)
        {
            wardrobeAddOnItems.Add(addOnItem);
            wardrobeAddOnItems.Sort(this);
            // Sorting can shift positions, so the current item is found again to keep it selected.
            // If it is null or gone, the selection falls back to index 0.
            var index = wardrobeAddOnItems.IndexOf(currentItem);
            UpdateItemPosition(index < 0 ? 0 : index);
            slidePanel.RefreshItems();
        }

        internal void RemoveItemView(WardrobeAddOnItem addOnItem)
        {
            wardrobeAddOnItems.Remove(addOnItem);

            // For example, removing the last of five items while it is shown moves the index from
            // 4 to 3. Emptying the list makes the index -1, and the panel is then left untouched.
            if (currentItemIndex >= wardrobeAddOnItems.Count)
            {
                currentItemIndex = wardrobeAddOnItems.Count - 1;
            }

            if (currentItemIndex >= 0)
            {
                slidePanel.SelectedIndex = currentItemIndex;
                UpdateItemPosition(currentItemIndex);
                slidePanel.RefreshItems();
            }
        }

        /// <summary>
        /// Returns the cached page for the item and moves it to the front of recentlyUsed. Every
        /// returned page is refreshed and activated, cached or not. For example, with recentlyUsed
        /// [C, B, A], requesting D creates a page and yields [D, C, B, A]. The count of 4 exceeds
        /// 3, so A's page is evicted. With createIfMissing false, a cache miss returns null and
        /// nothing changes.
        /// </summary>
        internal WardrobeAddOnPreviewPageView GetPreviewPageForItem(WardrobeAddOnItem addOnItem, bool createIfMissing)
        {
            WardrobeAddOnPreviewPageView pageView = null;

            /* Check cache. */
            if (!pageCache.ContainsKey(addOnItem)) {

                if (!createIfMissing) {
                    return null;
                }

                /* Not in cache, but requested to create. */
                pageView = new WardrobeAddOnPreviewPageView();
                pageView.Init(stateManager);
                pageCache[addOnItem] = pageView;

                /* Update cache. */
                recentlyUsed.Remove(addOnItem);
                recentlyUsed.Insert(0, addOnItem);

                if (recentlyUsed.Count > CACHE_SIZE) {
                    var itemToUncache = recentlyUsed[CACHE_SIZE];
                    pageCache.Remove(itemToUncache);
                    /* Update cache. */
                    recentlyUsed.RemoveAt(CACHE_SIZE);
                }
            }
            else {

                /* Update cache. */
                recentlyUsed.Remove(addOnItem);
                recentlyUsed.Insert(0, addOnItem);
            }

            /* Create/update preview page. */
            pageView = pageCache[addOnItem];
            pageView.UpdateView(addOnItem);
            pageView.Activate();
            return pageView;
            
        }

        private void OnPrevButtonPressed(object sender, EventArgs e)
        {
            ChangeItem(currentItemIndex - 1);
        }

        private void OnNextButtonPressed(object sender, EventArgs e)
        {
            ChangeItem(currentItemIndex + 1);
        }

        private void ChangeItem(int index)
        {
            var size = wardrobeAddOnItems.Count;
            // With zero or one item, no selection change happens, and currentItem and the footer
            // keep their old values.
            if (size <= 1)
            {
                return;
            }

            currentItemIndex = ClampIndex(index);
            UpdateItemPosition(currentItemIndex);

            slidePanel.SelectedIndex = currentItemIndex;
        }

        /// <summary>
        /// C#'s % keeps the dividend's sign, so negatives need the correction below. For example,
        /// with 5 items, -1 becomes 4 and 7 becomes 2. An empty list would divide by zero, so
        /// callers check the count first.
        /// </summary>
        private int ClampIndex(int index)
        {
            index %= wardrobeAddOnItems.Count;
            if (index < 0)
            {
                index += wardrobeAddOnItems.Count;
            }
            return index;
        }

        private void UpdateItemPosition(int position)
        {
            // The position must already be in range. Callers pass clamped or bounds-checked
            // values.
            currentItem = wardrobeAddOnItems[position];
            currentItemIndex = position;

            UpdatePositionText(position);
        }

        // ReSharper disable once InconsistentNaming
        private void UpdatePositionText(int position)
        {
            // The footer is one-based, so position 0 displays "1/total".
            footerTextCurrentIndex.Text = string.Format("{0}", position+1);
            footerTextCategorySize.Text = string.Format("/{0}", wardrobeAddOnItems.Count);

        }

        int IComparer<WardrobeAddOnItem>.Compare(WardrobeAddOnItem a1, WardrobeAddOnItem a2)
        {
            // Sorts in ascending Position. For example, Positions 2 and 5 give -3, so the first
            // add-on comes first.
            return a1.AddOn.Position - a2.AddOn.Position;
        }

        /// <summary>
        /// Called by the slide panel, which may ask for neighbours beyond either end. Indexes wrap
        /// around, so asking past the last item returns the first. With one item, only index 0 gets
        /// a page, so that item is not shown again as its own neighbour.
        /// </summary>
        public FrameworkElement ItemAtIndex(int index)
        {
            int size = wardrobeAddOnItems.Count;
            if (size == 0)
            {
                return null;
            }

            if (size == 1 && index != 0)
            {
                return null;
            }

            var clampIndex = ClampIndex(index);
            /* slide panel is ready to go left or right, but we punch this layer in between and must update internal state. */
            var wardrobeAddOnItem = wardrobeAddOnItems[clampIndex];

            var pageView = GetPreviewPageForItem(wardrobeAddOnItem, true);
            // update text to the currently visible item and not pending..
            UpdateItemPosition(ClampIndex(slidePanel.SelectedIndex));
            return pageView;
        }

        public void Activate()
        {
            headerView.Activate();
        }

        public void Deactivate()
        {
            headerView.Deactivate();
            // Clearing the list and detaching the provider means the panel stops asking for pages.
            // UpdateView has to supply items again before the view is used.
            wardrobeAddOnItems.Clear();
            //Clear when deactiveate to free memory
            slidePanel.ItemProvider = null;
        }
    }
}

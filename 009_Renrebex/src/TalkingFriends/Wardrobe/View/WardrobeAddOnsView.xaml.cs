/*
 * Shows a sorted list of wardrobe add-on items under a header with the gold-coin balance, and
 * shows an empty-state text when there are none. Init must run first: it sets up the header and
 * creates the ListAdapter that fills wardrobeAddOnsList.Children. The adapter uses this control
 * both as the comparer, sorting by add-on Position, and as the converter that builds or refreshes
 * each WardrobeItemView. UpdateView replaces the whole list, while AddItemView, RemoveItemView and
 * UpdateItemView change one entry, the last finding its child view through FindItemView.
 */
using Renrebex.TalkingFriends.Wardrobe.Model;
using Renrebex.UI;
using Renrebex.UI.State;
using Renrebex.UI.Themes;
using Windows.UI.Xaml;
using System.Collections.Generic;
using Windows.UI.Xaml.Controls;
using Renrebex.TalkingFriends.Localization;

namespace Renrebex.TalkingFriends.Wardrobe.View
{
    public sealed partial class WardrobeAddOnsView : UserControl, IComparer<WardrobeAddOnItem>, IListAdapterItemConverter<WardrobeAddOnItem, WardrobeItemView>
    {
        public static readonly DependencyProperty HeaderVisibilityProperty = DependencyProperty.Register("HeaderVisibility", typeof(Visibility), typeof(WardrobeCategoriesView), new PropertyMetadata(Visibility.Visible));

        /// <summary>
        /// Set by the first Init call; later calls return early, so the first state manager passed
        /// in is kept.
        /// </summary>
        private bool init;
        private UiStateManager stateManager;
        internal List<WardrobeAddOnItem> Items { get; private set; }
        private ListAdapter<WardrobeAddOnItem, WardrobeItemView> listAdapter;

        private readonly bool layoutXlarge;
        private bool hidden = true;

        public WardrobeAddOnsView()
        {
            this.InitializeComponent();
            ApplyStyles();
            LocalizeComponent();
            wardrobeItemsEmptyView.Visibility = Visibility.Collapsed;
        }

        public void SetTopMargin(int topMargin)
        {
            // Thickness is a struct, so the margin is copied, its Top is changed and the copy is
            // assigned back; the other three sides keep their values.
            var margin = wardrobeAddOnsScrollViewer.Margin;
            margin.Top = topMargin;
            wardrobeAddOnsScrollViewer.Margin = margin;
        }

        public Visibility HeaderVisibility
        {
            get
            {
                return (Visibility)GetValue(HeaderVisibilityProperty);
            }
            set
            {
                // The setter also applies the value to headerView directly, while the getter only
                // reads the stored dependency property value.
                headerView.Visibility = value;
                SetValue(HeaderVisibilityProperty, value);
            }
        }

        public void Init(UiStateManager stateManager)
        {
            if (this.init)
            {
                return;
            }
            this.init = true;

            this.stateManager = stateManager;

            headerView.Init(stateManager);
            headerView.ShowCurrentGoldCoinsBalance(true);

            // The adapter is null until this point, so UpdateView, AddItemView and RemoveItemView
            // must not be called before Init.
            listAdapter = new ListAdapter<WardrobeAddOnItem, WardrobeItemView>(wardrobeAddOnsList.Children, this);
            Items = new List<WardrobeAddOnItem>();
        }

        int IComparer<WardrobeAddOnItem>.Compare(WardrobeAddOnItem a1, WardrobeAddOnItem a2)
        {
            // Sorts by add-on Position in ascending order: Positions 3 and 7 give -4, so the first
            // item sorts before the second.
            return a1.AddOn.Position - a2.AddOn.Position;
        }

        public WardrobeItemView CreateOrUpdateElement(WardrobeAddOnItem addOnItem, WardrobeItemView element)
        {
            // The adapter passes in either an existing view to reuse or null. Only null creates a
            // new view, which is initialized once with the OPEN_ADDON action. Either way, the view
            // is then refreshed with the item.
            WardrobeItemView itemView = element;
            if (itemView == null)
            {
                itemView = new WardrobeItemView(this.layoutXlarge ? 667.5 : 540d);
                itemView.Init(stateManager, WardrobeAction.OPEN_ADDON);
            }
            itemView.UpdateView(addOnItem);
            return itemView;
        }

        public void UpdateView(string title, IList<WardrobeAddOnItem> addOnItems)
        {
            // Notification is switched off for the batch, so the clear, the adds and the sort are
            // followed by one explicit NotifyDataSetChanged.
            listAdapter.NotifyOnChange = false;
            listAdapter.Clear();
            foreach (var addOnItem in addOnItems)
            {
                listAdapter.Add(addOnItem);
            }
            listAdapter.Sort(this);
            listAdapter.NotifyDataSetChanged();
            // The empty state follows the count of the list passed in, so an empty list shows the
            // empty text.
            wardrobeItemsEmptyView.Visibility = addOnItems.Count == 0 ? Visibility.Visible : Visibility.Collapsed;
        }

        public void ScrollToTop()
        {
            wardrobeAddOnsScrollViewer.ScrollToVerticalOffset(0);
        }

        public void UpdateGoldCoinBalance(int currentBalance)
        {
            headerView.SetCurrentGoldCoinsBalance(currentBalance);
        }

        internal void HideHeader()
        {
        }

        private void ApplyStyles()
        {
            UITheme.AssignForegroundColor(wardrobeItemsEmptyView, UITheme.DefaultDarkTextColor);
        }

        private void LocalizeComponent()
        {
            this.wardrobeItemsEmptyView.FlowDirection = LocalizationManager.FlowDirection;
            this.wardrobeItemsEmptyView.Text = LocalizationManager.WardrobeItemsEmpty;
        }

        internal void AddItemView(WardrobeAddOnItem addOnItem)
        {
            listAdapter.NotifyOnChange = false;
            listAdapter.Add(addOnItem);
            // Sorting again after the add places the new item at its Position instead of at the
            // end.
            listAdapter.Sort(this);
            listAdapter.NotifyDataSetChanged();
            wardrobeItemsEmptyView.Visibility = listAdapter.Count == 0 ? Visibility.Visible : Visibility.Collapsed;
        }

        internal void RemoveItemView(WardrobeAddOnItem addOnItem)
        {
            listAdapter.NotifyOnChange = false;
            listAdapter.Remove(addOnItem);
            listAdapter.Sort(this);
            listAdapter.NotifyDataSetChanged();
            // Unlike UpdateView, this uses the adapter's count after the change, so removing the
            // last item shows the empty text.
            wardrobeItemsEmptyView.Visibility = listAdapter.Count == 0 ? Visibility.Visible : Visibility.Collapsed;
        }

        internal void UpdateItemView(WardrobeAddOnItem addOnItem)
        {
            WardrobeItemView itemView = FindItemView(addOnItem);
            if (itemView == null)
            {
                return;
            }
            itemView.UpdateView(addOnItem);
        }

        /// <summary>
        /// Scans the panel's children in order. A child matches only if it is a WardrobeItemView
        /// whose WardrobeItem is the same WardrobeAddOnItem instance. When none matches it returns
        /// null, and UpdateItemView then does nothing.
        /// </summary>
        private WardrobeItemView FindItemView(WardrobeAddOnItem addOnItem)
        {
            for (int i = 0; i < wardrobeAddOnsList.Children.Count; i++)
            {
                WardrobeItemView itemView = wardrobeAddOnsList.Children[i] as WardrobeItemView;
                if (itemView != null)
                {
                    WardrobeAddOnItem x = itemView.WardrobeItem as WardrobeAddOnItem;
                    if (x != null)
                    {
                        if (x == addOnItem)
                        {
                            return itemView;
                        }
                    }
                }
            }
            return null;
        }

        internal void OnActivate()
        {
        }

        internal void OnDeactivate()
        {
        }
    }
}

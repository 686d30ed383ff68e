/*
 * Shows wardrobe categories as a sorted list under a header with the gold-coin balance, and
 * highlights one selected category. Init creates the ListAdapter over
 * wardrobeCategoryList.Children. UpdateView then replaces the contents, which the control sorts by
 * category Position through its IComparer and builds or refreshes through CreateOrUpdateElement.
 * UpdateSelectedCategory stores the selection and asks the adapter to refresh, so the selected
 * flag is computed again for each item. HeaderVisibility also shifts the layout by 17 units to
 * match whether the header is shown.
 */
using Renrebex.TalkingFriends.Wardrobe.Model;
using Renrebex.UI;
using Renrebex.UI.State;
using Renrebex.UI.Themes;
using System;
using System.Collections.Generic;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Renrebex.TalkingFriends.Localization;
using Renrebex.UI.Animations;

namespace Renrebex.TalkingFriends.Wardrobe.View
{
    public sealed partial class WardrobeCategoriesView : UserControl, IComparer<WardrobeCategoryItem>, IListAdapterItemConverter<WardrobeCategoryItem, WardrobeItemView>
    {
        public static readonly DependencyProperty HeaderVisibilityProperty = DependencyProperty.Register("HeaderVisibility", typeof(Visibility), typeof(WardrobeCategoriesView), new PropertyMetadata(Visibility.Visible));

        private bool init;
        private UiStateManager stateManager;
        internal List<WardrobeCategoryItem> Items { get; private set; }
        private ListAdapter<WardrobeCategoryItem, WardrobeItemView> listAdapter;
        /// <summary>
        /// Compared by reference in CreateOrUpdateElement; null means no category is highlighted.
        /// </summary>
        private WardrobeCategoryItem selectedCategory;

        private readonly bool layoutXlarge;

        public WardrobeCategoriesView()
        {
            this.InitializeComponent();
            ApplyStyles();
            LocalizeComponent();
            wardrobeItemsEmptyView.Visibility = Visibility.Collapsed;
        }

        public Visibility HeaderVisibility
        {
            get
            {
                return (Visibility)GetValue(HeaderVisibilityProperty);
            }
            set
            {
                headerView.Visibility = value;
                SetValue(HeaderVisibilityProperty, value);
                // With the header collapsed, the whole control moves up 17 and the scroll viewer
                // sits flush. With it visible, the control keeps its place and the scroll viewer
                // is pulled up 17. Both branches overwrite the scroll viewer's top margin, so any
                // SetTopMargin value set earlier is lost.
                if (value == Visibility.Collapsed)
                {
                    this.Margin = new Thickness(0, -17, 0, 0);
                    wardrobeCategoryScrollViewer.Margin = new Thickness(0, 0, 0, 0);
                }
                else
                {
                    this.Margin = new Thickness(0, 0, 0, 0);
                    wardrobeCategoryScrollViewer.Margin = new Thickness(0, -17, 0, 0);
                }
            }
        }

        public void SetTopMargin(int topMargin)
        {
            var margin = wardrobeCategoryScrollViewer.Margin;
            margin.Top = topMargin;
            wardrobeCategoryScrollViewer.Margin = margin;
        }

        int IComparer<WardrobeCategoryItem>.Compare(WardrobeCategoryItem c1, WardrobeCategoryItem c2)
        {
            // Sorts by category Position in ascending order: Positions 2 and 5 give -3, so the
            // first category sorts first.
            return c1.AddOnCategory.Position - c2.AddOnCategory.Position;
        }

        public WardrobeItemView CreateOrUpdateElement(WardrobeCategoryItem categoryItem, WardrobeItemView element)
        {
            WardrobeItemView itemView = element;
            if (itemView == null)
            {
                // A new view is made only when the adapter has none to reuse, and it is tied to
                // the OPEN_CATEGORY action.
                itemView = new WardrobeItemView(this.layoutXlarge ? 412.5 : 540d);
                itemView.Init(stateManager, WardrobeAction.OPEN_CATEGORY);
            }
            // The selected flag is recomputed on every call, so a refresh after
            // UpdateSelectedCategory updates the highlight.
            itemView.UpdateView(categoryItem, this.selectedCategory == categoryItem);
            return itemView;
        }

        internal void Init(UiStateManager stateManager)
        {
            if (init)
            {
                return;
            }
            this.init = true;

            this.stateManager = stateManager;
            headerView.Init(stateManager);
            headerView.ShowCurrentGoldCoinsBalance(true);

            // The adapter exists only after this point, so UpdateView and UpdateSelectedCategory
            // need Init to run first.
            this.listAdapter = new ListAdapter<WardrobeCategoryItem, WardrobeItemView>(wardrobeCategoryList.Children, this);
            this.Items = new List<WardrobeCategoryItem>();
        }

        internal void UpdateView(ICollection<WardrobeCategoryItem> categoryItems)
        {
            listAdapter.NotifyOnChange = false;
            listAdapter.Clear();
        

            foreach (var categoryItem in categoryItems)
            {
                    listAdapter.Add(categoryItem);
            }
            listAdapter.Sort(this);
            listAdapter.NotifyDataSetChanged();
            // The empty text is shown only when the collection passed in has no items.
            wardrobeItemsEmptyView.Visibility = categoryItems.Count == 0 ? Visibility.Visible : Visibility.Collapsed;
            
        }

        internal void UpdateSelectedCategory(WardrobeCategoryItem selectedCategory)
        {
            // Selecting the instance that is already selected returns without a refresh; any other
            // value, null included, triggers a full adapter refresh.
            if (this.selectedCategory == selectedCategory)
            {
                return;
            }
            this.selectedCategory = selectedCategory;
            listAdapter.NotifyDataSetChanged();
        }

        internal void UpdateGoldCoinBalance(int currentBalance)
        {
            headerView.SetCurrentGoldCoinsBalance(currentBalance);
        }

        internal void ScrollToTop()
        {
            wardrobeCategoryScrollViewer.ScrollToVerticalOffset(0);
        }

        internal void HideHeader()
        {
            this.HeaderVisibility = Visibility.Collapsed;
        }

        internal void OnActivate()
        {
        }

        internal void OnDeactivate()
        {
        }

        private void ApplyStyles()
        {
        }

        private void LocalizeComponent()
        {
            
                this.wardrobeItemsEmptyView.FlowDirection = LocalizationManager.FlowDirection;
            this.wardrobeItemsEmptyView.Text = LocalizationManager.WardrobeItemsEmpty;
        }

        private void MyItemsTapped(object sender, Windows.UI.Xaml.Input.PointerRoutedEventArgs e)
        {
            // Runs a translate animation on this whole control that uses its negative ActualWidth,
            // with linear easing and a duration argument of 500.
            AnimationHelper.CreateTranslateAnimation(this, 0, 0, -(float)this.ActualWidth, 0, 500, EasingFunction.Linear, EasingFunction.Linear, true,false);
        }
    }
}

using System;
using Windows.Foundation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;

namespace Renrebex.UI
{
    /// <summary>
    /// Shows the item at SelectedIndex with its neighbours beside it, all asked from ItemProvider
    /// (which may return null for "none"). A swipe longer than SlideThreshold moves to the
    /// neighbour; a shorter one springs back. Indices are passed to the provider as they are, so
    /// the provider decides about wrapping.
    /// </summary>
    public sealed partial class SlidePanel : UserControl
    {
        private ISlidePanelItemProvider itemProvider;
        private int selectedIndex;
        private bool clipToBounds;
        private FrameworkElement previousElement;
        private FrameworkElement selectedElement;
        private FrameworkElement nextElement;
        private double dragOffset;

        public SlidePanel()
        {
            InitializeComponent();
            Orientation = Orientation.Horizontal;
            SlideThreshold = 50;
            ManipulationMode = ManipulationModes.TranslateX | ManipulationModes.TranslateY;
            ManipulationDelta += OnManipulationDelta;
            ManipulationCompleted += OnManipulationCompleted;
            SizeChanged += (sender, e) =>
            {
                UpdateClip();
                LayoutItems();
            };
        }

        public bool ClipToBounds
        {
            get { return clipToBounds; }
            set
            {
                clipToBounds = value;
                UpdateClip();
            }
        }

        public FrameworkElement SelectedElement
        {
            get { return selectedElement; }
        }

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                selectedIndex = value;
                RefreshItems();
            }
        }

        public Orientation Orientation { get; set; }

        public ISlidePanelItemProvider ItemProvider
        {
            get { return itemProvider; }
            set
            {
                itemProvider = value;
                RefreshItems();
            }
        }

        /// <summary>
        /// Swipe length in pixels past which the panel moves on.
        /// </summary>
        public double SlideThreshold { get; set; }

        /// <summary>
        /// Asks the provider again for the selected item and its neighbours.
        /// </summary>
        public void RefreshItems()
        {
            ItemsGrid.Children.Clear();
            previousElement = selectedElement = nextElement = null;
            dragOffset = 0;
            if (itemProvider != null)
            {
                selectedElement = itemProvider.ItemAtIndex(selectedIndex);
                nextElement = itemProvider.ItemAtIndex(selectedIndex + 1);
                previousElement = itemProvider.ItemAtIndex(selectedIndex - 1);
            }
            // With two items both neighbours are the same element, which can stand in one place
            // only; it is kept as the next one.
            if (nextElement == selectedElement)
            {
                nextElement = null;
            }
            if (previousElement == selectedElement || previousElement == nextElement)
            {
                previousElement = null;
            }
            foreach (FrameworkElement element in new[] { previousElement, selectedElement, nextElement })
            {
                if (element != null)
                {
                    ItemsGrid.Children.Add(element);
                }
            }
            LayoutItems();
        }

        /// <summary>
        /// Moves to the next item, if there is one. The panel switches at once whether or not
        /// animated is set.
        /// </summary>
        public void MoveToNext(bool animated)
        {
            if (nextElement != null)
            {
                SelectedIndex = selectedIndex + 1;
            }
        }

        public void MoveToPrevious(bool animated)
        {
            if (previousElement != null)
            {
                SelectedIndex = selectedIndex - 1;
            }
        }

        private void LayoutItems()
        {
            double extent = Orientation == Orientation.Horizontal ? ActualWidth : ActualHeight;
            Place(previousElement, dragOffset - extent);
            Place(selectedElement, dragOffset);
            Place(nextElement, dragOffset + extent);
        }

        private void Place(FrameworkElement element, double offset)
        {
            if (element == null)
            {
                return;
            }
            var transform = new TranslateTransform();
            if (Orientation == Orientation.Horizontal)
            {
                transform.X = offset;
            }
            else
            {
                transform.Y = offset;
            }
            element.RenderTransform = transform;
        }

        private void UpdateClip()
        {
            Clip = clipToBounds ? new RectangleGeometry { Rect = new Rect(0, 0, ActualWidth, ActualHeight) } : null;
        }

        private void OnManipulationDelta(object sender, ManipulationDeltaRoutedEventArgs e)
        {
            dragOffset += Orientation == Orientation.Horizontal ? e.Delta.Translation.X : e.Delta.Translation.Y;
            LayoutItems();
        }

        private void OnManipulationCompleted(object sender, ManipulationCompletedRoutedEventArgs e)
        {
            if (dragOffset <= -SlideThreshold && nextElement != null)
            {
                MoveToNext(true);
            }
            else if (dragOffset >= SlideThreshold && previousElement != null)
            {
                MoveToPrevious(true);
            }
            else
            {
                dragOffset = 0;
                LayoutItems();
            }
        }
    }
}

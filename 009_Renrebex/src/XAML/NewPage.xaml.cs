using Renrebex.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Navigation;

namespace Renrebex.XAML
{
    public sealed partial class NewPage : Page
    {
        /// <summary>
        /// Key under which Show passes the element to show; the constructor reads it back with the
        /// same key.
        /// </summary>
        static String UserControlKey = "userControl";
        static String CloseButtonVisible = "closeButtonVisible";

        /// <summary>
        /// Shows page with given element.
        /// </summary>
        /// <param name="element"> Element to show on this page. </param>
        /// <param name="showCloseButton"> Whether close button should be visible or hidden </param>
        public static void Show(UIElement element, Boolean showCloseButton)
        {
            // Arguments travel through NavigationManager, since the page is built by navigation
            // rather than by the caller.
            Type type = typeof(NewPage);
            Dictionary<String, Object> argumentDict = new Dictionary<String, Object>();
            argumentDict.Add(UserControlKey, element);
            argumentDict.Add(CloseButtonVisible, showCloseButton);
            NavigationManager.NavigateTo(type, argumentDict);
        }

        public NewPage()
        {
            // Registers before InitializeComponent, so the arguments from Show are already
            // reachable when the constructor reads them below.
            NavigationManager.RegisterPage(this, null);
            this.InitializeComponent();

            // Insert element from last page into the grid at position 0
            UIElement element = NavigationManager.GetArgumentByName<UIElement>(UserControlKey);
            // A missing element leaves only the close button in the grid.
            if (element != null)
                this.RootGrid.Children.Insert(0, element);

            // Show or hide Close button
            Boolean showCloseButton = NavigationManager.GetArgumentByName<Boolean>(CloseButtonVisible);
            // Inserted at index 0, the element sits below the close button, so the button stays on
            // top and tappable.
            this.CloseButtonElement.Visibility = showCloseButton ? Visibility.Visible : Visibility.Collapsed;
        }

        private void ClosePressed(object sender, Renrebex.UI.PressedEventArgs e)
        {
            NavigationManager.GoBack();
        }
    }
}

/*
 * Keeps its own history of page types and a stack of modal views for the app's Frame, and uses
 * that history in place of the frame's back stack. Each page calls RegisterPage once it is
 * constructed. That call pushes the page's type and records the page, its root panel and its
 * dispatcher. NavigateTo clears that state and asks the Frame to show the next page, whose own
 * RegisterPage completes the step. The hardware back button first closes the topmost modal view,
 * then returns to the previous page type, and exits the app when no earlier page remains.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Windows.Foundation;
using Windows.Phone.UI.Input;
using Windows.UI.Core;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Navigation;
using System.Windows;
using Windows.ApplicationModel.Core;

namespace Renrebex.Navigation
{
    public static class NavigationManager
    {

        /// <summary>
        /// Arguments from the latest NavigateTo. Every back step clears them, so a page reached by
        /// going back sees null.
        /// </summary>
        private static Dictionary<string, object> lastTransitionData = null;
        /// <summary>
        /// Modal views in the order they were shown. The last element is the topmost view, and a
        /// back press closes it first.
        /// </summary>
        private static List<FrameworkElement> modalViews = new List<FrameworkElement>();
        /// <summary>
        /// Page types in visit order. The last entry is the current page, added by its own
        /// RegisterPage call.
        /// </summary>
        private static List<Type> pageStack = new List<Type>();
        private static Page currentPage = null;
        /// <summary>
        /// The panel that ShowAsModal adds controls to. It is null between NavigateTo and the next
        /// RegisterPage, and modal requests are ignored during that time.
        /// </summary>
        private static Panel rootPagePanel;

        #region Public events

        public static event NavigationManagerBackButtonPressedDelegate BackPressed;
        public static event EventHandler ApplicationClosing;
        public static event EventHandler GoBackCalled;

        public static event NavigationManagerPageDelegate PageEnter;
        public static event NavigationManagerPageDelegate PageExit;
        public static event NavigationManagerModalViewDelegate ModalViewPresented;
        public static event NavigationManagerModalViewDelegate ModalViewDismissed;

        #endregion Public events

        #region Public properties

        public static Page CurrentPage { get { return currentPage; } }
        public static List<Type> PageStack { get { return pageStack; } }
        public static Dictionary<string, object> LastTransitionArguments { get { return lastTransitionData; } }

        public static object RootPopup
        {
            get
            {
                if (modalViews.Count > 0)
                    return modalViews[modalViews.Count - 1];
                else
                    return null;
            }
        }

        #endregion Public properties



        #region Navigation

        static NavigationManager()
        {
            // Runs once, on first use of the class. From then on, this class handles the back
            // button for the rest of the app's lifetime.
            Windows.Phone.UI.Input.HardwareButtons.BackPressed += BackButtonPressed;
        }

        private static void BackButtonPressed(object sender, BackPressedEventArgs args)
        {
            // Marking the event handled first keeps the system from leaving the app on its own;
            // this class decides whether to go back or exit.
            args.Handled = true;
            HandleBackKey(sender, args);
        }

        private static void HandleBackKey(object sender, object args)
        {
            // Any BackPressed subscriber can set cancel to true to keep the current page and skip
            // the default back step.
            bool cancel = false;
            if (BackPressed != null)
                BackPressed(ref cancel);

            if (cancel == false)
                GoBack();
        }

        public static void RegisterPage(Page page, Panel rootPanel = null)
        {
            currentPage = page;
            // The dispatcher comes from the page, so UIDispatcher stays null until the first page
            // registers.
            uiDispatcher = page.Dispatcher;
            if (rootPanel != null)
                rootPagePanel = rootPanel;
            else
                rootPagePanel = page.Content as Panel;

            // Every constructed page registers, including pages reached by going back. That is why
            // GoBack pops two entries before navigating.
            pageStack.Add(page.GetType());

            if (PageEnter != null)
                PageEnter(page.GetType());
        }

        public static void NavigateTo(Type pageType, Dictionary<string, object> arguments = null)
        {
            var page = currentPage;

            if (page == null)
                throw new Exception("Navigation manager error. CurrentPage is null! Did you forget to call NavigationManager.RegisterPage(this) in page constructor after this.InitializeComponent()?");

            if (PageExit != null)
                PageExit(page.GetType());

            // With these cleared, ShowAsModal does nothing and NavigateTo throws until the next
            // page registers.
            currentPage = null;
            rootPagePanel = null;

            lastTransitionData = arguments;
            // Only the list is cleared. The controls stay children of the old page's panel, which
            // goes away with that page.
            modalViews.Clear();

            // The navigation runs later on the frame's dispatcher. Clearing BackStack afterwards
            // leaves pageStack as the only history.
            var f = Window.Current.Content as Frame;
            if (f != null)
                f.Dispatcher.RunAsync(CoreDispatcherPriority.Normal, () =>
                {
                    f.Navigate(pageType);
                    f.BackStack.Clear();
                });
        }

        /// <summary>
        /// Returns default(T) when no arguments were passed or the key is absent. A stored value of
        /// another type makes the cast throw.
        /// </summary>
        public static T GetArgumentByName<T>(string name)
        {
            if (lastTransitionData == null)
                return default(T);

            if (lastTransitionData.ContainsKey(name))
                return (T)lastTransitionData[name];

            return default(T);
        }

        #endregion Navigation

        #region Go back

        public static bool GoBackToPage(Type type)
        {
            // Trims the stack so that the entry just above the last occurrence of type is on top;
            // GoBack then pops both and navigates to type. Example: [A, B, C, D] with B gives
            // index 1, so one entry at index 3 is removed, leaving [A, B, C]. GoBack then makes it
            // [A] and navigates to B, which registers itself again. If type is absent or already
            // on top, this is a plain single step back.
            int index = pageStack.LastIndexOf(type);
            if (index >= 0)
            {
                int rangeToRemove = pageStack.Count - (index + 2);
                if (rangeToRemove >= 0)
                    pageStack.RemoveRange(index + 2, rangeToRemove);
            }

            if (pageStack.Count > 1)
            {
                // Passing false skips modal views, so the page changes even while a modal is open.
                GoBack(false);
                return true;
            }
            return false;
        }

        public static bool GoBackNPages(int pages)
        {
            // Example: [A, B, C, D] with pages = 2 gives index 1 and removes one entry at index 3,
            // leaving [A, B, C]; GoBack then lands on B. With pages = 1, or more pages than lie
            // below the top, nothing is trimmed and only one step is taken.
            int index = pageStack.Count - 1 - pages;
            if (index >= 0 && pages > 1)
                pageStack.RemoveRange(index + 2, pages - 1);

            if (pageStack.Count > 1)
            {
                GoBack(false);
                return true;
            }
            return false;
        }

        public static void GoBack()
        {
            GoBack(true);
        }

        private static void GoBack(bool navigateBackFromModalViews = true)
        {
            lastTransitionData = null;

            var lastModalView = modalViews.Count > 0 && navigateBackFromModalViews ? modalViews[modalViews.Count - 1] : null;
            var previousPage = pageStack.Count > 1 ? pageStack[pageStack.Count - 2] : null;

            if (lastModalView != null)
                HideModalUserControl(lastModalView);
            else
                if (previousPage != null)
                {
                    // Both the current and the previous type are popped because the previous
                    // page's RegisterPage pushes its type again. Example: [A, B, C] becomes [A],
                    // then B registers and the stack is [A, B].
                    pageStack.RemoveAt(pageStack.Count - 1);
                    pageStack.RemoveAt(pageStack.Count - 1);
                    NavigateTo(previousPage);
                }
                else
                {
                    // With no modal to close and no earlier page, a back step ends the
                    // application.
                    TerminateApplication();
                }

            // Raised after whichever action was taken, with null sender and arguments.
            if (GoBackCalled != null)
                GoBackCalled(null, null);
        }

        #endregion Go back

        #region ModalViews

        public static void ShowAsModal(FrameworkElement control)
        {
            // Ignored while no page is registered, or when the registered page has no root Panel.
            if (rootPagePanel != null)
            {
                rootPagePanel.Children.Add(control);
                modalViews.Add(control);
                if (ModalViewPresented != null)
                    ModalViewPresented(control);
            }
        }

        public static void HideModalUserControl(FrameworkElement control, bool hideChildrenControls = false)
        {
            // Controls that were not shown through ShowAsModal are ignored.
            if (modalViews.Contains(control))
            {
                int i = modalViews.IndexOf(control);
                int last = modalViews.Count - 1;

                // Without hideChildrenControls, only this control is removed, even if modals shown
                // after it stay open.
                if (!hideChildrenControls)
                {
                    modalViews.Remove(control);
                    var p = control.Parent as Panel;
                    p.Children.Remove(control);
                    if (ModalViewDismissed != null)
                        ModalViewDismissed(control);
                }
                else
                {
                    // Removes views from the top down to and including control, raising
                    // ModalViewDismissed for each one. Example: with [X, Y, Z] and control Y, i =
                    // 1 and last = 2, so Z and then Y are removed and X stays.
                    while (last >= i)
                    {
                        var modal = modalViews[last];
                        modalViews.Remove(modalViews[last]);
                        var p = modal.Parent as Panel;
                        p.Children.Remove(modal);
                        last--;
                        if (ModalViewDismissed != null)
                            ModalViewDismissed(modal);
                    }
                }
            }
        }

        #endregion ModalViews

        #region Application functions

        public static CoreDispatcher UIDispatcher
        {
            get
            {
                return uiDispatcher;
            }
        }
        private static CoreDispatcher uiDispatcher;
        
        public static void TerminateApplication()
        {
            // ApplicationClosing subscribers run before the exit request is made.
            var handler = ApplicationClosing;
            if (handler != null)
                handler(null, EventArgs.Empty);
            Application.Current.Exit();
        }
        #endregion Application functions
    }
}

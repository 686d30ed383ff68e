/*
 * Extension methods for XAML elements. They toggle visibility through opacity and hit testing,
 * listen to property changes through a binding, show an element as a modal popup and await its
 * dismissal, scale an element to the screen height, test vertical overlap with a container, and
 * detach an element from a panel. The popup method is the only one that keeps state across awaits.
 * It subscribes to NavigationManager and popup events while the modal is open and unsubscribes
 * before hiding it.
 */
using System;
using System.Threading.Tasks;
using Windows.Foundation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Media;

using Renrebex.Navigation;
using Renrebex.TalkingFriends.Events;

namespace Renrebex.Utils
{
    public static class FrameworkElementExtensions
    {
        /// <summary>
        /// Visibility is left alone, so the element keeps its layout space; only opacity and input
        /// are toggled, and Fade undoes exactly what Show sets.
        /// </summary>
        public static void Show(this FrameworkElement element)
        {
            element.Opacity = 1;
            element.IsHitTestVisible = true;
        }

        public static void Fade(this FrameworkElement element)
        {
            element.Opacity = 0;
            element.IsHitTestVisible = false;
        }

        public static void RegisterForNotification(this FrameworkElement element, string propertyName, PropertyChangedCallback callback)
        {
            Binding notifyBinding = new Binding { Source = element };
            Type ownerType = element.GetType();
            notifyBinding.Path = new PropertyPath(propertyName);
            // Each call registers a new attached property named after propertyName on the
            // element's runtime type and binds it to that property of the element itself, so the
            // callback fires whenever the bound value changes.
            DependencyProperty notifyDP = DependencyProperty.RegisterAttached("ListenAttached" + propertyName, typeof(object), ownerType, new PropertyMetadata(null, callback));
            BindingOperations.SetBinding(element, notifyDP, notifyBinding);
        }

        public static async Task<bool> ShowAsPopupAsync(this FrameworkElement control, int delayHideInMiliseconds = 0, bool handleBackPressed = true)
        {
            var popup = control as ISimplePopup;
            // Three sources complete this task with true: the popup's Finished event, a page exit,
            // or a back press while this control is the root popup. TrySetResult turns any later
            // signal into a no-op.
            var completion = new TaskCompletionSource<bool>();
            EventHandler eventHandler = (sender, args) => { completion.TrySetResult(true); };
            if (popup != null)
            {
                popup.Finished += eventHandler;
            }

            NavigationManagerPageDelegate pageExiting = (fromPage) => { completion.TrySetResult(true); };
            NavigationManagerBackButtonPressedDelegate backButtonPressed = (ref bool cancel) =>
            {
                if (NavigationManager.RootPopup == control)
                {
                    // Setting the ref flag reports the press as handled to the caller; presses
                    // while a different popup is on top are ignored.
                    cancel = true;
                    completion.TrySetResult(true);
                }
            };


            NavigationManager.ShowAsModal(control);

            if (handleBackPressed)
            {
                NavigationManager.BackPressed += backButtonPressed;
            }
            NavigationManager.PageExit += pageExiting;

            if (popup != null)
            {
                // The Finished handler is attached before ShowAsync runs, so a Finished raised
                // during showing still completes the task.
                await popup.ShowAsync();
            }

            await completion.Task;

            // Handlers are detached before hiding, so a later back press or page exit cannot reach
            // this finished call.
            if (handleBackPressed)
            {
                NavigationManager.BackPressed -= backButtonPressed;
            }
            NavigationManager.PageExit -= pageExiting;

            if (popup != null)
            {
                popup.Finished -= eventHandler;
            }
            backButtonPressed = null;
            eventHandler = null;

            EventBus.Instance.FireEvent(CommonEvents.PopupClosing, null);


            Action hide = async () =>
                          {
                              await Task.Delay(delayHideInMiliseconds);
                              if (popup != null)
                              {
                                  await popup.HideAsync();
                              }
                              NavigationManager.HideModalUserControl(control);
                              popup = null;
                              control = null;

                          };
            // With a positive delay the async lambda runs fire-and-forget, so the method returns
            // before the popup is hidden. With zero or a negative delay, the hide is awaited
            // before returning.
            if (delayHideInMiliseconds > 0)
            {
                hide();
            }
            else
            {
                if (popup != null)
                {
                    await popup.HideAsync();
                }
                NavigationManager.HideModalUserControl(control);
                popup = null;
                control = null;
            }

            // The result is always true, since every completion source sets true; the task has
            // already completed, so Result does not block.
            return completion.Task.Result;

        }

        public static void TransformToFitParentHeight(this FrameworkElement element, bool centerHorizontally = true)
        {
            float parentWidth = -1;

            // Parent width counts only when the parent is a Panel with a positive explicit Width;
            // otherwise no horizontal centering is applied.
            if (element.Parent != null && element.Parent is Panel && ((Panel)element.Parent).Width > 0)
            {
                parentWidth = (float)((Panel)element.Parent).Width;
            }

            var screenHeight = CommonUtils.ScreenHeight;

            // Scale maps the element's explicit Height onto the screen height: a screen of 800 and
            // a Height of 400 give a scale of 2, so a Width of 300 becomes 600.
            var scale = screenHeight / element.Height;
            var width = element.Width * scale;

            var transform = new CompositeTransform();
            if (centerHorizontally && parentWidth > 0)
            {
                // Half the difference between parent and scaled width, negative when the element is
                // wider: parent 480 and width 600 gives -60.
                transform.TranslateX = (parentWidth - width) * 0.5;
            }
            transform.ScaleX = transform.ScaleY = scale;
            element.RenderTransform = transform;
        }

        public static bool IsVisibileToElement(this FrameworkElement element, FrameworkElement container)
        {
            if (element == null || container == null)
            {
                return false;
            }

            if (element.Visibility != Visibility.Visible)
            {
                return false;
            }
            if (element.ActualWidth == 0 || element.ActualHeight == 0)
            {
                return false;
            }

            Rect elementBounds = element.TransformToVisual(container).TransformBounds(new Rect(0, 0, element.ActualWidth, element.ActualHeight));
            Rect containerBounds = new Rect(0, 0, container.ActualWidth, container.ActualHeight);

            // Only vertical overlap is tested, in container coordinates. An element spanning 100
            // to 300 in a container 250 high gives 100 < 250 and 300 > 0, so true; horizontal
            // position is ignored.
            return elementBounds.Top < containerBounds.Bottom && elementBounds.Bottom > containerBounds.Top;

        }

        public static void RemoveFromParent(this FrameworkElement element)
        {
            if (element == null)
            {
                return;
            }
            if (element.Parent != null)
            {
                // Only Panel parents are handled; an element under any other kind of parent stays
                // attached.
                if (element.Parent is Panel)
                {
                    (element.Parent as Panel).Children.Remove(element);
                }
            }
        }
    }
}

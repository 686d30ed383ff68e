/*
 * Switches which child of a panel is shown by sliding views in and out with a pair of 300 ms
 * linear translate storyboards. FlipToView turns an Animation direction into a start offset,
 * scaled by the width and height given at construction. It slides the new element from that offset
 * to its resting place, moves the current element the same distance the other way, and then
 * records the new element as current. Both elements ignore hit-testing until their storyboard
 * completes. The outgoing one is collapsed afterwards unless it has become current again in the
 * meantime.
 */
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Animation;
using Renrebex.UI.Animations;

namespace Renrebex.UI
{
    public class ViewFlipper
    {
        /// <summary>
        /// Direction the incoming view enters from. None leaves both translations at zero, so no
        /// movement is shown.
        /// </summary>
        public enum Animation
        {
            None, FromLeft, FromRight, FromTop, FromBottom
        }

        private class FlipViewElement
        {
            public UIElement Element
            {
                get; private set;
            }

            public Storyboard InAnimation
            {
                get; private set;
            }

            public Storyboard OutAnimation
            {
                get; private set;
            }

            public FlipViewElement(UIElement element, Storyboard inAnimation, Storyboard outAnimation)
            {
                Element = element;
                InAnimation = inAnimation;
                OutAnimation = outAnimation;
            }
        }

        private Panel target;
        private UIElement currentElement;
        /// <summary>
        /// Slide distances, fixed at construction. FlipToView multiplies them by -1, 0 or 1.
        /// </summary>
        private float xOffset;
        private float yOffset;

        public ViewFlipper(Panel target, double width, double height)
        {
            this.target = target;
            xOffset = (float)width;
            yOffset = (float)height;
        }

        public UIElement CurrentView
        {
            get { return currentElement; }
            // Makes a view current without animating it. The value must not be null, and the
            // previous current view is left as it is.
            set
            {
                currentElement = value;
                currentElement.Visibility = Visibility.Visible;
            }
        }

        public void FlipToView(UIElement element, Animation animation)
        {
            float xTranslateFactor = 0;
            float yTranslateFactor = 0;
            switch (animation)
            {
                case Animation.FromLeft:
                    xTranslateFactor = -1;
                    yTranslateFactor = 0;
                    break;
                case Animation.FromRight:
                    xTranslateFactor = 1;
                    yTranslateFactor = 0;
                    break;
                case Animation.FromTop:
                    xTranslateFactor = 0;
                    yTranslateFactor = -1;
                    break;
                case Animation.FromBottom:
                    xTranslateFactor = 0;
                    yTranslateFactor = 1;
                    break;
            }
            // Example: a width of 480 with FromRight gives xTranslateFrom 480, so the new view
            // starts 480 to the right and the old one ends at -480.
            float xTranslateFrom = xOffset * xTranslateFactor;
            float yTranslateFrom = yOffset * yTranslateFactor;

            element.Visibility = Visibility.Visible;
            element.IsHitTestVisible = false;
            // The incoming view is drawn above the outgoing one, which gets z-index 1 below.
            Canvas.SetZIndex(element, 2);
            int duration = 300;
            var animIn = Renrebex.UI.Animations.AnimationHelper.CreateTranslateAnimation(
                element, xTranslateFrom, yTranslateFrom, 0, 0, duration, EasingFunction.Linear, EasingFunction.Linear);
            var elt = element;
            animIn.Completed += (object sender, object e) =>
            {
                elt.IsHitTestVisible = true;
            };

            Storyboard animOut = null;
            if (currentElement != null)
            {
                currentElement.IsHitTestVisible = false;
                Canvas.SetZIndex(currentElement, 1);
                animOut = Renrebex.UI.Animations.AnimationHelper.CreateTranslateAnimation(
                    currentElement, 0, 0, -xTranslateFrom, -yTranslateFrom, duration, EasingFunction.Linear, EasingFunction.Linear);
                var last = currentElement;
                animOut.Completed += (object sender, object e) =>
                {
                    last.IsHitTestVisible = true;
                    // Compares against currentElement at completion time, so flipping back to this
                    // view before the 300 ms end keeps it visible.
                    if (last != currentElement)
                    {
                        last.Visibility = Visibility.Collapsed;
                    }
                };

                animOut.Begin();
            }

            animIn.Begin();

            // Set after both storyboards start. The outgoing Completed handler relies on this
            // value when it runs.
            currentElement = element;
        }
    }
}

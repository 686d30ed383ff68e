/*
 * Builds XAML storyboards that animate a UI element's opacity, translation, width or height, and a
 * timer-driven animation that steps a dependency property through a list of values. Each
 * storyboard builder creates one or two DoubleAnimations, gets their easing from
 * CreateEasingFunction, binds them to the element through property paths, and by default starts
 * the storyboard at once while still returning it so the caller can stop it or start it later. The
 * popup helpers are thin wrappers with fixed 250 ms durations and screen sizes from CommonUtils.
 * CreatePerFrameAnimationAsync turns the callback-based CreatePerFrameAnimation into an awaitable
 * Task.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Animation;

using Renrebex.Utils;
using Renrebex.TalkingFriends.Tasks;

namespace Renrebex.UI.Animations
{
    /// <summary>
    /// Helper class for working with animations
    /// </summary>
    public static class AnimationHelper
    {
        /// <summary>
        /// Creates popup in animation, for medium sized popup rects
        /// </summary>
        /// <param name="elt"></param>
        /// <param name="beginImediately"></param>
        /// <returns></returns>
        public static Storyboard CreatePopupInAnimation(UIElement elt, bool beginImediately = true)
        {
            // The translation runs on the Y axis from a vertical offset equal to
            // CommonUtils.ScreenWidth down to zero, while X stays at 0, over 250 ms with sine
            // easing on both axes.
            int width = CommonUtils.ScreenWidth;
            return CreateTranslateAnimation(elt, 0, width, 0, 0, 250, EasingFunction.SineEaseInOut, EasingFunction.SineEaseInOut, beginImediately);
        }

        /// <summary>
        /// Moves the element from its resting position down by CommonUtils.ScreenHeight over 250
        /// ms, so it ends below its own position.
        /// </summary>
        public static Storyboard CreatePopupOutAnimation(UIElement elt, bool beginImediately = true)
        {
            int height = CommonUtils.ScreenHeight;
            return CreateTranslateAnimation(elt, 0, 0, 0, height, 250, EasingFunction.SineEaseInOut, EasingFunction.SineEaseInOut, beginImediately);
        }

        /// <summary>
        /// Fades the background from fully transparent to fully opaque over 250 ms; the storyboard
        /// starts at once and is not returned.
        /// </summary>
        public static void AnimatePopupIn(UIElement backgroundElement, UIElement popupElement)
        {
            backgroundElement.CreateOpacityAnimation(0.0f, 1.0f, 250, EasingFunction.SineEaseInOut);
        }

        /// <summary>
        /// Fades the background from its current opacity to zero and completes once the 250 ms fade
        /// has had time to run, so callers can await it before removing the popup; the result is
        /// always true.
        /// </summary>
        public static async Task<bool> AnimatePopupOut(UIElement backgroundElement, UIElement popupElement)
        {
            // Initiate the animations.
            backgroundElement.CreateOpacityAnimation(-1, 0.0f, 250, EasingFunction.SineEaseInOut);

            // The delay matches the 250 ms fade duration, so awaiting callers resume roughly when
            // the fade ends.
            await Task.Delay(250);
            
            return true;
        }
        
        /// <summary>
        /// Multi-purpose function for creating opacity animation
        /// </summary>
        /// <param name="elt">animation target</param>
        /// <param name="startOpacity">animation starting opacity, when -1 the value of the element is taken</param>
        /// <param name="endOpacity">animation ending opacity</param>
        /// <param name="duration">animation duration</param>
        /// <param name="easingFunction">move animation easing function</param>
        /// <param name="beginImediately">begin animation after creation</param>
        /// <returns></returns>
        public static Storyboard CreateOpacityAnimation(this UIElement elt, float startOpacity, float endOpacity, int duration, EasingFunction easingFunction = EasingFunction.Linear, bool beginImediately = true)
        {
            // Any negative start, such as the -1 passed by AnimatePopupOut, means start from the
            // element's current opacity: with Opacity 0.6 the animation runs 0.6 to the end value.
            if (startOpacity < 0)
            {
                startOpacity = (float)elt.Opacity;
            }

            Storyboard sb = new Storyboard();

            DoubleAnimation dblAnim = new DoubleAnimation();
            dblAnim.EasingFunction = CreateEasingFunction(easingFunction);
            dblAnim.From = startOpacity;
            dblAnim.To = endOpacity;
            // Duration is in milliseconds, so 250 gives a quarter-second fade.
            dblAnim.Duration = new Duration(TimeSpan.FromMilliseconds(duration));

            sb.Children.Add(dblAnim);

            Storyboard.SetTarget(dblAnim, elt);
            // The property path names the attached Opacity property on the element itself, which
            // the storyboard resolves against the target set above.
            Storyboard.SetTargetProperty(dblAnim, "(UIElement.Opacity)");

            // When false, nothing moves until the caller calls Begin on the returned storyboard.
            if (beginImediately)
            {
                sb.Begin();
            }

            return sb;
        }

        /// <summary>
        /// Multi-purpose method for creating translate animations
        /// </summary>
        /// <param name="elt">animation target</param>
        /// <param name="sx">start x</param>
        /// <param name="sy">start y</param>
        /// <param name="dx">end x</param>
        /// <param name="dy">end y</param>
        /// <param name="duration">animation duration</param>
        /// <param name="xEasingFunction">x animation easing function</param>
        /// <param name="yEasingFunction">y animation easing function</param>
        /// <param name="beginImediately">begin animation after creation</param>
        /// <returns></returns>
        public static Storyboard CreateTranslateAnimation(this UIElement elt, float sx, float sy, float dx, float dy, int duration, EasingFunction xEasingFunction = EasingFunction.Linear, EasingFunction yEasingFunction = EasingFunction.Linear, bool beginImediately = true, bool initTransform = false)
        {
            // A fresh TranslateTransform replaces whatever RenderTransform the element had, so any
            // earlier transform on it is discarded and the property paths below always resolve to
            // a TranslateTransform.
            elt.RenderTransform = new TranslateTransform();

            // Placing the transform at the start values makes the element appear there before the
            // storyboard begins, which matters when beginImediately is false; otherwise the new
            // transform sits at 0,0 until the animation's From values take effect.
            if (initTransform)
            {
                (elt.RenderTransform as TranslateTransform).X = sx;
                (elt.RenderTransform as TranslateTransform).Y = sy;
            }
            
            Storyboard sb = new Storyboard();

            // The X and Y axes get separate animations so each can use its own easing while
            // sharing one duration.
            DoubleAnimation dblAnimX = new DoubleAnimation();
            dblAnimX.EasingFunction = CreateEasingFunction(xEasingFunction);
            dblAnimX.From = sx;
            dblAnimX.To = dx;
            dblAnimX.Duration = new Duration(TimeSpan.FromMilliseconds(duration));

            DoubleAnimation dblAnimY = new DoubleAnimation();
            dblAnimY.From = sy;
            dblAnimY.To = dy;
            dblAnimY.Duration = new Duration(TimeSpan.FromMilliseconds(duration));
            dblAnimY.EasingFunction = CreateEasingFunction(yEasingFunction);

            sb.Children.Add(dblAnimX);
            sb.Children.Add(dblAnimY);

            Storyboard.SetTarget(dblAnimX, elt);
            Storyboard.SetTarget(dblAnimY, elt);

            // These paths go through the element's RenderTransform to the X and Y of the
            // TranslateTransform created above; if the RenderTransform were some other transform
            // type the paths would not resolve.
            Storyboard.SetTargetProperty(dblAnimX, "(UIElement.RenderTransform).(TranslateTransform.X)");
            Storyboard.SetTargetProperty(dblAnimY, "(UIElement.RenderTransform).(TranslateTransform.Y)");

            if (beginImediately)
            {
                sb.Begin();
            }

            return sb;
        }

        /// <summary>
        /// Animates Height from start to end; like the translate helper it first replaces the
        /// element's RenderTransform with an empty TranslateTransform, resetting any translation on
        /// it.
        /// </summary>
        public static Storyboard CreateHeightAnimation(this FrameworkElement elt, double start, double end, int duration, EasingFunction easingFunction = EasingFunction.Linear, bool beginImediately = true)
        {
            elt.RenderTransform = new TranslateTransform();

            Storyboard sb = new Storyboard();

            DoubleAnimation dblAnim = new DoubleAnimation();
            dblAnim.EasingFunction = CreateEasingFunction(easingFunction);
            dblAnim.From = start;
            dblAnim.To = end;
            dblAnim.Duration = new Duration(TimeSpan.FromMilliseconds(duration));

            sb.Children.Add(dblAnim);

            Storyboard.SetTarget(dblAnim, elt);

            // Height is a layout property, so this is a dependent animation that runs on the UI
            // thread.
            Storyboard.SetTargetProperty(dblAnim, "(FrameworkElement.Height)");
            // XAML skips dependent animations unless this flag is set, so without it the Height
            // would not change.
            dblAnim.EnableDependentAnimation = true;

            if (beginImediately)
            {
                sb.Begin();
            }

            return sb;
        }

        /// <summary>
        /// Same pattern as CreateHeightAnimation but for Width, including the reset of the
        /// element's RenderTransform.
        /// </summary>
        public static Storyboard CreateWidthAnimation(this FrameworkElement elt, double start, double end, int duration, EasingFunction easingFunction = EasingFunction.Linear, bool beginImediately = true)
        {
            elt.RenderTransform = new TranslateTransform();

            Storyboard sb = new Storyboard();

            DoubleAnimation dblAnim = new DoubleAnimation();
            dblAnim.EasingFunction = CreateEasingFunction(easingFunction);
            dblAnim.From = start;
            dblAnim.To = end;
            dblAnim.Duration = new Duration(TimeSpan.FromMilliseconds(duration));

            sb.Children.Add(dblAnim);

            Storyboard.SetTarget(dblAnim, elt);

            Storyboard.SetTargetProperty(dblAnim, "(FrameworkElement.Width)");
            // Needed for the same reason as for Height: Width is a layout property and its
            // animation is dependent.
            dblAnim.EnableDependentAnimation = true;

            if (beginImediately)
            {
                sb.Begin();
            }

            return sb;
        }

        /// <summary>
        /// Creates easing function based on enumeration
        /// </summary>
        /// <param name="fn"></param>
        /// <returns></returns>
        public static EasingFunctionBase CreateEasingFunction(EasingFunction fn)
        {
            // Each listed value maps to a new easing object of the matching class and mode, so no
            // easing instance is shared between animations.
            switch (fn)
            {
                case EasingFunction.BackEaseIn:
                    return new BackEase() { EasingMode = EasingMode.EaseIn};

                case EasingFunction.BackEaseOut:
                    return new BackEase() { EasingMode = EasingMode.EaseOut };

                case EasingFunction.BackEaseInOut:
                    return new BackEase() { EasingMode = EasingMode.EaseInOut };

                case EasingFunction.BounceEaseIn:
                    return new BounceEase() { EasingMode = EasingMode.EaseIn };

                case EasingFunction.BounceEaseOut:
                    return new BounceEase() { EasingMode = EasingMode.EaseOut };

                case EasingFunction.BounceEaseInOut:
                    return new BounceEase() { EasingMode = EasingMode.EaseInOut };

                case EasingFunction.CircleEaseIn:
                    return new CircleEase() { EasingMode = EasingMode.EaseIn };

                case EasingFunction.CircleEaseOut:
                    return new CircleEase() { EasingMode = EasingMode.EaseOut };

                case EasingFunction.CircleEaseInOut:
                    return new CircleEase() { EasingMode = EasingMode.EaseInOut };

                case EasingFunction.CubicEaseIn:
                    return new CubicEase() { EasingMode = EasingMode.EaseIn };

                case EasingFunction.CubicEaseOut:
                    return new CubicEase() { EasingMode = EasingMode.EaseOut };

                case EasingFunction.CubicEaseInOut:
                    return new CubicEase() { EasingMode = EasingMode.EaseInOut };

                case EasingFunction.ElasticEaseIn:
                    return new ElasticEase() { EasingMode = EasingMode.EaseIn };

                case EasingFunction.ElasticEaseOut:
                    return new ElasticEase() { EasingMode = EasingMode.EaseOut };

                case EasingFunction.ElasticEaseInOut:
                    return new ElasticEase() { EasingMode = EasingMode.EaseInOut };

                case EasingFunction.ExponentialEaseIn:
                    return new ExponentialEase() { EasingMode = EasingMode.EaseIn };

                case EasingFunction.PowerEaseIn:
                    return new PowerEase() { EasingMode = EasingMode.EaseIn };

                case EasingFunction.PowerEaseOut:
                    return new PowerEase() { EasingMode = EasingMode.EaseOut };

                case EasingFunction.PowerEaseInOut:
                    return new PowerEase() { EasingMode = EasingMode.EaseInOut };

                case EasingFunction.QuadraticEaseIn:
                    return new QuadraticEase() { EasingMode = EasingMode.EaseIn };

                case EasingFunction.QuadraticEaseOut:
                    return new QuadraticEase() { EasingMode = EasingMode.EaseOut };

                case EasingFunction.QuadraticEaseInOut:
                    return new QuadraticEase() { EasingMode = EasingMode.EaseInOut };

                case EasingFunction.QuarticEaseIn:
                    return new QuarticEase() { EasingMode = EasingMode.EaseIn };

                case EasingFunction.QuarticEaseOut:
                    return new QuarticEase() { EasingMode = EasingMode.EaseOut };

                case EasingFunction.QuarticEaseInOut:
                    return new QuarticEase() { EasingMode = EasingMode.EaseInOut };

                case EasingFunction.QuinticEaseIn:
                    return new QuinticEase() { EasingMode = EasingMode.EaseIn };

                case EasingFunction.QuinticEaseOut:
                    return new QuinticEase() { EasingMode = EasingMode.EaseOut };

                case EasingFunction.QuinticEaseInOut:
                    return new QuinticEase() { EasingMode = EasingMode.EaseInOut };

                case EasingFunction.SineEaseIn:
                    return new SineEase() { EasingMode = EasingMode.EaseIn };

                case EasingFunction.SineEaseOut:
                    return new SineEase() { EasingMode = EasingMode.EaseOut };

                case EasingFunction.SineEaseInOut:
                    return new SineEase() { EasingMode = EasingMode.EaseInOut };

                // Any value not listed above, Linear included, returns null; a DoubleAnimation
                // with a null EasingFunction interpolates linearly.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Animates a property according to values in a given list
        /// </summary>
        /// <typeparam name="T">Type of the elements being animated</typeparam>
        /// <param name="uiElement">The UI element from which animation depends</param>
        /// <param name="propertyToAnimate">The property on the <see cref="uiElement"/> that should be updated</param>
        /// <param name="updateInterval">The time interval elapsing between two updaes</param>
        /// <param name="elements">The values for the <see cref="propertyToAnimate"/></param>
        /// <returns></returns>
        public static async Task CreatePerFrameAnimationAsync<T>(FrameworkElement uiElement, DependencyProperty propertyToAnimate, float updateInterval, params T[] elements)
        {
            // The task completes when CreatePerFrameAnimation invokes its completion handler;
            // TrySetResult lets a repeated call be ignored instead of throwing.
            var source = new System.Threading.Tasks.TaskCompletionSource<bool>();
            var cb = new EventHandler((s, a) => { source.TrySetResult(true); });
            // Called with no start delay and infinite set to false, so the awaited task ends after
            // the last value has been stepped to or after the animation stops.
            AnimationHelper.CreatePerFrameAnimation(uiElement, propertyToAnimate, 0, updateInterval, cb, elements, false);
            // CreatePerFrameAnimation is async void and cannot itself be awaited, which is why
            // completion is observed through the handler.
            await source.Task;
        }

        /// <summary>
        /// Animates a property according to values in a given list
        /// </summary>
        /// <typeparam name="T">Type of the elements being animated</typeparam>
        /// <param name="uiElement">The UI element from which animation depends</param>
        /// <param name="propertyToAnimate">The property on the <see cref="uiElement"/> that should be updated</param>
        /// <param name="delay">The delay with which the animation should start</param>
        /// <param name="frameInterval">The time interval elapsing between two updaes</param>
        /// <param name="completeHandler">Complete event handler</param>
        /// <param name="elements">The values for the <see cref="propertyToAnimate"/></param>
        /// <param name="infinite">Does animation loop</param>
        public static async void CreatePerFrameAnimation<T>(FrameworkElement uiElement, DependencyProperty propertyToAnimate, float delay, float frameInterval, EventHandler completeHandler, T[] elements, bool infinite, System.Threading.CancellationToken? cancellationToken = null)
        {
            // An empty or null value list is rejected before any timer is created.
            if (elements == null || elements.Length == 0)
            {
                throw new Exception("No elements to animate!");
            }

            var timer = new TimerTask();
            // frameInterval is in seconds and is converted to whole milliseconds: 0.05 gives a 50
            // ms tick.
            timer.DelayMs = (long)(frameInterval * 1000);
            // Index of the next value to apply; it is read and advanced only inside the timer
            // callback.
            int index = 0;

            TimerTaskDelegate timerWorkItem = (t) =>
            {
                // The current index is copied before the main-thread work is scheduled, because
                // index is advanced below and the scheduled lambda must apply the value for this
                // tick.
                int i = index;
                
                CommonUtils.RunOnMainThreadAsync(() =>
                {
                    // The cancellation check is repeated on the main thread so a value scheduled
                    // just before cancellation is not applied.
                    if (cancellationToken != null && cancellationToken.HasValue)
                    {
                        if (cancellationToken.Value.IsCancellationRequested)
                        {
                            return;
                        }
                    }
                    
                    uiElement.SetValue(propertyToAnimate, elements[i]);
                });

                // With 3 values and infinite false: the first tick applies 0 and moves to 1, the
                // second applies 1 and moves to 2, the third applies 2, finds 2+1 < 3 false and
                // stops; a cancellation request also goes to the stop branch.
                if ((infinite || index + 1 < elements.Length) && (cancellationToken == null || !cancellationToken.Value.IsCancellationRequested))
                {
                    index++;
                }
                else
                {
                    // finish
                    timer.Stop();
                    // The completion handler receives the animated element as sender and null
                    // event args, and is called once when the timer stops.
                    if (completeHandler != null)
                    {
                        completeHandler(uiElement, null);
                    }
                }

                // The wrap back to 0 only triggers in infinite mode, since a finite run never
                // advances past the last index; with 3 values the index goes 2 to 3 and back to 0.
                if (index >= elements.Length)
                {
                    index = 0;
                }
            };

            // The callback is attached before the timer starts, so the first tick already has the
            // work item.
            timer.OnRun += timerWorkItem;

            // delay is also in seconds: 0.5 waits 500 ms before the first tick; zero or negative
            // starts the timer at once.
            if (delay > 0)
            {
                await Task.Delay((int)(delay * 1000));
            }
            
            timer.Start();


        }
    }
}

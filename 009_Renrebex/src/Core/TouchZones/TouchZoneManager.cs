using System;
using System.Collections.Generic;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Shapes;
using PlatformPCL.Display;
using Renrebex.Core.Gamelogic;
using Renrebex.TalkingFriends;
using Renrebex.Utils;
using Windows.UI.Xaml.Media;
using Windows.UI;
using System.Linq;
using Windows.Foundation;
using Windows.UI.Xaml.Input;
using Rectangle = Windows.UI.Xaml.Shapes.Rectangle;

namespace Renrebex.Core.TouchZones
{
    /// <summary>
    /// Owns the touch zones of one root element and wires zone gestures to state actions fired
    /// through the given StateManager.
    /// </summary>
    public class TouchZoneManager
    {
        protected List<TouchZone> touchZones;
        protected FrameworkElement rootElement;
    

		/*
		 * Touch manager processes all incoming pointer event
		 * from root element.
		 */
        private DefaultTouchZoneListener listener;
        public DefaultTouchZoneListener Listener { get { return listener; } }
        
        /*
        * StateManager instance that is used to fire the actions
        */
        protected StateManager stateManager;
        
        /// <summary>
        /// The listener is created last, after the zone list exists, because it is handed this
        /// manager and may read the zones.
        /// </summary>
        public TouchZoneManager(StateManager stateManager, FrameworkElement root)
		{
            this.stateManager = stateManager;
			this.rootElement = root;
			this.touchZones = new List<TouchZone>();
			listener = new DefaultTouchZoneListener(this, root);
		}
        
        public List<TouchZone> TouchZoneCollection { get { return touchZones; } }
        public TouchZone FocusedZone { get; set; }
        
        /// <summary>
        /// A zone already in the list keeps its position; only its bounds are replaced. Bounds are
        /// set on every call, so this also serves to move a zone.
        /// </summary>
        public void AddTouchZone(TouchZone zone, PlatformPCL.Display.Rectangle bounds)
		{
			if (!this.touchZones.Contains(zone))
			{
				// Push appends to the end of the list, so a newly added zone sits in front of all
				// earlier ones.
				this.touchZones.Push(zone);
			}
			
			zone.Bounds = bounds;
		}
        
        public void RemoveTouchZone(TouchZone zone)
		{
			if (this.touchZones.Contains(zone))
			{
				this.touchZones.Remove(zone);
			}
		}
        
        /// <summary>
        /// Removing and re-adding moves the zone to the end of the list, the same spot a freshly
        /// added zone takes. Zones not in the list are ignored.
        /// </summary>
        public void BringToFront(TouchZone zone)
		{
            if(this.touchZones.Contains(zone))
            {
                this.touchZones.Remove(zone);
                this.touchZones.Push(zone);
            }
		}
        
        public void AddClickZone(TouchZone touchZone, int clickAction)
        {
            // Actions.NONE is used throughout this class as the "no action" marker, so no release
            // handler gets attached.
            AddClickZone(touchZone, clickAction, Actions.NONE);
        }
        
        /// <summary>
        /// The click action is always wired; the release action is wired only when it differs from
        /// Actions.NONE.
        /// </summary>
        public void AddClickZone(TouchZone touchZone, int clickAction, int releaseAction) {
            ClickGesture clickGest = new ClickGesture(touchZone);
            //add onClick action on the zone
            clickGest.Click += delegate(object o, EventArgs s) 
            {
                this.stateManager.FireAction(clickAction);
            };
            
            if(releaseAction != Actions.NONE)
            {
                //add onRelease action on the zone
                clickGest.Release += delegate(object o, EventArgs s) 
                {
                    this.stateManager.FireAction(releaseAction);
                };
            }
            
            touchZone.AddGesture(clickGest);			
        }
        
        /// <summary>
        /// Either callback may be null; a gesture with neither is still added to the zone.
        /// </summary>
        public void AddClickZone(TouchZone touchZone, Action onPress, Action onRelease = null) {
            ClickGesture clickGest = new ClickGesture(touchZone);
            //add onClick action on the zone
            if(onPress != null)
            {
                clickGest.Click += delegate(object o, EventArgs s) {
                    onPress();
                };
            }
            if(onRelease != null)
            {
                //add onRelease action on the zone
                clickGest.Release += delegate(object o, EventArgs s) {
                    onRelease();
                };
            }
            
            touchZone.AddGesture(clickGest);			
        }
        
        /// <summary>
        /// Static, so debug rectangles from any manager instance are removed on the next call, even
        /// from a different panel.
        /// </summary>
        private static List<Rectangle> touchZonesDebugRectangles = new List<Rectangle>();
        public void SetDebugBackgroundToAllTouchZones(Panel panel, bool show) {
            // Does nothing outside development builds, not even removing earlier rectangles.
            if(TalkingFriendsSettings.IsDevel) {
                // Clear previous touch zone debug rectangles
                foreach(var rect in touchZonesDebugRectangles) {
                    panel.Children.Remove(rect);
                }
                touchZonesDebugRectangles.Clear();
                
                if (show)
                {
                    foreach (var zone in touchZones)
                    {
                        var pos = zone.Bounds;
                        var rect = new Rectangle {
                            Margin = new Thickness(0),
                            Fill = new SolidColorBrush(zone.Enabled ? Color.FromArgb(48, 255, 255, 0) : Color.FromArgb(21, 255, 0, 0)),
                            Width = pos.Width,
                            Height = pos.Height
                        };
                        // Without this the overlay would swallow taps meant for the zones
                        // underneath.
                        rect.IsHitTestVisible = false;
                        
                        // Canvas.SetLeft and SetTop only position the rectangle when the panel is
                        // a Canvas.
                        Canvas.SetLeft(rect, pos.X);
                        Canvas.SetTop(rect, pos.Y);
                        
                        panel.Children.Add(rect);
                        touchZonesDebugRectangles.Add(rect);
                    }
                }
            }
        }

    #region SLIDE GESTURES

        /*
         * Slide zone constructor for horizontal movement ONLY.
         * Handles LEFT and RIGHT actions respectively.
         */
        public void AddHorizontalOnlySlideZone(TouchZone touchZone, int leftAction, int rightAction)
        {
            AddHorizontalAndVerticalSlideZone(touchZone, new int[]{leftAction, rightAction}, null);
        }

        /*
         * Slide zone constructor for horizontal movement ONLY.
         * Handles LEFT and RIGHT actions respectively.
         * onlyTriggerOnDirectionChange indicates if actions should be fired every time slider slides or only when current movement direction is
         * different from the previous.
         */
        public void AddHorizontalOnlySlideZone(TouchZone touchZone, int leftAction, int rightAction, bool onlyTriggerOnDirectionChange)
        {
            AddHorizontalAndVerticalSlideZone(touchZone, new int[]{leftAction, rightAction}, null, onlyTriggerOnDirectionChange);
        }

        /*
         * Slide zone constructor for vertical movement ONLY.
         * Handles UP and DOWN actions respectively.
         */
        public void AddVerticalOnlySlideZone(TouchZone touchZone, int upAction, int downAction)
        {
            AddHorizontalAndVerticalSlideZone(touchZone, null, new int[]{upAction, downAction});
        }

        /*
         * Slide zone constructor for vertical movement ONLY.
         * Handles UP and DOWN actions respectively.
         * onlyTriggerOnDirectionChange indicates if actions should be fired every time slider slides or only when current movement direction is
         * different from the previous.
         */
        public void AddVerticalOnlySlideZone(TouchZone touchZone, int upAction, int downAction, bool onlyTriggerOnDirectionChange)
        {
            AddHorizontalAndVerticalSlideZone(touchZone, null, new int[]{upAction, downAction}, onlyTriggerOnDirectionChange);
        }

        /*
         * Slide zone constructor for same actions for all directions.
         * Handles ALL for same action on horizontal and vertical directions respectivelly
         */
        public void AddHorizontalAndVerticalSlideZone(TouchZone touchZone, int allAction)
        {
            AddHorizontalAndVerticalSlideZone(touchZone, new int[]{allAction, allAction}, new int[]{allAction, allAction});
        }

        /*
         * Slide zone constructor for same actions for all directions.
         * Handles ALL for same action on horizontal and vertical directions respectivelly.
         * onlyTriggerOnDirectionChange indicates if actions should be fired every time slider slides or only when current movement direction is
         * different from the previous.
         */
        public void AddHorizontalAndVerticalSlideZone(TouchZone touchZone, int allAction, bool onlyTriggerOnDirectionChange)
        {
            AddHorizontalAndVerticalSlideZone(touchZone,new int[]{allAction, allAction}, new int[]{allAction, allAction}, onlyTriggerOnDirectionChange);
        }

        /*
         * Slide zone constructor for same actions for all directions
         * Handles LEFT, RIGHT, UP and DOWN actions respectivelly
         */ 
        public void AddHorizontalAndVerticalSlideZone(TouchZone touchZone, int leftAction, int rightAction, int upAction, int downAction)
        {
            AddHorizontalAndVerticalSlideZone(touchZone, new int[]{leftAction, rightAction}, new int[]{upAction, downAction});
        }

        /*
         * Slide zone constructor for same actions for all directions
         * Handles LEFT, RIGHT, UP and DOWN actions respectivelly
         * onlyTriggerOnDirectionChange indicates if actions should be fired every time slider slides or only when current movement direction is
         * different from the previous.
         */ 
        public void AddHorizontalAndVerticalSlideZone(TouchZone touchZone, int leftAction, int rightAction, int upAction, int downAction, bool onlyTriggerOnDirectionChange)
        {
            AddHorizontalAndVerticalSlideZone(touchZone, new int[]{leftAction, rightAction}, new int[]{upAction, downAction}, onlyTriggerOnDirectionChange);
        }

        /*
         * Slide zone constructor for user defined actions for horizontal and vertical direction.
         * Handles LEFT, RIGHT, UP and DOWN actions respectively.
         */ 
        public void AddHorizontalAndVerticalSlideZone(TouchZone touchZone, int[] horizontalAction, int[] verticalAction)
        {
            // Defaults to firing only when the slide direction changes.
            AddHorizontalAndVerticalSlideZone(touchZone, horizontalAction, verticalAction, true);
        }

        /*
         * Slide zone constructor for user defined actions for horizontal and vertical direction.
         * Handles LEFT, RIGHT, UP and DOWN actions respectively.
         * onlyTriggerOnDirectionChange indicates if actions should be fired every time slider slides or only when current movement direction is
         * different from the previous.
         */ 
        public void AddHorizontalAndVerticalSlideZone(TouchZone touchZone, int[] horizontalAction, int[] verticalAction, bool onlyTriggerOnDirectionChange)
        {
            SlideGesture slideGesture = new SlideGesture(touchZone, onlyTriggerOnDirectionChange);

            /*
             * Add listener if caller set at least one action for horizontal movement
             */
            if(horizontalAction != null && horizontalAction.Length >= 2)
            {
                slideGesture.ListenerX += delegate(SlideDirection dir)
                {
                    switch(dir)
                    {
                    case SlideDirection.Left:
                        stateManager.FireAction(horizontalAction[0]);
                        break;
                    case SlideDirection.Right:
                        stateManager.FireAction(horizontalAction[1]);
                        break;
                    default:
                        if(horizontalAction.Length == 3)
                        {
                            stateManager.FireAction(horizontalAction[2]);
                        }
                        break;
                    }
                };
            }

            /*
             * Add listener if caller set at least one action for vertical movement
             */
            if(verticalAction != null && verticalAction.Length >= 2)
            {
                slideGesture.ListenerY += delegate(SlideDirection dir)
                {
                    switch(dir)
                    {
                    // The vertical array is ordered {Down, Up} here, while the overload comments
                    // above describe it as up then down.
                    case SlideDirection.Down:
                        stateManager.FireAction(verticalAction[0]);
                        break;
                    case SlideDirection.Up:
                        stateManager.FireAction(verticalAction[1]);
                        break;
                    default:
                        if(verticalAction.Length == 3)
                        {
                            stateManager.FireAction(verticalAction[2]);
                        }
                        break;
                    }
                };
            }

            touchZone.AddGesture(slideGesture);
        }
        
        /// <summary>
        /// Each call adds new handlers; calling twice for the same element fires the action twice.
        /// </summary>
        public void AddButtonZone(FrameworkElement element, 
                                  Action pressedAction = null, 
                                  Action releasedAction = null, 
                                  Action canceledAction = null, 
                                  bool markAsHandled = false)
        {
            if (pressedAction != null) {
                element.PointerPressed += delegate(object s, PointerRoutedEventArgs a) {
                    // Handled is overwritten with markAsHandled, so passing false can clear a
                    // handled flag set by an earlier handler.
                    a.Handled = markAsHandled;
                    pressedAction();
                };
            }

            if (releasedAction != null) {
                element.PointerReleased += delegate(object s, PointerRoutedEventArgs a) {
                    a.Handled = markAsHandled;
                    releasedAction();
                };
            }

            if (canceledAction != null) {
                // PointerExited stands in for cancel, so it also fires when the pointer simply
                // leaves the element.
                element.PointerExited += delegate(object s, PointerRoutedEventArgs a) {
                    a.Handled = markAsHandled;
                    canceledAction();
                };
            }
        }
        
        public void AddButtonZone(FrameworkElement element, 
                                    int pressedAction = Actions.NONE, 
                                    int releasedAction = Actions.NONE, 
                                    int canceledAction = Actions.NONE, 
                                    bool markAsHandled = false)
        {
            if (pressedAction != Actions.NONE) {
                element.PointerPressed += delegate(object s, PointerRoutedEventArgs a) {
                    a.Handled = markAsHandled;
                    // Uses the global StateManager.Instance, not the manager passed to the
                    // constructor.
                    StateManager.Instance.FireAction(pressedAction);
                };
            }

            if (releasedAction != Actions.NONE) {
                element.PointerReleased += delegate(object s, PointerRoutedEventArgs a) {
                    a.Handled = markAsHandled;
                    StateManager.Instance.FireAction(releasedAction);
                };
            }

            if (canceledAction != Actions.NONE) {
                element.PointerExited += delegate(object s, PointerRoutedEventArgs a) {
                    a.Handled = markAsHandled;
                    StateManager.Instance.FireAction(canceledAction);
                };
            }
        }
        #endregion

        #region TRACK GESTURES

        /*
         * Track zone constructor
         * Handles track actions
         */
        public void AddTrackZone(TouchZone zone, TrackStartDelegate startDelegate, TrackDelegate trackDelegate, TrackStopDelegate stopDelegate) {
            TrackGesture trackGesture = new TrackGesture(zone);

            // Each delegate is optional; null ones are skipped.
            if(startDelegate != null) {
                trackGesture.TrackStart += startDelegate;
            }

            if(trackDelegate != null) {
                trackGesture.Track += trackDelegate;
            }

            if(stopDelegate != null) {
                trackGesture.TrackStop += stopDelegate;
            }

            zone.AddGesture(trackGesture);
        }
        #endregion
    }
}

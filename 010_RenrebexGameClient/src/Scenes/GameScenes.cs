/*
 * Sets up the scenes of the main game screen. BaseScene wires the shared page buttons and the
 * character's touch zones, MainScene wires the five action buttons, ads and touch dispatch, and
 * IntroScene only forwards to its base scene. Both working scenes set themselves up lazily on
 * their first OnEnter, and they ignore repeated enters and exits through the PreventEnter and
 * Entered checks. Each shows its buttons on enter and collapses them on exit. Taps, slides and
 * button presses become SantaActions fired on main's StateManager. BaseScene also starts and stops
 * the shared message queue.
 */
using System;
using Renrebex.TalkingFriends.Events;
using Windows.UI.Xaml;
using Renrebex.Ads;
using Renrebex.Core.TouchZones;
using Renrebex.GameClient.Utils;
using Renrebex.TalkingFriends;
using Renrebex.Core.Gamelogic;
using Renrebex.GameClient.GameLogic;
using System.Threading.Tasks;
using Renrebex.Utils;

namespace Renrebex.GameClient.Scenes
{
    /// <summary>
    /// Adds no behaviour of its own; OnEnter and OnExit only call the base scene.
    /// </summary>
    public class IntroScene : Renrebex.TalkingFriends.Scenes.Scene
    {
        public IntroScene(StateManager stateManager)
        {
        }

        public override void OnEnter()
        {
            base.OnEnter();
        }

        public override void OnExit()
        {
            base.OnExit();
        }
    }

    public class BaseScene : Renrebex.TalkingFriends.Scenes.Scene
    {
        struct SlideVector
        {
            public Renrebex.Core.TouchZones.SlideDirection X;
            public Renrebex.Core.TouchZones.SlideDirection Y;
        }

        /// <summary>
        /// Set by Init, so the touch zones and button handlers are wired once even though OnEnter
        /// can run many times.
        /// </summary>
        private bool init = false;

        private readonly Main main;
        private readonly SceneManager sceneManager;
        private readonly Renrebex.Core.TouchZones.TouchZoneManager touchZoneManager;
        private bool childModePrev;

        #region UI elements
        private Renrebex.UI.ImageButton recorderButton;
        private Renrebex.UI.ImageButton videoGalleryButton;
        private Renrebex.UI.ImageButton infoButton;
        private Renrebex.UI.ImageButton gridButton;
        #endregion

        public BaseScene(Main main, SceneManager sceneManager)
        {
            this.main = main;
            this.sceneManager = sceneManager;
            touchZoneManager = sceneManager.TouchZoneManager;
            childModePrev = TalkingFriendsApplicationSettings.IsChildMode;
        }

        /// <summary>
        /// Returns early when entering is blocked or already done, so repeated calls don't restart
        /// the queue. Init also runs here when SceneManager has not run it, for example when
        /// onMainStateEnteringContinue gives the first entry.
        /// </summary>
        public override void OnEnter()
        {
            if (PreventEnter || Entered)
                return;

            base.OnEnter();

            if (!init)
                Init();

            // The debug backgrounds need the page's root scene, so they are applied only once the
            // page instance exists. The debug setting is read again on every entry.
            if (MainPage.Instance != null)
            {
                touchZoneManager.SetDebugBackgroundToAllTouchZones(MainPage.Instance.RootScene, TalkingFriendsApplicationSettings.IsDebugMode);
            }

            SetButtonsVisible(true);

            // Started here and stopped in OnExit, so queued messages are processed only while this
            // scene is entered.
            Renrebex.Core.Utils.MessageQueue.Instance.StartProcessing();
        }

        public override void OnExit()
        {
            // An exit before any enter does nothing, which keeps StopProcessing paired with an
            // earlier StartProcessing.
            if (!Entered)
                return;

            base.OnExit();

            SetButtonsVisible(false);

            Renrebex.Core.Utils.MessageQueue.Instance.StopProcessing();
        }

        /// <summary>
        /// Has no guard of its own: a second call would add the zones again and subscribe the
        /// button handlers twice. Every caller shown checks the init flag first.
        /// </summary>
        public void Init()
        {
            init = true;

            InitTouchZones();
            InitButtons();
        }

        /// <summary>
        /// Only the recorder button is null-checked. The other three are assigned in InitButtons,
        /// so this must not run before Init.
        /// </summary>
        public void SetButtonsVisible(bool isVisible)
        {
            Visibility visibility = isVisible ? Visibility.Visible : Visibility.Collapsed;

            if (recorderButton != null)
                recorderButton.Visibility = visibility;
            videoGalleryButton.Visibility = visibility;
            infoButton.Visibility = visibility;
            gridButton.Visibility = visibility;
        }

        #region Buttons
        private void InitButtons()
        {
            // Takes the button instances from the page, so MainPage.Instance must exist when Init
            // runs.
            videoGalleryButton = MainPage.Instance.VideoGalleryButton;
            infoButton = MainPage.Instance.InfoButton;
            gridButton = MainPage.Instance.GridButton;
            recorderButton = MainPage.Instance.RecorderButton;

            videoGalleryButton.PointerPressed += VideoGalleryClicked;
            gridButton.PressedDown += GridButtonPressed;
        }

        /// <summary>
        /// The handler is async void, so the press event returns at once and the grid page opens
        /// about 200 ms later.
        /// </summary>
        private async void GridButtonPressed(object sender, object e)
        {
            await Task.Delay(200);
            Renrebex.Core.AppManager.ShowGridHtml();
        }

        private async void VideoGalleryClicked(object sender, object args)
        {
            // Without a connection it shows a dialog with an empty title and one OK button, and
            // the gallery is not opened. The await holds the handler until the dialog closes.
            if (!CommonUtils.IsInternetConnectionAvailable())   
            {
                await Renrebex.XAML.SystemDialog.ShowAsync("", Renrebex.TalkingFriends.Localization.LocalizationManager.NoInternetConnection, new String[]{ Renrebex.TalkingFriends.Localization.LocalizationManager.Ok});
                return;
            }
            Renrebex.Core.AppManager.VideoGalleryButtonClicked();           
        }
        #endregion

        #region Touch Zones

        private void InitTouchZones()
        {
            //Debug menu zone
            TouchZone touchZoneDebug = new TouchZone();
            // Each zone is registered by its rectangle, then bound to the action fired on a click.
            touchZoneManager.AddTouchZone(touchZoneDebug, TouchZones.DEBUG_ZONE);
            touchZoneManager.AddClickZone(touchZoneDebug, SantaActions.DEBUG);

            TouchZone headTouchZone = new TouchZone();
            touchZoneManager.AddTouchZone(headTouchZone, TouchZones.HEAD);
            // The last direction lives in the closure and survives between slides, so only a
            // change fires an action. Right, Right, Left fires SLAP_HEAD_RIGHT and then
            // SLAP_HEAD_LEFT. A None in between resets it, so the same direction can fire again.
            SlideDirection previousXDirection = SlideDirection.None;
            SlideGestureDelegate onHorizontalSlide = delegate(Renrebex.Core.TouchZones.SlideDirection direction)
            {
                if (direction == previousXDirection)
                    return;

                previousXDirection = direction;

                if (direction == SlideDirection.Right)
                    main.StateManager.FireAction(SantaActions.SLAP_HEAD_RIGHT);
                else if (direction == SlideDirection.Left)
                    main.StateManager.FireAction(SantaActions.SLAP_HEAD_LEFT);
            };
            // The vertical memory works the same way: each change to a direction other than None
            // fires POKE_HEAD, and None only resets it.
            SlideDirection previousYDirection = SlideDirection.None;
            SlideGestureDelegate onVerticalSlide = delegate(Renrebex.Core.TouchZones.SlideDirection direction)
            {
                if (direction == previousYDirection)
                    return;

                previousYDirection = direction;

                if(direction != SlideDirection.None)
                    main.StateManager.FireAction(SantaActions.POKE_HEAD);
            };

            // One gesture feeds both delegates. The head also fires POKE_HEAD on a plain click, so
            // a poke can come from either path.
            SlideGesture headSlideGesture = new SlideGesture(headTouchZone, false);
            headSlideGesture.ListenerX += onHorizontalSlide;
            headSlideGesture.ListenerY += onVerticalSlide;
            headTouchZone.AddGesture(headSlideGesture);
            touchZoneManager.AddClickZone(headTouchZone, SantaActions.POKE_HEAD);

            // The same two-element array is passed for both axes of the body slide zone.
            int[] bodyTouchZonesCount = new[] { 13, 13 };
            TouchZone bodyTouchZone = new TouchZone();
            touchZoneManager.AddTouchZone(bodyTouchZone, TouchZones.BODY);
            touchZoneManager.AddClickZone(bodyTouchZone, SantaActions.POKE_LAUGH);
            touchZoneManager.AddHorizontalAndVerticalSlideZone(bodyTouchZone, bodyTouchZonesCount, bodyTouchZonesCount);

            TouchZone ballsTouchZone = new TouchZone();
            touchZoneManager.AddTouchZone(ballsTouchZone, TouchZones.BALLS);
            touchZoneManager.AddClickZone(ballsTouchZone, SantaActions.BALLS);
        }

        #endregion
    }

    /// <summary>
    /// Wires its buttons on first entry. While entered, it shows them, shows ads and lets the
    /// shared touch zone manager dispatch touches; OnExit reverses each step.
    /// </summary>
    public class MainScene : Renrebex.TalkingFriends.Scenes.Scene
    {
        private readonly Main main;
        private readonly Renrebex.Core.TouchZones.TouchZoneManager touchZoneManager;

        private bool init;

        #region UI elements
        private Renrebex.UI.ImageButton photoTomButton;
        private Renrebex.UI.ImageButton photoAssButton;
        private Renrebex.UI.ImageButton milkAndCookiesButton;
        private Renrebex.UI.ImageButton presentButton;
        private Renrebex.UI.ImageButton snowballButton;
        #endregion

        public MainScene(Main main, Renrebex.Core.TouchZones.TouchZoneManager touchZoneManager)
        {
            this.main = main;
            this.touchZoneManager = touchZoneManager;
        }

        private void Init()
        {
            InitButtons();
        }

        private void InitButtons()
        {
            photoTomButton = MainPage.Instance.PhotoTomButton;
            photoAssButton = MainPage.Instance.PhotoAssButton;
            milkAndCookiesButton = MainPage.Instance.MilkAndCookiesButton;
            snowballButton = MainPage.Instance.SnowballButton;
            presentButton = MainPage.Instance.PresentButton;

            // The handlers are lambdas and are never removed, which is why the init flag keeps
            // Init to one run.
            milkAndCookiesButton.PointerPressed += (s, e) =>
            {
                this.main.StateManager.FireAction(SantaActions.MILK);
            };

            photoTomButton.PointerPressed += (s, e) =>
            {
                this.main.StateManager.FireAction(SantaActions.PHOTOSHOOTING);
            };

            photoAssButton.PointerPressed += (s, e) =>
            {
                this.main.StateManager.FireAction(SantaActions.PHOTOSHOOTING_ASS);
            };

            snowballButton.PointerPressed += (s, e) =>
            {
                this.main.StateManager.FireAction(SantaActions.SNOWBALL);
            };

            presentButton.PointerPressed += (s, e) =>
            {
                this.main.StateManager.FireAction(SantaActions.PRESENT);
            };
        }

        /// <summary>
        /// The init flag is set before Init runs, so a failing Init is not retried on a later
        /// entry.
        /// </summary>
        public override void OnEnter()
        {
            if (PreventEnter || Entered)
            {
                return;
            }

            base.OnEnter();

            if (!init)
            {
                init = true;
                Init();
            }

            SetButtonsVisible(true);
            main.ShowAds();
            // The manager is shared with BaseScene's zones, so touch dispatch from it runs only
            // while this scene is entered.
            touchZoneManager.Listener.StartDispatchingTouches();
        }

        public override void OnExit()
        {
            if (!Entered)
                return;

            base.OnExit();

            SetButtonsVisible(false);
            main.HideAds();
            touchZoneManager.Listener.StopDispatchingTouches();
        }

        /// <summary>
        /// Requires Init to have run, since none of the five buttons is null-checked. Hiding also
        /// collapses the child-mode control and closes the app update dialog. Showing collapses the
        /// photo text box and leaves the child-mode control as it was.
        /// </summary>
        public void SetButtonsVisible(bool isVisible)
        {
            Visibility visibility = isVisible ? Visibility.Visible : Visibility.Collapsed;

            photoTomButton.Visibility = visibility;   
            photoAssButton.Visibility = visibility;
            milkAndCookiesButton.Visibility = visibility;
            presentButton.Visibility = visibility;
            snowballButton.Visibility = visibility;

            if (!isVisible)
            {
                MainPage.Instance.ChildModeControl.Visibility = Windows.UI.Xaml.Visibility.Collapsed;
                Renrebex.Core.AppManager.HideAppUpdateDialog();
            }
            else
            {
                MainPage.Instance.PhotoshootingAssTextBox.Visibility = Windows.UI.Xaml.Visibility.Collapsed;
            }
        }
    }
}

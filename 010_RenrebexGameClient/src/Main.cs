/*
 * Central application object. The constructor records itself as the static Instance, resets the
 * shared StateManager and builds the scene manager, game center, main state and shake sensor
 * handler; CreateInstance is the only way to call it from outside. Start, Stop, Pause and Resume
 * keep the started flag, the engine, touch dispatch, the MainState animation slot and the state
 * manager's Blocked flag in step. Until MainState has set MainStateEntered, starting or resuming
 * enters a new IntroState; after that, Start re-enters the main state and Resume only restarts the
 * engine and touches. The remaining members forward UI and ad requests to MainPage and the ad
 * manager.
 */
#region

using System;
using Windows.UI.Xaml;
using Newtonsoft.Json;
using Renrebex.Core;
using Renrebex.Core.Animations;
using Renrebex.Core.Gamelogic;
using Renrebex.GameClient.Ads;
using Renrebex.GameClient.GameLogic;
using Renrebex.GameClient.Scenes;
using Renrebex.GameClient.Sensor;
using Renrebex.FunNetworks.Grid;
using Renrebex.Utils;
using Renrebex.WinUtils;
using Renrebex.XAML;
using AppContext = Renrebex.Core.AppContext;

#endregion

namespace Renrebex.GameClient
{
	public class Main : IApplication
	{
		protected SceneManager sceneManager;
		protected StateManager stateManager;

		protected FrameworkElement rootElement;
		protected FrameworkElement sceneElement;

		protected bool started;

		public static Main Instance	{ get; private set; }
		public bool MainStateEntered { get; set; }
		public GameCenter GameCenter { get; private set; }
		public SceneManager SceneManager { get { return sceneManager; } }
		public StateManager StateManager { get { return stateManager; } }
		public MainState MainState { get; private set; }
		private ShakeSensorHandler shakeSensorHandler;

		public UIElement RootElement { get { return rootElement; } }

		public UIElement SceneElement { get { return sceneElement; } }

		private Main(FrameworkElement rootElement, FrameworkElement sceneElement)
		{
			Instance = this;

			this.rootElement = rootElement;
			this.sceneElement = sceneElement;
			stateManager = StateManager.Instance;
			stateManager.Reset();
			// sceneManager must exist before MainState is built, because the MainState constructor
			// reads SceneManager.MainScene.
			sceneManager = new SceneManager(this, sceneElement);

			GameCenter = new GameCenter();
			MainState = new MainState(this);

			shakeSensorHandler = new ShakeSensorHandler(this);
			shakeSensorHandler.AfterPropertiesSet();
		}

		public void OnPushNotificationSubscriptionChanged(bool subscribed)
		{
		}

        public void Stop()
        {
            // Stop is a no-op once stopped (not started and blocked), so repeated calls do not block
            // or stop the state manager twice; a paused game is still stopped.
            if (!started && stateManager.Blocked)
            {
                return;
            }

            started = false;
			sceneManager.TouchZoneManager.Listener.StopDispatchingTouches();
			Engine.Instance.Stop();
            MainState.SetCurrentAnimation(null);
			// Blocked is set before the state manager stops, and Start(State) clears it again
			// before changing state.
			stateManager.Blocked = true;
			stateManager.Stop();
        }

		public void Start()
		{
            if (!MainStateEntered)
            {
                Start(new IntroState());
            }
            else
            {
                Start(Instance.MainState);
            }
		}

        private void Start(State state)
        {
            // A second Start while running returns here, so the state is not entered again.
            if (started)
            {
                return;
            }

			started = true;
			Engine.Instance.Start ();
			// The state manager is unblocked before the new state is entered, and touches are
			// turned on only after that.
			stateManager.Blocked = false;
			stateManager.ChangeState (state);
			sceneManager.TouchZoneManager.Listener.StartDispatchingTouches();
        }

        /// <summary>
        /// Pause leaves the state manager unblocked with its state in place, so Resume only has to
        /// restart the engine and touches.
        /// </summary>
        public void Pause()
        {
            started = false;
            sceneManager.TouchZoneManager.Listener.StopDispatchingTouches();
            Engine.Instance.Stop();
            MainState.SetCurrentAnimation(null);
        }

        public void Resume()
        {
			// Before MainState has been entered, Resume starts a new IntroState through
			// Start(State), which returns early if started is still true.
			if (!MainStateEntered)
			{
				Start(new IntroState());
			}
			else
			{
				started = true;
				Engine.Instance.Start();
                sceneManager.TouchZoneManager.Listener.StartDispatchingTouches();
			}
        }

		public void StopTouchProcessing()
		{
		    sceneManager.TouchZoneManager.Listener.StopDispatchingTouches();
		}

		public void StartTouchProcessing()
		{
		    sceneManager.TouchZoneManager.Listener.StartDispatchingTouches();
		}

		public void RefreshSize()
		{
			MainPage.Instance.ResizingDisabled = false;
			MainPage.Instance.OnWindowSizeChanged();
		}

		public void UpdateGridButtonUri(Uri buttonUri)
		{
			// Both grid button helpers do nothing while MainPage.Instance or its GridButton is
			// null.
			if (MainPage.Instance == null || MainPage.Instance.GridButton == null) return;

			MainPage.Instance.GridButton.Source = buttonUri;
		}

		public void UpdateGridButtonState(bool visible)
		{
			if (MainPage.Instance == null || MainPage.Instance.GridButton == null) return;

			MainPage.Instance.GridButton.Hidden = !visible;

			// Hiding also clears the image source and gives the info button container a right
			// margin of 6; showing sets every margin back to 0.
			if (!visible)
			{
				MainPage.Instance.GridButton.Source = null;
				MainPage.Instance.InfoButtonContainer.Margin = new Thickness(0, 0, 6, 0);
			}
			else
			{
				MainPage.Instance.InfoButtonContainer.Margin = new Thickness(0);
			}
		}

		public void OnPopupClosing()
		{
			// Builds the same TALK idle animation as MainState.NewIdleAnimation, with no state
			// attached, and renders only its element at index 0.
			IdleAnimation idleAnimation = new IdleAnimation(StateManager, null, SantaAnimations.TALK, 0, 15);
			Engine.Instance.RenderFrame(idleAnimation.AnimationElementAt(0));
		}
        
        public static Main CreateInstance(FrameworkElement rootElement, FrameworkElement sceneElement)
        {
            return new Main(rootElement, sceneElement);
        }

		public void OpenInfo()
		{
		}

		public void Gamewall()
		{
		}

        public bool IsFreeVersion
        {
            get
            {
                // AnimationsUnlocked returns true, so this is false in every case.
                return !IsFullVersion(false) && !AnimationsUnlocked;
            }
        }

		public bool IsFullVersion(bool considerBoughtCoins)
		{
            // Returns the in-app purchase flag from the current user data.
            return AppContext.Instance.UserData.IsIAPUser;
		}

		[Obsolete("Replaced by property: AnimationsUnlocked")]
		public bool IsUnlocked()
		{
			return AnimationsUnlocked;
		}

		public bool AnimationsUnlocked
		{
			get { return true; }
		}

		public bool IsRecording { get; private set; }
		public GridManager GridManager { get; set; }
		
		public void HideFloater() 
		{
			IsFullVersion(true);
		}

		public void ShowAds()
		{
			GameAdManager.Instance.ShowAdBanner();
		}

		public void HideAds()
		{
			GameAdManager.Instance.HideAdBanner();
		}

		public void EnableSettings()
		{
		}

		public void DisableSettings()
		{
		}
	}
}

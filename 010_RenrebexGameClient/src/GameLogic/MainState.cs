/*
 * Game state that runs while the main character is on screen. It turns incoming action codes into
 * animations, keeps a process-wide record of the current and follow-up animation that decides
 * whether a new one may start, and drives the startup sequence on the first rendered frame.
 * Actions arrive through OnAction, may be swapped for non-violent ones, and go to one handler
 * each; most handlers create an animation and call PlayAnimation. The animation slots, startup
 * flags and punch counter are static, so every MainState instance shares them with the Main
 * lifecycle methods, which clear the slot on stop and pause.
 */
#region

using System;
using Windows.UI.Xaml;
using Renrebex.Core;
using Renrebex.Core.Animations;
using Renrebex.Core.Gamelogic;
using Renrebex.Core.Superstars;
using Renrebex.Core.Utils;
using Renrebex.GameClient.Animations;
using Renrebex.GameClient.Animations.HeadSlap;
using Renrebex.GameClient.Animations.Idle;
using Renrebex.GameClient.Animations.Poke;
using Renrebex.GameClient.Scenes;
using Renrebex.Navigation;
using Renrebex.TalkingFriends;
using Renrebex.TalkingFriends.Animations;
using Renrebex.Utils;
using Renrebex.XAML;
using Renrebex.GameClient.Sensor;

#endregion

namespace Renrebex.GameClient.GameLogic
{
	public class MainState : Core.Gamelogic.State, IListenAnimationFactory, ITalkAnimationFactory
	{
		private readonly Main main;
		private readonly MainScene scene;

		private readonly IListenAnimationFactory listenAnimationFactory;
		private readonly ITalkAnimationFactory talkAnimationFactory;

		public bool resumedFromRestart;

		private const int IDLE_ANIMATIONS_REPEATING_ANIM_TIMES = 5;
		private readonly Randomizer animationRandomizer;
		private static readonly int[] IDLE_ANIMATIONS_WEIGHTS = { 2, 2, 1 };
		private static readonly int[] IDLE_ANIMATIONS_REPEATING_ANIM_INDEXES = { 0 };

		public SnowballAnimation SnowballAnimation;
		public PresentBaseAnimation PresentAnimation;
		private PokeBallsAnimation PokeBallsAnimation;
		private PokeLaughAnimation PokeLaughAnimation;
		private MilkAndCookiesAnimation MilkAndCookiesAnimation;

		/// <summary>
		/// Guards both animation slots; it is static like the slots, so one lock covers every
		/// instance and every thread that calls the static helpers.
		/// </summary>
		private static readonly object currentAnimationLock = new object();

		/// <summary>
		/// The animation now playing, or null when none is registered; set by SetCurrentAnimation
		/// and cleared by ResetCurrentAnimation or by Main on stop and pause.
		/// </summary>
		private static BaseAnimation currentAnimation;
		/// <summary>
		/// An animation queued after the current one; CanPlay checks it too, and
		/// SetCurrentAnimation drops it.
		/// </summary>
		private static BaseAnimation followupAnimation;

		/// <summary>
		/// True until the first frame after Start or Resume has finished the age gate and startup
		/// popups; it is static, so that startup sequence runs once per process.
		/// </summary>
		private static bool startupPhase = true;
		/// <summary>
		/// Records that startup popups were shown, so the next frame handler skips news once.
		/// </summary>
		private static bool showPopups = false;

		public static PunchCounter punchCounter = new PunchCounter();

		public MainState(Main main)
		{
			this.main = main;
			scene = main.SceneManager.MainScene;
			// The state is its own listen and talk factory, so both factory properties hand back
			// this instance.
			listenAnimationFactory = this;
			talkAnimationFactory = this;

			// Idle picks come from a randomizer given weights 2, 2, 1 for indexes 0, 1 and 2, with
			// index 0 listed as repeating and a repeat count of 5; how these are applied is up to
			// Randomizer.
			animationRandomizer = new Randomizer(IDLE_ANIMATIONS_WEIGHTS)
			{
				RepeatingIndexes = IDLE_ANIMATIONS_REPEATING_ANIM_INDEXES,
				RepeatNTimes = IDLE_ANIMATIONS_REPEATING_ANIM_TIMES
			};
		}

		public override bool ShouldListen
		{
			get { return true; }
		}

		public override IListenAnimationFactory ListenAnimationFactory
		{
			get { return listenAnimationFactory; }
		}

		public override ITalkAnimationFactory TalkAnimationFactory
		{
			get { return talkAnimationFactory; }
		}

		/// <summary>
		/// Each read builds a new SantaSpeechAnimation, and so does each factory call below, so no
		/// speech animation instance is shared between them.
		/// </summary>
		public override ISpeechAnimation SpeechAnimation
		{
			get{ return new SantaSpeechAnimation();}
		}

		public IListenAnimation NewListenAnimation()
		{
			return new DefaultListenAnimation(new SantaSpeechAnimation());
		}

		public ITalkAnimation NewTalkAnimation()
		{
			return new DefaultTalkAnimation(new SantaSpeechAnimation());
		}

		/// <summary>
		/// Replacing the current animation also drops any follow-up, so a follow-up never outlives
		/// the animation it was queued behind. Passing null empties both slots, which is how Main
		/// clears them on stop and pause.
		/// </summary>
		public static void SetCurrentAnimation(BaseAnimation animation)
		{
			lock (currentAnimationLock)
			{
				currentAnimation = animation;
				followupAnimation = null;
			}
		}

		/// <summary>
		/// Only the follow-up slot changes; the current animation is left in place.
		/// </summary>
		public static void SetFollowupAnimation(BaseAnimation animation)
		{
			lock (currentAnimationLock)
			{
				followupAnimation = animation;
			}
		}

		/// <summary>
		/// The slot is cleared only while the given instance is still current, so an animation that
		/// finishes after another has replaced it cannot wipe out the newer one. The follow-up slot
		/// is not touched.
		/// </summary>
		public static void ResetCurrentAnimation(BaseAnimation animation)
		{
			lock (currentAnimationLock)
			{
				if (currentAnimation != animation)
				{
					return;
				}
				currentAnimation = null;
			}
		}

		/// <summary>
		/// Because &amp;&amp; binds tighter than ||, playing is allowed when the current
		/// animation's CanPreempt accepts the new one, when the follow-up's does, or when both
		/// slots are empty. For example, with no current animation but a follow-up whose CanPreempt
		/// returns false, the call refuses, calls CantPlay on the new animation while still holding
		/// the lock, and returns false.
		/// </summary>
		public static bool CanPlay(BaseAnimation animation)
		{
			bool canPlay;
			lock (currentAnimationLock)
			{
				if (currentAnimation != null && currentAnimation.CanPreempt(animation) || followupAnimation != null && followupAnimation.CanPreempt(animation) || currentAnimation == null && followupAnimation == null)
				{
				    canPlay = true;
				}
				else
				{
					animation.CantPlay();
				    canPlay = false;
				}
			}

		    return canPlay;
		}
		
		/// <summary>
		/// Builds the idle animation around the TALK clip with 0 and 15 passed through;
		/// Main.OnPopupClosing builds the same idle animation to draw its first frame.
		/// </summary>
		public override IdleAnimation NewIdleAnimation()
		{
			var idleAnimation = new IdleAnimation(main.StateManager, this, SantaAnimations.TALK, 0, 15);
			return idleAnimation;
		}

		public override void OnEnter(int? action, State previousState)
		{

			// Read before base.OnEnter runs, so it tells whether this state had been entered
			// before this call; only the first entry runs Start here.
			var startup = !Entered;

			base.OnEnter(action, previousState);
			// Main reads this flag to choose between a new IntroState and this state when it
			// starts or resumes.
			main.MainStateEntered = true;
			main.SceneManager.OnMainStateEnter(previousState, action == SantaActions.RESUME);

			ResetAnalytics();

			if (startup)
			{
				Start();
			}


			// START and an initial RESUME are already handled by Start above, and a null action
			// has nothing to forward; anything else is replayed as a normal action in this state.
			if (action == null || action == SantaActions.START || action == SantaActions.RESUME && previousState == null)
			{
				return;
			}

			main.StateManager.FireAction((int) action);
		}

		public override void OnExit(int? action, State newState)
		{
            base.OnExit(action, newState);
			main.SceneManager.OnMainStateExit(newState);
			
			main.HideFloater();
		}

		/// <summary>
		/// Every exception from _OnAction is caught here, including the ArgumentException for an
		/// unknown action, and the state stays as it is by returning this.
		/// </summary>
		public override State OnAction(int action)
		{
			try
			{
				return _OnAction(action);
			}
				// when actions come before entering main state, we get NRE
			catch (Exception)
			{
			}

			return this;
		}

		/// <summary>
		/// Violent actions are mapped first when the setting forbids violence, so for example
		/// SLAP_HEAD_LEFT (11) reaches the switch as POKE_LAUGH (13) and runs PokeLaugh. NONE,
		/// OPEN_INFO and OPEN_GRID are accepted and do nothing.
		/// </summary>
		public State _OnAction(int action)
		{
			if (!TalkingFriendsApplicationSettings.IsViolenceAllowed)
				action = SantaActions.ReplaceViolentAction(action);

			switch (action)
			{
				case SantaActions.START: Start(); break;
				case SantaActions.RESUME: Resume(); break;
				case SantaActions.IDLE: IdleAction(); break;
				case SantaActions.DEBUG: DebugAction(); break;
				case SantaActions.POKE_HEAD: PokeHead(); break;
				case SantaActions.SLAP_HEAD_LEFT: SlapHeadLeft(); break;
				case SantaActions.SLAP_HEAD_RIGHT: SlapHeadRight(); break;
				case SantaActions.POKE_LAUGH: PokeLaugh(); break;
				case SantaActions.BALLS: Balls(); break;
				case SantaActions.MILK: Milk(); break;
				case SantaActions.SNOWBALL: Snowball(); break;
				case SantaActions.PHOTOSHOOTING: Photoshooting(); break;
				case SantaActions.PHOTOSHOOTING_ASS: PhotoshootingAss(); break;
				case SantaActions.PRESENT:
					// Present returns null in every case, so this branch falls through and the
					// state stays the same.
					State state = Present();
					if (state != null) return state;
					break;
				case SantaActions.SNOWING: Snowing(); break;
				case SantaActions.NONE:
				case SantaActions.OPEN_INFO:
				case SantaActions.OPEN_GRID:
					break;
				default: throw new ArgumentException("Unhandled action on MainState " + action);
			}
			return this;
		}

		private void ResetAnalytics()
		{
		}

		private bool IsNewsReady()
		{
			return false;
		}


		private void DebugAction()
		{
		}

		/// <summary>
		/// Index 0 plays a blink and index 1 a yawn; index 2 has no case, so that draw plays no
		/// animation. The repeating beep check runs on every idle action, whatever was drawn.
		/// </summary>
		private void IdleAction()
		{
			// Get random idle anim
			switch (animationRandomizer.getWeightedRandomIndex())
			{
				case 1:
					new YawnAnimation().PlayAnimation();
					break;
				case 0:
					new BlinkAnimation().PlayAnimation();
					break;
			}

			SuperstarsSoundGenerator.Instance.PlayRepeatingSoundIfTimedOut(SuperstarsSoundGenerator.ALL_DOLLS_DOMINANT_BEEP_ID);
		}

		private void PokeHead()
		{
			var animation = new PokeHeadAnimation();
			animation.PlayAnimation();
		}

		private void SlapHeadLeft()
		{
			var animation = new HeadSlapLeftAnimation();
			animation.PlayAnimation();
		}

		private void SlapHeadRight()
		{
			var animation = new HeadSlapRightAnimation();
			animation.PlayAnimation();
		}

		/// <summary>
		/// The first poke creates the animation; each later poke replaces the field with the
		/// previous instance's GetAnimation result, cast back to the same type, and plays that.
		/// Balls, Milk, Snowball and Present follow the same pattern.
		/// </summary>
		private void PokeLaugh()
		{
			if (PokeLaughAnimation == null)
			{
				PokeLaughAnimation = new PokeLaughAnimation();
			}
			else
			{
				PokeLaughAnimation = (PokeLaughAnimation) PokeLaughAnimation.GetAnimation();
			}
			
			PokeLaughAnimation.PlayAnimation();
		}

		private void Balls()
		{
			if (PokeBallsAnimation == null)
			{
				PokeBallsAnimation = new PokeBallsAnimation(true);
			}
			else
			{
				PokeBallsAnimation = (PokeBallsAnimation)PokeBallsAnimation.GetAnimation();
			}

			PokeBallsAnimation.PlayAnimation();
		}

		private void Milk()
		{
			if (MilkAndCookiesAnimation == null)
			{
				MilkAndCookiesAnimation = new MilkAndCookiesAnimation();
			}
			else
			{
				MilkAndCookiesAnimation = (MilkAndCookiesAnimation)MilkAndCookiesAnimation.GetAnimation();
			}

			MilkAndCookiesAnimation.PlayAnimation();
		}

		private void Snowball()
		{
			if (SnowballAnimation == null)
			{
				// The first snowball is stored as a hit animation in the base-typed field, so
				// later GetAnimation results only need to be some SnowballAnimation.
				SnowballAnimation = new SnowballHitAnimation();
			}
			else
			{
				SnowballAnimation = (SnowballAnimation) SnowballAnimation.GetAnimation();
			}
			SnowballAnimation.PlayAnimation();
		}

		private void Photoshooting()
		{
			var animation = new PhotoshootingAnimation();
			animation.PlayAnimation();
		}

		private void PhotoshootingAss()
		{
			var animation = new PhotoshootingAssAnimation();
			animation.PlayAnimation();
		}

		private State Present()
		{
			if (PresentAnimation == null)
			{
				// Angry or friendly is decided only when the field is first filled; after that the
				// next instance comes from GetAnimation, whatever the counter says by then.
				PresentAnimation = PunchCounter.Instance.IsSantaAngry ? new KickGiftAnimation() : new PresentAnimation();
			}
			else
			{
				PresentAnimation = (PresentBaseAnimation)PresentAnimation.GetAnimation();
			}
			PresentAnimation.PlayAnimation();

			return null;
		}

		private void Snowing()
		{
			// Snow starts only when neither the current nor the follow-up slot holds an animation,
			// so it never interrupts another animation or queues behind one.
			if (currentAnimation != null || followupAnimation != null) return;

			var animation = new SnowingAnimation();
			animation.PlayAnimation();
		}
		
		private void Start()
		{
            // Removing the handler before adding it keeps at most one subscription when Start or
            // Resume runs more than once, since removing a handler that is not attached does
            // nothing.
            Engine.Instance.FrameRendered -= OnNextFrameRendered;
            Engine.Instance.FrameRendered += OnNextFrameRendered;
			Engine.Instance.Start();

			NewIdleAnimation().PlayAnimation();
		}

		/// <summary>
		/// Same steps as Start; OnEnter calls Start only on the first entry, while a RESUME action
		/// handled in this state comes here.
		/// </summary>
		private void Resume()
		{
            Engine.Instance.FrameRendered -= OnNextFrameRendered;
            Engine.Instance.FrameRendered += OnNextFrameRendered;
			Engine.Instance.Start();

			NewIdleAnimation().PlayAnimation();
		}

        private void OnNextFrameRendered(object sender, AnimationElement e)
        {
            // The handler detaches itself first, so it runs once per Start or Resume, on the first
            // rendered frame after it.
            Engine.Instance.FrameRendered -= OnNextFrameRendered;
            // The body runs on the main thread because it shows dialogs and navigates pages.
            CommonUtils.RunOnMainThreadAsync(new Action(async () =>
            {
                // Startup path: the game screen is left while the listener is set up, the age gate
                // is asked and popups are shown, and entered again afterwards. It returns before
                // the scene reset below, which therefore first runs on a later Start or Resume.
                if (startupPhase)
                {
                    AppManager.LeaveGameScreen("MainStatePopups");

                    await Engine.Instance.InitializeListenerAsync("ms-appx:///Assets/Santa_App_Listen200x200.png");

                    var ageGateResult = await AgeGateControl.AcquireUserAgeAsync(true);
                    if (ageGateResult == AgeGateResult.DENIED)
                    {
                        // A denied age gate goes back through every page but one and then goes
                        // back once more from that last page.
                        NavigationManager.GoBackNPages(NavigationManager.PageStack.Count - 1);
                        NavigationManager.GoBack();
                    }

                    showPopups = UIUtils.CanShowStartupPopups(false, true);
                    if (showPopups)
                    {
                        await UIUtils.ShowStartupPopupsAsync(false, true, true);
                    }

                    startupPhase = false;

                    AppManager.EnterGameScreen("MainStatePopups");
                    return;
                }
                else if (!showPopups && AppManager.IsNewsReady)
                {
                    // News is shown only when startup popups were not just shown, and the flag is
                    // cleared right after, so news is skipped at most once. For example, startup
                    // shows popups, the next Resume skips news, and the one after that may show
                    // it.
                    await AppManager.ShowNewsAsync();
                }

                showPopups = false;

                // Both scenes have PreventEnter cleared before their OnEnter calls, and the base
                // scene is entered before the main scene.
                Main.Instance.SceneManager.BaseScene.PreventEnter = false;
                Main.Instance.SceneManager.MainScene.PreventEnter = false;

                Main.Instance.SceneManager.BaseScene.OnEnter();
                Main.Instance.SceneManager.MainScene.OnEnter();

                AppManager.ShowAppUpdateDialog();
            }));
		}
	}
}

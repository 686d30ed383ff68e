/*
 * Owns the single touch zone manager and both game scenes, and drives the scenes from the main
 * state's enter and exit callbacks. Entry initialises BaseScene once and enters it before
 * MainScene; exit leaves them in the reverse order.
 */
using Windows.UI.Xaml;
using Renrebex.Core.Gamelogic;
using Renrebex.Core.TouchZones;

namespace Renrebex.GameClient.Scenes
{
    public class SceneManager
    {
        private readonly TouchZoneManager touchZoneManager;
        private readonly BaseScene baseScene;
        private readonly MainScene mainScene;
        private bool init;

        public SceneManager(Main main, FrameworkElement sceneElement)
        {
            touchZoneManager = new TouchZoneManager(main.StateManager, sceneElement);
            // Must follow the manager's creation, because BaseScene's constructor reads it through
            // the TouchZoneManager property.
            baseScene = new BaseScene(main, this);
            mainScene = new MainScene(main, touchZoneManager);
        }

        public TouchZoneManager TouchZoneManager
        {
            get { return touchZoneManager; }
        }

        public BaseScene BaseScene
        {
            get { return baseScene; }
        }

        public MainScene MainScene
        {
            get { return mainScene; }
        }

        private void Init()
        {
            baseScene.Init();
            init = true;
        }

        public void OnMainStateEnter(State prevState, bool onResume)
        {
            if (!init)
                Init();

            if (!baseScene.Entered)
                baseScene.OnEnter();

            if (!mainScene.Entered)
                mainScene.OnEnter();
        }

        /// <summary>
        /// Enters only the base scene and skips Init here; BaseScene.OnEnter runs its own Init if
        /// needed.
        /// </summary>
        public void onMainStateEnteringContinue()
        {
            if (!baseScene.Entered)
                baseScene.OnEnter();
        }

        public void OnMainStateExit(State newState)
        {
            mainScene.OnExit();
            baseScene.OnExit();
        }
    }
}

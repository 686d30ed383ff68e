/*
 * Runs the intro. Entering fires START, and OnAction routes START to Start, which sets
 * PreventEnter on the base and main scenes, fires IDLE and plays an IntroAnimation. That
 * animation's Finished event switches the state manager to MainState. While in this state there is
 * no idle animation and no listening, and the listen, talk and speech members are all null.
 */
namespace Renrebex.GameClient.GameLogic
{
    using Core.Gamelogic;
    using Animations;
    using Core.Animations;

    public class IntroState : State
    {
        #region methods

        public override void OnEnter(int? action, State previousState)
        {
            base.OnEnter(action, previousState);

            // fire start action
            Main.Instance.StateManager.FireAction(SantaActions.START);
        }

        public override void OnExit(int? action, State newState)
        {
            base.OnExit(action, newState);
        }

        /// <summary>
        /// SantaActions.START, fired from OnEnter, starts the intro; other actions leave the state as is.
        /// </summary>
        public override State OnAction(int action)
        {
            switch (action)
            {
                case SantaActions.START:
                    Start();
                    break;
            }

            // Returning this keeps IntroState current; the move to MainState comes only from the
            // animation's Finished handler.
            return this;
        }

        #endregion

        #region private methods

        private void Start()
        {
            Main.Instance.SceneManager.BaseScene.PreventEnter = true;
            Main.Instance.SceneManager.MainScene.PreventEnter = true;
            Main.Instance.StateManager.FireAction(SantaActions.IDLE);

            IntroAnimation introAnimation = new IntroAnimation();
            // The handler is attached before PlayAnimation, so it is in place for the whole run.
            introAnimation.Finished += (s, e) =>
                {
                    Main.Instance.StateManager.ChangeState(Main.Instance.MainState);
                };
            introAnimation.PlayAnimation();
        }

        #endregion

        public override IdleAnimation NewIdleAnimation()
        {
            return null;
        }

        public override bool ShouldListen
        {
            get
            {
                return false;
            }
        }

        public override TalkingFriends.Animations.IListenAnimationFactory ListenAnimationFactory
        {
            get
            {
                return null;
            }
        }

        public override TalkingFriends.Animations.ITalkAnimationFactory TalkAnimationFactory
        {
            get
            {
                return null;
            }
        }

        public override TalkingFriends.Animations.ISpeechAnimation SpeechAnimation
        {
            get
            {
                return null;
            }
        }        
    }
}

using Renrebex.Core.Animations;
using Renrebex.Core.Gamelogic;
using Renrebex.GameClient.Scenes;
using Renrebex.TalkingFriends.Animations;
using CoreActions = Renrebex.Core.Gamelogic.Actions;

#if WINDOWS_PHONE_APP
using Windows.Storage;
#endif

namespace Renrebex.GameClient.GameLogic
{
	public class PhotoState : State
	{
		private PhotoScene scene;

		public PhotoState(PhotoScene scene)
		{
			this.scene = scene;
		}

		public override void OnEnter(int? action, State previousState)
		{
			base.OnEnter(action, previousState);

			scene.OnEnter();

			Main.Instance.StateManager.FireAction(CoreActions.START);

		}

		public override void OnExit(int? action, State newState)
		{
			base.OnExit(action, newState);

			scene.OnExit();
		}

		public override State OnAction(int action)
		{
			switch (action)
			{
        case CoreActions.START:
          Start();
				  break;
				case CoreActions.STOP:
				  End();
			    return Main.Instance.MainState;
			}

			return this;
		}

    private void Start()
    {
    }

    private void End()
    {
    }

		// This state doesn't really need an animation for IDLE state.
		public override IdleAnimation NewIdleAnimation()
		{
			return null;
		}

		// This state doesn't really need an animation for LISTEN state.
		public override bool ShouldListen
		{
			get
			{
				return false;
			}
		}

    public override IListenAnimationFactory ListenAnimationFactory
    {
      get { return null; }
    }

    public override ITalkAnimationFactory TalkAnimationFactory
    {
      get { return null; }
    }

    public override ISpeechAnimation SpeechAnimation
    {
      get { return null; }
    }

	}
}

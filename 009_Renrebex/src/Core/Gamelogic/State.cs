using System;
using Renrebex.TalkingFriends.Animations;

namespace Renrebex.Core.Gamelogic {

    public abstract class State {

        //Should we listen to the user.
        public abstract Boolean ShouldListen { get; }

        public Boolean Entered {
            get { return entered; }
        }

        protected Boolean entered;

        /// <summary>
        /// Overrides must call base so Entered becomes true; StateManager.Stop does nothing for a
        /// state that never entered.
        /// </summary>
        public virtual void OnEnter(int? action, State previousState) {
            entered = true;
        }

        /// <summary>
        /// Return this to stay put, another state to switch, never null: StateManager.FireAction
        /// throws on null.
        /// </summary>
        public abstract State OnAction(int actionId);

        /// <summary>
        /// Overrides must call base so Entered is cleared; action and newState are null when called
        /// from StateManager.Stop.
        /// </summary>
        public virtual void OnExit(int? action, State newState) {
            entered = false;
        }

        //Animation for listen-state
        public abstract IListenAnimationFactory ListenAnimationFactory { get; }

        //Animation for talk-state
        public abstract ITalkAnimationFactory TalkAnimationFactory { get; }

        //Fake talking by animation mouth.
        public abstract ISpeechAnimation SpeechAnimation { get; }

        //Create new idle state animation
        public abstract Core.Animations.IdleAnimation NewIdleAnimation();
    }

}

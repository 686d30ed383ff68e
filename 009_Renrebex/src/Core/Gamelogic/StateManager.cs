/*
 * Holds the active State of a state machine and moves between states as actions arrive. Start
 * enters the current state and then fires its first action. FireAction asks the current state
 * which state an action leads to, and calls ChangeState when the answer differs. ChangeState calls
 * OnExit on the old state, then OnEnter on the new one, records the last entered state and raises
 * StateChanged. Stop exits without entering another state, and Reset forgets both states.
 */
using System;

namespace Renrebex.Core.Gamelogic {
    /// <summary>
    /// Class for controlling states.
    /// </summary>
    public class StateManager {


        //constructors

        /// <summary>
        /// Returns new state manager.
        /// </summary>
        public StateManager() {
        }


        /// <summary>
        /// Created lazily by Instance, but the public constructor still allows separate managers.
        /// </summary>
        private static StateManager stateManagerInstance = null;


        //fields

        private State currentState;

        private State lastActiveState;

        /// <summary>
        /// While true, FireAction drops every action without consulting the current state.
        /// </summary>
        private Boolean blocked;

        public event EventHandler StateChanged {
            add { stateChanged += value; }
            remove { stateChanged -= value; }
        }

        protected event EventHandler stateChanged;

        //public interface

        public static StateManager Instance {
            get {
                if (stateManagerInstance == null) {
                    stateManagerInstance = new StateManager();
                }

                return stateManagerInstance;
            }

        }

        public State CurrentState {
            get { return currentState; }

            set { this.currentState = value; }
        }

        public State LastActiveState {
            get { return lastActiveState; }

        }

        public Boolean Blocked {
            get { return blocked; }

            set { this.blocked = value; }
        }

        public void Reset() {
            lastActiveState = null;
            currentState = null;
        }

        /// <summary>
        /// CurrentState must already be set. It is entered with no previous state, and the same
        /// action is then fired through FireAction, so the state can switch away at once.
        /// </summary>
        public void Start(int action = Actions.START) {
            currentState.OnEnter(action, null);
            FireAction(action);
        }

        public void Stop() {
            if (currentState == null) {
                return;
            }

            // A state that was never entered is neither exited nor remembered as LastActiveState.
            if (currentState.Entered == false) {
                return;
            }

            currentState.OnExit(null, null);
            lastActiveState = currentState;
            currentState = null;
        }

        public void FireAction(int actionId) {
            State result;
            lock (this) {
                if (!blocked) {
                    result = currentState.OnAction(actionId);

                    // OnAction must return a state. Returning the current state means no
                    // transition, while null is treated as an unknown action.
                    if (result == null) {
                        throw new ArgumentException("Invalid action " +
                                actionId + " There is no state for specified action!");
                    }

                    if (result != currentState) {
                        ChangeState(actionId, result);
                    }
                }
            }
        }

        public void ChangeState(State newState) {
            ChangeState(Actions.NONE, newState);
        }

        public void ChangeState(int? action, State newState) {
            if (currentState != null) {
                // OnExit is called either way, but only a state that was entered becomes
                // LastActiveState.
                if (currentState.Entered) {
                    lastActiveState = currentState;
                }
                currentState.OnExit(action, newState);
            }

            State previousState = currentState;
            currentState = newState;

            if (currentState != null) {
                currentState.OnEnter(action, previousState);
            }

            // The event fires only when the reference changes. Changing to the same instance still
            // runs OnExit and OnEnter, but raises no event.
            if (currentState != previousState && stateChanged != null) {
                var handle = stateChanged;
                if (handle != null) handle(this, EventArgs.Empty);
            }
        }
    }
}

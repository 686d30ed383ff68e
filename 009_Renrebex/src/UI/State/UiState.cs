/*
 * Base of UI states; OnEnter and OnExit record the neighbouring state and switch the Entered flag,
 * and subclasses implement OnAction.
 */
using System;

using Renrebex.UI.State;

namespace Renrebex.UI.State {
	public abstract class UiState {
		public UiState PreviousState { get; protected set; }
		public UiState NewState { get; protected set; }

		public void OnEnter(UiState previousState) {
			PreviousState = previousState;
			// Entered is the flag that WardrobeUiState.OnEvent checks before handling balance
			// events.
			Entered = true;
		}
		
		public void OnExit(UiState newState) {
			NewState = newState;
			Entered = false;
		}

		public bool Entered { get; private set; }

		public abstract void OnAction(UiAction action, Object actionObject, UiState callerState);

		protected void ThrowOnUnknownAction(UiAction action, UiState callerState) {
		}

		protected void ThrowOnUnknownAction(UiAction action, UiState callerState, UiStateManager stateManager) {
		}

		public override String ToString() {
			// Returns the full type name, which is what the "Invalid caller state" assertion
			// messages show.
			return GetType().ToString();
		}
	}
}

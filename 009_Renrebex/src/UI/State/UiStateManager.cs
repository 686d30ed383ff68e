using System;

namespace Renrebex.UI.State {
	/// <summary>
	/// Holds the current UiState and delivers actions to it. Firing an action at another state
	/// exits the current one and enters the target first; the state that was current is passed to
	/// OnAction as the caller. A null target closes the machine.
	/// </summary>
	public class UiStateManager {
		private UiState currentState;

		/// <summary>
		/// The action the back button sends; while PreventBackAction is set it is dropped.
		/// </summary>
		public UiAction BackAction { get; set; }

		public bool PreventBackAction { get; set; }

		public UiState GetCurrentState() {
			return currentState;
		}

		public void FireAction(UiAction action, Object actionObject = null) {
			if (currentState == null) {
				return;
			}
			FireAction(currentState, action, actionObject);
		}

		public void FireAction(UiState targetState, UiAction action, Object actionObject = null) {
			if (PreventBackAction && action == BackAction) {
				return;
			}

			UiState callerState = currentState;
			if (targetState != callerState) {
				if (callerState != null) {
					callerState.OnExit(targetState);
				}
				currentState = targetState;
				if (targetState != null) {
					targetState.OnEnter(callerState);
				}
			}

			if (targetState != null) {
				targetState.OnAction(action, actionObject, callerState);
			}
		}
	}
}

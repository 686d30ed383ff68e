using System;

namespace Renrebex.UI.State {
	/// <summary>
	/// An action sent to a UiState through UiStateManager. Actions are compared by reference, so
	/// each kind of action is one shared instance.
	/// </summary>
	public class UiAction {
		private readonly String name;

		public UiAction(String name) {
			this.name = name;
		}

		public override String ToString() {
			return name;
		}
	}
}

/*
 * Carries an add-on together with the state it had before a change; both are fixed at
 * construction.
 */
namespace Renrebex.TalkingFriends.Addons {
	public class AddOnChangeEvent {

		public AddOnChangeEvent(AddOn addOn, AddOnState previousState) {
			this.AddOn = addOn;
			this.PreviousState = previousState;
		}

		public AddOn AddOn {
			get;
			private set;
		}
		public AddOnState PreviousState {
			get;
			private set;
		}
	}
}

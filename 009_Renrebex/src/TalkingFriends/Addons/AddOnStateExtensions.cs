/*
 * Groups AddOnState values into broad phases: bought, ready to install, installing, and ready for
 * use. Callers can then test a phase instead of listing each state.
 */
namespace Renrebex.TalkingFriends.Addons {

	public static class AddOnStateExtensions {

		/// <summary>
		/// Defined by exclusion: every state other than these three counts as bought, INSTALL_ERROR
		/// included.
		/// </summary>
		public static bool IsBought(this AddOnState state) {
			return (state != AddOnState.NOT_BOUGHT) &&
				(state != AddOnState.PENDING_PURCHASE) &&
				(state != AddOnState.PURCHASE_ERROR);
		}

		public static bool IsReadyToInstall(this AddOnState state) {
			return (state == AddOnState.BOUGHT_NOT_INSTALLED) ||
				(state == AddOnState.INSTALL_ERROR) ||
				(state == AddOnState.TO_UPDATE);
		}

		public static bool IsInstalling(this AddOnState state) {
			return (state == AddOnState.PENDING_INSTALL) ||
				(state == AddOnState.DOWNLOADING) ||
				(state == AddOnState.EXTRACTING);
		}

		public static bool IsReady(this AddOnState state) {
			return (state == AddOnState.READY) ||
				(state == AddOnState.ENABLED);
		}

	}
}

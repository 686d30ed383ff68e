using Renrebex.Core.Animations;
using Renrebex.Core.Sound;

namespace Renrebex.Core.Superstars
{
	public class SuperstarAnimation : AnimationBase
	{
		private static SuperstarAnimation superstarLastAnimation;
		protected bool stopAllPreviousUltrasonicBeeps = true;

		public override void OnEntry()
		{
			base.OnEntry();

			// Only a rerun of the same animation type stops tones from the previous run, and only
			// when the flag is still set.
			if (superstarLastAnimation != null && superstarLastAnimation.GetType() == GetType() && stopAllPreviousUltrasonicBeeps)
			{
				SuperstarsSoundGenerator.Instance.StopCurrentSound();
			}

			// Recorded after the check so the next entry compares against this run.
			superstarLastAnimation = this;
		}
	}
}

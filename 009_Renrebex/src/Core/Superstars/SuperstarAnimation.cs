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

			// While the flag is set, entering any animation stops the tone of the one before, so
			// the new animation's beep is not dropped behind it.
			if (superstarLastAnimation != null && stopAllPreviousUltrasonicBeeps)
			{
				SuperstarsSoundGenerator.Instance.StopCurrentSound();
			}

			// Recorded after the check, so the first entry of all finds nothing to stop.
			superstarLastAnimation = this;
		}
	}
}

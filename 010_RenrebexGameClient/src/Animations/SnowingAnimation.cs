/*
 * Snowing animation that starts at priority 30 and raises itself to 40 on its first cycle. It
 * plays sound 124 at cycle 0, returns a new instance whenever asked for a successor, and yields to
 * any animation that is not snowing.
 */
using Renrebex.Core.Animations;
using Renrebex.Core.Superstars;
using Renrebex.GameClient.Animations.Idle;

namespace Renrebex.GameClient.Animations
{
    public class SnowingAnimation : BaseAnimation
    {
        public SnowingAnimation()
        {            
            Priority = 30;

            killListener = true;
            AddImagesFromAnimation("snowing", -1, -1, false, true);
            SetSound("snowing3.wav", 0);
        }
		
		public override void OnPreCycle(int cycle)
		{
			base.OnPreCycle(cycle);

			if (cycle == 0) {
				SuperstarsSoundGenerator.Instance.PlaySound(124);
			}
		}

		public override void OnCycle(int cycle)
		{
			base.OnCycle(cycle);

            if (cycle == 0)
                Priority = 40;
		}
		
		public override BaseAnimation GetAnimation()
		{
			return new SnowingAnimation();
		}
		
		public override bool CanPreempt(BaseAnimation animation)
		{
            return !(animation is SnowingAnimation);
		}
    }
}

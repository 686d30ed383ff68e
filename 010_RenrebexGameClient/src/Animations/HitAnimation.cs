/*
 * Shared base for hit animations. Each entry counts one punch on the PunchCounter singleton and
 * takes a snapshot of the angry flag. When that flag is set, the last cycle hands over to a new
 * KickGiftAnimation stored on MainState.
 */
using Renrebex.GameClient.GameLogic;

namespace Renrebex.GameClient.Animations
{
    public abstract class HitAnimation : BaseAnimation
    {
        protected bool IsSantaAngry { get; private set; }

        public override void OnEntry()
        {
            base.OnEntry();

            PunchCounter.Instance.Increase();
            // The flag is captured once per run, so subclasses must call base.OnEntry before they
            // read IsSantaAngry.
            IsSantaAngry = PunchCounter.Instance.IsSantaAngry;
        }

        public override void OnCycle(int cycle)
        {
            base.OnCycle(cycle);

            if (cycle == LastFrame && IsSantaAngry)
            {
                KickGiftAnimation kickGiftAnimation = new KickGiftAnimation();
                Main.Instance.MainState.PresentAnimation = kickGiftAnimation;
                kickGiftAnimation.PlayAnimation();
            }
        }
    }
}

/*
 * Chains a snowball hit into either a repeating loop or a stand-up. SnowballAnimation lets only
 * another snowball cut in, and once finished it yields a new SnowballHitAnimation. The hit and
 * loop animations play their frames and sound and fire a sound-generator cue at cycle 1. They then
 * hand over on their own: to a new loop while PlaysRequested exceeds 1, or to a stand-up at the
 * last frame. Each hand-over stores the new animation in MainState.SnowballAnimation, registers it
 * with SetFollowupAnimation and then starts it, in that order.
 */
using Renrebex.Core.Animations;
using Renrebex.Core.Superstars;
using Renrebex.GameClient.GameLogic;

namespace Renrebex.GameClient.Animations.Idle
{
    public class SnowballAnimation : BaseAnimation
    {
        /// <summary>
        /// Only another SnowballAnimation may cut in, so a new throw restarts the sequence while
        /// any other animation has to wait.
        /// </summary>
        public override bool CanPreempt(BaseAnimation other)
        {
            if (other is SnowballAnimation)
                return true;

            return false;
        }

        /// <summary>
        /// The hit, loop and stand-up subclasses do not override this, so each of them also returns
        /// a new hit animation once finished and keeps returning itself until then.
        /// </summary>
        public override BaseAnimation GetAnimation()
        {
            if (HasFinished) {
                return new SnowballHitAnimation();
            }

            return this;
        }
    }


    public class StandUpAnimation : SnowballAnimation
    {
        public StandUpAnimation()
        {
            AddImagesFromAnimation("stand_up", -1, -1, false, true);
            SetSound("standUp.wav", 0);
        }

        /// <summary>
        /// A finished stand-up lets anything in; before that, only a new snowball can preempt it.
        /// </summary>
        public override bool CanPreempt(BaseAnimation other)
        {
            if (HasFinished)
                return true;

            return base.CanPreempt(other);
        }
    }


    public class SnowballHitAnimation : SnowballAnimation
    {
        public SnowballHitAnimation()
        {
            AddImagesFromAnimation("snowball_hit", -1, -1, false, true);
            AddLastImageFromAnimationNTimes("snowball_hit", 10);
            SetSound("snowballhit5.wav", 0);
        }

        public override void OnPreCycle(int cycle)
        {
            base.OnPreCycle(cycle);

            if (cycle == 1)
            {
                SuperstarsSoundGenerator.Instance.PlaySoundOR(new int[] {125, 1});
            }
        }

        public override void OnCycle(int cycle)
        {
            base.OnCycle(cycle);

            // From cycle 13 on, while more than one play is requested, the hit hands over to the
            // loop animation.
            if (cycle >= 13 && PlaysRequested > 1)
            {
                SnowballLoopAnimation ani = new SnowballLoopAnimation();
                Main.Instance.MainState.SnowballAnimation = ani;
                MainState.SetFollowupAnimation(ani);
                ani.PlayAnimation();
            }
            else if (cycle == this.LastFrame)
            {
                // With no further plays requested, the last frame hands over to the stand-up in
                // the same store, register, play order.
                StandUpAnimation ani = new StandUpAnimation();
                Main.Instance.MainState.SnowballAnimation = ani;
                MainState.SetFollowupAnimation(ani);
                ani.PlayAnimation();
            }
        }
    }

    public class SnowballLoopAnimation : SnowballAnimation
    {
        public SnowballLoopAnimation()
        {
            AddImagesFromAnimation("snowball_loop", -1, -1, false, true);
            AddLastImageFromAnimationNTimes("snowball_loop", 10);
            SetSound("snowballhitloop5.wav", 0);
        }

        public override void OnPreCycle(int cycle)
        {
            base.OnPreCycle(cycle);

            if (cycle == 1)
            {
                SuperstarsSoundGenerator.Instance.PlaySoundOR(new int[] {125, 1});
            }
        }

        public override void OnCycle(int cycle)
        {
            base.OnCycle(cycle);

            // The loop checks from cycle 9 instead of 13, so repeated requests chain one loop
            // after another.
            if (cycle >= 9 && PlaysRequested > 1)
            {
                SnowballLoopAnimation ani = new SnowballLoopAnimation();
                Main.Instance.MainState.SnowballAnimation = ani;
                MainState.SetFollowupAnimation(ani);
                ani.PlayAnimation();
            }
            else if (cycle == this.LastFrame)
            {
                StandUpAnimation ani = new StandUpAnimation();
                Main.Instance.MainState.SnowballAnimation = ani;
                MainState.SetFollowupAnimation(ani);
                ani.PlayAnimation();
            }
        }
    }
}

/*
 * Balls kick hit animation. The isFirst flag decides whether its frames start at 0 or 1 and which
 * sound argument is passed. Entry builds the frames after the base class has counted the hit, and
 * GetAnimation sets the flag of the next instance from whether this run has finished.
 */
namespace Renrebex.GameClient.Animations.Poke
{
    using Core.Superstars;

    public class PokeBallsAnimation : HitAnimation
    {
        private readonly bool isFirst;
        
        public PokeBallsAnimation(bool isFirst)
        {
            this.isFirst = isFirst;
        }

        public override void OnEntry()
        {
            base.OnEntry();

            int firstFrame = isFirst ? 0 : 1;
            
            AddImagesFromAnimation("balls_kick", firstFrame);

            if (IsSantaAngry)
            {
                AddImagesFromAnimationNTimes("balls_kick", LastFrame + firstFrame, 10);
            }

            // 1 - firstFrame gives 1 for a first play and 0 for a repeat.
            SetSound("balls_kick.wav", 1 - firstFrame);
        }

        public override void OnPreCycle(int cycle)
        {
            base.OnPreCycle(cycle);

            if (cycle == 0)
            {
                SuperstarsSoundGenerator.Instance.PlaySound(117);
            }
        }

        public override BaseAnimation GetAnimation()
        {
            if (HasFinished)
            {
                return new PokeBallsAnimation(true);
            }

            // A run that has not finished yields a follow-up that passes 1 as the starting frame.
            return new PokeBallsAnimation(false);
        }
    }
}

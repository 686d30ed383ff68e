/*
 * Laugh animation that clears the PunchCounter on entry. Through the static lastLaugh time it
 * plays a longer looping laugh when it starts within 5000 ms of the previous laugh.
 */
namespace Renrebex.GameClient.Animations.Poke
{
    using Core.Utils;
    using GameLogic;

    public class PokeLaughAnimation : BaseAnimation
    {
        private static long lastLaugh;

        public override void OnEntry()
        {
            base.OnEntry();

            PunchCounter.Instance.Reset();

            long currentTime = TimeUtils.CurrentMiliseconds();

            // For example, laughs at t and t+3000 ms give the long version the second time. A
            // laugh at t+9000 ms comes 6000 ms after the last one and plays the plain version.
            if (currentTime - lastLaugh < 5000)
            {
                AddImagesFromAnimation("poke_laugh", 0, 9);
                AddImagesFromAnimation("poke_laugh", 11, 14);
                AddImagesFromAnimation("poke_laugh", 11, 14);
                AddImagesFromAnimation("poke_laugh", 11, 14);
                AddImagesFromAnimation("poke_laugh", 10, 19);
                SetSound("laugh_loop.wav");
            }
            else
            {
                AddImagesFromAnimation("poke_laugh");
                SetSound("laugh1.wav");
            }
            
            // lastLaugh is updated on every entry, so a chain of laughs each less than 5000 ms
            // apart keeps using the long version.
            lastLaugh = currentTime;
        }

        /// <summary>
        /// Returns true once this animation has ended, false against another PokeLaughAnimation,
        /// and true against anything else.
        /// </summary>
        public override bool CanPreempt(BaseAnimation other)
        {
            if (Ended)
            {
                return true;
            }

            if (other is PokeLaughAnimation)
            {
                return false;
            }

            return true;
        }

        public override BaseAnimation GetAnimation()
        {
            return new PokeLaughAnimation();
        }
    }
}

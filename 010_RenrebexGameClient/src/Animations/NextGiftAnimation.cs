/*
 * Runs the gift-opening cycle. PresentAnimation plays the gift, becomes preemptible at cycle 18,
 * and at its last frame chains a NextGiftAnimation if MainState still holds it. NextGiftAnimation
 * picks its gift on entry and counts openings in a static counter. Once finished or past cycle 5,
 * it returns a new present, or a KickGiftAnimation when PunchCounter reports Santa angry.
 * CanPreempt in the gift classes can itself start or quit animations when a PokeLaughAnimation
 * arrives.
 */
using Renrebex.GameClient.GameLogic;
using Renrebex.GameClient.Animations.Idle;
using Renrebex.GameClient.Animations.Poke;
using Renrebex.Core.Animations;
using Renrebex.Core.Superstars;
using Renrebex.GameClient;
using Renrebex.Utils;

namespace Renrebex.GameClient.Animations
{
    /// <summary>
    /// NextGiftAnimation's preemption check tests for this type, so any of the three gift
    /// animations counts as a gift.
    /// </summary>
    public abstract class PresentBaseAnimation : BaseAnimation
    {
    }

    public class NextGiftAnimation : PresentBaseAnimation
    {
        /// <summary>
        /// Static, so one count is shared by every NextGiftAnimation until ResetNumberOfOpenedGifts
        /// sets it back to 0; it decides the first gift and the every-third-exit check.
        /// </summary>
        static int giftsOpened;

        /// <summary>
        /// Set at cycle 5; from then on other gift animations may preempt, and GetAnimation moves
        /// on even before the last frame.
        /// </summary>
        bool canPreempt;

        public NextGiftAnimation()
        {
        }

        public static void ResetNumberOfOpenedGifts()
        {
            giftsOpened = 0;
        }

        public override void OnEntry()
        {
            base.OnEntry();

            // Frames and sound are chosen on entry rather than in the constructor, so the gift is
            // picked when the animation starts. With the counter at 0 the gift is always jack;
            // later gifts come from PresentState.
            string giftName;
            string soundFile;
            if (giftsOpened == 0)
            {
                giftName = "jack";
                soundFile = "jack.wav";
            }
            else
            {
                giftName = PresentState.GetNextRandomGift();
                soundFile = "gift_opening.wav";
            }

            // Valuable gifts switch to the cash-register sound whether or not they were chosen at
            // random.
            if (giftName == "gold" || giftName == "diamond" || giftName == "dollar" || giftName == "ring")
            {
                soundFile = "cashregister.wav";
            }

            // Counted on entry, so OnExit sees a total that includes this gift. After a reset, the
            // third gift's exit sees 3 and runs the check, then the sixth, and so on.
            giftsOpened++;

            string name = "gift_" + giftName;
            AddImagesFromAnimation(name, -1, -1, false, true);
            AddLastImageFromAnimationNTimes(name, 40);
            SetSound(soundFile, 0);
        }

        public override void OnCycle(int cycle)
        {
            base.OnCycle(cycle);

            if (cycle == 5)
            {
                canPreempt = true;
            }
        }

        public override void OnExit()
        {
            base.OnExit();

            if (giftsOpened % 3 == 0)
            {
                CheckNewsletterOrPromoVideo();
            }
        }

        /// <summary>
        /// Checked in order: a finished gift lets anything in, and other gift animations get in
        /// only after cycle 5. Milk, snowball and both photoshoot animations get in always. A
        /// PokeLaughAnimation after cycle 5 makes this animation quit but still returns false.
        /// </summary>
        public override bool CanPreempt(BaseAnimation other)
        {
            if (HasFinished)
                return true;

            if (other is PresentBaseAnimation && canPreempt)
                return true;

            if (other is MilkAndCookiesAnimation)
                return true;

            if (other is SnowballAnimation)
                return true;

            if (other is PhotoshootingAnimation)
                return true;

            if (other is PhotoshootingAssAnimation)
                return true;

            if (other is PokeLaughAnimation && canPreempt)
            {
                Quit();
            }

            return false;
        }

        public override BaseAnimation GetAnimation()
        {
            // Returns a successor when finished or once canPreempt is set: a kick when Santa is
            // angry, a fresh present otherwise.
            if (HasFinished || canPreempt)
            {
                if (PunchCounter.Instance.IsSantaAngry)
                    return new KickGiftAnimation();

                return new PresentAnimation();
            }

            return this;
        }

        private void CheckNewsletterOrPromoVideo() {

        }
    }


    /// <summary>
    /// Used when PunchCounter reports Santa angry; its frames are the start of gift followed by
    /// gift_kick.
    /// </summary>
    public class KickGiftAnimation : PresentBaseAnimation
    {
        public KickGiftAnimation()
        {
        }

        public override void OnEntry()
        {
            base.OnEntry();

            AddImagesFromAnimation("gift", 0, 18, false, true);
            AddImagesFromAnimation("gift_kick", -1, -1, false, true);
            SetSound("giftKick3.wav", 0);
        }

        public override void OnExit()
        {
            base.OnExit();

            // The HoHoHo follow-up is registered only when PlayAnimation returns true.
            HoHoHoAnimation ani = new HoHoHoAnimation();
            if (ani.PlayAnimation())
            {
                MainState.SetFollowupAnimation(ani);
            }
        }

        public override void OnPreCycle(int cycle) {
            base.OnPreCycle(cycle);

            if (cycle == 35) {
                SuperstarsSoundGenerator.Instance.PlaySoundOR(new int[] {104, 119, 7});
            }
        }

        public override bool CanPreempt(BaseAnimation other)
        {
            return HasFinished;
        }

        public override BaseAnimation GetAnimation()
        {
            if (!HasFinished)
                return this;

            // The anger flag is checked again here, so an angry Santa kicks gift after gift until
            // the counter changes.
            if (PunchCounter.Instance.IsSantaAngry)
                return new KickGiftAnimation();

            return new PresentAnimation();
        }
    }


    public class PresentAnimation : PresentBaseAnimation
    {
        /// <summary>
        /// Set at cycle 18; before that, CanPreempt refuses everything unless finished, and
        /// GetAnimation keeps returning this.
        /// </summary>
        private bool canPreempt;

        public PresentAnimation()
        {
            AddImagesFromAnimation("gift", -1, -1, false, true);
            AddImagesFromAnimationNTimes("gift", 25, 15);
            SetSound("giftOpen.wav", 5);
        }
        
        public override void OnPreCycle(int cycle)
        {
            base.OnPreCycle(cycle);

            if (cycle == 25)
            {
                // A nonzero RandomIndex(5) picks the first sound set, zero the second.
                if (Util.RandomIndex(5) > 0)
                {
                	SuperstarsSoundGenerator.Instance.PlaySoundOR(new int[] {19, 120, 121, 5});
                }
                else
                {
                	SuperstarsSoundGenerator.Instance.PlaySoundOR(new int[] {57, 7, 123});
                }
            }
        }

        public override void OnCycle(int cycle)
        {
            base.OnCycle(cycle);

            if (cycle == 18)
            {
                canPreempt = true;
            }
            else if (cycle == LastFrame && Main.Instance.MainState.PresentAnimation == this)
            {
                // Only the present still held in MainState.PresentAnimation chains the next gift,
                // so a replaced present does not start a second one.
                NextGiftAnimation ani = new NextGiftAnimation();
                Main.Instance.MainState.PresentAnimation = ani;
                MainState.SetFollowupAnimation(ani);
                ani.PlayAnimation();
            }
        }

        public override bool CanPreempt(BaseAnimation other)
        {
            if (HasFinished)
                return true;

            if (!canPreempt)
                return false;

            if (other is PresentAnimation)
                return false;

            if (other is NextGiftAnimation)
                return true;

            if (other is MilkAndCookiesAnimation)
                return true;

            if (other is SnowballAnimation)
                return true;

            if (other is PhotoshootingAnimation)
                return true;

            if (other is PhotoshootingAssAnimation)
                return true;

            // A poke laugh after cycle 18 starts the next gift directly, yet the laugh itself is
            // still refused.
            if (other is PokeLaughAnimation && canPreempt)
            {
                NextGiftAnimation ani = new NextGiftAnimation();
                Main.Instance.MainState.PresentAnimation = ani;
                MainState.SetFollowupAnimation(ani);
                ani.PlayAnimation();
            }

            return false;
        }

        public override BaseAnimation GetAnimation()
        {
            if (HasFinished)
            {
                if (PunchCounter.Instance.IsSantaAngry)
                    return new KickGiftAnimation();
                return new PresentAnimation();
            }

            // We have been preempted, just get another gift.
            if (canPreempt)
                return new NextGiftAnimation();

            return this;
        }
    }
}

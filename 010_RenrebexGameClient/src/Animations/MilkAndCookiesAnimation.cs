/*
 * Milk-and-cookies animation that picks one of two frame and sound variants when it is constructed
 * and resets the punch counter on entry. Once finished it hands back a freshly built instance, so
 * each repeat rolls the variant again.
 */
using Renrebex.Utils;
using Renrebex.GameClient.Animations.Poke;
using Renrebex.Core.Animations;
using Renrebex.GameClient.GameLogic;

namespace Renrebex.GameClient.Animations
{
    public class MilkAndCookiesAnimation : BaseAnimation
    {
        public MilkAndCookiesAnimation()
        {
            // The zero branch joins part of milk_long with milk_short and uses the second sound;
            // the other branch uses milk_long alone.
            if (Util.RandomIndex(2) == 0)
            {
                AddImagesFromAnimation("milk_long", 0, 18, false, true);
                AddImagesFromAnimation("milk_short", -1, -1, false, true);
                SetSound("milkAndCookiesTom2.wav", 0);
            }
            else
            {
                AddImagesFromAnimation("milk_long", -1, -1, false, true);
                SetSound("milkAndCookies.wav", 0);
            }
        }

        public override void OnEntry()
        {
            base.OnEntry();
            PunchCounter.Instance.ResetCounter();
        }

        public override bool CanPreempt(BaseAnimation other)
        {
            // A HitAnimation may interrupt at any time; everything else waits until this animation
            // has finished.
            if (other is HitAnimation)
                return true;

            if (HasFinished)
                return true;

            return false;
        }

        public override BaseAnimation GetAnimation()
        {
            if (HasFinished)
                return new MilkAndCookiesAnimation();

            return this;
        }
    }
}

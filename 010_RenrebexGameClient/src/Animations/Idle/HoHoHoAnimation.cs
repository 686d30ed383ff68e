/*
 * Idle laugh whose frames and sound are fixed when it is constructed.
 */
namespace Renrebex.GameClient.Animations.Idle
{   
    public class HoHoHoAnimation : BaseAnimation
    {       
        public HoHoHoAnimation()
        {
            AddImagesFromAnimation("hohoho");
            SetSound("hohoho5.wav");
        }

        /// <summary>
        /// Returns true only when other is a PresentAnimation or a KickGiftAnimation; any other
        /// instance, or null, gives false.
        /// </summary>
        public override bool CanPreempt(BaseAnimation other)
        {
            if (other is PresentAnimation || other is KickGiftAnimation)
            {
                return true;
            }
            return false;
        }

        public override BaseAnimation GetAnimation()
        {
            return new HoHoHoAnimation();
        }
    }
}

/*
 * Idle blink with priority 10 and killListener off. Its frames are loaded once in the constructor,
 * and GetAnimation returns a fresh instance.
 */
namespace Renrebex.GameClient.Animations.Idle
{   
    public class BlinkAnimation : BaseAnimation
    {       
        public BlinkAnimation()
        {
            Priority = 10;
            killListener = false;
            AddImagesFromAnimation("blink");
        }

        public override BaseAnimation GetAnimation()
        {
            return new BlinkAnimation();
        }
    }
}

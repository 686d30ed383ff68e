/*
 * A head slap variant that plays the "swipe_left" frames.
 */
namespace Renrebex.GameClient.Animations.HeadSlap
{
    public class HeadSlapLeftAnimation : HeadSlapAnimation
    {
        public HeadSlapLeftAnimation()
        {
            AnimationName = "swipe_left";
        }
    }
}

/*
 * A head slap variant that plays the "swipe_right" frames.
 */
namespace Renrebex.GameClient.Animations.HeadSlap
{
    public class HeadSlapRightAnimation : HeadSlapAnimation
    {
        public HeadSlapRightAnimation()
        {
            AnimationName = "swipe_right";
        }
    }
}

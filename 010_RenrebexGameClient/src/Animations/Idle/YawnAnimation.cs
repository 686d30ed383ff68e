/*
 * Idle animation that picks its frames and sound once, in the constructor, from a random index.
 */
namespace Renrebex.GameClient.Animations.Idle
{
    using Renrebex.Utils;

    public class YawnAnimation : BaseAnimation
    {
        public YawnAnimation()
        {
            Priority = 10;

            string animName;
            string soundName;

            // Index 0 selects the freezing frames and sound, and any other value selects the
            // hohoho ones. The choice is fixed per instance, so GetAnimation makes a new choice by
            // building a new one.
            int rand = Util.RandomIndex(2);

            if (rand == 0)
            {
                animName = "freezing";
                soundName = "freezing.wav";
            }
            else
            {
                animName = "hohoho";
                soundName = "hohoho5.wav";
            }

            AddImagesFromAnimation(animName);
            SetSound(soundName);
        }

        public override BaseAnimation GetAnimation()
        {
            return new YawnAnimation();
        }
    }
}

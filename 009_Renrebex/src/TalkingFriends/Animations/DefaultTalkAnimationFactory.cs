/*
 * Creates a new DefaultTalkAnimation around the same speech animation on each call. It passes no
 * buffer, so each new animation reads and clears the default listener's recorded speech when it is
 * created.
 */
using System;

namespace Renrebex.TalkingFriends.Animations
{
    public class DefaultTalkAnimationFactory : ITalkAnimationFactory
    {

        protected ISpeechAnimation speechAnimation;
        
        public DefaultTalkAnimationFactory(ISpeechAnimation speechAnimation)
        {
            if (speechAnimation == null) 
            {
                throw new Exception("speechAnimation must not be null");
            }
            this.speechAnimation = speechAnimation;
        }
        #region ITalkAnimationFactory implementation

        public ITalkAnimation NewTalkAnimation()
        {
            return new DefaultTalkAnimation(speechAnimation);
        }

        #endregion
    }
}

/*
 * Returns a new DefaultListenAnimation on each call. Every one shares the single non-null
 * ISpeechAnimation given to the constructor.
 */
using System;

namespace Renrebex.TalkingFriends.Animations {
	public class DefaultListenAnimationFactory : IListenAnimationFactory {
		protected ISpeechAnimation speechAnimation;

		public DefaultListenAnimationFactory(ISpeechAnimation speechAnimation) {
			if (speechAnimation == null) {
				throw new ArgumentException("speechAnimation must not be null");
			}
			this.speechAnimation = speechAnimation;
		}

		public IListenAnimation NewListenAnimation() {
			return new DefaultListenAnimation(speechAnimation);
		}
	}
}

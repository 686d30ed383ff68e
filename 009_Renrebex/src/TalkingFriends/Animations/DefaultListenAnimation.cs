/*
 * A listen animation that takes its frames and notifications from a required ISpeechAnimation. On
 * entry it loads the listen images between that animation's cycle bounds and calls
 * ListeningStarted. Each cycle adds the frame time to a counter and jumps back to frame 0, so the
 * cycle loops. On exit it subtracts the counted time from the recorder's video duration, then
 * calls ResetBoredom and ListeningFinished.
 */
using Renrebex.Core.Animations;
using Renrebex.Core.Sound;

namespace Renrebex.TalkingFriends.Animations {
	public class DefaultListenAnimation : AnimationBase, IListenAnimation {
		protected ISpeechAnimation speechAnimation;
		protected bool listening;
		protected Listener listener;
		protected int cycleBegin = -1;
		protected int cycleEnd = -1;
		int listenTime;

		public DefaultListenAnimation(ISpeechAnimation speechAnimation) {
			if (speechAnimation == null) {
				throw new System.ArgumentException("speechAnimation must not be null");
			}
			this.speechAnimation = speechAnimation;
			name = speechAnimation.ListenAnimationImage;
			Priority = 40;
			killListener = false;
			isRecordable = false;
		}

		public ISpeechAnimation SpeechAnimation {
			get { return speechAnimation; }
		}

		public Listener AnimationListener {
			get { return listener; }
			set { listener = value; }
		}

		public override void OnEntry() {
			base.OnEntry();
			// Reset here so that OnExit subtracts only this listening session.
			listenTime = 0;
			listening = true;
			cycleBegin = SpeechAnimation.CycleBegin;
			cycleEnd = SpeechAnimation.CycleEnd;
			AddImagesFromAnimation(SpeechAnimation.ListenAnimationImage, cycleBegin, cycleEnd, false, false);
			SpeechAnimation.ListeningStarted();
		}

		public override void OnExit() {
			base.OnExit();
			Core.Recorder.Instance.VideoDuration -= listenTime;
			SpeechAnimation.ResetBoredom();
			SpeechAnimation.ListeningFinished();
		}

		public override void OnCycle(int cycle) {
			base.OnCycle(cycle);
			// Integer milliseconds per frame: 40 at 25 FPS, but 33 at 30 FPS, so 30 cycles add 990
			// rather than 1000.
			listenTime += 1000 / Core.Engine.Instance.GetFPS;
			JumpToFrame(0, false);
		}

		public void StopListening() {
		}

		public override void Quit() {
			base.Quit();
		}
	}
}

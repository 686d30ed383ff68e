/*
 * A minimal ISpeechAnimation. It names the "talk" and "listen" image sets and exposes cycle and
 * image index bounds, which stay 0 unless a subclass sets them. IsActive is set by
 * ListeningStarted and cleared by SpeechFinished, which also raises SpeechFinish. ProcessSpeech
 * always returns 0, and ResetBoredom does nothing.
 */
using System;

namespace Renrebex.TalkingFriends.Animations {
	public class DefaultSpeechAnimation : ISpeechAnimation {
		public const string DOT_JPG = ".jpg";
		public const string NUMBER_FORMAT = "_%04d";
		
		protected int cycleBegin;
		protected int cycleEnd;
		protected int firstImageIndex;
		protected int lastImageIndex;
		protected string talk = "talk";
		protected string listen = "listen";

		public DefaultSpeechAnimation() {
			IsActive = false;
		}

		public event EventHandler SpeechFinish;


		#region ISpeechAnimation members

		public bool IsActive { get; private set; }

		public int CycleBegin {
			get { return cycleBegin; }
		}

		public int CycleEnd {
			get { return cycleEnd; }
		}

		public int FirstImageIdx {
			get { return firstImageIndex; }
		}

		public int LastImageIdx {
			get { return lastImageIndex; }
		}

		public string SpeechAnimationImage {
			get { return talk; }
		}

		public string ListenAnimationImage {
			get { return listen; }
		}

		public void ListeningStarted() {
			IsActive = true;
		}

		public virtual void ListeningFinished() {
		}

		public virtual void SpeechStarted() {
		}

		public virtual void SpeechFinished() {
			IsActive = false;
			// Copying the handler to a local means an unsubscribe after the null check cannot lead
			// to a call on null.
			EventHandler handler = SpeechFinish;
			if (handler != null) {
				handler.Invoke(this, EventArgs.Empty);
			}
		}

		public void ResetBoredom() {
		}

		public int ProcessSpeech(short[] speech) {
			return 0;
		}
		#endregion
	}
}

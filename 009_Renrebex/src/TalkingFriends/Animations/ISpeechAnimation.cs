/*
 * Speech animation that exposes cycle and image index bounds and two image names, takes start and
 * finish notices for listening and for speech, resets boredom, and maps a short[] speech buffer to
 * an int.
 */
namespace Renrebex.TalkingFriends.Animations
{
    public interface ISpeechAnimation
    {
        int CycleBegin { get; }

        int CycleEnd { get; }

        int FirstImageIdx { get; }

        int LastImageIdx { get; }

        string ListenAnimationImage { get; }

        string SpeechAnimationImage { get; }

        void ListeningStarted();

        void ListeningFinished();

        void SpeechStarted();

        void SpeechFinished();

        void ResetBoredom();

        int ProcessSpeech(short[] speech);
    }
}

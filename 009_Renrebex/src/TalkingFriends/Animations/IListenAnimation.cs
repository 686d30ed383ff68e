/*
 * A listening animation that holds a Listener, can stop listening, can play and can quit.
 */
using Renrebex.Core.Sound;

namespace Renrebex.TalkingFriends.Animations
{
    public interface IListenAnimation
    {
        Listener AnimationListener { get; set; }

        void StopListening();

        bool PlayAnimation();

        void Quit();
    }
}

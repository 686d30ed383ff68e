/*
 * A talk animation that reports its last cycle, can play and can quit.
 */
namespace Renrebex.TalkingFriends.Animations
{
    public interface ITalkAnimation
    {
        int LastCycle { get; }

        bool PlayAnimation();

        void Quit();
    }
}

/*
 * Factory method that creates ITalkAnimation objects.
 */
namespace Renrebex.TalkingFriends.Animations
{
    public interface ITalkAnimationFactory
    {
        ITalkAnimation NewTalkAnimation();
    }
}

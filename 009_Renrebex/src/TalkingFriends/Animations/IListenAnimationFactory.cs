/*
 * Factory method that creates IListenAnimation objects.
 */
namespace Renrebex.TalkingFriends.Animations
{
    public interface IListenAnimationFactory
    {
        IListenAnimation NewListenAnimation();
    }
}

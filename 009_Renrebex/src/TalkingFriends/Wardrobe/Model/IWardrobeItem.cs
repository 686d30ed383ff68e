/*
 * Wardrobe item with an id, a title and an icon URL.
 */
namespace Renrebex.TalkingFriends.Wardrobe.Model
{
    public interface IWardrobeItem
    {
        string Id { get; }

        string Title { get; }

        string IconUrl { get; }

    }
}

/*
 * What a download is for: an add-on or a gift.
 */
namespace Renrebex.TalkingFriends.Addons
{
    public enum DownloadType
    {
        AddOn,

        Gift
    }
}

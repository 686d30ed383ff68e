/*
 * Looks up a StringCandidate for a localization key.
 */
namespace Renrebex.TalkingFriends.Localization
{
    public interface ILocalizationManager
    {
        StringCandidate GetLocalizedString(string key);
    }
}

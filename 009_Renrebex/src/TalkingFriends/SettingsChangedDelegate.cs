/*
 * Callback that names which SettingsProperty changed.
 */
namespace Renrebex.TalkingFriends
{
    public delegate void SettingsChangedDelegate(SettingsProperty property);
}

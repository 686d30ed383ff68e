/*
 * Install state of an add-on: not installed, installed, or installed with an update available.
 */
namespace Renrebex.TalkingFriends.Addons
{
    public enum AddonInfoState
    {
        NotInstalled,

        Installed,

        InstalledButUpdatable
    }
}

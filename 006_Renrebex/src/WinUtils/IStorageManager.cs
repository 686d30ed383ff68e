/*
 * Gives the app's install, local, roaming and temporary folders and its local and roaming settings
 * as platform-neutral interfaces.
 */
using Renrebex.WinUtils.Storage;

namespace Renrebex.WinUtils
{
    public interface IStorageManager
    {
        IFolder InstallFolder { get; }
        IFolder LocalFolder { get; }
        IFolder RoamingFolder { get; }
        IFolder TemporaryFolder { get; }
        ISettings LocalSettings { get; }
        ISettings RoamingSettings { get; }
    }
}

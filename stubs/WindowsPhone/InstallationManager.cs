// Stand-in for Windows.Phone.Management.Deployment.InstallationManager, the Windows Phone 8.1 list of
// the installed apps from this app's publisher, which the Windows 10 SDK projection does not hold.
// The only such package known here is the running app's own.
using System.Collections.Generic;
using Windows.ApplicationModel;

namespace Windows.Phone.Management.Deployment
{
    public static class InstallationManager
    {
        public static IEnumerable<Package> FindPackagesForCurrentPublisher()
        {
            return new List<Package> { Package.Current };
        }
    }
}

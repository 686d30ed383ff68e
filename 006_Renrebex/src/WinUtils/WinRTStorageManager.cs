/*
 * Implements IStorageManager on WinRT. The constructor captures the current ApplicationData and
 * Package once. Each property getter then wraps the matching WinRT folder or settings container in
 * a new Folder or WinRTSettings object. As a result, every read builds a fresh wrapper, and two
 * reads of the same property never return the same instance.
 */
using Renrebex.WinUtils.Storage;
using Windows.ApplicationModel;
using Windows.Storage;

namespace Renrebex.WinUtils
{
	class WinRTStorageManager : IStorageManager
	{
		private ApplicationData _applicationData;
		private Windows.ApplicationModel.Package _applicationPackage;

		public WinRTStorageManager()
		{
			_applicationData = ApplicationData.Current;
			_applicationPackage = Package.Current;
		}

		public IFolder InstallFolder
		{
			get
			{
				return new Folder(_applicationPackage.InstalledLocation);
			}
		}

		public IFolder LocalFolder
		{
			get
			{
				return new Folder(_applicationData.LocalFolder);
			}
		}

		public IFolder RoamingFolder
		{
			get
			{
				return new Folder(_applicationData.RoamingFolder);
			}
		}

		public IFolder TemporaryFolder
		{
			get
			{
				return new Folder(_applicationData.TemporaryFolder);
			}
		}

		public ISettings LocalSettings
		{
			get
			{
				return new WinRTSettings(_applicationData.LocalSettings);
			}
		}


		public ISettings RoamingSettings
		{
			get
			{
				return new WinRTSettings(_applicationData.RoamingSettings);
			}
		}
	}
}

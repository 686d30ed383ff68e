using System;

namespace Renrebex.WinUtils
{
    /// <summary>
    /// Device manager factory. Provides the platform-specific implementation of <see cref="IDeviceManager"/>.
    /// </summary>
    public static class DeviceManager
    {
        private static IDeviceManager CreateManager()
        {
            return new WinRTDeviceManager();
        }
     
        /// <summary>
        /// PublicationOnly lets racing threads each run CreateManager, but only the first stored
        /// result is kept and returned to all callers. An exception from the factory is not cached,
        /// so a later access retries creation.
        /// </summary>
        private static Lazy<IDeviceManager> deviceManager = new Lazy<IDeviceManager>(() => CreateManager(), System.Threading.LazyThreadSafetyMode.PublicationOnly);

        /// <summary>
        /// Gets the current platform-specific <see cref="IDeviceManager"/> instance. Note that even when a response is returned,
        /// the member variables of the returned device object may be null depending on the result.
        /// For example, when the API is not available or the device info could not be found.
        /// You should test for this members accordingly!</summary>
        /// <value>The current.</value>
        public static IDeviceManager Current
        {
            get
            {
                IDeviceManager instance = deviceManager.Value;
                // The null check guards any factory that yields no instance; callers get a clear
                // error instead of a null manager.
                if (instance == null)
                {
                    throw new Utils.NotImplementedInReferenceAssembly();
                }
                return instance;
            }
        }
    }
}

using System;

namespace Renrebex.WinUtils
{
    /// <summary>
    /// Storage manager factory. Provides the platform-specific implementation of <see cref="IStorageManager"/>.
    /// </summary>
    public static class StorageManager
    {
        private static IStorageManager CreateManager()
        {
            return new WinRTStorageManager();
        }

        /// <summary>
        /// Same policy as DeviceManager: the first stored result is kept, and a failed creation is
        /// retried on the next access.
        /// </summary>
        private static Lazy<IStorageManager> storageManager = new Lazy<IStorageManager>(() => CreateManager(), System.Threading.LazyThreadSafetyMode.PublicationOnly);

        /// <summary>
        /// Gets the current platform-specific <see cref="IStorageManager"/> instance. The setter
        /// is for the test project only: it puts another store in place of the platform one.
        /// </summary>
        public static IStorageManager Current
        {
            get
            {
                IStorageManager instance = storageManager.Value;
                if (instance == null)
                {
                    throw new Utils.NotImplementedInReferenceAssembly();
                }
                return instance;
            }
            internal set
            {
                storageManager = new Lazy<IStorageManager>(() => value);
            }
        }
    }
}

namespace Renrebex.WinUtils.Storage
{
    /// <summary>
    /// One value kept under a fixed key in the app's local settings. Each read and write goes to
    /// the store; while the key is absent, Value is the default given here.
    /// </summary>
    public class IsolatedStorageProperty<T>
    {
        private readonly string key;
        private readonly T defaultValue;

        public IsolatedStorageProperty(string key, T defaultValue)
        {
            this.key = key;
            this.defaultValue = defaultValue;
        }

        private static IProperty Values
        {
            get { return StorageManager.Current.LocalSettings.Values; }
        }

        public T Value
        {
            get
            {
                IProperty values = Values;
                if (!values.Contains(key))
                    return defaultValue;
                return (T)values[key];
            }
            set
            {
                Values[key] = value;
            }
        }

        public bool Exists
        {
            get { return Values.Contains(key); }
        }

        /// <summary>
        /// Removes the key, so Exists is false and Value is the default again.
        /// </summary>
        public void Clear()
        {
            Values.Remove(key);
        }
    }
}

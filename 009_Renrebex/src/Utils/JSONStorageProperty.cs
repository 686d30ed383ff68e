/*
 * Stores a value of any type in isolated storage as JSON text: the base property holds the string,
 * Value reads a cached deserialized copy, and each set updates the cache and reserializes it.
 */
using Newtonsoft.Json;

namespace Renrebex.Utils
{
    /// <summary>
    /// Saves object passed as argument to isolated storage
    /// </summary>
    /// <typeparam name="T">Type of object saved in storage</typeparam>
	public class JSONStorageProperty<T> : Renrebex.WinUtils.Storage.IsolatedStorageProperty<string>
	{
        private T deserializedValue;

        public JSONStorageProperty(string name, T defaultValue = default(T)): base(name, string.Empty)
        {
            // Empty or "null" text means nothing usable is stored, so the default goes through the
            // Value setter, which also writes it back as JSON.
            if(string.IsNullOrEmpty(base.Value) || base.Value == "null")
            {
                Value = defaultValue;
                return;
            }

            deserializedValue = JsonConvert.DeserializeObject<T>(base.Value);
        }

        public T Value
        {
            get
            {
                return deserializedValue;
            }

            set
            {
                deserializedValue = value;
                base.Value = JsonConvert.SerializeObject(deserializedValue);
            }
        }
	}
}

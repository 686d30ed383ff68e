using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Windows.Storage;

namespace Renrebex.Utils
{
    /// <summary>
    /// A JSONFileStorage is a JSON file serializer/deserialized for objects of type T.
    /// The file is open for read/write until the JSONFileStorage object is deleted.
    /// If later a new JSONFileStorage is opened on the same file, it will regain control over the
    /// last written commit state.
    /// Objects serialized are typed. Their type will be stored within the file for reloading.
    /// </summary>
    public class JSONFileStorage<T> : IList<T>
    {
        /// <summary>
        /// One stream, held open for the object's lifetime, serves both the initial read and every
        /// later write, so only this instance writes the file while it lives.
        /// </summary>
        private StreamWriter streamWriter;
        private Stream fileStream;
        private String filename;
        private List<T> items = new List<T>();
        // Use JSON type name handling
        private bool saveTypes = true;

        public JSONFileStorage(String filename)
        {
            this.filename = filename;
            OpenStream();
        }

        private void OpenStream()
        {
            // Get the path to the file
            String localFolderPath = Windows.Storage.ApplicationData.Current.LocalFolder.Path + "/";

            // Try and open or create it for writing
            try
            {
                // Opening for write is tried first so existing content is kept. If that throws,
                // the file is created.
                fileStream = FileUtils.OpenFileStreamForWrite(localFolderPath + filename);
            }
            catch (Exception)
            {
                fileStream = FileUtils.CreateFileStream(new Uri(localFolderPath + filename));
            }

            // Any read or parse failure is swallowed and the list starts empty, so a corrupt file
            // is overwritten on the next commit.
            try 
            {
                // Read the file to load any existing items
                StreamReader sr = new StreamReader(fileStream);

                // Read the entire contents of the file
                string content = sr.ReadToEnd();
                if (content != null)
                {
                    // Opt in to Type save and load.  We must write and load the actual database objects, so they can finally be restored to their original type!
                    JsonSerializerSettings settings = new JsonSerializerSettings();
                    // Auto writes a type name only where an object's runtime type differs from the
                    // declared one, so subclasses of T reload as themselves. Load and save use the
                    // same setting so these names round-trip.
                    if (saveTypes)
                    {
                        // Tell the JSonConvert to include the type name in the output where needed.
                        // Tell Json to read objects as their original type when it loads the save game file.
                        settings.TypeNameHandling = TypeNameHandling.Auto;
                    }

                    // Convert the JSON content back into a List of items.
                    items = JsonConvert.DeserializeObject< List<T> >(content, settings);
                }
            }
            catch (Exception)
            {
                // Can happen when we're reading the file for the first time
            }

            // Reached even when reading failed; only a missing stream is fatal.
            if (fileStream != null)
            {
                streamWriter = new StreamWriter(fileStream);
            }
            else
            {
                throw new Exception("Cannot create a JSONFileStorage for file:" + filename);
            }

            // Deserializing empty content can give null, so callers always get a non-null list.
            if (items == null)
            {
                items = new List<T>();
            }
        }

        /// <summary>This JSONFileStorage is a read-write container</summary>
        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>Retrieve the object at the given index</summary>
        public T this[int index]
        {
            get { return items[index]; }
            // Replacing an element commits at once, but changing a stored object in place is only
            // saved at the next commit.
            set { items[index] = value; CommitChanges(); }
        }

        /// <summary>Gets the number of objects in the JSONFileStorage</summary>
        public int Count
        {
            get { return items.Count; }
        }

        public void IndexOf(T item)
        {
            items.IndexOf(item);
        }

        /// <summary>Inserts an object into the JSONFileStorage at the specified index</summary>
        public void Insert(int index, T item)
        {
            Insert(index, item, true);
        }

        /// <summary>
        /// With commit false the change stays in memory until a later CommitChanges call.
        /// </summary>
        public void Insert(int index, T item, bool commit)
        {
            items.Insert(index, item);
            if (commit)
            {
                CommitChanges();
            }
        }

        /// <summary>Removes an object from the JSONFileStorage and commits the changes.</summary>
        public bool Remove(T item)
        {
            return Remove(item, true);
        }

        /// <summary>Removes an object from the JSONFileStorage. If flag set, will commit changes.</summary>
        public bool Remove(T item, bool commit)
        {
            bool result = items.Remove(item);
            // Nothing is written when the item was not found.
            if (commit && result == true)
            {
                CommitChanges();
            }
            return result;
        }

        /// <summary>Adds an object to the JSONFileStorage end and commits the changes.</summary>
        public void Add(T item)
        {
            Add(item, true);
        }

        /// <summary>Adds an object to the JSONFileStorage end and commits the changes if commit flag set.</summary>
        public void Add(T item, bool commit)
        {
            items.Add(item);
            if (commit)
            {
                CommitChanges();
            }
        }

        int IList<T>.IndexOf(T item)
        {
            return items.IndexOf(item);
        }

        /// <summary>Removes the object at the specified index and commits changes.</summary>
        public void RemoveAt(int index)
        {
            RemoveAt(index, true);
        }

        /// <summary>Removes the object at the specified index. If flag set, will commit changes.</summary>
        public void RemoveAt(int index, bool commit)
        {
            items.RemoveAt(index);
            if (commit)
            {
                CommitChanges();
            }
        }
    
        /// <summary>Determines whether an item is in the JSONFileStorage.</summary>
        public bool Contains(T item)
        {
            return items.Contains(item);
        }

        /// <summary>Copies each object of the JSONFileStorage to an specified array.</summary>
        public void CopyTo(T[] array, int arrayIndex)
        {
            items.CopyTo(array, arrayIndex);
        }

        /// <summary>Removes all objects from the JSONFileStorage. Will Commit Changes.</summary>
        public void Clear()
        {
            Clear(true);
        }

        /// <summary>Removes all objects from the JSONFileStorage. If flag set, will commit changes.</summary>
        public void Clear(bool commitChanges)
        {
            items.Clear();
            if (commitChanges)
            {
                CommitChanges();
            }
        }

        /// <summary>Gets an enumerator for the objects in the JSONFileStorage.</summary>
        public IEnumerator<T> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        /// <summary>Save any changes to the objects in the JSONFileStorage that have not yet been committed.</summary>
        public void CommitChanges()
        {
            // Opt in to Type save and load.  We must write and load the actual database objects, so they can finally be restored to their original type!
            JsonSerializerSettings settings = new JsonSerializerSettings();
            if ( saveTypes )
            {
                // Tell the JSonConvert to include the type name in the output where needed.
                // Tell Json to read objects as their original type when it loads the save game file.
                settings.TypeNameHandling = TypeNameHandling.Auto;
            }

            // Convert the objects in the data list to a JSON string format
            string jsonContent = JsonConvert.SerializeObject(items, settings);

            // and save the database items to file
            fileStream.SetLength(0);
            // Truncating before rewinding means shorter JSON leaves no stale bytes from the
            // previous save. Each commit rewrites the whole list.
            fileStream.Seek(0, SeekOrigin.Begin);
            streamWriter.Write(jsonContent);
            // The writer buffers, so without Flush the new content may not reach the file.
            streamWriter.Flush();
        }

        System.Collections.IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }
}

using System.Collections.Generic;
using SQLite;

namespace Renrebex.WinUtils.Database.Dao
{
    /// <summary>
    /// Row access for one table type T with primary key type K, on the connection of a
    /// DatabaseSupport.
    /// </summary>
    public class DaoSupport<T, K> where T : new()
    {
        public int Insert(SQLiteConnection db, T item)
        {
            return db.Insert(item);
        }

        public int Count(SQLiteConnection db)
        {
            return db.Table<T>().Count();
        }

        /// <summary>
        /// All rows of the table.
        /// </summary>
        public List<T> FindAll(SQLiteConnection db)
        {
            return db.Table<T>().ToList();
        }

        public int Delete(SQLiteConnection db, K id)
        {
            return db.Delete<T>(id);
        }
    }
}

using System.Globalization;
using SQLite;

namespace Renrebex.WinUtils.Database
{
    /// <summary>
    /// A versioned SQLite database file. The connection opens on first use; a new file gets
    /// OnCreate, a file written by an older version gets OnUpgrade, each inside one transaction,
    /// and the file then records the version (SQLite's user_version).
    /// </summary>
    public abstract class DatabaseSupport
    {
        private readonly object connectionLock = new object();
        private readonly int version;
        private SQLiteConnection connection;

        protected DatabaseSupport(string path, int version)
        {
            DatabasePath = path;
            this.version = version;
        }

        public string DatabasePath { get; private set; }

        public abstract void OnCreate(SQLiteConnection db);

        public abstract void OnUpgrade(SQLiteConnection db, int oldVersion, int newVersion);

        /// <summary>
        /// The open connection, created and brought to this version on the first call.
        /// </summary>
        public SQLiteConnection GetConnection()
        {
            lock (connectionLock)
            {
                if (connection == null)
                {
                    var db = new SQLiteConnection(DatabasePath);
                    int oldVersion = db.ExecuteScalar<int>("PRAGMA user_version");
                    if (oldVersion != version)
                    {
                        db.RunInTransaction(() =>
                        {
                            if (oldVersion == 0)
                                OnCreate(db);
                            else
                                OnUpgrade(db, oldVersion, version);
                            // PRAGMA takes no bound parameters; the version is an int.
                            db.Execute("PRAGMA user_version = " + version.ToString(CultureInfo.InvariantCulture));
                        });
                    }
                    connection = db;
                }
                return connection;
            }
        }
    }
}

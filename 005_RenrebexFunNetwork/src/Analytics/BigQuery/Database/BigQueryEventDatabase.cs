/*
 * Owns the on-device SQLite file that holds queued analytics events, stored as bqevents.db in the
 * app's local folder. The base class is given the path and version 1. OnCreate makes the event
 * table, and the DAO is exposed for callers.
 */
using Renrebex.WinUtils;
using Renrebex.WinUtils.Database;
using Renrebex.WinUtils.Database.Dao;
using Renrebex.WinUtils.Log;
using Renrebex.WinUtils.Storage;
using SQLite;
using System;
using System.IO;
using System.Threading.Tasks;
using Debug = System.Diagnostics.Debug;

namespace Renrebex.FunNetwork.Analytics.BigQuery.Database
{
    public sealed class BigQueryEventDatabase : DatabaseSupport
    {

        private const string Tag = "BigQueryEventDatabase";

        private const string DbName = "bqevents";
        private const int DbVersion = 1;

        static string CreateDatabasePath()
        {
            return Path.Combine(StorageManager.Current.LocalFolder.Path, DbName + ".db");
        }

        /// <summary>
        /// Declared async void, so callers cannot await the deletion. Any failure is caught and
        /// logged rather than thrown.
        /// </summary>
        public static async void DeleteDatabase()
        {
            string path = CreateDatabasePath();

            try
            {
                IFile db = await StorageManager.Current.LocalFolder.GetFileAsync(path).ConfigureAwait(false);
                await db.DeleteAsync().ConfigureAwait(false);
            }
            catch (Exception e)
            {
                Logger.ErrorT(Tag, e, "Deleting database '{0}' failed", path);
            }
        }

        public DaoSupport<BigQueryEvent, int?> BigQueryEventDao { get; private set; }

        public BigQueryEventDatabase()
            : base(CreateDatabasePath(), DbVersion)
        {
            BigQueryEventDao = new DaoSupport<BigQueryEvent, int?>();
        }

        public override void OnCreate(SQLiteConnection db)
        {
            Logger.InfoT(Tag, "Creating database '{0}' version={1}", DatabasePath, DbVersion);
            db.CreateTable<BigQueryEvent>();
        }

        /// <summary>
        /// With version 1 as the only version, the upgrade step has no work.
        /// </summary>
        public override void OnUpgrade(SQLiteConnection db, int oldVersion, int newVersion)
        {
        }

    }

}

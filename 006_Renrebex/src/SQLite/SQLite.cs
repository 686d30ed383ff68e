/*
 * Option enums for a SQLite layer: flags for creating tables, the kind of change reported for a
 * table, and flags for opening a connection. The two Flags enums are combined with bitwise OR.
 */
using System;

namespace SQLite
{
    [Flags]
    public enum CreateFlags
    {
        None = 0x000,
        ImplicitPK = 0x001,
        ImplicitIndex = 0x002,
        /// <summary>
        /// Equals ImplicitPK | ImplicitIndex (0x001 | 0x002 = 0x003), so it turns on both implicit
        /// options at once.
        /// </summary>
        AllImplicit = 0x003,
        AutoIncPK = 0x004,
        FullTextSearch3 = 0x100,
        FullTextSearch4 = 0x200
    }

    public enum NotifyTableChangedAction
    {
        Insert,
        Update,
        Delete
    }

    [Flags]
    public enum SQLiteOpenFlags
    {
        ReadOnly = 0x00000001,
        ReadWrite = 0x00000002,
        Create = 0x00000004,
        NoMutex = 0x00008000,
        FullMutex = 0x00010000,
        SharedCache = 0x00020000,
        PrivateCache = 0x00040000,
        ProtectionComplete = 0x00100000,
        ProtectionCompleteUnlessOpen = 0x00200000,
        ProtectionCompleteUntilFirstUserAuthentication = 0x00300000,
        ProtectionNone = 0x00400000
    }
}

/*
 * Opens SQLite connections at a given path, creating the file if absent and using serialized
 * (full-mutex) threading; each call returns a new connection that the caller owns and must close.
 */
using MvvmCrossLib.DataBase;
using SQLite;

namespace MvvmCrossLib.Droid.DataBase
{
    public class SqLite : ISqLite
    {
        public SQLiteAsyncConnection GetAsyncConnection(string dbPath)
        {
            return new SQLiteAsyncConnection(dbPath, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create | SQLiteOpenFlags.FullMutex);
        }

        public SQLiteConnection GetConnection(string dbPath)
        {
            return new SQLiteConnection(dbPath, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create | SQLiteOpenFlags.FullMutex);
        }
    }
}

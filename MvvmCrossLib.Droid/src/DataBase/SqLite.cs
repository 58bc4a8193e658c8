using MvvmCrossLib.DataBase;
using SQLite;

namespace MvvmCrossLib.Droid.DataBase
{
    /// <summary>
    /// Both connections open read-write, create the file if it is absent, and use full mutex so one
    /// connection can be shared across threads.
    /// </summary>
    public class SqLite : ISqLite
    {
        public SQLiteAsyncConnection GetAsyncConnection(string dbPath)
        {
            var conn = new SQLiteAsyncConnection(dbPath, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create | SQLiteOpenFlags.FullMutex);
            return conn;
        }

        public SQLiteConnection GetConnection(string dbPath)
        {
            var conn = new SQLiteConnection(dbPath, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create | SQLiteOpenFlags.FullMutex);
            return conn;
        }
    }
}

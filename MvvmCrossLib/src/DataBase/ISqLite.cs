/*
 * Platform hook that hands out SQLite connections, async or blocking, for a database path.
 */
using SQLite;

namespace MvvmCrossLib.DataBase
{
    public interface ISqLite
    {
        SQLiteAsyncConnection GetAsyncConnection(string dbPath);

        SQLiteConnection GetConnection(string dbPath);
    }
}

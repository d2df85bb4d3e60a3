using SQLite;

namespace SolleRo.Interfaces
{
    public interface IDatabase
    {
        /// <summary>
        /// Get connection in database for use use from app.
        /// Create database: Helpers -> DatabaseHelper -> CreateTable<T>().
        /// Delete database: Helpers -> DatabaseHelper -> DropTable<T>().
        /// SQL querys: https://github.com/praeclarum/sqlite-net/wiki/SQLExamples
        /// </summary>
        SQLiteConnection GetConnection();
    }
}

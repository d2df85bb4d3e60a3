/*
 * Thin static wrapper over one SQLite connection from the platform IDatabase service, used to
 * create or drop the table for a model type.
 */
using SolleRo.Interfaces;
using SQLite;
using Xamarin.Forms;

namespace SolleRo.Helpers
{
    public static class DatabaseHelper
    {
        /// <summary>
        /// Resolved once, when the class is first used, so an IDatabase implementation must be
        /// registered before then. Every call shares this one connection.
        /// </summary>
        private static readonly SQLiteConnection _database =
            DependencyService.Get<IDatabase>().GetConnection();

        public static void CreateTable<T>()
        {
            _database.CreateTable<T>();
        }
        
        public static void DropTable<T>()
        {
            _database.DropTable<T>();
        }

        public static SQLiteConnection GetConnection()
        {
            return _database;
        }
    }
}

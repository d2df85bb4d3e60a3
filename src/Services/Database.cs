/*
 * Registers itself with DependencyService and, when constructed, opens one SQLite connection to
 * the GlobalSettings.DbName file in the personal folder; GetConnection returns that same
 * connection on every call.
 */
using System;
using System.IO;
using SolleRo.Interfaces;
using SolleRo.Services;
using SQLite;
using Xamarin.Forms;

[assembly: Dependency(typeof(Database))]
namespace SolleRo.Services
{
    public class Database : IDatabase
    {
        private readonly SQLiteConnection _connection = new SQLiteConnection(
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), GlobalSettings.DbName));

        public SQLiteConnection GetConnection()
        {
            return _connection;
        }
    }
}

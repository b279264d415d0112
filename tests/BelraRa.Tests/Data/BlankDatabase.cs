using System;
using System.Configuration;
using System.IO;
using Belrador.Common.Data.Connections;

namespace BelraRa.Tests.Data
{
    /// <summary>
    /// Fresh copies of the blank BelraRaSQL2019.db that ships with the program, in a folder of
    /// their own, with connection strings made from the configured one.
    /// </summary>
    internal sealed class BlankDatabase : IDisposable
    {
        internal BlankDatabase()
        {
            Directory.CreateDirectory(Folder);
        }

        internal string Folder { get; } = Path.Combine(Path.GetTempPath(), "belrara-data-" + Guid.NewGuid().ToString("N"));

        internal static string BlankFile => Path.Combine(AppContext.BaseDirectory, "BelraRaSQL2019.db");

        /// <summary>Copies the blank database to a new file and gives its connection string.</summary>
        internal string Copy(string name)
        {
            string path = Path.Combine(Folder, name);
            File.Copy(BlankFile, path);
            return ConnectionStringOf(path);
        }

        internal static string ConnectionStringOf(string path)
        {
            string configured = ConfigurationManager.ConnectionStrings["BelraRaSQL2019Entities"].ConnectionString;
            return ConnectionSupport.ChangeConnectionStringDatabaseFile(configured, path);
        }

        public void Dispose()
        {
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            Directory.Delete(Folder, true);
        }
    }
}

/*
 * Checks how connection strings are parsed and edited. The sample is an Entity Framework
 * connection string whose SQLite data source sits inside the quoted provider connection string.
 * The helpers must find that file path and its folder, and swap the file while leaving the rest
 * unchanged.
 */
using Belrador.Common.Data.Connections;
using Xunit;

namespace BelraRa.Tests.CommonData
{
    public class ConnectionSupportTests
    {
        private const string EntityConnectionString =
            "metadata=res://*/BelraRaSQL2019.csdl;provider=System.Data.SQLite.EF6;" +
            "provider connection string=\"data source=/data/belrara/BelraRaSQL2019.db;foreign keys=True\"";

        [Fact]
        public void ConnectionModelFindsTheDatabaseFileInsideAnEntityConnectionString()
        {
            var model = new ConnectionModel(EntityConnectionString);

            Assert.True(model.IsConnectionString);
            // A full connection string was given rather than a name, so no default connection
            // string name is set.
            Assert.Null(model.DefaultConnectionStringName);
            Assert.Equal("/data/belrara/BelraRaSQL2019.db", model.DatabaseFilePath);
            Assert.Equal("/data/belrara", model.DatabaseDirectory);
        }

        [Fact]
        public void ChangingTheDatabaseFileKeepsTheRestOfTheConnectionString()
        {
            string changed = ConnectionSupport.ChangeConnectionStringDatabaseFile(EntityConnectionString, "/export/day.db");

            Assert.Equal("/export/day.db", ConnectionSupport.GetDatabaseFilePath(changed));
            // Only the data source changes; the metadata and provider parts before it are kept
            // word for word.
            Assert.StartsWith("metadata=res://*/BelraRaSQL2019.csdl;provider=System.Data.SQLite.EF6;", changed);
        }

        [Fact]
        public void AConnectionStringWithoutDataSourceHasNoDatabaseFile()
        {
            // Without a data source the result is an empty string, not null.
            Assert.Equal(string.Empty, ConnectionSupport.GetDatabaseFilePath("metadata=res://*/x.csdl;provider=Other"));
        }
    }
}

/*
 * Resolves one constructor argument into connection details. The argument is either kept as a full
 * connection string or looked up as a named entry in the application configuration. From the
 * resulting string, ConnectionSupport derives the database file path and its directory. All values
 * are computed once in the constructor and exposed read-only.
 */
namespace Belrador.Common.Data.Connections
{
    public class ConnectionModel
    {
        public ConnectionModel(string nameOrConnectionString)
        {
            // Classification must run first, because it decides whether the argument is stored as
            // the string itself or resolved as a configuration name.
            IsConnectionString = GetIsNameOrConnectionString(nameOrConnectionString);

            if (IsConnectionString)
            {
                ConnectionString = nameOrConnectionString;
            }
            else
            {
                // Only set on this branch, so DefaultConnectionStringName stays null when a
                // connection string was passed.
                DefaultConnectionStringName = nameOrConnectionString;
                ConnectionString = GetDefaultConnectionString();
            }

            DatabaseFilePath = GetDatabaseFilePath();
            DatabaseDirectory = GetDatabaseDirectory();
        }

        public string ConnectionString { get; private set; }
        public string DatabaseFilePath { get; private set; }
        public string DatabaseDirectory { get; private set; }
        public string DefaultConnectionStringName { get; private set; }
        public bool IsConnectionString { get; private set; }

        private string GetDefaultConnectionString()
        {
            return ConnectionSupport.GetConnectionStringFromConnectionName(DefaultConnectionStringName);
        }

        private string GetDatabaseFilePath()
        {
            return ConnectionSupport.GetDatabaseFilePath(ConnectionString);
        }

        private string GetDatabaseDirectory()
        {
            return ConnectionSupport.GetDatabaseDirectory(ConnectionString);
        }

        private bool GetIsNameOrConnectionString(string nameOrConnectionString)
        {
            //Not sure of a better way to determine if this is a connection string or just a name
            if (nameOrConnectionString.ToLower().Replace(" ", string.Empty).StartsWith("metadata"))
            {
                return true;
            }

            return false;
        }
    }
}

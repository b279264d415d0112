/*
 * Static helpers that read connection strings from configuration and pull the data source file
 * path out of them, including one nested inside another value such as an Entity Framework provider
 * string.
 */
using System.Configuration;
using System.Data.Common;
using System.IO;

namespace Belrador.Common.Data.Connections
{
    public static class ConnectionSupport
    {
        public static string GetConnectionStringFromConnectionName(string connectionStringName)
        {
            var connectionString = ConfigurationManager.ConnectionStrings[connectionStringName].ConnectionString;
            // Passing the configured value through DbConnectionStringBuilder returns it in the
            // builder's normalized key=value form.
            var sb = new DbConnectionStringBuilder();
            sb.ConnectionString = connectionString;

            return sb.ConnectionString;
        }

        public static string ChangeConnectionStringDatabaseFile(string connectionstring, string filepath)
        {
            string newConnectionString = string.Empty;

            string dbFilePath = GetDatabaseFilePath(connectionstring);
            // This is a plain text replacement: every occurrence of the old path text in the
            // string is swapped, not only the data source value.
            newConnectionString = connectionstring.Replace(dbFilePath, filepath);

            return newConnectionString;
        }

        public static string GetDatabaseFilePath(string connectionstring)
        {
            string[] delimiter = new string[] { ";" };
            string[] splitter = new string[] { "=" };

            string datasourceValue = string.Empty;
            var sb = new DbConnectionStringBuilder();
            sb.ConnectionString = connectionstring;
            // Values are checked rather than keys because the data source may sit inside a value.
            // For example, provider connection string="data source=C:\db\a.sdf;..." yields the
            // value data source=C:\db\a.sdf, which is split on ';' and then on '=' to give
            // C:\db\a.sdf.
            foreach (string item in sb.Values)
            {
                if (item.ToLower().Replace(" ", string.Empty).StartsWith("datasource="))
                {
                    string[] list = item.Split(delimiter, System.StringSplitOptions.RemoveEmptyEntries);
                    foreach (var listItem in list)
                    {
                        if (listItem.ToLower().Replace(" ", string.Empty).StartsWith("datasource="))
                        {
                            string[] dsList = listItem.Split(splitter, System.StringSplitOptions.RemoveEmptyEntries);
                            datasourceValue = dsList[1];
                            return datasourceValue;
                        }
                    }
                }
            }

            // Reached when no value begins with data source.
            return string.Empty;
        }

        public static string GetDatabaseDirectory(string connectionstring)
        {
            return Path.GetDirectoryName(GetDatabaseFilePath(connectionstring));
        }
    }
}

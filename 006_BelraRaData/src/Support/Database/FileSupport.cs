using System.Linq;

namespace BelraRa.Data.Support.Database
{
    public static class FileSupport
    {
        //Methods
        /// <summary>
        /// Create a new database from the blank BelraRaSQL2019.db in the current directory
        /// </summary>
        public static bool CreateNewDatabase(string newDatabaseFullPath)
        {
            // The blank template is looked up in the process's working directory, which may differ
            // from the executable's folder.
            string currentPath = System.IO.Directory.GetCurrentDirectory();

            string filename = Belrador.Common.Data.Support.FileSupport.GetFullPath(currentPath, "BelraRaSQL2019.db");

            return Belrador.Common.Data.Support.FileSupport.CreateNewDatabaseFromBlankDatabase(filename, newDatabaseFullPath);
        }

        /// <summary>
        /// Create a new database from the blank BelraRaSQL2019.db in the current directory
        /// </summary>
        public static bool CreateNewDatabase(string newDatabaseDirectory, string newDatabaseName)
        {
            string currentPath = System.IO.Directory.GetCurrentDirectory();


            // Same template and working-directory rule as the single-path overload, with folder
            // and name passed apart.
            return Belrador.Common.Data.Support.FileSupport.CreateNewDatabaseFromBlankDatabase(currentPath, "BelraRaSQL2019.db", newDatabaseDirectory, newDatabaseName);
        }
    }
}

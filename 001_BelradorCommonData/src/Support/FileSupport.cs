using System;
using System.Diagnostics;
using System.IO;

namespace Belrador.Common.Data.Support
{
    /// <summary>
    /// The File Support class provides support for when you are migrating database files, or moving files around.
    /// </summary>
    public static class FileSupport
    {
        /// <summary>
        /// This will copy a database file from one location to another
        /// </summary>
        /// <param name="blankDatabaseFullPath">Full path to a database</param>
        /// <param name="newDatabaseFullPath">Full path to a database to be created</param>
        /// <returns></returns>
        public static bool CreateNewDatabaseFromBlankDatabase(string blankDatabaseFullPath, string newDatabaseFullPath)
        {
            // Copies only when the blank file exists with content and the target is missing or
            // zero bytes long.
            if (CanNewDatabaseBeInstalled(blankDatabaseFullPath, newDatabaseFullPath))
            {
                return InstallBlankDatabaseAtLocation(blankDatabaseFullPath, newDatabaseFullPath);
            }

            return false;
        }

        /// <summary>
        /// This will copy a database file from one location to another
        /// </summary>
        /// <param name="blankDatabaseDirectoryPath">Blank Database DIRECTORY path</param>
        /// <param name="blankDatabaseName">Blank Database NAME</param>
        /// <param name="newDatabaseDirectoryPath">New Database DIRECTORY path</param>
        /// <param name="newDatabaseName">New Database NAME</param>
        /// <returns></returns>
        public static bool CreateNewDatabaseFromBlankDatabase(string blankDatabaseDirectoryPath, string blankDatabaseName, string newDatabaseDirectoryPath, string newDatabaseName)
        {
            var fullBlankDatabasePath = GetFullPath(blankDatabaseDirectoryPath, blankDatabaseName);
            var fullNewDatabasePath = GetFullPath(newDatabaseDirectoryPath, newDatabaseName);

            return CreateNewDatabaseFromBlankDatabase(fullBlankDatabasePath, fullNewDatabasePath);
        }

        private static bool CanNewDatabaseBeInstalled(string blankDatabaseFullPath, string newDatabaseFullPath)
        {
            if (!DoesDatabaseExist(blankDatabaseFullPath))
            {
                return false;
            }

            // A zero-byte file at the target counts as absent, so it is replaced by the copy.
            if (DoesDatabaseExist(newDatabaseFullPath))
            {
                return false;
            }

            return true;
        }

        private static bool DoesDatabaseExist(string directoryPath, string fileName)
        {
            var fullPath = GetFullPath(directoryPath, fileName);
            return DoesDatabaseExist(fullPath);
        }

        private static bool DoesDatabaseExist(string fullPath)
        {
            if (!File.Exists(fullPath))
            {
                return false;
            }

            // A file that exists but holds no bytes is treated as no database.
            if (GetIsDatabaseEmpty(fullPath))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Get the full path of a directory path and a file name
        /// </summary>
        /// <param name="directoryPath">Directory Path</param>
        /// <param name="fileName">File Name</param>
        /// <returns></returns>
        public static string GetFullPath(string directoryPath, string fileName)
        {
            // Joins with one backslash and no normalising: "C:\Data" and "lab.sdf" give
            // "C:\Data\lab.sdf", while "C:\Data\" gives "C:\Data\\lab.sdf".
            return string.Format("{0}\\{1}", directoryPath, fileName);
        }

        /// <summary>
        /// With the default minimumSize of 1, only a zero-byte file counts as empty.
        /// </summary>
        private static bool GetIsDatabaseEmpty(string fullPath, long minimumSize = 1)
        {
            try
            {
                var blankDatabaseFile = new FileInfo(fullPath);

                long fileSizeVal = blankDatabaseFile.Length;
                if (fileSizeVal < minimumSize)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                // If the size cannot be read, the file is reported as not empty.
                Debug.WriteLine(ex.Message);
                Debug.WriteLine(ex.StackTrace);
            }

            return false;
        }

        private static bool InstallBlankDatabaseAtLocation(string blankDatabaseFullPath, string newDatabaseFullPath)
        {
            try
            {
                // Overwrite is on so that a zero-byte target, which passed the checks, can be
                // replaced. Any copy failure returns false and is logged to debug only.
                File.Copy(blankDatabaseFullPath, newDatabaseFullPath, true);
                return true;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
            }

            return false;
        }
    }
}

using System;
using System.IO;

namespace Belrador.Logging
{
    /// <summary>
    /// The program's debug log: one file, <see cref="FILE_NAME"/>, in the log folder the caller
    /// names, with a timestamped entry per call.
    /// </summary>
    public static class DebugLog
    {
        /// <summary>
        /// Name of the log file within the log folder.
        /// </summary>
        private const string FILE_NAME = "DebugLog.txt";

        /// <summary>
        /// Logs an exception (type, message, stack trace and inner exceptions) after an optional message.
        /// </summary>
        /// <param name="logFolder">Folder that holds the log file.</param>
        public static void WriteToLog(string logFolder, Exception ex, string message = "")
        {
            ExceptionLogger.WriteToFile(message, ex, GetLogPath(logFolder));
        }

        /// <summary>
        /// Logs a message, marked with <paramref name="category"/> when one is given.
        /// </summary>
        /// <param name="logFolder">Folder that holds the log file.</param>
        /// <param name="raiseException">Rethrows a failure to write the log when true.</param>
        public static void WriteToLog(string logFolder, string message, string category = "", bool raiseException = false)
        {
            string entry = string.IsNullOrEmpty(category) ? message : $"[{category}] {message}";
            ExceptionLogger.WriteToFile(entry, GetLogPath(logFolder), append: true, raiseException: raiseException, logDateFirst: true);
        }

        /// <summary>
        /// Path of the log file in <paramref name="logFolder"/>.
        /// </summary>
        private static string GetLogPath(string logFolder)
        {
            return Path.Combine(logFolder ?? string.Empty, FILE_NAME);
        }
    }
}

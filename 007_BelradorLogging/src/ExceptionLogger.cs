using System;
using System.Text;

namespace Belrador.Logging
{
    /// <summary>
    /// Appends readable entries (a message, or a message with an exception) to a log file.
    /// </summary>
    public static class ExceptionLogger
    {
        #region Private Fields
        private const string DATE_FORMAT = "yyyy-MM-dd HH:mm:ss.fff";
        #endregion Private Fields

        #region Public Methods
        /// <summary>
        /// Appends an entry with the message, the exception and its inner exceptions to the file at
        /// <paramref name="path"/>. A failure to write is not raised.
        /// </summary>
        public static void WriteToFile(string message, Exception ex, string path)
        {
            WriteToFile(FormatException(message, ex), path, append: true, raiseException: false, logDateFirst: true);
        }

        /// <summary>
        /// Writes the message to the file at <paramref name="path"/>, stamped with the time (before
        /// the message when <paramref name="logDateFirst"/>, after it otherwise).
        /// </summary>
        /// <param name="append">Adds to the file when true; replaces it when false.</param>
        /// <param name="raiseException">Rethrows a failure to write when true.</param>
        public static void WriteToFile(string message, string path, bool append, bool raiseException, bool logDateFirst)
        {
            string date = DateTime.Now.ToString(DATE_FORMAT);
            string entry = logDateFirst ? $"{date} {message}" : $"{message} {date}";

            LogWriter.WriteToFile(path, new[] { entry }, append, raiseException);
        }
        #endregion Public Methods

        #region Private Methods
        /// <summary>
        /// The message, then each exception of the chain with its type, message and stack trace.
        /// </summary>
        private static string FormatException(string message, Exception ex)
        {
            var sb = new StringBuilder();
            if (!string.IsNullOrEmpty(message))
                sb.AppendLine(message);

            for (Exception current = ex; current != null; current = current.InnerException)
            {
                if (current != ex)
                    sb.AppendLine("Inner exception:");
                sb.AppendLine($"{current.GetType().FullName}: {current.Message}");
                if (current.StackTrace != null)
                    sb.AppendLine(current.StackTrace);
            }

            return sb.ToString().TrimEnd();
        }
        #endregion Private Methods
    }
}

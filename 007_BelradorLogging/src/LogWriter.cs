using System;
using System.Collections.Generic;
using System.IO;

namespace Belrador.Logging
{
    /// <summary>
    /// Writes lines of text to a file, creating its folder when it does not exist yet.
    /// </summary>
    public static class LogWriter
    {
        private static readonly object _Lock = new object();

        /// <summary>
        /// Writes <paramref name="lines"/> to the file at <paramref name="path"/>.
        /// </summary>
        /// <param name="append">Adds to the file when true; replaces it when false.</param>
        /// <param name="raiseException">Rethrows a failure to write when true; otherwise it is traced.</param>
        public static void WriteToFile(string path, IEnumerable<string> lines, bool append, bool raiseException)
        {
            try
            {
                string folder = Path.GetDirectoryName(path);
                if (!string.IsNullOrEmpty(folder))
                    Directory.CreateDirectory(folder);

                lock (_Lock)
                {
                    if (append)
                        File.AppendAllLines(path, lines);
                    else
                        File.WriteAllLines(path, lines);
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.Message);
                if (raiseException)
                    throw;
            }
        }
    }
}

/*
 * Fixed names shared across the data layer: method-type codes, export file extensions, and the
 * default database and connection names.
 */
namespace BelraRa.Data.Constants
{
    public static class AppConstants
    {
        public const string INSTRUMENT_NAME = "7200CTS";
        public const string MIL = "MIL";
        public const string CTS = "CTS";
        public const string CTSC2 = "CTSC2";
        public const string CTSC117 = "CTSC117";
        public const string CAL = "CAL";
        public const string RT = "RT";
        public const string EXPORT_DATABASE_EXTENSION = "db";
        public const string EXPORT_PDF_EXTENSION = "PDF";
        /// <summary>
        /// The export save dialog refuses a chosen file with this name, compared without case.
        /// </summary>
        public const string E7200_DEFAULT_DATABASE_NAME = "BelraRaSQL2019.db";
        public static string E7200_CONNECTION_STRING_NAME = "BelraRaSQL2019Entities";
    }
}

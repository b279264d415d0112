using System;
using Belrador.Logging;
using BelraRa.Infrastructure.Directories;

namespace BelraRa.Infrastructure.Enums
{
    /// <summary>
    /// Maps BackFillPressurize to display text and storage strings, and decides whether the
    /// backfill duration can be edited.
    /// </summary>
    public static class BackFillPressurizeConverter
    {
        /// <summary>
        /// Returns the Display Name of the provided BackFillPressurize
        /// </summary>
        /// <param name="backFillValue"> The BackFillPressurize value to return the Display Name for. </param>
        /// <returns> The string that represents the Display Name of the provided BackFillPressurize, or
        /// an empty string if there was a problem. </returns>
        public static string GetDisplayName(BackFillPressurize backFillValue)
        {
            var result = "";
            try
            {
                // GetName has no throwing path, so the catch blocks below only guard against
                // future changes to it.
                result = GetName(backFillValue);
            }
            catch (ArgumentOutOfRangeException)
            {
                // An out-of-range value is rethrown to the caller instead of being logged and
                // swallowed.
                throw;
            }
            catch (Exception ex)
            {
                DebugLog.WriteToLog(Paths.Current.Logs, ex);
                System.Diagnostics.Debug.WriteLine(ex.Message);
                System.Diagnostics.Debug.WriteLine(ex.StackTrace);
            }
            return result;
        }

        /// <summary>
        /// Returns the string value of the provided BackFillPressurize. 
        /// </summary>
        /// <param name="BackFillValue">The BackFillPressurize value to convert to a string. </param>
        /// <returns> The string that represents the BackFillPressurize, or "None" if 
        /// the BackFillPressurize is invalid.</returns>
        public static string ToString(BackFillPressurize backFillValue)
        {
            // Error and any unlisted value fall through to "None". FromString gives None for that
            // text, so Error does not round-trip.
            switch (backFillValue)
            {
                case BackFillPressurize.N2: return "N2";
                case BackFillPressurize.InternalStandards: return "InternalStandards";
            }
            return "None";
        }

        /// <summary>
        /// Returns the BackFillPressurize type of the provided string value. 
        /// </summary>
        /// <param name="value"> The string to convert to a BackFillPressurize. </param>
        /// <returns> The BackFillPressurize that maches the provided string, or 
        /// BackFillPressurizeE.None if the string is invalid.</returns>
        public static BackFillPressurize FromString(string value)
        {
            if (string.IsNullOrWhiteSpace(value)) return BackFillPressurize.None;

            // The match is exact and case-sensitive; "n2" or " N2" gives None.
            switch (value)
            {
                case "N2": return BackFillPressurize.N2;
                case "InternalStandards": return BackFillPressurize.InternalStandards;
            }
            return BackFillPressurize.None;
        }

        private static string GetName(BackFillPressurize backFillValue)
        {
            var result = "";

            // Display text differs from the storage string: N2 is shown as "Nitrogen" and
            // InternalStandards as "Int. Standard".
            switch (backFillValue)
            {
                case BackFillPressurize.N2:
                    result = "Nitrogen";
                    break;
                case BackFillPressurize.InternalStandards:
                    result = "Int. Standard";
                    break;
                default:
                    result = "None";
                    break;
            }

            return result;
        }

        public static bool IsBackFillDurationEnabled(BackFillPressurize backFillValue)
        {
            var result = IsDurationEnabled(backFillValue);
            return result;
        }

        /// <summary>
        /// This is a substring test, so any text containing "N2" enables the duration. A null value
        /// throws NullReferenceException.
        /// </summary>
        public static bool IsBackFillDurationEnabled(string value) {
            if (value.Contains("N2") || value.Contains("InternalStandards")) return true;
             return false;
        }

        private static bool IsDurationEnabled(BackFillPressurize backFillValue)
        {
            var result = false;

            // Error is filtered out here, so its case in the switch below is never reached. Any
            // value outside the listed cases throws ArgumentException.
            if (IsValid(backFillValue))
            {
                switch (backFillValue)
                {
                    case BackFillPressurize.Error:
                        result = false;
                        break;
                    case BackFillPressurize.None:
                        result = false;
                        break;
                    case BackFillPressurize.N2:
                        result = true;
                        break;
                    case BackFillPressurize.InternalStandards:
                        result = true;
                        break;
                    default:
                        throw new ArgumentException("IsDurationVisible: Invalid BackFillPressurization type provided");
                }
            }

            return result;
        }

        private static bool IsValid(BackFillPressurize backFillValue)
        {
            var result = true;

            if (backFillValue.Equals(BackFillPressurize.Error))
            {
                result = false;
            }

            return result;
        }
    }
}

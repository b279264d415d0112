/*
 * Maps numeric process error codes to the text shown for them. ProcessError names the codes, with
 * alias members reusing another member's value, and _ErrorMessages holds one text per distinct
 * code. Both GetErrorMessage overloads end in the same dictionary lookup, so a member and its
 * number give the same text.
 */
using System.Collections.Generic;

namespace Belrador.Common.Globalization.Dictionaries
{
    /// <summary>
    /// The error texts the processes show, looked up by error code. Each ProcessError member
    /// carries its code, so GetErrorMessage(ProcessError.InvalidSampleItem) and
    /// GetErrorMessage(113) give the same text.
    /// </summary>
    public static class ErrorDictionary
    {
        /// <summary>
        /// Error codes. Members that name the same error share its code.
        /// </summary>
        public enum ProcessError
        {
            /// <summary>
            /// Aliases below take the value of the member they name, so they need no entry of their
            /// own in _ErrorMessages; NotCommunicating7200 and UnableToCommunicateWith7200 both
            /// equal 2.
            /// </summary>
            NotCommunicating = 2,
            NotCommunicating7200 = NotCommunicating,
            UnableToCommunicateWith7200 = NotCommunicating,
            Process7650NotCommunicating = 102,
            NotCommunicating7650 = Process7650NotCommunicating,
            Process7650NotHome = 103,
            SequencePaused = 104,
            BadItemStatus = 105,
            InvalidSampleVolume = 106,
            InvalidTypeOfRun = 107,
            InvalidMethodName = 109,
            SequenceWithoutMethod = InvalidMethodName,
            InvalidMethod = InvalidMethodName,
            InvalidSampleItem = 113,
            InvalidPosition = InvalidSampleItem,
            HeatedPortWithoutHeatedSampleLoop = 114,
            InvalidHeatedSampleConfig = HeatedPortWithoutHeatedSampleLoop
        }

        /// <summary>
        /// Keyed by code, not by member, so every alias resolves here. A second entry for an alias
        /// would repeat a key and make the collection initializer throw when the class is first
        /// used.
        /// </summary>
        private static readonly Dictionary<int, string> _ErrorMessages = new Dictionary<int, string>
        {
            { (int)ProcessError.NotCommunicating, "Unable to communicate with the 7200." },
            { (int)ProcessError.Process7650NotCommunicating, "Unable to communicate with the 7650." },
            { (int)ProcessError.Process7650NotHome, "The 7650 is not at its home position." },
            { (int)ProcessError.SequencePaused, "The sequence is paused." },
            { (int)ProcessError.BadItemStatus, "The sequence item cannot run in its current status." },
            { (int)ProcessError.InvalidSampleVolume, "The sequence item has an invalid sample volume." },
            { (int)ProcessError.InvalidTypeOfRun, "The sequence item has an unknown type of run." },
            { (int)ProcessError.InvalidMethodName, "The sequence item has no method." },
            { (int)ProcessError.InvalidSampleItem, "The sequence item needs a sample volume with a position, or an internal or calibration standard volume." },
            { (int)ProcessError.HeatedPortWithoutHeatedSampleLoop, "A heated sample needs a position, a sample volume, a heated method and a heated oven in the configuration." }
        };

        public static string GetErrorMessage(int errorCode)
        {
            // A code with no entry, such as 108 or 0, throws KeyNotFoundException rather than
            // returning null.
            return _ErrorMessages[errorCode];
        }

        public static string GetErrorMessage(ProcessError error)
        {
            return GetErrorMessage((int)error);
        }
    }
}

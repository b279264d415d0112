/*
 * Looks up the fixed status text for a Messages member, or for its number through a cast to the
 * enum.
 */
using System.Collections.Generic;

namespace Belrador.Common.Globalization.Dictionaries
{
    /// <summary>
    /// The status texts the processes show as they start and end their work, looked up by
    /// member or by its number.
    /// </summary>
    public static class MessageDictionary
    {
        /// <summary>
        /// Numbered from 1 upward in order, so StartingStep is 4 and AcquiringInstrumentStatus is
        /// 7.
        /// </summary>
        public enum Messages
        {
            StartingProcess = 1,
            StartingSequence,
            FinishedSequence,
            StartingStep,
            FinishedStep,
            CanceledProcess,
            AcquiringInstrumentStatus
        }

        private static readonly Dictionary<Messages, string> _Messages = new Dictionary<Messages, string>
        {
            { Messages.StartingProcess, "Starting process" },
            { Messages.StartingSequence, "Starting sequence" },
            { Messages.FinishedSequence, "Sequence finished" },
            { Messages.StartingStep, "Starting step" },
            { Messages.FinishedStep, "Step finished" },
            { Messages.CanceledProcess, "Process canceled" },
            { Messages.AcquiringInstrumentStatus, "Acquiring instrument status" }
        };

        public static string GetMessage(Messages message)
        {
            return _Messages[message];
        }

        public static string GetMessage(int message)
        {
            // Any int casts to the enum without a check, but only 1 to 7 have text: GetMessage(3)
            // gives "Sequence finished" and GetMessage(0) throws KeyNotFoundException.
            return GetMessage((Messages)message);
        }
    }
}

using System;

namespace BelraRa.Modules.Configuration.Constants
{
    /// <summary>
    /// Default values for the Millionaire.
    /// </summary>
    public static class MillionaireDefaults
    {
        #region FIELDS

        /// <summary>
        /// Defalut GC flow rate.
        /// </summary>
        public const double GC_FLOW_RATE = 1.5;

        /// <summary>
        /// Default loop size.
        /// </summary>
        public const double LOOP_SIZE = 0.1;

        /// <summary>
        /// Default loop valve type
        /// </summary>
        public const string LOOP_VALVE_TYPE = "12-Position";

        #endregion
    }
}

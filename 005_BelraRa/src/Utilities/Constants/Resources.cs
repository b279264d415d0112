/*
 * Keeps the status lines as compile-time string constants in one place. All but
 * StatesEvacuatingSystemBelow are shown as they stand. That one is a composite format string whose
 * {0} must be filled, so passing 0.5 gives a line ending in "below 0.5 psia".
 */
namespace BelraRa.Utilities.Constants
{
    /// <summary>
    /// Status lines of the valve calibration steps.
    /// </summary>
    internal static class Resources
    {
        internal const string StateFindingInlineStall = "Finding Inline Stall";
        internal const string StateFindingFlushStall = "Finding Flush Stall";
        internal const string StateFindingFlushFlow = "Finding Flush Flow";
        internal const string StateFindingM2M3Stall = "Finding M2M3 Stall";
        internal const string StateFindingM2M3Flow = "Finding M2M3 Flow";
        internal const string StateMovingLoopValveToOffPosition = "Moving Loop Valve to Off Position";
        internal const string StateMovingTrapValveToOffPosition = "Moving Trap Valve to Off Position";
        /// <summary>{0}: the system pressure to evacuate below.</summary>
        internal const string StatesEvacuatingSystemBelow = "Evacuating System Pressure below {0} psia";
        internal const string StatesSkipping = "Skipping";
    }
}

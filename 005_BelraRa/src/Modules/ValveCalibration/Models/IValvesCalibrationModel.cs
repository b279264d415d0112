
/*
 * Declares read-only calibration voltages for loop, trap and ten-port trap valves, plus a
 * movement-attempt count. Each member matches, in name and type, a constant in
 * ValveControlDefaults.
 */
namespace BelraRa.Modules.ValveCalibration.Models
{
    internal interface IValvesCalibrationModel
    {
        #region Loop Valve Properties

        /// <summary>
        /// The loop valve targets are named Flush, Inline and Off.
        /// </summary>
        double LoopLowerFlowVoltage { get; }
        double LoopLowerOffVoltage { get; }
        double LoopLowerStallVoltage { get; }
        double LoopTargetFlush { get; }
        double LoopTargetInline { get; }
        double LoopTargetOff { get; }
        double LoopUpperFlowVoltage { get; }
        double LoopUpperOffVoltage { get; }
        double LoopUpperStallVoltage { get; }

        #endregion Loop Valve Properties

        #region Traps Valve

        double TrapLowerFlowVoltage { get; }
        double TrapLowerOffVoltage { get; }
        double TrapLowerStallVoltage { get; }
        /// <summary>
        /// The trap and ten-port trap valves both use the targets M1M2, M2M3 and Off, unlike the
        /// loop valve's Flush, Inline and Off.
        /// </summary>
        double TrapTargetM1M2 { get; }
        double TrapTargetM2M3 { get; }
        double TrapTargetOff { get; }
        double TrapUpperFlowVoltage { get; }
        double TrapUpperOffVoltage { get; }
        double TrapUpperStallVoltage { get; }

        #endregion Traps Valve

        #region TenPortTraps Valve

        double TenPortTrapLowerFlowVoltage { get; }
        double TenPortTrapLowerOffVoltage { get; }
        double TenPortTrapLowerStallVoltage { get; }
        double TenPortTrapTargetM1M2 { get; }
        double TenPortTrapTargetM2M3 { get; }
        double TenPortTrapTargetOff { get; }
        double TenPortTrapUpperFlowVoltage { get; }
        double TenPortTrapUpperOffVoltage { get; }
        double TenPortTrapUpperStallVoltage { get; }

        #endregion TenPortTraps Valve

        /// <summary>
        /// This is the only int member, matching the int constant VALVE_MOVEMENT_ATTEMPTS, while
        /// every voltage is a double.
        /// </summary>
        int ValveMovementAttempts { get; }
    }
}

/*
 * Holds compile-time default voltages for three valve kinds: loop, trap and ten-port trap. Each
 * kind has lower and upper flow, off and stall voltages and three target voltages, and a
 * movement-attempt count is shared by all kinds.
 */
namespace BelraRa.Modules.ValveCalibration.Constants
{
    /// <summary>
    /// These are const fields, so their values are copied into calling assemblies at build time;
    /// changing one requires rebuilding those callers.
    /// </summary>
    public static class ValveControlDefaults
    {
        #region Loop Valve

        /// <summary>
        /// Loop voltages rise from lower stall 1.08, through lower flow 1.22 and lower off 1.45, to
        /// upper off 1.71, upper flow 1.93 and upper stall 2.07. The targets sit inside those
        /// bands: flush 1.15 lies between lower stall and lower flow, off 1.58 between the two off
        /// voltages, and inline 2.00 between upper flow and upper stall.
        /// </summary>
        public const double LOOP_LOWER_FLOW_VOLTAGE = 1.22;
        public const double LOOP_LOWER_OFF_VOLTAGE = 1.45;
        public const double LOOP_LOWER_STALL_VOLTAGE = 1.08;
        public const double LOOP_TARGET_FLUSH = 1.15;
        public const double LOOP_TARGET_INLINE = 2.00;
        public const double LOOP_TARGET_OFF = 1.58;
        public const double LOOP_UPPER_FLOW_VOLTAGE = 1.93;
        public const double LOOP_UPPER_OFF_VOLTAGE = 1.71;
        public const double LOOP_UPPER_STALL_VOLTAGE = 2.07;

        #endregion Loop Valve

        #region Traps Valve

        /// <summary>
        /// Trap voltages follow the same order: stall 1.29 below target M2M3 1.36 below flow 1.43,
        /// lower off 1.55 below target off 1.68 below upper off 1.81, and upper flow 1.93 below
        /// target M1M2 2.00 below stall 2.07.
        /// </summary>
        public const double TRAP_LOWER_FLOW_VOLTAGE = 1.43;
        public const double TRAP_LOWER_OFF_VOLTAGE = 1.55;
        public const double TRAP_LOWER_STALL_VOLTAGE = 1.29;
        public const double TRAP_TARGET_M1M2 = 2.00;
        public const double TRAP_TARGET_M2M3 = 1.36;
        public const double TRAP_TARGET_OFF = 1.68;
        public const double TRAP_UPPER_FLOW_VOLTAGE = 1.93;
        public const double TRAP_UPPER_OFF_VOLTAGE = 1.81;
        public const double TRAP_UPPER_STALL_VOLTAGE = 2.07;

        #endregion Traps Valve

        #region TenPortTraps Valve

        /// <summary>
        /// For the ten-port trap, only the lower and off values differ from the trap values. Here
        /// 1.43, 1.50, 1.57, 1.65 and 1.75 sit under the same upper values of 1.81, 1.93, 2.00 and
        /// 2.07.
        /// </summary>
        public const double TEN_PORT_TRAP_LOWER_FLOW_VOLTAGE = 1.57;
        public const double TEN_PORT_TRAP_LOWER_OFF_VOLTAGE = 1.65;
        public const double TEN_PORT_TRAP_LOWER_STALL_VOLTAGE = 1.43;
        public const double TEN_PORT_TRAP_TARGET_M1M2 = 2.00;
        public const double TEN_PORT_TRAP_TARGET_M2M3 = 1.50;
        public const double TEN_PORT_TRAP_TARGET_OFF = 1.75;
        public const double TEN_PORT_TRAP_UPPER_FLOW_VOLTAGE = 1.93;
        public const double TEN_PORT_TRAP_UPPER_OFF_VOLTAGE = 1.81;
        public const double TEN_PORT_TRAP_UPPER_STALL_VOLTAGE = 2.07;

        #endregion TenPortTraps Valve

        /// <summary>
        /// A single attempt count is shared by all three valve kinds rather than one count per
        /// valve.
        /// </summary>
        public const int VALVE_MOVEMENT_ATTEMPTS = 4;
    }
}

using System;
using Belrador.IMS.Controllers;
using Belrador.IMS.Valves.Base;

namespace Belrador.IMS.Valves.TwoWayValves
{
    /// <summary>
    /// Calibration of a two-way valve. Its encoder voltages run
    /// lower stall &lt; lower flow &lt; lower off &lt; upper off &lt; upper flow &lt; upper stall:
    /// the upper position lies between the upper flow and stall voltages, the lower position
    /// between the lower stall and flow voltages, and off between the two off voltages. The
    /// targets are the voltages a move aims for inside those windows.
    /// </summary>
    public class TwoWayValveParametersModel : ValveParametersModelBase
    {
        public TwoWayValveParametersModel(String name, IMSController controller, String logsPath)
            : base(name, controller, logsPath)
        {
        }

        /// <summary>
        /// Extra travel, in percent of a full turn, added to a move that turns the other way from
        /// the one before, to take up the gear backlash.
        /// </summary>
        public Double BackLashOffset { get; set; }

        public Double LowerFlowVoltage { get; set; }
        public Double LowerOffVoltage { get; set; }
        public Double LowerStallVoltage { get; set; }

        /// <summary>
        /// Name of the lower position (Flush, M2M3).
        /// </summary>
        public String LowerVoltageName { get; set; }

        public Double TargetLower { get; set; }
        public Double TargetOff { get; set; }
        public Double TargetUpper { get; set; }
        public Double UpperFlowVoltage { get; set; }
        public Double UpperOffVoltage { get; set; }
        public Double UpperStallVoltage { get; set; }

        /// <summary>
        /// Name of the upper position (Inline, M1M2).
        /// </summary>
        public String UpperVoltageName { get; set; }
    }
}

using System;
using Belrador.IMS.Enums;
using Belrador.IMS.Valves.TwoWayValves;

namespace Belrador.IMS.Valves.Base
{
    /// <summary>
    /// A valve that turns between two stall stops (loop or trap valve), with an off position in
    /// between. Its position is read from its encoder voltage against the calibrated windows.
    /// </summary>
    public abstract class TwoWayValveControllerBase : ValveControllerBase<TwoWayValveParametersModel>
    {
        protected TwoWayValveControllerBase(TwoWayValveParametersModel parameters) : base(parameters)
        {
        }

        public Boolean GetIsAtPosition(TwoWayValvePositions position, Double voltage) => GetPosition(voltage) == position;

        public TwoWayValvePositions GetPosition(Double voltage)
        {
            if (voltage >= Parameters.UpperFlowVoltage && voltage <= Parameters.UpperStallVoltage)
                return TwoWayValvePositions.LoopValvePosition;

            if (voltage >= Parameters.LowerStallVoltage && voltage <= Parameters.LowerFlowVoltage)
                return TwoWayValvePositions.FlushValvePosition;

            if (voltage >= Parameters.LowerOffVoltage && voltage <= Parameters.UpperOffVoltage)
                return TwoWayValvePositions.OffValvePosition;

            return TwoWayValvePositions.Unknown;
        }

        /// <summary>
        /// Moves toward the position's target voltage (see <see cref="ValveControllerBase{TParameters}"/>).
        /// Returns true once <paramref name="voltage"/> reads as the position.
        /// </summary>
        public Boolean MoveThenPollForSuccess(TwoWayValvePositions position, Double voltage)
        {
            switch (position)
            {
                case TwoWayValvePositions.LoopValvePosition:
                    return MoveThenPollForSuccess(GetIsAtPosition(position, voltage), Parameters.UpperVoltageName, Parameters.TargetUpper - voltage);
                case TwoWayValvePositions.FlushValvePosition:
                    return MoveThenPollForSuccess(GetIsAtPosition(position, voltage), Parameters.LowerVoltageName, Parameters.TargetLower - voltage);
                case TwoWayValvePositions.OffValvePosition:
                    return MoveThenPollForSuccess(GetIsAtPosition(position, voltage), "Off", Parameters.TargetOff - voltage);
                default:
                    throw new ArgumentException($"{Parameters.Name} valve cannot be moved to {position}.", nameof(position));
            }
        }
    }
}

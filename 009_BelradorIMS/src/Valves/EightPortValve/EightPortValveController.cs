using System;
using Belrador.IMS.RotaryValvePositions;
using Belrador.IMS.Valves.Base;

namespace Belrador.IMS.Valves.EightPortValve
{
    /// <summary>
    /// The stream select valve, which turns all the way round: a move takes the shorter way to
    /// the target.
    /// </summary>
    public class EightPortValveController : ValveControllerBase<EightPortValveParametersModel>
    {
        public EightPortValveController(EightPortValveParametersModel parameters) : base(parameters)
        {
        }

        /// <summary>
        /// Moves toward the position (see <see cref="ValveControllerBase{TParameters}"/>) and
        /// returns true once <paramref name="voltage"/> reads as the position. A position without
        /// a voltage (the unknown position) leaves the valve where it is and returns true.
        /// </summary>
        public Boolean MoveThenPollForSuccess(IRotaryValvePosition position, Double voltage)
        {
            if (Double.IsNaN(position.Voltage))
                return true;

            Double change = position.Voltage - voltage;
            Double halfTurn = Parameters.VoltageCap / 2;

            if (change > halfTurn)
                change -= Parameters.VoltageCap;
            else if (change < -halfTurn)
                change += Parameters.VoltageCap;

            return MoveThenPollForSuccess(position.GetIsAtPosition(voltage), position.PositionAsString, change);
        }
    }
}

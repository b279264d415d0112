using System;
using Belrador.IMS.Enums;

namespace Belrador.IMS.RotaryValvePositions
{
    /// <summary>
    /// A stop at an encoder voltage; readings within the tolerance either side of it are at the
    /// position.
    /// </summary>
    public class RotaryValvePosition : IRotaryValvePosition
    {
        private readonly Double _Tolerance;

        public RotaryValvePosition(EightPortValvePositions position, String positionAsString, Double voltage, Double tolerance)
        {
            Position = position;
            PositionAsString = positionAsString;
            Voltage = voltage;
            _Tolerance = tolerance;
        }

        public EightPortValvePositions Position { get; }

        public String PositionAsString { get; }

        public Double Voltage { get; }

        /// <summary>
        /// Always false for a position without a voltage.
        /// </summary>
        public Boolean GetIsAtPosition(Double voltage) => Math.Abs(voltage - Voltage) <= _Tolerance;

        public override String ToString() => PositionAsString;
    }
}

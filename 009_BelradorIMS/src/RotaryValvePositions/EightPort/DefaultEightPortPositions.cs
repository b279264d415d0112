using System;
using System.Collections.Generic;
using System.Linq;
using Belrador.IMS.Enums;
using Belrador.IMS.Valves.EightPortValve;

namespace Belrador.IMS.RotaryValvePositions.EightPort
{
    /// <summary>
    /// Stops of the stream select valve on its 0 to 5 V encoder. Going round the valve the stops
    /// are port 1, 1.5, 2, 2.5, ... 8, 8.5, one every sixteenth of a turn (0.3125 V), the first
    /// centred at 0.15625 V. A reading counts as a stop within 0.1 V of its centre.
    /// </summary>
    public static class DefaultEightPortPositions
    {
        private const Double Spacing = 5.0 / 16;
        private const Double Tolerance = 0.1;

        public static IEnumerable<IRotaryValvePosition> Positions { get; } =
            Enumerable.Range(1, 16).Select(number => (IRotaryValvePosition)new RotaryValvePosition(
                (EightPortValvePositions)number,
                EightPortValvePositionsConverter.ConvertToString((EightPortValvePositions)number),
                (GetTurnIndex(number) + 0.5) * Spacing,
                Tolerance)).ToList();

        public static IRotaryValvePosition UnknownPosition { get; } = new RotaryValvePosition(
            EightPortValvePositions.Unknown,
            EightPortValvePositionsConverter.ConvertToString(EightPortValvePositions.Unknown),
            Double.NaN,
            Tolerance);

        /// <summary>
        /// Place of a position going round the valve: port n is 2(n-1), half position n.5 is
        /// 2(n-1)+1.
        /// </summary>
        private static Int32 GetTurnIndex(Int32 number) => number <= 8 ? 2 * (number - 1) : 2 * (number - 9) + 1;
    }
}

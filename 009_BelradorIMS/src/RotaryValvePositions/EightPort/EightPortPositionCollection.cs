/*
 * SetPositions and SetUnknownPosition fill the collection, and both lookups scan the list in its
 * stored order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belrador.IMS.Enums;

namespace Belrador.IMS.RotaryValvePositions.EightPort
{
    /// <summary>
    /// The stops of an eight-port valve. A lookup that matches no stop gives the unknown position.
    /// </summary>
    public class EightPortPositionCollection
    {
        private List<IRotaryValvePosition> _Positions = new List<IRotaryValvePosition>();

        public IEnumerable<IRotaryValvePosition> Positions => _Positions;

        /// <summary>
        /// Null until SetUnknownPosition is called, so a lookup with no match can return null
        /// before then.
        /// </summary>
        public IRotaryValvePosition UnknownPosition { get; private set; }

        public IRotaryValvePosition GetPosition(EightPortValvePositions position)
            => _Positions.FirstOrDefault(q => q.Position == position) ?? UnknownPosition;

        public IRotaryValvePosition GetPositionByEncoderVoltage(Double voltage)
            => _Positions.FirstOrDefault(q => q.GetIsAtPosition(voltage)) ?? UnknownPosition;

        /// <summary>
        /// Copies the sequence into a new list, so later changes to the source do not reach this
        /// collection.
        /// </summary>
        public void SetPositions(IEnumerable<IRotaryValvePosition> positions) => _Positions = positions.ToList();

        public void SetUnknownPosition(IRotaryValvePosition position) => UnknownPosition = position;
    }
}

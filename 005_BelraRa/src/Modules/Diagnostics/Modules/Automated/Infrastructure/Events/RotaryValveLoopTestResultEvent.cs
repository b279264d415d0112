/*
 * Generic Prism event for rotary valve position results: each closed type argument, such as a trap
 * or a loop position enum, is a separate event in the aggregator, so publishers and subscribers
 * must use the same T.
 */
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.Diagnostics.Infrastructure.Enums;
using BelraRa.Modules.Diagnostics.Modules.Automated.Infrastructure.Enums;
using BelraRa.Modules.Diagnostics.Modules.Automated.Infrastructure.Events.Base;
using Prism.Events;

namespace BelraRa.Modules.Diagnostics.Modules.Automated.Infrastructure.Events
{
    internal class RotaryValvePositionResultEvent<T> : PubSubEvent<RotaryValvePositionResultEventArgs<T>>
    {
    }

    internal class RotaryValvePositionResultEventArgs<T> : ResultBaseEventArgs
    {
        #region &Public Properties& :: Global

        internal RotaryValveTypes RotaryValve { get; private set; }
        /// <summary>
        /// Position within the valve's own enum; subscribers switch on it to pick an indicator.
        /// </summary>
        internal T RotaryValvePosition { get; private set; }

        #endregion
        #region [ Constructor(s) ]

        public RotaryValvePositionResultEventArgs()
        {

        }

        #endregion

        #region [ Constructor(s) ]

        /// <summary>
        /// Records both the valve and its position, with the category fixed to RotaryValves.
        /// </summary>
        internal RotaryValvePositionResultEventArgs(StatusTypes value, RotaryValveTypes valve, T rotaryValvePosition, string message)
            : base(value, DiagnosticTypes.RotaryValves, message, null, null)
        {
            RotaryValve = valve;
            RotaryValvePosition = rotaryValvePosition;
        }

        #endregion
    }
}

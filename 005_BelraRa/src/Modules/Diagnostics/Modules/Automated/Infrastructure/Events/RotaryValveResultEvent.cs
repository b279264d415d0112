/*
 * Prism event carrying a rotary valve test outcome keyed only by valve type, not by position;
 * RotaryViewModel routes each result to the indicator that matches that valve type.
 */
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.Diagnostics.Infrastructure.Enums;
using BelraRa.Modules.Diagnostics.Modules.Automated.Infrastructure.Enums;
using BelraRa.Modules.Diagnostics.Modules.Automated.Infrastructure.Events.Base;
using Prism.Events;

namespace BelraRa.Modules.Diagnostics.Modules.Automated.Infrastructure.Events
{
    internal class RotaryValveResultEvent : PubSubEvent<RotaryValveResultEventArgs>
    {
    }

    internal class RotaryValveResultEventArgs : ResultBaseEventArgs
    {
        #region &Public Properties& :: Global
        /// <summary>
        /// Read by subscribers to choose an indicator; it is internal, so only this assembly can
        /// see it.
        /// </summary>
        internal RotaryValveTypes RotaryValve { get; private set; }

        #endregion
        #region [ Constructor(s) ]

        /// <summary>
        /// Sets nothing here, so RotaryValve keeps its enum default.
        /// </summary>
        public RotaryValveResultEventArgs()
        {

        }

        #endregion

        #region [ Constructor(s) ]

        internal RotaryValveResultEventArgs(StatusTypes value, RotaryValveTypes valve, string message)
            : base(value, DiagnosticTypes.RotaryValves, message, null, null)
        {
            RotaryValve = valve;
        }

        #endregion
    }
}

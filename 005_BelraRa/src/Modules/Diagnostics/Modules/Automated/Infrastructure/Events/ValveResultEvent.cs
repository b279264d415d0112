/*
 * Prism event carrying a single valve's diagnostic outcome; the valve type is recorded so
 * ValvesViewModel can update the matching indicator, and the category is fixed to valves.
 */
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.Diagnostics.Infrastructure.Enums;
using BelraRa.Modules.Diagnostics.Modules.Automated.Infrastructure.Enums;
using BelraRa.Modules.Diagnostics.Modules.Automated.Infrastructure.Events.Base;
using Prism.Events;

namespace BelraRa.Modules.Diagnostics.Modules.Automated.Infrastructure.Events
{
    internal class ValveResultEvent : PubSubEvent<ValveResultEventArgs>
    {
    }

    internal class ValveResultEventArgs : ResultBaseEventArgs
    {
        #region &Public Properties& :: Global
        internal ValveTypes Valve { get; private set; }

        #endregion
        #region [ Constructor(s) ]

        public ValveResultEventArgs()
        {

        }

        #endregion

        #region [ Constructor(s) ]

        /// <summary>
        /// Passes the Valves category and two null arguments to the base, then stores the valve
        /// that subscribers switch on.
        /// </summary>
        internal ValveResultEventArgs(StatusTypes value, ValveTypes valve, string message)
            : base(value, DiagnosticTypes.Valves, message, null, null)
        {
            Valve = valve;
        }

        #endregion
    }
}

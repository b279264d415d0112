/*
 * Prism event reporting a reservoir diagnostic outcome with only a status and a message; unlike
 * the heater and sensor results, it carries no component identifier.
 */
using BelraRa.Modules.Diagnostics.Infrastructure.Enums;
using BelraRa.Modules.Diagnostics.Modules.Automated.Infrastructure.Enums;
using BelraRa.Modules.Diagnostics.Modules.Automated.Infrastructure.Events.Base;
using Prism.Events;

namespace BelraRa.Modules.Diagnostics.Modules.Automated.Infrastructure.Events
{
    internal class ReservoirResultEvent : PubSubEvent<ReservoirResultEventArgs>
    {
    }

    internal class ReservoirResultEventArgs : ResultBaseEventArgs
    {
        #region &Public Properties& :: Global
        #endregion
        #region [ Constructor(s) ]

        public ReservoirResultEventArgs()
        {

        }

        #endregion

        #region [ Constructor(s) ]

        /// <summary>
        /// Reports under the PressureSensors category, the same category the pressure sensor
        /// results use.
        /// </summary>
        internal ReservoirResultEventArgs(StatusTypes value, string message)
            : base(value, DiagnosticTypes.PressureSensors, message, null, null)
        {
        }

        #endregion
    }
}

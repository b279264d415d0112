/*
 * Prism event carrying one heater's diagnostic outcome: each result records its status, its
 * message and the heater it belongs to, and the constructor fixes the diagnostic category to
 * heaters.
 */
using BelraRa.Modules.Diagnostics.Infrastructure.Enums;
using BelraRa.Modules.Diagnostics.Modules.Automated.Infrastructure.Enums;
using BelraRa.Modules.Diagnostics.Modules.Automated.Infrastructure.Events.Base;
using Prism.Events;

namespace BelraRa.Modules.Diagnostics.Modules.Automated.Infrastructure.Events
{
    internal class HeaterResultEvent: PubSubEvent<HeaterResultEventArgs>
    {
    }

    internal class HeaterResultEventArgs : ResultBaseEventArgs
    {
        #region [ Constructor(s) ]

        public HeaterResultEventArgs()
        {
            
        }

        #endregion

        #region [ Constructor(s) ]

        /// <summary>
        /// Passes the Heaters category and two null arguments to the base; the recorded heater is
        /// what a subscriber uses to pick the indicator to update.
        /// </summary>
        internal HeaterResultEventArgs(StatusTypes value, HeaterTypes heater, string message)
            : base(value, DiagnosticTypes.Heaters, message, null, null)
        {
            HeaterType = heater;
        }

        #endregion

        #region &Public Properties& :: Global
        internal HeaterTypes HeaterType { get; private set; }



        #endregion
    }
}

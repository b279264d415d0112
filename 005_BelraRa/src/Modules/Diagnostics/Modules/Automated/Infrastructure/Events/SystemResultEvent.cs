/*
 * Prism event for a system-level diagnostic outcome that holds just a status and a message, with
 * no component identifier.
 */
using BelraRa.Modules.Diagnostics.Infrastructure.Enums;
using BelraRa.Modules.Diagnostics.Modules.Automated.Infrastructure.Enums;
using BelraRa.Modules.Diagnostics.Modules.Automated.Infrastructure.Events.Base;
using Prism.Events;

namespace BelraRa.Modules.Diagnostics.Modules.Automated.Infrastructure.Events
{
    internal class SystemResultEvent : PubSubEvent<SystemResultEventArgs>
    {
    }

    internal class SystemResultEventArgs : ResultBaseEventArgs
    {
        #region &Public Properties& :: Global
        #endregion
        #region [ Constructor(s) ]

        public SystemResultEventArgs()
        {

        }

        #endregion

        #region [ Constructor(s) ]

        /// <summary>
        /// Reports under the PressureSensors category, as the reservoir result does, with two null
        /// arguments to the base.
        /// </summary>
        internal SystemResultEventArgs(StatusTypes value, string message)
            : base(value, DiagnosticTypes.PressureSensors, message, null, null)
        {
        }

        #endregion
    }
}

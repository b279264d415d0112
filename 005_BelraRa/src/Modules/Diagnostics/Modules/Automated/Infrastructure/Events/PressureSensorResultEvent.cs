/*
 * Prism event carrying one pressure sensor's diagnostic outcome, tagged with the sensor so a
 * subscriber can route it; the constructor fixes the category to pressure sensors.
 */
using BelraRa.Modules.Diagnostics.Infrastructure.Enums;
using BelraRa.Modules.Diagnostics.Modules.Automated.Infrastructure.Enums;
using BelraRa.Modules.Diagnostics.Modules.Automated.Infrastructure.Events.Base;
using Prism.Events;

namespace BelraRa.Modules.Diagnostics.Modules.Automated.Infrastructure.Events
{
    internal class PressureSensorResultEvent : PubSubEvent<PressureSensorResultEventArgs>
    {
    }

    internal class PressureSensorResultEventArgs : ResultBaseEventArgs
    {
        #region [ Constructor(s) ]

        /// <summary>
        /// Sets nothing here, so PressureSensorType keeps the default value of PressureSensorTypes.
        /// </summary>
        public PressureSensorResultEventArgs()
        {

        }

        #endregion

        #region [ Constructor(s) ]

        /// <summary>
        /// The status and message go to the base with the PressureSensors category and two null
        /// arguments.
        /// </summary>
        internal PressureSensorResultEventArgs(StatusTypes value, PressureSensorTypes sensor, string message)
            : base(value, DiagnosticTypes.PressureSensors, message, null, null)
        {
            PressureSensorType = sensor;
        }

        #endregion

        #region &Public Properties& :: Global
        public PressureSensorTypes PressureSensorType { get; private set; }

        #endregion
    }
}

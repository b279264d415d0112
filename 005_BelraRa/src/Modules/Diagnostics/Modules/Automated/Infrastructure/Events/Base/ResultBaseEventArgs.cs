/*
 * Serves as the shared base for automated-diagnostic result events. A StatusTypes change
 * notification is joined with the diagnostic kind and a message, exposed through IResult.
 */
using System.Runtime.CompilerServices;
using Belrador.MVVM.Events;
using BelraRa.Modules.Diagnostics.Infrastructure.Enums;
using BelraRa.Modules.Diagnostics.Modules.Automated.Infrastructure.Enums;
using BelraRa.Modules.Diagnostics.Modules.Automated.Infrastructure.Interfaces;

namespace BelraRa.Modules.Diagnostics.Modules.Automated.Infrastructure.Events.Base
{
    internal abstract class ResultBaseEventArgs : GenericChangedEventArgs<StatusTypes>, IResult
    {
        #region [ Constructors ]

        public ResultBaseEventArgs()
        {
        }

        /// <summary>
        /// With CallerMemberName, an omitted propertyName becomes the calling member's name. Value,
        /// propertyName and sender go to the generic base, and this class keeps message and
        /// diagnostic.
        /// </summary>
        internal ResultBaseEventArgs(StatusTypes value, DiagnosticTypes diagnostic, string message,
            [CallerMemberName] string propertyName = null, object sender = null)
            : base(value, propertyName, sender)
        {
            Message = message;
            DiagnosticType = diagnostic;
        }

        #endregion [ Constructors ]

        #region [ Properties ]
        public DiagnosticTypes DiagnosticType { get; private set; }
        public string Message { get; private set; }
        /// <summary>
        /// Reads the base class's Value, not the private Value property declared below it, so
        /// Status reflects what the constructor passed up.
        /// </summary>
        public StatusTypes Status
        {
            get { return base.Value; }
        }

        private StatusTypes Value { get; set; }

        #endregion [ Properties ]
    }
}

/*
 * Read-only outcome of one automated diagnostic: its kind, status and message.
 */
using BelraRa.Modules.Diagnostics.Infrastructure.Enums;
using BelraRa.Modules.Diagnostics.Modules.Automated.Infrastructure.Enums;

namespace BelraRa.Modules.Diagnostics.Modules.Automated.Infrastructure.Interfaces {

  internal interface IResult {
    #region Properties

    /// <summary>Gets or sets the diagnostic type.</summary>
    DiagnosticTypes DiagnosticType { get; }

    /// <summary>
    /// Pass, fail or warning outcome.
    /// </summary>
    StatusTypes Status { get; }

    /// <summary>
    /// Text that goes with the status.
    /// </summary>
    string Message { get; }

    #endregion

  }
}

/*
 * Extends the shared IBelradorCommands set with a single extra command for raw export.
 */
using Belrador.Common.Data.Reporting;
using Belrador.MVVM.Commands;

namespace BelraRa.Data.Interfaces
{
    public interface I7200BelradorCommands : IBelradorCommands
    {
        #region PROPERTIES

        BelradorCommand ExportRawCommand { get; }
        #endregion PROPERTIES
    }
}

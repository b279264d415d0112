/*
 * Data recorder for CTS runs; it fixes the method model type to CtsMethodModel and adds nothing to
 * the inherited behaviour.
 */
using BelraRa.Infrastructure.Models.Steps.Base;
using BelraRa.Modules.Cts.Process.Parameters;
using BelraRa.Modules.Methods.Models.Cts;

namespace BelraRa.Modules.Cts.Process.ViewModels
{
    internal class CtsDataRecorder : DataRecorderBase<CtsMethodModel>
    {
        #region Constructors

        internal CtsDataRecorder()
        {
        }

        #endregion
    }
}

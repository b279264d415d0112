/*
 * Common base for the 6L tray steps, fixing the step parameters type to ProcessParameters and
 * passing the core, parameters and event name to StepBase.
 */
using BelraRa.Infrastructure.Models.Steps.Base;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.SixLTray.Process.Parameters;

namespace BelraRa.Modules.SixLTray.Process.Steps.Base
{

    internal abstract class SixLTrayModelBase : StepBase<ProcessParameters>
    {
        #region Constructors

        public SixLTrayModelBase(CoreBase core, ProcessParameters parameters, string currentEvent)
            : base(core, parameters, currentEvent)
        {

        }

        #endregion
    }
}

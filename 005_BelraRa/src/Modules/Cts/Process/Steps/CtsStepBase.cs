/*
 * Shared base for the CTS steps: it binds the line-step base to the CTS parameter and method
 * types, forwards core, parameters and step id unchanged, and adds a helper that turns off the
 * Trap 2 controller's setpoint alias.
 */
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Models.Steps.Base;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Cts.Process.Parameters;
using BelraRa.Modules.Methods.Models.Cts;

namespace BelraRa.Modules.Cts.Process.Steps {
    internal abstract class CtsStepBase : 
        CtsLineStepBase<CtsParameters, CtsMethodModel> {
        #region Constructors

        internal CtsStepBase(CoreBase core, CtsParameters parameters,string id) : 
            base(core, parameters, id) { }

        #region Protected Methods
        protected void DisableTrap2SetpointAlias() {
            Instrument.Instrument7200.TemperatureZones.Trap2.Controller.DisableSetpointAlias();
        }
        #endregion
        #endregion

    }
}

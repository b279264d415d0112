/*
 * Builds flow-rate parameters from the cloned configuration and the argument, then cleans up and
 * returns the core to idle setpoints without performing any step. The result is always false,
 * which callers read as success.
 */
using BelraRa.Modules.FlowRate.Process.Steps;
using Prism.Events;
using BelraRa.Modules.FlowRate.Process.Parameters;
using BelraRa.Models.Core;

namespace BelraRa.Modules.FlowRate.Process
{
    internal class FlowRateProcessTest : Belrador.Common.Modules.Process.ProcessBase
    {
        readonly BelraRa.Models.Core.Core _Core;

        internal FlowRateProcessTest(IEventAggregator eventAggregator, BelraRa.Models.Core.Core core)
            : base(eventAggregator)
        {
            this._Core = core;
        }

        protected override bool PerformProcess(object arg)
        {
            var fail = false;

            var parameters = this.CreateParameters();
            // The unbox still requires a boxed double, so a wrong argument type throws
            // InvalidCastException before cleanup runs.
            parameters.FlowRate = (double)arg;

            // fail is still false here, so the process always reports success.
            CleanUp(fail);
            return fail;
        }

        void CleanUp(bool isCancelled)
        {
            this._Core.IdleSetpoints();
            base.CleanUp();
        }

        Parameters.ProcessParameters CreateParameters()
        {
            return new Parameters.ProcessParameters(
                _Core.ConfigurationViewModel.ShallowCloneOfUnderLyingModel(),
                ProcessStatusPublisher);
        }
    }
}

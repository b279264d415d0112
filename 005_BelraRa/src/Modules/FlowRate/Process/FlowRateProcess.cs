/*
 * Runs one flow at a requested rate: it clones the current configuration into process parameters,
 * stores the rate, and performs the S01FlowRate step. Cleanup and idle setpoints follow regardless
 * of the outcome. The return value is true when the step fails.
 */
using BelraRa.Models.Core;
using Prism.Events;

namespace BelraRa.Modules.FlowRate.Process
{
    internal sealed class FlowRateProcess : Belrador.Common.Modules.Process.ProcessBase
    {
        readonly BelraRa.Models.Core.Core _Core;

        internal FlowRateProcess(IEventAggregator eventAggregator, BelraRa.Models.Core.Core core)
            : base(eventAggregator)
        {
            this._Core = core;
        }
        protected override bool PerformProcess(object obj)
        {
            bool fail = false;

            if (!IsValid())
            {
                fail = true;

                return fail;
            }

            var parameters = new Parameters.ProcessParameters(_Core.ConfigurationViewModel.ShallowCloneOfUnderLyingModel(), ProcessStatusPublisher);
            // A direct unbox works only for a boxed double; a boxed int or a string throws
            // InvalidCastException here.
            parameters.FlowRate = (double)obj;

            if (!fail && !PerformWork(new Process.Steps.S01FlowRate(_Core, parameters)))
                fail = true;

            CleanUp(fail);

            // Idle setpoints are applied after cleanup on every path past validation.
            _Core.IdleSetpoints();

            return fail;
        }

        void CleanUp(bool isCancelled)
        {
            // On failure the last status message is kept rather than cleared.
            if(!isCancelled) SetStatus(string.Empty);
            base.CleanUp();
        }

        bool IsValid()
        {
            return true;
        }
    }
}

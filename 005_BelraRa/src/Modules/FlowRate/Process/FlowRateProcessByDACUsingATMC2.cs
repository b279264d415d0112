/*
 * Runs the S01FlowRateByDACUsingATMC2 step with a DAC value parsed from the argument's text.
 * Parameters come from a shallow clone of the current configuration. Cleanup always returns the
 * core to idle setpoints, and the result is true when the step fails.
 */
using Belrador.Common.Modules.Process;
using BelraRa.Models.Core;
using Prism.Events;
using System;

namespace BelraRa.Modules.FlowRate.Process
{
    internal class FlowRateProcessByDACUsingATMC2 : ProcessBase
    {
        readonly BelraRa.Models.Core.Core _Core;

        internal FlowRateProcessByDACUsingATMC2(IEventAggregator eventAggregator, BelraRa.Models.Core.Core core)
            : base(eventAggregator)
        {
            this._Core = core;
        }

        protected override bool PerformProcess(object arg)
        {
            var fail = false;

            var parameters = this.CreateParameters();
            // The argument's text must be a whole number from 0 to 255: "256" throws
            // OverflowException, "1.5" throws FormatException, and a null argument throws before
            // parsing.
            parameters.FlowRateDAC = Byte.Parse(arg.ToString());

            if (!fail && !this.PerformWork(new Steps.S01FlowRateByDACUsingATMC2(this._Core, parameters)))
                fail = true;

            CleanUp(fail);
            return fail;
        }

        void CleanUp(bool isCancelled)
        {
            // Here idle setpoints are applied before the base cleanup, and the status is not
            // cleared on either outcome.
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

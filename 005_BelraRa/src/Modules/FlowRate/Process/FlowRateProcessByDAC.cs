/*
 * Runs a flow driven by a fixed DAC value rather than a rate. The argument is converted to a byte
 * and placed in parameters cloned from the current configuration, then the S01FlowRateByDAC step
 * is performed. Cleanup and idle setpoints follow, and true is returned on failure.
 */
using BelraRa.Models.Core;
using Prism.Events;
using System;

namespace BelraRa.Modules.FlowRate.Process
{
    internal sealed class FlowRateProcessByDAC : Belrador.Common.Modules.Process.ProcessBase
    {
        readonly BelraRa.Models.Core.Core _Core;

        internal FlowRateProcessByDAC(IEventAggregator eventAggregator, BelraRa.Models.Core.Core core)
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
            // Convert.ToByte throws OverflowException for values outside 0–255 (for example 300)
            // and returns 0 for a null argument.
            parameters.FlowRateDAC = Convert.ToByte(obj);

            if (!fail && !PerformWork(new Process.Steps.S01FlowRateByDAC(_Core, parameters)))
                fail = true;

            CleanUp(fail);

            // Runs after cleanup on both success and failure.
            _Core.IdleSetpoints();

            return fail;
        }

        void CleanUp(bool isCancelled)
        {
            // Only a successful run clears the status line.
            if(!isCancelled) SetStatus(string.Empty);
            base.CleanUp();
        }

        bool IsValid()
        {
            return true;
        }
    }
}

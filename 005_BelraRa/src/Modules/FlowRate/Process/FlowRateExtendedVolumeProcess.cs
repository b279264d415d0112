/*
 * Runs one extended-volume flow: it builds process parameters from a shallow clone of the current
 * configuration, takes the target volume from the argument, and hands them to the
 * S01FlowRateExtendedVolume step. Cleanup and a return to idle setpoints follow whether or not the
 * step succeeds. The result is true on failure.
 */
using BelraRa.Models.Core;
using Prism.Events;
using System;

namespace BelraRa.Modules.FlowRate.Process
{
    internal sealed class FlowRateExtendedVolumeProcess : Belrador.Common.Modules.Process.ProcessBase
    {
        readonly BelraRa.Models.Core.Core _Core;

        internal FlowRateExtendedVolumeProcess(IEventAggregator eventAggregator, BelraRa.Models.Core.Core core)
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
            parameters.Volume = Convert.ToDouble(obj);

            if (!fail && !PerformWork(new Process.Steps.S01FlowRateExtendedVolume(_Core, parameters)))
                fail = true;

            CleanUp(fail);

            // This runs after cleanup on both success and failure, so the hardware is put back to
            // idle setpoints even when the step fails.
            _Core.IdleSetpoints();

            return fail;
        }

        void CleanUp(bool isCancelled)
        {
            // Status is cleared only on success, so after a failure the step's last message stays
            // visible.
            if(!isCancelled) SetStatus(string.Empty);
            base.CleanUp();
        }

        bool IsValid()
        {
            return true;
        }
    }
}

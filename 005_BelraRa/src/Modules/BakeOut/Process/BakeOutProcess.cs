/*
 * Runs a bake-out by choosing step objects from the configured 7200 type and running each one
 * through PerformWork. A false result from PerformWork marks the run as cancelled, and the
 * `!isCancelled` guards then skip every later step. For the C117 variant, the object passed in
 * picks a single reverse, forward or ultra-light step. When that object is not a BakeOutTypes
 * value, all three steps run in that order. CleanUp always runs last: it either starts cool-down
 * after a completed run or restores idle setpoints after a cancelled one.
 */
using System;
using System.Threading.Tasks;
using BelraRa.Infrastructure.Extensions;
using BelraRa.Models.Core;
using BelraRa.Modules.C117.Process.Parameters;
using BelraRa.Modules.BakeOut.Process.Steps;
using BelraRa.Modules.C117.Process.Steps;
using BelraRa.Modules.BakeOut.Process.Parameters;
using Belrador.Common.Modules.Process;
using Prism.Events;
using Belrador.Logging;
using Belrador.Common.Modules.Timers;
using BelraRa.Infrastructure.Enums;

namespace BelraRa.Modules.BakeOut.Process
{
    internal sealed class BakeOutProcess : ProcessBase
    {
        private readonly Core _Core;

        internal BakeOutProcess(IEventAggregator eventAggregator, Core core)
            : base(eventAggregator)
        {
            _Core = core;
        }

        protected override bool PerformProcess(object obj)
        {
            var isCancelled = false;

            if (!IsValid())
            {
                isCancelled = true;
                return isCancelled;
            }

            // The bake-out parameters are built from the configuration and temperature models
            // taken from the core, plus this process's status publisher.
            var parameters = new ProcessParameters(this._Core.ConfigurationViewModel.ShallowCloneOfUnderLyingModel(), this.ProcessStatusPublisher, this._Core.Temperatures.ShallowCloneOfUnderLyingModel());
            var e7200Value = parameters.Configuration.E7200Value;
            if (e7200Value == E7200Types.Is7200Cts)
            {
                if (!isCancelled && !PerformWork(new S01_CtsBakeOut(_Core, parameters))) isCancelled = true;
            }
            else if (e7200Value.Is7200CtsC2())
            {
                if (!isCancelled && !PerformWork(new S01_C2BakeOut(_Core, parameters))) isCancelled = true;
            }
            else if (e7200Value.Is7200CtsC117())
            {
                // C117 steps take C117Parameters instead, whose constructor has no temperatures
                // argument, so Temperatures is assigned straight afterwards.
                var cparameters = new C117Parameters(this._Core.ConfigurationViewModel.ShallowCloneOfUnderLyingModel(), this.ProcessStatusPublisher);
                cparameters.Temperatures = this._Core.Temperatures.ShallowCloneOfUnderLyingModel();
                // A BakeOutTypes value outside Reverse, Forward and UltraLight matches no branch,
                // so no step runs and the run counts as completed.
                if (obj is BakeOutTypes type)
                {
                    if (type.Equals(BakeOutTypes.Reverse))
                    {
                        if (!isCancelled && !PerformWork(new S01_ReverseBakeOut(_Core, cparameters))) isCancelled = true;
                    }
                    else if (type.Equals(BakeOutTypes.Forward))
                    {
                        if (!isCancelled && !PerformWork(new S02_ForwardBakeOut(_Core, cparameters))) isCancelled = true;
                    }
                    else if (type.Equals(BakeOutTypes.UltraLight))
                        if (!isCancelled && !PerformWork(new S03_UltraLightBakeOut(_Core, cparameters))) isCancelled = true;
                }
                else
                {
                    // Fixed order: reverse, then forward, then ultra-light; once one returns false
                    // the remaining lines do nothing.
                    if (!isCancelled && !PerformWork(new S01_ReverseBakeOut(_Core, cparameters))) isCancelled = true;
                    if (!isCancelled && !PerformWork(new S02_ForwardBakeOut(_Core, cparameters))) isCancelled = true;
                    if (!isCancelled && !PerformWork(new S03_UltraLightBakeOut(_Core, cparameters))) isCancelled = true;
                }
            }

            // This is also reached when the 7200 type matches no branch; isCancelled is then
            // false, so cool-down is started.
            CleanUp(isCancelled);
            return isCancelled;
        }

        private void CleanUp(bool isCancelled)
        {
            var isCoolDownAutomationRequired = false;

            if (!isCancelled)
            {
                //Clean up when user manually lets the method run to completion
                isCoolDownAutomationRequired = true;
            }
            else
            {
                // A cancelled run returns the heaters to idle setpoints instead of starting
                // cool-down.
                _Core.IdleSetpoints();
            }

            // Base cleanup finishes before cool-down is scheduled, so cool-down never overlaps it.
            base.CleanUp();

            if (isCoolDownAutomationRequired)
            {
                // Cool-down is queued on the thread pool, so PerformProcess returns without
                // waiting for it to end.
                Task.Run(() => this._Core.CoolDownProcess());
            }
        }

        private bool IsValid()
        {
            return true;
        }
    }
}

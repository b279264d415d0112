/*
 * Runs the pressurizing half of a flush cycle. On each tick it holds the pressure fill gas valve
 * open until the flush pressurization time in seconds has passed, then closes the valve and stops
 * the timer. The timeout is disabled, and Finish closes the valve again.
 */
using BelraRa.Models;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Configuration.Models;
using BelraRa.Modules.LeakCheck.Process.Parameters;
using System;

namespace BelraRa.Modules.LeakCheck.Process.Steps
{
    internal sealed class S03_FlushPressurize : LeakCheckStepBase
    {
        public S03_FlushPressurize(CoreBase core, ProcessParameters parameters) : base(core, parameters, "Flush")
        {
            IsTimeOutEnabled = false;
        }

        protected override bool Finish()
        {
            this.StopPressurization();

            return base.Finish();
        }

        private bool IsPressurizing()
        {
            if (Elapsed.TotalSeconds < LeakCheckModel.FlushPressurizationDuration)
            {
                SetStatus($@"Cycle {Parameters.CurrentCycle} Pressurizing {Elapsed.TotalSeconds.ToString("N0")} ({LeakCheckModel.FlushPressurizationDuration}) sec");
                // The valve is opened again on every tick within the window, not only on the first
                // tick.
                StartPressurization(); return true;
            }
            StopPressurization();
            return false;
        }

        protected override void Tick()
        {
            try
            {
                if (IsPressurizing()) return;
                base.StopTimer();
            }
            catch (Exception ex)
            {
                // Any exception from the valve or status calls is reported through SetError with
                // its message instead of escaping the timer tick.
                SetError(ex.Message, true);
            }
        }

        private void StartPressurization()
        {
            Valves.CtsPressureFillGasValve = true;
        }

        private void StopPressurization()
        {
            Valves.CtsPressureFillGasValve = false;
        }
    }
}

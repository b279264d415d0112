/*
 * Runs the evacuation half of a flush cycle. On each timer tick it keeps the vacuum on and reports
 * progress until the flush evacuation time has passed, then turns the vacuum off and stops the
 * timer. The step's own timeout is disabled, so the configured duration alone ends it.
 */
using BelraRa.Models;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Configuration.Models;
using BelraRa.Modules.LeakCheck.Process.Parameters;
using System;

namespace BelraRa.Modules.LeakCheck.Process.Steps
{
    internal sealed class S02_FlushEvac : LeakCheckStepBase
    {
        public S02_FlushEvac(CoreBase core, ProcessParameters parameters) : base(core, parameters, "Flush")
        {
            IsTimeOutEnabled = false;
        }

        /// <summary>
        /// Stopping the vacuum here as well switches it off however Finish is reached.
        /// </summary>
        protected override bool Finish()
        {
            this.StopVacuum();

            return base.Finish();
        }

        private bool IsVacuuming()
        {
            if (Elapsed.TotalSeconds < LeakCheckModel.FlushEvacuationDuration)
            {
                // With a 15 second setting and 14.6 seconds elapsed, N0 rounding shows "Vacuuming
                // 15 (15) sec" while the vacuum continues.
                SetStatus($@"Cycle {Parameters.CurrentCycle} Vacuuming {Elapsed.TotalSeconds.ToString("N0")} ({LeakCheckModel.FlushEvacuationDuration}) sec");
                StartVacuum(); return true;
            }
            StopVacuum();
            return false;
        }

        protected override void Tick()
        {
            try
            {
                if (IsVacuuming()) return;
                base.StopTimer();
            }
            catch (Exception ex)
            {
                SetError(ex.Message, true);
            }
        }
    }
}

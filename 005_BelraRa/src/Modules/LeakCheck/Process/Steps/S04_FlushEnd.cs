/*
 * Closes one position's flush sequence. On its first tick it stamps the end time, stores the
 * system pressure rounded to two decimals as the end pressure, marks the item passed, shows the
 * inlet and position, and stops the timer. Finish switches the vacuum off.
 */
using Belrador.Common.Modules.Sequence.Enums;
using BelraRa.Models;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Configuration.Models;
using BelraRa.Modules.LeakCheck.Process.Parameters;
using System;

namespace BelraRa.Modules.LeakCheck.Process.Steps
{
    internal sealed class S04_FlushEnd : LeakCheckStepBase
    {
        public S04_FlushEnd(CoreBase core, ProcessParameters parameters) : base(core, parameters, "Flush")
        {
            IsTimeOutEnabled = false;
        }

        protected override bool Finish()
        {
            this.StopVacuum();

            return base.Finish();
        }

        private void RecordEndData()
        {
            // Setting EndTime first also raises Elapsed on the item; if the pressure read then
            // throws, the end time is already recorded but the status is not set to passed.
            LeakCheckItem.EndTime = DateTime.Now;
            LeakCheckItem.EndPressure = Math.Round(PressureSensors.System.Value, 2);
            LeakCheckItem.Status = SequenceStatus.Passed;
        }

        private void RecordEvacuationPressure()
        {
            LeakCheckItem.EvacuationPressure = Math.Round(PressureSensors.System.Value, 2);
        }

        protected override void Tick()
        {
            try
            {
                RecordEndData();
                SetStatus($@"Inlet: {LeakCheckItem.Inlet.ToString()} Position: {LeakCheckItem.Position.ToString()}");
                base.StopTimer();
            }
            catch (Exception ex)
            {
                SetError(ex.Message, true);
            }
        }
    }
}

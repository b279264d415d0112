/*
 * Flushes the PCS valve for 30 seconds. Once the eight-port, trap and loop valves are in the
 * STD-M2 flow arrangement, it holds both traps at their trapping temperatures and keeps the GC
 * split valve open until 0.5 min has elapsed, then closes it and stops the timer. On finish it
 * records end-of-step data before turning all valves off, and it reports under group id 3.
 */
using System;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.Cts.Process.Parameters;
using BelraRa.Models.Core.Base;

namespace BelraRa.Modules.Cts.Process.Steps
{
    #region CTS Step 3C (PCS Flush)

    internal sealed class S03C_PCSFlush : CtsStepBase
    {
        #region Constructors

        public S03C_PCSFlush(CoreBase core, CtsParameters parameters)
            : base(core, parameters, "3C")
        {
            GroupId = "3";
        }

        #endregion
        
        #region Overriden Methods

        protected override bool Finish()
        {
            RecordEndOfStepData();

            Valves.TurnOffAllValves();

            return base.Finish();
        }

        protected override void Tick()
        {
            if (!SetValvesAndGetSuccess(Belrador.IMS.Enums.EightPortValvePositions.STDM2Flow, TrapValvePositions.M2M3,
                LoopValvePositions.Inline))
                return;

            ControlHeater1(Method.Trap1TrappingTemperature, 25, 3, -1);
            ControlHeater2(Method.Trap2TrappingTemperature, 25, 3, -1);

            // Thirty seconds is 0.5 min, which is the value Elapsed.TotalMinutes is compared
            // against.
            var pcs = new TimeSpan(0, 0, 30);

            if (Elapsed.TotalMinutes < pcs.TotalMinutes)
            {
                Valves.GCSplitValve = true;
                SetStatusByMinutes("Flush PCS valve", Elapsed, pcs);
            }
            else
            {
                Valves.GCSplitValve = false;
                StopTimer();
            }
        }

        #endregion
    }
    #endregion
}

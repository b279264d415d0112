/*
 * Flushes the inlet manifold for a fixed one minute when the method enables the sweep-purge inlet
 * flush. During the flush the valves sit on the M1M2 block and M2M3 trap path, trap 1 is unheated
 * and trap 2 is held ten below its M1M2 temperature. When the flush is disabled, the step stops on
 * its first tick without touching valves or heaters.
 */
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Cts.Process.Parameters;
using BelraRa.Infrastructure.Extensions;
using Belrador.MVVM;

namespace BelraRa.Modules.Cts.Process.Steps
{
    internal sealed class S14B_InletFlush : CtsStepBase
    {
        #region Fields

        /// <summary>
        /// Fixed flush length, not read from the method.
        /// </summary>
        private readonly double _Duration;

        #endregion Fields

        #region Constructors

        public S14B_InletFlush(CoreBase core, CtsParameters parameters)
            : base(core, parameters, "14B")
        {
            _Duration = 1; //in minutes
        }

        #endregion Constructors

        #region Methods

        protected override bool Finish()
        {
            RecordEndOfStepData();
            return base.Finish();
        }

        protected override void Tick()
        {
            if (Method.IsSweepPurgeInletFlushEnabled)
            {
                // Until the valves are in place the tick returns early and the flush check below
                // is not reached.
                if (!SetValvesAndGetSuccess(Belrador.IMS.Enums.EightPortValvePositions.RotaryValveBlockM1M2, BelraRa.Infrastructure.Enums.TrapValvePositions.M2M3, BelraRa.Infrastructure.Enums.LoopValvePositions.Inline)) return;

                Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetHeaterMax(0);
                Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint(25);

                ControlHeater2(Method.Trap2M1M2Temperature - 10, 10, -3, 1);

                // With a length of 1, the step ends on the first tick at or after 60 s elapsed.
                if (Elapsed.TotalMinutes < _Duration)
                {
                    SetStatusByMinutes("Flushing Inlet Manifold", Elapsed.TotalMinutes, _Duration);
                    return;
                }
            }
            StopTimer();
        }

        #endregion Methods
    }
}

/*
 * Step 15B: with the traps on M2M3, it sets the rotary blocks and bulkheads to their M2 preheat
 * and desorb temperatures and waits out the air peak delay. It then sets Trap 2 to its preheat
 * temperature and ends.
 */
using BelraRa.Infrastructure.Models.Steps.Base;
using BelraRa.Modules.Cts.Process.Parameters;
using BelraRa.Modules.Methods.Models.Cts;
using BelraRa.Infrastructure.Enums;
using Belrador.IMS.Enums;
using BelraRa.Models.Core.Base;

namespace BelraRa.Modules.Cts.Process.Steps {
    internal sealed class S15B_C2 : CtsStepBase {
        public S15B_C2(CoreBase core, CtsParameters parameters) : base(core, parameters, "15B") { }

        #region Overrides of StepBaseAbst<CtsParameters,CtsMethodModel>
        protected override bool Finish() {
            RecordEndOfStepData();
            Valves.TurnOffAllValves();
            return base.Finish();
        }

        protected override bool Start() {
            // No extra start work is done here; the override only passes the base result through.
            bool ret = base.Start();
            return ret;
        }

        protected override void Tick()
        {
            // Each tick returns early until the valves reach these positions, so no setpoint or
            // timing check below runs before then.
            if (!SetValvesAndGetSuccess(EightPortValvePositions.MountableExternal2, TrapValvePositions.M2M3,
                LoopValvePositions.Inline)) return;
            TurnOffAllFans();
            //heaters
            Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetSetpoint(Method.RotaryValveBlockM2PreheatTemperature);

            Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetSetpoint(Method.RotaryValveBlockM2PreheatTemperature);

            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetSetpoint(Method.BulkHead1M2PreheatTemperature);
            Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetSetpoint(Method.BulkHead2DesorbTemperature);

            // Example: with AirPeakDelayDuration 0.5, the delay status shows for the first 30
            // seconds of elapsed time; the first tick past that sets Trap 2 and stops the timer in
            // the same pass.
            if (Elapsed.TotalMinutes < Method.AirPeakDelayDuration) {
                SetStatusByMinutes("Air Peak Delay", Elapsed.TotalMinutes, Method.AirPeakDelayDuration);
            }
            else {
                Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetHeaterMax(255);
                Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetSetpoint(Method.Trap2PreheatTemperature);
                StopTimer();
            }
        }
        #endregion
    }
}

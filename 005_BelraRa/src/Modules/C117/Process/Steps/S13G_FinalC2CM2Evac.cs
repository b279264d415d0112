/*
 * Repeats the C2CM2 reservoir vacuum check at the end of the sequence. When C2FM2 volume transfer
 * control is enabled, each tick sets the M1 bulkhead to its M2 preheat temperature and runs the
 * trap heaters and the reservoir controller. It then waits until Res1 is within 0.3 of the initial
 * reservoir vacuum. With the control disabled, the first tick reaches StopTimer. Unlike the
 * pre-check, it sets no bypass valve, and Finish does not re-enable the carrier bypass.
 */
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.C117.Process.Parameters;
using BelraRa.Models.Core.Base;

namespace BelraRa.Modules.C117.Process.Steps
{
    internal sealed class S13G_FinalC2CM2Evac : C117StepBase
    {
        public S13G_FinalC2CM2Evac(CoreBase core, C117Parameters parameters)
            : base(core, parameters, "13G")
        {
            Description = "Final Check of the C2CM2 Reservoir";
        }

        protected override void UpdateCSVStepValues()
        {
            // Nothing to add
        }

        protected override bool Finish()
        {
            RecordEndOfStepData();
            TurnOffAllValves(false, false, false);
            return base.Finish();
        }

        protected override void Tick()
        {
            if (Method.IsC2FM2VolumeTransferControlEnabled)
            {
                // Written on every enabled tick before the pressure check, so the bulkhead
                // setpoint is in place while the reservoir settles.
                Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetSetpoint(Method.BulkHead1M2PreheatTemperature);
               
                ControlAllTraps();
                C2CM2ReservoirController();

                // With a target of 1.0, readings below 0.7 or above 1.3 keep the step waiting;
                // anything from 0.7 to 1.3 reaches StopTimer.
                if (PressureSensors.Res1.Value < Method.C2FM2InitialReservoirVacuum - 0.3)
                {
                    SetStatus($"Pressurizing to {Method.C2FM2InitialReservoirVacuum}");
                    return;
                }

                if (PressureSensors.Res1.Value > Method.C2FM2InitialReservoirVacuum + 0.3)
                {
                    SetStatus($"Evacuating to {Method.C2FM2InitialReservoirVacuum}");
                    return;
                }
            }

            StopTimer();
        }

        protected override void ControlC2FTrap()
        {
            ControlC2FTrap(Method.C2FTrappingTemperature, 25, 3, -1);
        }

        protected override void ControlC2Trap()
        {
            Fans.C2TrapFan = false;
            Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetHeaterMax(0);
            Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetSetpoint(25);
        }

        protected override void ControlTrap1()
        {
            Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetHeaterMax(0);
            Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint(25);
        }

        protected override void ControlTrap2()
        {
            ControlHeater2(Method.Trap2M1M2Temperature - 10, 25, -3, 1);
        }

        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(Method.WaterTrapTrappingTemperature, 25, 3, -1);
        }
    }
}

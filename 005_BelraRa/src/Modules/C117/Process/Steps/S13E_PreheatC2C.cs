/*
 * Heats the water trap toward the method's water trap preheat temperature and ends as soon as it
 * is within 5 degrees of it; there is no hold time. The valves stay in
 * FillMethaneIsolation/M1M2/Inline, and nothing else runs on a tick until they are set. Meanwhile
 * the C2F trap is driven to its C2 separation temperature, and the C2 trap and Trap1 are held
 * unheated. Start and Finish turn alias mode on and off for the water trap zone.
 */
using Belrador.IMS.Enums;
using Belrador.SL2.Interfaces;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.C117.Process.Parameters;
using BelraRa.Models.Core.Base;

namespace BelraRa.Modules.C117.Process.Steps
{
    internal sealed class S13E_PreheatC2C : C117StepBase
    {
        public S13E_PreheatC2C(CoreBase core, C117Parameters parameters)
            : base(core, parameters, "13E")
        {
            Description = "Preheat C2C";
        }

        protected override void UpdateCSVStepValues()
        {
            // The duration column receives this literal text, not the value of the hold duration.
            UpdateCSVItem("Duration", "WaterTrapPreheatHoldDuration");
            UpdateCSVItem("WaterTrap", $"{TemperatureZoneAliases.Preheat}");
            UpdateCSVItem("C2F", $"{C2FStates.Separation}");
            UpdateCSVItem("CtsResIsoValve", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("CtsEvacReservoir", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("UltraLightPurgeGas", ConvertTrueFalseToOnOff(false));
        }

        protected override bool Finish()
        {
            RecordEndOfStepData();
            Instrument.Instrument7200.TemperatureZones.WaterTrap.Controller.DisableSetpointAlias();
            TurnOffAllValves(false, false, false);
            return base.Finish();
        }

        protected override bool Start()
        {
            Instrument.Instrument7200.TemperatureZones.WaterTrap.Controller.EnableSetpointAlias(); // Enable The ability to use the Alias (vs the number number)
            Instrument.Instrument7200.TemperatureZones.WaterTrap.Controller.SetSetpointAlias(Method.WaterTrapPreheatTemperature); // Set the Alias to the desired temp

            return base.Start();
        }

        protected override void Tick()
        {
            if (!SetValvesAndGetSuccess(EightPortValvePositions.FillMethaneIsolation, TrapValvePositions.M1M2, LoopValvePositions.Inline))
                return;

            ControlAllTraps();

            // With a preheat temperature of 100, the step waits while the reading is below 95 and
            // finishes at 95 or above.
            if (Instrument.Instrument7200.TemperatureZones.WaterTrap.Value < Method.WaterTrapPreheatTemperature - 5)
            {
                SetStatusByTemperature("Preheat C2C", Instrument.Instrument7200.TemperatureZones.WaterTrap.Value, Method.WaterTrapPreheatTemperature);
                return;
            }

            StopTimer();
        }

        protected override void ControlC2FTrap()
        {
            // Unlike the neighbouring steps, the C2F trap is controlled at the separation
            // temperature, with 200 as the second argument.
            ControlC2FTrap(Method.C2FC2SeparationTemperature, 200, 3, -1);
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
            Instrument.Instrument7200.Fans.WaterTrapFan = false;
            Instrument.Instrument7200.TemperatureZones.WaterTrap.Controller.SetHeaterMax(200);
            // The setpoint is 20 degrees above the preheat value, with heater max 200 and the fan
            // off. With a preheat of 100 the controller aims at 120, while Tick finishes at 95.
            Instrument.Instrument7200.TemperatureZones.WaterTrap.Controller.SetSetpoint(Method.WaterTrapPreheatTemperature + 20);
        }
    }
}

/*
 * Heats the C2F trap to its preheat temperature with the IMS valves set to M1Desorb_M2Desorb, M2M3
 * and Inline. Each Tick waits for those valve positions, then applies the trap, rotary and
 * bulkhead setpoints. It then compares the C2F reading with the method's preheat temperature.
 * While the reading is more than 5 below it, C2F carrier flow stays on and the GC split valve
 * stays closed; otherwise the timer stops. ControlC2FTrap gives the C2F heater its preheat
 * setpoint with its fan off, and Finish shuts two valve cards with C2FCarrier set on between them.
 */
using BelraRa.Infrastructure.Constants;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.C117.Process.Parameters;
using BelraRa.Modules.Shared.Process;
using BelraRa.Models.Core.Base;
using Belrador.IMS.Enums;

namespace BelraRa.Modules.C117.Process.Steps
{
    /// <summary>
    /// Preheat the C2F trap
    /// </summary>
    internal sealed class S16A_PreheatC2F : C117StepBase
    {
        #region Constructor

        public S16A_PreheatC2F(CoreBase core, C117Parameters parameters) : base(core, parameters, "16A")
        {
            Description = "Preheat C2F";
        }
        #endregion

        #region Methods

        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Duration", "Until Trap 2 Setpoint - 10");
            UpdateCSV_IMSValvePositions(EightPortValvePositions.M1Desorb_M2Desorb, TrapValvePositions.M2M3, LoopValvePositions.Inline);

            UpdateCSVItem("Trap2", string.Format("{0}", "Preheat"));
            UpdateCSVItem("WtToC2F3Way", ConvertTrueFalseToOnOff(false));
        }

        protected override bool Finish()
        {
            RecordEndOfStepData();

            Valves.TurnOffValves(UnicardTypes.Four, false);

            // C2FCarrier is set after the Four-card shutdown, so that call cannot clear it; the
            // Six-card shutdown follows.
            Valves.C2FCarrier = true;

            Valves.TurnOffValves(UnicardTypes.Six, false);

            return base.Finish();
        }

        protected override bool Start()
        {
            return base.Start();
        }
        #endregion

        #region Control
        protected override void Tick()
        {
            // No heater or valve changes happen on this Tick until all three valve positions are
            // confirmed.
            if (!SetValvesAndGetSuccess(EightPortValvePositions.M1Desorb_M2Desorb, TrapValvePositions.M2M3, LoopValvePositions.Inline))
                return; 

            ControlAllTraps();

            //Bring the system up to temperature
            Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetSetpoint(Method.RotaryValveBlockM2PreheatTemperature);
            Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetSetpoint(Method.RotaryValveBlockM2PreheatTemperature);

            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetSetpoint(Method.BulkHead1M2PreheatTemperature);
            Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetSetpoint(Method.BulkHead2DesorbTemperature);

            // Example: with a preheat temperature of 150, Ticks keep heating while C2F reads below
            // 145, and a reading of 145 or more stops the timer.
            if (Instrument.Instrument7200.TemperatureZones.C2F.Value < Method.C2FPreheatTemperature - 5)
            {
                Valves.C2FCarrier = true;
                Valves.GCSplitValve = false;

                SetStatusByTemperature("Preheat C2F", Instrument.Instrument7200.TemperatureZones.C2F.Value, Method.C2FPreheatTemperature);
            }
            else
            {
                StopTimer();
            }
        }

        protected override void ControlC2FTrap()
        {
            Fans.C2FFan = false;

            // The C2F heater gets a maximum of 200, below the 255 the rotary blocks get, and its
            // fan is switched off while it heats.
            Instrument.Instrument7200.TemperatureZones.C2F.Controller.SetHeaterMax(200);
            Instrument.Instrument7200.TemperatureZones.C2F.Controller.SetSetpoint(Method.C2FPreheatTemperature);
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
            // Trap 2 setpoint is 10 below Trap2M1M2Temperature.
            ControlHeater2(Method.Trap2M1M2Temperature - 10, 25, TrapControlFanState.Off, TrapControlSplitValveState.On);
        }

        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(Method.WaterTrapTrappingTemperature, 25, TrapControlFanState.On, TrapControlSplitValveState.Off);
        }
        #endregion

    }
}

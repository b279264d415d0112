/*
 * Desorbs the C2 trap toward the GC for a timed period while the GC run is started. Each Tick
 * confirms the IMS valve positions and applies the trap, rotary and bulkhead setpoints. It then
 * stamps the inject time if none is recorded and calls StartGC. While elapsed minutes are below
 * FIDC2DesorbDuration, WtToC2F3Way stays open; after that it closes, the GC is stopped and the
 * timer stops. Finish records end data, stops the GC and shuts two valve cards with C2FCarrier set
 * on between them.
 */
using BelraRa.Infrastructure.Constants;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.C117.Process.Parameters;
using BelraRa.Modules.Shared.Process;
using BelraRa.Models.Core.Base;
using Belrador.IMS.Enums;
using System;

namespace BelraRa.Modules.C117.Process.Steps
{
    /// <summary>
    /// Desorb C2 to the GC while the GC run is started
    /// </summary>
    internal sealed class S26_FIDC2Desorb : C117StepBase
    {
        #region Constructor

        public S26_FIDC2Desorb(CoreBase core, C117Parameters parameters) : base(core, parameters, "26A")
        {
            Description = "C2 Desorb";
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

            // StopGC is called here as well as at the end of Tick, so a step that ends through
            // Finish still stops the GC.
            StopGC();

            Valves.TurnOffValves(UnicardTypes.Four, false);

            // C2FCarrier is set after the Four-card shutdown so that call cannot clear it; the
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

            //if the inject time has not been set, set it for the current time.
            if (Parameters.SequenceItem.InjectTime == null)
                Parameters.SequenceItem.InjectTime = DateTime.Now;

            // StartGC runs after the inject time is stamped, on every Tick that passes the valve
            // check.
            StartGC();

            // Example: with a 3 minute desorb, Ticks up to 2.99 minutes keep WtToC2F3Way open, and
            // the first Tick at 3 minutes or later closes it, stops the GC and stops the timer.
            if (Elapsed.TotalMinutes < Method.FIDC2DesorbDuration)
            {
                Valves.WtToC2F3Way = true;

                SetStatusByMinutes("Desorb C2", Elapsed.TotalMinutes, Method.FIDC2DesorbDuration);
            }
            else
            {
                Valves.WtToC2F3Way = false;

                StopGC();

                StopTimer();
            }
        }

        protected override void ControlC2FTrap()
        {
            Fans.C2FFan = false;

            // C2F is held at its preheat temperature with a heater maximum of 200 and its fan off
            // during the desorb.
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
            // Trap 2 setpoint is 10 below Trap2M1M2Temperature, e.g. 180 for a setting of 190.
            ControlHeater2(Method.Trap2M1M2Temperature - 10, 25, TrapControlFanState.Off, TrapControlSplitValveState.On);
        }

        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(Method.WaterTrapTrappingTemperature, 25, TrapControlFanState.On, TrapControlSplitValveState.Off);
        }
        #endregion

    }
}

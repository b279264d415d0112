/*
 * Runs a timed air preflush through the M2 desorb path. Each Tick first requires the IMS valves to
 * reach M1Desorb_M2Desorb, M1M2 and Inline, and until they do nothing else happens on that Tick.
 * Once they are set, Tick applies the trap, rotary block and bulkhead setpoints. While elapsed
 * minutes are below the method's AirPreflushDuration, the bypass valve, M2DesorbIn and
 * CtsPumpIsoValve are held open. When the duration passes, those valves close and the timer stops,
 * and Finish records end data and closes all valves.
 */
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Extensions;
using BelraRa.Modules.C117.Process.Parameters;
using BelraRa.Modules.Shared.Process;
using BelraRa.Models.Core.Base;
using Belrador.IMS.Enums;

namespace BelraRa.Modules.C117.Process.Steps
{
    /// <summary>
    /// Air Preflush
    /// </summary>
    internal sealed class S15A_AirPreflush : C117StepBase
    {
        #region Constructor

        public S15A_AirPreflush(CoreBase core, C117Parameters parameters) : base(core, parameters, "15A")
        {
            // Shares GroupId 15 rather than using its own step id 15A.
            GroupId = "15";
            Description = "Air Preflush";
        }
        #endregion

        #region Methods

        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Duration", "Until Trap 2 Setpoint - 10");
            UpdateCSV_IMSValvePositions(EightPortValvePositions.M1Desorb_M2Desorb, TrapValvePositions.M1M2, LoopValvePositions.Inline);
            UpdateCSVItem("CtsPumpIsoValve", ConvertTrueFalseToOnOff(true));
            UpdateCSVItem("M2DesorbIn", ConvertTrueFalseToOnOff(true));

            UpdateCSVItem("BackRotary", string.Format("{0}", "M2 Preheat"));
            UpdateCSVItem("FrontRotary", string.Format("{0}", "M2 Preheat"));
            UpdateCSVItem("M2BulkHead", string.Format("{0}", "Desorb"));
        }

        protected override bool Finish()
        {
            RecordEndOfStepData();

            Valves.TurnOffAllValves();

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
            // An early return leaves every setpoint and valve untouched on this Tick, so heating
            // and purging only begin once the three positions are confirmed.
            if (!SetValvesAndGetSuccess(EightPortValvePositions.M1Desorb_M2Desorb, TrapValvePositions.M1M2, LoopValvePositions.Inline))
                return;

            ControlAllTraps();

            // Both rotary blocks get a heater maximum of 255 and the method's M2 preheat setpoint,
            // reapplied on every Tick that passes the valve check.
            Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetSetpoint(Method.RotaryValveBlockM2PreheatTemperature);
            Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetSetpoint(Method.RotaryValveBlockM2PreheatTemperature);

            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetSetpoint(Method.BulkHead1M2PreheatTemperature);
            Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetSetpoint(Method.BulkHead2DesorbTemperature);

            var purgeTime = Method.AirPreflushDuration;
            // Example: with a 2 minute duration, Ticks at 0.5 and 1.9 minutes keep the purge
            // running, and the first Tick at or after 2.0 minutes closes the valves and stops the
            // timer.
            if (Elapsed.TotalMinutes < purgeTime)
            {
                // The configured bypass valve type decides which valve carries the flow: C2Divert
                // for AC types, DCCarrierBypass otherwise.
                if (Configuration.BypassValveType.IsAC())
                    Valves.C2Divert = true;
                else
                    Valves.DCCarrierBypass = true;

                Valves.M2DesorbIn = true;
                Valves.CtsPumpIsoValve = true;

                SetStatusByMinutes("Air Preflush", Elapsed.TotalMinutes, purgeTime);
            }
            else
            {
                // Uses the same test as the opening branch, so it closes whichever bypass valve
                // was opened and leaves the other one alone here.
                if (Configuration.BypassValveType.IsAC())
                    Valves.C2Divert = false;
                else
                    Valves.DCCarrierBypass = false;
                
                Valves.M2DesorbIn = false;
                Valves.CtsPumpIsoValve = false;

                StopTimer();
            }
        }
        protected override void ControlC2FTrap()
        {
            ControlC2FTrap(Method.C2FTrappingTemperature, 25, TrapControlFanState.On, TrapControlSplitValveState.Off);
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
            // Trap 2 is held 10 below Trap2M1M2Temperature, e.g. 180 for a setting of 190.
            ControlHeater2(Method.Trap2M1M2Temperature - 10, 25, TrapControlFanState.Off, TrapControlSplitValveState.On);
        }

        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(Method.WaterTrapTrappingTemperature, 25, TrapControlFanState.On, TrapControlSplitValveState.Off);
        }
        #endregion
    }
}

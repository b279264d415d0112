/*
 * Runs the C2F air purge stage: each tick it sets the valve manifold, drives every trap and the
 * rotary and bulkhead heaters, and holds WtToC2F3Way and C2FCarrier on until C2FAirPurgeDuration
 * minutes have passed. Once that time is reached it closes WtToC2F3Way, leaves C2FCarrier on and
 * calls StopTimer. The Control overrides replace the base per-trap behaviour for this step. Trap1
 * and C2Trap are held with zero heater limit, C2F and the water trap go to their trapping
 * temperatures, and Trap2 is brought toward ten below its M1M2 temperature.
 */
namespace BelraRa.Modules.C117.Process.Steps
{
    using BelraRa.Modules.C117.Process.Parameters;
    using BelraRa.Models.Core.Base;
    using Belrador.IMS.Enums;
    using BelraRa.Infrastructure.Enums;

    internal sealed class S15B_AirPurgeC2FM2Traps : C117StepBase
    {
        public S15B_AirPurgeC2FM2Traps(CoreBase core, C117Parameters parameters) : base(core, parameters, stepId: "15B")
        {
            GroupId = "15";
            Description = "Prepurge C2F/M2 Traps";
        }


        protected override void UpdateCSVStepValues()
        {
            //Duration	M2BulkHead	Stream	C2F	M1M2TrapsTempSP	M52TempSP	M1BulkheadTempSP	M2BulkheadTempSP	M1DesorbIn	M2DesorbIn	WtToC2F3Way	C2FCarrier	CtsPumpIsoValve
            UpdateCSVItem("Duration", "Until Trap 2 Setpoint - 10"); //Until trap 2 setpoint has been reached
            UpdateCSV_IMSValvePositions((EightPortValvePositions)10, TrapValvePositions.M2M3, LoopValvePositions.Inline);
            UpdateCSVItem("CtsPumpIsoValve", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("C2FCarrier", ConvertTrueFalseToOnOff(true));
            UpdateCSVItem("WtToC2F3Way", ConvertTrueFalseToOnOff(true));
        }

        protected override bool Finish()
        {
            RecordEndOfStepData();
            // Unicard four valves are switched off first, then C2FCarrier is set on, then the
            // unicard six valves are switched off, so the carrier line is left on when the step
            // hands over.
            Valves.TurnOffValves(UnicardTypes.Four, false);
            Valves.C2FCarrier = true;//on after transfer
            Valves.TurnOffValves(UnicardTypes.Six, false);
            return base.Finish();
        }
        protected override bool Start()
        {
            return base.Start();
        }
        protected override void Tick()
        {
            // Until the valve call reports success, the rest of the tick is skipped, so no heater
            // setpoints or purge timing are applied on that tick.
            if (!SetValvesAndGetSuccess((EightPortValvePositions)10, TrapValvePositions.M2M3, LoopValvePositions.Inline))
                return;

            ControlAllTraps();
            //Control Temperatures
            Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetSetpoint(Method.RotaryValveBlockM2PreheatTemperature);
            Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetSetpoint(Method.RotaryValveBlockM2PreheatTemperature);
            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetSetpoint(Method.BulkHead1M2PreheatTemperature);
            Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetSetpoint(Method.BulkHead2DesorbTemperature);

            // Elapsed is compared in minutes. For example, with a duration of 3, ticks at 0 to
            // 2.99 minutes keep purging and the first tick at 3.0 or later stops the timer.
            double airPurgeDuration = Method.C2FAirPurgeDuration;

            if (Elapsed.TotalMinutes < airPurgeDuration)
            {
                Valves.WtToC2F3Way = true;
                Valves.C2FCarrier = true;
                SetStatusByMinutes("C2F Air Purge", Elapsed.TotalMinutes, airPurgeDuration);
            }
            else
            {
                // The three-way valve closes at the end of the purge while the carrier stays on.
                Valves.WtToC2F3Way = false;
                Valves.C2FCarrier = true;
                StopTimer();
            }
       }

        protected override void ControlC2FTrap()
        {
            // C2F is held at its trapping temperature with the On flag and the Other control
            // state.
            ControlC2FTrap(Method.C2FTrappingTemperature, PreReachTemperature, (int)EnableAndDisable.On, (int)ControlState.Other);
        }

        protected override void ControlC2Trap()
        {
            Fans.C2TrapFan = false;
            // The C2 trap fan is off and its heater limit is zero, so the C2 trap is not heated
            // here.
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
            // Trap2 targets ten below Trap2M1M2Temperature; for example, 150 gives a target of
            // 140, with the Off flag and the Heat state.
            ControlHeater2(Method.Trap2M1M2Temperature-10, PreReachTemperature, (int)EnableAndDisable.Off, (int)ControlState.Heat);
        }
        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(Method.WaterTrapTrappingTemperature, PreReachTemperature,(int)EnableAndDisable.On, (int)ControlState.Other);
        }
    }
}

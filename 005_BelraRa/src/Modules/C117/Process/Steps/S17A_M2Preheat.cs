/*
 * Heats Trap2 to its preheat temperature before injection while the carrier is diverted. Start
 * turns on a setpoint alias for Trap2 at Trap2PreheatTemperature, and Finish turns it off again,
 * along with stopping the GC and switching off the unicard four and six valves. Each tick waits
 * for the manifold, which takes its trap position from M2PreheatRotaryTrapOption. It then controls
 * the traps and keeps the divert or bypass open until Trap2 comes within five degrees of the
 * preheat value. At that point it closes the bypass and stops the timer.
 */
namespace BelraRa.Modules.C117.Process.Steps
{
    using BelraRa.Modules.C117.Process.Parameters;
    using BelraRa.Models.Core.Base;
    using Belrador.IMS.Enums;
    using BelraRa.Infrastructure.Enums;

    internal sealed class S17A_M2Preheat : C117StepBase
    {
        public S17A_M2Preheat(CoreBase core, C117Parameters parameters) : base(core, parameters, stepId: "17A")
        {
            GroupId = "17";
            Description = "M2 Preheat";
        }

        protected override void UpdateCSVStepValues()
        {
            //Valve maniform position	Time Out Duration	Trap2	C2F	GCSplitValve		C2Divert
            UpdateCSV_IMSValvePositions((EightPortValvePositions)10, TrapValvePositions.Unknown, LoopValvePositions.Inline);
            UpdateCSVItem("Time Out Duration", "InjectionDuration");
            UpdateCSVItem("Time Out Duration", "duration + 5");
            UpdateCSVItem("Trap2", $"{SharedControllerStates.Preheat}");
            UpdateCSVItem("C2F", $"{SharedControllerStates.Inject}");
            UpdateCSVItem("GCSplitValve", ConvertTrueFalseToOnOff(false));
            
            UpdateCSVItem("C2Divert", ConvertTrueFalseToOnOff(true));
            
        }

        protected override bool Start()
        {
            // The alias must be enabled before its value is set, and Finish disables it, so the
            // alias lasts only for this step.
            Instrument.Instrument7200.TemperatureZones.Trap2.Controller.EnableSetpointAlias();
            Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetSetpointAlias(Method.Trap2PreheatTemperature);
            return base.Start();
        }

        protected override bool Finish()
        {
            StopGC();
            RecordEndOfStepData();
            // The alias is disabled after StopGC and after the end-of-step data is recorded, and
            // before the valves are turned off.
            Instrument.Instrument7200.TemperatureZones.Trap2.Controller.DisableSetpointAlias();
            Valves.TurnOffValves(UnicardTypes.Four, false);
            Valves.C2FCarrier = Method.IsC2CC2FBakeEnabled; //on after transfer
            Valves.TurnOffValves(UnicardTypes.Six, false);
            return base.Finish();
        }

        protected override void OnTimeOut()
        {
            base.OnTimeOut();
        }

        protected override void Tick()
        {
            Valves.C2FCarrier = Method.IsC2CC2FBakeEnabled; //on after transfer
            // Unlike the CSV row, which logs TrapValvePositions.Unknown, the trap position here
            // comes from the method option.
            if (!SetValvesAndGetSuccess(EightPortValvePositions.Position10, Method.M2PreheatRotaryTrapOption, LoopValvePositions.Inline))
                return;

            ControlAllTraps();

            // The M2 bulkhead is set to its inject temperature on every tick that passes the valve
            // check.
            Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetSetpoint(Method.BulkHead2M2InjectTemperature);

            // Preheat
            if (Instrument.Instrument7200.TemperatureZones.Trap2.Value < (Method.Trap2PreheatTemperature - 5))
            {
                // Example: with a preheat of 200, any Trap2 reading below 195 keeps the bypass on
                // and shows progress toward 200.
                if (Configuration.BypassValveType.IsAC()) Valves.C2Divert = true; else Valves.DCCarrierBypass = true;
                SetStatusByTemperature("Preheating M2", Instrument.Instrument7200.TemperatureZones.Trap2.Value, Method.Trap2PreheatTemperature);
            }
            else
            {
                // The bypass is closed on the same tick that stops the timer, so the next step
                // starts with it off.
                if (Configuration.BypassValveType.IsAC()) Valves.C2Divert = false; else Valves.DCCarrierBypass = false;
                StopTimer();
            }
        }

        protected override void ControlC2FTrap()
        {
            Fans.C2FFan = false;
            Instrument.Instrument7200.TemperatureZones.C2F.Controller.SetHeaterMax(200);
            Instrument.Instrument7200.TemperatureZones.C2F.Controller.SetSetpoint(Method.C2FInjectionTemperature);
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
            Fans.Fan2 = false;
            Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetHeaterMax(255);
            // Trap2 is driven ten degrees above the preheat value, while the step ends five below
            // it. For example, with a preheat of 200 the setpoint is 210 and the exit is at 195.
            Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetSetpoint(Method.Trap2PreheatTemperature + 10);
        }

        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(Method.WaterTrapTrappingTemperature, (byte)PreReachTemperature, (int)EnableAndDisable.On, (int)ControlState.Other);
        }
    }
}

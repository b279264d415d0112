/*
 * Holds the post-transfer configuration for PCSDelayDuration minutes so flow can settle, with the
 * C2 divert or DC carrier bypass on. Each tick applies the carrier state, waits for the valve
 * manifold, sets the M2 bulkhead inject temperature and controls the traps. The Control overrides
 * keep C2F at its transfer temperature and Trap2 ten below its M1M2 temperature.
 */
namespace BelraRa.Modules.C117.Process.Steps
{
    using BelraRa.Modules.C117.Process.Parameters;
    using BelraRa.Models.Core.Base;
    using Belrador.IMS.Enums;
    using BelraRa.Infrastructure.Enums;

    internal sealed class S16C_PCSDelay : C117StepBase
    {
        public S16C_PCSDelay(CoreBase core, C117Parameters parameters) : base(core, parameters, stepId: "16C")
        {
            GroupId = "16";
            Description = "PCS Delay";
        }

        protected override void UpdateCSVStepValues()
        {
            //Duration	M2BulkHead	GCSplitValve	C2Divert
            UpdateCSVItem("Duration", Method.C2FM2DesorbDuration);
            // The CSV Duration entry above logs C2FM2DesorbDuration, but Tick times this step with
            // PCSDelayDuration.
            UpdateCSVItem("M2BulkHead", "M2 Inject");
            UpdateCSVItem("GCSplitValve", ConvertTrueFalseToOnOff(false));
            
            UpdateCSVItem("C2Divert", ConvertTrueFalseToOnOff(true));
            
        }

        protected override bool Finish()
        {
            RecordEndOfStepData();
            Valves.C2FCarrier = Method.IsC2CC2FBakeEnabled; //on after transfer
            // Which valve is opened depends on the configured bypass valve type: C2Divert when
            // IsAC() is true, DCCarrierBypass otherwise. Finish leaves that valve on for the next
            // step.
            if (Configuration.BypassValveType.IsAC()) Valves.C2Divert = true; else Valves.DCCarrierBypass = true;
            return base.Finish();
        }

        protected override void Tick()
        {
            // The carrier is applied before the valve check, so it is set even on ticks that
            // return early.
            Valves.C2FCarrier = Method.IsC2CC2FBakeEnabled; //on after transfer
            if (!SetValvesAndGetSuccess((EightPortValvePositions)10, TrapValvePositions.M2M3, LoopValvePositions.Inline))
                return;

            Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetSetpoint(Method.BulkHead2M2InjectTemperature);

            ControlAllTraps();

            // Example: with PCSDelayDuration 0.5, ticks before 30 seconds of elapsed time show
            // "Stabilizing" and the first later tick stops the timer.
            if (Elapsed.TotalMinutes < Method.PCSDelayDuration)
            {
                // The bypass is reasserted on every tick during the delay rather than only once.
                if (Configuration.BypassValveType.IsAC()) Valves.C2Divert = true; else Valves.DCCarrierBypass = true;

                SetStatusByMinutes("Stabilizing", Elapsed.TotalMinutes, Method.PCSDelayDuration);
            }
            else
            {
                StopTimer();
            }
        }

        protected override void ControlC2FTrap()
        {
            Fans.C2FFan = false;
            Instrument.Instrument7200.TemperatureZones.C2F.Controller.SetHeaterMax(200);
            Instrument.Instrument7200.TemperatureZones.C2F.Controller.SetSetpoint(Method.C2FTransferTemperature);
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
            ControlHeater2(Method.Trap2M1M2Temperature-10, PreReachTemperature, (int)EnableAndDisable.Off, (int)ControlState.Heat);
        }

        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(Method.WaterTrapTrappingTemperature, (byte)PreReachTemperature, (int)EnableAndDisable.On, (int)ControlState.Other);
        }
    }
}

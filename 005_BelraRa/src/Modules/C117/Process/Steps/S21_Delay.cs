/*
 * Post-injection delay step. Each tick waits for valve positions; if the sequence item has no
 * injection time, the step ends at once. Otherwise it keeps C2F carrier off and evacuates the
 * reservoir, and may hold the GC split open. It drives every trap toward 30 and runs the C2/M2
 * reservoir controller. Until PostInjectDelayDuration minutes have passed since injection, the M1
 * bake valves open whenever Trap1 or Trap2 reads above 100. Finish closes the 7650 loop valve when
 * reachable, turns off valves and fans, then sets transfer-line and idle temperature setpoints.
 */
using System;

using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Models.Steps.Base;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Methods.Models.C117;
using BelraRa.Modules.Temperatures;
using BelraRa.Modules.Temperatures.Models;
using Belrador.IMS.Enums;
using BelraRa.Modules.C117.Process.Parameters;
using BelraRa.Modules.C117.Process.Steps;

namespace BelraRa.Modules.C117.Process.Steps
{
    internal sealed class S21_Delay : C117StepBase
    {
        public S21_Delay(CoreBase core, C117Parameters parameters)
            : base(core, parameters, "21")
        {
            Description = "Post Inject Delay";

            // The delay is measured from the injection time, but this timeout counts from step
            // start: duration plus 5 minutes, at least 5.
            TimeOutMinutes = Method.PostInjectDelayDuration + 5;
            if (TimeOutMinutes < 5) TimeOutMinutes = 5;
        }

        protected override void ControlC2FTrap()
        {
            // All five trap zones get setpoint 30; C2Trap's second argument is 65, the others 25.
            ControlC2FTrap(30, 25, 3, 3);
        }

        protected override void ControlC2Trap()
        {
            ControlC2Trap(30, 65, 3, 3);
        }

        protected override void ControlTrap1()
        {
            ControlHeater1(30, 25, 3, 3);
        }

        protected override void ControlTrap2()
        {
            ControlHeater2(30, 25, 3, 3);
        }

        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(30, 25, 3, 3);
        }

        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Duration", "PostInjectDelayDuration");
            UpdateCSV_IMSValvePositions(EightPortValvePositions.Trap1_TO_6SV_Rotary, TrapValvePositions.M1M2, LoopValvePositions.Inline);
            UpdateCSVItem("Time Out Duration", "PostInjectDelayDuration + 5");
            UpdateCSVItem("GCSplitValve", "IsExtendedGCSplitValveEnabled");

            UpdateCSVItem("M1BakeOut", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("M1DesorbIn", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("M2DesorbIn", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("GCSplitValve", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("WtToC2F3Way", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("C2FCarrier", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("UltraLightPurgeGas", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("C2Divert", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("CtsEvacControlValve", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("CtsPressureFillGasValve", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("CtsPumpIsoValve", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("CtsResIsoValve", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("CtsEvacReservoir", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("C2ResEvac", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("Fan1", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("Fan2", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("C2TrapFan", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("C2FFan", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("WaterTrapFan", ConvertTrueFalseToOnOff(false));

            UpdateCSVItem("Trap1", "Idle");
            UpdateCSVItem("Trap2", "Idle");
            UpdateCSVItem("C2Trap", "Idle");
            UpdateCSVItem("C2F", "Idle");
            UpdateCSVItem("WaterTrap", "Idle");
            UpdateCSVItem("C2FBlock", "Idle");
            UpdateCSVItem("M1BulkHead", "Idle");
            UpdateCSVItem("BackRotary", "Idle");
            UpdateCSVItem("M2BulkHead", "Idle");
            UpdateCSVItem("FrontRotary", "Idle");
            UpdateCSVItem("SampleTransferLine", "Idle");
            UpdateCSVItem("GCTransferLine", "Idle");
        }

        protected override bool Finish()
        {
            RecordEndOfStepData();

            // The loop valve is only written when the 7650 is communicating.
            if (Instrument.Instrument7650.IsCommunicating)
                Instrument.Instrument7650.Valves.LoopValve = false;

            TurnOffAllValves(false, false, false);
            TurnOffAllFans();
            // Transfer-line setpoints are applied before idle setpoints, so for any zone set by
            // both, such as the 7200 SampleTransferLine, the idle value is the one left in place.
            SetTransferLineSetpoints();
            SetIdleTemperatureSetpoints();

            return base.Finish();
        }

        protected override void Tick()
        {
            if (!SetValvesAndGetSuccess(EightPortValvePositions.Trap1_TO_6SV_Rotary, TrapValvePositions.M1M2, LoopValvePositions.Inline)) return;
            // With no injection time recorded, the step stops on the first tick after the valves
            // report their positions.
            if (!this.Parameters.SequenceItem.InjectTime.HasValue)
                StopTimer();
            else
            {
                Valves.C2FCarrier = false;

                if (Method.IsExtendedGCSplitValveEnabled)
                    Valves.GCSplitValve = true;

                IsEvacuatingReservoir(true);
                ControlAllTraps();
                C2CM2ReservoirController();

                var now = DateTime.Now;
                // Example: injected 2.5 minutes ago with a 4-minute delay, so the delay continues;
                // after 4 minutes, fans go off and the timer stops.
                if (now.Subtract(this.Parameters.SequenceItem.InjectTime.Value).TotalMinutes < Method.PostInjectDelayDuration)
                {
                    // The readings are checked on every tick, so the M1 bake valves open and close
                    // as either trap crosses 100.
                    if (Instrument.Instrument7200.TemperatureZones.Trap1.Value > 100 || Instrument.Instrument7200.TemperatureZones.Trap2.Value > 100)
                        StartM1BakeOut();
                    else
                        StopM1BakeOut();

                    SetStatusByMinutes("Post Injection Delay", DateTime.Now.Subtract(this.Parameters.SequenceItem.InjectTime.Value).TotalMinutes, Method.PostInjectDelayDuration);
                }
                else
                {
                    TurnOffAllFans();
                    StopTimer();
                }
            }
        }

        /// <summary>
        /// Idle values come from the step's TemperaturesModel, and all twelve 7200 zones are set.
        /// </summary>
        private void SetIdleTemperatureSetpoints()
        {
            Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint(TemperaturesModel.IdleTrap1);
            Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetSetpoint(TemperaturesModel.IdleTrap2);
            Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetSetpoint(TemperaturesModel.IdleC2Trap);
            Instrument.Instrument7200.TemperatureZones.C2F.Controller.SetSetpoint(TemperaturesModel.IdleC2F);
            Instrument.Instrument7200.TemperatureZones.C2FBlock.Controller.SetSetpoint(TemperaturesModel.IdleC2FBlock);
            Instrument.Instrument7200.TemperatureZones.WaterTrap.Controller.SetSetpoint(TemperaturesModel.IdleWaterTrap);
            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetSetpoint(TemperaturesModel.IdleM1BulkHead);
            Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetSetpoint(TemperaturesModel.IdleM2BulkHead);
            Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetSetpoint(TemperaturesModel.IdleBackRotary);
            Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetSetpoint(TemperaturesModel.IdleFrontRotary);
            Instrument.Instrument7200.TemperatureZones.SampleTransferLine.Controller.SetSetpoint(TemperaturesModel.IdleSampleTransferLine);
            Instrument.Instrument7200.TemperatureZones.GCTransferLine.Controller.SetSetpoint(TemperaturesModel.IdleGCTransferLine);
        }

        private void SetTransferLineSetpoints()
        {
            // A 7650 sample sets the 7650 oven, transfer line, gripper and line-to-7200 zones;
            // otherwise only the 7200 sample transfer line is set.
            if (GetIs7650Sample())
            {
                Instrument.Instrument7650.TemperatureZones.Oven.Controller.SetSetpoint(Method.OvenTemperature);

                // OvenType1 and OvenType2 both get heater max 127; any other oven type gets 0.
                if (Parameters.Configuration.OvenType == Belrador.Instruments.AutoSamplers.E7650.Enums.OvenTypes.OvenType1)
                    Instrument.Instrument7650.TemperatureZones.Oven.Controller.SetHeaterMax((byte)127);
                else
                    if (Parameters.Configuration.OvenType == Belrador.Instruments.AutoSamplers.E7650.Enums.OvenTypes.OvenType2)
                    Instrument.Instrument7650.TemperatureZones.Oven.Controller.SetHeaterMax((byte)127);
                else
                    Instrument.Instrument7650.TemperatureZones.Oven.Controller.SetHeaterMax((byte)0);

                Instrument.Instrument7650.TemperatureZones.TransferLine.Controller.SetSetpoint(Method.TransferLineTemperature);
                Instrument.Instrument7650.TemperatureZones.Gripper.Controller.SetSetpoint(Method.GripperTemperature);
                Instrument.Instrument7650.TemperatureZones.TransferLineTo7200.Controller.SetSetpoint(Method.TransferLineTo7200Temperature);
            }
            else
            {
                Instrument.Instrument7200.TemperatureZones.SampleTransferLine.Controller.SetSetpoint(Method.SampleTransferLineTemperature);
            }
        }

        /// <summary>
        /// The same three valves that StopM1BakeOut closes.
        /// </summary>
        private void StartM1BakeOut()
        {
            Valves.M1BakeOut = true;
            Valves.M1DesorbIn = true;
            Valves.M2DesorbIn = true;
        }

        private void StopM1BakeOut()
        {
            Valves.M1BakeOut = false;
            Valves.M1DesorbIn = false;
            Valves.M2DesorbIn = false;
        }
    }
}

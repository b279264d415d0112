/*
 * Runs step 21, the delay after injection. Time is measured from the sequence item's inject time,
 * not from when the step started, and the step ends at once if no inject time is set. While the
 * delay runs, Tick keeps the IMS valves positioned, evacuates the reservoir, drives each trap, and
 * opens the M1 bake-out valves only while Trap1 or Trap2 reads above 100. Once
 * PostInjectDelayDuration minutes have passed since injection, the fans go off and the timer
 * stops. Finish closes the 7650 loop valve, turns off all valves and fans, then sets the
 * transfer-line setpoints followed by the idle setpoints.
 */
using System;








using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.C2.Process.Parameters;
using BelraRa.Modules.Methods.Models;
using BelraRa.Modules.Methods.Models.C2;
using BelraRa.Models.Core.Base;


using Belrador.IMS.Enums;

namespace BelraRa.Modules.C2.Process.Steps
{
    internal sealed class S21_Delay : C2StepBase
    {
        public S21_Delay(CoreBase core, C2Parameters parameters)
            : base(core, parameters, "21")
        {
            Description = "Post Inject Delay";
            // The timeout is the delay duration plus five minutes, with five as the lowest value.
            TimeOutMinutes = Method.PostInjectDelayDuration + 5;

            if (TimeOutMinutes < 5)
            {
                TimeOutMinutes = 5;
            }
        }

        #region Methods

        protected override void ControlC2FTrap()
        {
            ControlC2F(30, 25, 3, 3);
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
            UpdateCSV_IMSValvePositions(EightPortValvePositions.Pos10, TrapValvePositions.M1M2, LoopValvePositions.Inline);
            UpdateCSVItem("Time Out Duration", "PostInjectDelayDuration + 5");
            UpdateCSVItem("GCSplitValve", "IsExtendedGCSplitValveEnabled");
            UpdateCSVItem("M1BakeOut", "ctrl");
            UpdateCSVItem("M1DesorbIn", "ctrl");
            UpdateCSVItem("M2DesorbIn", "ctrl");
            UpdateCSVItem("C2TrapFan", "ctrl");
            UpdateCSVItem("C2Trap", "room temp");
        }

        protected override bool Finish()
        {
            RecordEndOfStepData();

            // The 7650 loop valve is changed only while that instrument is communicating.
            if (Instrument.Instrument7650.IsCommunicating)
            {
                Instrument.Instrument7650.Valves.LoopValve = false;
            }

            TurnOffAllValves(false, false);
            TurnOffAllFans();
            // These two calls run in this order, so a zone set by both keeps the idle setpoint.
            // The 7200 sample transfer line is one such zone.
            SetTransferLineSetpoints();
            SetIdleTemperatureSetpoints();

            return base.Finish();
        }

        protected override void Tick()
        {
            var throwAway = SetValvesAndGetSuccess(EightPortValvePositions.Pos10, TrapValvePositions.M1M2, LoopValvePositions.Inline);
            if (!throwAway)
            {
                return;
            }

            // With no inject time there is nothing to measure the delay from, so the step stops at
            // once.
            if (!Parameters.SequenceItem.InjectTime.HasValue)
            {
                StopTimer();
                return;
            }

            // The GC split valve is turned on only when the method enables the extended split
            // valve. It is never turned off here.
            if (Method.IsExtendedGCSplitValveEnabled)
            {
                Valves.GCSplitValve = true;
            }

            IsEvacuatingReservoir(true);
            ControlAllTraps();
            // The elapsed time is counted from injection. With injection at 10:00, the time now
            // 10:03 and a delay of 5, 3 is less than 5, so the delay goes on.
            if ((DateTime.Now.Subtract(Parameters.SequenceItem.InjectTime.Value)).TotalMinutes < Method.PostInjectDelayDuration)
            {
                // Either trap above 100 opens the valves, and 100 itself does not count. Trap1 at
                // 120 with Trap2 at 40 opens them; both at 100 closes them.
                if (Instrument.Instrument7200.TemperatureZones.Trap1.Value > 100 || Instrument.Instrument7200.TemperatureZones.Trap2.Value > 100)
                {
                    StartM1BakeOut();
                }
                else
                {
                    StopM1BakeOut();
                }
                
                SetStatusByMinutes("Post Injection Delay", (DateTime.Now.Subtract(Parameters.SequenceItem.InjectTime.Value)).TotalMinutes, Method.PostInjectDelayDuration);
                return;
            }

            // Turn off the Fans and stop the timer
            TurnOffAllFans();
            StopTimer();
        }

        /// <summary>
        /// Sets only setpoints, not heater limits, for every 7200 zone, using the idle values from
        /// TemperaturesModel.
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

        /// <summary>
        /// For a sample that is not a 7650 sample, only the 7200 sample transfer line gets the
        /// method's setpoint. For a 7650 sample, the 7650 oven, transfer lines and gripper are set
        /// instead.
        /// </summary>
        private void SetTransferLineSetpoints()
        {
            if (!GetIs7650Sample())
            {
                Instrument.Instrument7200.TemperatureZones.SampleTransferLine.Controller.SetSetpoint(Method.SampleTransferLineTemperature);
                return;
            }

            Instrument.Instrument7650.TemperatureZones.Oven.Controller.SetSetpoint(Method.OvenTemperature);
            // Oven types CIA and CIB both get a heater limit of 127. Any other oven type gets 0.
            if (Parameters.Configuration.OvenType == Belrador.Instruments.AutoSamplers.E7650.Enums.OvenTypes.CIA)
            {
                Instrument.Instrument7650.TemperatureZones.Oven.Controller.SetHeaterMax(127);
            }
            else if (Parameters.Configuration.OvenType == Belrador.Instruments.AutoSamplers.E7650.Enums.OvenTypes.CIB)
            {
                Instrument.Instrument7650.TemperatureZones.Oven.Controller.SetHeaterMax(127);
            }
            else
            {
                Instrument.Instrument7650.TemperatureZones.Oven.Controller.SetHeaterMax(0);
            }

            Instrument.Instrument7650.TemperatureZones.TransferLine.Controller.SetSetpoint(Method.TransferLineTemperature);
            Instrument.Instrument7650.TemperatureZones.Gripper.Controller.SetSetpoint(Method.GripperTemperature);
            Instrument.Instrument7650.TemperatureZones.TransferLineTo7200.Controller.SetSetpoint(Method.TransferLineTo7200Temperature);
        }

        /// <summary>
        /// This step opens the three M1 and M2 bake-out valves but not the CTS pump isolation
        /// valve.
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

        #endregion
    }
}

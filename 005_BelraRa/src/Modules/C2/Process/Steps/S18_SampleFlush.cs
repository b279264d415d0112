/*
 * Step 18 flushes the sample line before a run. It can also move the sample into the E7650 oven
 * instead of flushing. Start and Tick both skip the step when SampleVolume is 0 or pre-flush is
 * disabled. In that case Tick stops the timer at once. Start positions the sample according to the
 * tray, and only MoveToOven can set IsSampleInOven. Tick then either flushes for
 * SamplePreflushDuration seconds with the evacuation control valve open, or, for a sample in the
 * oven, confirms the oven setpoint and ends on the same tick.
 */
using Belrador.IMS.Enums;
using Belrador.SL2.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.C2.Process.Parameters;
using System;

namespace BelraRa.Modules.C2.Process.Steps
{
    internal sealed class S18_SampleFlush : C2StepBase
    {
        public S18_SampleFlush(CoreBase core, C2Parameters parameters) : base(core, parameters, "18")
        {
            this.Description = "Flush with sample";
            this.IsSampleInOven = false;
        }
        protected override void UpdateCSVStepValues()
        {
            this.UpdateCSVItem("Duration", "SamplePreflushDuration");
            this.UpdateCSV_IMSValvePositions(EightPortValvePositions.Position10, TrapValvePositions.M2M3, LoopValvePositions.Inline);
            this.UpdateCSVItem("Stream", "Sample");
            // A null value is passed for the "GC Start" item in this step.
            this.UpdateCSVItem("GC Start", null);
            this.UpdateCSVItem("C2FCarrier", this.ConvertTrueFalseToOnOff(false));
            this.UpdateCSVItem("CtsEvacControlValve", "ctrl");
        }

        /// <summary>
        /// Set only inside this class, and only after a successful MoveToOven call. A
        /// GotoSamplePosition path never sets it.
        /// </summary>
        public bool IsSampleInOven { get; private set; }

        protected override bool Finish()
        {
            this.RecordEndOfStepData();

            this.Valves.TurnOffValves(UnicardTypes.Four, false);
            this.Valves.C2FCarrier = true;
            this.Valves.TurnOffValves(UnicardTypes.Six, false);
            return base.Finish();
        }

        /// <summary>
        /// base.Start always runs first. In the tray T and the heated tray A/B branches, its result
        /// is replaced by the positioning call's result.
        /// </summary>
        protected override bool Start()
        {
            var goodToGo = base.Start();
            if (this.SequenceItem.SampleVolume == 0)
                return goodToGo;
            if (!this.Method.IsASPreFlushEnabled)
                return goodToGo;
            // Tray T is sent through GotoSamplePosition whether or not the sample is heated. Trays
            // A and B move only when IsSampleHeated is set.
            if (this.SequenceItem.Tray == TrayTypes.T)
                return this.GotoSamplePosition(this.Method.IsSampleHeated);
            if (
                    (this.SequenceItem.Tray == TrayTypes.A || this.SequenceItem.Tray == TrayTypes.B)
                    && this.Method.IsSampleHeated
                 )
                return this.MoveToOven();
            return goodToGo;
        }
        protected override void ControlC2FTrap()
        {
            this.Fans.C2FFan = false;
            this.Instrument.Instrument7200.TemperatureZones.C2F.Controller.SetHeaterMax(255);
            this.Instrument.Instrument7200.TemperatureZones.C2F.Controller.SetSetpoint(this.Method.C2FInjectionTemperature);
        }
        protected override void ControlC2Trap()
        {
            this.Fans.C2TrapFan = false;
            this.Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetHeaterMax(200);
            this.Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetSetpoint(this.Method.C2DesorbTemperature);

        }
        protected override void ControlTrap1()
        {
            this.Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetHeaterMax(0);
            this.Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint(25);
        }
        protected override void ControlTrap2()
        {
            this.Fans.Fan2 = false;
            this.Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetHeaterMax(255);
            this.Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetSetpoint(this.Method.Trap2DesorbTemperature);
        }
        protected override void ControlWaterTrap()
        {
            this.ControlWaterTrap(this.Method.WaterTrapTrappingTemperature, 25, 3);
        }
        protected override void Tick()
        {
            // These two skips repeat the ones in Start, so a step that did no positioning also
            // does no flushing.
            if (this.SequenceItem.SampleVolume == 0)
            {
                this.StopTimer();
                return;
            }

            if (!this.Method.IsASPreFlushEnabled)
            {
                this.StopTimer();
                return;
            }

            // The stream select position comes from GetStreamSelectPosition instead of a fixed
            // eight-port position.
            if (!this.SetValvesAndGetSuccess(this.GetStreamSelectPosition(), TrapValvePositions.M2M3, LoopValvePositions.Inline))
                return;
            this.ControlAllTraps();
            if (this.IsSampleInOven == false)
            {
                // The duration is compared in seconds. For example, a SamplePreflushDuration of 20
                // keeps the valve open and the status on "Flushing with Sample" until 20 s have
                // elapsed.
                if (this.Elapsed.TotalSeconds < this.Method.SamplePreflushDuration)
                {
                    this.Valves.CtsEvacControlValve = true;
                    this.SetStatus("Flushing with Sample");
                    return;
                }
                // prevent holding vacuum (pressure)
                this.Valves.CtsEvacControlValve = false;
            }
            else
            {
                // For a sample in the oven there is no flush timing, so StopTimer follows on the
                // same tick.
                if (this.Method.IsSampleHeated)
                {
                    // confirm E7650 setpoint
                    this.Instrument.Instrument7650.TemperatureZones.Oven.Controller.SetHeaterMax(200);
                    this.Instrument.Instrument7650.TemperatureZones.Oven.Controller.SetSetpoint(this.Method.OvenTemperature);
                }
            }
            this.StopTimer();
        }
        /// <summary>
        /// This returns true without moving anything unless the inlet is E7650, the sample is
        /// heated and the 7650 is communicating. Only an exception from MoveToOven returns false,
        /// after its message is set as the step error.
        /// </summary>
        private bool MoveToOven()
        {
            // move the sample to the oven
            if (this.Configuration.InletOneValue == Infrastructure.Enums.InletTypes.E7650)
            {
                if (this.Method.IsSampleHeated && this.Instrument.Communication.Is7650Communicating)
                {
                    this.SetStatus("Moving Sample to Oven");
                    try
                    {
                        this.Instrument.Instrument7650.RobotCommands.MoveToOven(this.SequenceItem.PositionName);
                        // This is set only after MoveToOven returns without throwing.
                        IsSampleInOven = true;
                    }
                    catch (Exception ex)
                    {
                        this.SetError(ex.Message);
                        return false;
                    }
                }
            }
            return true;
        }
    }
}

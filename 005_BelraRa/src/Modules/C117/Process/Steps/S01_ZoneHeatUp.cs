/*
 * Brings the heated zones up to their method setpoints before the run goes on. Start picks the
 * stream select position and turns valves off. When the sample volume is positive, the method
 * heats the sample, the sample isn't yet in the oven and the 7650 is communicating, Start also has
 * the robot move the sample to the oven and starts the mixing oven. Tick then reapplies valve
 * positions and setpoints, checks system pressure and reports the first zone still heating.
 * StopTimer is reached only when no wait remains, and _PreheatStartTime carries the oven move from
 * Start into Tick's preheat wait.
 */
using BelraRa.Modules.C117.Process.Parameters;
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using System;

namespace BelraRa.Modules.C117.Process.Steps
{
    /// <summary>
    /// Step "1"; the CSV values it records are fixed, intended states written by
    /// UpdateCSVStepValues, not readings.
    /// </summary>
    internal sealed class S01_ZoneHeatUp : C117StepBase
    {
        #region Core

        public S01_ZoneHeatUp(CoreBase core, C117Parameters parameters)
            : base(core, parameters, "1")
        {
            Description = "Zone Heat Up";
        }

        #endregion

        #region Private
        /// <summary>
        /// Null until this step moves the sample into the oven, and set only if still null, so a
        /// later move by the same instance does not restart the preheat clock.
        /// </summary>
        private DateTime? _PreheatStartTime = null;
        /// <summary>
        /// Stream select target used on every Tick; it is only chosen in Start, so Tick relies on
        /// Start having run first.
        /// </summary>
        private EightPortValvePositions _sv;

        #endregion

        #region Base Function Override

        /// <summary>
        /// Records the step's nominal settings: every listed on/off valve off, fans under control,
        /// the traps trapping and the heated blocks and lines under method control.
        /// </summary>
        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Duration", "Until setpoints reached");
            UpdateCSV_IMSValvePositions(EightPortValvePositions.Ten, TrapValvePositions.M1M2, LoopValvePositions.Inline);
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
            UpdateCSVItem("Unused6v3", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("Fan1", "ctrl");
            UpdateCSVItem("Fan2", "ctrl");
            UpdateCSVItem("C2TrapFan", "ctrl");
            UpdateCSVItem("C2FFan", "ctrl");
            UpdateCSVItem("WaterTrapFan", "ctrl");
            UpdateCSVItem("Trap1", string.Format("{0}", TrapStateTypes.Trapping));
            UpdateCSVItem("Trap2", string.Format("{0}", TrapStateTypes.Trapping));
            UpdateCSVItem("C2Trap", string.Format("{0}", TrapStateTypes.Trapping));
            UpdateCSVItem("C2F", string.Format("{0}", TrapStateTypes.Trapping));
            UpdateCSVItem("C2FBlock", string.Format("{0}", HeaterControlTypes.Method));
            UpdateCSVItem("WaterTrap", string.Format("{0}", TrapStateTypes.Trapping));

            UpdateCSVItem("M1BulkHead", string.Format("{0}", TrapStateTypes.Trapping));
            UpdateCSVItem("BackRotary", string.Format("{0}", HeaterControlTypes.Method));
            UpdateCSVItem("M2BulkHead", string.Format("{0}", TrapStateTypes.Trapping));
            UpdateCSVItem("FrontRotary", string.Format("{0}", HeaterControlTypes.Method));
            UpdateCSVItem("SampleTransferLine", string.Format("{0}", HeaterControlTypes.Method));
            UpdateCSVItem("GCTransferLine", string.Format("{0}", HeaterControlTypes.Method));
        }

        /// <summary>
        /// End-of-step data is recorded before the valves are switched off.
        /// </summary>
        protected override bool Finish()
        {
            RecordEndOfStepData();
            TurnOffAllValves();
            return base.Finish();
        }

        protected override bool Start()
        {
            // The base result is kept and returned at the end; only an exception from the oven
            // move makes Start return false regardless of it.
            bool IsSuccess = base.Start();

            LEDs.Preconcentrating = true;
            // Default stream select is Two; KeepStreamSelectAt2Dot5 switches it to Ten.
            _sv = EightPortValvePositions.Two;
            if (KeepStreamSelectAt2Dot5) _sv = EightPortValvePositions.Ten;
            TurnOffAllValves();

            #region Move Sample to Oven if Not in Oven

            // Logic: only move the sample if it is not already in the oven.
            // Once sample moved to the oven, Oven parameter IsSampleInOven set to true - physical sampeof sample in the oven is automatically
            // determined from that logic without additional check.
            if (Parameters.SequenceItem.SampleVolume > 0 &&
                Method.IsSampleHeated &&
                !Parameters.IsSampleInOven
                && Instrument.Communication.Is7650Communicating)
            {
                SetStatus("Moving Sample to Oven");
                try
                {
                    // If MoveToOven returns false, nothing more happens here: IsSampleInOven stays
                    // false, no preheat clock starts, and Start still returns the base result.
                    if (Instrument.Instrument7650.RobotCommands.MoveToOven(
                        SequenceItem.PositionName))
                    {
                        // With this set, the guard above skips the move on any later Start that
                        // uses the same Parameters.
                        Parameters.IsSampleInOven = true;
                        Instrument.Instrument7650.MixingOven.Start(Method.MixingOvenPercentage);
                        
                        if (!_PreheatStartTime.HasValue)
                            _PreheatStartTime = DateTime.Now;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from the robot move or the mixing oven start is passed to
                    // SetError with its message and true, and the step start fails.
                    SetError(ex.Message, true);
                    return false;
                }
            }

            #endregion

            return IsSuccess;
        }

        protected override void Tick()
        {
            // Until the valves report in position the tick does nothing else, so setpoints, trap
            // control and the pressure check all wait on the valves.
            if (!SetValvesAndGetSuccess(_sv, TrapValvePositions.M1M2, LoopValvePositions.Inline)) return;

            Set7200ZoneSetpoints();
            Set7650ZoneSetpoints(Method);
            SetRotaryAutoSamplerSetpoints(Method);
            ControlAllTraps();
            C2CM2ReservoirController();
            double Threshold = 26.0;
            // The comparison is strictly greater: a reading of 26.1 psia throws, 26.0 does not.
            if (PressureSensors.System.Value > Threshold) throw new Exception(string.Format("System Pressure is above {0} psia", Threshold));
            // While the reservoir is evacuating, no zone waits are checked, so the step cannot
            // finish.
            if (IsEvacuatingReservoir()) return;

            // 7200 from step 1 - for instance the first step after restart
            if (Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.IsHeating(-10))
            {
                // Only the first zone in this chain that is still heating is reported per tick;
                // e.g. with both bulkheads heating, M2's status shows only once M1 is no longer
                // heating. Every check passes the same -10 to IsHeating.
                SetStatus(Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.GetStatus("M1 Bulkhead"));
            }
            else if (Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.IsHeating(-10))
            {
                SetStatus(Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.GetStatus("M2 Bulkhead"));
            }
            else if (Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.IsHeating(-10))
            {
                SetStatus(Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.GetStatus("Back Rotary"));
            }
            else if (Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.IsHeating(-10))
            {
                SetStatus(Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.GetStatus("Front Rotary"));
            }
            else if (Instrument.Instrument7200.TemperatureZones.GCTransferLine.Controller.IsHeating(-10))
            {
                SetStatus(Instrument.Instrument7200.TemperatureZones.GCTransferLine.Controller.GetStatus("GC Transfer Line"));
            }
            else if (Instrument.Instrument7200.TemperatureZones.C2FBlock.Controller.IsHeating(-10))
            {
                SetStatus(Instrument.Instrument7200.TemperatureZones.GCTransferLine.Controller.GetStatus("GC Transfer Line"));
            }
            else
            {
                // 7650
                if (GetIs7650Sample())
                {
                    // The preheat wait applies only when the method heats the sample.
                    if (Method.IsSampleHeated)
                    {
                        // _PreheatStartTime is set only when this step moves the sample, so a
                        // sample already in the oven at Start leaves it null and no preheat wait
                        // is applied.
                        if (_PreheatStartTime.HasValue &&
                            DateTime.Now.Subtract(_PreheatStartTime.Value).TotalMinutes
                            < Method.OvenPreheatDuration)
                        {
                            // With OvenPreheatDuration 5 and 3.2 minutes since the move, the
                            // status shows 3.2 of 5 and the tick returns; from 5.0 minutes on, the
                            // check falls through to the zone waits.
                            SetStatusByMinutes("Preheating Sample",
                                DateTime.Now.Subtract(_PreheatStartTime.Value).TotalMinutes,
                                Method.OvenPreheatDuration);
                            return;
                        }
                    }
                    // Each of the four 7650 zone waits runs only if its method flag is on; with a
                    // flag off, that zone is passed whether it is heating or not.
                    if (Method.IsWaitForTransferLineEnabled)
                    {
                        if (Instrument.Instrument7650.TemperatureZones.TransferLine.Controller.IsHeating(-10))
                        {
                            SetStatus(Instrument.Instrument7650.TemperatureZones.TransferLine.Controller.GetStatus("Transfer Line"));
                            return;
                        }
                    }
                    if (Method.IsWaitForLoopValveBlockEnabled)
                    {
                        if (Instrument.Instrument7650.TemperatureZones.Loop.Controller.IsHeating(-10))
                        {
                            SetStatus(Instrument.Instrument7650.TemperatureZones.Loop.Controller.GetStatus("Loop Block"));
                            return;
                        }
                    }
                    if (Method.IsWaitForTransferLineTo7200Enabled)
                    {
                        if (Instrument.Instrument7650.TemperatureZones.TransferLineTo7200.Controller.IsHeating(-10))
                        {
                            SetStatus(Instrument.Instrument7650.TemperatureZones.TransferLineTo7200.Controller.GetStatus("Transfer Line to 7200"));
                            return;
                        }
                    }
                    if (Method.IsWaitForGripperEnabled)
                    {
                        if (Instrument.Instrument7650.TemperatureZones.Gripper.Controller.IsHeating(-10))
                        {
                            SetStatus(Instrument.Instrument7650.TemperatureZones.Gripper.Controller.GetStatus("Gripper"));
                            return;
                        }
                    }
                }
                // 7200 Sample Transfer Line
                else
                {
                    // While the sample transfer line is heating, the status is set and the tick stops
                    // here.
                    if (Instrument.Instrument7200.TemperatureZones.SampleTransferLine.Controller.IsHeating(-10))
                    {
                        SetStatus("Waiting for Sample Transfer Line");
                        return;
                    }
                }
                // Reached only when no 7200 zone, preheat or enabled 7650 zone is still pending,
                // or for a non-7650 sample once the sample transfer line is no longer heating.
                StopTimer();
            }
        }

        #region Heater controllers

        /// <summary>
        /// Called on every tick; sets heater max 255 and a setpoint for six 7200 zones, with both
        /// rotaries sharing RotaryValveBlockTemperature.
        /// </summary>
        private void Set7200ZoneSetpoints()
        {
            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetSetpoint(Method.BulkHead1TrappingTemperature);

            Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetSetpoint(Method.RotaryValveBlockTemperature);

            Instrument.Instrument7200.TemperatureZones.GCTransferLine.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.GCTransferLine.Controller.SetSetpoint(Method.GCTransferLineTemperature);

            Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetSetpoint(Method.BulkHead2TrappingTemperature);

            Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetSetpoint(Method.RotaryValveBlockTemperature);

            Instrument.Instrument7200.TemperatureZones.C2FBlock.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.C2FBlock.Controller.SetSetpoint(Method.UltraLightBlockTemperature);

            if (SequenceItem.SampleVolume > 0 &&
                SequenceItem.Inlet == InletPositionTypes.One && 
                Configuration.InletOneValue != InletTypes.E7650)
            {
                // This zone is driven only for a positive sample volume on inlet One when inlet
                // One is not a 7650, and with a lower heater max of 192; otherwise its setpoint is
                // left as it was. Tick's wait on it depends on GetIs7650Sample, a separate test
                // from this one.
                Instrument.Instrument7200.TemperatureZones.SampleTransferLine.Controller.SetHeaterMax(192);
                Instrument.Instrument7200.TemperatureZones.SampleTransferLine.Controller.SetSetpoint(Method.SampleTransferLineTemperature);
            }
        }

        /// <summary>
        /// Each trap is held at its trapping temperature with the same trailing 3 and -1; the C2
        /// trap gets 65 where the others get 25.
        /// </summary>
        protected override void ControlTrap1()
        {
            ControlHeater1(Method.Trap1TrappingTemperature, 25, 3, -1);
        }

        protected override void ControlTrap2()
        {
            ControlHeater2(Method.Trap2TrappingTemperature, 25, 3, -1);
        }

        protected override void ControlC2Trap()
        {
            ControlC2Trap(Method.C2TrappingTemperature, 65, 3, -1);
        }

        protected override void ControlC2FTrap()
        {
            ControlC2FTrap(Method.C2FTrappingTemperature, 25, 3, -1);
        }

        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(Method.WaterTrapTrappingTemperature, 25, 3, -1);
        }

        #endregion // Heater controllers

        #endregion
    }
}

/*
 * First CTS step: brings every heated zone to its method setpoint and holds the step until the
 * zones and any 7650 sample preparation are ready. Start turns the valves off. For a heated 7650
 * sample not yet in the oven, it also has the robot move the sample there, starts the mixing oven
 * and stamps the preheat start time. Tick runs repeatedly: it sets valve positions, checks system
 * pressure, sends all setpoints again, and then reports the first zone still heating and goes no
 * further. When nothing is left waiting, it calls StopTimer to end the step.
 */
using Belrador.IMS.Enums;
using Belrador.SL2.Models.Base;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Models.Steps.Base;
using BelraRa.Modules.Cts.Process.Parameters;
using BelraRa.Modules.Methods.Models.Cts;
using BelraRa.Models.Core.Base;
using System;

namespace BelraRa.Modules.Cts.Process.Steps {
    /// <summary>
    /// 1) Zone heat ups
    /// </summary>
    internal sealed class S01_ZoneHeatUp : CtsStepBase {
        public S01_ZoneHeatUp(CoreBase core, CtsParameters parameters) : base(core, parameters, "1") {
        }

        #region Overrides of StepBase<CtsSequenceRow,CtsParameters>
        #region Overrides of StepBaseAbst<CtsParameters,CtsMethodModel>

        /// <summary>
        /// Set on the first successful move to the oven and never cleared here, so a later Start on
        /// the same instance keeps the original preheat clock.
        /// </summary>
        DateTime? _PreheatStartTime;
        protected override bool Finish() {
            RecordEndOfStepData();
            // Valves are turned off both at Start and at Finish, so this step leaves no valve open
            // when it ends.
            Valves.TurnOffAllValves();
            return base.Finish();
        }

        protected override bool Start() {
            bool ret = base.Start();

            LEDs.Preconcentrating = true;

            Valves.TurnOffAllValves();

            // The oven move needs all four conditions: a positive sample volume, a heated sample,
            // the sample not already in the oven, and a live 7650 link.
            if (SequenceItem.SampleVolume > 0 && Method.IsSampleHeated & !Parameters.IsSampleInOven &
                            Instrument.Communication.Is7650Communicating)
            {
                SetStatus("Moving Sample to Oven");
                try {
                    if (Instrument.Instrument7650.RobotCommands
                        .MoveToOven(SequenceItem.PositionName)) {
                        // The flag is kept in the shared parameters object, which blocks a repeat
                        // move on the next Start.
                        Parameters.IsSampleInOven = true;
                        Instrument.Instrument7650.MixingOven.Start(Method.MixingOvenPercentage);
                        if (!_PreheatStartTime.HasValue) _PreheatStartTime = DateTime.Now;
                    }
                }
                catch (Exception exception) {
                    // An exception from the robot or oven call is reported as an error and makes
                    // Start return false; a MoveToOven that returns false is not an error and
                    // leaves the step running.
                    SetError(exception.Message, true);
                    return false;
                }
            }
            
            return ret;
        }

        protected override void Tick()
        {
            // The stream-select valve goes to MountableExternal2 or TwoSeconds depending on
            // KeepStreamSelectAt2Dot5; until the valves report success, the tick returns and tries
            // again on the next one.
            if(KeepStreamSelectAt2Dot5) {
                if (!SetValvesAndGetSuccess(EightPortValvePositions.MountableExternal2, TrapValvePositions.M1M2,
                            LoopValvePositions.Inline)) return;
            } else { 
                if (!SetValvesAndGetSuccess(EightPortValvePositions.TwoSeconds, TrapValvePositions.M1M2,
                            LoopValvePositions.Inline)) return;
            }

            // Above 26.0 psia the tick throws instead of continuing; for example, a reading of
            // 26.1 aborts and 26.0 does not.
            if (PressureSensors.System.Value > 26.0) throw new Exception(string.Format("System Pressure is above {0} psia",26.0));
            
            // Setpoints are sent again on every tick, not once, so they are applied on each pass
            // until the step ends.
            Set7200ZoneSetpoints();
            Set7650ZoneSetpoints(Method);
            SetRotaryAutoSamplerSetpoints(Method);

            //setpoint, heaterMax, dead, on
            ControlHeater1(Method.Trap1TrappingTemperature, 0x19, 3, -1);
            ControlHeater2(Method.Trap2TrappingTemperature, 0x19, 3, -1);

            // While the reservoir is being evacuated, no zone status is reported and the step
            // cannot end.
            if (IsEvacuatingReservoir()) return;

            // The five 7200 zones are checked in a fixed order, and only the first one still
            // heating is shown; the step cannot end while any of them is heating.
            if(Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.IsHeating()) {
                SetStatus(Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.GetStatus("M1 Bulkhead"));
            }
            else if (Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.IsHeating()) {
                SetStatus(Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.GetStatus("M2 Bulkhead"));
            }
            else if(Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.IsHeating()) {
                SetStatus(Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.GetStatus("Back Rotary"));
            }
            else if (Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.IsHeating()) {
                SetStatus(Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.GetStatus("Front Rotary"));
            }
            else if (Instrument.Instrument7200.TemperatureZones.GCTransferLine.Controller.IsHeating()) {
                SetStatus(Instrument.Instrument7200.TemperatureZones.GCTransferLine.Controller.GetStatus("GC Transfer Line"));
            }
            else {
                // The 7650 waits apply only to a 7650 sample, and each one is skipped when its
                // method option is off.
                if(GetIs7650Sample()) {
                    if(Method.IsSampleHeated) {
                        // No preheat wait when Start did not move the sample to the oven.
                        if(_PreheatStartTime.HasValue && DateTime.Now.Subtract(_PreheatStartTime.Value).TotalMinutes<Method.OvenPreheatDuration) {
                            // Example: with OvenPreheatDuration 10 and a start 4 minutes ago, the
                            // status shows 4 of 10 and the step waits another tick; at 10 minutes
                            // the check falls through to the transfer line waits.
                            SetStatusByMinutes("Preheating Sample", DateTime.Now.Subtract(_PreheatStartTime.Value).TotalMinutes, Method.OvenPreheatDuration);
                            return;
                        }
                    }
                    if(Method.IsWaitForTransferLineEnabled) {
                        if(Instrument.Instrument7650.TemperatureZones.TransferLine.Controller.IsHeating()) {
                            SetStatus(Instrument.Instrument7650.TemperatureZones.TransferLine.Controller.GetStatus("Transfer Line"));
                            return;
                        }
                    }
                    if(Method.IsWaitForLoopValveBlockEnabled) {
                        if (Instrument.Instrument7650.TemperatureZones.Loop.Controller.IsHeating()) {
                            SetStatus(Instrument.Instrument7650.TemperatureZones.Loop.Controller.GetStatus("Loop Block"));
                            return;
                        }
                    }
                    if(Method.IsWaitForTransferLineTo7200Enabled) {
                        if (Instrument.Instrument7650.TemperatureZones.TransferLineTo7200.Controller.IsHeating()) {
                            SetStatus(Instrument.Instrument7650.TemperatureZones.TransferLineTo7200.Controller.GetStatus("Transfer Line to 7200"));
                            return;
                        }
                    }
                    if(Method.IsWaitForGripperEnabled) {
                        if (Instrument.Instrument7650.TemperatureZones.Gripper.Controller.IsHeating()) {
                            SetStatus(Instrument.Instrument7650.TemperatureZones.Gripper.Controller.GetStatus("Gripper"));
                            return;
                        }
                    }
                }
                // Reached only when no zone is heating and every enabled 7650 wait is done.
                StopTimer();
            }
        }

        void Set7200ZoneSetpoints() {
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
            // The sample transfer line is heated, with heater max 192, only for a positive sample
            // volume on inlet one when that inlet is not configured as a 7650; every other case
            // resets it.
            if (SequenceItem.SampleVolume > 0) {
                if (SequenceItem.Inlet == InletPositionTypes.One && 
                    Configuration.InletOneValue != InletTypes.E7650) {
                    Instrument.Instrument7200.TemperatureZones.SampleTransferLine.Controller.SetHeaterMax(192);
                    Instrument.Instrument7200.TemperatureZones.SampleTransferLine.Controller.SetSetpoint(Method.SampleTransferLineTemperature);
                }else {
                    ResetSampleTransferLine();
                }
            }else {
                ResetSampleTransferLine();
            }
        }
        void ResetSampleTransferLine() {
            // Sends setpoint 0 with a second argument of 0x00, instead of the
            // heater-max-then-setpoint pair used for the other zones.
            Instrument.Instrument7200.TemperatureZones.SampleTransferLine.Controller.SetSetpoint(0, 0x00);
        }

        #endregion
        #endregion
    }
}

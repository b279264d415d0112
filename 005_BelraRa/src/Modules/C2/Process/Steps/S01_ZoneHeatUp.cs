/*
 * Runs the zone heat-up step of the C2 process. Start chooses the stream select position, turns
 * all valves off except C2FCarrier, and can move the sample into the 7650 oven and start the
 * mixing oven. Each Tick reapplies valve positions and zone setpoints, controls the traps and
 * checks system pressure. It then returns early, setting a status, while any required zone is
 * still heating or the sample is still preheating. StopTimer is called only after every check
 * passes. _PreheatStartTime is set in Start and read by Tick; Finish records step data and turns
 * all valves off.
 */
using System;
using Belrador.Common.Extensions.Format;
using Belrador.IMS.Enums;
using Belrador.SL2.Interfaces;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.C2.Process.Parameters;
using BelraRa.Infrastructure.Enums;


namespace BelraRa.Modules.C2.Process.Steps
{
    internal sealed class S01_ZoneHeatUp : C2StepBase
    {
        /// <summary>
        /// Time the sample reached the oven. It is set only in Start, after a successful move, and
        /// is otherwise null, so Tick skips the preheat wait.
        /// </summary>
        private DateTime? _PreheatStartTime;
        /// <summary>
        /// Stream select position chosen in Start and reapplied on every Tick:
        /// ZeroDot625ToWaterTrap when KeepStreamSelectAt2Dot5 is set, otherwise TrapToWaterTrap.
        /// </summary>
        private EightPortValvePositions _sv;

        public S01_ZoneHeatUp(CoreBase core, C2Parameters parameters)
            : base(core, parameters, "1")
        {
            Description = "Zone Heat Up";
        }

        /// <summary>
        /// Records the step's intended settings for the CSV: the listed valves off, fans under
        /// control, traps and bulkheads at trapping temperature and the other zones at method
        /// temperature.
        /// </summary>
        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Duration", "Until setpoints reached");

            UpdateCSV_IMSValvePositions(EightPortValvePositions.TrapToWaterTrap, TrapValvePositions.M1M2, LoopValvePositions.Inline);
            UpdateCSVItem("M1BakeOut", ConvertTrueFalseToOnOff(false)); 
            UpdateCSVItem("M1DesorbIn", ConvertTrueFalseToOnOff(false)); 
            UpdateCSVItem("M2DesorbIn", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("GCSplitValve", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("WtToC2F3Way", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("C2FCarrier", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("CtsLoopFlush", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("C2Divert", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("CtsEvacControlValve", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("CtsPressureFillGasValve", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("CtsPumpIsoValve", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("CtsResIsoValve", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("CtsEvacReservoir", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("C2ResEvac", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("Fan1", "ctrl");
            UpdateCSVItem("Fan2", "ctrl");
            UpdateCSVItem("C2TrapFan", "ctrl");
            UpdateCSVItem("C2FFan", "ctrl");
            UpdateCSVItem("WaterTrapFan", "ctrl");
            UpdateCSVItem("Trap1", "trapping temp");
            UpdateCSVItem("Trap2", "trapping temp");
            UpdateCSVItem("C2Trap", "trapping temp");
            UpdateCSVItem("C2F", "trapping temp");
            UpdateCSVItem("C2FBlock", "method temp");
            UpdateCSVItem("WaterTrap", "trapping temp");
            UpdateCSVItem("M1BulkHead", "trapping temp");
            UpdateCSVItem("BackRotary", "method temp");
            UpdateCSVItem("M2BulkHead", "trapping temp");
            UpdateCSVItem("FrontRotary", "method temp");
            UpdateCSVItem("SampleTransferLine", "method temp");
            UpdateCSVItem("GCTransferLine", "method temp");
        }




        /// <summary>
        /// Step data is recorded before the valves are turned off, and the base Finish result is
        /// returned.
        /// </summary>
        protected override bool Finish()
        {
            RecordEndOfStepData();
            TurnOffAllValves();
            return base.Finish();
        }

        /// <summary>
        /// The base Start result is kept and returned unless the oven move throws. The move is
        /// tried only when the sequence item has a sample volume, the method heats the sample, the
        /// sample is not yet in the oven and the 7650 is communicating.
        /// </summary>
        protected override bool Start()
        {
            var results = base.Start();
            LEDs.Preconcentrating = true;
            _sv = EightPortValvePositions.TrapToWaterTrap;
            if (KeepStreamSelectAt2Dot5)
                _sv = EightPortValvePositions.ZeroDot625ToWaterTrap;
            TurnOffAllValves();
            // TurnOffAllValves runs first, so C2FCarrier is the only valve this method leaves on.
            Valves.C2FCarrier = true;


            //Move Sample into Oven if necessary...
            if (Parameters.SequenceItem.SampleVolume > 0 && Method.IsSampleHeated && !Parameters.IsSampleInOven &&
                Instrument.Communication.Is7650Communicating)
            {
                SetStatus("Moving Sample to Oven");

                try
                {
                    if (Instrument.Instrument7650.RobotCommands.MoveToOven(SequenceItem.PositionName))
                    {
                        // IsSampleInOven is kept on the shared parameters, so once it is true a
                        // later Start skips the move. If MoveToOven returns false, nothing here
                        // changes and no error is raised.
                        Parameters.IsSampleInOven = true;
                        Instrument.Instrument7650.MixingOven.Start(Method.MixingOvenPercentage);
                        if (!_PreheatStartTime.HasValue)
                            _PreheatStartTime = DateTime.Now;
                    }
                }
                catch (Exception e)
                {
                    // A thrown move error goes to SetError and makes Start return false, whatever
                    // the base result was.
                    SetError(e.Message, true);
                    return false;
                }
            }
            

            return results;
        }

        protected override void Tick()
        {
            // Setpoints, trap control and the pressure check all wait until the valves report
            // their positions.
            if (!SetValvesAndGetSuccess(_sv, TrapValvePositions.M1M2, LoopValvePositions.Inline))
                return;

            Set7200ZoneSetpoints();
            Set7650ZoneSetpoints(Method);
            SetRotaryAutoSamplerSetpoints(Method);
            ControlAllTraps();
            // Only pressure strictly above 26 throws: 26.1 throws, 26.0 passes.
            if ((PressureSensors.System.Value) > 26)
                throw new Exception(string.Format("System Pressure is above {0} psia", 26));
            if (IsEvacuatingReservoir(false))
                return;

            // Zones are checked in a fixed order: M1 bulkhead, M2 bulkhead, back rotary, front
            // rotary, GC transfer line. Each check returns, so only the first zone still heating
            // is shown.
            if (Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.IsHeating())
            {
                SetStatus(Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.GetStatus("M1 Bulkhead"));
                return;
            }
            if (Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.IsHeating())
            {
                SetStatus(Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.GetStatus("M2 Bulkhead"));
                return;
            }
            if (Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.IsHeating())
            {
                SetStatus(Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.GetStatus("Back Rotary"));
                return;
            }
            if (Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.IsHeating())
            {
                SetStatus(Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.GetStatus("Front Rotary"));
                return;
            }
            if (Instrument.Instrument7200.TemperatureZones.GCTransferLine.Controller.IsHeating())
            {
                SetStatus(Instrument.Instrument7200.TemperatureZones.GCTransferLine.Controller.GetStatus("GC Transfer Line"));
                return;
            }



            // For a 7650 sample, each wait is gated by its own method flag. Example: with
            // OvenPreheatDuration 5 and 3.2 minutes since _PreheatStartTime, the status shows 3.2
            // of 5; from 5.0 minutes on, the preheat wait passes.
            if (GetIs7650Sample())
            {
                // This reads _PreheatStartTime.Value only when Start has moved the sample to the
                // oven in this step.
                if (Method.IsSampleHeated && Method.IsWaitForOvenEnabled && _PreheatStartTime.HasValue &&
                    DateTime.Now.Subtract(_PreheatStartTime.Value).TotalMinutes < Method.OvenPreheatDuration)
                {
                    SetStatusByMinutes("Preheating Sample", DateTime.Now.Subtract(_PreheatStartTime.Value).TotalMinutes,
                        Method.OvenPreheatDuration);
                    return;
                }
                if (Method.IsWaitForTransferLineEnabled && Instrument.Instrument7650.TemperatureZones.TransferLine.Controller.IsHeating())
                {
                    SetStatus(Instrument.Instrument7650.TemperatureZones.TransferLine.Controller.GetStatus("Transfer Line"));
                    return;
                }
                if (Method.IsWaitForLoopValveBlockEnabled && Instrument.Instrument7650.TemperatureZones.Loop.Controller.IsHeating())
                {
                    SetStatus(Instrument.Instrument7650.TemperatureZones.Loop.Controller.GetStatus("Loop Block"));
                    return;
                }

                if (Method.IsWaitForTransferLineTo7200Enabled && Instrument.Instrument7650.TemperatureZones.TransferLineTo7200.Controller.IsHeating())
                {
                    SetStatus(Instrument.Instrument7650.TemperatureZones.TransferLineTo7200.Controller.GetStatus("Transfer Line to 7200"));
                    return;
                }

                if (Method.IsWaitForGripperEnabled && Instrument.Instrument7650.TemperatureZones.Gripper.Controller.IsHeating())
                {
                    SetStatus(Instrument.Instrument7650.TemperatureZones.Gripper.Controller.GetStatus("Gripper"));
                    return;
                }
            }
            else
            {
                // While the sample transfer line is heating, the status is set and the tick stops
                // here.
                if (Instrument.Instrument7200.TemperatureZones.SampleTransferLine.Controller.IsHeating())
                {
                    SetStatus("Waiting for Sample Transfer Line");
                    return;
                }
            }

            
            // Reached only on a tick where valves, pressure, reservoir and every zone wait have
            // all passed.
            StopTimer();
        }

        /// <summary>
        /// Called every tick. The five 7200 zones get heater max 255 and their method temperatures,
        /// with both rotaries sharing RotaryValveBlockTemperature. The sample transfer line is set,
        /// with max 192, only for a sample volume above zero on inlet One when inlet one is not
        /// configured as E7650.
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

            if (SequenceItem.SampleVolume > 0)
            {
                if (SequenceItem.Inlet == InletPositionTypes.One)
                {
                    if (Configuration.InletOneValue != InletTypes.E7650)
                    {
                        Instrument.Instrument7200.TemperatureZones.SampleTransferLine.Controller.SetHeaterMax(192);
                        Instrument.Instrument7200.TemperatureZones.SampleTransferLine.Controller.SetSetpoint(Method.SampleTransferLineTemperature);
                    }
                }
            }
        }

        /// <summary>
        /// Each trap override holds its trap at the method's trapping temperature. The C2 trap gets
        /// 65 as the second argument, where the other traps get 25.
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
            ControlC2F(Method.C2FTrappingTemperature, 25, 3, -1);
        }

        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(Method.WaterTrapTrappingTemperature, 25, 3, -1);
        }
    }
}

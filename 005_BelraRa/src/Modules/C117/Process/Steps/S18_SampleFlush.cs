/*
 * Flushes the line with sample before analysis, or moves the sample into the oven for heated A or
 * B trays. Start first runs the base start. If the sample volume is zero or the prefulsh is off,
 * nothing else happens. Otherwise a T tray goes to the sample position, and a heated A or B tray
 * is sent to the 7650 oven, which sets IsSampleInOven. Each tick either opens CtsEvacControlValve
 * for SamplePreflushDuration seconds or, when the sample is in the oven, sets the oven heater,
 * then stops the timer. Finish turns off either some of the valves or all of them, depending on
 * IsPCSPostInjectionSplitEnabled.
 */
using System;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.C117.Process.Parameters;
using Belrador.IMS.Enums;

namespace BelraRa.Modules.C117.Process.Steps
{
    internal sealed class S18_SampleFlush : C117StepBase
    {
        public S18_SampleFlush(CoreBase core, C117Parameters parameters)
            : base(core, parameters, stepId: "18")
        {
            Description = "Flush with sample";
            // The flag starts false for each new step object and only MoveToOven sets it.
            IsSampleInOven = false;
        }

        protected override void UpdateCSVStepValues()
        {
            //Duration	Stream	GC Start	CtsEvacControlValve
            UpdateCSVItem("Duration", "SamplePreflushDuration");
            UpdateCSVItem("Stream", "Sample");
            UpdateCSVItem("GC Start", null);
            UpdateCSV_IMSValvePositions((EightPortValvePositions)5, TrapValvePositions.M2M3, LoopValvePositions.Inline);

            UpdateCSVItem("CtsEvacControlValve", "ctrl");
        }

        /// <summary>
        /// Read by Tick to choose between the timed flush and the oven path.
        /// </summary>
        public bool IsSampleInOven { get; private set; }

        protected override bool Finish()
        {
            RecordEndOfStepData();

            // In PCS mode, we want to turn off all valves except for 4 and 5 on unicard 4
            if (Method.IsPCSPostInjectionSplitEnabled)
            {
                // First turn off all valves
                Valves.TurnOffValves(UnicardTypes.Four, false);
                // With PCS split on, only the unicard four and five valves are cleared before
                // GCSplitValve is reopened. The other named outputs are set off one by one.
                Valves.TurnOffValves(UnicardTypes.Five, false);

                // Then turn on valves 4 and 5 on unicard 4.
                Valves.GCSplitValve = true;
                Valves.C2ResEvac = false;
                Fans.C2TrapFan = false;
                Valves.M1BakeOut = false;
                Valves.M1DesorbIn = false;
                Valves.M2DesorbIn = false;
                Valves.An4Out = false;
                Valves.An5Out = false;
            }
            else
            {
                // Without PCS split, every valve is switched off.
                Valves.TurnOffAllValves();
            }

            return base.Finish();
        }

        protected override bool Start()
        {
            // The base start runs before any of the checks, and its result is returned only on the
            // paths that do not move the sample.
            var result = base.Start();

            // Exit if sample volume is 0
            if (SequenceItem.SampleVolume == 0 || !Method.IsASPreFlushEnabled)
                return result;

            // For a T tray, the step's start result is whatever GotoSamplePosition returns, with
            // IsSampleHeated passed in.
            if (SequenceItem.Tray == TrayTypes.T)
                return GotoSamplePosition(Method.IsSampleHeated);

            // Only heated A or B trays go to the oven; an unheated A or B tray falls through to
            // the base result.
            if ((SequenceItem.Tray == TrayTypes.A || SequenceItem.Tray == TrayTypes.B) && Method.IsSampleHeated)
                return MoveToOven();

            return result;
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
            Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetSetpoint(Method.Trap2DesorbTemperature);
        }
        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(Method.WaterTrapTrappingTemperature, (byte)PreReachTemperature, (int)EnableAndDisable.On, (int)ControlState.Other);
        }

        protected override void Tick()
        {
            // Exit if sample volume is 0
            if (SequenceItem.SampleVolume == 0)
            {
                // This mirrors the early exit in Start, so a zero-volume sample ends the step on
                // its first tick without touching the valves.
                StopTimer();
                return;
            }
            // Exit if sample flush is disabled
            if (!Method.IsASPreFlushEnabled)
            {
                StopTimer();
                return;
            }

            // The stream position comes from GetStreamSelectPosition; until the valves report
            // success, the tick returns before any flushing.
            if (!SetValvesAndGetSuccess(GetStreamSelectPosition(), TrapValvePositions.M2M3, LoopValvePositions.Inline))
                return;

            ControlAllTraps();

            if (!IsSampleInOven)
            {
                // This duration is compared in seconds, unlike the minute-based steps. For
                // example, a value of 30 keeps the evac valve open for the first 30 seconds.
                if (Elapsed.TotalSeconds < Method.SamplePreflushDuration)
                {
                    Valves.CtsEvacControlValve = true;
                    SetStatus("Flushing with Sample");
                    return;
                }
                else
                {
                    Valves.CtsEvacControlValve = false;
                }
            }
            else
            {
                // In this branch IsSampleHeated is always true, because MoveToOven sets
                // IsSampleInOven only when the sample is heated.
                if (Method.IsSampleHeated)
                {
                    Instrument.Instrument7650.TemperatureZones.Oven.Controller.SetHeaterMax(200);
                    Instrument.Instrument7650.TemperatureZones.Oven.Controller.SetSetpoint(Method.OvenTemperature);
                }
            }
            // Reached after the flush ends or right after the oven setpoint is sent, so the oven
            // path lasts only one tick.
            StopTimer();
        }

        private bool MoveToOven()
        {
            // The move happens only for an E7650 inlet that is communicating and has heating on.
            // Otherwise the method returns true without moving, and Tick does the normal flush.
            if (Configuration.InletOneValue == InletTypes.E7650 && Method.IsSampleHeated && Instrument.Communication.Is7650Communicating)
            {
                SetStatus("Moving Sample to Oven");

                try
                {
                    Instrument.Instrument7650.RobotCommands.MoveToOven(SequenceItem.PositionName);
                    // Set only after MoveToOven returns without throwing.
                    IsSampleInOven = true;
                }
                catch (Exception ex)
                {
                    // A failed move records the exception message as an error with the flag true,
                    // and makes Start return false.
                    SetError(ex.Message, true);
                    return false;
                }
            }
            return true;
        }
    }
}

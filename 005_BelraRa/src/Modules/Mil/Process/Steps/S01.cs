/*
 * Brings the heated zones of both instruments up to the method's temperatures before sampling
 * continues. Each tick reapplies heater limits and setpoints for eight zones, then checks the
 * zones one at a time. It returns at the first zone still more than 10 below its setpoint, showing
 * that zone's reading and target. Only when every zone passes does the step stop its timer and let
 * the chain move on.
 */
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Mil.Process.Parameters;

namespace BelraRa.Modules.Mil.Process.Steps
{
    internal sealed class S01 : MilStepBase
    {
        #region Constructors

        public S01(CoreBase core, MilParameters parameters)
            : base(core, parameters, "1")
        {
        }

        #endregion Constructors

        #region Methods

        protected override void Tick()
        {
            var gripperSetPoint = Method.GripperTemperature;
            var transferLine7650SetPoint = Method.TransferLineTemperature;
            var loopValveSetPoint = Method.LoopValveBlockTemperature;
            // Same method value as the 7650 transfer line, so both transfer lines share one
            // target.
            var transferLine7200SetPoint = Method.TransferLineTemperature;
            var junctionSetPoint = Method.JunctionBlockTemperature;
            var frontRotarySetPoint = Method.FrontRotaryTemperature;
            var backRotarySetPoint = Method.BackRotaryTemperature;
            var gcTransferLineSetPoint = Method.GCTransferLineTemperature;


            // Heater limits and setpoints are sent on every tick, before any check, not only once.
            // The 7650 transfer line and the GC transfer line get lower limits than the other
            // zones.
            Instrument.Instrument7650.TemperatureZones.Gripper.Controller.SetHeaterMax(255);
            Instrument.Instrument7650.TemperatureZones.TransferLine.Controller.SetHeaterMax(180);
            Instrument.Instrument7650.TemperatureZones.Loop.Controller.SetHeaterMax(255);
            Instrument.Instrument7650.TemperatureZones.TransferLineTo7200.Controller.SetHeaterMax(255);
            Instrument.Instrument7650.TemperatureZones.Junction.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.GCTransferLine.Controller.SetHeaterMax(192);

            Instrument.Instrument7650.TemperatureZones.Gripper.Controller.SetSetpoint(gripperSetPoint);
            Instrument.Instrument7650.TemperatureZones.TransferLine.Controller.SetSetpoint(transferLine7650SetPoint);
            Instrument.Instrument7650.TemperatureZones.Loop.Controller.SetSetpoint(loopValveSetPoint);
            Instrument.Instrument7650.TemperatureZones.TransferLineTo7200.Controller.SetSetpoint(transferLine7200SetPoint);
            Instrument.Instrument7650.TemperatureZones.Junction.Controller.SetSetpoint(junctionSetPoint);
            Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetSetpoint(frontRotarySetPoint);
            Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetSetpoint(backRotarySetPoint);
            Instrument.Instrument7200.TemperatureZones.GCTransferLine.Controller.SetSetpoint(gcTransferLineSetPoint);

            //Check heater base temps
            if (gripperSetPoint > 0)
            {
                // Gripper and junction are checked only when their setpoint is positive, so a zero
                // setpoint skips them; the other zones are always checked. A zone passes once its
                // reading is within 10 of its setpoint. With setpoint 150, a reading of 138 waits
                // because 140 > 138, while 141 passes.
                if (gripperSetPoint - 10 > Instrument.Instrument7650.TemperatureZones.Gripper.Value)
                {
                    // N0 rounds the reading to a whole number; the value in parentheses is the
                    // method target.
                    SetStatus($"Gripper {Instrument.Instrument7650.TemperatureZones.Gripper.Value.ToString("N0")} ({Method.GripperTemperature})");
                    return;
                }
            }

            if (junctionSetPoint > 0)
            {
                if (junctionSetPoint - 10 > Instrument.Instrument7650.TemperatureZones.Junction.Value)
                {
                    SetStatus($"Junc Line {Instrument.Instrument7650.TemperatureZones.Junction.Value.ToString("N0")} ({Method.JunctionBlockTemperature})");
                    return;
                }
            }

            // The check order decides which zone the status names when several are still cold:
            // gripper, junction, both transfer lines, loop valve, GC transfer line, then the
            // rotaries.
            if ((transferLine7650SetPoint - 10 > Instrument.Instrument7650.TemperatureZones.TransferLine.Value))
            {
                SetStatus($"Transfer Line {Instrument.Instrument7650.TemperatureZones.TransferLine.Value.ToString("N0")} ({Method.TransferLineTemperature})");
                return;
            }

            if (transferLine7200SetPoint - 10 > Instrument.Instrument7650.TemperatureZones.TransferLineTo7200.Value)
            {
                SetStatus($"Transfer Line to GC {Instrument.Instrument7650.TemperatureZones.TransferLineTo7200.Value.ToString("N0")} ({Method.TransferLineTemperature})");
                return;
            }

            if (loopValveSetPoint - 10 > Instrument.Instrument7650.TemperatureZones.Loop.Value)
            {
                SetStatus($"Loop Valve {Instrument.Instrument7650.TemperatureZones.Loop.Value.ToString("N0")} ({Method.LoopValveBlockTemperature})");
                return;
            }

            if (gcTransferLineSetPoint - 10 > Instrument.Instrument7200.TemperatureZones.GCTransferLine.Value)
            {
                SetStatus($"GCTransfer Line {Instrument.Instrument7200.TemperatureZones.GCTransferLine.Value.ToString("N0")} ({Method.GCTransferLineTemperature})");
                return;
            }

            if (frontRotarySetPoint - 10 > Instrument.Instrument7200.TemperatureZones.FrontRotary.Value)
            {
                SetStatus($"Front Rotary {Instrument.Instrument7200.TemperatureZones.FrontRotary.Value.ToString("N0")} ({Method.FrontRotaryTemperature})");
                return;
            }

            if (backRotarySetPoint - 10 > Instrument.Instrument7200.TemperatureZones.BackRotary.Value)
            {
                SetStatus($"Back Rotary {Instrument.Instrument7200.TemperatureZones.BackRotary.Value.ToString("N0")} ({Method.BackRotaryTemperature})");
                return;
            }

            // end heater base temps


            StopTimer();
        }
        #endregion Methods
    }
}

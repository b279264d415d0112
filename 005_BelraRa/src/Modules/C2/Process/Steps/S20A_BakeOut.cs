/*
 * Runs step 20A, the whole-system bake out. Each Tick forces the water-trap 3-way valve and the
 * C2F carrier valve on, then asks for the IMS valve positions, retrying until they are reached.
 * After that it heats both bulkheads and every trap to its bake-out setpoint with the fans off,
 * and keeps the bake-out valves open until M2BakeOutDuration minutes have passed. When the time is
 * up, Tick closes those valves and stops the timer. Finish records the end data, turns off the
 * unicard-four valves, sets the carrier valve, and turns off the unicard-six valves. A timeout
 * runs Finish before the base timeout handling.
 */
using Belrador.IMS.Enums;

using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.C2.Process.Parameters;
using BelraRa.Modules.Methods.Models;
using BelraRa.Modules.Methods.Models.C2;
using BelraRa.Models.Core.Base;

namespace BelraRa.Modules.C2.Process.Steps
{
    internal sealed class S20A_BakeOut : C2StepBase
    {
        public S20A_BakeOut(CoreBase core, C2Parameters parameters)
            : base(core, parameters, "20A")
        {
            GroupId = "20";
            Description = "System + WT Bake Out";
            // The timeout is the bake-out duration plus five minutes, with five as the lowest
            // value. A duration of 30 gives 35; a duration of -2 gives 3, which is raised to 5.
            base.TimeOutMinutes = Method.M2BakeOutDuration + 5;

            if (base.TimeOutMinutes < 5)
            {
                base.TimeOutMinutes = 5;
            }
        }

        #region Methods

        /// <summary>
        /// Writes descriptive text into this step's CSV row under named columns. Some columns get a
        /// method property name or a phrase instead of a measured number.
        /// </summary>
        protected override void UpdateCSVStepValues()
        {
            UpdateCSV_IMSValvePositions(EightPortValvePositions.Pos10, TrapValvePositions.M1M2, LoopValvePositions.Inline);
            UpdateCSVItem("Duration", "M2BakeOutDuration");
            UpdateCSVItem("Time Out Duration", "M2BakeOutDuration + 5");
            UpdateCSVItem("WtToC2F3Way", ConvertTrueFalseToOnOff(true));
            UpdateCSVItem("M1BakeOut", ConvertTrueFalseToOnOff(true));
            UpdateCSVItem("M1DesorbIn", ConvertTrueFalseToOnOff(true));
            UpdateCSVItem("M2DesorbIn", ConvertTrueFalseToOnOff(true));
            UpdateCSVItem("CtsPumpIsoValve", ConvertTrueFalseToOnOff(true));
            UpdateCSVItem("Fan1", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("Fan2", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("WaterTrapFan", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("Trap1", "bake out temp");
            UpdateCSVItem("Trap2", "bake out temp");
            UpdateCSVItem("C2Trap", "bake out temp");
            UpdateCSVItem("C2F", "bake out temp");
            UpdateCSVItem("WaterTrap", "bake out temp");
            UpdateCSVItem("M1BulkHead", "bake out temp");
            UpdateCSVItem("M2BulkHead", "bake out temp");
        }

        protected override bool Finish()
        {
            // The step data is recorded before any valve is turned off, so it reflects the state
            // the step ran in.
            RecordEndOfStepData();

            // Turn off CTS valves if they are on
            Valves.TurnOffValves(UnicardTypes.Four, false);

            // Put 3-way valve into necessary position
            Valves.C2FCarrier = true;

            // Turn off CTS valves if they are on
            Valves.TurnOffValves(UnicardTypes.Six, false);

            return base.Finish();
        }

        protected override void ControlC2FTrap()
        {
            Fans.C2FFan = false;
            // The fan is switched off, the heater limit is set to 255, and the setpoint is the
            // method's C2F bake-out temperature. The other trap overrides below follow the same
            // pattern with their own fan and temperature.
            Instrument.Instrument7200.TemperatureZones.C2F.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.C2F.Controller.SetSetpoint(Method.C2FBakeOutTemperature);
        }

        protected override void ControlC2Trap()
        {
            Fans.C2TrapFan = false;
            Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetSetpoint(Method.C2BakeOutTemperature);
        }

        protected override void ControlTrap1()
        {
            Fans.Fan1 = false;
            Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint(Method.Trap1BakeOutTemperature);
        }

        protected override void ControlTrap2()
        {
            Fans.Fan2 = false;
            Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetSetpoint(Method.Trap2BakeOutTemperature);
        }

        protected override void ControlWaterTrap()
        {
            Fans.WaterTrapFan = false;
            Instrument.Instrument7200.TemperatureZones.WaterTrap.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.WaterTrap.Controller.SetSetpoint(Method.WaterTrapBakeOutTemperature);
        }

        protected override void OnTimeOut()
        {
            // Finish runs first, so the valves are already off when the base timeout handling
            // runs.
            Finish();
            base.OnTimeOut();
        }

        protected override void Tick()
        {
            Valves.WtToC2F3Way = true;
            Valves.C2FCarrier = true;

            // If the positions are not reached yet, this tick does nothing more. The same request
            // is made again on the next Tick.
            var throwAway = SetValvesAndGetSuccess(EightPortValvePositions.Pos10, TrapValvePositions.M1M2, LoopValvePositions.Inline);
            if (!throwAway)
            {
                return;
            }

            // A true result means the bake out is still within its duration, so the valves stay
            // open and the timer keeps running.
            if (IsDefaultBakeOut())
            {
                return;
            }

            // Reached only once the elapsed time is at least M2BakeOutDuration.
            StopM1BakeOut();
            StopTimer();
        }

        /// <summary>
        /// Sets the bulkhead and trap heaters on every call. Returns true while elapsed minutes are
        /// below M2BakeOutDuration. With a duration of 30, an elapsed time of 29.5 gives true and
        /// 30 gives false.
        /// </summary>
        private bool IsDefaultBakeOut()
        {
            // Signal the heaters
            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetSetpoint(Method.BulkHead1BakeOutTemperature);

            Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetSetpoint(Method.BulkHead2BakeOutTemperature);

            ControlAllTraps();

            if (Elapsed.TotalMinutes < Method.M2BakeOutDuration)
            {
                StartM1BakeOut();
                SetStatusByMinutes("System Bake Out", Elapsed.TotalMinutes, Method.M2BakeOutDuration);
                return true;
            }

            return false;
        }

        private void StartM1BakeOut()
        {
            Valves.M1BakeOut = true;
            Valves.M1DesorbIn = true;
            Valves.M2DesorbIn = true;
            Valves.CtsPumpIsoValve = true;
        }

        private void StopM1BakeOut()
        {
            Valves.M1BakeOut = false;
            Valves.M1DesorbIn = false;
            Valves.M2DesorbIn = false;
            Valves.CtsPumpIsoValve = false;
            // Also clears the 3-way valve. Tick sets it on again at its start, so it only stays
            // off after the timer has stopped.
            Valves.WtToC2F3Way = false;
        }

        #endregion
    }
}

/*
 * Runs step 20C, the C2 trap forward bake out. Each Tick sets the IMS valves to trap position
 * M2M3, drives each trap, and heats the bulkheads and rotary blocks. It keeps M1DesorbIn and
 * CtsPumpIsoValve open until StageThreeBakeOutDuration minutes have passed, then closes them and
 * stops the timer. The C2 trap is the only trap set to a bake-out temperature. Finish turns off
 * the unicard valves and every fan, and a timeout runs Finish before the base timeout handling.
 */
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.C2.Process.Parameters;
using BelraRa.Modules.Methods.Models;
using BelraRa.Modules.Methods.Models.C2;
using BelraRa.Models.Core.Base;

using Belrador.IMS.Enums;

namespace BelraRa.Modules.C2.Process.Steps
{
    internal sealed class S20C_BakeOut : C2StepBase
    {
        public S20C_BakeOut(CoreBase core, C2Parameters parameters)
            : base(core, parameters, "20C")
        {
            GroupId = "20";
            Description = "C2 Trap Forward Bake Out";
            // The timeout is the stage-three duration plus five minutes, with five as the lowest
            // value. A duration of 20 gives 25.
            base.TimeOutMinutes = Method.StageThreeBakeOutDuration + 5;

            if (base.TimeOutMinutes < 5)
            {
                base.TimeOutMinutes = 5;
            }
        }

        #region Methods

        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Duration", "StageThreeBakeOutDuration");
            // The CSV row records trap position M2M3, the same position Tick asks for.
            UpdateCSV_IMSValvePositions(EightPortValvePositions.Pos10, TrapValvePositions.M2M3, LoopValvePositions.Inline);
            UpdateCSVItem("Time Out Duration", "StageThreeBakeOutDuration + 5");
            UpdateCSVItem("M1DesorbIn", "ctrl");
            UpdateCSVItem("CtsPumpIsoValve", "ctrl");
            UpdateCSVItem("C2TrapFan", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("C2Trap", "bake out");
            UpdateCSVItem("Trap1", "room temp");
            UpdateCSVItem("Trap2", "room temp");
            UpdateCSVItem("C2F", "room temp");
            UpdateCSVItem("WaterTrap", "room temp");
        }

        protected override bool Finish()
        {
            RecordEndOfStepData();

            // Turn off CTS valves if they are on
            Valves.TurnOffValves(UnicardTypes.Four, false);

            // Put 3-way valve into necessary position
            Valves.C2FCarrier = true;

            // Turn off CTS valves if they are on
            Valves.TurnOffValves(UnicardTypes.Six, false);
            TurnOffAllFans();

            return base.Finish();
        }

        protected override void OnTimeOut()
        {
            Finish();
            base.OnTimeOut();
        }

        protected override void ControlC2FTrap()
        {
            ControlC2F(30, 25, 3, 3);
        }

        protected override void ControlC2Trap()
        {
            // The C2 trap fan is off, and the heater limit here is 127 instead of the 255 used in
            // 20A, with the C2 bake-out temperature as the setpoint.
            Fans.C2TrapFan = false;
            Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetHeaterMax(127);
            Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetSetpoint(Method.C2BakeOutTemperature);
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

        protected override void Tick()
        {
            Valves.WtToC2F3Way = false;
            Valves.C2FCarrier = true;

            // If the valve positions are not reached, this tick skips the heaters and the timing
            // check.
            var valvesSet = SetValvesAndGetSuccess(EightPortValvePositions.Pos10, TrapValvePositions.M2M3, LoopValvePositions.Inline);
            if (!valvesSet)
            {
                return;
            }

            // Here the traps are driven before the bulkhead and rotary setpoints are sent.
            ControlAllTraps();

            // Temperature
            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetSetpoint(Method.BulkHead1TrappingTemperature);

            Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetSetpoint(Method.BulkHead2TrappingTemperature);

            Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetSetpoint(Method.RotaryValveBlockTemperature);

            Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetSetpoint(Method.RotaryValveBlockTemperature);

            if (Elapsed.TotalMinutes < Method.StageThreeBakeOutDuration)
            {
                StartM1BakeOut();
                SetStatusByMinutes("C2 Trap Forward Bake Out", Elapsed.TotalMinutes, Method.StageThreeBakeOutDuration);
            }
            else
            {
                StopM1BakeOut();
                StopTimer();
            }
        }

        /// <summary>
        /// Only these two valves are opened. The other bake-out valves are left as they were.
        /// </summary>
        private void StartM1BakeOut()
        {
            Valves.M1DesorbIn = true;
            Valves.CtsPumpIsoValve = true;
        }

        private void StopM1BakeOut()
        {
            Valves.M1DesorbIn = false;
            Valves.CtsPumpIsoValve = false;
        }

        #endregion
    }
}

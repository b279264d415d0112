/*
 * Forward bake of Trap1 (M1) and the C2 trap for M1C2ForwardBakeOutDuration minutes. Start may
 * first open the GC split and C2ResEvac, and for a 7650 sample with F1 bake flush it moves to the
 * F1 bake position. Each tick waits for valve positions, then resends bulkhead and rotary bake
 * setpoints and trap temperatures. The bake valves stay open until the duration ends; then they
 * close, Trap1 and C2Trap go back to trapping temperatures, and the timer stops. Finish and
 * timeout both close every valve and fan.
 */
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Models.Steps.Base;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Methods.Models.C117;
using BelraRa.Modules.Temperatures;
using BelraRa.Modules.Temperatures.Models;
using Belrador.IMS.Enums;
using BelraRa.Modules.C117.Process.Parameters;

namespace BelraRa.Modules.C117.Process.Steps
{
    internal sealed class S19D_M1C2ForwardBake : C117StepBase
    {
        public S19D_M1C2ForwardBake(CoreBase core, C117Parameters parameters)
            : base(core, parameters, "19D")
        {
            GroupId = "19";
            Description = "M1 C2 Trap Forward Bake Out";

            // The timeout is the bake duration plus 5 minutes, and at least 5: a 10-minute bake
            // times out at 15 minutes; a 0-minute bake at 5.
            TimeOutMinutes = Method.M1C2ForwardBakeOutDuration + 5;
            if (TimeOutMinutes < 5) TimeOutMinutes = 5;
        }

        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Duration", "M1C2ForwardBakeOutDuration");
            UpdateCSVItem("Time Out Duration", "Duration + 5");

            UpdateCSVItem("Trap1", "Bake Out");
            UpdateCSVItem("Trap2", "Trapping");
            UpdateCSVItem("C2Trap", "Bake Out");
            UpdateCSVItem("WaterTrap", "Off");
            UpdateCSVItem("M1BulkHead", "Bake Out");
            UpdateCSVItem("M2BulkHead", "Bake Out");
            UpdateCSVItem("BackRotary", "Bake Out");
            UpdateCSVItem("FrontRotary", "Bake Out");

            UpdateCSVItem("CtsEvacControlValve", ConvertTrueFalseToOnOff(true));
            UpdateCSVItem("GCSplitValve", ConvertTrueFalseToOnOff(true));
            UpdateCSVItem("M2DesorbIn", ConvertTrueFalseToOnOff(true));
        }

        protected override bool Finish()
        {
            // Trap1 and C2Trap return to trapping settings before valves and fans go off, so this
            // also holds when a timeout ends the step early.
            ControlHeater1(Method.Trap1TrappingTemperature, 0, 3, 3);
            ControlC2Trap(Method.C2TrappingTemperature, 0, 3, 3);
            RecordEndOfStepData();

            Valves.TurnOffAllValves();
            TurnOffAllFans();

            return base.Finish();
        }

        protected override void OnTimeOut()
        {
            // Finish runs before base timeout handling, so heaters, valves and fans are already
            // reset when it runs.
            Finish();
            base.OnTimeOut();
        }

        protected override void ControlC2FTrap()
        {
            ControlC2FTrap(25, 0, 3, 3);
        }

        protected override void ControlC2Trap()
        {
            ControlC2Trap(Method.C2BakeOutTemperature, 200, 3, 3);
        }

        protected override void ControlTrap1()
        {	//Keep heater setting as high a 255 here. The other traps heaters get turned off and is not checking for communication
            ControlHeater1(Method.Trap1BakeOutTemperature, 255, 3, 3);
        }

        protected override void ControlTrap2()
        {
            ControlHeater2(Method.Trap2TrappingTemperature, 0, 3, 3);
        }

        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(25, 0, 3, 3);
        }

        protected override void Tick()
        {
            // Heater setpoints below are only sent once the valves report their positions, and
            // they are resent on every later tick.
            if (!SetValvesAndGetSuccess(EightPortValvePositions.Trap1_TO_6SV_Rotary, TrapValvePositions.M1M2, LoopValvePositions.Inline)) return;

            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetSetpoint(Method.BulkHead1BakeOutTemperature);

            Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetSetpoint(Method.BulkHead2BakeOutTemperature);

            Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetSetpoint(Method.RotaryValveBlockBakeOutTemperature);

            Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetSetpoint(Method.RotaryValveBlockBakeOutTemperature);

            ControlAllTraps();

            // The duration is in minutes and measured from step start; SetStatusByMinutes shows
            // progress against it.
            if (this.Elapsed.TotalMinutes < Method.M1C2ForwardBakeOutDuration)
            {
                StartBakeOut();

                SetStatusByMinutes("M1 & C2 Trap Forward Bake", this.Elapsed.TotalMinutes, Method.M1C2ForwardBakeOutDuration);
            }
            else
            {
                StopBakeOut();

                ControlHeater1(Method.Trap1TrappingTemperature, 0, 3, 3);
                ControlC2Trap(Method.C2TrappingTemperature, 0, 3, 3);

                StopTimer();
            }
        }

        /// <summary>
        /// These three valves are the bake path; StopBakeOut closes the same three.
        /// </summary>
        private void StartBakeOut()
        {
            Valves.M2DesorbIn = true;
            Valves.CtsPumpIsoValve = true;
            Valves.CtsEvacControlValve = true;
        }

        private void StopBakeOut()
        {
            Valves.M2DesorbIn = false;
            Valves.CtsPumpIsoValve = false;
            Valves.CtsEvacControlValve = false;
        }

        /// <summary>
        /// The base Start result is returned in every branch except a failed move to the F1 bake
        /// position, which returns false.
        /// </summary>
        protected override bool Start()
        {
            var success = base.Start();
            if (!Method.IsTwoStageBakeOutEnabled)
                return success;
            else
                if (this.Parameters.Configuration.Is7650F1BakeFlushEnabled && GetIs7650Sample())
                {
                    var gotoF1Success = GotoF1BakePosition();
                    if (gotoF1Success)
                    {
                        // After the F1 move succeeds, the 7650 loop valve opens together with the
                        // GC split valve and C2ResEvac.
                        Instrument.Instrument7650.Valves.LoopValve = true;
                        Valves.GCSplitValve = true;
                        Valves.C2ResEvac = true;
                        return success;
                    }
                    else
                        return gotoF1Success;
                }
            else
            {
                Valves.GCSplitValve = true;
                Valves.C2ResEvac = true;
                return success;
            }
        }
    }
}

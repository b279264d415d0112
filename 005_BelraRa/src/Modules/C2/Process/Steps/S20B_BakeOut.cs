/*
 * Runs step 20B, the M1 forward bake out, which only does work when two-stage bake out is enabled
 * in the method. Start may first move the 7650 to its F1 bake position, and it turns the GC split
 * valve on. Each Tick sets the IMS valve positions, sets the bulkhead and rotary heaters, drives
 * each trap, and keeps only M2DesorbIn and CtsPumpIsoValve open until StageTwoBakeOutDuration
 * minutes have passed. Finish turns off the unicard valves and every fan.
 */
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.C2.Process.Parameters;
using BelraRa.Modules.Methods.Models;
using BelraRa.Modules.Methods.Models.C2;
using BelraRa.Models.Core.Base;

using Belrador.IMS.Enums;

namespace BelraRa.Modules.C2.Process.Steps
{
    internal sealed class S20B_BakeOut : C2StepBase
    {
        public S20B_BakeOut(CoreBase core, C2Parameters parameters)
            : base(core, parameters, "20B")
        {
            GroupId = "20";
            Description = "M1 Forward Bake Out";
            // The timeout is the stage-two duration plus five minutes, with five as the lowest
            // value. A duration of 0 gives 5.
            TimeOutMinutes = Method.StageTwoBakeOutDuration + 5;

            if (TimeOutMinutes < 5)
            {
                TimeOutMinutes = 5;
            }
        }

        #region Methods

        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Duration", "StageTwoBakeOutDuration");
            UpdateCSV_IMSValvePositions(EightPortValvePositions.Pos10, TrapValvePositions.M1M2, LoopValvePositions.Inline);
            UpdateCSVItem("Time Out Duration", "Duration + 5");
            UpdateCSVItem("M2DesorbIn", "ctrl");
            UpdateCSVItem("CtsPumpIsoValve", "ctrl");
            UpdateCSVItem("Trap1", "Bake Out Stage 2");
            UpdateCSVItem("Trap2", $"{30}");
            UpdateCSVItem("C2Trap", $"{30}");
            UpdateCSVItem("C2F", $"{30}");
            UpdateCSVItem("WaterTrap", $"{30}");
            UpdateCSVItem("M1BulkHead", "Trap temp");
            UpdateCSVItem("BackRotary", "Method temp");
            UpdateCSVItem("M2BulkHead", "Trap temp");
            UpdateCSVItem("FrontRotary", "Method temp");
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
            // Unlike 20A, this step also turns every fan off when it finishes.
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
            ControlC2Trap(30, 65, 3, 3);
        }

        protected override void ControlTrap1()
        {
            // The Trap1 setpoint is the desorb temperature plus the stage-two bake-out
            // temperature. For example, 200 and 50 give 250.
            ControlHeater1(Method.Trap1DesorbTemperature + Method.StageTwoBakeOutTemperature, 127, 3, 3);
        }

        protected override void ControlTrap2()
        {
            ControlHeater2(30, 25, 3, 3);
        }

        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(30, 25, 3, -1);
        }

        protected override void Tick()
        {
            // When two-stage bake out is disabled, the step ends on its first tick and changes no
            // valve or heater.
            if (!Method.IsTwoStageBakeOutEnabled)
            {
                StopTimer();
                return;
            }

            // In this stage the 3-way valve is held off, while 20A holds it on.
            Valves.WtToC2F3Way = false;
            Valves.C2FCarrier = true;

            var throwAway = SetValvesAndGetSuccess(EightPortValvePositions.Pos10, TrapValvePositions.M1M2, LoopValvePositions.Inline);
            if (!throwAway)
            {
                return;
            }

            // Temperature
            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetSetpoint(Method.BulkHead1TrappingTemperature);

            Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetSetpoint(Method.BulkHead2TrappingTemperature);

            Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetSetpoint(Method.RotaryValveBlockTemperature);

            Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetSetpoint(Method.RotaryValveBlockTemperature);

            // Trap1, Trap2, C2 trap, C2F and water trap overrides are all called from this tick.
            ControlTrap1();
            ControlTrap2();
            ControlC2Trap();
            ControlC2FTrap();
            ControlWaterTrap();

            if (Elapsed.TotalMinutes < Method.StageTwoBakeOutDuration)
            {
                StartM1BakeOut();
                SetStatusByMinutes("M1 Forward Bake Out", Elapsed.TotalMinutes, Method.StageTwoBakeOutDuration);
            }
            else
            {
                StopM1BakeOut();
                StopTimer();
            }
        }

        private void StartM1BakeOut()
        {
            // In this stage the M1 valves stay closed, and only M2DesorbIn and the CTS pump
            // isolation valve open.
            Valves.M1BakeOut = false;
            Valves.M1DesorbIn = false;
            Valves.M2DesorbIn = true;
            Valves.CtsPumpIsoValve = true;
        }

        private void StopM1BakeOut()
        {
            Valves.M1BakeOut = false;
            Valves.M1DesorbIn = false;
            Valves.M2DesorbIn = false;
            Valves.CtsPumpIsoValve = false;
        }

        protected override bool Start()
        {
            // base.Start always runs first. Its result is returned on every path except a failed
            // move to the F1 position, which returns false.
            var throwAway = base.Start();
            if (!Method.IsTwoStageBakeOutEnabled)
            {
                return throwAway;
            }

            if (Parameters.Configuration.Is7650F1BakeFlushEnabled && GetIs7650Sample())
            {
                // Used only when F1 bake flush is enabled in the configuration and the sample is a
                // 7650 sample. On success, the loop valve and the GC split valve are turned on.
                var success = GotoF1BakePosition();
                if (success)
                {
                    Instrument.Instrument7650.Valves.LoopValve = true;
                    Valves.GCSplitValve = true;
                    return throwAway;
                }
                return success;
            }

            Valves.GCSplitValve = true;
            return throwAway;
        }

        #endregion
    }
}

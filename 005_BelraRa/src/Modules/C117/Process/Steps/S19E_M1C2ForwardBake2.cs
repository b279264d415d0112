/*
 * Runs the second, timed stage of an M1 and C2 trap forward bake. When the method enables
 * two-stage bake out, Start opens GCSplitValve and C2ResEvac, first moving to the F1 bake position
 * when the 7650 bake flush applies. Each Tick confirms the IMS valves, drives the bulkheads and
 * rotary blocks to bake out temperatures, and runs the trap controls, which put Trap 1 and the C2
 * trap at their bake out setpoints. While elapsed minutes are below M1ForwardBakeStage2Duration,
 * the bake valves stay open. After that they close, Trap 1 and the C2 trap go back to trapping
 * setpoints, and the timer stops.
 */
using BelraRa.Infrastructure.Constants;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.C117.Process.Parameters;
using BelraRa.Modules.Shared.Process;
using BelraRa.Models.Core.Base;
using Belrador.IMS.Enums;

namespace BelraRa.Modules.C117.Process.Steps
{
    /// <summary>
    /// Bake out the system after a sample has been put into the system
    /// </summary>
    internal sealed class S19E_M1C2ForwardBake2 : C117StepBase
    {

        #region Constructor

        public S19E_M1C2ForwardBake2(CoreBase core, C117Parameters parameters) : base(core, parameters, "19E")
        {
            GroupId = "19";
            Description = "M1 C2 Trap Forward Bake Out 2";

            // The timeout is the stage duration plus 5 minutes, e.g. a duration of 20 gives 25.
            base.TimeOutMinutes = Method.M1ForwardBakeStage2Duration + 5;
            // The floor only takes effect for a negative duration: -3 would give 2, which is
            // raised to 5.
            if (this.TimeOutMinutes < 5)
                this.TimeOutMinutes = 5;
        }
        #endregion

        #region Methods
        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Duration", "M1C2ForwardBakeOutDuration");
            UpdateCSVItem("Time Out Duration", "Duration + 5");
            UpdateCSVItem("Trap1", string.Format("{0}", "Bake Out"));
            UpdateCSVItem("Trap2", string.Format("{0}", "Trapping"));
            UpdateCSVItem("C2Trap", string.Format("{0}", "Bake Out"));
            UpdateCSVItem("WaterTrap", string.Format("{0}", "Off"));

            UpdateCSVItem("M1BulkHead", string.Format("{0}", "Bake Out"));
            UpdateCSVItem("M2BulkHead", string.Format("{0}", "Bake Out"));
            UpdateCSVItem("BackRotary", string.Format("{0}", "Bake Out"));
            UpdateCSVItem("FrontRotary", string.Format("{0}", "Bake Out"));

            UpdateCSVItem("CtsEvacControlValve", ConvertTrueFalseToOnOff(true));
            UpdateCSVItem("GCSplitValve", ConvertTrueFalseToOnOff(true));
            UpdateCSVItem("M2DesorbIn", ConvertTrueFalseToOnOff(true));
        }
        protected override bool Finish()
        {
            // Trap 1 and the C2 trap are set back to trapping temperatures before valves and fans
            // shut, so ending through a timeout also leaves them at trapping setpoints.
            ControlHeater1(Method.Trap1TrappingTemperature, 0, TrapControlFanState.On, TrapControlSplitValveState.On);
            ControlC2Trap(Method.C2TrappingTemperature, 0, TrapControlFanState.On, TrapControlSplitValveState.On);

            RecordEndOfStepData();

            Valves.TurnOffAllValves();
            TurnOffAllFans();

            return base.Finish();
        }
        protected override void OnTimeOut()
        {
            // Finish runs before base.OnTimeOut, so heaters, valves and fans are already set back
            // when the base timeout handling runs.
            Finish();
            base.OnTimeOut();
        }

        #endregion

        #region Heater Control
        protected override void ControlC2FTrap()
        {
            ControlC2FTrap(25, 0, TrapControlFanState.On, TrapControlSplitValveState.On);
        }

        protected override void ControlC2Trap()
        {
            // The C2 trap bakes at C2BakeOutTemperature with a heater maximum of 200, while Trap 1
            // below gets 255.
            ControlC2Trap(Method.C2BakeOutTemperature, 200, TrapControlFanState.On, TrapControlSplitValveState.On);
        }

        protected override void ControlTrap1()
        {
            ControlHeater1(Method.Trap1BakeOutStage2Temperature, 255, TrapControlFanState.On, TrapControlSplitValveState.On);
        }

        protected override void ControlTrap2()
        {
            // Trap 2 stays at its trapping temperature during this bake.
            ControlHeater2(Method.Trap2TrappingTemperature, 0, TrapControlFanState.On, TrapControlSplitValveState.On);
        }

        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(25, 0, TrapControlFanState.On, TrapControlSplitValveState.On);
        }
        #endregion

        #region Control
        protected override void Tick()
        {
            // No heaters are set and no bake valves are opened until all three IMS valve positions
            // are confirmed.
            if (!SetValvesAndGetSuccess(EightPortValvePositions.M1Desorb_M2Desorb, TrapValvePositions.M1M2, LoopValvePositions.Inline))
                return; 

            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetSetpoint(Method.BulkHead1BakeOutTemperature);

            Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetSetpoint(Method.BulkHead2BakeOutTemperature);

            Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetSetpoint(Method.RotaryValveBlockBakeOutTemperature);

            Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetSetpoint(Method.RotaryValveBlockBakeOutTemperature);

            ControlAllTraps();
            
            // Bake time and the timeout use M1ForwardBakeStage2Duration, while the CSV text uses
            // M1C2ForwardBakeOutDuration.
            if (Elapsed.TotalMinutes < Method.M1ForwardBakeStage2Duration)
            {
                // Example: with a 10 minute stage, Ticks from 0 to 9.99 minutes keep M2DesorbIn,
                // CtsPumpIsoValve and CtsEvacControlValve open, and the first Tick at 10 minutes
                // closes them.
                StartBakeOut();

                SetStatusByMinutes("M1 & C2 Trap Forward Bake 2", Elapsed.TotalMinutes, Method.M1ForwardBakeStage2Duration);
            }
            else
            {
                StopBakeOut();

                // The same trapping setpoints Finish uses, applied as soon as the bake window ends
                // and before the timer stops.
                ControlHeater1(Method.Trap1TrappingTemperature, 0, TrapControlFanState.On, TrapControlSplitValveState.On);
                ControlC2Trap(Method.C2TrappingTemperature, 0, TrapControlFanState.On, TrapControlSplitValveState.On);

                StopTimer();
            }
        }

        /// <summary>
        /// Opens the three valves that carry the bake flow; StopBakeOut closes the same three.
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

        protected override bool Start()
        {
            // base.Start runs first in every branch, and its result is returned in every case
            // except a failed F1 bake move, which returns false.
            bool isSuccess = base.Start();

            //check if the method uses 2 stages of bake outs. If not, skip this
            if (!Method.IsTwoStageBakeOutEnabled)
                return isSuccess;
            //check if the 7650 bake flush is enabled and the sample uses the 7650
            else if ((Parameters.Configuration.Is7650F1BakeFlushEnabled) && (GetIs7650Sample()))
            {
                bool isStateChanged = GotoF1BakePosition();
                if (isStateChanged)
                {
                    // LoopValve, GCSplitValve and C2ResEvac open only after the F1 bake position
                    // has been reached.
                    Instrument.Instrument7650.Valves.LoopValve = true;

                    Valves.GCSplitValve = true;
                    Valves.C2ResEvac = true;

                    return isSuccess;
                }
                else
                    return isStateChanged;
            }
            else
            {
                // Without the 7650 flush, the split and C2 reservoir evacuation valves open
                // straight away.
                Valves.GCSplitValve = true;
                Valves.C2ResEvac = true;

                return isSuccess;
            }
        }
        #endregion
    }
}

/*
 * Preflushes the lines with calibration standard, with the stream valve at CalStd, the trap valves
 * at M2M3 and the loop valve Off. It records the system pressure once and then holds the evac
 * control valve on for CalStdPreflushDuration seconds before stopping the timer. The recorded
 * Parameters.CalibrationStandardPreflushPressure is the value S07_CalStdTrap later passes to
 * SVC.GetSVC.
 */
using BelraRa.Modules.C2.Process.Parameters;
using BelraRa.Models.Core.Base;
using BelraRa.Infrastructure.Enums;
using Belrador.IMS.Enums;
//*************************************************//
namespace BelraRa.Modules.C2.Process.Steps
{
    #pragma warning disable 108, 1591
    //****************************************************************************//
    internal sealed class S06_CalStdFlush : C2StepBase
    {
        /// <summary>
        /// Limits the pressure capture to the first tick that gets past the valve check.
        /// </summary>
        private bool _IsInitialPressureSet;

        public S06_CalStdFlush(CoreBase core, C2Parameters parameters) : base(core, parameters, "6")
        {
            Description = "Flush with Cal Std";
        }

        #region Private/Protected Methods

        protected override void ControlC2FTrap()
        {
            ControlC2F(Method.C2FTrappingTemperature);
        }

        protected override void ControlC2Trap()
        {
            ControlC2Trap(Method.C2TrappingTemperature, 65);
        }

        protected override void ControlTrap1()
        {
            ControlHeater1(Method.Trap1TrappingTemperature);
        }

        protected override void ControlTrap2()
        {
            ControlHeater2(Method.Trap2TrappingTemperature);
        }

        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(Method.WaterTrapTrappingTemperature);
        }

        /// <summary>
        /// End-of-step data is recorded before the valves are turned off and the base finish runs.
        /// </summary>
        protected override bool Finish()
        {
            RecordEndOfStepData();
            TurnOffAllValves();

            return base.Finish();
        }

        protected override void Tick()
        {
            Valves.C2FCarrier = true; /* C2F -  carrier helium */

            if (!SetValvesAndGetSuccess(EightPortValvePositions.CalStd, TrapValvePositions.M2M3, LoopValvePositions.Off))
                return;

            // The reading is taken before this step turns on the evac control valve later in the
            // same tick.
            if (!_IsInitialPressureSet)
            {
                Parameters.CalibrationStandardPreflushPressure = PressureSensors.System.Value;
                _IsInitialPressureSet = true;
            }

            ControlAllTraps();

            // Example: with a 30 second duration, a tick at 12 s keeps the valve on and shows "12
            // (30)"; a tick at 30 s turns it off and stops the timer.
            if (Elapsed.TotalSeconds < Method.CalStdPreflushDuration)
            {
                Valves.CtsEvacControlValve = true;
                SetStatus(string.Format("PreFlushing Cal. Standard {0} ({1})", Elapsed.TotalSeconds.ToString("N0"), Method.CalStdPreflushDuration.ToString("N0")));
            }
            else
            {
                // The valve is switched off before StopTimer, so the flush ends with it off.
                Valves.CtsEvacControlValve = false;
                StopTimer();
            }
        }

        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Duration", "CalStdPreflushDuration");
            UpdateCSV_IMSValvePositions(EightPortValvePositions.CalStd, TrapValvePositions.Ignore, LoopValvePositions.Off);
            UpdateCSVItem("CtsEvacControlValve", ConvertTrueFalseToOnOff(true));
        }

        #endregion Private/Protected Methods
    }
    //****************************************************************************//
}

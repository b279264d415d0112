/*
 * Preflushes with sample gas before sampling. Start goes to the sample position with
 * GotoSamplePosition, and each Tick sets the stream valve from GetStreamSelectPosition, with the
 * trap valves at M2M3 and the loop valve Off. On the first tick past the valve check it stores the
 * system pressure in Parameters.SamplePreflushPressure and checks the sample position. It then
 * holds the evac control valve on for SamplePreflushDuration seconds. A zero sample volume skips
 * the move and ends the step on its first tick, and unlike the transfer line flush, no inlet type
 * is checked.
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
    internal sealed class S08B_SampleFlush : C2StepBase
    {
        /// <summary>
        /// Limits the pressure capture and the position check to the first tick that gets past the
        /// valve check.
        /// </summary>
        private bool _IsInitialPressureSet;

        public S08B_SampleFlush(CoreBase core, C2Parameters parameters) : base(core, parameters, "8B")
        {
            Description = "Preflush with Sample";
            GroupId = "8";
        }

        #region Private/Protected Methods

        protected override void UpdateCSVStepValues()
        {
            // The CSV row gives the duration by the name of the method setting rather than as a
            // number.
            UpdateCSVItem("Duration", "SamplePreflushDuration");
            UpdateCSV_IMSValvePositions(EightPortValvePositions.Ignore, TrapValvePositions.M2M3, LoopValvePositions.Off);
            UpdateCSVItem("CtsPressureFillGasValve", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("CtsEvacControlValve", ConvertTrueFalseToOnOff(true));
        }

        protected override bool Finish()
        {
            RecordEndOfStepData();
            TurnOffAllValves();
            return base.Finish();
        }

        protected override bool Start()
        {
            var success = base.Start();

            if (SequenceItem.SampleVolume == 0)
                return success;

            // As in the transfer line flush, on this path the result is true only when both the
            // base start and the move succeed.
            var gotoSampleSuccess = GotoSamplePosition(Method.IsSampleHeated);

            if (gotoSampleSuccess)
                return success;

            return gotoSampleSuccess;
        }

        protected override void Tick()
        {
            if (SequenceItem.SampleVolume == 0)
            {
                StopTimer();
                return;
            }

            Valves.C2FCarrier = true; /* C2F -  carrier helium */

            if (!SetValvesAndGetSuccess(GetStreamSelectPosition(), TrapValvePositions.M2M3, LoopValvePositions.Off))
                return;

            // The flag is set before IsPositionValid runs, so the position is checked only on this
            // first tick.
            if (!_IsInitialPressureSet)
            {
                // Taken before this step turns on the evac control valve.
                Parameters.SamplePreflushPressure = PressureSensors.System.Value;
                _IsInitialPressureSet = true;

                // When the position is invalid, IsPositionValid has set the step errored, so this
                // tick returns before the traps are controlled and the timer stops after it; the
                // sample error flag is set only when continue on error is enabled.
                if (!IsPositionValid(Method.IsSampleHeated))
                {
                    if (Configuration.IsContinueOnErrorEnabled)
                        Parameters.IsSampleErrored = true;

                    return;
                }
            }

            ControlAllTraps();

            // Example: with a 20 second duration, a tick at 8 s keeps the valve on and shows "8
            // (20)"; at 20 s it goes off and the timer stops.
            if (Elapsed.TotalSeconds < Method.SamplePreflushDuration)
            {
                Valves.CtsEvacControlValve = true;
                SetStatus(string.Format("PreFlushing with Sample {0} ({1})", Elapsed.TotalSeconds.ToString("N0"), Method.SamplePreflushDuration.ToString("N0")));
            }
            else
            {
                Valves.CtsEvacControlValve = false;
                StopTimer();
            }
        }

        protected override void ControlTrap1()
        {
            ControlHeater1(Method.Trap1TrappingTemperature);
        }

        protected override void ControlTrap2()
        {
            ControlHeater2(Method.Trap2TrappingTemperature);
        }

        protected override void ControlC2Trap()
        {
            ControlC2Trap(Method.C2TrappingTemperature, 65);
        }

        protected override void ControlC2FTrap()
        {
            ControlC2F(Method.C2FTrappingTemperature);
        }

        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(Method.WaterTrapTrappingTemperature);
        }

        #endregion Private/Protected Methods
    }
    //****************************************************************************//
}

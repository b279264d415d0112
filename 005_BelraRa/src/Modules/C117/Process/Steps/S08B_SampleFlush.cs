/*
 * Preflushes the lines with sample for SamplePreflushDuration seconds before sample trapping.
 * Start moves to the sample position for runs with a sample volume. Tick sets the stream valves,
 * then on its first successful pass records the system pressure as
 * Parameters.SamplePreflushPressure and checks the sample position. With a valid position it holds
 * the evac control valve open until the duration passes, then closes it and stops the timer. A
 * zero sample volume ends the step without flushing.
 */
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Extensions;
using BelraRa.Modules.C117.Process.Parameters;
using BelraRa.Models.Core.Base;

//Preflush with Sample
namespace BelraRa.Modules.C117.Process.Steps
{
    sealed class S08B_SampleFlush : C117StepBase
    {
        /// <summary>
        /// Limits the pressure capture and position check to the first tick past valve setup.
        /// </summary>
        bool _IsInitialPressureSet;

        public S08B_SampleFlush(CoreBase core, C117Parameters parameters)
            : base(core, parameters, "8B")
        {
            Description = "Preflush with Sample";
            GroupId = "8";
        }

        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Duration", "SamplePreflushDuration");
            UpdateCSV_IMSValvePositions(EightPortValvePositions.StageOnePressureFill, Infrastructure.Enums.TrapValvePositions.Off, Infrastructure.Enums.LoopValvePositions.Inline);
            UpdateCSVItem("CtsPressureFillGasValve", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("CtsEvacControlValve", ConvertTrueFalseToOnOff(true));
        }

        protected override bool Finish()
        {
            RecordEndOfStepData();
            TurnOffAllValves();
            EnableCarrierBypassValve();
            return base.Finish();
        }

        protected override bool Start()
        {
            // The base start runs first; its result is returned for runs without sample volume or
            // when GotoSamplePosition fails, and true otherwise.
            bool isStarted = base.Start();

            if (SequenceItem.SampleVolume == 0)
                return isStarted;

            bool InletOne = GotoSamplePosition(Method.IsSampleHeated);
            if (!InletOne)
                return isStarted;

            return InletOne;
        }

        protected override void Tick()
        {
            if (SequenceItem.SampleVolume == 0)
            {
                StopTimer();
                return;
            }

            EnableCarrierBypassValve();

            //the next command is executed in the case that the rotary valve position is invalid before the sample step
            if (!SetValvesAndGetSuccess(GetStreamSelectPosition(), Infrastructure.Enums.TrapValvePositions.Off, Infrastructure.Enums.LoopValvePositions.Inline))
                return;

            if (!_IsInitialPressureSet)
            {
                // Recorded before the position check, so a pressure is stored even when the
                // position turns out invalid.
                Parameters.SamplePreflushPressure = PressureSensors.System.Value;
                _IsInitialPressureSet = true;
                // An invalid position has set the step errored, so the timer stops after this
                // tick and no flush runs. The sample is flagged as errored only when continue on
                // error is enabled.
                if (!IsPositionValid(Method.IsSampleHeated))
                {
                    if (Configuration.IsContinueOnErrorEnabled)
                        Parameters.IsSampleErrored = true;
                    return;
                }
            }

            ControlAllTraps();

            // Elapsed is in seconds here; with a duration of 20 the valve stays open each tick
            // until 20 seconds, and the next tick closes it and ends the step.
            if (Elapsed.TotalSeconds < Method.SamplePreflushDuration)
            {
                Valves.CtsEvacControlValve = true;
                SetStatus($"PreFlushing with Sample {Elapsed.TotalSeconds.ToString("N0")} ({Method.SamplePreflushDuration.ToString("N0")})");
                return;
            }

            Valves.CtsEvacControlValve = false;
            StopTimer();
        }

        protected override void ControlTrap1()
        {
            // These overrides hold each trap at the method's trapping temperature with 3 and -1 as
            // the last arguments; the C2 trap uses 65 where the others use 25.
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
            ControlC2FTrap(Method.C2FTrappingTemperature, 25, 3, -1);
        }

        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(Method.WaterTrapTrappingTemperature, 25, 3, -1);
        }
    }
}

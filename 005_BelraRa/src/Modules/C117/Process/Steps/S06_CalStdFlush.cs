/*
 * Preflushes the lines with calibration standard for a method-set number of seconds before
 * trapping. On the first tick with valves in place it records the system pressure as
 * Parameters.CalibrationStandardPreflushPressure. The cal std trap step later uses that value for
 * pressure compensation. The evac control valve is held open while elapsed time is under
 * CalStdPreflushDuration and closed when the timer stops.
 */
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Extensions;
using BelraRa.Modules.C117.Process.Parameters;
using BelraRa.Models.Core.Base;

//Flush with Cal Std
namespace BelraRa.Modules.C117.Process.Steps
{
    sealed class S06_CalStdFlush : C117StepBase
    {
        /// <summary>
        /// Makes the pressure capture happen once per step instance, on the first tick that gets
        /// past valve setup.
        /// </summary>
        bool _IsInitialPressureSet;

        public S06_CalStdFlush(CoreBase core, C117Parameters parameters)
            : base(core, parameters, "6")
        {
            Description = "Flush with Cal Std";
        }

        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Duration", "CalStdPreflushDuration");
            UpdateCSV_IMSValvePositions(EightPortValvePositions.AirStandardOrHighCalStdBleed, Infrastructure.Enums.TrapValvePositions.Off, Infrastructure.Enums.LoopValvePositions.Inline);
            UpdateCSVItem("CtsEvacControlValve", ConvertTrueFalseToOnOff(true));
        }

        protected override bool Finish()
        {
            RecordEndOfStepData();
            TurnOffAllValves();
            // Re-enabling the carrier bypass after all valves are turned off leaves it as the one
            // valve left on.
            EnableCarrierBypassValve();
            return base.Finish();
        }

        protected override void Tick()
        {
            EnableCarrierBypassValve();

            // The traps are Off in this valve set, unlike the trapping steps, and nothing runs
            // until the set succeeds.
            if (!SetValvesAndGetSuccess(EightPortValvePositions.AirStandardOrHighCalStdBleed, Infrastructure.Enums.TrapValvePositions.Off, Infrastructure.Enums.LoopValvePositions.Inline))
                return;

            if (!_IsInitialPressureSet)
            {
                // Captured after the valves are set but before the flush opens the evac control
                // valve, so it is the starting pressure of the preflush.
                Parameters.CalibrationStandardPreflushPressure = PressureSensors.System.Value;
                _IsInitialPressureSet = true;
            }

            ControlAllTraps();

            // Elapsed is compared in seconds; with a duration of 30 the valve stays open on every
            // tick until 30 seconds have elapsed, and the next tick closes it and ends the step.
            if (Elapsed.TotalSeconds < Method.CalStdPreflushDuration)
            {
                Valves.CtsEvacControlValve = true;
                SetStatus($"PreFlushing Cal. Standard {Elapsed.TotalSeconds.ToString("N0")} ({Method.CalStdPreflushDuration.ToString("N0")})");
            }
            else
            {
                Valves.CtsEvacControlValve = false; //close after calstdpreflushduarationperiod
                StopTimer();
            }
        }

        protected override void ControlC2FTrap()
        {
            ControlC2FTrap(Method.C2FTrappingTemperature, 25, 3, -1);
        }

        protected override void ControlC2Trap()
        {
            // The C2 trap uses 65 where the other traps use 25; all pass 3 and -1 as the last
            // arguments.
            ControlC2Trap(Method.C2TrappingTemperature, 65, 3, -1);
        }

        protected override void ControlTrap1()
        {
            ControlHeater1(Method.Trap1TrappingTemperature, 25, 3, -1);
        }

        protected override void ControlTrap2()
        {
            ControlHeater2(Method.Trap2TrappingTemperature, 25, 3, -1);
        }

        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(Method.WaterTrapTrappingTemperature, 25, 3, -1);
        }
    }
}

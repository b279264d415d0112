/*
 * Back flushes the sample transfer line for 0.1 minutes with the pressure fill gas valve open. It
 * does this only for sample runs on an inlet that passes Is7650 or Is7410. Start runs the base
 * start and then, for those runs, moves over the sample position. Tick repeats the same two checks
 * and ends the step at once when either fails. Otherwise it keeps CtsPressureFillGasValve open
 * until elapsed time passes FLUSH_DURATION, then closes it and stops the timer.
 */
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Extensions;
using BelraRa.Modules.C117.Process.Parameters;
using BelraRa.Models.Core.Base;

//Back Flush Transfer Line
namespace BelraRa.Modules.C117.Process.Steps
{
    sealed class S08A_XferLineFlush : C117StepBase
    {
        /// <summary>
        /// 0.1 minutes is 6 seconds, compared against Elapsed.TotalMinutes.
        /// </summary>
        const double FLUSH_DURATION = .1;    //minutes not seconds
        EightPortValvePositions _SV;

        public S08A_XferLineFlush(CoreBase core, C117Parameters parameters)
            : base(core, parameters, "8A")
        {
            Description = "Back Flush Transfer Line";
            GroupId = "8";
        }

        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Duration", "0.1 mins");
            UpdateCSVItem("Stream", "Sample");
            UpdateCSV_IMSValvePositions(EightPortValvePositions.StageOnePressureFill, Infrastructure.Enums.TrapValvePositions.Off, Infrastructure.Enums.LoopValvePositions.Inline);
            UpdateCSVItem("CtsResIsoValve", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("CtsEvacReservoir", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("CtsPressureFillGasValve", ConvertTrueFalseToOnOff(true));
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
            // The base start runs first in every case; its result is returned whenever the sample
            // position move is skipped or fails.
            bool isStarted = base.Start();

            if (SequenceItem.SampleVolume == 0)
                return isStarted;

            //if not an autosampler then return.
            if (!Configuration.InletOneValue.Is7650() && !Configuration.InletOneValue.Is7410())
                return isStarted;

            //just incase last step didn't get back to the correct sample position. 
            bool isGotoSamplePositionSuccess = MoveOverSamplePosition(Method.IsSampleHeated);
            if (!isGotoSamplePositionSuccess)
                return isStarted;

            // Reached only when the move succeeded, so this returns true.
            return isGotoSamplePositionSuccess;
        }

        protected override void Tick()
        {
            if (SequenceItem.SampleVolume == 0)
            {
                StopTimer();
                return;
            }

            EnableCarrierBypassValve();

            if (!Configuration.InletOneValue.Is7650() && !Configuration.InletOneValue.Is7410())
            {
                StopTimer();
                return;
            }

            // The eight-port position comes from GetStreamSelectPosition; traps are Off, and
            // nothing runs until the valves are set.
            if (!SetValvesAndGetSuccess(GetStreamSelectPosition(), Infrastructure.Enums.TrapValvePositions.Off, Infrastructure.Enums.LoopValvePositions.Inline))
                return;

            ControlAllTraps();

            // On each tick under 0.1 minutes the fill gas valve is held open; the first tick past
            // it closes the valve and ends the step.
            if (Elapsed.TotalMinutes < FLUSH_DURATION)
            {
                Valves.CtsPressureFillGasValve = true;
                SetStatus($"Back flushing transferline {Elapsed.TotalMinutes.ToString("N2")} ({FLUSH_DURATION.ToString("N2")})");
                return;
            }

            Valves.CtsPressureFillGasValve = false;
            StopTimer();
        }

        protected override void ControlTrap1()
        {
            // All trap overrides pass 3 and -1 as trailing arguments, with 65 for the C2 trap and
            // 25 for the rest.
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

/*
 * Back flushes the transfer line for 0.1 minutes by switching on the pressure fill gas valve. It
 * runs only when the sequence item has a nonzero sample volume and inlet one reports Is7650 or
 * Is7410; otherwise Start and Tick skip the work, and Tick stops the timer. Start moves over the
 * sample position before any tick. Tick then sets the stream valve from GetStreamSelectPosition,
 * with the trap valves Off and the loop valve Inline, and keeps the traps at their trapping
 * temperatures.
 */
using BelraRa.Modules.C2.Process.Parameters;
using BelraRa.Models.Core.Base;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Extensions;
using Belrador.IMS.Enums;
//*************************************************//
namespace BelraRa.Modules.C2.Process.Steps
{
    #pragma warning disable 108, 1591
    //****************************************************************************//
    internal sealed class S08A_XferLineFlush : C2StepBase
    {
        #region Definitions

        /// <summary>
        /// In minutes, compared with Elapsed.TotalMinutes, so 0.1 is 6 seconds.
        /// </summary>
        private const double FLUSH_DURATION = .1;

        #endregion Definitions

        public S08A_XferLineFlush(CoreBase core, C2Parameters parameters) : base(core, parameters, "8A")
        {
            Description = "Back Flush Transfer Line";
            GroupId = "8";
        }

        #region Private/Protected Methods

        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Duration", "0.1 mins");
            UpdateCSV_IMSValvePositions(EightPortValvePositions.Backflush, TrapValvePositions.Off, LoopValvePositions.Ignore);
            UpdateCSVItem("Stream", "Sample");
            UpdateCSVItem("CtsPressureFillGasValve", ConvertTrueFalseToOnOff(true));
        }

        protected override bool Finish()
        {
            RecordEndOfStepData();
            TurnOffAllValves();
            return base.Finish();
        }

        protected override bool Start()
        {
            // The base start runs first, and its result is returned on both skip paths.
            var success = base.Start();

            if (SequenceItem.SampleVolume == 0)
                return success;

            if (!Configuration.InletOneValue.Is7650() && !Configuration.InletOneValue.Is7410())
                return success;

            // Trace: base true and move true return true; base true and move false return false;
            // base false and move true return false, so on this path both must succeed.
            var gotoSampleSuccess = MoveOverSamplePosition(Method.IsSampleHeated);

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

            // These checks repeat the ones in Start, so a skipped step ends on its first tick.
            if (!Configuration.InletOneValue.Is7650() && !Configuration.InletOneValue.Is7410())
            {
                StopTimer();
                return;
            }

            Valves.C2FCarrier = true; /* C2F -  carrier helium */

            if (!SetValvesAndGetSuccess(GetStreamSelectPosition(), TrapValvePositions.Off, LoopValvePositions.Inline))
                return;

            ControlAllTraps();

            // Example: at 0.05 minutes the valve is on and the status shows "0.05 (0.10)"; at 0.10
            // it goes off and the timer stops.
            if (Elapsed.TotalMinutes < FLUSH_DURATION)
            {
                Valves.CtsPressureFillGasValve = true;
                SetStatus(string.Format("Back flushing transferline {0} ({1})", Elapsed.TotalMinutes.ToString("N2"), FLUSH_DURATION.ToString("N2")));
            }
            else
            {
                Valves.CtsPressureFillGasValve = false;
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

/*
 * Runs a timed preflush with sweep/purge gas. Start calls the base start and, only when the
 * method's flush volume is nonzero, moves to the flush position, failing the start if that move
 * fails. Each Tick re-asserts the flush valves, holds the traps at trapping temperature and keeps
 * the evac reservoir and evac control valves open for FlushPreFlushDuration seconds, then closes
 * them and stops the timer. Finish records end-of-step data and turns the valves off before the
 * base finish.
 */
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.C117.Process.Parameters;

namespace BelraRa.Modules.C117.Process.Steps
{
    internal sealed class S10_HeliumFlush : C117StepBase
    {
        #region Initialization

        public S10_HeliumFlush(CoreBase core, C117Parameters parameters) : base(core, parameters, "10")
        {
            Description = "Preflushing with sweep/purge gas";
        }

        #endregion

        #region Logic

        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Duration", "FlushPreFlushDuration");
            UpdateCSVItem("Stream", "Flush");
            UpdateCSV_IMSValvePositions(EightPortValvePositions.MFCM2, TrapValvePositions.Off, LoopValvePositions.Inline);
            
            
            UpdateCSVItem("CtsResIsoValve", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("CtsEvacControlValve", ConvertTrueFalseToOnOff(true));
            UpdateCSVItem("CtsEvacReservoir", ConvertTrueFalseToOnOff(true));
        }


        protected override bool Finish()
        {
            RecordEndOfStepData();
            
            TurnOffAllValves(false, true, true);
            EnableCarrierBypassValve();


            return base.Finish();
        }

        protected override bool Start()
        {


            var success = base.Start();
            if (Method.FlushVolume == 0) return success;

            if (!GotoFlushPosition())
                    return false;
            return success;
        }

        /// <summary>
        /// The timed preflush runs whether or not FlushVolume is set; only the valve position
        /// chosen by SetFlushPosition depends on it.
        /// </summary>
        protected override void Tick()
        {
            EnableCarrierBypassValve();

            // Until the valves are in position, the tick does nothing further.
            if (!SetFlushPosition())
                return;

            ControlAllTraps();

            if (Elapsed.TotalSeconds < Method.FlushPreFlushDuration)
            {
                Valves.CtsEvacReservoir = true;
                Valves.CtsEvacControlValve = true;

                SetStatus($"PreFlushing with Sweep Purge Gas {Elapsed.TotalSeconds.ToString("N0")} ({Method.FlushPreFlushDuration.ToString("N0")})");
            }
            else
            {
                Valves.CtsEvacReservoir = false;
                Valves.CtsEvacControlValve = false;

                // Both evac valves are closed on the same tick that stops the timer.
                StopTimer();
            }
        }


        protected override void ControlTrap1()
        {
            ControlHeater1(Method.Trap1TrappingTemperature, 25);
        }

        protected override void ControlTrap2()
        {
            ControlHeater2(Method.Trap2TrappingTemperature, 25);
        }

        protected override void ControlC2Trap()
        {
            ControlC2Trap(Method.C2TrappingTemperature, 65);
        }

        protected override void ControlC2FTrap()
        {
            ControlC2FTrap(Method.C2FTrappingTemperature, 25);
        }

        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(Method.WaterTrapTrappingTemperature, 25);
        }

        #endregion

        #region Helpers

        private bool DefaultFlushPosition()
        {
            return SetValvesAndGetSuccess(EightPortValvePositions.MFCM2, TrapValvePositions.Off, LoopValvePositions.Inline);
        }

        /// <summary>
        /// With a nonzero flush volume, a 7650 or 7410 sample takes the stream from MFCM5 and every
        /// other case uses MFCM2; the traps stay Off in all cases.
        /// </summary>
        private bool SetFlushPosition()
        {
            if (Method.FlushVolume > 0)
            {
                if (GetIs7650Sample())
                    return SetValvesAndGetSuccess(EightPortValvePositions.MFCM5, TrapValvePositions.Off,LoopValvePositions.Inline);


                if (GetIs7410Sample())
                    return SetValvesAndGetSuccess(EightPortValvePositions.MFCM5, TrapValvePositions.Off,LoopValvePositions.Inline);
            }


            

            return DefaultFlushPosition();
        }

        #endregion
    }
}

/*
 * Keeps the sampler filling for at least one minute, then waits for the operator. Start picks the
 * eight-port position once from the sampler type. Every tick reapplies it with the trap at M2M3
 * and the loop at Flush, refreshes the elapsed fill time and, once the minimum has passed, enables
 * continue. Continuing stops the timer.
 */
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.RealTimeCalibration.Process.Parameters;
using System.IO.Ports;

namespace BelraRa.Modules.RealTimeCalibration.Process.Steps
{
    internal sealed class S03_WaitingToRead
        : RealTimeCalibrationStepBase
    {
        /// <summary>
        /// Minimum fill time in minutes before continue is enabled.
        /// </summary>
        private const double DURATION_MIN_MINUTES = 1.0;
        private EightPortValvePositions _sv;

        public S03_WaitingToRead(CoreBase core, RealTimeCalibrationParameters parameters)
            : base(core, parameters, "S03")
        {
        }

        protected override bool Start()
        {
            // SyringeFill is the fallback for sampler types other than One and Two.
            _sv = EightPortValvePositions.SyringeFill;
            if (Parameters.Method.SamplerType == SamplerTypes.One)
                _sv = EightPortValvePositions.SyringeFill1;
            else if (Parameters.Method.SamplerType == SamplerTypes.Two)
                _sv = EightPortValvePositions.SyringeFill2;

            return base.Start();
        }

        protected override void OnContinue()
        {
            StopTimer();

            base.OnContinue();
        }

        protected override bool Finish()
        {
            return base.Finish();
        }

        protected override void Tick()
        {
            // Valves are reapplied every tick; until they report success the tick returns before
            // the fill time or status is updated.
            if (!SetValvesAndGetSuccess(_sv, TrapValvePositions.M2M3, LoopValvePositions.Flush))
                return;

            UpdateCurrentFillTime();

            // needs to fill canister for at least the minimum duration
            if (Elapsed.TotalMinutes < DURATION_MIN_MINUTES)
            {
                // At 0.42 min elapsed the status reads "Waiting to Read 0.4 (1) min".
                SetStatus($"Waiting to Read {Elapsed.TotalMinutes.ToString("N1")} ({DURATION_MIN_MINUTES}) min");
            }
            else // minimum duration complete
            {
                SetStatus("Hit continue when ready to enter final pressure.");
                // The constructor leaves continue untouched here, unlike the prompting steps, so
                // it is enabled only once the minimum time has passed.
                CanContinue = true;
                SetIsContinueEnabled(true);
            }
        }
    }
}

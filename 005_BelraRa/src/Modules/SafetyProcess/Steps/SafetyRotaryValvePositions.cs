/*
 * Moves the rotary valves to the safety positions. Start resets the MFC settings and posts a
 * status. Each tick requests the inlet blank, M1M2 and inline positions, and the step ends only
 * once that request reports success. With timeout off, it retries for as long as that takes.
 */
using BelraRa.Infrastructure.Models.Steps.Base;
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Models;
using BelraRa.Models.Core.Base;

namespace BelraRa.Modules.SafetyProcess.Steps
{
    internal sealed class SafetyRotaryValvePositions : StepBase<ParametersBase>
    {
        #region Constructors

        public SafetyRotaryValvePositions(CoreBase core, ParametersBase parameters, string currentEvent)
            : base(
                core,
                parameters,
                currentEvent)
        {
            IsTimeOutEnabled = false;
        }

        #endregion Constructors
        protected override void Tick()
        {
            if (!SetValvesAndGetSuccess(EightPortValvePositions.InLetBlank, TrapValvePositions.M1M2, LoopValvePositions.Inline))
                return;
            StopTimer();
        }

        protected override bool Start()
        {
            Instrument.VoltageSensors.ResetMFCSettings();

            SetStatus("Setting Rotary Valves to the Safety Position");

            return true;
        }

    }
}

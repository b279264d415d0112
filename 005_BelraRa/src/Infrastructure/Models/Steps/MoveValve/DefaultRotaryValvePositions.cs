/*
 * Step that returns the rotary valves to their default positions. Start writes fixed MFC gain and
 * zero values and selects the inline loop position. Each Tick retries the valve move and stops the
 * timer once the move reports success, which ends the step.
 */
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Models.Steps.Base;
using BelraRa.Modules.Methods.Interfaces;
using BelraRa.Models.Core.Base;


namespace BelraRa.Infrastructure.Models.Steps.MoveValve
{
    internal sealed class DefaultRotaryValvePositions : StepBase<ParametersBase>
    {

        private LoopValvePositions _lv;

        public DefaultRotaryValvePositions(CoreBase core, ParametersBase parameters, string currentEvent)
            : base(core, parameters, currentEvent)
        { }

        protected override bool Finish()
        {
            return base.Finish();
        }

        protected override void OnTickBeginning()
        {
            SendLinkActive();
        }

        protected override bool Start()
        {
            Instrument.VoltageSensors.ResetMFCSettings();
            SetStatus("Setting Rotary Valves to the Default Position");
            _lv = LoopValvePositions.Inline;
            return true;
        }

        protected override void Tick()
        {
            // A false result skips StopTimer, so the next tick tries the same positions again.
            if (!SetValvesAndGetSuccess(EightPortValvePositions.Position2, TrapValvePositions.M1M2, _lv))
                return;

            StopTimer();
        }
    }
}

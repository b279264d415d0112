/*
 * Runs the third bake-out stage. Each pass posts status, switches on the desorb and bake-out
 * valves, and sets both trap heaters to the stage 3 temperature. It stops the timer once Elapsed
 * is no longer below the stage 3 duration.
 */
using BelraRa.Models.Core.Base;
using BelraRa.Modules.TrapCondition.Process.Parameters;
using BelraRa.Modules.TrapCondition.Process.Steps.Base;
using Instrument = BelraRa.Models.Instruments.Instrument;
using Proc = Belrador.Common.Modules.Process;

namespace BelraRa.Modules.TrapCondition.Process.Steps
{
    /// <summary>
    /// Stage 3.  Bake Trap 1 & 2 at the stage 3 temperature.
    /// </summary>
    internal sealed class S03_Stage3BakeOut : TrapConditionStepBase
    {
        public S03_Stage3BakeOut(CoreBase core, TrapConditionParameters parameters) :
                                                         base(core, parameters, "3")
        { }

        protected override bool Finish()
        {
            SetStatus("Stage 3 is complete.");
            return base.Finish();
        }

        protected override void Tick()
        {
            SetStatus(string.Format("Stage 3: Baking at {0} °C. {1} ({2})",
                        Parameters.Temperatures.Stage3Temperature,
                        System.DateTime.Now.Subtract(TimerStartTime).TotalMinutes.ToString("N2"), Parameters.Temperatures.Stage3Duration.ToString("N2")));

            // Valves and heater setpoints are re-sent on every pass before the duration check, so
            // the pass that stops the timer still sets them.
            TurnOnValves();

            ControlTrap1(Parameters.Temperatures.Stage3Temperature);
            ControlTrap2(Parameters.Temperatures.Stage3Temperature);

            if (Elapsed.TotalMinutes < Parameters.Temperatures.Stage3Duration){return; }

            StopTimer();
        }
    }
}

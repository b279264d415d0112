/*
 * Runs the second bake-out stage with the stage 2 temperature and duration, reusing the base class
 * helpers for valves and heaters. Unlike stage 1, it sets no eight-port, trap or loop valve
 * positions before heating.
 */
using BelraRa.Models.Core.Base;
using BelraRa.Modules.TrapCondition.Process.Parameters;
using BelraRa.Modules.TrapCondition.Process.Steps.Base;
using Proc = Belrador.Common.Modules.Process;

namespace BelraRa.Modules.TrapCondition.Process.Steps
{
    /// <summary>
    /// Stage 2.  Bake Trap 1 & 2 at the stage 2 temperature.
    /// </summary>
    internal sealed class S02_Stage2BakeOut : TrapConditionStepBase
    {
        public S02_Stage2BakeOut(CoreBase core, TrapConditionParameters parameters) :
                                         base(core, parameters, "2")
        { }

        protected override bool Finish()
        {
            SetStatus("Stage 2 is complete.");
            return base.Finish();
        }

        protected override void Tick()
        {

            // Elapsed minutes come from DateTime.Now minus TimerStartTime and are shown next to
            // the duration, both formatted N2 for the current culture, e.g. 12.50 (30.00).
            SetStatus(string.Format("Stage 2: Baking at {0} °C. {1} ({2})",
                        Parameters.Temperatures.Stage2Temperature,
                        System.DateTime.Now.Subtract(TimerStartTime).TotalMinutes.ToString("N2"), Parameters.Temperatures.Stage2Duration.ToString("N2")));

            TurnOnValves();

            ControlTrap1(Parameters.Temperatures.Stage2Temperature);
            ControlTrap2(Parameters.Temperatures.Stage2Temperature);

            if (Elapsed.TotalMinutes < Parameters.Temperatures.Stage2Duration){return; }

            StopTimer();
        }
    }
}

/*
 * Runs the first bake-out stage. Each pass first calls SetValvesAndGetSuccess for the eight-port,
 * trap and loop valves and stops there if that fails. Otherwise it reports progress, switches on
 * the desorb and bake-out valves, and drives both trap heaters to the stage 1 temperature with a
 * heater maximum of 255. Once Elapsed reaches the stage 1 duration, it stops the timer.
 */
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Models.Steps.Base;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.TrapCondition.Process.Parameters;
using BelraRa.Modules.TrapCondition.Process.Steps.Base;
using Instrument = BelraRa.Models.Instruments.Instrument;
using Proc = Belrador.Common.Modules.Process;

namespace BelraRa.Modules.TrapCondition.Process.Steps
{
    /// <summary>
    /// Stage 1.  Bake Trap 1 & 2 at the stage 1 temperature.
    /// </summary>
    internal sealed class S01_Stage1BakeOut : TrapConditionStepBase
    {
        private double validT1Temperature = 0;
        private double validT2Temperature = 0;

        public S01_Stage1BakeOut(CoreBase core, TrapConditionParameters parameters) :
                                                         base(core, parameters, "1")
        { }

        protected override bool Finish()
        {
            SetStatus("Stage 1 is complete.");
            return base.Finish();
        }

        protected override bool Start()
        {
            return base.Start();
        }

        protected override void Tick()
        {
            // If the valve positions are not confirmed, nothing else happens this pass: no status,
            // no valve switching and no heating.
            if (!SetValvesAndGetSuccess(EightPortValvePositions.M4M6, TrapValvePositions.M1M2,
                                        LoopValvePositions.Inline))
            { return; }

            SetStatus(string.Format("Stage 1: Baking at {0} °C. {1} ({2})",
                        Parameters.Temperatures.Stage1Temperature,
                        System.DateTime.Now.Subtract(TimerStartTime).TotalMinutes.ToString("N2"), Parameters.Temperatures.Stage1Duration.ToString("N2")));

            TurnOnValves();

            ControlTrap1(Parameters.Temperatures.Stage1Temperature);
            ControlTrap2(Parameters.Temperatures.Stage1Temperature);

            // Example: with a 30-minute duration, 29.9 elapsed minutes returns here, while 30.0
            // falls through to StopTimer.
            if (Elapsed.TotalMinutes < Parameters.Temperatures.Stage1Duration){return; }

            StopTimer();

        }
    }
}

/*
 * Runs the final bake-out stage like the earlier ones, at the stage 4 temperature and duration. On
 * finishing it also ends the whole conditioning: it turns off every valve and moves both trap
 * heaters to the idle setpoints from the temperatures model before reporting completion.
 */
using BelraRa.Models.Core.Base;
using BelraRa.Modules.TrapCondition.Process.Parameters;
using BelraRa.Modules.TrapCondition.Process.Steps.Base;
using Instrument = BelraRa.Models.Instruments.Instrument;
using Proc = Belrador.Common.Modules.Process;

namespace BelraRa.Modules.TrapCondition.Process.Steps
{
    /// <summary>
    /// Stage 4.  Bake Trap 1 & 2 at the stage 4 temperature,
    /// then turn off the valves and return the traps to their idle setpoints.
    /// </summary>
    internal class S04_Stage4BakeOut : TrapConditionStepBase
    {
        public S04_Stage4BakeOut(CoreBase core, TrapConditionParameters parameters) :
                                                         base(core, parameters, "4")
        { }

        protected override bool Finish()
        {
            // Valves go off before the idle setpoints are sent, and both happen before
            // base.Finish, whose result is returned unchanged.
            Valves.TurnOffAllValves();

            SetIdleTemperatureSetpoints();

            SetStatus("Coniditioning is complete.");

            return base.Finish();
        }

        protected override void Tick()
        {
            SetStatus(string.Format("Stage 4: Baking at {0} °C. {1} ({2})",
                      Parameters.Temperatures.Stage4Temperature,
                      System.DateTime.Now.Subtract(TimerStartTime).TotalMinutes.ToString("N2"), Parameters.Temperatures.Stage4Duration.ToString("N2")));

            TurnOnValves();

            ControlTrap1(Parameters.Temperatures.Stage4Temperature);
            ControlTrap2(Parameters.Temperatures.Stage4Temperature);

            if (Elapsed.TotalMinutes < Parameters.Temperatures.Stage4Duration){return; }

            StopTimer();
        }

        /// <summary>
        /// Sets only the setpoints; unlike ControlTrap1 and ControlTrap2, it leaves the heater
        /// maximum and the fans as they are.
        /// </summary>
        private void SetIdleTemperatureSetpoints()
        {
            Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint(Parameters.Temperatures.IdleTrap1);
            Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetSetpoint(Parameters.Temperatures.IdleTrap2);
        }
    }
}

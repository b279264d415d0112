/*
 * Cools Trap2 after injection. Each tick sets the valves with the M1M2 trap position and the loop
 * on Flush, then controls the traps and waits until Trap2 reads below 80 before stopping the
 * timer. C2F and Trap2 are both sent toward 25, and Finish switches off all valves.
 */
namespace BelraRa.Modules.C117.Process.Steps
{
    using BelraRa.Modules.C117.Process.Parameters;
    using BelraRa.Models.Core.Base;
    using Belrador.IMS.Enums;
    using BelraRa.Infrastructure.Enums;

    internal sealed class S19C_CoolM2 : C117StepBase
    {
        public S19C_CoolM2(CoreBase core, C117Parameters parameters) : base(core, parameters, stepId: "19C")
        {
            GroupId = "19";
            Description = "M2 Cool Down";
        }

        protected override void UpdateCSVStepValues()
        {
            // Get all of the step parameters and put them into the CSV file for this step
            UpdateCSVItem("Duration", "M2 Cool Down");
            UpdateCSVItem("Trap2", $"{CommonControllerStates.Off}");
            UpdateCSVItem("M1DesorbIn", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("CtsPumpIsoValve", ConvertTrueFalseToOnOff(false));
        }

        protected override bool Finish()
        {
            RecordEndOfStepData();
            Valves.TurnOffAllValves();
            return base.Finish();
        }

        protected override void ControlC2FTrap()
        {
            // C2F is driven to 25 with zero pre-reach, the On flag and the Cool control state.
            ControlC2FTrap(25, 0, (int)EnableAndDisable.On, (int)ControlState.Cool);
        }

        protected override void ControlC2Trap()
        {
            Fans.C2TrapFan = false;
            Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetHeaterMax(0);
            Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetSetpoint(25);
        }

        protected override void ControlTrap1()
        {
            Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetHeaterMax(0);
            Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint(25);
        }

        protected override void ControlTrap2()
        {
            // Trap2 gets 25 with zero pre-reach and the raw values 3 and 3 in place of the enum
            // flags that the other steps pass.
            ControlHeater2(25, 0, 3, 3);
        }
        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(Method.WaterTrapTrappingTemperature, (byte)PreReachTemperature, (int)EnableAndDisable.On, (int)ControlState.Other);
        }

        protected override void Tick()
        {
            // This step uses a different manifold arrangement from the inject steps: trap position
            // M1M2 and the loop on Flush.
            if (!SetValvesAndGetSuccess((EightPortValvePositions)10, TrapValvePositions.M1M2, LoopValvePositions.Flush))
                return;

            ControlAllTraps();

            // Wait until the M2 Trap is cooled before proceeding
            if (Instrument.Instrument7200.TemperatureZones.Trap2.Value >= 80)
            {
                // Progress is shown against Trap2's current setpoint, while the exit test uses the
                // fixed value of 80.
                SetStatusByTemperature("Cooling Trap 2", Instrument.Instrument7200.TemperatureZones.Trap2.Value, Instrument.Instrument7200.TemperatureZones.Trap2.Setpoint);
            }
            else
            {
                // The first tick with Trap2 below 80 ends the wait. For example, a reading of 79.9
                // stops the timer.
                StopTimer();
            }
        }
    }
}

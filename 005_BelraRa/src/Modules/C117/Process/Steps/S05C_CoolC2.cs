/*
 * Waits with stream select Eleven, traps M2M3 and the loop inline until the C2 trap has cooled
 * below its trapping temperature plus 5. The carrier bypass is enabled on every tick and again
 * after Finish turns valves off. No Description is set here; the step belongs to group 5.
 */
using BelraRa.Modules.C117.Process.Parameters;
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;

namespace BelraRa.Modules.C117.Process.Steps
{
    internal sealed class S05C_CoolC2 : C117StepBase
    {
        #region Core

        public S05C_CoolC2(CoreBase core, C117Parameters parameters)
            : base(core, parameters, "5C")
        {
            GroupId = "5";
        }

        #endregion

        #region Private

        #endregion

        #region Base Function Override

        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Duration", "Until setpoint reached");
            UpdateCSV_IMSValvePositions(EightPortValvePositions.Eleven, TrapValvePositions.M2M3, LoopValvePositions.Inline);
            UpdateCSVItem("CtsEvacReservoir", ConvertTrueFalseToOnOff(false));
        }




        protected override bool Finish()
        {
            RecordEndOfStepData();
            TurnOffAllValves(false, true, true);
            EnableCarrierBypassValve();
            return base.Finish();
        }

        protected override void Tick()
        {
            EnableCarrierBypassValve();
            // Until the valves report in position the tick does nothing else, so trap control and
            // the cooling check wait.
            if (!SetValvesAndGetSuccess(EightPortValvePositions.Eleven, TrapValvePositions.M2M3, LoopValvePositions.Inline)) return;
            ControlAllTraps();
            // Wait for C2Trap to Cool
            if (Method.C2TrappingTemperature + 5 <= Instrument.Instrument7200.TemperatureZones.C2Trap.Value)
            {
                // Waiting continues while the reading is at least trapping temperature + 5; e.g.
                // with 10, a reading of 15 waits and 14.9 ends the step.
                SetStatusByTemperature("Cooling C2 Trap", Instrument.Instrument7200.TemperatureZones.C2Trap.Value, Instrument.Instrument7200.TemperatureZones.C2Trap.Setpoint);
            }
            else StopTimer();
        }

        protected override void ControlTrap1()
        {
            ControlHeater1(Method.Trap1TrappingTemperature, 25, 3, -1);
        }

        protected override void ControlTrap2()
        {
            ControlHeater2(Method.Trap2TrappingTemperature, 25, 3, -1);
        }

        protected override void ControlC2Trap()
        {
            // The C2 trap is passed 65 where the other traps get 25.
            ControlC2Trap(Method.C2TrappingTemperature, 65, 3, -1);
        }

        protected override void ControlC2FTrap()
        {
            ControlC2FTrap(Method.C2FTrappingTemperature, 25, 3, -1);
        }

        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(Method.WaterTrapTrappingTemperature, 25, 3, -1);
        }

        #endregion
    }
}

/*
 * Cools the C2 trap before the next stage of group 5. With carrier helium on, the stream valve at
 * CoolC2 and the trap valves at M2M3, each call to Tick holds every trap at its trapping setpoint.
 * It stops the step timer once the C2 trap reading falls below its trapping temperature plus 5.
 */
using BelraRa.Modules.C2.Process.Parameters;
using BelraRa.Models.Core.Base;
using BelraRa.Infrastructure.Enums;
using Belrador.IMS.Enums;
using Belrador.SL2.Models.Base;
//*************************************************//
namespace BelraRa.Modules.C2.Process.Steps
{
    #pragma warning disable 108, 1591
    //****************************************************************************//
    internal sealed class S05C_CoolC2 : C2StepBase
    {
        /// <summary>
        /// "5C" is the step id handed to the base; GroupId "5" is the same group S05_IntStdTrap
        /// sets.
        /// </summary>
        public S05C_CoolC2(CoreBase core, C2Parameters parameters) : base(core, parameters, "5C")
        {
            GroupId = "5";
        }

        #region Private/Protected Methods

        /// <summary>
        /// Valves are turned off before the base finish runs, so the step does not end with a valve
        /// left on.
        /// </summary>
        protected override bool Finish()
        {
            TurnOffAllValves();
            return base.Finish();
        }

        protected override void Tick()
        {
            Valves.C2FCarrier = true; /* C2F -  carrier helium */

            // Until the valves report the requested positions the tick returns here, before any
            // trap control, and later ticks try again.
            if (!SetValvesAndGetSuccess(EightPortValvePositions.CoolC2, TrapValvePositions.M2M3, LoopValvePositions.Ignore))
                return;
            
            ControlAllTraps();

            // Example: a trapping temperature of -50 gives a limit of -45; a reading of -40 keeps
            // the status at cooling, while a reading of -46 stops the timer.
            if ((Method.C2TrappingTemperature + 5) <= Instrument.Instrument7200.TemperatureZones.C2Trap.Value)
                SetStatusByTemperature("Cooling C2 Trap", Instrument.Instrument7200.TemperatureZones.C2Trap.Value, Instrument.Instrument7200.TemperatureZones.C2Trap.Setpoint);
            else
                StopTimer();
        }

        protected override void ControlTrap1()
        {
            // Unlike the later steps in this document, the heater calls here pass three extra
            // arguments (25, 2, 2) to the base overload.
            ControlHeater1(Method.Trap1TrappingTemperature, 25, 2, 2);
        }

        protected override void ControlTrap2()
        {
            ControlHeater2(Method.Trap2TrappingTemperature, 25, 2, 2);
        }

        protected override void ControlC2Trap()
        {
            ControlC2Trap(Method.C2TrappingTemperature, 65);
        }

        protected override void ControlC2FTrap()
        {
            ControlC2F(Method.C2FTrappingTemperature);
        }

        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(Method.WaterTrapTrappingTemperature);
        }

        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Duration", "Until target pressure reduced");
            UpdateCSV_IMSValvePositions(EightPortValvePositions.CoolC2, TrapValvePositions.M2M3, LoopValvePositions.Inline);
            UpdateCSVItem("CtsPumpIsoValve", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("CtsEvacControlValve", ConvertTrueFalseToOnOff(true));
        }

        #endregion Private/Protected Methods
    }
    //****************************************************************************//
}

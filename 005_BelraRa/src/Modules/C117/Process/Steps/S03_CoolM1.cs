/*
 * Waits with all traps under control until Trap 1 has cooled below its trapping temperature plus
 * 6, with no timeout. Start picks the stream select target Tick uses. Finish records data, turns
 * valves off, stamps Step3End on the sequence item and, for a 7650 sample, then switches the loop
 * valve on.
 */
using BelraRa.Modules.C117.Process.Parameters;
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;

namespace BelraRa.Modules.C117.Process.Steps
{
    internal sealed class S03_CoolM1 : C117StepBase
    {
        #region Core

        public S03_CoolM1(CoreBase core, C117Parameters parameters)
            : base(core, parameters, "3A")
        {
            Description = "Cool Trap 1";
            GroupId = "3";
            // With the timeout off, the step waits however long Trap 1 takes to cool.
            IsTimeOutEnabled = false;
        }

        #endregion

        #region Private
        private EightPortValvePositions _sv;

        #endregion

        #region Base Function Override

        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Duration", "Until setpoint reached");
            UpdateCSVItem("Trap1", string.Format("{0}", TrapStateTypes.Cooling));
            UpdateCSVItem("C2Trap", string.Format("{0}", TrapStateTypes.Cooling));
        }

        protected override bool Start()
        {
            _sv = EightPortValvePositions.Two;
            if (KeepStreamSelectAt2Dot5) _sv = EightPortValvePositions.Ten;
            return base.Start();
        }

        protected override bool Finish()
        {
            RecordEndOfStepData();
            TurnOffAllValves();
            // Step3End takes the local time at finish.
            Parameters.SequenceItem.Step3End = System.DateTime.Now;
            if (GetIs7650Sample()) Instrument.Instrument7650.Valves.LoopValve = true;
            return base.Finish();
        }

        protected override void Tick()
        {
            if (!SetValvesAndGetSuccess(_sv, TrapValvePositions.M1M2, LoopValvePositions.Inline)) return;
            ControlAllTraps();
            // Waiting continues while the reading is at least trapping temperature + 6; e.g. with
            // -20, a reading of -14 keeps waiting and -14.1 ends the step.
            if (Method.Trap1TrappingTemperature + 6 <= Instrument.Instrument7200.TemperatureZones.Trap1.Value)
            {
                SetStatusByTemperature("Cooling Trap 1", Instrument.Instrument7200.TemperatureZones.Trap1.Value, Instrument.Instrument7200.TemperatureZones.Trap1.Setpoint);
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

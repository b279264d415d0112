/*
 * Cools trap 1 toward its trapping temperature with the stream select and trap valves held in
 * position. Each Tick keeps C2FCarrier on, controls all traps and calls StopTimer once trap 1 is
 * within 6 of the method temperature. Finish records data, turns valves off, stamps Step3End and,
 * for a 7650 sample, turns the loop valve on.
 */
using System;
using BelraRa.Modules.C2.Process.Parameters;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using Belrador.IMS.Enums;


namespace BelraRa.Modules.C2.Process.Steps
{
    internal sealed class S03_CoolM1 : C2StepBase
    {
        private EightPortValvePositions _sv;
        public S03_CoolM1(CoreBase core, C2Parameters parameters)
            : base(core, parameters, "3")
        {
            Description = "Cool Trap 1";
            // With the timeout off, the step has no time limit on cooling.
            IsTimeOutEnabled = false;
        }

        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Duration", "Until setpoint reached");
        }

        protected override bool Start()
        {
            _sv = EightPortValvePositions.TrapToWaterTrap;
            if (KeepStreamSelectAt2Dot5)
                _sv = EightPortValvePositions.ZeroDot625ToWaterTrap;

            return base.Start();
        }

        protected override bool Finish()
        {
            RecordEndOfStepData();
            TurnOffAllValves();
            // Step3End is stamped when this step finishes, not when cooling is reached.
            Parameters.SequenceItem.Step3End = DateTime.Now;


            if (GetIs7650Sample())
                Instrument.Instrument7650.Valves.LoopValve = true;

            return base.Finish();
        }

        protected override void Tick()
        {
            Valves.C2FCarrier = true;
            if (!SetValvesAndGetSuccess(_sv, TrapValvePositions.M1M2, LoopValvePositions.Inline))
                return;
            ControlAllTraps();

            // Cooling continues while the reading is at least the method temperature plus 6. With
            // a method temperature of -30, a reading of -23 keeps cooling, since -24 <= -23. A
            // reading of -24.5 stops the timer. The status compares against the zone's own
            // setpoint.
            if (Method.Trap1TrappingTemperature + 6 <= Instrument.Instrument7200.TemperatureZones.Trap1.Value)
            {
                SetStatusByTemperature("Cooling Trap 1", Instrument.Instrument7200.TemperatureZones.Trap1.Value, Instrument.Instrument7200.TemperatureZones.Trap1.Setpoint);
            }
            else
                StopTimer();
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
            ControlC2F(Method.C2FTrappingTemperature, 25, 3, -1);
        }

        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(Method.WaterTrapTrappingTemperature, 25, 3, -1);
        }
    }
}

/*
 * C2-module calibration-standard pre-flush. After the M2/M3 valve path is confirmed, it saves the
 * system pressure once and holds the traps at trapping temperatures. It keeps the evacuation
 * control valve open for the method's pre-flush seconds, then calls StopTimer. It matches the C117
 * step 6 except for the two-argument trap helpers and a shorter CSV record.
 */
using Belrador.IMS.Enums;
using Belrador.SL2.Controllers;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.C2.Process.Parameters;

namespace BelraRa.Modules.C2.Process.Steps
{
    internal sealed class S06B_CalStdFlush : C2StepBase
    {
        /// <summary>
        /// Stays true after the first capture, so later ticks keep the stored pressure.
        /// </summary>
        bool _IsInitialPressureSet = false;


        public S06B_CalStdFlush(CoreBase core, C2Parameters parameters) : base(core, parameters, "6")
        {
            Description = "Flush with Cal Std";
        }

        protected override void ControlC2FTrap()
        {
            ControlC2F(Method.C2FTrappingTemperature, 25);
        }

        protected override void ControlC2Trap()
        {
            ControlC2Trap(Method.C2TrappingTemperature, 65);
        }

        protected override void ControlTrap1()
        {
            ControlHeater1(Method.Trap1TrappingTemperature, 25);
        }

        protected override void ControlTrap2()
        {
            ControlHeater2(Method.Trap2TrappingTemperature, 25);
        }

        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(Method.WaterTrapTrappingTemperature, 25);
        }

        protected override bool Finish()
        {
            RecordEndOfStepData();
            TurnOffAllValves(false);
            return base.Finish();
        }

        protected override void Tick()
        {
            if (!SetValvesAndGetSuccess(
                    EightPortValvePositions.Pos4_FWD_Undo_Sweep_M3,
                    TrapValvePositions.M2M3,
                    LoopValvePositions.Off)
                ) return;

            if (!_IsInitialPressureSet)
            {
                // The shared parameter holds the pressure at the start of the flush.
                Parameters.CalibrationStandardPreflushPressure = PressureSensors.System.Value;
                _IsInitialPressureSet = true;
            }

            ControlAllTraps();

            // Elapsed is in seconds here. With 45, the status reads "20 (45)" at 20.3 s, and the
            // valve closes from 45 s on.
            if (Elapsed.TotalSeconds < Method.CalStdPreflushDuration)
            {
                Valves.CtsEvacControlValve = true;
                SetStatus($"PreFlushing Cal. Standard {Elapsed.TotalSeconds:N0} ({Method.CalStdPreflushDuration:N0})");
            }
            else
            {
                Valves.CtsEvacControlValve = false;
                StopTimer();
            }
        }

        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Duration", "CalStdPreflushDuration");
            // The CSV logs the trap valve as Ignore even though Tick sets M2M3.
            UpdateCSV_IMSValvePositions(EightPortValvePositions.Pos4_FWD_Undo_Sweep_M3, TrapValvePositions.Ignore,
                LoopValvePositions.Off);
            UpdateCSVItem("CtsEvacControlValve", ConvertTrueFalseToOnOff(true));
        }
    }
}

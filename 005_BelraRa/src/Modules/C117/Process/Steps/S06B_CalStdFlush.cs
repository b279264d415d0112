/*
 * Pre-flush step that routes calibration standard through the M2/M3 trap path with the evacuation
 * control valve open for the method's pre-flush time, in seconds. On the first Tick whose valve
 * set succeeds, it stores the system pressure in the shared parameters. It then keeps the traps at
 * trapping temperatures while the flush runs. Finish records data and turns all valves off.
 */
using Belrador.IMS.Enums;
using Belrador.SL2.Controllers;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.C117.Process.Parameters;

namespace BelraRa.Modules.C117.Process.Steps
{
    internal sealed class S06B_CalStdFlush : C117StepBase
    {
        /// <summary>
        /// Guards the one-time capture of the starting system pressure.
        /// </summary>
        bool _IsInitialPressureSet = false;


        public S06B_CalStdFlush(CoreBase core, C117Parameters parameters) : base(core, parameters, "6")
        {
            Description = "Flush with Cal Std";
        }

        protected override void ControlC2FTrap()
        {
            // Same trap settings as step 3 of this module.
            ControlC2FTrap(Method.C2FTrappingTemperature, (byte)25, 3, -1);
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
            ControlHeater2(Method.Trap2TrappingTemperature, 25, 3, -1);
        }

        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(Method.WaterTrapTrappingTemperature, 25, 3, -1);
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

            // Captured only after the valves are confirmed, so the reading is taken with the M2M3
            // path set.
            if (!_IsInitialPressureSet)
            {
                Parameters.CalibrationStandardPreflushPressure = PressureSensors.System.Value;
                _IsInitialPressureSet = true;
            }

            ControlAllTraps();

            // Duration is compared in seconds. With 30, a tick at 12.4 s shows "12 (30)" and keeps
            // the valve open; from 30 s on the valve closes and StopTimer is called. A duration of
            // 0 skips straight to closing.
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
            // The CSV lists the valve as on, its state during the flush.
            UpdateCSVItem("Duration", "CalStdPreflushDuration");
            UpdateCSV_IMSValvePositions(EightPortValvePositions.Pos4_FWD_Undo_Sweep_M3, TrapValvePositions.M2M3,
                LoopValvePositions.Off);
            UpdateCSVItem("CtsResIsoValve", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("CtsPumpIsoValve", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("CtsEvacControlValve", ConvertTrueFalseToOnOff(true));
        }
    }
}

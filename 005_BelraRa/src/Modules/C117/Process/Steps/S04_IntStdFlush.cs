/*
 * Pre-flushes with internal standard for IntStdPreflushDuration seconds, holding the evac control
 * valve open with stream select Three, traps M2M3 and the loop inline. System pressure on the
 * first tick whose valves are in position is stored in Parameters as the preflush pressure. Trap 2
 * is held with 65 where the first trap gets 25.
 */
using BelraRa.Modules.C117.Process.Parameters;
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;

namespace BelraRa.Modules.C117.Process.Steps
{
    internal sealed class S04_IntStdFlush : C117StepBase
    {
        #region Core

        public S04_IntStdFlush(CoreBase core, C117Parameters parameters)
            : base(core, parameters, "4")
        {
            Description = "Pre flush with Int Std";
        }

        #endregion

        #region Private
        /// <summary>
        /// Set once per instance, so pressure is captured on the first positioned tick, not at
        /// Start.
        /// </summary>
        private bool _IsInitialPressureSet = false;

        #endregion

        #region Base Function Override

        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Duration", "IntStdPreflushDuration");
            UpdateCSV_IMSValvePositions(EightPortValvePositions.Three, TrapValvePositions.M2M3, LoopValvePositions.Inline);
            UpdateCSVItem("GCSplitValve", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("C2Divert", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("CtsEvacControlValve", ConvertTrueFalseToOnOff(true));
        }

        protected override bool Finish()
        {
            RecordEndOfStepData();
            TurnOffAllValves(false, true, true);
            // Enabled after the shut-off, so the bypass is on as the step ends whatever that call
            // did to it.
            EnableCarrierBypassValve();
            return base.Finish();
        }

        protected override void Tick()
        {
            // The bypass is enabled on every tick, before the valve positions are checked.
            EnableCarrierBypassValve();
            if (!SetValvesAndGetSuccess(EightPortValvePositions.Three, TrapValvePositions.M2M3, LoopValvePositions.Inline)) return;
            if (!_IsInitialPressureSet)
            {
                // Captured before trap control and before the evac valve opens on this tick.
                Parameters.InternalStandardPreflushPressure = PressureSensors.System.Value;
                _IsInitialPressureSet = true;
            }
            ControlAllTraps();
            // Duration is in seconds; the status shows elapsed and target seconds without
            // decimals, and once elapsed reaches the target the evac valve closes and the step
            // ends.
            if (Elapsed.TotalSeconds < Method.IntStdPreflushDuration)
            {
                
                Valves.CtsEvacControlValve = true;
                SetStatus(string.Format("PreFlushing with Int. Standard {0} ({1})", Elapsed.TotalSeconds.ToString("N0"), Method.IntStdPreflushDuration.ToString("N0")));
            }
            else
            {
         
                Valves.CtsEvacControlValve = false;
                StopTimer();
            }
        }

        protected override void ControlTrap1()
        {
            ControlHeater1(Method.Trap1TrappingTemperature, 25, 3, -1);
        }

        // Pre-Flush with Internal Standard steps

        protected override void ControlTrap2()
        {
            ControlHeater2(Method.Trap2TrappingTemperature, 65, 3, -1);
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

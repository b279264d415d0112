/*
 * Lowers system pressure to 15 psia ahead of internal standard trapping, then lets it settle. Each
 * Tick first checks whether the bleed applies at all. It then sets the valves and trap heaters and
 * flows with the proportional valve until pressure reaches 15 or 120 seconds pass. Finally it
 * waits 15 seconds with flow stopped before stopping the timer. The two nullable timestamps carry
 * the phase timing between ticks, and each is set only once.
 */
using Belrador.Common.Extensions.Format;
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Extensions;
using BelraRa.Modules.C117.Process.Parameters;
using BelraRa.Models.Core.Base;
using System;

namespace BelraRa.Modules.C117.Process.Steps
{

    sealed class S05B_IntStdBleed : C117StepBase
    {
        /// <summary>
        /// Null until the first tick that gets past valve setup; the 120 second pressure-reduction
        /// limit is measured from this time.
        /// </summary>
        DateTime? _ReducingPressureStart;
        /// <summary>
        /// Null until pressure reduction ends and never reset afterwards, so if reduction resumes
        /// the 15 second wait does not restart.
        /// </summary>
        DateTime? _StabilizationStart;

        public S05B_IntStdBleed(CoreBase core, C117Parameters parameters)
            : base(core, parameters, "5B")
        {
            GroupId = "5";
        }

        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Duration", "Until target pressure reduced");
            UpdateCSV_IMSValvePositions(EightPortValvePositions.ReservoirBypass, Infrastructure.Enums.TrapValvePositions.M2M3, Infrastructure.Enums.LoopValvePositions.Inline);
            UpdateCSVItem("CtsEvacReservoir", ConvertTrueFalseToOnOff(false));
        }

        protected override bool Finish()
        {
            RecordEndOfStepData();
            // Closing all valves first and then re-enabling the carrier bypass leaves the bypass
            // as the one valve this method turns back on.
            TurnOffAllValves();
            EnableCarrierBypassValve();
            return base.Finish();
        }

        protected override void Tick()
        {
            // The bleed is skipped when it is not configured, when no internal standard volume is
            // set, or when the preflush pressure recorded earlier is below 20; stopping the timer
            // ends the step at once.
            if (!this.Configuration.IsIntStdBleed || SequenceItem.IntStdVolume == 0 || Parameters.InternalStandardPreflushPressure < 20.0)
            {
                StopTimer();
                return;
            }

            EnableCarrierBypassValve();

            // Nothing below runs until the valves report they are in position; the step retries on
            // the next tick.
            if (!SetValvesAndGetSuccess(EightPortValvePositions.ReservoirBypass, Infrastructure.Enums.TrapValvePositions.M2M3, Infrastructure.Enums.LoopValvePositions.Inline))
                return;

            ControlHeater1(Method.Trap1TrappingTemperature, 25, 2, 2);
            ControlHeater2(Method.Trap2TrappingTemperature, 25, 2, 2);

            if (_ReducingPressureStart == null)
                _ReducingPressureStart = DateTime.Now;

            //reduce to 15psia
            if (PressureSensors.System.Value > 15.0 && DateTime.Now.Subtract(_ReducingPressureStart.Value).TotalSeconds < 120)
            {
                StartFlow();
                // Starting DAC is 100 by default, otherwise 10 below the first positive configured
                // starting DAC, checking M1M2 before HighFlow; for example an M1M2 value of 60
                // gives 50. LimitToByte turns the int result into a byte.
                byte pvStartingDAC = 100;
                if (Configuration.M1M2FlowPVStartingDAC > 0)
                    pvStartingDAC = (Configuration.M1M2FlowPVStartingDAC - 10).LimitToByte();
                else if (Configuration.HighFlowPVStartingDAC > 0)
                    pvStartingDAC = (Configuration.HighFlowPVStartingDAC - 10).LimitToByte();
                Valves.ProportionalValveDAC = pvStartingDAC;
                SetStatus(string.Format("Reducing Pressure {0} ({1}) DAC: {2}", PressureSensors.System.Value.ToString("N1"), 15, Valves.ProportionalValveDAC));
                return;
            }

            // Reached once pressure is at or below 15 or 120 seconds have passed, whichever comes
            // first, so the step goes on even if the target pressure was not reached.
            Valves.ProportionalValveDAC = 0;
            StopFlow();

            //bleed off for 15 sec
            if (_StabilizationStart == null)
                _StabilizationStart = DateTime.Now;
            if (DateTime.Now.Subtract(_StabilizationStart.Value).TotalSeconds < 15.0)
            {
                SetStatus(string.Format("Stabilizing {0} ({1})", DateTime.Now.Subtract(_StabilizationStart.Value).TotalSeconds.ToString("N0"), 15));
                return;
            }

            // Both phases are done, so stopping the timer ends the step.
            StopTimer();
        }

        protected override void ControlTrap1()
        {
            // These overrides pass 3 and -1 as the last two arguments, whereas Tick calls the same
            // heater methods with 2 and 2.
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
    }
}

/*
 * Bleeds off system pressure with the valves set for STD to M1. It opens flow and a reduced
 * proportional-valve DAC until system pressure is 15 or lower or 120 s have passed, then closes
 * the valve, stops flow and waits 15 s to stabilize. The two start times are fields set on first
 * use, so each phase is timed from its own first tick. The step ends at once when bleeding is off
 * in the configuration, the item has no internal standard volume, or the preflush pressure is
 * below 20.
 */
using System;
using Belrador.Common.Extensions.Format;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.Cts.Process.Parameters;
using BelraRa.Models.Core.Base;
using Belrador.IMS.Enums;

namespace BelraRa.Modules.Cts.Process.Steps
{
    #region CTS Step 5B (Internal Std Bleed)

    internal sealed class S05B_IntStdBleed : CtsStepBase
    {
        #region Non-Read-Only Fields

        private DateTime? _ReducingPressureStart;
        private DateTime? _StabilizationStart;

        #endregion
        
        #region Constructors

        public S05B_IntStdBleed(CoreBase core, CtsParameters parameters)
            : base(core, parameters, "5B")
        {
            UniqueId = "5B";
            GroupId = "5";
        }

        #endregion

        #region Overriden Methods

        protected override bool Finish()
        {
            Valves.TurnOffAllValves();

            return base.Finish();
        }

        protected override void Tick()
        {
            if (!Configuration.IsIntStdBleed || SequenceItem.IntStdVolume == 0 || Parameters.InternalStandardPreflushPressure < 20)
            {
                StopTimer();
                return;
            }

            if (!SetValvesAndGetSuccess(EightPortValvePositions.STDM1, TrapValvePositions.M2M3,
                LoopValvePositions.Ignore))
                return;

            ControlHeater1(Method.Trap1TrappingTemperature, 25, 2, 2);
            ControlHeater2(Method.Trap2TrappingTemperature, 25, 2, 2);

            if (!_ReducingPressureStart.HasValue)
                _ReducingPressureStart = DateTime.Now;

            // Pressure is read again on every tick, so a rise above 15 inside the 120 s window
            // goes back to reducing; after 120 s it moves to stabilizing whatever the pressure is.
            if (PressureSensors.System.Value > 15 && DateTime.Now.Subtract(_ReducingPressureStart.Value).TotalSeconds < 120)
            {
                StartFlow();

                var pressureValveDAC = (byte)100;

                // The DAC starts 10 below a configured starting DAC, checking M1M2 flow first,
                // then high flow, and otherwise stays at 100. For example, M1M2FlowPVStartingDAC
                // 60 gives 50; LimitToByte keeps the result within a byte.
                if (Configuration.M1M2FlowPVStartingDAC > 0)
                    pressureValveDAC = (Configuration.M1M2FlowPVStartingDAC - 10).LimitToByte();
                else if (Configuration.HighFlowPVStartingDAC > 0)
                    pressureValveDAC = (Configuration.HighFlowPVStartingDAC - 10).LimitToByte();

                Valves.ProportionalValveDAC = pressureValveDAC;

                SetStatus($"Reducing Pressure {PressureSensors.System.Value.ToString("N1")} ({15}) DAC: {Valves.ProportionalValveDAC}");
            }
            else
            {
                Valves.ProportionalValveDAC = 0;
                StopFlow();

                if (!_StabilizationStart.HasValue)
                    _StabilizationStart = DateTime.Now;

                if (DateTime.Now.Subtract(_StabilizationStart.Value).TotalSeconds < 15)
                {
                    SetStatus($"Stabilizing {DateTime.Now.Subtract(_StabilizationStart.Value).TotalSeconds.ToString("N0")} ({15})");
                }
                else
                    StopTimer(); //Skip to next.
            }
        }

        #endregion
    }

    #endregion
}

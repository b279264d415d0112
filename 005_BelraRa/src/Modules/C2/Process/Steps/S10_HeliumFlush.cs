/*
 * Runs a timed preflush with sweep/purge gas. Start calls the base start and, when the method has
 * a flush volume, moves to the flush position, returning false if that move fails. Each Tick sets
 * the flush valve positions, turns on the carrier and drives the trap heaters. It then holds the
 * reservoir evacuation and evacuation-control valves open until FlushPreFlushDuration seconds have
 * passed, then closes them and stops the timer. Finish records end data and turns valves off
 * before the base finish.
 */
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.C2.Process.Parameters;

namespace BelraRa.Modules.C2.Process.Steps
{
    internal sealed class S10_HeliumFlush : C2StepBase
    {
        public S10_HeliumFlush(CoreBase core, C2Parameters parameters) : base(core, parameters, "10")
        {
            Description = "Preflushing with sweep/purge gas";
        }

        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Duration", "FlushPreFlushDuration");
            UpdateCSV_IMSValvePositions(EightPortValvePositions.B, TrapValvePositions.Ignore, LoopValvePositions.Ignore);
            UpdateCSVItem("Stream", "Flush");
            UpdateCSVItem("CtsEvacControlValve", ConvertTrueFalseToOnOff(true));
            UpdateCSVItem("CtsEvacReservoir", ConvertTrueFalseToOnOff(true));
        }

        protected override bool Finish()
        {
            RecordEndOfStepData();
            TurnOffAllValves(false, true);

            return base.Finish();
        }

        protected override bool Start()
        {
            var success = base.Start();

            if (Method.FlushVolume == 0)
                return success;

            var ret = GotoFlushPosition();

            // base.Start has already run even when the move fails; the move result then decides
            // what is returned.
            return ret ? success : ret;
        }

        protected override void Tick()
        {
            //Set Flush Valve Position
            if (!SetFlushPosition())
                return;

            Valves.C2FCarrier = true;

            // Always run so the trap can be cooling while other sequence items are being executed
            ControlAllTraps();

            // Elapsed is compared in seconds with FlushPreFlushDuration; the preflush runs even
            // when FlushVolume is zero, using the default valve position.
            if (Elapsed.TotalSeconds < Method.FlushPreFlushDuration)
            {
                Valves.CtsEvacReservoir = true;
                Valves.CtsEvacControlValve = true;
                SetStatus(string.Format("PreFlushing with Sweep Purge Gas {0} ({1})", Elapsed.TotalSeconds.ToString("N0"), Method.FlushPreFlushDuration.ToString("N0")));
            }
            else
            {
                Valves.CtsEvacReservoir = false;
                Valves.CtsEvacControlValve = false;
                StopTimer();
            }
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

        private bool DefaultFlushPosition()
        {
            return SetValvesAndGetSuccess(EightPortValvePositions.B, TrapValvePositions.M2M3, LoopValvePositions.Off);
        }

        /// <summary>
        /// Port E is used only for a 7650 or 7410 sample with a flush volume; every other case uses
        /// port B through DefaultFlushPosition, with the trap at M2M3 and the loop off.
        /// </summary>
        private bool SetFlushPosition()
        {
            if (Method.FlushVolume > 0)
            {
                if (GetIs7650Sample()) return SetValvesAndGetSuccess(EightPortValvePositions.E, TrapValvePositions.M2M3, LoopValvePositions.Off);
                else if (GetIs7410Sample()) return SetValvesAndGetSuccess(EightPortValvePositions.E, TrapValvePositions.M2M3, LoopValvePositions.Off);
            }
            return DefaultFlushPosition();
        }
    }
}

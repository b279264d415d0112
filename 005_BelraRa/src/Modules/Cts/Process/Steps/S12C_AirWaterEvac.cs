/*
 * Cycles the system pressure between vacuum and refill to clear air and water, when the method
 * enables system pulse evacuation. Start sets a lower limit of 7 and an upper limit of 15 psia, a
 * single cycle, and the Evac state. Each tick sets the valves to stream S10, M2M3 and inline, and
 * holds the trap heaters. It then advances one state: evacuate down to the lower limit, pressurize
 * up to the upper limit, then count the cycle. Once the cycle count reaches the total, the timer
 * stops, and Finish closes the pump isolation and M1 desorb-in valves.
 */
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Cts.Process.Parameters;

namespace BelraRa.Modules.Cts.Process.Steps
{
    internal sealed class S12C_AirWaterEvac : CtsStepBase
    {
        private CurrentOperation _CurrentOperation;
        private byte _TotalCycles;
        private byte _Cycle;
        private double _LowerSystemPressureSetpoint;
        private double _UpperSystemPressureSetpoint;

        public S12C_AirWaterEvac(CoreBase core, CtsParameters parameters) : base(core, parameters, "12C")
        {
            GroupId = "12A";
        }


        protected override bool Finish()
        {
            RecordEndOfStepData();
            Valves.CtsPumpIsoValve = false;
            Valves.M1DesorbIn = false;
            return base.Finish();
        }

        protected override bool Start()
        {
            _LowerSystemPressureSetpoint = 7;
            _UpperSystemPressureSetpoint = 15;
            _TotalCycles = 1;
            _CurrentOperation = CurrentOperation.Evac;
            return base.Start();
        }

        protected override void Tick()
        {
            // If the method has system pulse evacuation turned off, the step ends on its first
            // tick.
            if (Method.IsSystemPulseEvacEnabled == false)
            {
                StopTimer();
                return;
            }
            if (!SetValvesAndGetSuccess(EightPortValvePositions.S10, TrapValvePositions.M2M3,
                LoopValvePositions.Inline))
                return;
            ControlHeater1(Method.Trap1TrappingTemperature, 25, 3);
            ControlHeater2(Method.Trap2CoolPurgeTemperature, 127, 3);
            // With one total cycle, the tick after Finish sees _Cycle at 1 and stops the timer.
            // Each state change uses a whole tick.
            if (_Cycle >= _TotalCycles)
                StopTimer();
            else
            {
                switch (_CurrentOperation)
                {
                    case CurrentOperation.Evac:
                        if (IsEvacuatingSystem())
                            return;
                        _CurrentOperation = CurrentOperation.Press;
                        break;
                    case CurrentOperation.Press:
                        if (IsPressurizingSystem())
                            return;
                        _CurrentOperation = CurrentOperation.Finish;
                        break;
                    case CurrentOperation.Finish:
                        _CurrentOperation = CurrentOperation.Evac;
                        _Cycle++;
                        break;
                }
            }
        }

        private bool IsEvacuatingSystem()
        {
            // Opens both M1 desorb-in and pump isolation while the system is above the lower
            // limit, then closes them once the pressure is at or below it.
            if (PressureSensors.System.Value > _LowerSystemPressureSetpoint)
            {
                Valves.M1DesorbIn = true;
                Valves.CtsPumpIsoValve = true;
                SetStatus($"Evacuating system to {PressureSensors.System.Value.ToString("N2")}({_LowerSystemPressureSetpoint.ToString("N2")}) psia. {_Cycle}");
                return true;
            }
            Valves.M1DesorbIn = false;
            Valves.CtsPumpIsoValve = false;
            return false;
        }

        private bool IsPressurizingSystem()
        {
            // Keeps M1 desorb-in open with pump isolation closed until the system reaches the
            // upper limit, then closes both valves.
            if (PressureSensors.System.Value < _UpperSystemPressureSetpoint)
            {
                Valves.M1DesorbIn = true;
                Valves.CtsPumpIsoValve = false;
                SetStatus($"Pressurizing system to {PressureSensors.System.Value.ToString("N2")}({_UpperSystemPressureSetpoint.ToString("N2")}) psia {_Cycle}");
                return true;
            }
            Valves.M1DesorbIn = false;
            Valves.CtsPumpIsoValve = false;
            return false;
        }

        private enum CurrentOperation
        {
            Evac,
            Press,
            Finish
        }
    }
}

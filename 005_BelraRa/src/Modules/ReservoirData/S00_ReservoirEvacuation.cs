/*
 * Evacuates the reservoir. On each tick, while the Res1 pressure reading is above 3 psia, the
 * C2ResEvac valve is held open and the status shows the current and target pressures; at or below
 * 3 psia, the valve is closed and the step's timer stops. The trap, water trap and CSV overrides
 * do nothing, so this step leaves those untouched.
 */
using BelraRa.Infrastructure.Models;
using BelraRa.Infrastructure.Models.Steps.Base;
using BelraRa.Models.Core;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.C117.Process.Parameters;
using BelraRa.Modules.C117.Process.Steps;
using BelraRa.Modules.C117.Process.Steps.Steps;
using Belrador.SL2.Models.Base;

namespace BelraRa.Modules.ReservoirData
{
    internal sealed class S00_ReservoirEvacuation : C117StepBase
    {
        private const double TARGET_PSIA_PLACEHOLDER = 3d;

        internal S00_ReservoirEvacuation(CoreBase core, C117Parameters parameters) : base(core, parameters, nameof(ReservoirEvacuation))
        {
            Description = "Reservoir Evacuation";
        }
        protected override void Tick()
        {
            if (Instrument.PressureSensors.Res1.Value > TARGET_PSIA_PLACEHOLDER)
            {
                Instrument.Valves.C2ResEvac = true;
                // For example, a reading of 12.5 shows "Evacuating Reservoir 12.5(3) psia".
                SetStatus($"Evacuating Reservoir {Instrument.PressureSensors.Res1.Value}({TARGET_PSIA_PLACEHOLDER}) psia");
            }
            else
            {
                Instrument.Valves.C2ResEvac = false;
                StopTimer();
            }
        }
        protected override void ControlC2FTrap()
        {

        }


        protected override void ControlC2Trap()
        {

        }


        protected override void ControlTrap1()
        {

        }


        protected override void ControlTrap2()
        {

        }


        protected override void ControlWaterTrap()
        {

        }


        protected override void UpdateCSVStepValues()
        {
           
        }
    }
}

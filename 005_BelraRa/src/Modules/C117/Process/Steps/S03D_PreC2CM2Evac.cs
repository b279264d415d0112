/*
 * Holds the C2CM2 reservoir, read on the Res1 sensor, at the method's initial reservoir vacuum,
 * but only when C2FM2 volume transfer control is enabled; otherwise the first tick goes straight
 * to StopTimer. Each enabled tick runs all trap heaters, the reservoir controller and a bypass
 * valve, then returns early while the pressure is outside the band. Finish records end-of-step
 * data, turns the valves off and then re-enables the carrier bypass valve, in that order.
 */
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.C117.Process.Parameters;
using BelraRa.Models.Core.Base;

namespace BelraRa.Modules.C117.Process.Steps
{
    internal sealed class S03D_PreC2CM2Evac : C117StepBase
    {
        public S03D_PreC2CM2Evac(CoreBase core, C117Parameters parameters)
            : base(core, parameters, "3D")
        {
            GroupId = "3";
            Description = "Pre Check of the C2CM2 Reservoir";
        }

        protected override void UpdateCSVStepValues()
        {
            // Nothing to add
        }

        protected override bool Finish()
        {
            RecordEndOfStepData();
            TurnOffAllValves(false, false, false);
            EnableCarrierBypassValve();
            return base.Finish();
        }

        protected override void Tick()
        {
            if (Method.IsC2FM2VolumeTransferControlEnabled)
            {
                ControlAllTraps();
                C2CM2ReservoirController();

                // The bypass valve held open depends on the configured valve type: the C2 divert
                // valve for AC types, otherwise the DC carrier bypass.
                if (Configuration.BypassValveType.IsAC())
                    Valves.C2Divert = true;
                else
                    Valves.DCCarrierBypass = true;

                // The band is 0.3 either side of the target. With a target of 2.0, a reading of
                // 1.6 reports pressurizing, 2.4 reports evacuating, and 1.8 reaches StopTimer. The
                // status text shows the current reading, then the target in brackets.
                if (PressureSensors.Res1.Value < Method.C2FM2InitialReservoirVacuum - 0.3)
                {
                    SetStatus($"C2 Res. Pressurizing to {PressureSensors.Res1.Value.ToString("N2")} ({Method.C2FM2InitialReservoirVacuum})");
                    return;
                }

                if (PressureSensors.Res1.Value > Method.C2FM2InitialReservoirVacuum + 0.3)
                {
                    SetStatus($"C2 Res. Evacuating to {PressureSensors.Res1.Value.ToString("N2")} ({Method.C2FM2InitialReservoirVacuum})");
                    return;
                }
            }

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
            ControlC2FTrap(Method.C2FTrappingTemperature, 25, 3, -1);
        }

        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(Method.WaterTrapTrappingTemperature, 25, 3, -1);
        }
    }
}

/*
 * Ultra-light bake step. C2F is heated to its bake temperature (heater max 200, fan off) and the
 * water trap to its bake temperature. Trap1, Trap2 and C2Trap stay at trapping settings. Once the
 * valves reach Trap1_TO_6SV_Rotary, M1M2 and Inline, M2DesorbIn, C2FCarrier and UltraLightPurgeGas
 * stay open for UltraLightBakeOutDuration minutes. After that they close and the timer stops;
 * Finish records end data and turns off all valves.
 */
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Models.Steps.Base;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Methods.Models.C117;
using BelraRa.Modules.Temperatures.Models;
using Belrador.IMS.Enums;
using BelraRa.Modules.C117.Process.Parameters;

namespace BelraRa.Modules.C117.Process.Steps
{
    internal sealed class S20_UltraLightBake : C117StepBase
    {
        public S20_UltraLightBake(CoreBase core, C117Parameters parameters)
            : base(core, parameters, "20")
        {
            GroupId = "20";
            Description = "UltraLight Bake Out";
        }

        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Duration", "15 secs bake + 20 secs stabilize");
            UpdateCSV_IMSValvePositions(EightPortValvePositions.Trap1_TO_6SV_Rotary, TrapValvePositions.M1M2, LoopValvePositions.Inline);

            UpdateCSVItem("Trap1", "Trapping");
            UpdateCSVItem("C2Trap", "Trapping");
            UpdateCSVItem("C2F", "Bake Out");
            UpdateCSVItem("WaterTrap", "Bake Out");

            UpdateCSVItem("CtsEvacControlValve", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("CtsPumpIsoValve", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("GCSplitValve", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("M1DesorbIn", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("C2FCarrier", ConvertTrueFalseToOnOff(true));
            UpdateCSVItem("UltraLightPurgeGas", ConvertTrueFalseToOnOff(true));
        }

        protected override bool Finish()
        {
            RecordEndOfStepData();

            Valves.TurnOffAllValves();

            return base.Finish();
        }

        protected override void ControlC2FTrap()
        {
            Fans.C2FFan = false;
            Instrument.Instrument7200.TemperatureZones.C2F.Controller.SetHeaterMax(200);
            Instrument.Instrument7200.TemperatureZones.C2F.Controller.SetSetpoint(Method.C2FBakeOutTemperature);
        }

        protected override void ControlC2Trap()
        {
            ControlC2Trap(Method.C2TrappingTemperature, 0, 3, 3);
        }

        protected override void ControlTrap1()
        {
            ControlHeater1(Method.Trap1TrappingTemperature, 0, 3, 3);
        }

        protected override void ControlTrap2()
        {
            ControlHeater2(Method.Trap2TrappingTemperature, 0, 3, 3);
        }

        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(Method.WaterTrapBakeOutTemperature, 200, 3, -1);
        }

        protected override void Tick()
        {
            // Until the valves report their positions, no trap is controlled and no bake valve
            // opens; the next tick retries.
            if (!SetValvesAndGetSuccess(EightPortValvePositions.Trap1_TO_6SV_Rotary, TrapValvePositions.M1M2, LoopValvePositions.Inline)) return;
            ControlAllTraps();

            var bakeoutdurationmins = Method.UltraLightBakeOutDuration;
            var elapsedduration = this.Elapsed.TotalMinutes;
            // Elapsed minutes are shown to two decimals, e.g. 1.50 (3.00) for a three-minute bake.
            if (elapsedduration < bakeoutdurationmins)
            {
                Valves.M2DesorbIn = true;
                Valves.C2FCarrier = true;
                Valves.UltraLightPurgeGas = true;

                SetStatus($"Ultra Light BakeOut. {elapsedduration.ToString("N2")} ({bakeoutdurationmins.ToString("N2")})");
            }
            else
            {
                // The three bake valves close on the tick the duration expires, before StopTimer,
                // not only in Finish.
                Valves.M2DesorbIn = false;
                Valves.C2FCarrier = false;
                Valves.UltraLightPurgeGas = false;

                StopTimer();
            }
        }
    }
}

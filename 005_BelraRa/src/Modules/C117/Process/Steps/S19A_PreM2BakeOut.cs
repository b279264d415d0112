/*
 * Pre-flush bake of M2, run once per tick. The first 3 seconds only enable the carrier bypass.
 * Then the 8-port, trap and loop valves are driven to Trap1_TO_6SV_Rotary, M1M2 and Inline,
 * retrying on each tick until they report success. After that the bypass is disabled, the first
 * movement time is stored in the shared parameters, trap temperatures are set and the GC split
 * valve is timed. A bias phase with M2DesorbIn and the pump isolation valve open follows. It ends
 * with M1 valves opened and the timer stopped.
 */
using System;

using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Models.Steps.Base;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Methods.Models.C117;
using BelraRa.Modules.Temperatures.Models;
using Belrador.IMS.Enums;
using BelraRa.Modules.C117.Process.Parameters;

namespace BelraRa.Modules.C117.Process.Steps
{
    internal sealed class S19A_PreM2BakeOut : C117StepBase
    {
        public S19A_PreM2BakeOut(CoreBase core, C117Parameters parameters)
            : base(core, parameters, "19A")
        {
            GroupId = "19";
            Description = "M2 Pre Flush Bake";
        }

        protected override void UpdateCSVStepValues()
        {
            UpdateCSVItem("Duration", "15 secs bake + 20 secs stabilize");
            UpdateCSV_IMSValvePositions(EightPortValvePositions.Trap1_TO_6SV_Rotary, TrapValvePositions.M1M2, LoopValvePositions.Inline);

            UpdateCSVItem("Trap2", "Off");
            UpdateCSVItem("M1BakeOut", ConvertTrueFalseToOnOff(true));
            UpdateCSVItem("M1DesorbIn", ConvertTrueFalseToOnOff(true));
            UpdateCSVItem("M2DesorbIn", ConvertTrueFalseToOnOff(true));
            UpdateCSVItem("CtsPumpIsoValve", "ctrl");
        }

        protected override bool Finish()
        {
            RecordEndOfStepData();

            // With post-injection split enabled, unicards four and five are switched off and only
            // the GC split valve is left open; the other named valves are closed one by one.
            if (Method.IsPCSPostInjectionSplitEnabled)
            {
                Valves.TurnOffValves(UnicardTypes.Four, false);
                Valves.TurnOffValves(UnicardTypes.Five, false);

                Valves.GCSplitValve = true;
                Valves.C2ResEvac = false;
                Fans.C2TrapFan = false;
                Valves.M1BakeOut = false;
                Valves.M1DesorbIn = false;
                Valves.M2DesorbIn = false;
                Valves.An4Out = false;
                Valves.An5Out = false;
            }
            else
            {
                Valves.TurnOffAllValves();
            }

            return base.Finish();
        }

        protected override void ControlC2FTrap()
        {
            Fans.C2FFan = false;
            // Only C2F is heated here (heater max 200, injection temperature, fan off); Trap1,
            // Trap2 and C2Trap get heater max 0 and a 25 setpoint.
            Instrument.Instrument7200.TemperatureZones.C2F.Controller.SetHeaterMax(200);
            Instrument.Instrument7200.TemperatureZones.C2F.Controller.SetSetpoint(Method.C2FInjectionTemperature);
        }

        protected override void ControlC2Trap()
        {
            Fans.C2TrapFan = false;
            Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetHeaterMax(0);
            Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetSetpoint(25);
        }

        protected override void ControlTrap1()
        {
            Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetHeaterMax(0);
            Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint(25);
        }

        protected override void ControlTrap2()
        {
            Fans.Fan2 = false;
            Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetHeaterMax(0);
            Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetSetpoint(25);
        }

        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(Method.WaterTrapTrappingTemperature, 25, 3, -1);
        }

        protected override void Tick()
        {
            EnableCarrierBypassValve();
            // During the first 3 seconds only the carrier bypass is active; no valve movement or
            // heater change happens.
            if (this.Elapsed.TotalSeconds < 3) return;

            // Until the valves report their positions, the tick ends here with the bypass still
            // enabled, and the next tick tries again.
            if (!SetValvesAndGetSuccess(EightPortValvePositions.Trap1_TO_6SV_Rotary, TrapValvePositions.M1M2, LoopValvePositions.Inline)) return;
            DisableCarrierBypassValve();

            // Only the first successful movement is recorded, so later ticks do not restart the
            // 30-second split window.
            if (!this.Parameters.PostInjectionM1M2Movement.HasValue)
                this.Parameters.PostInjectionM1M2Movement = DateTime.Now;

            ControlAllTraps();
            ControlGCSplitValve();

            var biasduration = 15.0;
            var equilibrationduration = 20.0;
            var elapsedtime = this.Elapsed.TotalSeconds;
            // Both limits are compared against the same elapsed time. With 15 and 20, the bias
            // runs from 3 to 15 s, equilibration from 15 to 20 s, and the final state is reached
            // at 20 s.
            if (elapsedtime < biasduration)
            {
                Valves.M2DesorbIn = true;
                Valves.CtsPumpIsoValve = true;

                SetStatus($"Pre M2 Bake Out. {elapsedtime.ToString("N0")} ({biasduration.ToString("N0")})");
            }
            else
            {
                Valves.CtsPumpIsoValve = false;

                if (elapsedtime < equilibrationduration)
                {
                    SetStatus($"Pre M2 Bake Out Equilibration. {elapsedtime.ToString("N0")} ({equilibrationduration.ToString("N0")})");
                }
                else
                {
                    // The M1 and M2 valves opened here are then handled by Finish, which closes
                    // them one by one or turns all valves off.
                    Valves.M1DesorbIn = true;
                    Valves.M1BakeOut = true;
                    Valves.M2DesorbIn = true;

                    StopTimer();
                }
            }
        }

        /// <summary>
        /// Nothing happens until a movement time exists and post-injection split is enabled. For a
        /// movement at t0, a tick at t0+12 s opens the split valve and C2ResEvac, and a tick at
        /// t0+31 s closes both.
        /// </summary>
        private void ControlGCSplitValve()
        {
            if (this.Parameters.PostInjectionM1M2Movement.HasValue)
            {
                if (Method.IsPCSPostInjectionSplitEnabled)
                {
                    DateTime now = DateTime.Now;
                    var ts = now.Subtract(this.Parameters.PostInjectionM1M2Movement.Value);
                    if (ts.TotalSeconds < 30)
                    {
                        Valves.GCSplitValve = true;
                        Valves.C2ResEvac = true;
                    }
                    else
                    {
                        Valves.GCSplitValve = false;
                        Valves.C2ResEvac = false;
                    }
                }
            }
        }
    }
}

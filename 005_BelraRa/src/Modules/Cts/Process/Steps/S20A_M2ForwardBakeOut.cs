/*
 * Step 20A, the time-based M2 forward bake: with the traps on M1M2 and the loop on Flush, it heats
 * both bulkheads and Trap 2 to bake-out temperatures, holds Trap 1 low, and keeps the bake valves
 * open for M2BakeOutDuration minutes. For a 7650 sample with F1 bake flush enabled, Start first
 * moves the sample to the F1 bake position and opens its loop valve. Tick runs the bake until the
 * time is up, then closes the bake valves and ends. Finish also closes the bake valves, including
 * when it is reached through OnTimeOut.
 */
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Models.Steps.Base;
using BelraRa.Modules.Cts.Process.Parameters;
using BelraRa.Modules.Methods.Models.Cts;
using BelraRa.Models.Core.Base;
using Belrador.IMS.Enums;
using System;

namespace BelraRa.Modules.Cts.Process.Steps
{
    internal sealed class S20A_M2ForwardBakeOut : CtsStepBase
    {
        public S20A_M2ForwardBakeOut(CoreBase core, CtsParameters parameters) : base(core, parameters, "20A")
        {
            GroupId = "20";
            // The time-out is the bake time plus 5 minutes, and never below 5; for example, 10
            // gives 15, and 0 or less gives 5.
            TimeOutMinutes = Method.M2BakeOutDuration + 5;
            if (TimeOutMinutes < 5) TimeOutMinutes = 5;
        }

        #region Overrides of StepBaseAbst<CtsParameters,CtsMethodModel>

        protected override bool Finish()
        {
            RecordEndOfStepData();
            StopBakeOut();
            Valves.TurnOffAllValves();
            return base.Finish();
        }

        protected override void OnTimeOut()
        {
            // The 7650 loop valve is closed only if the 7650 is communicating; Finish then closes
            // the bake valves before the base time-out handling runs.
            if (Instrument.Instrument7650.IsCommunicating) Instrument.Instrument7650.Valves.LoopValve = false;
            Finish();
            base.OnTimeOut();
        }

        protected override bool Start()
        {
            bool ret = base.Start();
            if (Parameters.Configuration.Is7650F1BakeFlushEnabled && GetIs7650Sample())
            {
                // A failed move returns false and leaves the loop valve closed; on success the
                // loop valve opens and the base result is returned.
                bool success = GotoF1BakePosition();
                if (success)
                {
                    Instrument.Instrument7650.Valves.LoopValve = true;
                    return ret;
                }
                else return success;
            }
            else return ret;
        }

        protected override void Tick()
        {
            if (Parameters.Configuration.Is7650F1BakeFlushEnabled && GetIs7650Sample())
            {
                // This uses the same condition as Start, so the eight-port position matches
                // whether the F1 bake position was used.
                if (!SetValvesAndGetSuccess(EightPortValvePositions.MountableArm2, TrapValvePositions.M1M2,
                    LoopValvePositions.Flush)) return;
            }
            else
            {
                if (!SetValvesAndGetSuccess(EightPortValvePositions.MountableExternal2, TrapValvePositions.M1M2,
                   LoopValvePositions.Flush)) return;
            }

            ControlGCSplitValve();
            TurnOffAllFans();

            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetSetpoint(Method.BulkHead1BakeOutTemperature);

            Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetSetpoint(Method.BulkHead2BakeOutTemperature);
            
            if (IsDefaultBakeOut()) return;
            StopBakeOut();
            StopTimer();
        }

        void ControlGCSplitValve() {
            if (Parameters.PostInjectionM1M2Movement.HasValue){
                if (Method.IsPCSPostInjectionSplitEnabled) {
                    DateTime now = DateTime.Now;
                    // The GC split valve is open for the first 30 seconds after the post-injection
                    // M1M2 movement and closed after that; with no timestamp, or with the option
                    // off, it is left as it is.
                    if (now.Subtract(Parameters.PostInjectionM1M2Movement.Value).TotalSeconds < 30) {
                            Valves.GCSplitValve = true;
                        }
                        else {
                            Valves.GCSplitValve = false;
                        }
                }
            }
        }

        bool IsDefaultBakeOut()
        {
            // setpoint, heaterMax, dead, on
            ControlHeater1(30, 127, 3, 3);
            // In the last minute, Trap 2 is put under the same setpoint-30 control as Trap 1; for
            // example, duration 10 at 9.5 minutes elapsed leaves 0.5, which is under 1.
            if (Method.M2BakeOutDuration - Elapsed.TotalMinutes < 1) 
            {
                ControlHeater2(30, 127, 3, 3);
            }
            else
            {
                Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetHeaterMax(255);
                Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetSetpoint(Method.Trap2BakeOutTemperature);
            }

            // Returns true while the bake runs, so Tick skips the stop; the bake valves are opened
            // again on each such tick.
            if (Elapsed.TotalMinutes < Method.M2BakeOutDuration)
            {
                StartBakeOut();
                SetStatusByMinutes("M2 Forward Bake Out", Elapsed.TotalMinutes, Method.M2BakeOutDuration);
                return true;
            }
            return false;
        }

        void StartBakeOut()
        {
            Valves.M1DesorbIn = true;
            Valves.CtsPumpIsoValve = true;
            Valves.CtsEvacControlValve = true;
        }

        void StopBakeOut()
        {
            Valves.M1DesorbIn = false;
            Valves.CtsPumpIsoValve = false;
            Valves.CtsEvacControlValve = false;
        }

        #endregion
    }
}

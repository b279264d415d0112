/*
 * Second-stage bake-out of trap M1, run only when the method enables two-stage bake-out; otherwise
 * the first Tick just calls StopTimer. For 7650 samples, Start may first move to the F1 bake
 * position, and it opens the GC split valve for splitless methods. Each Tick then sets the
 * matching valve layout, drives the M1 and M2 heaters, bulkheads and rotary blocks, and holds the
 * bake valves open for the stage-two duration in minutes. Finish turns off every valve and fan,
 * and a timeout closes the 7650 loop valve before finishing.
 */
using System;
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using Belrador.SL2.Components;
using Belrador.SL2.Controllers;
using BelraRa.Modules.Cts.Process.Parameters;
using BelraRa.Models.Core.Base;


namespace BelraRa.Modules.Cts.Process.Steps
{
    internal sealed class S20B_BakeOut : CtsStepBase
    {
        public S20B_BakeOut(CoreBase core, CtsParameters parameters) : base(core, parameters, "20")
        {
            // The step number stays "20", while UniqueId marks this step as "20B".
            UniqueId = "20B";
            // The timeout is the bake time plus 5 minutes, never under 5: 30 gives 35, 0 gives 5,
            // and -3 gives 2, which is raised to 5.
            TimeOutMinutes = Method.StageTwoBakeOutDuration + 5;
            if (TimeOutMinutes < 5) TimeOutMinutes = 5;
        }

        protected override bool Finish()
        {
            RecordEndOfStepData();
            Valves.TurnOffAllValves();
            TurnOffAllFans();
            return base.Finish();
        }

        protected override void OnTimeOut()
        {
            // The loop valve is only written while the 7650 is communicating.
            if (Instrument.Instrument7650.IsCommunicating) Instrument.Instrument7650.Valves.LoopValve = false;
            Finish();
            base.OnTimeOut();
        }

        protected override bool Start()
        {
            // base.Start runs first in every case, so it has already run even when the F1 move
            // fails.
            var baseStep = base.Start();
            if (Method.IsTwoStageBakeOutEnabled)
            {
                if (Parameters.Configuration.Is7650F1BakeFlushEnabled && GetIs7650Sample())
                {
                    var gotoF1BakePosition = GotoF1BakePosition();
                    if (gotoF1BakePosition)
                    {
                        Instrument.Instrument7650.Valves.LoopValve = true;
                        if (Method.GCSplitOption.Equals(GCSplitOption.Splitless)) Valves.GCSplitValve = true;
                        return baseStep;
                    }
                    // A failed F1 bake move makes Start return false.
                    return gotoF1BakePosition;
                }

                if (Method.GCSplitOption.Equals(GCSplitOption.Splitless)) Valves.GCSplitValve = true;
                return baseStep;
            }
            return baseStep;
        }

        protected override void Tick()
        {
            if (Method.IsTwoStageBakeOutEnabled)
            {
                if (Parameters.Configuration.Is7650F1BakeFlushEnabled && GetIs7650Sample())
                {
                    // Same condition as in Start, so the valve layout matches the position chosen
                    // there.
                    if (!SetValvesAndGetSuccess(EightPortValvePositions.FWD_F1_to_Sweep_M1,
                        TrapValvePositions.M1M2, LoopValvePositions.Inline)) return;
                }
                else
                {
                    if (!SetValvesAndGetSuccess(EightPortValvePositions.Pos10_FWD_Normal,
                        TrapValvePositions.M1M2, LoopValvePositions.Inline)) return;
                }

                // Trap 1 aims at the desorb plus stage-two temperature, e.g. 250 + 20 gives 270;
                // Trap 2 is held at 30.
                ControlHeater1(Method.Trap1DesorbTemperature + Method.StageTwoBakeOutTemperature, 127, 3, 3);
                ControlHeater2(30, 127, 3, 3);
                Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetHeaterMax(byte.MaxValue);
                Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetSetpoint(Method.BulkHead1TrappingTemperature);
                Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetHeaterMax(byte.MaxValue);
                Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetSetpoint(Method.BulkHead1TrappingTemperature);
                Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetHeaterMax(byte.MaxValue);
                Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetSetpoint(Method.RotaryValveBlockTemperature);
                Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetHeaterMax(byte.MaxValue);
                Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetSetpoint(Method.RotaryValveBlockTemperature);
                
                // The bake valves are reasserted every tick until the duration passes, then closed
                // before StopTimer.
                if (Elapsed.TotalMinutes < Method.StageTwoBakeOutDuration)
                {
                    StartM1BakeOut();
                    SetStatusByMinutes("M1 Forward Bake Out", Elapsed.TotalMinutes, Method.StageTwoBakeOutDuration);
                }
                else
                {
                    StopM1BakeOut();
                    StopTimer();
                }
            }
            else
            { 
                StopTimer();
            }
        }

        /// <summary>
        /// Opens the M2 desorb inlet and evacuation control while keeping M1BakeOut and M1DesorbIn
        /// closed.
        /// </summary>
        private void StartM1BakeOut()
        {
            Valves.M1BakeOut = false;
            Valves.M1DesorbIn = false;
            Valves.M2DesorbIn = true;
            Valves.CtsEvacControlValve = true;
        }

        private void StopM1BakeOut()
        {
            Valves.M1BakeOut = false;
            Valves.M1DesorbIn = false;
            Valves.M2DesorbIn = false;
            Valves.CtsEvacControlValve = false;
        }
    }
}

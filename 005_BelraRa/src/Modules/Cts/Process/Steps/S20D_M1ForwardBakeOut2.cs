/*
 * Second stage of the M1 forward bake, step 20 with unique id 20D: with the loop valve Inline, it
 * heats Trap 1 to its stage-2 bake temperature and holds Trap 2 at 30. It returns the bulkheads
 * and rotary blocks to their trapping temperatures, and keeps M2DesorbIn and the evacuation
 * control valve open for M1ForwardBakeStage2Duration minutes. Start opens the GC split valve. For
 * a 7650 sample with F1 bake flush enabled, it first moves the sample to the F1 bake position and
 * opens its loop valve.
 */
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Models.Steps.Base;
using BelraRa.Modules.Cts.Process.Parameters;
using BelraRa.Modules.Methods.Models.Cts;
using BelraRa.Models.Core.Base;
using Belrador.IMS.Enums;


namespace BelraRa.Modules.Cts.Process.Steps {
    /// <summary>
    /// 20 M1 Forward Bake Out 2
    /// </summary>
    internal sealed class S20D_M1ForwardBakeOut2 : CtsStepBase {
        public S20D_M1ForwardBakeOut2(CoreBase core, CtsParameters parameters) : base(core, parameters, "20") {
            UniqueId = "20D";
            // Same rule as the other bakes: the duration plus 5, and at least 5 minutes.
            TimeOutMinutes = Method.M1ForwardBakeStage2Duration + 5;
            if (TimeOutMinutes < 5) TimeOutMinutes = 5;
        }

        #region Overrides of StepBaseAbst<CtsParameters,CtsMethodModel>

        protected override bool Finish() {
            RecordEndOfStepData();
            Valves.TurnOffAllValves();
            // Unlike the 20A steps, Finish also turns the fans off.
            TurnOffAllFans();
            return base.Finish();
        }
        protected override void OnTimeOut()
        {
            if (Instrument.Instrument7650.IsCommunicating) Instrument.Instrument7650.Valves.LoopValve = false;
            Finish();
            base.OnTimeOut();
        }
        protected override bool Start()
        {
            bool ret = base.Start();
            if (Parameters.Configuration.Is7650F1BakeFlushEnabled && GetIs7650Sample())
            {
                // If the move fails, Start returns false and leaves the split and loop valves
                // unchanged.
                bool success = GotoF1BakePosition();
                if (success)
                {
                    Instrument.Instrument7650.Valves.LoopValve = true;
                    Valves.GCSplitValve = true;
                    return ret;
                }
                else return success;
            }
            else {
                Valves.GCSplitValve = true;
                return ret;
            }
        }
        
        protected override void Tick()
        {
            if (Parameters.Configuration.Is7650F1BakeFlushEnabled && GetIs7650Sample())
            {
                // The eight-port position follows the same condition as Start; the loop valve
                // stays Inline here, not Flush as in 20A.
                if (!SetValvesAndGetSuccess(EightPortValvePositions.MountableArm2, TrapValvePositions.M1M2,
                    LoopValvePositions.Inline)) return;
            }
            else
            {
                if (!SetValvesAndGetSuccess(EightPortValvePositions.MountableExternal2, TrapValvePositions.M1M2,
                   LoopValvePositions.Inline)) return;
            }
            //setpoint, heaterMax, dead, on
            ControlHeater1(Method.Trap1BakeOutStage2Temperature, 127, 3, 3);
            ControlHeater2(30, 127, 3, 3);

                Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetHeaterMax(255);
                Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetSetpoint(Method.BulkHead1TrappingTemperature);

                Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetHeaterMax(255);
                Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetSetpoint(Method.BulkHead2TrappingTemperature);

                Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetHeaterMax(255);
                Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetSetpoint(Method.RotaryValveBlockTemperature);

                Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetHeaterMax(255);
                Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetSetpoint(Method.RotaryValveBlockTemperature);

            // Example: a stage-2 duration of 5 keeps the bake valves open while elapsed time is
            // under 5 minutes; the first tick at or past 5 closes them and ends the step.
            if (Elapsed.TotalMinutes < Method.M1ForwardBakeStage2Duration)
            {
                StartM1BakeOut();
                SetStatusByMinutes("2) M1 Forward Bake Out", Elapsed.TotalMinutes, Method.M1ForwardBakeStage2Duration);
            }
            else
            {
                StopM1BakeOut();
                StopTimer();
            }
        }
        void StartM1BakeOut()
        {
            // M1BakeOut and M1DesorbIn are held closed, while only M2DesorbIn and the evacuation
            // control valve are opened.
            Valves.M1BakeOut = false;
            Valves.M1DesorbIn = false;
            Valves.M2DesorbIn = true;
            Valves.CtsEvacControlValve = true;
        }
        void StopM1BakeOut()
        {
            // Closes all four valves the bake uses.
            Valves.M1BakeOut = false;
            Valves.M1DesorbIn = false;
            Valves.M2DesorbIn = false;
            Valves.CtsEvacControlValve = false;
        }
        #endregion
    }
}

/*
 * Bakes out the traps and bulkheads for the method's M2 bake out duration. When the configuration
 * enables the 7650 F1 bake flush and the sample is a 7650 sample, Start moves to the F1 bake
 * position and opens the 7650 loop valve. In that case Tick uses the An4 eight-port position and
 * the CTS evac control valve is left alone. Otherwise Tick uses the front position and the evac
 * control valve follows the bake out. Each tick switches the fans off and heats bulkheads and
 * traps; when time is up, it closes the bake out valves and stops the timer.
 */
using Belrador.Common.Core;
using Belrador.IMS.Enums;
using Belrador.SL2.Models.Base;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Process;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Cts.Process.Parameters;
using System;

namespace BelraRa.Modules.Cts.Process.Steps
{
    internal sealed class S20A_BakeOut : CtsStepBase
    {
        public S20A_BakeOut(CoreBase core, CtsParameters parameters)
            : base(core, parameters, TestStepIds.TS20A)
        {
            GroupId = TestStepIds.TS20;

            // Timeout is the bake out duration plus 5 minutes, with a floor of 5. For example, a
            // 30 minute bake out gives 35, and a zero duration still gets 5.
            TimeOutMinutes = Method.M2BakeOutDuration + 5;
            if (TimeOutMinutes < 5)
                TimeOutMinutes = 5;
        }

        protected override bool Finish()
        {
            RecordEndOfStepData();

            StopM1BakeOut();

            // In split mode, unicards four and five are turned off and a fixed set of valves is
            // set, with GCSplitValve opened. Any other option turns off every valve.
            if (Method.GCSplitOption.Equals(GCSplitOption.Split))
            {
                Valves.TurnOffValves(UnicardTypes.Four);
                Valves.TurnOffValves(UnicardTypes.Five);

                Valves.GCSplitValve = true;
                Valves.Unused6v3 = false;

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

        protected override void OnTimeOut()
        {
            // The 7650 loop valve is closed only if that instrument is communicating. Finish then
            // runs before the base timeout handling.
            if (Instrument.Instrument7650.IsCommunicating)
                Instrument.Instrument7650.Valves.LoopValve = false;

            Finish();
            base.OnTimeOut();
        }

        protected override bool Start()
        {
            var pass = base.Start();

            if (Parameters.Configuration.Is7650F1BakeFlushEnabled && GetIs7650Sample())
            {
                // When the F1 move starts, the loop valve is opened and the base result is
                // returned; otherwise false is returned.
                var moving = GotoF1BakePosition();

                if (moving)
                {
                    Instrument.Instrument7650.Valves.LoopValve = true;
                    return pass;
                }

                return moving;
            }

            return pass;
        }

        protected override void Tick()
        {
            // StartM1BakeOut and StopM1BakeOut repeat this configuration-and-sample check, so all
            // three agree on which path is taken.
            if (Parameters.Configuration.Is7650F1BakeFlushEnabled && GetIs7650Sample())
            {
                if (!SetValvesAndGetSuccess(EightPortValvePositions.An4, TrapValvePositions.M1M2, LoopValvePositions.Inline))
                    return;
            }
            else
            {
                if (!SetValvesAndGetSuccess(EightPortValvePositions.Front, TrapValvePositions.M1M2, LoopValvePositions.Inline))
                    return;
            }

            TurnOffAllFans();

            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetSetpoint(Method.BulkHead1BakeOutTemperature);
            Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetSetpoint(Method.BulkHead2BakeOutTemperature);

            // IsDefaultBakeOut returns true while the bake out is still running. Only after it
            // returns false are the bake out valves closed and the timer stopped.
            if (IsDefaultBakeOut())
                return;

            StopM1BakeOut();

            StopTimer();
        }

        private bool IsDefaultBakeOut()
        {
            Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint(Method.Trap1BakeOutTemperature);

            // In the last minute, trap 2 switches from its bake out setpoint to a setpoint of 30
            // with heater max 127. For example, with a 20 minute duration, the switch happens once
            // elapsed time passes 19 minutes.
            if ((Method.M2BakeOutDuration - Elapsed.TotalMinutes) < 1)
            {
                ControlHeater2(30, 127, 3, 3);
            }
            else
            {
                Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetHeaterMax(255);
                Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetSetpoint(Method.Trap2BakeOutTemperature);    
            }

            if (Elapsed.TotalMinutes < Method.M2BakeOutDuration)
            {
                // The bake out valves are set again on every tick while time remains.
                StartM1BakeOut();
                SetStatusByMinutes("System Bake Out", Elapsed.TotalMinutes, Method.M2BakeOutDuration);
                return true;
            }

            return false;
        }

        private void StartM1BakeOut()
        {
            Valves.M1BakeOut = true;
            Valves.M1DesorbIn = true;
            Valves.M2DesorbIn = true;

            if (!(Parameters.Configuration.Is7650F1BakeFlushEnabled && GetIs7650Sample()))
                Valves.CtsEvacControlValve = true;
        }

        /// <summary>
        /// Mirror of StartM1BakeOut. Finish also calls it, so these valves are closed on timeout
        /// too.
        /// </summary>
        private void StopM1BakeOut()
        {
            Valves.M1BakeOut = false;
            Valves.M1DesorbIn = false;
            Valves.M2DesorbIn = false;

            if (!(Parameters.Configuration.Is7650F1BakeFlushEnabled && GetIs7650Sample()))
                Valves.CtsEvacControlValve = false;
        }
    }
}

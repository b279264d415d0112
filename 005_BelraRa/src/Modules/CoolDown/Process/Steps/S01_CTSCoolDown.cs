/*
 * Drives the CTS cool-down step. Each tick it positions the valves, resends the idle setpoints and
 * switches each trap fan on while that trap is above its cool-down temperature. The bake-out and
 * desorb valves stay open while any fan is on. The step stops its timer once IsAnyFanOn reports no
 * fan on for the configured E7200 type, and Finish then turns every valve and fan off. An
 * exception in a tick is logged, traced and reported as a step error instead of propagating.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Belrador.IMS.Enums;
using Belrador.Logging;
using BelraRa.Infrastructure.Directories;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.CoolDown.Process.Parameters;

namespace BelraRa.Modules.CoolDown.Process.Steps
{
    [ExcludeFromCodeCoverage]
    internal sealed class S01_CTSCoolDown : CoolDownStepBase
    {
        internal S01_CTSCoolDown(Models.Core.Base.CoreBase core, CoolDownParameters parameters) : base(core, parameters, "CTSCoolDown")
        {
        }

        protected override bool Finish()
        {
            // Valves are switched off before the fans, and the base Finish result is returned
            // unchanged.
            Valves.TurnOffAllValves();
            Fans.TurnOffAllFans();

            return base.Finish();
        }

        protected override void Tick()
        {
            try
            {
                // Until the eight-port, trap and loop valves report success, this tick does
                // nothing further and the fans and setpoints are left as they are.
                if (!SetValvesAndGetSuccess(EightPortValvePositions.Position10, TrapValvePositions.M1M2, LoopValvePositions.Inline))
                    return;

                SetIdleTemperatures();
                // CoolTraps runs before the fan check below, so the decision uses the fan states
                // set in this same tick.
                CoolTraps();

                if (Fans.IsAnyFanOn( Configuration.E7200Value ))
                {
                    StartBakeOut();
                    SetStatus("Cooling Traps");
                }
                else
                {
                    // With no fan running, the bake-out valves are closed before the timer is
                    // stopped.
                    StopBakeOut();
                    StopTimer();
                }
            }
            catch (Exception ex)
            {
                // The full exception goes to the log file, and only its message goes to the trace
                // and the step error.
                DebugLog.WriteToLog(Paths.Current.Logs, ex, "");
                Trace.WriteLine(ex.Message);
                SetError(ex.Message);
            }
        }

        #region Helper Methods

        private void CoolTraps()
        {
            // A fan is on only while the reading is strictly above the threshold. For example,
            // idle 40 gives a threshold of 60, so a reading of 75 turns Fan1 on and a reading of
            // exactly 60 turns it off.
            Fans.Fan1 = Instrument.Instrument7200.TemperatureZones.Trap1.Value > GetCoolDownTemp(Parameters.TemperaturesModel.IdleTrap1);
            Fans.Fan2 = Instrument.Instrument7200.TemperatureZones.Trap2.Value > GetCoolDownTemp(Parameters.TemperaturesModel.IdleTrap2);
        }

        private void SetIdleTemperatures()
        {
            // Both trap heaters get a heater maximum of 255 before their setpoints are sent at the
            // end of this method.
            Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetHeaterMax(255);

            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetSetpoint(Parameters.TemperaturesModel.IdleM1BulkHead);
            Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetSetpoint(Parameters.TemperaturesModel.IdleM2BulkHead);

            Instrument.Instrument7200.TemperatureZones.GCTransferLine.Controller.SetSetpoint(Parameters.TemperaturesModel.IdleGCTransferLine);
            Instrument.Instrument7200.TemperatureZones.SampleTransferLine.Controller.SetSetpoint(Parameters.TemperaturesModel.IdleSampleTransferLine);

            Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetSetpoint(Parameters.TemperaturesModel.IdleBackRotary);
            Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetSetpoint(Parameters.TemperaturesModel.IdleFrontRotary);

            Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint(Parameters.TemperaturesModel.IdleTrap1);
            Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetSetpoint(Parameters.TemperaturesModel.IdleTrap2);
        }

        private void StartBakeOut()
        {
            // All three valves are opened together, and StopBakeOut closes the same three.
            Valves.M1BakeOut = true;
            Valves.M1DesorbIn = true;
            Valves.M2DesorbIn = true;
        }

        private void StopBakeOut()
        {
            Valves.M1BakeOut = false;
            Valves.M1DesorbIn = false;
            Valves.M2DesorbIn = false;
        }
        #endregion
    }
}

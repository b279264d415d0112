/*
 * Runs a cool-down step as a repeated tick: each tick sets the M1 valve positions, reapplies idle
 * setpoints to the 7200 temperature zones, and turns on each trap fan whose zone is hotter than a
 * cool-down temperature derived from its idle value. While any fan runs, the bake-out valves stay
 * open with status "Cooling Traps"; once none is needed they close and the timer stops. Finish
 * turns all valves and fans off before the base finish.
 */
using Belrador.IMS.Enums;
using Belrador.Logging;
using BelraRa.Infrastructure.Directories;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.CoolDown.Process.Parameters;
using System;

namespace BelraRa.Modules.CoolDown.Process.Steps
{
    internal sealed class S01_C2CoolDown : CoolDownStepBase
    {
        #region Constructors (1) 

        internal S01_C2CoolDown(CoreBase core, CoolDownParameters parameters)
            : base(core, parameters, "C2CoolDown")
        {
        }

        #endregion Constructors 

        #region Methods (6) 

        // Protected Methods (2) 

        protected override bool Finish()
        {
            // Done before base.Finish so no fan or bake-out valve is left on when the step ends
            // through Finish.
            Valves.TurnOffAllValves();
            Fans.TurnOffAllFans();

            return base.Finish();
        }

        protected override void Tick()
        {
            try
            {
                // On failure the tick returns before temperatures or fans are touched, and the
                // timer is not stopped.
                if (!SetValvesAndGetSuccess(EightPortValvePositions.M1, TrapValvePositions.M1M2,
                    LoopValvePositions.Inline))
                    return;

                // Setpoints are resent on every tick, not just once.
                SetIdleTemperatures();

                // Fans are set before the IsAnyFanOn check so that check sees this tick's
                // decisions.
                CoolTraps();

                // Returning here skips StopTimer, so cooling continues on later ticks.
                if (Fans.IsAnyFanOn(Configuration.E7200Value))
                {
                    StartM1BakeOut();

                    SetStatus("Cooling Traps");

                    return;
                }

                // Reached only when no fan is on.
                StopM1BakeOut();

                StopTimer();
            }
            catch (Exception ex)
            {
                // Any exception is logged to the logs directory, then its message goes to SetError
                // with the true flag.
                DebugLog.WriteToLog(Paths.Current.Logs, ex, "");
                SetError(ex.Message, true);
            }
        }

        // Private Methods (4) 

        private void CoolTraps()
        {
            // A strict greater-than: if Trap1's cool-down temperature came out as 40, a reading of
            // 40.5 turns Fan1 on and exactly 40 turns it off.
            Fans.Fan1 = Instrument.Instrument7200.TemperatureZones.Trap1.Value >
                        GetCoolDownTemp(Parameters.TemperaturesModel.IdleTrap1);
            Fans.Fan2 = Instrument.Instrument7200.TemperatureZones.Trap2.Value >
                        GetCoolDownTemp(Parameters.TemperaturesModel.IdleTrap2);
            Fans.C2TrapFan = Instrument.Instrument7200.TemperatureZones.C2Trap.Value >
                        GetCoolDownTemp(Parameters.TemperaturesModel.IdleC2Trap);
            Fans.C2FFan = Instrument.Instrument7200.TemperatureZones.C2F.Value >
                        GetCoolDownTemp(Parameters.TemperaturesModel.IdleC2F);
            Fans.WaterTrapFan = Instrument.Instrument7200.TemperatureZones.WaterTrap.Value >
                        GetCoolDownTemp(Parameters.TemperaturesModel.IdleWaterTrap);
        }

        private void SetIdleTemperatures()

        {
            // Bulkhead, transfer-line and rotary zones get only the idle value; the trap zones
            // from Trap1 on also get 255 as a second argument.
            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetSetpoint(
                Parameters.TemperaturesModel.IdleM1BulkHead);
            Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetSetpoint(
                Parameters.TemperaturesModel.IdleM2BulkHead);
            Instrument.Instrument7200.TemperatureZones.GCTransferLine.Controller.SetSetpoint(
                Parameters.TemperaturesModel.IdleGCTransferLine);
            Instrument.Instrument7200.TemperatureZones.SampleTransferLine.Controller.SetSetpoint(
                Parameters.TemperaturesModel.IdleSampleTransferLine);
            Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetSetpoint(
                Parameters.TemperaturesModel.IdleBackRotary);
            Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetSetpoint(
                Parameters.TemperaturesModel.IdleFrontRotary);
            Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint(
                Parameters.TemperaturesModel.IdleTrap1, 255);
            Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetSetpoint(
                Parameters.TemperaturesModel.IdleTrap2, 255);
            Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetSetpoint(
                Parameters.TemperaturesModel.IdleC2Trap, 255);
            Instrument.Instrument7200.TemperatureZones.C2F.Controller.SetSetpoint(
                Parameters.TemperaturesModel.IdleC2F, 255);
            Instrument.Instrument7200.TemperatureZones.WaterTrap.Controller.SetSetpoint(
                Parameters.TemperaturesModel.IdleWaterTrap, 255);
            Instrument.Instrument7200.TemperatureZones.C2FBlock.Controller.SetSetpoint(
                 Parameters.TemperaturesModel.IdleC2FBlock, 255);
        }

        private void StartM1BakeOut()
        {
            // StopM1BakeOut closes exactly these five valves, so the two lists must stay matched.
            Valves.M1BakeOut = true;
            Valves.M1DesorbIn = true;
            Valves.M2DesorbIn = true;
            Valves.CtsPumpIsoValve = true;
            Valves.WtToC2F3Way = true;
        }

        private void StopM1BakeOut()
        {
            Valves.M1BakeOut = false;
            Valves.M1DesorbIn = false;
            Valves.M2DesorbIn = false;
            Valves.CtsPumpIsoValve = false;
            Valves.WtToC2F3Way = false;
        }

        #endregion Methods 
    }
}

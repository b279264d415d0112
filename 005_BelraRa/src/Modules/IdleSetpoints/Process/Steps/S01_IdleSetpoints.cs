/*
 * Puts the instrument into its idle state and reports whether an HId input was seen. Start
 * announces step "0" and clears a flow controller. Each Tick then reapplies the whole idle
 * configuration: it stops GC ready, turns off LEDs, valves, fans and cryo, and writes heater
 * maxima and idle setpoints to the 7200 zones and to each 7650 or rotary sampler that is
 * communicating. During the first three seconds of elapsed time the tick also samples the HId
 * analog input. After that it publishes the result as an Is7200Cts event and stops the timer.
 */
#region

using System;
using Belrador.Common.Extensions;
using Belrador.Common.Modules.FlowControl;
using Belrador.Common.Modules.StepStatus.Events;
using Belrador.Instruments.AutoSamplers.E7650.Controllers;
using Belrador.Instruments.AutoSamplers.Rotary.Enums;
using Belrador.Instruments.AutoSamplers.Rotary.Instruments.Base;
using Belrador.Instruments.AutoSamplers.Rotary.Models.E7032D;
using BelraRa.Infrastructure.Events;
using BelraRa.Infrastructure.Extensions;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.IdleSetpoints.Process.Parameters;

#endregion

namespace BelraRa.Modules.IdleSetpoints.Process.Steps
{
    internal sealed class S01_IdleSetpoints : IdleSetpointsStepBase
    {
        /// <summary>
        /// Built once per step object from the configured reservoir volume in millilitres; in this
        /// class it is only cleared, at each Start.
        /// </summary>
        private readonly FlowController _FlowController;
        /// <summary>
        /// Set true when HIdIn reads above 4000 inside the first three seconds; nothing in this
        /// class sets it back to false, including Start.
        /// </summary>
        private bool _HIdEnabled;

        public S01_IdleSetpoints(CoreBase core, IdleParameters parameters)
            : base(core, parameters, "IdleSetpoints")
        {
            _FlowController = new FlowController(EventAggregator, Parameters.Configuration.ReservoirVolumeType.GetTrueVolumeML());
        }

        #region Overrides

        /// <summary>
        /// Runs from the base step's tick-beginning hook and does nothing but send the link-active
        /// signal.
        /// </summary>
        protected override void OnTickBeginning()
        {
            SendLinkActive();
        }

        protected override bool Start()
        {
            // Announces step "0" before any hardware is touched; the null-conditional skips
            // publishing when there is no event aggregator.
            EventAggregator?.GetEvent<StepChangedEvent>().Publish(new StepChangedEventArgs("0"));

            // Cleared ahead of base.Start so each run of the step begins from a cleared flow
            // controller.
            _FlowController.Clear();

            return base.Start();
        }

        /// <summary>
        /// Resends the full idle configuration on every tick rather than once, so the same commands
        /// repeat until the three-second window has passed.
        /// </summary>
        protected override void Tick()
        {
            try
            {
                SetStatus("Idling");

                Instrument.GCReady.StopGC();

                LEDs.Preconcentrating = false;
                LEDs.Pressurizing = false;
                // LEDs, valves and fans are switched off before any heater is set, so outputs left
                // on by an earlier step do not carry into idle.
                Valves.TurnOffAllValves();

                Fans.TurnOffAllFans();

                Valves.ProportionalValveDAC = 0;
                Instrument.Instrument7200.SetHC(0);
                // After heater output zero and cryo off, each zone gets a heater maximum and then
                // its idle setpoint from the temperatures model; the maxima are fixed per zone
                // here, not read from configuration.
                Instrument.Instrument7200.TemperatureZones.TurnOffAllCryo();

                Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetHeaterMax(127);
                Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint(Temperatures.IdleTrap1);
                Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetHeaterMax(127);
                Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetSetpoint(Temperatures.IdleTrap2);
                Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetHeaterMax(255);
                Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetSetpoint(Temperatures.IdleBackRotary);
                Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetHeaterMax(255);
                Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetSetpoint(Temperatures.IdleFrontRotary);
                Instrument.Instrument7200.TemperatureZones.GCTransferLine.Controller.SetHeaterMax(192);
                Instrument.Instrument7200.TemperatureZones.GCTransferLine.Controller.SetSetpoint(Temperatures.IdleGCTransferLine);
                Instrument.Instrument7200.TemperatureZones.SampleTransferLine.Controller.SetHeaterMax(192);
                Instrument.Instrument7200.TemperatureZones.SampleTransferLine.Controller.SetSetpoint(Temperatures.IdleSampleTransferLine);
                Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetHeaterMax(127);
                Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetSetpoint(Temperatures.IdleM1BulkHead);
                Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetHeaterMax(127);
                Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetSetpoint(Temperatures.IdleM2BulkHead);
                // The C2 trap, C2F, water trap and C2F block zones are written only for 7200
                // configurations that this check accepts; on others those zones are left as they
                // were.
                if (Parameters.Configuration.E7200Value.Is7200CtsC2orC117())
                {
                    Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetHeaterMax(200);
                    Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetSetpoint(Temperatures.IdleC2Trap);
                    Instrument.Instrument7200.TemperatureZones.C2F.Controller.SetHeaterMax(255);
                    Instrument.Instrument7200.TemperatureZones.C2F.Controller.SetSetpoint(Temperatures.IdleC2F);
                    Instrument.Instrument7200.TemperatureZones.WaterTrap.Controller.SetHeaterMax(255);
                    Instrument.Instrument7200.TemperatureZones.WaterTrap.Controller.SetSetpoint(Temperatures.IdleWaterTrap);
                    Instrument.Instrument7200.TemperatureZones.C2FBlock.Controller.SetHeaterMax(255);
                    Instrument.Instrument7200.TemperatureZones.C2FBlock.Controller.SetSetpoint(Temperatures.IdleC2FBlock);
                }

                // This block runs only while the 7650 communicates; otherwise its valves, run
                // currents and zones keep their last values and its GC ready is not stopped here.
                if (Instrument.Communication.Is7650Communicating)
                {
                    Instrument.Instrument7650.Valves.TurnOffAllValves();
                    Instrument.Instrument7650.RobotCommands.SetXAxisRunCurrent(Configuration.RunCurrentX);
                    Instrument.Instrument7650.RobotCommands.SetYAxisRunCurrent(Configuration.RunCurrentY);
                    Instrument.Instrument7650.TemperatureZones.Gripper.Controller.SetHeaterMax(255);
                    Instrument.Instrument7650.TemperatureZones.Gripper.Controller.SetSetpoint(Temperatures.IdleGripper);
                    Instrument.Instrument7650.TemperatureZones.TransferLine.Controller.SetHeaterMax(255);
                    Instrument.Instrument7650.TemperatureZones.TransferLine.Controller.SetSetpoint(Temperatures.IdleTransferLine);
                    Instrument.Instrument7650.TemperatureZones.Oven.Controller.SetHeaterMax(127);
                    Instrument.Instrument7650.TemperatureZones.Oven.Controller.SetSetpoint(Temperatures.IdleOven);
                    Instrument.Instrument7650.TemperatureZones.TransferLineTo7200.Controller.SetHeaterMax(255);
                    Instrument.Instrument7650.TemperatureZones.TransferLineTo7200.Controller.SetSetpoint(Temperatures.IdleTransferLineTo7200);
                    Instrument.Instrument7650.TemperatureZones.Loop.Controller.SetHeaterMax(127);
                    Instrument.Instrument7650.TemperatureZones.Loop.Controller.SetSetpoint(Temperatures.IdleLoopBlock);
                    Instrument.Instrument7650.TemperatureZones.Junction.Controller.SetHeaterMax(127);
                    Instrument.Instrument7650.TemperatureZones.Junction.Controller.SetSetpoint(Temperatures.IdleLineToJunction);
                    Instrument.Instrument7650.GCReady.StopGC();
                }

                // Towers are addressed by index 1 to 3, each with its own IdleTowerN setpoints;
                // the sample heater is switched off rather than given a setpoint.
                if (Instrument.RotaryAutoSamplers[1].IsCommunicating)
                {
                    var tempZones = Instrument.RotaryAutoSamplers[1].TemperatureZones;
                    tempZones.RotaryValve.Controller.SetHeaterMax(180);
                    tempZones.RotaryValve.Controller.SetSetpoint(Temperatures.IdleTower1Rotary);
                    tempZones.TransferLine.Controller.SetHeaterMax(180);
                    tempZones.TransferLine.Controller.SetSetpoint(Temperatures.IdleTower1TransferLine);
                    tempZones.Sample.Controller.TurnOffHeater();
                }

                if (Instrument.RotaryAutoSamplers[2].IsCommunicating)
                {
                    var tempZones = Instrument.RotaryAutoSamplers[2].TemperatureZones;
                    tempZones.RotaryValve.Controller.SetHeaterMax(180);
                    tempZones.RotaryValve.Controller.SetSetpoint(Temperatures.IdleTower2Rotary);
                    tempZones.TransferLine.Controller.SetHeaterMax(180);
                    tempZones.TransferLine.Controller.SetSetpoint(Temperatures.IdleTower2TransferLine);
                    tempZones.Sample.Controller.TurnOffHeater();
                }

                if (Instrument.RotaryAutoSamplers[3].IsCommunicating)
                {
                    var tempZones = Instrument.RotaryAutoSamplers[3].TemperatureZones;
                    tempZones.RotaryValve.Controller.SetHeaterMax(180);
                    tempZones.RotaryValve.Controller.SetSetpoint(Temperatures.IdleTower3Rotary);
                    tempZones.TransferLine.Controller.SetHeaterMax(180);
                    tempZones.TransferLine.Controller.SetSetpoint(Temperatures.IdleTower3TransferLine);
                    tempZones.Sample.Controller.TurnOffHeater();
                }

                // Has7032 is tested first so the 7032 instance is read only when one is fitted;
                // this sampler and the 7032D both reuse the tower 1 setpoints.
                if (Instrument.RotaryAutoSamplers.Has7032 && Instrument.RotaryAutoSamplers.Instrument7032.IsCommunicating)
                {
                    var tempZones = Instrument.RotaryAutoSamplers.Instrument7032.TemperatureZones;
                    tempZones.RotaryValve.Controller.SetHeaterMax(180);
                    tempZones.RotaryValve.Controller.SetSetpoint(Temperatures.IdleTower1Rotary);
                    tempZones.TransferLine.Controller.SetHeaterMax(180);
                    tempZones.TransferLine.Controller.SetSetpoint(Temperatures.IdleTower1TransferLine);
                    tempZones.Sample.Controller.TurnOffHeater();
                }

                if (Instrument.RotaryAutoSamplers.Has7032D && Instrument.RotaryAutoSamplers.Instrument7032D.IsCommunicating)
                {
                    var tempZones = Instrument.RotaryAutoSamplers.Instrument7032D.TemperatureZones;
                    tempZones.RotaryValve.Controller.SetHeaterMax(180);
                    tempZones.RotaryValve.Controller.SetSetpoint(Temperatures.IdleTower1Rotary);
                    tempZones.TransferLine.Controller.SetHeaterMax(180);
                    tempZones.TransferLine.Controller.SetSetpoint(Temperatures.IdleTower1TransferLine);
                    tempZones.Sample.Controller.TurnOffHeater();
                    // The 7032D is also sent to stream position 15.
                    Instrument.RotaryAutoSamplers.Instrument7032D.SetStreamPositionAndGetSuccess((E7032Positions)15, true);
                }

                // HIdOut is set high on every tick, before the HIdIn reading below is taken.
                Instrument.Instrument7200.Valves.HIdOut = true;

                // Example: at 1.2 s elapsed a reading of 4100 sets the flag and the tick returns
                // early. At 3.0 s or later the window is over and the flag is published, whether
                // true or false. A reading of exactly 4000 does not set it.
                if (Elapsed.TotalSeconds < 3)
                {
                    if (Instrument.Instrument7200.AnalogIns.HIdIn.Value > 4000) _HIdEnabled = true;
                    return;
                }

                // Publishing and stopping the timer happen only once the window closes, so
                // listeners get the result after at least three seconds of ticks.
                PublishIs7200CtsEvent();
                StopTimer();
            }
            catch (Exception ex)
            {
                // An exception from any hardware call lands here and is reported with its message;
                // the rest of that tick's commands are skipped and nothing is rethrown.
                SetError(ex.Message, true);
            }
        }

        /// <summary>
        /// Publishes Is7200CtsChangedEvent with the latched HId flag as its value; nothing is sent
        /// when there is no event aggregator.
        /// </summary>
        private void PublishIs7200CtsEvent()
        {
            if (_HIdEnabled)
                EventAggregator?.GetEvent<Is7200CtsChangedEvent>().Publish(new Is7200CtsChangedEventArgs(true));
            else
                EventAggregator?.GetEvent<Is7200CtsChangedEvent>().Publish(new Is7200CtsChangedEventArgs(false));
        }

        #endregion
    }
}

/*
 * Brings the instrument to its idle temperatures one zone at a time. Each tick first forces
 * outputs to idle: GC stopped, LEDs and valves off, proportional valve and HC at zero, cryo off.
 * It then walks the zones in a fixed order: 7200 zones, C2 zones when the configuration passes
 * Is7200CtsC2orC117, 7650 zones, then each communicating rotary autosampler. The first zone
 * reading below its idle setpoint gets its heater cap and setpoint and ends the tick, so later
 * zones wait their turn. Once every checked zone is at or above setpoint, the HId input is
 * sampled, the result is published and the timer stops.
 */
using BelraRa.Infrastructure.Extensions;
using BelraRa.Infrastructure.Models;
using BelraRa.Infrastructure.Events;
using BelraRa.Modules.IdleSetpoints.Process.Parameters;
using Belrador.Common.Extensions;
using Belrador.Common.Modules.FlowControl;
using Belrador.Common.Modules.StepStatus.Events;
using Instrument = BelraRa.Models.Instruments.Instruments;
using Fans = BelraRa.Models.Instruments.Instrument7200.Fans;
using BelraRa.Models.Core.Base;
using Belrador.Instruments.AutoSamplers.E7650.RotaryControllers;

namespace BelraRa.Modules.IdleSetpoints.Process.Steps
{
    internal sealed class S02_IdleSetpointsSequential : IdleSetpointsStepBase
    {
        private readonly FlowController _FlowController;

        public S02_IdleSetpointsSequential(CoreBase core, IdleParameters parameters) : base(core, parameters, "IdleSetpoints")
        {
            // The volume comes from the configured reservoir type through GetTrueVolumeML, so
            // Parameters.Configuration must already be set when the base constructor returns, or
            // this line throws.
            _FlowController = new FlowController(EventAggregator, Parameters.Configuration.ReservoirVolumeType.GetTrueVolumeML());
        }

        /// <summary>
        /// Runs from the base class's tick-beginning hook rather than from Tick, so link activity
        /// is signalled whichever zone Tick is handling or returns on.
        /// </summary>
        protected override void OnTickBeginning() => SendLinkActive();

        protected override bool Start()
        {
            // Step "0" is published and the flow controller is cleared before base.Start runs, so
            // both happen whatever the base start returns.
            EventAggregator?.GetEvent<StepChangedEvent>().Publish(new StepChangedEventArgs("0"));
            _FlowController.Clear();
            return base.Start();
        }

        /// <summary>
        /// Latched by Tick when HIdIn reads above 4000 while Elapsed is under 3 s; this class only
        /// ever sets it to true, and it is read once when the result is published.
        /// </summary>
        private bool _HIdEnabled = false;

        protected override void Tick()
        {
            try
            {
                // The status and all idle outputs down to the cryo shutdown are reapplied on every
                // tick, before any early return, so any of these outputs changed between ticks is
                // reset on the next tick.
                SetStatus("Idling");

                Instrument.GCReady.StopGC();

                LEDs.Preconcentrating = false;
                LEDs.Pressurizing = false;

                Valves.TurnOffAllValves();
                Valves.ProportionalValveDAC = 0;

                Instrument.Instrument7200.SetHC(0);

                Instrument.Instrument7200.TemperatureZones.TurnOffAllCryo();

                // Zone checks use strict less-than, so a zone exactly at its setpoint counts as
                // reached. Example: Trap1 reads 80 with IdleTrap1 at 100, so Fan1 goes off, the
                // heater cap becomes 127, the setpoint becomes 100 and the tick ends. Trap2 is not
                // looked at until Trap1 reads 100 or more.
                if (Instrument.Instrument7200.TemperatureZones.Trap1.Value < Temperatures.IdleTrap1)
                {
                    // The fan is switched off only on ticks where this trap is still below
                    // setpoint; once the trap is reached, this code no longer touches the fan.
                    Fans.Fan1 = false;
                    // Each zone has its own heater cap (127, 255, 192, 200 or 180 in this method),
                    // and both cap and setpoint are sent again on every tick the zone stays below
                    // target.
                    Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetHeaterMax(127);
                    Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint(Temperatures.IdleTrap1);
                    return;
                }

                if (Instrument.Instrument7200.TemperatureZones.Trap2.Value < Temperatures.IdleTrap2)
                {
                    Fans.Fan2 = false;
                    Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetHeaterMax(127);
                    Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetSetpoint(Temperatures.IdleTrap2);
                    return;
                }

                // The rotary and transfer-line zones have no fan here; only their heater cap and
                // setpoint are sent.
                if (Instrument.Instrument7200.TemperatureZones.BackRotary.Value < Temperatures.IdleBackRotary)
                {
                    Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetHeaterMax(255);
                    Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetSetpoint(Temperatures.IdleBackRotary);
                    return;
                }

                if (Instrument.Instrument7200.TemperatureZones.FrontRotary.Value < Temperatures.IdleFrontRotary)
                {
                    Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetHeaterMax(255);
                    Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetSetpoint(Temperatures.IdleFrontRotary);
                    return;
                }

                if (Instrument.Instrument7200.TemperatureZones.GCTransferLine.Value < Temperatures.IdleGCTransferLine)
                {
                    Instrument.Instrument7200.TemperatureZones.GCTransferLine.Controller.SetHeaterMax(192);
                    Instrument.Instrument7200.TemperatureZones.GCTransferLine.Controller.SetSetpoint(Temperatures.IdleGCTransferLine);
                    return;
                }

                if (Instrument.Instrument7200.TemperatureZones.SampleTransferLine.Value < Temperatures.IdleSampleTransferLine)
                {
                    Instrument.Instrument7200.TemperatureZones.SampleTransferLine.Controller.SetHeaterMax(192);
                    Instrument.Instrument7200.TemperatureZones.SampleTransferLine.Controller.SetSetpoint(Temperatures.IdleSampleTransferLine);
                    return;
                }

                if (Instrument.Instrument7200.TemperatureZones.M1BulkHead.Value < Temperatures.IdleM1BulkHead)
                {
                    Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetHeaterMax(127);
                    Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetSetpoint(Temperatures.IdleM1BulkHead);
                    return;
                }

                if (Instrument.Instrument7200.TemperatureZones.M2BulkHead.Value < Temperatures.IdleM2BulkHead)
                {
                    Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetHeaterMax(127);
                    Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetSetpoint(Temperatures.IdleM2BulkHead);
                    return;
                }

                // The four C2 zones are checked only when the configured 7200 value passes
                // Is7200CtsC2orC117; of these, the three trap-type zones also turn their fan off
                // while heating, while C2FBlock does not.
                if (Parameters.Configuration.E7200Value.Is7200CtsC2orC117())
                {
                    if (Instrument.Instrument7200.TemperatureZones.C2Trap.Value < Temperatures.IdleC2Trap)
                    {
                        Fans.C2TrapFan = false;
                        Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetHeaterMax(200);
                        Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetSetpoint(Temperatures.IdleC2Trap);
                        return;
                    }

                    if (Instrument.Instrument7200.TemperatureZones.C2F.Value < Temperatures.IdleC2F)
                    {
                        Fans.C2FFan = false;
                        Instrument.Instrument7200.TemperatureZones.C2F.Controller.SetHeaterMax(255);
                        Instrument.Instrument7200.TemperatureZones.C2F.Controller.SetSetpoint(Temperatures.IdleC2F);
                        return;
                    }

                    if (Instrument.Instrument7200.TemperatureZones.WaterTrap.Value < Temperatures.IdleWaterTrap)
                    {
                        Fans.WaterTrapFan = false;
                        Instrument.Instrument7200.TemperatureZones.WaterTrap.Controller.SetHeaterMax(255);
                        Instrument.Instrument7200.TemperatureZones.WaterTrap.Controller.SetSetpoint(Temperatures.IdleWaterTrap);
                        return;
                    }

                    if (Instrument.Instrument7200.TemperatureZones.C2FBlock.Value < Temperatures.IdleC2FBlock)
                    {
                        Instrument.Instrument7200.TemperatureZones.C2FBlock.Controller.SetHeaterMax(255);
                        Instrument.Instrument7200.TemperatureZones.C2FBlock.Controller.SetSetpoint(Temperatures.IdleC2FBlock);
                        return;
                    }
                }


                // Reached only after every 7200 zone is at setpoint. While the 7650 communicates,
                // its valves are turned off and both robot run currents are set from Configuration
                // on every such tick, before its own zones are checked.
                if (Instrument.Communication.Is7650Communicating)
                {
                    Instrument.Instrument7650.Valves.TurnOffAllValves();
                    Instrument.Instrument7650.RobotCommands.SetXAxisRunCurrent(Configuration.RunCurrentX);
                    Instrument.Instrument7650.RobotCommands.SetYAxisRunCurrent(Configuration.RunCurrentY);

                    if (Instrument.Instrument7650.TemperatureZones.Gripper.Value < Temperatures.IdleGripper)
                    {
                        Instrument.Instrument7650.TemperatureZones.Gripper.Controller.SetHeaterMax(255);
                        Instrument.Instrument7650.TemperatureZones.Gripper.Controller.SetSetpoint(Temperatures.IdleGripper);
                        return;
                    }

                    if (Instrument.Instrument7650.TemperatureZones.TransferLine.Value < Temperatures.IdleTransferLine)
                    {
                        Instrument.Instrument7650.TemperatureZones.TransferLine.Controller.SetHeaterMax(255);
                        Instrument.Instrument7650.TemperatureZones.TransferLine.Controller.SetSetpoint(Temperatures.IdleTransferLine);
                        return;
                    }

                    if (Instrument.Instrument7650.TemperatureZones.Oven.Value < Temperatures.IdleOven)
                    {
                        Instrument.Instrument7650.TemperatureZones.Oven.Controller.SetHeaterMax(127);
                        Instrument.Instrument7650.TemperatureZones.Oven.Controller.SetSetpoint(Temperatures.IdleOven);
                        return;
                    }

                    if (Instrument.Instrument7650.TemperatureZones.TransferLineTo7200.Value < Temperatures.IdleTransferLineTo7200)
                    {
                        Instrument.Instrument7650.TemperatureZones.TransferLineTo7200.Controller.SetHeaterMax(255);
                        Instrument.Instrument7650.TemperatureZones.TransferLineTo7200.Controller.SetSetpoint(Temperatures.IdleTransferLineTo7200);
                        return;
                    }

                    if (Instrument.Instrument7650.TemperatureZones.Loop.Value < Temperatures.IdleLoopBlock)
                    {
                        Instrument.Instrument7650.TemperatureZones.Loop.Controller.SetHeaterMax(127);
                        Instrument.Instrument7650.TemperatureZones.Loop.Controller.SetSetpoint(Temperatures.IdleLoopBlock);
                        return;
                    }

                    if (Instrument.Instrument7650.TemperatureZones.Junction.Value < Temperatures.IdleLineToJunction)
                    {
                        Instrument.Instrument7650.TemperatureZones.Junction.Controller.SetHeaterMax(127);
                        Instrument.Instrument7650.TemperatureZones.Junction.Controller.SetSetpoint(Temperatures.IdleLineToJunction);
                        return;
                    }

                    // The 7650 GC is stopped only once all six 7650 zones are at setpoint; a tick
                    // that returns above leaves it running as it was.
                    Instrument.Instrument7650.GCReady.StopGC();
                }

                // Rotary autosamplers 1 to 3 are handled alike: the rotary valve first, then the
                // transfer line, each against its own tower setpoints, and any index that is not
                // communicating is skipped.
                if (Instrument.RotaryAutoSamplers[1].IsCommunicating)
                {
                    var temps = Instrument.RotaryAutoSamplers[1].TemperatureZones;

                    if (temps.RotaryValve.Value < Temperatures.IdleTower1Rotary)
                    {
                        temps.RotaryValve.Controller.SetHeaterMax(180);
                        temps.RotaryValve.Controller.SetSetpoint(Temperatures.IdleTower1Rotary);
                        return;
                    }

                    if (temps.TransferLine.Value < Temperatures.IdleTower1TransferLine)
                    {
                        temps.TransferLine.Controller.SetHeaterMax(180);
                        temps.TransferLine.Controller.SetSetpoint(Temperatures.IdleTower1TransferLine);
                        return;
                    }

                    // The sample zone is never heated here; its heater is switched off only once
                    // the other two zones of this autosampler are reached.
                    temps.Sample.Controller.TurnOffHeater();
                }

                if (Instrument.RotaryAutoSamplers[2].IsCommunicating)
                {
                    var temps = Instrument.RotaryAutoSamplers[2].TemperatureZones;

                    if (temps.RotaryValve.Value < Temperatures.IdleTower2Rotary)
                    {
                        temps.RotaryValve.Controller.SetHeaterMax(180);
                        temps.RotaryValve.Controller.SetSetpoint(Temperatures.IdleTower2Rotary);
                        return;
                    }

                    if (temps.TransferLine.Value < Temperatures.IdleTower2TransferLine)
                    {
                        temps.TransferLine.Controller.SetHeaterMax(180);
                        temps.TransferLine.Controller.SetSetpoint(Temperatures.IdleTower2TransferLine);
                        return;
                    }

                    temps.Sample.Controller.TurnOffHeater();
                }

                if (Instrument.RotaryAutoSamplers[3].IsCommunicating)
                {
                    var temps = Instrument.RotaryAutoSamplers[3].TemperatureZones;

                    if (temps.RotaryValve.Value < Temperatures.IdleTower3Rotary)
                    {
                        temps.RotaryValve.Controller.SetHeaterMax(180);
                        temps.RotaryValve.Controller.SetSetpoint(Temperatures.IdleTower3Rotary);
                        return;
                    }

                    if (temps.TransferLine.Value < Temperatures.IdleTower3TransferLine)
                    {
                        temps.TransferLine.Controller.SetHeaterMax(180);
                        temps.TransferLine.Controller.SetSetpoint(Temperatures.IdleTower3TransferLine);
                        return;
                    }

                    temps.Sample.Controller.TurnOffHeater();
                }

                // The 7032 uses the Tower1 setpoints, like autosampler 1; Has7032 is tested first,
                // so Instrument7032 is not read when it is absent.
                if (Instrument.RotaryAutoSamplers.Has7032 && Instrument.RotaryAutoSamplers.Instrument7032.IsCommunicating)
                {
                    var temps = Instrument.RotaryAutoSamplers.Instrument7032.TemperatureZones;

                    if (temps.RotaryValve.Value < Temperatures.IdleTower1Rotary)
                    {
                        temps.RotaryValve.Controller.SetHeaterMax(180);
                        temps.RotaryValve.Controller.SetSetpoint(Temperatures.IdleTower1Rotary);
                        return;
                    }

                    if (temps.TransferLine.Value < Temperatures.IdleTower1TransferLine)
                    {
                        temps.TransferLine.Controller.SetHeaterMax(180);
                        temps.TransferLine.Controller.SetSetpoint(Temperatures.IdleTower1TransferLine);
                        return;
                    }

                    temps.Sample.Controller.TurnOffHeater();
                }

                // The 7032D also uses the Tower1 setpoints.
                if (Instrument.RotaryAutoSamplers.Has7032D && Instrument.RotaryAutoSamplers.Instrument7032D.IsCommunicating)
                {
                    var temps = (Instrument.RotaryAutoSamplers.Instrument7032D).TemperatureZones;

                    if (temps.RotaryValve.Value < Temperatures.IdleTower1Rotary)
                    {
                        temps.RotaryValve.Controller.SetHeaterMax(180);
                        temps.RotaryValve.Controller.SetSetpoint(Temperatures.IdleTower1Rotary);
                        return;
                    }

                    if (temps.TransferLine.Value < Temperatures.IdleTower1TransferLine)
                    {
                        temps.TransferLine.Controller.SetHeaterMax(180);
                        temps.TransferLine.Controller.SetSetpoint(Temperatures.IdleTower1TransferLine);
                        return;
                    }

                    temps.Sample.Controller.TurnOffHeater();
                    // Sent on every tick that gets this far, including each tick of the HId
                    // sampling window below.
                    Instrument.RotaryAutoSamplers.Instrument7032D.SetStreamPositionAndGetSuccess(Belrador.Instruments.AutoSamplers.Rotary.Enums.E7032Positions.Position15, true);

                }

                // Reached only when every checked zone is at setpoint; from here on the HId output
                // is driven on each tick until the timer stops.
                Instrument.Instrument7200.Valves.HIdOut = true;

                // Ticks where Elapsed is under 3 s sample HIdIn; the first tick at or past 3 s
                // publishes and stops. Example: with zones already at setpoint and ticks at 0.5,
                // 1.5, 2.5 and 3.5 s, the first three sample and the fourth publishes. If Elapsed
                // is already 3 s or more when this point is first reached, nothing is sampled and
                // false is published unless the flag is already set.
                if (Elapsed.TotalSeconds < 3)
                {
                    // One reading above 4000 within the window is enough; later lower readings do
                    // not clear the flag.
                    if (Instrument.Instrument7200.AnalogIns.HIdIn.Value > 4000)
                        _HIdEnabled = true;
                }
                else
                {
                    // The event goes out when the window closes, not when HIdIn first crosses
                    // 4000, and before the timer is stopped.
                    PublishIs7200CtsEvent();
                    StopTimer();
                }
            }
            catch (System.Exception ex)
            {
                // Any exception from the hardware calls ends the tick and goes to SetError with
                // its message and true; outputs already set earlier in this tick stay as they are.
                SetError(ex.Message, true);
            }

        }

        /// <summary>
        /// Publishes the latched flag as an Is7200CtsChangedEvent; with no event aggregator,
        /// nothing is published.
        /// </summary>
        private void PublishIs7200CtsEvent()
        {
            if (_HIdEnabled)
                EventAggregator?.GetEvent<Is7200CtsChangedEvent>().Publish(new Is7200CtsChangedEventArgs(true));
            else
                EventAggregator?.GetEvent<Is7200CtsChangedEvent>().Publish(new Is7200CtsChangedEventArgs(false));
        }


    }

}

/*
 * Runs the idle wait before the next run as a timed step. Each Tick advances the RTEvacController,
 * holds the valves in an idle layout, sets the idle zone setpoints and drives the trap and column
 * fans. It then reports the first bulkhead, rotary or GC transfer-line zone whose IsHeating(-10)
 * check is true. When none is, it counts down to the current item's sample end time and stops the
 * timer once less than two minutes remain, or at once if that item's real-time data is finished.
 * Start publishes a StepChangedEvent before the base start.
 */
using BelraRa.Infrastructure.Directories;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Models.Steps.Base;
using BelraRa.Modules.C2.RTMode;
using BelraRa.Modules.Configuration.Models;
using BelraRa.Modules.Temperatures.Models;
using Belrador.Common.Modules.Process;
using Belrador.Common.Modules.Sequence.Models;
using Belrador.Common.Modules.StepStatus.Events;
using Belrador.IMS.Enums;
using BelraRa.Models.Core;
using BelraRa.Models.Core.Base;
using BelraRa.Properties;
using Prism.Events;
using System;

namespace BelraRa.Modules.Sequence.Process.Steps {

    internal class RealTimeWait : StepBase {

        private readonly RTEvacController _RTEvacController;
        private readonly ITemperaturesModel _Temperatures;
        private readonly IConfigurationModel _Configuration;

        /// <summary>
        /// Once set, this flag stays true for the life of the step, because no shown code clears
        /// it.
        /// </summary>
        private bool _StartRun = false;
        /// <summary>
        /// This is the two-minute margin: the wait ends when the time left to the sample end drops
        /// below it.
        /// </summary>
        private TimeSpan _Buffer = new TimeSpan(0, 2, 0);

        internal RealTimeWait(CoreBase core, IProcessStatusPublisher processStatusPublisher, RTEvacController rtEvacController, 
                              IConfigurationModel configuration, ITemperaturesModel temperatures) :
            base(core, processStatusPublisher, "0") {
            UniqueId = "0";
            Description = "Wait";
            // With the timeout off, the step ends only when Tick calls StopTimer.
            IsTimeOutEnabled = false;
            _Configuration = configuration;
            _Temperatures = temperatures;
            _RTEvacController = rtEvacController;
            // Hands this step's valves to the evacuation controller before its first Run call in
            // Tick.
            _RTEvacController.SetValves(Valves);
        }

        /// <summary>
        /// Sets the Trap1 setpoint and picks fan and heater action from where the reading sits
        /// against a band of setpoint minus min_offset to setpoint plus max_offset. As Tick calls
        /// it, with setpoint 100 the band is 97 to 99. A reading of 98 turns the fan off. A reading
        /// of 101 is 2 above the band, so the heater max goes to 0 and the fan turns on. A reading
        /// of 95 turns the fan off and gives the heater max 10.
        /// </summary>
        protected void ControlHeater1(double setpoint, byte heatermax, int min_offset, int max_offset) {
            Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint(setpoint);

            double low = setpoint - min_offset;
            double high = setpoint + max_offset;

            if (Instrument.Instrument7200.TemperatureZones.Trap1.Value >= low && Instrument.Instrument7200.TemperatureZones.Trap1.Value <= high) {
                Fans.Fan1 = false;
            }
            else if (high < Instrument.Instrument7200.TemperatureZones.Trap1.Value) {
                Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetHeaterMax(0);
                Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint(setpoint);
                double difference = Instrument.Instrument7200.TemperatureZones.Trap1.Value - high;
                // Here a reading exactly 1 above the band already turns the fan on, while the
                // other three zones need more than 1.
                if (difference >= 1)
                    Fans.Fan1 = true;
                else
                    Fans.Fan1 = false;
            }
            else if (low > Instrument.Instrument7200.TemperatureZones.Trap1.Value) {
                Fans.Fan1 = false;
                Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetHeaterMax(heatermax);
                Instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint(setpoint);
            }
            else {
                System.Diagnostics.Debug.WriteLine("Unhandled");
            }
        }

        /// <summary>
        /// Uses the same band and heater logic as ControlHeater1, but for Trap2 and Fan2.
        /// </summary>
        protected void ControlHeater2(double setpoint, byte heatermax, int min_offset, int max_offset) {
            Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetSetpoint(setpoint);

            double low = setpoint - min_offset;
            double high = setpoint + max_offset;

            if (Instrument.Instrument7200.TemperatureZones.Trap2.Value >= low && Instrument.Instrument7200.TemperatureZones.Trap2.Value <= high) {
                Fans.Fan2 = false;
            }
            else if (high < Instrument.Instrument7200.TemperatureZones.Trap2.Value) {
                Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetHeaterMax(0);
                Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetSetpoint(setpoint);
                double difference = Instrument.Instrument7200.TemperatureZones.Trap2.Value - high;
                if (difference > 1)
                    Fans.Fan2 = true;
                else
                    Fans.Fan2 = false;
            }
            else if (low > Instrument.Instrument7200.TemperatureZones.Trap2.Value) {
                Fans.Fan2 = false;
                Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetHeaterMax(heatermax);
                Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetSetpoint(setpoint);
            }
            else {
                System.Diagnostics.Debug.WriteLine("Unhandled");
            }
        }
        
        /// <summary>
        /// Uses the same band logic for the C2 trap zone and its fan.
        /// </summary>
        protected void ControlC2Trap(double setpoint, byte heatermax, int min_offset, int max_offset) {
            Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetSetpoint(setpoint);

            double low = setpoint - min_offset;
            double high = setpoint + max_offset;

            if (Instrument.Instrument7200.TemperatureZones.C2Trap.Value >= low && Instrument.Instrument7200.TemperatureZones.C2Trap.Value <= high) {
                Fans.C2TrapFan = false;
            }
            else if (high < Instrument.Instrument7200.TemperatureZones.C2Trap.Value) {
                Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetHeaterMax(0);
                Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetSetpoint(setpoint);
                double difference = Instrument.Instrument7200.TemperatureZones.C2Trap.Value - high;
                if (difference > 1)
                    Fans.C2TrapFan = true;
                else
                    Fans.C2TrapFan = false;
            }
            else if (low > Instrument.Instrument7200.TemperatureZones.C2Trap.Value) {
                Fans.C2TrapFan = false;
                Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetHeaterMax(heatermax);
                Instrument.Instrument7200.TemperatureZones.C2Trap.Controller.SetSetpoint(setpoint);
            }
            else {
                System.Diagnostics.Debug.WriteLine("Unhandled");
            }
        }

        /// <summary>
        /// Uses the same band logic for the C2F zone and the C2F fan.
        /// </summary>
        protected void ControlC2Column(double setpoint, byte heatermax, int min_offset, int max_offset) {
            Instrument.Instrument7200.TemperatureZones.C2F.Controller.SetSetpoint(setpoint);

            double low = setpoint - min_offset;
            double high = setpoint + max_offset;

            if (Instrument.Instrument7200.TemperatureZones.C2F.Value >= low && Instrument.Instrument7200.TemperatureZones.C2F.Value <= high) {
                Fans.C2FFan = false;
            }
            else if (high < Instrument.Instrument7200.TemperatureZones.C2F.Value) {
                Instrument.Instrument7200.TemperatureZones.C2F.Controller.SetHeaterMax(0);
                Instrument.Instrument7200.TemperatureZones.C2F.Controller.SetSetpoint(setpoint);
                double difference = Instrument.Instrument7200.TemperatureZones.C2F.Value - high;
                if (difference > 1)
                    Fans.C2FFan = true;
                else
                    Fans.C2FFan = false;
            }
            else if (low > Instrument.Instrument7200.TemperatureZones.C2F.Value) {
                Fans.C2FFan = false;
                Instrument.Instrument7200.TemperatureZones.C2F.Controller.SetHeaterMax(heatermax);
                Instrument.Instrument7200.TemperatureZones.C2F.Controller.SetSetpoint(setpoint);
            }
            else {
                System.Diagnostics.Debug.WriteLine("Unhandled");
            }
        }

        /// <summary>
        /// Rewrites the idle setpoints from the temperatures model on every tick, so changes to
        /// those values take effect while the wait runs.
        /// </summary>
        private void Set7200ZoneSetpoints() {
            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetHeaterMax(0xFF);
            Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.SetSetpoint(_Temperatures.IdleM1BulkHead);

            Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetHeaterMax(0xFF);
            Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.SetSetpoint(_Temperatures.IdleBackRotary);

            Instrument.Instrument7200.TemperatureZones.GCTransferLine.Controller.SetHeaterMax(0xFF);
            Instrument.Instrument7200.TemperatureZones.GCTransferLine.Controller.SetSetpoint(_Temperatures.IdleGCTransferLine);

            Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetHeaterMax(0xFF);
            Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetSetpoint(_Temperatures.IdleM2BulkHead);

            Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetHeaterMax(0xFF);
            Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.SetSetpoint(_Temperatures.IdleFrontRotary);

            Instrument.Instrument7200.TemperatureZones.SampleTransferLine.Controller.SetHeaterMax(0xC0);
            Instrument.Instrument7200.TemperatureZones.SampleTransferLine.Controller.SetSetpoint(_Temperatures.IdleTransferLine);
        }
        
        /// <summary>
        /// The step-changed event goes out first, and the base start then runs whether or not an
        /// aggregator exists.
        /// </summary>
        protected override bool Start() {
            RaiseStepChangedEvent();
            return base.Start();
        }

        private void RaiseStepChangedEvent() {
            IEventAggregator aggregator = EventAggregator;
            if (aggregator == null)
                return;

            aggregator.GetEvent<StepChangedEvent>().Publish(new StepChangedEventArgs(GroupId));
        }

        /// <summary>
        /// True when the stream select valve already sits at the 2.5 position, so Tick keeps it
        /// there instead of sending it home.
        /// </summary>
        protected bool IsStreamSelectKeptAt2dot5 {
            get => Instrument.Instrument7200.RotaryValveController.StreamSelectValvePosition == EightPortValvePositions.TwoDotFive;
        }

        protected override void Tick() {

            // The evacuation controller advances before anything else, even on ticks that return
            // early at the valve step.
            _RTEvacController.Run();

            if (IsStreamSelectKeptAt2dot5) {
                // If the valve move does not report success, the rest of this tick is skipped and
                // the step tries again on a later tick.
                if (!SetValvesAndGetSuccess(
                   EightPortValvePositions.TwoDotFive, TrapValvePositions.M1M2, LoopValvePositions.Inline))
                    return;
            }
            else {
                if (!SetValvesAndGetSuccess(
                   EightPortValvePositions.Home, TrapValvePositions.M1M2, LoopValvePositions.Inline))
                    return;
            }

            Set7200ZoneSetpoints();

            // Passing min_offset 3 and max_offset -1 puts the whole band below the setpoint, from
            // 3 below it to 1 below it.
            ControlHeater1(_Temperatures.IdleTrap1, 10, 3, -1);
            ControlHeater2(_Temperatures.IdleTrap2, 10, 3, -1);
            ControlC2Trap(_Temperatures.IdleC2Trap, 10, 3, -1);
            ControlC2Column(_Temperatures.IdleC2F, 10, 3, -1);

            // Only the first zone in this order that reports heating sets the status, and the
            // countdown runs only when none of them does.
            if (Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.IsHeating(-10)) {
                SetStatus(Instrument.Instrument7200.TemperatureZones.M1BulkHead.Controller.GetStatus("M1 Bulkhead"));
            }
            else if (Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.IsHeating(-10)) {
                SetStatus(Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.GetStatus("M2 Bulkhead"));
            }
            else if (Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.IsHeating(-10)) {
                SetStatus(Instrument.Instrument7200.TemperatureZones.BackRotary.Controller.GetStatus("Back Rotary"));
            }
            else if (Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.IsHeating(-10)) {
                SetStatus(Instrument.Instrument7200.TemperatureZones.FrontRotary.Controller.GetStatus("Front Rotary"));
            }
            else if (Instrument.Instrument7200.TemperatureZones.GCTransferLine.Controller.IsHeating(-10)) {
                SetStatus(Instrument.Instrument7200.TemperatureZones.GCTransferLine.Controller.GetStatus("GC Transfer Line"));
            }
            else {
                if (_RTEvacController.CurrentItem.GetRTData().State != RTStatus.Finished) {
                    // The time left is the sample end minus now. For example, an end at 10:05:00
                    // with now at 10:03:30 gives 00:01:30, which is under the buffer, so the run
                    // is released.
                    TimeSpan wait = _RTEvacController.CurrentItem.GetRTData().SampleEndTime.Value - DateTime.Now;
                    string status = string.Format("{0} {1} {2}", "1) Time", wait.ToString(@"hh\:mm\:ss"), "until next run.");
                    SetStatus(status);
                    if (wait < _Buffer)
                        _StartRun = true;
                } else
                    _StartRun = true;

                // Stopping the timer is the only way this step ends.
                if (_StartRun)
                    StopTimer();
            }
        }
    }
}

/*
 * Moves material from the C2F trap to M2 and ends either after a fixed time or once enough volume
 * has been measured. Start creates a reservoir data publisher and a five-slot pressure queue, and
 * records the starting Res1 pressure. Each tick then sets the valves and the M2 bulkhead, controls
 * the traps, and picks ByVolume or ByTime from IsC2FM2VolumeTransferControlEnabled. Either helper
 * returns true to keep the step running, with GCSplitValve open. It returns false once its target
 * is met, and then Tick calls StopTimer. Finish resets the publisher, so it depends on Start
 * having run.
 */
namespace BelraRa.Modules.C117.Process.Steps
{
    using BelraRa.Modules.C117.Process.Parameters;
    using BelraRa.Models.Core.Base;
    using System;
    using Belrador.IMS.Enums;
    using BelraRa.Infrastructure.Enums;
    using Belrador.Common.Data;
    using Belrador.Common.Collections;
    using System.Linq;
    using BelraRa.Modules.ReservoirData;

    internal sealed class S16B_C2FToM2Transfer : C117StepBase
    {
        /// <summary>
        /// Created in Start and reset in Finish; it publishes the running total volume and the
        /// average flow rate.
        /// </summary>
        ReservoirDataController _ReservoirDataController;
        /// <summary>
        /// Holds the recent Res1 readings. ByVolume waits until it holds five before computing
        /// anything.
        /// </summary>
        FixedConcurrentQueue<double> _ReservoirPressureReadings;
        /// <summary>
        /// Res1 pressure captured in Start; every volume is measured as the rise above this value.
        /// </summary>
        double _InitialPressure;
        /// <summary>
        /// Last computed transfer volume; it keeps its value between ticks and feeds both the
        /// status text and the published data.
        /// </summary>
        double _Volume;

        public S16B_C2FToM2Transfer(CoreBase core, C117Parameters parameters) : base(core, parameters, stepId: "16B")
        {
            Description = "Transfer to M2";
        }

        protected override void ControlC2FTrap()
        {
            Fans.C2FFan = false;
            Instrument.Instrument7200.TemperatureZones.C2F.Controller.SetHeaterMax(200);
            Instrument.Instrument7200.TemperatureZones.C2F.Controller.SetSetpoint(Method.C2FTransferTemperature);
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
            ControlHeater2(
                Method.Trap2M1M2Temperature - 10,
                PreReachTemperature,
                (int)EnableAndDisable.Off,
                (int)ControlState.Heat);
        }

        protected override void ControlWaterTrap()
        {
            ControlWaterTrap(
                Method.WaterTrapTrappingTemperature,
                (byte)PreReachTemperature,
                (int)EnableAndDisable.On,
                (int)ControlState.Other);
        }

        protected override bool Finish()
        {
            RecordEndOfStepData();
            Valves.TurnOffValves(UnicardTypes.Four, false);
            // The carrier is left on after the transfer only when IsC2CC2FBakeEnabled is set.
            Valves.C2FCarrier = Method.IsC2CC2FBakeEnabled; //on afgter transfer
            Valves.TurnOffValves(UnicardTypes.Six, false);
            // This line throws if Start never created the controller.
            _ReservoirDataController.ResetController();
            return base.Finish();
        }

        protected override bool Start()
        {
            // The pressure baseline is read here, before base.Start, so the first tick's readings
            // are compared with the pressure at step entry.
            _ReservoirDataController = new ReservoirDataController(EventAggregator, Instrument);
            _ReservoirPressureReadings = new FixedConcurrentQueue<double>(5);
            _InitialPressure = PressureSensors.Res1.Value;
            return base.Start();
        }

        protected override void Tick()
        {
            // This runs before the valve check, so the carrier state is applied even on ticks
            // where the valves are not yet in place.
            Valves.C2FCarrier = Method.IsC2CC2FBakeEnabled; //on after transfer
            if (!SetValvesAndGetSuccess((EightPortValvePositions)10, TrapValvePositions.M2M3, LoopValvePositions.Inline))
                return;

            Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetSetpoint(Method.BulkHead2M2InjectTemperature);

            ControlAllTraps();

            // The method flag picks the end condition; a true return from either helper skips
            // StopTimer for this tick.
            if (Method.IsC2FM2VolumeTransferControlEnabled)
            {
                if (ByVolume()) return;

            }
            else
            {
                if (ByTime()) return;
            }
            // Reached only when the chosen helper reports that its target is met.
            StopTimer();
        }

        protected override void UpdateCSVStepValues()
        {
            //Duration	M2BulkHead	C2F	GCSplitValve	C2FCarrier
            UpdateCSVItem("Duration", Method.C2FM2DesorbDuration);
            UpdateCSVItem("M2BulkHead", "M2 Inject");
            UpdateCSVItem("C2F", $"{SharedControllerStates.Transfer}");
            UpdateCSVItem("C2FCarrier", ConvertTrueFalseToOnOff(false));
            UpdateCSVItem("GCSplitValve", ConvertTrueFalseToOnOff(true));
        }

        /// <summary>
        /// Keeps GCSplitValve open while elapsed minutes stay below C2FM2DesorbDuration, then
        /// closes it and returns false.
        /// </summary>
        private bool ByTime()
        {
            if (Elapsed.TotalMinutes < Method.C2FM2DesorbDuration)
            {
                Valves.GCSplitValve = true;
                SetStatusByMinutes("C2F to M2 Transfer", Elapsed.TotalMinutes, Method.C2FM2DesorbDuration);
                return true;
            }
            Valves.GCSplitValve = false;
            return false;
        }

        /// <summary>
        /// Returns true to keep transferring and false once _Volume reaches
        /// C2FM2TotalVolumeTransfer. On the first four ticks it returns true without any check.
        /// </summary>
        private bool ByVolume()
        {
            _ReservoirPressureReadings.Enqueue(PressureSensors.Res1.Value);
            // Until five readings have been queued, no volume is computed and the step just keeps
            // running.
            if (_ReservoirPressureReadings.Count >= 5)
            {
                // Uses the queue's Last() reading minus the starting pressure, divided by 14.7 and
                // multiplied by 50. For example, a start of 10.0 and a last reading of 17.35 give
                // (7.35 / 14.7) * 50 = 25.0.
                _Volume = ((_ReservoirPressureReadings.Last() - _InitialPressure) / 14.7) * 50;
                PublishReservoirData();
            }
            else return true;//wait for queue to fill a little from empty

            // Example: a target of 40 with _Volume at 25.0 keeps the split valve open and shows
            // "C2F to M2 25.0(40)".
            if (_Volume < Method.C2FM2TotalVolumeTransfer)
            {
                Valves.GCSplitValve = true;
                SetStatus($"C2F to M2 {_Volume.ToString("N1")}({Method.C2FM2TotalVolumeTransfer.ToString()})");
                return true;
            }

            PublishReservoirData();
            Valves.GCSplitValve = false;
            return false;
        }

        /// <summary>
        /// Both values are rounded to two places. The flow rate is the volume divided by elapsed
        /// minutes; for example, 25.0 after 5 minutes publishes 5.
        /// </summary>
        private void PublishReservoirData()
        {
            _ReservoirDataController.PublishTotalVolume(Math.Round(_Volume, 2));
            _ReservoirDataController.PublishAverageFlowRate(Math.Round(_Volume / Elapsed.TotalMinutes, 2));
        }
    }
}

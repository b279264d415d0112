/*
 * Exercises a single TestUnicard board, and devices built from it. Each test sets raw board
 * readings, calls Communicate with an explicit time, and reads the zones, sensors, outputs, events
 * and calibration files the controller produces. Every test gets its own temporary folder for
 * calibration, settings and safety logs, which Dispose deletes, and its own EventAggregator.
 * Passing the time into Communicate lets the safety tests step the clock in whole seconds from a
 * fixed start instead of waiting.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Belrador.SL2.Factories;
using Belrador.SL2.Interfaces;
using Belrador.SL2.Models.Components;
using Belrador.SLX.Events;
using Prism.Events;
using Xunit;

namespace BelraRa.Tests.SL2
{
    public class UnicardControllerTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets a fresh folder.
        /// </summary>
        private readonly string _Folder = Path.Combine(Path.GetTempPath(), "belrara-sl2-" + Guid.NewGuid());
        private readonly EventAggregator _EventAggregator = new EventAggregator();
        private readonly TestUnicard _Unicard;
        /// <summary>
        /// The fixed start time; the safety tests add seconds to it.
        /// </summary>
        private readonly DateTime _T0 = new DateTime(2026, 1, 1, 12, 0, 0);

        public UnicardControllerTests()
        {
            _Unicard = new TestUnicard(_EventAggregator, _Folder, Path.Combine(_Folder, "Logs"));
        }

        public void Dispose()
        {
            // Checked first because tests that save nothing never create the folder.
            if (Directory.Exists(_Folder))
                Directory.Delete(_Folder, true);
        }

        #region Zones

        [Fact]
        public void AZoneGivenASetpointIsHeatingUntilTheBoardReadsATemperatureWithinItsDeadBand()
        {
            ITemperatureZone<double> bulkHead = _Unicard.GetTemperatureZone("M1BulkHead");
            // With a setpoint above the current reading the zone is heating before any pass. With
            // no board reading set, one pass brings the value to 100, inside the dead band, so
            // heating stops.
            bulkHead.Controller.SetHeaterMax(255);
            bulkHead.Controller.SetSetpoint(100);

            Assert.True(bulkHead.Controller.IsHeating());

            _Unicard.Communicate(_T0);

            Assert.Equal(100, bulkHead.Value);
            Assert.False(bulkHead.Controller.IsHeating());
            Assert.Equal("M1 Bulkhead: 100.0 (setpoint 100.0)", bulkHead.Controller.GetStatus("M1 Bulkhead"));
        }

        [Fact]
        public void TheHeaterOutputFallsFromTheHeaterMaxToZeroAcrossTheProportionalBand()
        {
            // Trap1's heater config: dead band 10, proportional band 50.
            var trap1 = (TemperatureZone)_Unicard.GetTemperatureZone("Trap1");
            // A zero of 25 takes 25 off the reading, so the zone reads 75, which is 25 under the
            // setpoint and outside the dead band of 10.
            trap1.Controller.SetSetpoint(100, 200);
            trap1.Zero.SetValue(25);

            _Unicard.Communicate(_T0);

            Assert.Equal(75, trap1.Value);
            Assert.True(trap1.Controller.IsHeating());
            Assert.Equal(100, trap1.HeaterPower);
            Assert.Equal(100, _Unicard.GetBoardValue("TemperatureZone1Heater"));

            // With zero 5 the zone reads 95, only 5 under the setpoint and inside the dead band,
            // so heating stops.
            trap1.Zero.SetValue(5);
            _Unicard.Communicate(_T0);
            Assert.False(trap1.Controller.IsHeating());

            // TurnOffHeater takes effect on the next pass, which writes a power of 0.
            trap1.Controller.TurnOffHeater(0);
            _Unicard.Communicate(_T0);
            Assert.Equal(0, trap1.HeaterPower);
        }

        [Fact]
        public void AnEnabledSetpointAliasIsWhatTheZoneIsDrivenTo()
        {
            ITemperatureZone<double> trap1 = _Unicard.GetTemperatureZone("Trap1");
            trap1.Controller.SetSetpoint(30);
            trap1.Controller.SetSetpointAlias(250);
            // While the alias is enabled, the zone is driven to 250 in place of its setpoint of
            // 30, and disabling the alias returns it to 30.
            trap1.Controller.EnableSetpointAlias();

            _Unicard.Communicate(_T0);
            Assert.Equal(250, trap1.Value);

            trap1.Controller.DisableSetpointAlias();
            _Unicard.Communicate(_T0);
            Assert.Equal(30, trap1.Value);
        }

        #endregion Zones

        #region Safety

        [Fact]
        public void AReadingOutsideTheSafetyBandForLongerThanItsTimeTripsTheZoneAndSafetyTripsReportsIt()
        {
            ITemperatureZone<double> trap1 = _Unicard.GetTemperatureZone("Trap1");
            var device = new TestDevice(_EventAggregator, _Unicard);
            // Collects the device's trips under the name "Instrument", so a trip on any board
            // shows here.
            ISafetyTrips instrumentTrips = ISafetyTripsFactory.AggregateSafetyTrips("Instrument", new List<ISafetyTrips> { device.SafetyTrips });
            // 300 is above Trap1's band top of 260.
            trap1.Controller.SetSetpoint(300, 255);

            _Unicard.Communicate(_T0);
            // At exactly 60 s outside the band nothing has tripped yet; the zone trips only once
            // it has been out for longer than the minute.
            _Unicard.Communicate(_T0.AddSeconds(60));
            Assert.False(trap1.IsSafetyTripped);
            Assert.False(instrumentTrips.IsAnySafetyTripped);

            _Unicard.Communicate(_T0.AddSeconds(61));

            Assert.True(trap1.IsSafetyTripped);
            Assert.True(instrumentTrips.IsAnySafetyTripped);
            Assert.Equal("Trap1", string.Join(", ", instrumentTrips.AllSafetyTripInfo.Where(i => i.IsSafetyTripped)));
            // The trip is logged in the Logs folder passed to the safety configuration.
            Assert.Contains("Trap1 tripped at 300.0", File.ReadAllText(Path.Combine(_Folder, "Logs", TemperatureSafety.LogFileName)));
        }

        [Fact]
        public void AReadingBackInsideTheBandRestartsTheTimeOutsideIt()
        {
            ITemperatureZone<double> trap1 = _Unicard.GetTemperatureZone("Trap1");
            trap1.Controller.SetSetpoint(300);
            _Unicard.Communicate(_T0);
            trap1.Controller.SetSetpoint(100);
            // A reading of 100 is inside the band and restarts the time outside it. From 55 s to
            // 100 s is only 45 s, under the minute.
            _Unicard.Communicate(_T0.AddSeconds(50));
            trap1.Controller.SetSetpoint(300);
            _Unicard.Communicate(_T0.AddSeconds(55));

            _Unicard.Communicate(_T0.AddSeconds(100));

            Assert.False(trap1.IsSafetyTripped);
        }

        [Fact]
        public void ATrippedZoneThatHasToCoolStaysTrippedUntilItIsBackInsideTheBand()
        {
            var bulkHead = (TemperatureZone)_Unicard.GetTemperatureZone("M1BulkHead");
            // 250 is above M1BulkHead's top of 200, and the pass at 31 s is past its 30 s limit.
            bulkHead.Controller.SetSetpoint(250, 255);
            _Unicard.Communicate(_T0);
            _Unicard.Communicate(_T0.AddSeconds(31));
            Assert.True(bulkHead.IsSafetyTripped);

            bulkHead.Controller.ShutDownHeater();
            _Unicard.Communicate(_T0.AddSeconds(32));
            Assert.Equal(0, bulkHead.HeaterPower);

            // ResetSafety does not clear the trip while the zone still reads too hot.
            bulkHead.Controller.ResetSafety();
            Assert.True(bulkHead.IsSafetyTripped);

            // Band top 200, hysteresis 2: 199 is not yet cool enough, 198 is.
            bulkHead.Controller.SetSetpoint(199);
            _Unicard.Communicate(_T0.AddSeconds(33));
            bulkHead.Controller.ResetSafety();
            Assert.True(bulkHead.IsSafetyTripped);

            bulkHead.Controller.SetSetpoint(198);
            _Unicard.Communicate(_T0.AddSeconds(34));
            bulkHead.Controller.ResetSafety();
            Assert.False(bulkHead.IsSafetyTripped);
        }

        #endregion Safety

        #region Sensors

        [Fact]
        public void APressureSensorAppliesItsRangeAndCalibrationToTheRawValue()
        {
            var system = _Unicard.GetPressureSensor("System");
            _Unicard.SetBoardReading("PressureSensors1", 5);

            _Unicard.Communicate(_T0);
            // A raw 5 at range 50 reads 25, with the default zero and gain leaving it unchanged.
            Assert.Equal(25, system.Value, 9);

            // With zero 1 and gain 1100 the value becomes (25 − 1) × 1100 / 1000 = 26.4.
            system.Zero.SetValue(1);
            system.Gain.SetValue(1100);
            _Unicard.Communicate(_T0);
            Assert.Equal(26.4, system.Value, 9);
        }

        [Fact]
        public void AnAnalogInReadsPressureOnlyWhenFlaggedAsAPressureSensor()
        {
            _Unicard.SetBoardReading("AnalogIn2", 5);
            _Unicard.SetBoardReading("AnalogIn1", 5);

            _Unicard.Communicate(_T0);

            // Reservoir is flagged as a pressure sensor with range 15, so 5 reads 7.5. Stream is a
            // voltage sensor and passes the raw 5 through.
            Assert.Equal(7.5, _Unicard.GetAnalogIn("Reservoir").Value, 9);
            Assert.Equal(5, _Unicard.GetAnalogIn("Stream").Value, 9);
        }

        [Fact]
        public void GainAndZeroSetpointsAreUsedOnlyOnceApplied()
        {
            var system = _Unicard.GetPressureSensor("System");
            // The setpoint is only staged; Value stays at the default 1000 until ApplySetpoint.
            system.Gain.Setpoint = 2000;

            Assert.Equal(1000, system.Gain.Value);
            system.Gain.ApplySetpoint();
            Assert.Equal(2000, system.Gain.Value);

            system.Gain.Setpoint = 1;
            // LoadSetpoint copies the applied 2000 back, discarding the staged 1.
            system.Gain.LoadSetpoint();
            Assert.Equal(2000, system.Gain.Setpoint);
        }

        #endregion Sensors

        #region Map

        [Fact]
        public void TheMapHandsOutTheLogicalNamesOfItsPhysicalChannels()
        {
            var trap1 = (TemperatureZone)_Unicard.GetTemperatureZone("Trap1");
            // The map names only zones 1 and 2, so the last zone, TemperatureZone4, keeps its
            // physical name and counts as virtual.
            var unnamed = (TemperatureZone)_Unicard.GetTemperatureZones().Last();

            Assert.Equal("Trap1", _Unicard.Map.GetLogicalName("TemperatureZone1"));
            Assert.Null(_Unicard.Map.GetLogicalName("TemperatureZone4"));
            Assert.Equal("TemperatureZone1", trap1.PhysicalName);
            Assert.False(((IVirtualUnicardComponent)trap1).IsVirtualComponent);
            Assert.Equal("TemperatureZone4", unnamed.Name);
            Assert.True(((IVirtualUnicardComponent)unnamed).IsVirtualComponent);
            // Trap1 names a zone, so there is no solenoid by that name and the lookup throws
            // KeyNotFoundException.
            Assert.Throws<KeyNotFoundException>(() => _Unicard.GetSolenoid("Trap1"));
        }

        [Fact]
        public void ADeviceFindsEachComponentOnTheBoardWhoseMapNamesIt()
        {
            var unicard5 = new TestUnicard5(_EventAggregator);
            var device = new TestDevice(_EventAggregator, _Unicard, unicard5);

            // The device routes RtCanEvac1 to board 5, the board whose map names it.
            device.GetSolenoid("RtCanEvac1").SetValue(true);

            Assert.True(unicard5.GetSolenoid("RtCanEvac1").Value);
            Assert.Same(unicard5.GetTemperatureZone("Trap2"), device.GetTemperatureZone("Trap2"));
            // Each board has four zones, named or not, so the two boards give 8.
            Assert.Equal(8, device.GetTemperatureZones().Count());
            // The comport item named Unicard5 carries the board's number, 5, as its address.
            Assert.Equal(5, device.Comports.GetComportItem("Unicard5").Address);
            Assert.Throws<KeyNotFoundException>(() => device.GetLED("Trap2"));
        }

        #endregion Map

        #region Outputs and events

        [Fact]
        public void AnInversedSolenoidIsWrittenToTheBoardWithTheOppositeLevel()
        {
            _Unicard.GetSolenoid("Fan1").SetValue(true);
            _Unicard.GetAnalogOut(true, "CtsEvacReservoir").SetValue(true);

            _Unicard.Communicate(_T0);

            // Fan1 on is written as 0 because solenoids are inverted, and an analog output
            // switched on is written as 255.
            Assert.Equal(0, _Unicard.GetBoardValue("Solenoid1"));
            Assert.Equal(255, _Unicard.GetBoardValue("AnalogOut5"));
            Assert.Equal(255, _Unicard.GetAnalogOut("CtsEvacReservoir").Value);
        }

        [Fact]
        public void ShutDownTurnsHeatersAndOutputsOffButLeavesGCOutput1WhenToldTo()
        {
            var trap1 = (TemperatureZone)_Unicard.GetTemperatureZone("Trap1");
            trap1.Controller.SetSetpoint(100, 255);
            _Unicard.GetSolenoid("Fan1").SetValue(true);
            _Unicard.GetGCOut("GCStartA").SetValue(true);
            _Unicard.GetGCOut("GCStartB").SetValue(true);

            _Unicard.ShutDown();
            _Unicard.Communicate(_T0);

            Assert.Equal(0, trap1.HeaterPower);
            Assert.False(_Unicard.GetSolenoid("Fan1").Value);
            // GCOut1 stays at 1 because the board ignores GCOut1 on shutdown, while GCOut2 drops
            // to 0.
            Assert.Equal(1, _Unicard.GetBoardValue("GCOut1"));
            Assert.Equal(0, _Unicard.GetBoardValue("GCOut2"));
        }

        [Fact]
        public void TheGCIsReadyWhenItsContactIsInTheStateTheContactTypeNames()
        {
            _Unicard.Communicate(_T0);
            // With no reading set the contact is not closed, so the GC is not ready.
            Assert.False(_Unicard.GetGCIn("IsGCReadyA").Value);

            _Unicard.SetBoardReading("GCIn1", 1);
            _Unicard.Communicate(_T0);
            Assert.True(_Unicard.GetGCIn("IsGCReadyA").Value);
        }

        [Fact]
        public void ComponentChangesArePublishedThroughTheEventAggregator()
        {
            var published = new List<SolenoidEventArgs>();
            // Subscribed before the device is built, and kept alive by passing true.
            _EventAggregator.GetEvent<SolenoidEvent>().Subscribe(published.Add, true);
            var device = new TestDevice(_EventAggregator, _Unicard);
            var fan1 = device.GetSolenoid("Fan1");

            fan1.SetValue(true);
            // Setting the same value again publishes nothing, because only changes are published.
            fan1.SetValue(true);
            Assert.Single(published);
            Assert.Equal("Fan1", published[0].PropertyName);
            Assert.True(published[0].Value);
            Assert.Same(fan1, published[0].Sender);

            // After StopBroadcasts the change to false is not published, but RefreshComponent
            // still publishes the solenoid's state.
            device.StopBroadcasts();
            fan1.SetValue(false);
            Assert.Single(published);

            device.RefreshComponent("Fan1");
            Assert.Equal(2, published.Count);
        }

        [Fact]
        public void ADevicePublishesWhenItsBoardsStartCommunicating()
        {
            var published = new List<bool>();
            _EventAggregator.GetEvent<MultiUnicardCommunicationEvent>().Subscribe(e => published.Add(e.Value), true);
            var device = new TestDevice(_EventAggregator, _Unicard);

            Assert.False(device.IsCommunicating);
            // Two passes publish only one event, sent when the device starts communicating.
            device.CommunicateOnce();
            device.CommunicateOnce();

            Assert.True(device.IsCommunicating);
            Assert.Equal(new[] { true }, published);
        }

        #endregion Outputs and events

        #region Calibration

        [Fact]
        public void CalibrationsSavedUnderTheMapsPathAreLoadedBackByTheBoard()
        {
            _Unicard.GetTemperatureZone("Trap1").Gain.SetValue(1012.5);
            _Unicard.GetTemperatureZone("Trap1").Zero.SetValue(-1.25);
            _Unicard.GetPressureSensor("System").Zero.SetValue(0.1);

            // Saving writes Unicard4.cal under the map's Calibration folder. A new board on the
            // same folder loads it back, and the gain left untouched stays at its default of 1000.
            _Unicard.SaveCalibrationData();
            var reloaded = new TestUnicard(_EventAggregator, _Folder, Path.Combine(_Folder, "Logs"));

            Assert.True(File.Exists(Path.Combine(_Folder, "Calibration", "Unicard4.cal")));
            Assert.Equal(1012.5, reloaded.GetTemperatureZone("Trap1").Gain.Value);
            Assert.Equal(-1.25, reloaded.GetTemperatureZone("Trap1").Zero.Value);
            Assert.Equal(0.1, reloaded.GetPressureSensor("System").Zero.Value);
            Assert.Equal(1000, reloaded.GetPressureSensor("System").Gain.Value);
        }

        #endregion Calibration
    }
}

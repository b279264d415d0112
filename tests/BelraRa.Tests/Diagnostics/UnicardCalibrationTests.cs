/*
 * Checks that calibrations typed into the 7200, towers and 7650 screens and then applied reach the
 * instrument. Once saved, they come back as both value and setpoint after a restart. A restart is
 * simulated by shutting the instrument down and building a new aggregator, instrument and screen,
 * so only what was saved to the calibration folder carries across. Screen commands are called by
 * name through reflection. A further theory checks which zones and sensors the 7200 screen lists
 * for each model.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using Belrador.SL2.Models.Base;
using BelraRa.Infrastructure.Directories;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.E7650Calibration.ViewModels;
using BelraRa.Modules.UnicardCalibration.ViewModels;
using BelraRa.Tests.Instrument;
using Prism.Events;
using Xunit;

namespace BelraRa.Tests.Diagnostics
{
    /// <summary>
    /// Gains and zeros typed into the 7200 calibration screen, applied and saved, are what the
    /// instrument and the screen show after the next start.
    /// </summary>
    [Collection("Program folders")]
    public sealed class UnicardCalibrationTests : System.IDisposable
    {
        public void Dispose()
        {
            // The calibration folder is deleted with everything in it after every test, so
            // calibrations saved here are not loaded when a later test starts.
            Directory.Delete(Paths.Current.Calibration, true);
        }

        [Fact]
        public void ACalibrationAppliedAndSavedOnThe7200ScreenIsLoadedAgainAtTheNextStart()
        {
            var eventAggregator = new EventAggregator();
            var instrument = InstrumentOnStandIns.Create(eventAggregator);
            try
            {
                var screen = Screen(eventAggregator, instrument);
                Item(screen, "Trap1").Gain.Setpoint = 1.25;
                Item(screen, "Trap1").Zero.Setpoint = -3.5;
                Item(screen, "System").Gain.Setpoint = 0.75;
                // Applying copies the setpoints into the instrument's zones and marks the screen
                // as needing a save; the next two assertions check both.
                Run(screen, "ApplyUnicardCalibrationSetpoints");
                Assert.True(screen.RequireSave);
                Assert.Equal(1.25, instrument.Instrument7200.GetTemperatureZone("Trap1").Gain.Value);
                Run(screen, "SaveUnicardCalibrationSetpoints");
                // Saving clears RequireSave, and it writes the files that the second start reads.
                Assert.False(screen.RequireSave);
            }
            finally
            {
                instrument.ShutDown();
            }

            // A new aggregator and instrument stand for the next start of the program.
            eventAggregator = new EventAggregator();
            instrument = InstrumentOnStandIns.Create(eventAggregator);
            try
            {
                var screen = Screen(eventAggregator, instrument);
                var trap1 = instrument.Instrument7200.GetTemperatureZone("Trap1");
                Assert.Equal(1.25, trap1.Gain.Value);
                Assert.Equal(-3.5, trap1.Zero.Value);
                // The screen opens on the values in use.
                Assert.Equal(1.25, Item(screen, "Trap1").Gain.Setpoint);
                Assert.Equal(0.75, Item(screen, "System").Gain.Setpoint);
            }
            finally
            {
                instrument.ShutDown();
            }
        }

        /// <summary>
        /// The towers screen applies and saves its inlets' zone calibrations, which the next start
        /// loads; its reset puts the default gain and zero in the edit fields only.
        /// </summary>
        [Fact]
        public void ATowerCalibrationSavedOnTheTowersScreenIsLoadedAgainAtTheNextStart()
        {
            var eventAggregator = new EventAggregator();
            // Setting inlet two to E7016D gives the instrument the inlet 2 tower zones that the
            // screen edits below.
            var instrument = InstrumentOnStandIns.Create(eventAggregator, change: q => q.InletTwoValue = InletTypes.E7016D);
            try
            {
                var screen = new UniCalTowersViewModel(eventAggregator, instrument);
                screen.Inlet2TemperatureZones.Sample.Gain.Setpoint = 2.5;
                Run(screen, "ApplyCalibrationDataCommandExecute");
                Assert.Equal(2.5, screen.Inlet2TemperatureZones.Sample.Gain.Value);
                Run(screen, "SaveCalibrationDataCommandExecute");

                // The reset changes only the setpoints: the defaults appear on inlets 1 and 3,
                // while inlet 2's applied Value stays at 2.5.
                Run(screen, "ResetToDefaultExecute");
                Assert.Equal(1200, screen.Inlet1TemperatureZones.RotaryValve.Gain.Setpoint);
                Assert.Equal(180, screen.Inlet3TemperatureZones.Sample.Zero.Setpoint);
                Assert.Equal(2.5, screen.Inlet2TemperatureZones.Sample.Gain.Value);
            }
            finally
            {
                instrument.ShutDown();
            }

            eventAggregator = new EventAggregator();
            instrument = InstrumentOnStandIns.Create(eventAggregator, change: q => q.InletTwoValue = InletTypes.E7016D);
            try
            {
                var screen = new UniCalTowersViewModel(eventAggregator, instrument);
                Assert.Equal(2.5, screen.Inlet2TemperatureZones.Sample.Gain.Value);
                // After the restart, the setpoint field opens on the value that was loaded.
                Assert.Equal(2.5, screen.Inlet2TemperatureZones.Sample.Gain.Setpoint);
            }
            finally
            {
                instrument.ShutDown();
            }
        }

        [Fact]
        public void A7650CalibrationSavedOnThe7650ScreenIsLoadedAgainAtTheNextStart()
        {
            var eventAggregator = new EventAggregator();
            // Setting inlet one to E7650 gives the instrument the oven zone that the 7650 screen
            // calibrates.
            var instrument = InstrumentOnStandIns.Create(eventAggregator, change: q => q.InletOneValue = InletTypes.E7650);
            try
            {
                var screen = new UniCal7650ViewModel(eventAggregator, instrument);
                screen.Oven.Zero.Setpoint = 4.5;
                Run(screen, "ApplyUnicardCalibrationExecute");
                Assert.Equal(4.5, screen.Oven.Zero.Value);
                Assert.True(screen.RequireSave);
                Run(screen, "SaveUnicardCalibrationExecute");
                Assert.False(screen.RequireSave);
            }
            finally
            {
                instrument.ShutDown();
            }

            eventAggregator = new EventAggregator();
            instrument = InstrumentOnStandIns.Create(eventAggregator, change: q => q.InletOneValue = InletTypes.E7650);
            try
            {
                var screen = new UniCal7650ViewModel(eventAggregator, instrument);
                Assert.Equal(4.5, screen.Oven.Zero.Value);
                Assert.Equal(4.5, screen.Oven.Zero.Setpoint);
            }
            finally
            {
                instrument.ShutDown();
            }
        }

        /// <summary>The screen lists only the zones and sensors the configured model has.</summary>
        [Theory]
        [InlineData(E7200Types.Is7200Cts, false, false)]
        [InlineData(E7200Types.Is7200CtsC2, true, false)]
        [InlineData(E7200Types.Is7200CtsC117, true, true)]
        public void TheScreenListsTheZonesAndSensorsOfTheConfiguredModel(E7200Types type, bool c2Zones, bool reservoirSensors)
        {
            var eventAggregator = new EventAggregator();
            var instrument = InstrumentOnStandIns.Create(eventAggregator, type);
            try
            {
                var configuration = ScreensTests.LoadedConfiguration(eventAggregator, type);
                var screen = new UniCal7200ViewModel(eventAggregator, new UniCal7200Controller(eventAggregator, instrument, configuration.ShallowCloneOfUnderLyingModel()));
                // The configuration screen publishes its values at the end of the start.
                configuration.Refresh();
                var names = screen.UnicardCalibrationItems.Select(q => q.Name).ToList();
                Assert.Contains("Trap1", names);
                Assert.Contains("System", names);
                // Following the inline data, the C2 zones appear for the C2 and C117 models, and
                // the reservoir sensor appears only for C117.
                Assert.Equal(c2Zones, names.Contains("C2Trap"));
                Assert.Equal(c2Zones, names.Contains("WaterTrap"));
                Assert.Equal(reservoirSensors, names.Contains("Res1"));
            }
            finally
            {
                instrument.ShutDown();
            }
        }

        private static UniCal7200ViewModel Screen(IEventAggregator eventAggregator, BelraRa.Models.Instruments.Instrument instrument)
        {
            // The screen is built on the default Cts model from LoadedConfiguration.
            var configuration = ScreensTests.LoadedConfiguration(eventAggregator).ShallowCloneOfUnderLyingModel();
            return new UniCal7200ViewModel(eventAggregator, new UniCal7200Controller(eventAggregator, instrument, configuration));
        }

        private static ICalibration<double> Item(UniCal7200ViewModel screen, string name)
        {
            // Single throws when the name is missing or appears twice. The cast fails for an item
            // that is not an ICalibration<double>.
            return (ICalibration<double>)screen.UnicardCalibrationItems.Single(q => q.Name == name);
        }

        /// <summary>What the screen's button runs (the command's completion goes through WPF).</summary>
        private static void Run(object screen, string method)
        {
            // The method must be a non-public instance method taking one parameter. It receives
            // null, which stands in for the command parameter.
            screen.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(screen, new object[] { null });
        }
    }
}

using System.IO;
using Belrador.SLX.Events;
using BelraRa.Infrastructure.Directories;
using BelraRa.Modules.UnicardCalibration.ViewModels;
using BelraRa.Tests.Instrument;
using Prism.Events;
using Xunit;

namespace BelraRa.Tests.Diagnostics
{
    /// <summary>
    /// Gains and zeros set on the 7200 calibration screen and saved are what the instrument works
    /// with after the next start. The screen's items publish the setpoints typed into them; its
    /// controller routes them to the instrument's zones and sensors by name and saves them.
    /// </summary>
    [Collection("Program folders")]
    public sealed class UnicardCalibrationTests : System.IDisposable
    {
        public void Dispose()
        {
            Directory.Delete(Paths.Current.Calibration, true);
        }

        [Fact]
        public void ACalibrationSavedThroughThe7200ScreensControllerIsLoadedAgainAtTheNextStart()
        {
            var eventAggregator = new EventAggregator();
            var instrument = InstrumentOnStandIns.Create(eventAggregator);
            try
            {
                var controller = new UniCal7200Controller(eventAggregator, instrument, null);
                eventAggregator.GetEvent<GainSetpointChangedEvent>().Publish(new GainSetpointChangedEventArgs(1.25, "Trap1", null));
                eventAggregator.GetEvent<ZeroSetpointChangedEvent>().Publish(new ZeroSetpointChangedEventArgs(-3.5, "Trap1", null));
                eventAggregator.GetEvent<GainSetpointChangedEvent>().Publish(new GainSetpointChangedEventArgs(0.75, "System", null));
                controller.SaveCalibrationData();
                Assert.Equal(1.25, instrument.Instrument7200.GetTemperatureZone("Trap1").Gain.Value);
            }
            finally
            {
                instrument.ShutDown();
            }

            eventAggregator = new EventAggregator();
            instrument = InstrumentOnStandIns.Create(eventAggregator);
            try
            {
                new UniCal7200Controller(eventAggregator, instrument, null);
                var trap1 = instrument.Instrument7200.GetTemperatureZone("Trap1");
                Assert.Equal(1.25, trap1.Gain.Value);
                Assert.Equal(-3.5, trap1.Zero.Value);
                // The screen opens on the values in use.
                Assert.Equal(1.25, trap1.Gain.Setpoint);
                Assert.Equal(0.75, instrument.Instrument7200.GetPressureSensor("System").Gain.Setpoint);
            }
            finally
            {
                instrument.ShutDown();
            }
        }
    }
}

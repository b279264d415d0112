using System.Collections.Generic;
using BelraRa.Infrastructure.ViewModels;
using BelraRa.Tests.Instrument;
using Prism.Events;
using Xunit;

namespace BelraRa.Tests.Diagnostics
{
    /// <summary>
    /// The display's valve and temperature panels (as DisplayViewModel builds them) show what the
    /// instrument publishes on the event aggregator as its boards answer.
    /// </summary>
    [Collection("Program folders")]
    public sealed class DisplayTests
    {
        [Fact]
        public void TheDisplayShowsTheValvesAndZoneTemperaturesTheInstrumentPublishes()
        {
            var eventAggregator = new EventAggregator();
            var valves = new ValvesViewModel(eventAggregator);
            var temperatures = new TemperatureZonesViewModel(eventAggregator);
            var changed = new List<string>();
            valves.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            var instrument = InstrumentOnStandIns.Create(eventAggregator);
            try
            {
                // As the program's start does once every screen is built.
                instrument.Refresh();
                instrument.Valves.GCSplitValve = true;
                instrument.Valves.CtsEvacControlValve = true;
                instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint(80);

                // The stand-in board reads a zone's setpoint back as its temperature.
                DiagnosticsValvesTests.WaitFor(() => temperatures.Trap1?.Value == 80);
                Assert.True(valves.GCSplitValve);
                // An analog output used as a valve shows as one.
                Assert.True(valves.CtsEvacControlValve);
                Assert.False(valves.CtsPumpIsoValve);
                Assert.Contains("GCSplitValve", changed);
            }
            finally
            {
                instrument.ShutDown();
            }
        }
    }
}

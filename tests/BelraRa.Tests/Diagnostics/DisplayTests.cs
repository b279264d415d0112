using System.Collections.Generic;
using Belrador.Common.Modules.Process;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.Display.ViewModels;
using BelraRa.Tests.Instrument;
using Prism.Events;
using Xunit;

namespace BelraRa.Tests.Diagnostics
{
    /// <summary>
    /// The display screen (as ViewModelMap builds it) shows what the instrument publishes on the
    /// event aggregator as its boards answer.
    /// </summary>
    [Collection("Program folders")]
    public sealed class DisplayTests
    {
        [Fact]
        public void TheDisplayShowsTheValvesFansZoneTemperaturesAndErrorsPublished()
        {
            var eventAggregator = new EventAggregator();
            var instrument = InstrumentOnStandIns.Create(eventAggregator);
            try
            {
                var configuration = ScreensTests.LoadedConfiguration(eventAggregator);
                var display = new MasterDisplayViewModel(eventAggregator, instrument, configuration.ShallowCloneOfUnderLyingModel(),
                    ScreensTests.Diagnostics(eventAggregator, instrument, configuration)).DisplayViewModel;
                var changed = new List<string>();
                display.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
                // As the program's start does once every screen is built.
                instrument.Refresh();
                instrument.Valves.GCSplitValve = true;
                instrument.Valves.CtsEvacControlValve = true;
                instrument.Fans.Fan1 = true;
                instrument.Instrument7200.TemperatureZones.Trap1.Controller.SetSetpoint(80);

                // The stand-in board reads a zone's setpoint back as its temperature.
                DiagnosticsValvesTests.WaitFor(() => display.Temperatures.Trap1?.Value == 80);
                Assert.True(display.Valves.GCSplitValve);
                // An analog output used as a valve shows as one.
                Assert.True(display.Valves.CtsEvacControlValve);
                Assert.False(display.Valves.CtsPumpIsoValve);
                Assert.True(display.IsTrap1Cooling);
                Assert.False(display.IsTrap2Cooling);
                Assert.Contains(nameof(display.IsTrap1Cooling), changed);

                // The error panel holds an error published as Core's publisher sends it.
                new ProcessStatusPublisher(eventAggregator, "Core", "Default").SetError("Please configure your 7200 and restart.");
                Assert.Equal("Please configure your 7200 and restart.", display.ErrorViewModel.Error);
            }
            finally
            {
                instrument.ShutDown();
            }
        }

        /// <summary>
        /// The display's step status shows a second column for the two-column models, from the
        /// start and as the configured model changes.
        /// </summary>
        [Fact]
        public void TheDisplaysSecondStepColumnFollowsTheConfiguredModel()
        {
            var eventAggregator = new EventAggregator();
            var instrument = InstrumentOnStandIns.Create(eventAggregator);
            try
            {
                var configuration = ScreensTests.LoadedConfiguration(eventAggregator, E7200Types.Is7200CtsC117);
                var display = new MasterDisplayViewModel(eventAggregator, instrument, configuration.ShallowCloneOfUnderLyingModel(),
                    ScreensTests.Diagnostics(eventAggregator, instrument, configuration)).DisplayViewModel;
                Assert.True(display.StepStatusViewModel.IsColumn2Enabled);

                configuration.E7200Value = E7200Types.Is7200Cts;
                configuration.Refresh();
                Assert.False(display.StepStatusViewModel.IsColumn2Enabled);
                configuration.E7200Value = E7200Types.Is7200CtsC2;
                configuration.Refresh();
                Assert.True(display.StepStatusViewModel.IsColumn2Enabled);
            }
            finally
            {
                instrument.ShutDown();
            }
        }
    }
}

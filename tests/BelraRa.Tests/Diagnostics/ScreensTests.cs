using Belrador.Instruments.AutoSamplers.E7650.ViewModels;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.ApplicationStatus.ViewModels;
using BelraRa.Modules.Configuration.ViewModels;
using BelraRa.Modules.Diagnostics.ViewModels;
using BelraRa.Modules.Display.ViewModels;
using BelraRa.Modules.Display.ViewModels.CtsC2;
using BelraRa.Modules.E7650Calibration.ViewModels;
using BelraRa.Modules.Methods.ViewModels;
using BelraRa.Modules.Override;
using BelraRa.Modules.Temperatures.ViewModels;
using BelraRa.Modules.UnicardCalibration.ViewModels;
using BelraRa.Tests.Instrument;
using Prism.Events;
using Xunit;

namespace BelraRa.Tests.Diagnostics
{
    /// <summary>
    /// The screens ViewModelMap builds at the program's start that need no Core, built for each
    /// 7200 model: a throw there stops the start.
    /// </summary>
    [Collection("Program folders")]
    public sealed class ScreensTests
    {
        [Theory]
        [InlineData(E7200Types.Is7200Cts)]
        [InlineData(E7200Types.Is7200CtsC2)]
        [InlineData(E7200Types.Is7200CtsC117)]
        public void EveryScreenOfTheViewModelMapWithoutCoreIsBuiltForEachModel(E7200Types type)
        {
            var eventAggregator = new EventAggregator();
            var instrument = InstrumentOnStandIns.Create(eventAggregator, type);
            // ShutDown runs in finally, so the instrument is stopped even when a screen's
            // constructor throws.
            try
            {
                var configuration = LoadedConfiguration(eventAggregator, type);
                // By this point, loading the default configuration has set
                // OverrideSettings.Current.
                Assert.NotNull(OverrideSettings.Current);
                // Each screen gets its own shallow clone of the configuration model rather than
                // the view model's own copy.
                new MethodViewModel(eventAggregator, configuration.ShallowCloneOfUnderLyingModel());
                new TemperaturesViewModel(eventAggregator).LoadDefaultFile();
                var diagnostics = Diagnostics(eventAggregator, instrument, configuration);
                new MasterDisplayViewModel(eventAggregator, instrument, configuration.ShallowCloneOfUnderLyingModel(), diagnostics);
                new UniCal7200ViewModel(eventAggregator, new UniCal7200Controller(eventAggregator, instrument, configuration.ShallowCloneOfUnderLyingModel()));
                new UniCalTowersViewModel(eventAggregator, instrument);
                // The fixed positions screen is kept because the 7650 calibration tab below is
                // built from it.
                var positions = new FixedPositionsViewModel(eventAggregator, new ConfigurationSub(eventAggregator, configuration.ShallowCloneOfUnderLyingModel()));
                new Tab7650CalibrationViewModel(eventAggregator, new UniCal7650ViewModel(eventAggregator, instrument), positions, configuration);
                // Built beside them by InstrumentViewModel.
                new ApplicationStatusViewModel(eventAggregator);
                new WhiteBackgroundViewModel(eventAggregator);
                // The start ends with the configuration published to every screen.
                configuration.Refresh();
            }
            finally
            {
                instrument.ShutDown();
            }
        }

        /// <summary>
        /// The configuration view model with the default file loaded, set to the 7200 model.
        /// </summary>
        internal static ConfigurationViewModel LoadedConfiguration(IEventAggregator eventAggregator, E7200Types type = E7200Types.Is7200Cts)
        {
            // The default file is loaded before E7200Value is set, so the model passed in replaces
            // whatever model the file holds.
            var configuration = new ConfigurationViewModel(eventAggregator);
            configuration.LoadDefaultFile();
            configuration.E7200Value = type;
            return configuration;
        }

        /// <summary>The master diagnostics with the 7016, 7032D, 7200 and 7650 screens as it builds them.</summary>
        internal static MasterDiagnosticsViewModel Diagnostics(IEventAggregator eventAggregator, BelraRa.Models.Instruments.Instrument instrument, ConfigurationViewModel configuration)
            => new MasterDiagnosticsViewModel(eventAggregator, instrument, configuration.ShallowCloneOfUnderLyingModel());
    }
}

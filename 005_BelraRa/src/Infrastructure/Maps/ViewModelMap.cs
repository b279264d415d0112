/*
 * Builds the lookup from each Views value to the view model shown for it, creating the view models
 * when the map is constructed. Some view models share core's ConfigurationViewModel directly,
 * while others are built from their own ShallowCloneOfUnderLyingModel call. A few are built in two
 * steps, with one object made first and passed into the one that is registered, so the
 * construction order below matters.
 */
using Belrador.Common.Modules.Map.Base;
using Belrador.Common.Modules.Navigation.Maps;
using Belrador.Instruments.AutoSamplers.E7650.ViewModels;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core;
using BelraRa.Models.Instruments;
using BelraRa.Modules.Configuration.ViewModels;
using BelraRa.Modules.Diagnostics.Modules.Automated.ViewModels;
using BelraRa.Modules.Diagnostics.ViewModels;
using BelraRa.Modules.Display.ViewModels;
using BelraRa.Modules.E7650Calibration.ViewModels;
using BelraRa.Modules.FlowRate.ViewModels;
using BelraRa.Modules.LeakCheck.ViewModels;
using BelraRa.Modules.Methods.ViewModels;
using BelraRa.Modules.Override;
using BelraRa.Modules.RealTimeCalibration;
using BelraRa.Modules.RealTimeCalibration.Process;
using BelraRa.Modules.Sequence.ViewModels;
using BelraRa.Modules.Temperatures.ViewModels;
using BelraRa.Modules.UnicardCalibration.ViewModels;
using BelraRa.Modules.ValveCalibration.ViewModels;
using Prism.Events;

namespace BelraRa.Infrastructure.Maps
{
    // The enum, not the BelraRa.Views namespace of the program's views, which an unqualified
    // Views would name from here.
    using Views = BelraRa.Infrastructure.Enums.Views;

    internal sealed class ViewModelMap : ViewModelMapBase<Views>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ViewModelMap" /> class.
        /// </summary>
        /// <param name="eventAggregator">The event aggregator.</param>
        /// <param name="instrument">The instrument.</param>
        /// <param name="core">The core.</param>
        /// <param name="fixedPositionsViewModel">The fixed positions view model.</param>
        internal ViewModelMap(IEventAggregator eventAggregator, Instrument instrument, Core core, FixedPositionsViewModel fixedPositionsViewModel)
        {
            // Configuration registers core's own ConfigurationViewModel instance. Each later
            // ShallowCloneOfUnderLyingModel call is made separately, so every view model built
            // from one receives its own result.
            AddMapItem(Views.Configuration, core.ConfigurationViewModel);
            // Override is served by the static OverrideSettings.Current object, not by an instance
            // created here.
            AddMapItem(Views.Override, OverrideSettings.Current);
            AddMapItem(Views.Method, new MethodViewModel(eventAggregator, core.ConfigurationViewModel.ShallowCloneOfUnderLyingModel()));
            AddMapItem(Views.LeakCheck, new LeakCheckParametersViewModel(eventAggregator, core));
            AddMapItem(Views.Sequence, new TabSequenceViewModel(eventAggregator, core.SequenceViewModel, core.ConfigurationViewModel));

            // The default temperatures file is loaded before registration, so it is already loaded
            // by the time the map holds this view model.
            var tempVm = new TemperaturesViewModel(eventAggregator);
            tempVm.LoadDefaultFile();
            AddMapItem(Views.Temperatures, tempVm);

            AddMapItem(Views.Diagnostics, new TabDiagnosticsViewModel(eventAggregator, core));
            // The master diagnostics view model gets no key of its own; only its four sub view
            // models are registered. It must be built before the Display view model below, which
            // takes it as an argument.
            var masterDiagnosticsVm = new MasterDiagnosticsViewModel(eventAggregator, instrument, core.ConfigurationViewModel.ShallowCloneOfUnderLyingModel());
            AddMapItem(Views.DiagnosticsTowers, masterDiagnosticsVm.E7016Diagnostics);
            AddMapItem(Views.Diagnostics7032D, masterDiagnosticsVm.E7032DDiagnostics);
            AddMapItem(Views.Diagnostics7200, masterDiagnosticsVm.E7200Diagnostics);
            AddMapItem(Views.Diagnostics7650, masterDiagnosticsVm.E7650Diagnostics);

            AddMapItem(Views.Display, new MasterDisplayViewModel(eventAggregator, instrument, core.ConfigurationViewModel.ShallowCloneOfUnderLyingModel(), masterDiagnosticsVm));
            AddMapItem(Views.FlowRate, new TabFlowRateViewModel(eventAggregator, core));
            AddMapItem(Views.ValveCalibration, new TabValveCalibrationViewModel(eventAggregator, core));

            // Only the view model wrapping this controller is registered; the controller itself
            // has no key.
            var uniCal7200Controller = new UniCal7200Controller(eventAggregator, instrument, core.ConfigurationViewModel.ShallowCloneOfUnderLyingModel());
            AddMapItem(Views.Unical7200, new UniCal7200ViewModel(eventAggregator, uniCal7200Controller));

            AddMapItem(Views.UnicalTowers, new UniCalTowersViewModel(eventAggregator, instrument));
            // This UniCal7650ViewModel is passed as a controller into the tab view model, and only
            // the tab is registered under Unical7650.
            var uniCal7650Controller = new UniCal7650ViewModel(eventAggregator, instrument);
            AddMapItem(Views.Unical7650, new Tab7650CalibrationViewModel(eventAggregator, uniCal7650Controller, fixedPositionsViewModel, core.ConfigurationViewModel));

            // The process is taken from core.ProcessMap, so core must already hold a
            // RealTimeCalibrationProcess when this map is built.
            var realTimeCalibrationViewModel = new RealTimeCalibrationViewModel(eventAggregator, core.ProcessMap.GetProcess<RealTimeCalibrationProcess>());
            realTimeCalibrationViewModel.LoadDefaultFile();
            AddMapItem(Views.RealTimeCalibration, realTimeCalibrationViewModel);
        }
    }
}

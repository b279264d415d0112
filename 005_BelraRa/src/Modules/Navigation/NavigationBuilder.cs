/*
 * Builds the navigation view models from the shared event aggregator, instrument, core and
 * fixed-positions view model. Each override fills one field that later overrides read. The process
 * map and view model map must exist before the left nav bar map, and the left nav bar view model
 * needs that map plus the top nav bar. Finish then refreshes the nav bars, instrument, core,
 * configuration and methods, and selects the default top button. In test mode the constructor also
 * writes CSV reports of the C2 and C117 process steps.
 */
using Belrador.Common.Modules.Navigation.Builder;
using BelraRa.Infrastructure.Maps;
using BelraRa.Modules.Configuration.ViewModels;
using BelraRa.Modules.Methods.ViewModels;
using BelraRa.Modules.Sequence.ViewModels;
using Prism.Events;
using BelraRa.Models.Core;
using BelraRa.Models.Instruments;
using BelraRa.Properties;
using Belrador.Instruments.AutoSamplers.E7650.ViewModels;

namespace BelraRa.Modules.Navigation
{
   internal sealed class NavigationBuilder : NavigationBuilderBase
   {
      private readonly Core _Core;
      private readonly IEventAggregator _EventAggregator;
      private readonly Instrument _Instrument;
      private readonly FixedPositionsViewModel _FixedPositionsViewModel;
      private LeftNavBarMap _LeftNavBarMap;
      private ProcessMap _ProcessMap;

      internal NavigationBuilder(IEventAggregator eventAggregator, Instrument instrument, Core core, FixedPositionsViewModel fixedPositionsViewModel)
      {
         _EventAggregator = eventAggregator;
         _Instrument = instrument;
         _Core = core;
         _FixedPositionsViewModel = fixedPositionsViewModel;
         // SequenceViewModel is taken from the core here rather than built by one of the
         // overrides.
         SequenceViewModel = core.SequenceViewModel;

         // Test code to generate CSV file on step changes.
         if (Settings.Default.IsTestMode)
         {
            // In test mode a C2 process is created only to write its step report. The C117 block
            // below does the same for C117.
            Modules.C2.Process.C2Process proc = new Modules.C2.Process.C2Process(eventAggregator, core);
            proc.GenerateC2StepsCSVReport();
         }

         // Test code to generate CSV file on step changes.
         if (Settings.Default.IsTestMode)
         {
            Modules.C117.Process.C117Process proc = new Modules.C117.Process.C117Process(eventAggregator, core);
            proc.GenerateC117StepsCSVReport();
         }

      }

      internal LeftNavBarViewModel LeftNavBarViewModel { get; private set; }

      internal SequenceViewModel SequenceViewModel { get; private set; }

      internal TabControlViewModel TabControlViewModel { get; private set; }

      internal TopNavBarViewModel TopNavBarViewModel { get; private set; }

      internal ViewModelMap ViewModelMap { get; private set; }

      protected override void BuildLeftNavBarMap()
      {
         // This reads _ProcessMap and ViewModelMap, so BuildProcessMap and BuildViewModelMap must
         // already have run; otherwise nulls are passed in.
         _LeftNavBarMap = new LeftNavBarMap(_ProcessMap, ViewModelMap, _Core.ClearErrorCommand);
      }

      protected override void BuildLeftNavBarViewModel()
      {
         // This dereferences TopNavBarViewModel and ViewModelMap, so a NullReferenceException is
         // thrown if BuildTopNavBarViewModel or BuildViewModelMap has not run first.
         LeftNavBarViewModel = new LeftNavBarViewModel(_EventAggregator, _LeftNavBarMap, TopNavBarViewModel.Collection, ViewModelMap.GetViewModel<MethodViewModel>().MethodViewItemMap);
      }

      /// <summary>
      /// The core's existing process map is shared, not copied.
      /// </summary>
      protected override void BuildProcessMap() { _ProcessMap = _Core.ProcessMap; }

      protected override void BuildTabControlViewModel()
      {
         TabControlViewModel = new TabControlViewModel(_EventAggregator, ViewModelMap);
      }

      protected override void BuildTopNavBarViewModel()
      {
         TopNavBarViewModel = new TopNavBarViewModel(_EventAggregator);
      }

      protected override void BuildViewModelMap()
      {
         // Later steps use this map to look up the method and configuration view models by type.
         ViewModelMap = new ViewModelMap(_EventAggregator, _Instrument, _Core, _FixedPositionsViewModel);
      }

      protected override void Finish()
      {
         // Every model is refreshed before the default top button is selected, which is the last
         // step.
         TopNavBarViewModel.Refresh();
         LeftNavBarViewModel.Refresh();
         _Instrument.Refresh();
         _Core.Refresh();
         ViewModelMap.GetViewModel<ConfigurationViewModel>().Refresh();
         ViewModelMap.GetViewModel<MethodViewModel>().Refresh();
         TopNavBarViewModel.SelectDefaultSelectedButton();
      }
   }
}

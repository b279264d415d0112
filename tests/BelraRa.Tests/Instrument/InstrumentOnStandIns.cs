using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using Belrador.Common.Modules.Method.Models;
using Belrador.Instruments.AutoSamplers.E7650.ViewModels;
using Belrador.MVVM.ViewModels.Base;
using BelraRa.Infrastructure.Directories;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.Configuration.Models;
using BelraRa.Modules.Configuration.ViewModels;
using Prism.Events;

namespace BelraRa.Tests.Instrument
{
    /// <summary>
    /// The instrument as InstrumentViewModel.Initialize builds it, on the device stand-ins (the
    /// boards and drives on port 0). The configuration view model is built as its constructor
    /// builds it, but for its inlet option views: those are WPF collection views, which do not
    /// load on Linux, and nothing the instrument or its steps do reads them.
    /// </summary>
    internal static class InstrumentOnStandIns
    {
        /// <summary>
        /// The instrument of the given type, with its default configuration (changed as the
        /// configuration screen would, if asked) saved as the default file and loaded, as the
        /// program finds it after its first start.
        /// </summary>
        internal static BelraRa.Models.Instruments.Instrument Create(IEventAggregator eventAggregator, E7200Types type = E7200Types.Is7200Cts, Action<ConfigurationViewModel> change = null)
        {
            Paths.Current.CreateDirectories();
            Files.Current.InstallUnicards();
            var configuration = CreateConfigurationViewModel(eventAggregator);
            configuration.SetDefaultValues(type);
            change?.Invoke(configuration);
            typeof(IOViewModelBase<ConfigurationModel>).GetMethod("SaveToDefaultFile", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(configuration, null);
            configuration.LoadDefaultFile();
            var positions = new FixedPositionsViewModel(eventAggregator,
                new ConfigurationSub(eventAggregator, configuration.ShallowCloneOfUnderLyingModel()));
            return new BelraRa.Models.Instruments.Instrument(eventAggregator, configuration, positions);
        }

        internal static ConfigurationViewModel CreateConfigurationViewModel(IEventAggregator eventAggregator)
        {
            const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
            var type = typeof(ConfigurationViewModel);
            var viewModel = (ConfigurationViewModel)RuntimeHelpers.GetUninitializedObject(type);
            typeof(IOViewModelBase<ConfigurationModel>).GetConstructor(Members, null, Type.EmptyTypes, null).Invoke(viewModel, null);
            type.GetMethod("InitializeHideBehaviorPublishers", Members).Invoke(viewModel, new object[] { eventAggregator });
            type.GetProperty("DefaultExtension", Members).SetValue(viewModel, "7200CTS.Config");
            type.GetProperty("DefaultSelectedExportFormat", Members).SetValue(viewModel, "7200CTS.Config");
            type.GetProperty("DefaultFolder", Members).SetValue(viewModel, Paths.Current.Configuration);
            type.GetField("_Publisher", Members).SetValue(viewModel, new ConfigurationPub(eventAggregator));
            type.GetField("_DefaultMethodChangedPublisher", Members).SetValue(viewModel, new DefaultMethodChangedPublisher(eventAggregator, "7200CTS"));
            type.GetProperty("Model", Members | BindingFlags.DeclaredOnly).SetValue(viewModel, new ConfigurationModel());
            type.GetMethod("InitializeTrayCollections", Members).Invoke(viewModel, null);
            type.GetMethod("SubscribeToEvents", Members).Invoke(viewModel, null);
            return viewModel;
        }
    }

    /// <summary>
    /// A core over the instrument for the steps of the processes, which take the instrument and
    /// the event aggregator from the core they are given. (The program's Core builds the sequence
    /// view model, whose inlet and tray views are WPF collection views.) It does nothing on its
    /// own ticks.
    /// </summary>
    internal sealed class StepCore : BelraRa.Models.Core.Base.CoreBase
    {
        internal StepCore(IEventAggregator eventAggregator, BelraRa.Models.Instruments.Instrument instrument)
            : base(eventAggregator, instrument)
        {
        }

        internal BelraRa.Models.Instruments.Instrument TheInstrument => Instrument;

        protected override void Tick()
        {
        }
    }
}

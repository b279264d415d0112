using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using Belrador.Common.Modules.ApplicationStatus.Publishers;
using Belrador.Common.Modules.ApplicationStatus.ViewModels;
using Belrador.Common.Modules.Method.Models;
using Belrador.Instruments.AutoSamplers.E7650.ViewModels;
using Belrador.MVVM.ViewModels.Base;
using BelraRa.Infrastructure.Directories;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Maps;
using BelraRa.Infrastructure.Models;
using BelraRa.Models.Core;
using BelraRa.Models.Core.Base;
using BelraRa.Models.Instruments;
using BelraRa.Modules.CoolDown.Process;
using BelraRa.Modules.IdleSetpoints.Process;
using BelraRa.Modules.Sequence.Models;
using BelraRa.Modules.Sequence.ViewModels;
using BelraRa.Modules.Configuration.Models;
using BelraRa.Modules.Configuration.ViewModels;
using Prism.Events;

namespace BelraRa.Tests.Instrument
{
    /// <summary>
    /// The instrument as InstrumentViewModel.Initialize builds it, on the device stand-ins (the
    /// boards and drives on port 0).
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
            return Create(eventAggregator, type, change, out _);
        }

        /// <summary>
        /// The program's Core over that instrument, built as its constructor builds it (process map,
        /// temperatures, idle and cool-down processes, a sequence of the default items), but for the
        /// database check and the idle setpoints it starts with; its timer is not started.
        /// </summary>
        internal static Core CreateCore(IEventAggregator eventAggregator, E7200Types type = E7200Types.Is7200Cts, Action<ConfigurationViewModel> change = null)
        {
            const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
            var instrument = Create(eventAggregator, type, change, out var configuration);
            var core = (Core)RuntimeHelpers.GetUninitializedObject(typeof(Core));
            typeof(CoreBase).GetConstructor(Members, null, new[] { typeof(IEventAggregator), typeof(BelraRa.Models.Instruments.Instrument) }, null).Invoke(core, new object[] { eventAggregator, instrument });
            var startupParameters = StartupParametersFactory.Create(eventAggregator, configuration);
            typeof(Core).GetField("<CoreParameters>k__BackingField", Members).SetValue(core, new CoreParameters());
            typeof(Core).GetField("_StartupParameters", Members).SetValue(core, startupParameters);
            typeof(Core).GetField("_Instrument", Members).SetValue(core, instrument);
            typeof(Core).GetField("_ApplicationUpTimePub", Members).SetValue(core, new ApplicationUpTimePublisher(eventAggregator, DateTime.Now));
            typeof(Core).GetField("_AggregatedIsBusyViewModel", Members).SetValue(core, new AggregatedIsBusyViewModel(eventAggregator, startupParameters.BusyStateProcessNames, null, false));
            var processMap = new ProcessMap(eventAggregator, core);
            typeof(Core).GetProperty("ProcessMap", Members).SetValue(core, processMap);
            typeof(Core).GetField("_IdleSetpointsProcess", Members).SetValue(core, processMap.GetProcess<IdleSetpointsProcess>(ProcessType.IdleSetpoints));
            typeof(Core).GetField("_CoolDownProcess", Members).SetValue(core, processMap.GetProcess<CoolDownProcess>(ProcessType.CoolDown));
            typeof(Core).GetMethod("InitializeConfigurationViewModel", Members).Invoke(core, null);
            typeof(Core).GetMethod("InitializeTemperaturesViewModel", Members).Invoke(core, null);
            typeof(Core).GetProperty("SequenceViewModel", Members).SetValue(core, new SequenceViewModel(eventAggregator, configuration.ShallowCloneOfUnderLyingModel()));
            return core;
        }

        /// <summary>The instrument a core built here runs on.</summary>
        internal static BelraRa.Models.Instruments.Instrument InstrumentOf(Core core)
            => (BelraRa.Models.Instruments.Instrument)typeof(Core).GetField("_Instrument", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(core);

        /// <summary>One tick of the core's timer.</summary>
        internal static void Tick(Core core)
            => typeof(Core).GetMethod("Tick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(core, null);

        private static BelraRa.Models.Instruments.Instrument Create(IEventAggregator eventAggregator, E7200Types type, Action<ConfigurationViewModel> change, out ConfigurationViewModel configuration)
        {
            Paths.Current.CreateDirectories();
            Files.Current.InstallUnicards();
            configuration = new ConfigurationViewModel(eventAggregator);
            configuration.SetDefaultValues(type);
            change?.Invoke(configuration);
            typeof(IOViewModelBase<ConfigurationModel>).GetMethod("SaveToDefaultFile", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(configuration, null);
            configuration.LoadDefaultFile();
            var positions = new FixedPositionsViewModel(eventAggregator,
                new ConfigurationSub(eventAggregator, configuration.ShallowCloneOfUnderLyingModel()));
            return new BelraRa.Models.Instruments.Instrument(eventAggregator, configuration, positions);
        }
    }

    /// <summary>
    /// A core over the instrument for the steps of the processes, which take the instrument and
    /// the event aggregator from the core they are given. It does nothing on its own ticks.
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

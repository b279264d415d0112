/*
 * Backs the sequence tab and decides whether the plain sequence grid is shown. It exposes the
 * shared SequenceViewModel and a RealTimeScheduleViewModel. It watches a ConfigurationSub built
 * over a shallow clone of the configuration model and re-raises IsSequenceGridVisible whenever
 * IsRealTimeEnabled or E7200Value changes there.
 */
using Belrador.MVVM.ViewModels.Base;
using BelraRa.Infrastructure.Extensions;
using BelraRa.Modules.Configuration.Models;
using BelraRa.Modules.Configuration.ViewModels;
using BelraRa.Modules.RealTimeSampling;
using Prism.Events;
using System.ComponentModel;

namespace BelraRa.Modules.Sequence.ViewModels
{
    public sealed class TabSequenceViewModel : BelradorViewModelBase
    {
        private readonly ConfigurationSub _Configuration;

        internal TabSequenceViewModel(IEventAggregator eventAggregator, SequenceViewModel sequenceViewModel, ConfigurationViewModel configuration)
        {
            SequenceViewModel = sequenceViewModel;

            _Configuration = new ConfigurationSub(eventAggregator, (IConfigurationModel)configuration.ShallowCloneOfUnderLyingModel());
            RealTimeScheduleViewModel = new RealTimeScheduleViewModel(eventAggregator, sequenceViewModel, configuration);

            _Configuration.PropertyChanged += _Configuration_PropertyChanged;
        }

        public RealTimeScheduleViewModel RealTimeScheduleViewModel { get; }
        public SequenceViewModel SequenceViewModel { get; }
        /// <summary>
        /// Hidden only when both hold: Is7200CtsC2orC117 is true for E7200Value and real time is
        /// enabled. Real time on with a non-matching 7200 value keeps the grid visible.
        /// </summary>
        public bool IsSequenceGridVisible => !_Configuration.E7200Value.Is7200CtsC2orC117() || !_Configuration.IsRealTimeEnabled;

        private void _Configuration_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(_Configuration.IsRealTimeEnabled) || e.PropertyName == nameof(_Configuration.E7200Value))
                this.RaisePropertyChanged(nameof(IsSequenceGridVisible));
        }
    }
}

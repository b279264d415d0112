using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.Configuration.ViewModels;
using Prism.Events;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace BelraRa.Modules.Sequence.Models
{
    /// <summary>
    /// The inlet positions a sequence row can pick. A position is visible while the configuration
    /// has an inlet on it, and follows later configuration changes.
    /// </summary>
    public sealed class SequenceInletOptionCollection : ObservableCollection<SequenceInletOption>, IDisposable
    {
        #region Fields

        private readonly ConfigurationSub _ConfigSub;

        #endregion Fields

        #region Constructors

        public SequenceInletOptionCollection(IEventAggregator eventAggregator)
        {
            Add(new SequenceInletOption(InletPositionTypes.One));
            Add(new SequenceInletOption(InletPositionTypes.Two));
            Add(new SequenceInletOption(InletPositionTypes.Three));
            Add(new SequenceInletOption(InletPositionTypes.Four));

            foreach (var item in this)
                item.PropertyChanged += Item_PropertyChanged;

            _ConfigSub = new ConfigurationSub(eventAggregator);
            _ConfigSub.PropertyChanged += ConfigSub_PropertyChanged;
            SetVisibility();
        }

        #endregion Constructors

        #region Events

        /// <summary>
        /// Raised when a property of an option changes; the sender is the option.
        /// </summary>
        public event PropertyChangedEventHandler CollectionItemPropertyChanged;

        #endregion Events

        #region Methods

        public void Dispose()
        {
            _ConfigSub.PropertyChanged -= ConfigSub_PropertyChanged;
            _ConfigSub.Dispose();

            foreach (var item in this)
                item.PropertyChanged -= Item_PropertyChanged;
        }

        private void ConfigSub_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            SetVisibility();
        }

        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            CollectionItemPropertyChanged?.Invoke(sender, e);
        }

        private InletTypes GetInletValue(InletPositionTypes position)
        {
            switch (position)
            {
                case InletPositionTypes.One:
                    return _ConfigSub.InletOneValue;
                case InletPositionTypes.Two:
                    return _ConfigSub.InletTwoValue;
                case InletPositionTypes.Three:
                    return _ConfigSub.InletThreeValue;
                case InletPositionTypes.Four:
                    return _ConfigSub.InletFourValue;
                default:
                    return InletTypes.Error;
            }
        }

        private void SetVisibility()
        {
            foreach (var item in this)
            {
                bool isVisible = GetInletValue(item.Value) != InletTypes.Error;
                if (item.IsVisible != isVisible)
                    item.IsVisible = isVisible;
            }
        }

        #endregion Methods
    }
}

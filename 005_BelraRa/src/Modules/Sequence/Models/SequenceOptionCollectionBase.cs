using Belrador.Common.Collections.OptionModels;
using BelraRa.Modules.Configuration.ViewModels;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace BelraRa.Modules.Sequence.Models
{
    /// <summary>
    /// Choices of a sequence row column whose options are visible only as the configuration allows;
    /// visibility follows later configuration changes.
    /// </summary>
    public abstract class SequenceOptionCollectionBase<TOption, TValue> : ObservableCollection<TOption>, IDisposable
        where TOption : OptionModelBase<TValue>
    {
        #region Constructors

        protected SequenceOptionCollectionBase(IEventAggregator eventAggregator, IEnumerable<TOption> options)
        {
            foreach (var option in options)
            {
                Add(option);
                option.PropertyChanged += Item_PropertyChanged;
            }

            ConfigSub = new ConfigurationSub(eventAggregator);
            ConfigSub.PropertyChanged += ConfigSub_PropertyChanged;
            SetVisibility();
        }

        #endregion Constructors

        #region Events

        /// <summary>
        /// Raised when a property of an option changes; the sender is the option.
        /// </summary>
        public event PropertyChangedEventHandler CollectionItemPropertyChanged;

        #endregion Events

        #region Properties

        protected ConfigurationSub ConfigSub { get; }

        #endregion Properties

        #region Methods

        public void Dispose()
        {
            ConfigSub.PropertyChanged -= ConfigSub_PropertyChanged;
            ConfigSub.Dispose();

            foreach (var item in this)
                item.PropertyChanged -= Item_PropertyChanged;
        }

        /// <summary>
        /// Whether the configuration allows the option of this value.
        /// </summary>
        protected abstract bool GetIsVisible(TValue value);

        private void ConfigSub_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            SetVisibility();
        }

        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            CollectionItemPropertyChanged?.Invoke(sender, e);
        }

        private void SetVisibility()
        {
            foreach (var item in this)
            {
                bool isVisible = GetIsVisible(item.Value);
                if (item.IsVisible != isVisible)
                    item.IsVisible = isVisible;
            }
        }

        #endregion Methods
    }
}

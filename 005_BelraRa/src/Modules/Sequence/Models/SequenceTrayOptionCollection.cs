using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.Configuration.ViewModels;
using Prism.Events;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace BelraRa.Modules.Sequence.Models
{
    /// <summary>
    /// The trays a sequence row can pick. A tray is visible while one of the configured inlets
    /// takes it (the same pairs SequenceItem.ValidateTrayValue accepts), and follows later
    /// configuration changes.
    /// </summary>
    public sealed class SequenceTrayOptionCollection : ObservableCollection<SequenceTrayOption>, IDisposable
    {
        #region Fields

        private readonly ConfigurationSub _ConfigSub;

        #endregion Fields

        #region Constructors

        public SequenceTrayOptionCollection(IEventAggregator eventAggregator)
        {
            foreach (var tray in new[] { TrayTypes.S, TrayTypes.T, TrayTypes.A, TrayTypes.B, TrayTypes.C, TrayTypes.D, TrayTypes.F, TrayTypes.O, TrayTypes.P })
                Add(new SequenceTrayOption(tray));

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

        private static bool IsTrayOfInlet(TrayTypes tray, InletTypes inlet)
        {
            switch (inlet)
            {
                case InletTypes.Error:
                case InletTypes.SingleCan:
                    return tray == TrayTypes.S;
                case InletTypes.E7016CA2:
                case InletTypes.E7016D:
                case InletTypes.E7032:
                case InletTypes.E7032D:
                    return tray == TrayTypes.T;
                case InletTypes.E7650:
                    return tray == TrayTypes.A || tray == TrayTypes.B || tray == TrayTypes.C
                        || tray == TrayTypes.D || tray == TrayTypes.F || tray == TrayTypes.O;
                case InletTypes.E7410:
                    return tray == TrayTypes.P;
                default:
                    return false;
            }
        }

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
            var inlets = new[] { _ConfigSub.InletOneValue, _ConfigSub.InletTwoValue, _ConfigSub.InletThreeValue, _ConfigSub.InletFourValue };

            foreach (var item in this)
            {
                bool isVisible = inlets.Any(inlet => IsTrayOfInlet(item.Value, inlet));
                if (item.IsVisible != isVisible)
                    item.IsVisible = isVisible;
            }
        }

        #endregion Methods
    }
}

/*
 * Builds temperature-zone and pressure-sensor view models from the event aggregator and gives
 * their channels fixed display labels. It then relabels the WaterTrap zone whenever the
 * configuration's E7200Value changes. The constructor creates the ConfigurationSub before
 * Initialize because SubscribeToEvents attaches to it. The change handler copies the new value
 * into _E7200Value and writes the configuration-specific label over the default. Dispose detaches
 * that handler and disposes the temperature-zone view model.
 */
using Belrador.MVVM.ViewModels.Base;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.Configuration.ViewModels;
using Prism.Events;
using System;
using System.ComponentModel;
using System.Windows.Threading;
namespace BelraRa.Infrastructure.ViewModels
{
    internal class DisplayNamesViewModel : BelradorViewModelBase, IDisposable
    {
        #region Fields
        private readonly ConfigurationSub _ConfigSub;
        private TemperatureZonesViewModel _TemperatureZonesViewModel;
        private PressureSensorsViewModel _PressureSensorsViewModel;
        /// <summary>
        /// Last E7200 type received from the configuration. Only the change handler writes it, so
        /// until the first change the default labels stay in place.
        /// </summary>
        private E7200Types _E7200Value;
        #endregion

        #region Constructors
        internal DisplayNamesViewModel(IEventAggregator eventAggregator) : base(eventAggregator)
        {
            // At design time nothing is created or subscribed, and every field stays unset.
            if (IsDesignTime == true)
                return;

            _ConfigSub = new ConfigurationSub(eventAggregator);
            Initialize();
        }
        #endregion
        #region Private Methods
        private void Initialize()
        {
            _TemperatureZonesViewModel = new TemperatureZonesViewModel(EventAggregator);
            _PressureSensorsViewModel = new PressureSensorsViewModel(EventAggregator);
            // Defaults are written before subscribing, so a later E7200Value change always
            // overwrites the WaterTrap default rather than being overwritten by it.
            SetDefaultDisplayNames();
            SubscribeToEvents();
        }
        private void SubscribeToEvents()
        {
            _ConfigSub.PropertyChanged += ConfigSub_PropertyChanged;
        }
        private void UnsubscribeFromEvents()
        {
            _ConfigSub.PropertyChanged -= ConfigSub_PropertyChanged;
        }
        private void ConfigSub_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change named E7200Value triggers relabelling; any other property change on
            // the configuration is ignored.
            if (e.PropertyName == nameof(ConfigurationViewModel.E7200Value))
            {
                _E7200Value = _ConfigSub.E7200Value;
                SetDisplayNamesByConfigurationType();
            }
        }
        private void SetDefaultDisplayNames()
        {
            // The first argument is the zone key and the second is the label shown. The same keys
            // are configured on the Unicard controllers.
            _TemperatureZonesViewModel.SetDisplayName("Trap1", "Trap 1");
            _TemperatureZonesViewModel.SetDisplayName("Trap2", "Trap 2");
            _TemperatureZonesViewModel.SetDisplayName("M1BulkHead", "M1 Bulkhead");
            _TemperatureZonesViewModel.SetDisplayName("M2BulkHead", "M2 Bulkhead");
            _TemperatureZonesViewModel.SetDisplayName("FrontRotary", "Front Rotary");
            _TemperatureZonesViewModel.SetDisplayName("BackRotary", "Back Rotary");
            _TemperatureZonesViewModel.SetDisplayName("GCTransferLine", "GC Transfer Line");
            _TemperatureZonesViewModel.SetDisplayName("SampleTransferLine", "Sample Transfer Line");
            _TemperatureZonesViewModel.SetDisplayName("WaterTrap", "Water Trap");
            _TemperatureZonesViewModel.SetDisplayName("C2FBlock", "C2S Block");
            _TemperatureZonesViewModel.SetDisplayName("C2F", "C2S");
            _TemperatureZonesViewModel.SetDisplayName("C2Trap", "C2 Trap");
            _PressureSensorsViewModel.Res1.DisplayName.SetValue("Res 1");
            _PressureSensorsViewModel.Res2.DisplayName.SetValue("Res 2");
        }
        /// <summary>
        /// Only two E7200 types change a label, and both change WaterTrap. For any other value the
        /// current WaterTrap label is left as it is, so moving from Is7200CtsC117 to a third type
        /// keeps the C2F Trap text.
        /// </summary>
        private void SetDisplayNamesByConfigurationType()
        {
            if (_E7200Value == E7200Types.Is7200CtsC117)
                _TemperatureZonesViewModel.SetDisplayName("WaterTrap", "C2F Trap");
            else if (_E7200Value == E7200Types.Is7200CtsC2)
                _TemperatureZonesViewModel.SetDisplayName("WaterTrap", "Water Trap");
        }
        #endregion
        #region IDisposable Members
        private bool _Disposed;
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// The _Disposed flag turns repeat calls into no-ops. Managed cleanup runs only when the
        /// call comes from Dispose().
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!_Disposed)
            {
                if (disposing)
                {
                    UnsubscribeFromEvents();
                    _TemperatureZonesViewModel?.Dispose();
                }

                _Disposed = true;
            }
        }
        #endregion
    }
}

/*
 * Backs the 7200 UniCal page with a single list of calibration items gathered from a
 * temperature-zone child view model and a pressure-sensor child view model. Initialize creates
 * both children and seeds their setpoints from the controller. It then reads the 7200
 * configuration type and builds the list, dropping items that type does not use. Apply pushes
 * setpoints through the children and the controller and sets RequireSave; Save persists the data
 * and clears it. A configuration change rebuilds the list, and Dispose detaches the handler and
 * disposes the child view models.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Belrador.MVVM.Commands;
using Belrador.MVVM.ViewModels.Base;
using Belrador.SL2.Models.Base;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.ViewModels;
using BelraRa.Modules.Configuration.ViewModels;
using Prism.Events;
using System.ComponentModel;
using Belrador.SL2.Interfaces;
using BelraRa.Infrastructure.Extensions;

namespace BelraRa.Modules.UnicardCalibration.ViewModels
{
    /// <summary>
    /// The view model for the 7200 UniCal page.
    /// </summary>
    public class UniCal7200ViewModel : BelradorViewModelBase, IDisposable
    {
        #region - Data Members -

        /// <summary>
        /// Supplies the sync, apply, save and communication state; it is null on the designer path.
        /// </summary>
        private readonly UniCal7200Controller _UniCal7200Controller;
        private PressureSensorsViewModel _PressureSensorsViewModel;

        private TemperatureZonesViewModel _TemperatureZonesViewModel;
        private DisplayNamesViewModel _DisplayNamesViewModel;
        /// <summary>
        /// Source of E7200Value; its PropertyChanged event triggers a rebuild of the list.
        /// </summary>
        private ConfigurationSub _ConfigSub;
        private E7200Types _E7200Value;

        /// <summary>
        /// Set to true by Apply and back to false by Save.
        /// </summary>
        private bool _RequireSave;
        private bool _Disposed;

        #endregion

        #region - Ctor/Dctor -

        /// <summary>
        /// The default constructor used with Designer.
        /// </summary>
        public UniCal7200ViewModel() : base(null)
        {
            // Designer path: nothing is initialized, so commands and collections stay null.
            if (IsDesignTime)
            {

            }
        }

        /// <summary>
        /// The preferred contrutor. It provides an <see cref="IEventAggregator"/> via Dependency Injection 
        /// (DI) and the <see cref="UniCal7200Controller"/> that gives access to the instrument.
        /// </summary>
        /// <param name="eventAggregator">The <see cref="IEventAggregator"/> used to publish and subscribe 
        /// to events.</param>
        /// <param name="controller">The controller that loads, applies and saves the instrument's
        /// calibration data.</param>
        internal UniCal7200ViewModel(IEventAggregator eventAggregator, UniCal7200Controller controller) : base(eventAggregator)
        {
            if (IsDesignTime)
            {
                // In design time, Initialize is skipped and the controller is not stored.
                return;
            }

            _UniCal7200Controller = controller;

            Initialize();
        }

        #endregion

        #region - Public Properties -

        public ObservableCollection<IComponentValue<double>> UnicardCalibrationItems { get; private set; }

        public BelradorCommand ApplyUnicardCalibrationCommand { get; private set; }

        public BelradorCommand SaveUnicardCalibrationCommand { get; private set; }

        public E7200Types E7200Value { get => _E7200Value; private set => SetProperty(ref _E7200Value, value); }

        public bool RequireSave { get => _RequireSave; private set => SetProperty(ref _RequireSave, value); }

        #endregion

        #region - Methods -

        /// <summary>
        /// Callback function that determines if ApplyUnicardCalibrationCommand and SaveUnicardCalibrationCommand is active(enabled).
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        private bool ApplySaveUnicardCalibrationCanExecute(object arg)
        {
            // Both commands share this predicate, so Apply and Save are enabled and disabled
            // together.
            return _UniCal7200Controller.IsCommunicating;
        }

        /// <summary>
        /// The function carried out when user clicks on "Apply" Button
        /// </summary>
        /// <param name="args"></param>
        private void ApplyUnicardCalibrationSetpoints(object args)
        {

            // The child view models apply before the controller applies the instrument's
            // setpoints. RequireSave then marks that the applied values have not yet been saved.
            _TemperatureZonesViewModel.ApplyAllZeroGainSetpoints();
            _PressureSensorsViewModel.ApplyAllZeroGainSetpoints();
            _UniCal7200Controller.ApplyCalibraitonData();
            RequireSave = true;
        }

        #region Initialization
        /// <summary>
        /// Initialize.
        /// </summary>
        private void Initialize()
        {
            // Each child is synced from the controller right after it is created, before any item
            // reaches the displayed list.
            _PressureSensorsViewModel = new PressureSensorsViewModel(EventAggregator);
            _UniCal7200Controller.SyncPressureSensorsCalibrationData(_PressureSensorsViewModel.GetPressureSensors());

            _TemperatureZonesViewModel = new TemperatureZonesViewModel(EventAggregator);
            _UniCal7200Controller.SyncTemperatureZonesCalibrationData(_TemperatureZonesViewModel.GetTemperatureZones());

            _DisplayNamesViewModel = new DisplayNamesViewModel(EventAggregator);

            _ConfigSub = new ConfigurationSub(EventAggregator);
            // E7200Value must be set before the list is built, because the removal step reads it.
            E7200Value = _ConfigSub.E7200Value;

            ApplyUnicardCalibrationCommand = new BelradorCommand(ApplyUnicardCalibrationSetpoints, ApplySaveUnicardCalibrationCanExecute);
            SaveUnicardCalibrationCommand = new BelradorCommand(SaveUnicardCalibrationSetpoints, ApplySaveUnicardCalibrationCanExecute);

            // The collection is created once; later updates clear and refill this same instance,
            // so bindings to it stay valid.
            UnicardCalibrationItems = new ObservableCollection<IComponentValue<double>>();
            UpdateUnicardCalibrationItems();

            // A freshly loaded page starts with nothing to save.
            RequireSave = false;

            // The configuration handler is attached last, so a change cannot trigger a rebuild
            // before the children and the collection exist.
            SubscribeToEvents();
        }

        private void SaveUnicardCalibrationSetpoints(object args)
        {
            _UniCal7200Controller.SaveCalibrationData();
            // Cleared only after SaveCalibrationData returns, so an exception thrown by the save
            // leaves RequireSave true.
            RequireSave = false;
        }
        #endregion

        #region - - Subscribe/Unsubscribe To Events - -
        private void SubscribeToEvents()
        {
            // The null check guards against a design-time instance, where _ConfigSub was never
            // created.
            if (_ConfigSub != null) _ConfigSub.PropertyChanged += ConfigSub_PropertyChanged;
        }

        private void UnsubscribeFromEvents()
        {
            if (_ConfigSub != null) _ConfigSub.PropertyChanged -= ConfigSub_PropertyChanged;
        }
        #endregion

        #region - - Event Handling - -
        /// <summary>
        /// Callback function that captures configured instrument property changed events. If E7200Value property 
        /// changes, set enum to E7200Value.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConfigSub_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other property changes are ignored. A type change updates E7200Value first and then
            // rebuilds, so the filter uses the new type.
            if (e.PropertyName == nameof(ConfigurationSub.E7200Value))
            {
                E7200Value = _ConfigSub.E7200Value;
                UpdateUnicardCalibrationItems();
            }
        }
        #endregion

        /// <summary>
        /// Rebuilds the list from scratch: all zones first, then all sensors, then removes those
        /// the current type does not use.
        /// </summary>
        private void UpdateUnicardCalibrationItems()
        {
            UnicardCalibrationItems.Clear();
            
            foreach (var temperatureZone in _TemperatureZonesViewModel.GetTemperatureZones()) UnicardCalibrationItems.Add(temperatureZone);
            foreach (var pressureSensor in _PressureSensorsViewModel.GetPressureSensors()) UnicardCalibrationItems.Add(pressureSensor);

            RemoveUnusedItemsByConfigurationType();
        }

        /// <summary>
        /// Type 7200 CTS drops four temperature zones and both Res pressure sensors. Type 7200 CTS
        /// C2 drops only Res1 and Res2, and any other type keeps every item. Remove on an item not
        /// in the list returns false and changes nothing.
        /// </summary>
        private void RemoveUnusedItemsByConfigurationType()
        {
            if (E7200Value.Is7200Cts())
            {
                UnicardCalibrationItems.Remove(_TemperatureZonesViewModel.WaterTrap);
                UnicardCalibrationItems.Remove(_TemperatureZonesViewModel.C2FBlock);
                UnicardCalibrationItems.Remove(_TemperatureZonesViewModel.C2F);
                UnicardCalibrationItems.Remove(_TemperatureZonesViewModel.C2Trap);

                UnicardCalibrationItems.Remove(_PressureSensorsViewModel.Res1);
                UnicardCalibrationItems.Remove(_PressureSensorsViewModel.Res2);
            }
            else if (E7200Value.Is7200CtsC2())
            {
                UnicardCalibrationItems.Remove(_PressureSensorsViewModel.Res1);
                UnicardCalibrationItems.Remove(_PressureSensorsViewModel.Res2);
            }
        }

        #endregion

        #region - IDisposable Implementation

        /// <summary>
        /// Dispose of the underlying resources is possible.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose of the underlying resources is possible.
        /// </summary>
        /// <param name="disposing">True to dispose managed objects.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (!_Disposed)
            {
                if (disposing)
                {
                    // The handler is removed before the children are disposed. The controller came
                    // in through the constructor and is not disposed here.
                    UnsubscribeFromEvents();
                    _DisplayNamesViewModel?.Dispose();
                    _PressureSensorsViewModel?.Dispose();
                    _TemperatureZonesViewModel?.Dispose();
                }
                _Disposed = true;
            }
        }

        #endregion
    }
}

/*
 * Presents the valve-calibration tab by forwarding the start and stop commands and the valves view
 * model of the ValveCalibrationProcess taken from the core's process map, while owning its own
 * pressure and voltage sensor view models. It re-announces changes of the configuration's
 * HasLoopValve flag under the same property name, so bindings on this view model follow the
 * configuration. The constructor attaches that handler, and Dispose removes it before disposing
 * the two sensor view models.
 */
using BelraRa.Models.Core;
using Belrador.MVVM.Commands;
using Belrador.MVVM.ViewModels.Base;
using Prism.Events;
using BelraRa.Infrastructure.ViewModels;
using BelraRa.Modules.ValveCalibration.Process;
using System;
using System.ComponentModel;
using BelraRa.Infrastructure.Enums;

namespace BelraRa.Modules.ValveCalibration.ViewModels
{
    public class TabValveCalibrationViewModel :
        BelradorViewModelBase, IDisposable
    {
        #region Constructor
        /// <summary>
        /// Passes no event aggregator and assigns no fields, so _Core and the process stay null;
        /// only the internal constructor wires them up.
        /// </summary>
        public TabValveCalibrationViewModel() : base(null)
        {
            if (IsDesignTime)
            {
            }
        }

        internal TabValveCalibrationViewModel(
            IEventAggregator eventAggregator,
            Core core
        ) : base(eventAggregator)
        {
            if (IsDesignTime) return;

            _Core = core;
            _ValveCalibrationProcess = core.ProcessMap.GetProcess<ValveCalibrationProcess>(ProcessType.ValveCalibration);
            PressureSensors = new PressureSensorsViewModel(EventAggregator);
            Voltages = new VoltageSensorsViewModel(EventAggregator);

            // Subscribing last means _Core is already assigned when the handler is attached.
            SubscribeToEvents();
        }

        #endregion

        #region Commands and Properties
        /// <summary>
        /// Read straight from the configuration on each get; the handler below raises the change
        /// notification, since this getter has no backing field.
        /// </summary>
        public bool HasLoopValve { get => _Core.ConfigurationViewModel.HasLoopValve; }

        /// <summary>
        /// Start and Stop are the process's own command instances, so their enabled state follows
        /// the process.
        /// </summary>
        public BelradorCommand StartCommand { get => _ValveCalibrationProcess.StartCommand; }

        public BelradorCommand StopCommand { get => _ValveCalibrationProcess.StopCommand; }

        public PressureSensorsViewModel PressureSensors { get; private set; }

        public ValvesCalibrationViewModel ValvesCalibrationViewModel { get => _ValveCalibrationProcess.ValvesCalibrationViewModel; }

        public VoltageSensorsViewModel Voltages { get; private set; }

        #endregion

        #region Private Methods

        private void SubscribeToEvents()
        {
            _Core.ConfigurationViewModel.PropertyChanged += ConfigurationViewModel_PropertyChanged;
        }

        private void UnsubscribeFromEvents()
        {
            _Core.ConfigurationViewModel.PropertyChanged -= ConfigurationViewModel_PropertyChanged;
        }
        #endregion

        #region Handlers
        private void ConfigurationViewModel_PropertyChanged(
            object sender,
            PropertyChangedEventArgs e
        )
        {
            // Only HasLoopValve is relayed, under the configuration's own property name, which
            // matches this property; every other configuration change is ignored.
            if (e.PropertyName == nameof(_Core.ConfigurationViewModel.HasLoopValve))
                RaisePropertyChanged(e.PropertyName);
        }

        #endregion

        #region Private Fields
        private readonly Core _Core;
        private readonly ValveCalibrationProcess _ValveCalibrationProcess;
        #endregion

        #region Dispose

        private bool _Disposed;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The ValvesCalibrationViewModel belongs to the valve-calibration process and is not disposed here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // The flag turns repeated Dispose calls into no-ops; unsubscribing first stops
            // configuration changes reaching a view model whose children are being disposed.
            if (!_Disposed)
            {
                if (disposing)
                {
                    UnsubscribeFromEvents();

                    PressureSensors?.Dispose();
                    Voltages?.Dispose();
                }
                _Disposed = true;
            }
        }
        #endregion
    }
}

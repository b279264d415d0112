/*
 * Valves diagnostics panel for the 7032D. Four toggle commands write a boolean, parsed from the
 * command parameter, straight to the instrument's valve model. A separate E7032DValvesViewModel,
 * built from the event aggregator, supplies the valve states for display. Any property change on
 * that view model is relayed as a change of Valves, so bindings under Valves refresh. Disposal
 * unhooks the relay and disposes that view model before the base class disposes the instrument.
 */
using Belrador.Instruments.AutoSamplers.Rotary.Models.E7032D;
using Belrador.MVVM.Commands;
using BelraRa.Models.Instruments;
using Prism.Events;
using System.ComponentModel;

namespace BelraRa.Modules.Diagnostics.ViewModels.E7032D
{
    public class E7032DDiagnosticsValvesViewModel : E7032DDiagnosticsComponentViewModelBase
    {
        #region Fields

        /// <summary>
        /// The instrument's valve model that the toggle commands set.
        /// </summary>
        private readonly E7032DValves _Valves;

        /// <summary>
        /// Kept separate from the base class flag, because the base keeps its own private one.
        /// </summary>
        private bool _Disposed;

        #endregion

        #region Constructors

        public E7032DDiagnosticsValvesViewModel()
        {
            if (IsDesignTime)
            {
                return;
            }
        }

        internal E7032DDiagnosticsValvesViewModel(IEventAggregator eventAggregator, Instrument instrument)
            : base(eventAggregator, instrument)
        {
            if (IsDesignTime)
                return;

            _Valves = instrument.RotaryAutoSamplers.Instrument7032D.Valves;

            Initialize();
        }

        #endregion

        #region Properties

        public E7032DValvesViewModel Valves { get; private set; }

        public BelradorCommand CryoValveToggleCommand { get; private set; }
        public BelradorCommand PressurizeValveToggleCommand { get; private set; }
        public BelradorCommand InjectGasValveToggleCommand { get; private set; }
        public BelradorCommand BackFlushControlValveToggleCommand { get; private set; }

        #endregion

        #region Methods

        #region Initialization

        private void Initialize()
        {
            Valves = new E7032DValvesViewModel(EventAggregator);

            // All four commands use the base CanExecute, so they are enabled only while the
            // instrument is communicating.
            CryoValveToggleCommand = new BelradorCommand(CryoValveToggleCommandExecute, CanExecute, true);
            PressurizeValveToggleCommand = new BelradorCommand(PressurizeValveToggleCommandExecute, CanExecute, true);
            InjectGasValveToggleCommand = new BelradorCommand(InjectGasValveToggleCommandExecute, CanExecute, true);
            BackFlushControlValveToggleCommand = new BelradorCommand(BackFlushControlValveToggleCommandExecute, CanExecute, true);

            SubscribeToEvents();
        }

        #endregion

        private void SubscribeToEvents()
        {
            Valves.PropertyChanged += Valves_PropertyChanged;
        }

        private void UnsubscribeFromEvents()
        {
            Valves.PropertyChanged -= Valves_PropertyChanged;
        }

        /// <summary>
        /// Raising Valves rather than the changed name makes views bound through Valves re-read
        /// whichever valve changed.
        /// </summary>
        private void Valves_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(nameof(Valves));
        }

        private void CryoValveToggleCommandExecute(object arg)
        {
            // A parameter that is null or cannot be parsed as a boolean switches the valve off.
            _Valves.CryoValve = GetBoolParameter(arg);
        }

        private void PressurizeValveToggleCommandExecute(object arg)
        {
            _Valves.PressurizeValve = GetBoolParameter(arg);
        }

        private void InjectGasValveToggleCommandExecute(object arg)
        {
            _Valves.InjectGasValve = GetBoolParameter(arg);
        }

        private void BackFlushControlValveToggleCommandExecute(object arg)
        {
            _Valves.BackFlushControlValve = GetBoolParameter(arg);
        }

        protected override void Dispose(bool disposing)
        {
            if (_Disposed)
                return;

            if (disposing)
            {
                // Dispose of managed resources.
                UnsubscribeFromEvents();

                Valves?.Dispose();
            }

            // The flag is set before calling the base, which has its own guard, so each level
            // disposes once.
            _Disposed = true;

            base.Dispose(disposing);
        }

        #endregion
    }
}

/*
 * Exposes the eight temperature zones of one 7650 instrument for calibration editing and tracks
 * whether gain or zero edits still need saving. On construction it subscribes to the gain and zero
 * events, asks every zone to load its stored setpoints, and builds the apply and save commands.
 * Apply pushes the setpoints of every zone. Save writes the instrument's calibration data and
 * clears the pending flag, and any later gain or zero event sets the flag again. Disposal drops
 * the two event subscriptions.
 */
using Belrador.Instruments.AutoSamplers.E7650;
using Belrador.MVVM.Commands;
using Belrador.MVVM.ViewModels.Base;
using Belrador.SL2.Interfaces;
using Belrador.SL2.Models.Base;
using Belrador.SLX.Events;
using BelraRa.Models.Instruments;
using BelraRa.Models.Instruments.E7650;
using Prism.Events;
using System;

namespace BelraRa.Modules.E7650Calibration.ViewModels
{
    public class UniCal7650ViewModel : BelradorViewModelBase, ITemperatureZones7650, ITemperatureZones16, ITemperatureZones17, IDisposable
    {
        #region Fields

        /// <summary>
        /// Taken from the instrument passed to the internal constructor; on the designer path it
        /// stays null and no zone is loaded.
        /// </summary>
        private readonly InstrumentE7650 _Instrument7650;

        private bool _RequireSave;
        private bool _Disposed;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Designer constructor: no instrument, subscriptions or commands are set up.
        /// </summary>
        public UniCal7650ViewModel() : base(null)
        {
            if (IsDesignTime) { }
        }

        internal UniCal7650ViewModel(IEventAggregator eventAggregator, Instrument instrument) : base(eventAggregator)
        {
            // Under the designer nothing below runs, so both commands stay null.
            if (IsDesignTime) return;
            _Instrument7650 = instrument.Instrument7650;
            SubscribeToEvents();
            LoadUnicardCalibration();
            ApplyUnicardCalibrationCommand = new BelradorCommand(ApplyUnicardCalibrationExecute, ApplyUnicardCalibrationCanExecute, false);
            SaveUnicardCalibrationCommand = new BelradorCommand(SaveUnicardCalibrationExecute, SaveUnicardCalibrationCanExecute, false);
            // Written to the field rather than the property, so it clears any flag set during the
            // loading above without raising a change notification.
            _RequireSave = false;
        }

        #endregion Constructors

        #region Properties

        public BelradorCommand ApplyUnicardCalibrationCommand { get; private set; }
        public BelradorCommand SaveUnicardCalibrationCommand { get; private set; }

        #region Unicard Calibration Properties
        /// <summary>
        /// Each zone property reads through the instrument's TemperatureZones on every access; the
        /// view model keeps no zone of its own.
        /// </summary>
        public ITemperatureZone<double> Aux1 { get => _Instrument7650.TemperatureZones.Aux1; }
        public ITemperatureZone<double> Aux2 { get => _Instrument7650.TemperatureZones.Aux2; }
        public ITemperatureZone<double> Gripper { get => _Instrument7650.TemperatureZones.Gripper; }
        public ITemperatureZone<double> Junction { get => _Instrument7650.TemperatureZones.Junction; }
        public ITemperatureZone<double> Loop { get => _Instrument7650.TemperatureZones.Loop; }
        public ITemperatureZone<double> Oven { get => _Instrument7650.TemperatureZones.Oven; }
        public ITemperatureZone<double> TransferLine { get => _Instrument7650.TemperatureZones.TransferLine; }
        public ITemperatureZone<double> TransferLineTo7200 { get => _Instrument7650.TemperatureZones.TransferLineTo7200; }

        /// <summary>
        /// Becomes true after any gain or zero event and false again once a save completes; changes
        /// are reported through SetProperty.
        /// </summary>
        public bool RequireSave
        {
            get { return _RequireSave; }
            private set
            {
                SetProperty(ref _RequireSave, value);
            }
        }
        #endregion Unicard Calibration Properties        

        #endregion Properties

        #region Methods

        #region ApplyUnicardCalibration Command Methods
        /// <summary>
        /// Always true, so the apply command is never disabled.
        /// </summary>
        private bool ApplyUnicardCalibrationCanExecute(object arg)
        {
            return true;
        }

        /// <summary>
        /// Walks the eight zones in the same fixed order as loading and applies gain and then zero
        /// for each zone; an exception from one zone stops the walk and leaves the later zones
        /// unapplied.
        /// </summary>
        private void ApplyUnicardCalibrationExecute(object arg)
        {
            ApplySetpoints(_Instrument7650.TemperatureZones.Gripper);
            ApplySetpoints(_Instrument7650.TemperatureZones.TransferLine);
            ApplySetpoints(_Instrument7650.TemperatureZones.Oven);
            ApplySetpoints(_Instrument7650.TemperatureZones.Aux1);
            ApplySetpoints(_Instrument7650.TemperatureZones.Aux2);
            ApplySetpoints(_Instrument7650.TemperatureZones.Loop);
            ApplySetpoints(_Instrument7650.TemperatureZones.Junction);
            ApplySetpoints(_Instrument7650.TemperatureZones.TransferLineTo7200);
        }

        private void LoadUnicardCalibration()
        {
            LoadSetpoints(_Instrument7650.TemperatureZones.Gripper);
            LoadSetpoints(_Instrument7650.TemperatureZones.TransferLine);
            LoadSetpoints(_Instrument7650.TemperatureZones.Oven);
            LoadSetpoints(_Instrument7650.TemperatureZones.Aux1);
            LoadSetpoints(_Instrument7650.TemperatureZones.Aux2);
            LoadSetpoints(_Instrument7650.TemperatureZones.Loop);
            LoadSetpoints(_Instrument7650.TemperatureZones.Junction);
            LoadSetpoints(_Instrument7650.TemperatureZones.TransferLineTo7200);
        }

        private void ApplySetpoints(ICalibrationItems item)
        {
            item.Gain.ApplySetpoint();
            item.Zero.ApplySetpoint();
        }

        private void LoadSetpoints(ICalibrationItems item)
        {
            item.Gain.LoadSetpoint();
            item.Zero.LoadSetpoint();
        }

        /// <summary>
        /// The event payload is ignored: any gain event published on the aggregator, from whatever
        /// source, marks the calibration as unsaved; zero events do the same below.
        /// </summary>
        private void OnGainChangedCallBack(GainEventArgs e)
        {
            RequireSave = true;
        }

        private void OnZeroChangedCallBack(ZeroEventArgs e)
        {
            RequireSave = true;
        }

        #endregion ApplyUnicardCalibration Command Methods

        #region SaveUnicardCalibrationCommand Methods
        private bool SaveUnicardCalibrationCanExecute(object arg)
        {
            return true;
        }

        /// <summary>
        /// The flag is cleared only after SaveCalibrationData returns, so if the save throws,
        /// RequireSave stays true.
        /// </summary>
        private void SaveUnicardCalibrationExecute(object arg)
        {
            _Instrument7650.SaveCalibrationData();
            RequireSave = false;
        }

        #endregion SaveUnicardCalibrationCommand Methods

        /// <summary>
        /// The null-conditional calls skip subscription when no event aggregator was supplied, and
        /// in that case RequireSave never becomes true.
        /// </summary>
        private void SubscribeToEvents()
        {
            EventAggregator?.GetEvent<GainEvent>().Subscribe(OnGainChangedCallBack);
            EventAggregator?.GetEvent<ZeroEvent>().Subscribe(OnZeroChangedCallBack);
        }

        private void UnsubscribesFromEvents()
        {
            EventAggregator?.GetEvent<GainEvent>().Unsubscribe(OnGainChangedCallBack);
            EventAggregator?.GetEvent<ZeroEvent>().Unsubscribe(OnZeroChangedCallBack);
        }

        #region Dispose
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Only an explicit Dispose unsubscribes, so the callbacks stop setting RequireSave after
        /// disposal; the flag makes repeated calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_Disposed)
            {
                if (disposing)
                {
                    UnsubscribesFromEvents();
                }
                this._Disposed = true;
            }
        }
        #endregion Dispose

        #endregion Methods
    }
}

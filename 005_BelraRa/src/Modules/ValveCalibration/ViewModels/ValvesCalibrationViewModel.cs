/*
 * View model for editing valve calibration settings, stored as files with the "7200.Valves"
 * extension in the configuration folder. Each property reads and writes a ValvesCalibrationModel
 * held in _Model, and the Model setter moves a ValvesCalibrationPub from the old model to the new
 * one. When the publisher reports a change, this class marks the file as unsaved and re-raises the
 * same property name. A ConfigurationSub keeps E7200Value in step with the configuration, and
 * loading a file makes the publisher republish all values. Dispose detaches these handlers and
 * releases the publisher.
 */
#region Using

using Belrador.MVVM.Commands;
using Belrador.MVVM.ViewModels;
using Belrador.MVVM.ViewModels.Base;
using BelraRa.Infrastructure.Directories;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Events;
using BelraRa.Modules.Configuration.ViewModels;
using BelraRa.Modules.ValveCalibration.Models;
using Prism.Events;
using System.ComponentModel;
using System.Xml.Serialization;

#endregion

namespace BelraRa.Modules.ValveCalibration.ViewModels
{
    public class ValvesCalibrationViewModel : IOViewModelBase<ValvesCalibrationModel>, IFileViewModel<ValvesCalibrationModel>, IValvesCalibrationModel
    {
        #region Fields

        /// <summary>
        /// Backing store for Model; it is replaced only through the Model setter, so the publisher
        /// stays attached to the current instance.
        /// </summary>
        private ValvesCalibrationModel _Model;
        /// <summary>
        /// Null at design time and after Dispose; the Model setter and the event methods check for
        /// null before using it.
        /// </summary>
        private ValvesCalibrationPub _Publisher;
        /// <summary>
        /// Created only when an event aggregator is supplied, so it stays null after the
        /// parameterless constructor.
        /// </summary>
        private ConfigurationSub _ConfigSub;
        private E7200Types _E7200Value;
        private readonly IEventAggregator _EventAggregator;

        private bool _Disposed;

        #endregion Fields

        #region CTOR
        /// <summary>
        /// Outside design time this calls Initialize with a null aggregator, so no ConfigurationSub
        /// is created and the publisher receives a null aggregator.
        /// </summary>
        public ValvesCalibrationViewModel()
        {
            if (IsDesignTime) { InitializeForDesignTime(); } else { Initialize(); }
        }

        /// <summary>
        /// At design time this returns before setting anything, which leaves Model, the publisher
        /// and the command all null.
        /// </summary>
        internal ValvesCalibrationViewModel(IEventAggregator eventAggregator)
        {
            if (IsDesignTime) return;
            _EventAggregator = eventAggregator;
            Initialize(eventAggregator);
        }

        #endregion CTOR

        #region Properties

        /// <summary>
        /// Changed only from the configuration subscriber, through SetProperty.
        /// </summary>
        public E7200Types E7200Value
        {
            get { return _E7200Value; }
            private set { SetProperty(ref _E7200Value, value); }
        }

        /// <summary>
        /// Each of these setters writes to Model without raising a notification of its own; the
        /// view is refreshed when Publisher_PropertyChanged re-raises the publisher's change. If
        /// Model is null, any getter or setter throws.
        /// </summary>
        public double LoopLowerFlowVoltage
        { get { return Model.LoopLowerFlowVoltage; } set { Model.LoopLowerFlowVoltage = value; } }

        public double LoopLowerOffVoltage
        { get { return Model.LoopLowerOffVoltage; } set { Model.LoopLowerOffVoltage = value; } }

        public double LoopLowerStallVoltage
        { get { return Model.LoopLowerStallVoltage; } set { Model.LoopLowerStallVoltage = value; } }

        public double LoopTargetFlush
        { get { return Model.LoopTargetFlush; } set { Model.LoopTargetFlush = value; } }

        public double LoopTargetInline
        { get { return Model.LoopTargetInline; } set { Model.LoopTargetInline = value; } }

        public double LoopTargetOff
        { get { return Model.LoopTargetOff; } set { Model.LoopTargetOff = value; } }

        public double LoopUpperFlowVoltage
        { get { return Model.LoopUpperFlowVoltage; } set { Model.LoopUpperFlowVoltage = value; } }

        public double LoopUpperOffVoltage
        { get { return Model.LoopUpperOffVoltage; } set { Model.LoopUpperOffVoltage = value; } }

        public double LoopUpperStallVoltage
        { get { return Model.LoopUpperStallVoltage; } set { Model.LoopUpperStallVoltage = value; } }

        /// <summary>
        /// Assigned once in Initialize, so it stays null at design time.
        /// </summary>
        public BelradorCommand ResetValveControlValuesCommand { get; set; }

        public double TrapLowerFlowVoltage
        { get { return Model.TrapLowerFlowVoltage; } set { Model.TrapLowerFlowVoltage = value; } }

        public double TrapLowerOffVoltage
        { get { return Model.TrapLowerOffVoltage; } set { Model.TrapLowerOffVoltage = value; } }

        public double TrapLowerStallVoltage
        { get { return Model.TrapLowerStallVoltage; } set { Model.TrapLowerStallVoltage = value; } }

        public double TrapTargetM1M2
        { get { return Model.TrapTargetM1M2; } set { Model.TrapTargetM1M2 = value; } }

        public double TrapTargetM2M3
        { get { return Model.TrapTargetM2M3; } set { Model.TrapTargetM2M3 = value; } }

        public double TrapTargetOff
        { get { return Model.TrapTargetOff; } set { Model.TrapTargetOff = value; } }

        public double TrapUpperFlowVoltage
        { get { return Model.TrapUpperFlowVoltage; } set { Model.TrapUpperFlowVoltage = value; } }

        public double TrapUpperOffVoltage
        { get { return Model.TrapUpperOffVoltage; } set { Model.TrapUpperOffVoltage = value; } }

        public double TrapUpperStallVoltage
        { get { return Model.TrapUpperStallVoltage; } set { Model.TrapUpperStallVoltage = value; } }

        public double TenPortTrapLowerFlowVoltage
        { get { return Model.TenPortTrapLowerFlowVoltage; } set { Model.TenPortTrapLowerFlowVoltage = value; } }

        public double TenPortTrapLowerOffVoltage
        { get { return Model.TenPortTrapLowerOffVoltage; } set { Model.TenPortTrapLowerOffVoltage = value; } }

        public double TenPortTrapLowerStallVoltage
        { get { return Model.TenPortTrapLowerStallVoltage; } set { Model.TenPortTrapLowerStallVoltage = value; } }

        public double TenPortTrapTargetM1M2
        { get { return Model.TenPortTrapTargetM1M2; } set { Model.TenPortTrapTargetM1M2 = value; } }

        public double TenPortTrapTargetM2M3
        { get { return Model.TenPortTrapTargetM2M3; } set { Model.TenPortTrapTargetM2M3 = value; } }

        public double TenPortTrapTargetOff
        { get { return Model.TenPortTrapTargetOff; } set { Model.TenPortTrapTargetOff = value; } }

        public double TenPortTrapUpperFlowVoltage
        { get { return Model.TenPortTrapUpperFlowVoltage; } set { Model.TenPortTrapUpperFlowVoltage = value; } }

        public double TenPortTrapUpperOffVoltage
        { get { return Model.TenPortTrapUpperOffVoltage; } set { Model.TenPortTrapUpperOffVoltage = value; } }

        public double TenPortTrapUpperStallVoltage
        { get { return Model.TenPortTrapUpperStallVoltage; } set { Model.TenPortTrapUpperStallVoltage = value; } }

        public int ValveMovementAttempts
        { get { return Model.ValveMovementAttempts; } set { Model.ValveMovementAttempts = value; } }

        /// <summary>
        /// XmlIgnore keeps the model itself out of XML serialization of this view model.
        /// </summary>
        [XmlIgnoreAttribute]
        protected override ValvesCalibrationModel Model
        {
            get { return _Model; }
            // Publishing of the old model stops before _Model is replaced and starts with the new
            // value afterwards, so the publisher never keeps tracking a model that has been
            // replaced.
            set { if (_Publisher != null) _Publisher.StopPublishing(); _Model = value; if (_Publisher != null) _Publisher.StartPublishing(value); }
        }

        #endregion Properties

        #region Methods
        /// <summary>
        /// Creates a model if none exists, going through the Model setter so the publisher is
        /// attached, and then resets its values.
        /// </summary>
        protected override void SetModelDefaultValues()
        {
            if (Model == null) Model = new ValvesCalibrationModel();
            Model.SetDefaultValues();
        }

        /// <summary>
        /// Throws if Model is null, for example after Dispose.
        /// </summary>
        public ValvesCalibrationModel ShallowCloneOfUnderLyingModel()
        {
            return Model.ShallowClone();
        }
        #endregion Methods

        #region Private Methods

        /// <summary>
        /// The publisher is built before the first Model assignment so that the setter's
        /// StartPublishing attaches the first model. SubscribeToEvents runs last, once every source
        /// it subscribes to exists.
        /// </summary>
        private void Initialize(IEventAggregator eventAggregator = null)
        {
            if (eventAggregator != null)
            {
                _ConfigSub = new ConfigurationSub(eventAggregator);
                // Copies the current value once at start; later changes arrive through
                // ConfigSub_PropertyChanged.
                E7200Value = _ConfigSub.E7200Value;
            }

            IsValidationEnabled = false;
            DefaultExtension = "7200.Valves";
            DefaultSelectedExportFormat = "7200.Valves";
            DefaultFolder = Paths.Current.Configuration;

            _Publisher = new ValvesCalibrationPub(eventAggregator);

            Model = new ValvesCalibrationModel();

            ResetValveControlValuesCommand = new BelradorCommand(ResetValveControlValuesExecute, ResetValveControlValuesCanExecute, false);

            SubscribeToEvents();
        }

        /// <summary>
        /// With no publisher here, the Model setter only stores the model.
        /// </summary>
        private void InitializeForDesignTime()
        {
            Model = new ValvesCalibrationModel();

            SetDesignTimeValues();
        }

        /// <summary>
        /// Any published change marks the file as unsaved and clears the saved timestamp. The same
        /// property name is then raised on this view model, so bindings to the property of that
        /// name refresh.
        /// </summary>
        private void Publisher_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RequireSave = true;
            FileSavedAt = string.Empty;

            RaisePropertyChanged(e.PropertyName);
        }

        private bool ResetValveControlValuesCanExecute(object arg)
        {
            return true;
        }

        /// <summary>
        /// Resets the current model in place; unlike SetModelDefaultValues, it does not create a
        /// model if none exists.
        /// </summary>
        private void ResetValveControlValuesExecute(object arg)
        {
            SetDefaultValues();
        }

        private void SetDefaultValues()
        {
            Model.SetDefaultValues();
        }

        private void SetDesignTimeValues()
        {
            // The null-conditional avoids a throw if there is no model.
            Model?.SetDefaultValues();
        }

        private void SubscribeToEvents()
        {
            if (_Publisher != null) _Publisher.PropertyChanged += Publisher_PropertyChanged;
            // _ConfigSub is null unless an aggregator was given, so the configuration handler is
            // attached only in that case.
            if (_ConfigSub != null) _ConfigSub.PropertyChanged += ConfigSub_PropertyChanged;

            FileLoaded += ValvesCalibrationViewModel_FileLoaded;
        }

        /// <summary>
        /// Detaches exactly what SubscribeToEvents attached, with the same null checks.
        /// </summary>
        private void UnsubscribeFromEvents()
        {
            if (_Publisher != null) _Publisher.PropertyChanged -= Publisher_PropertyChanged;
            if (_ConfigSub != null) _ConfigSub.PropertyChanged -= ConfigSub_PropertyChanged;

            FileLoaded -= ValvesCalibrationViewModel_FileLoaded;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// After a file is loaded, the publisher is asked to republish all values so that listeners
        /// see the loaded values.
        /// </summary>
        private void ValvesCalibrationViewModel_FileLoaded(object sender, string fileName)
        {
            _Publisher?.RepublishAll();
        }

        private void ConfigSub_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change to E7200Value is copied over; every other configuration property
            // change is ignored.
            if (e.PropertyName == nameof(ConfigurationSub.E7200Value)) E7200Value = _ConfigSub.E7200Value;
        }

        #endregion Event Handlers

        #region Dispose
        /// <summary>
        /// The _Disposed guard means cleanup runs only once, while base.Dispose is still called on
        /// every call. _Publisher is cleared before Model is set to null, so the setter skips both
        /// StopPublishing and StartPublishing. When disposing is false, the publisher is dropped
        /// without being disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_Disposed)
            {
                if (disposing)
                {
                    UnsubscribeFromEvents();
                    _Publisher?.Dispose();
                }

                _Publisher = null;
                Model = null;

                _Disposed = true;
            }

            base.Dispose(disposing);
        }
        #endregion Dispose
    }
}

/*
 * Holds the state the real-time calibration tab binds to and that the calibration steps read and
 * write through Parameters.Method. The sampler type and per-sampler results live on the model.
 * Changes relayed by the publisher mark the file as needing a save and are raised again here. Run
 * values such as pressures, flow rate and elapsed fill time are plain view-model fields. Busy and
 * step events from the event aggregator are filtered to the calibration process. Dispose removes
 * those subscriptions and releases the publisher.
 */
using Belrador.Common.Modules.Process.Commands;
using Belrador.MVVM.Commands;
using Belrador.MVVM.ViewModels;
using Belrador.MVVM.ViewModels.Base;
using BelraRa.Infrastructure.Directories;
using BelraRa.Infrastructure.Enums;
using Prism.Events;
using System.Diagnostics.CodeAnalysis;
using BelraRa.Infrastructure.Models;
using Belrador.Common.Modules.StepStatus.Events;
using Belrador.Common.Modules.ApplicationStatus.Events;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using BelraRa.Infrastructure.Events;
using Belrador.Common.Modules;

namespace BelraRa.Modules.RealTimeCalibration
{
    public class RealTimeCalibrationViewModel
        : IOViewModelBase<RealTimeCalibrationModel>, IFileViewModel<RealTimeCalibrationModel>, IRealTimeCalibrationModel
    {
        private readonly IEventAggregator _EventAggregator;

        private string _ElapsedFillTime;

        private string _CurrentStep;

        private string _Status;

        private double _FinalPressure;

        private double _FlowRate;

        private double _InitialPressure;

        private bool _IsBusy;

        private RealTimeCalibrationModel _Model;

        /// <summary>
        /// Relays changes from the current model; it must exist before Model is first assigned for
        /// that model to be published.
        /// </summary>
        private RealTimeCalibrationPub _Publisher;

        private double _TimeToFill;

        private bool _Disposed = false;

        /// <summary>
        /// default constructor called during runtime by view model locator
        /// </summary>
        public RealTimeCalibrationViewModel()
        {
            // Outside design time this constructor sets nothing further, leaving the event
            // aggregator, commands and publisher unset.
            if (IsDesignTime)
            {
                return;
            }
        }

        /// <summary>
        /// internal constructor intended to be called during runtime from module initialization
        /// </summary>
        internal RealTimeCalibrationViewModel(IEventAggregator eventAggregator, IProcessCommands commands)
        {
            if (IsDesignTime)
            {
                return;
            }

            _EventAggregator = eventAggregator;

            // The commands come from the shared process commands rather than being created here.
            ContinueCommand = commands.ContinueCommand;
            StartCommand = commands.StartCommand;
            StopCommand = commands.StopCommand;

            Initialize();
        }

        public BelradorCommand ContinueCommand { get; }
        public BelradorCommand StartCommand { get; }
        public BelradorCommand StopCommand { get; }
        /// <summary>
        /// The Sampler1 and Sampler2 properties and SamplerType read and write Model directly and
        /// raise no change notification themselves; S05 writes them after each calibration.
        /// </summary>
        public double Sampler1FlowRate
        {
            get { return Model.Sampler1FlowRate;} 
            set { Model.Sampler1FlowRate = value; }
        }

        public DateTime? Sampler1LastUpdated
        {
            get { return Model.Sampler1LastUpdated; }
            set { Model.Sampler1LastUpdated = value; }
        }

        public double Sampler1TimeToFill
        {
            get { return Model.Sampler1TimeToFill; }
            set { Model.Sampler1TimeToFill = value; }
        }

        public double Sampler2FlowRate
        {
            get { return Model.Sampler2FlowRate; }
            set { Model.Sampler2FlowRate = value; }
        }

        public DateTime? Sampler2LastUpdated
        {
            get { return Model.Sampler2LastUpdated; }
            set { Model.Sampler2LastUpdated = value; }
        }

        public double Sampler2TimeToFill
        {
            get { return Model.Sampler2TimeToFill; }
            set { Model.Sampler2TimeToFill = value; }
        }

        public string ElapsedFillTime
        {
            get { return _ElapsedFillTime; }
            set { SetProperty(ref _ElapsedFillTime, value); }
        }

        public string CurrentStep
        {
            get { return _CurrentStep; }
            set { SetProperty(ref _CurrentStep, value); }
        }

        public string Status
        {
            get { return _Status; }
            set { SetProperty(ref _Status, value); }
        }

        /// <summary>
        /// FinalPressure, FlowRate, InitialPressure and TimeToFill are held here rather than on
        /// Model, so loading another model leaves the last run's figures until ClearPreviousRun
        /// resets them.
        /// </summary>
        public double FinalPressure
        {
            get { return _FinalPressure; }
            set { SetProperty(ref _FinalPressure, value); }
        }

        public double FlowRate
        {
            get { return _FlowRate; }
            set { SetProperty(ref _FlowRate, value); }
        }

        public double InitialPressure
        {
            get { return _InitialPressure; }
            set { SetProperty(ref _InitialPressure, value); }
        }

        public bool IsBusy
        {
            get { return _IsBusy; }
            set { SetProperty(ref _IsBusy, value); }
        }

        public SamplerTypes SamplerType
        {
            get { return Model.SamplerType; } 
            set { Model.SamplerType = value; }
        }

        public double TimeToFill
        {
            get { return _TimeToFill; }
            set { SetProperty(ref _TimeToFill, value); }
        }

        protected override RealTimeCalibrationModel Model
        {
            get { return _Model; }
            set
            {
                // The old model is released before the swap so change notifications from a
                // discarded model never reach this view model.
                _Publisher?.StopPublishing();

                _Model = value;

                _Publisher?.StartPublishing(value);
            }
        }

        public RealTimeCalibrationModel ShallowCloneOfUnderLyingModel()
        {
            return Model.ShallowClone();
        }

        /// <summary>
        /// Clears only the current-run values; the per-sampler flow rates, times to fill and
        /// last-updated stamps on Model stay, so each sampler keeps its last calibration.
        /// </summary>
        internal void ClearPreviousRun()
        {
            InitialPressure = 0;
            FinalPressure = 0;
            FlowRate = 0;
            ElapsedFillTime = null;
            TimeToFill = 0;
        }

        protected override void SetModelDefaultValues()
        {
            // A model is created only when none is set, so an existing model, with the publisher
            // attached to it, is reset in place.
            if (Model == null)
            {
                Model = new RealTimeCalibrationModel();
            }

            Model.SetDefaultValues();
        }

        private void Initialize()
        {
            DefaultExtension = "7200CTS.RTCal";
            DefaultSelectedExportFormat = "7200CTS.RTCal";
            DefaultFolder = Paths.Current.Configuration;

            // The publisher is built first, so the model setter starts it on this instance.
            _Publisher = new RealTimeCalibrationPub(_EventAggregator);
            Model = new RealTimeCalibrationModel();

            InitialPressure = 0;
            FinalPressure = 0;

            SubscribeToEvents();
        }

        private void OnIsBusyCallBack(IsBusyChangedEventArgs obj)
        {
            // Events whose Filter names another process are ignored.
            if (obj.Filter == nameof(Process.RealTimeCalibrationProcess))
                IsBusy = obj.Value;
        }

        private void OnStepChangedCallBack(StepChangedEventArgs obj)
        {
            // Uses the same filter as OnIsBusyCallBack, so CurrentStep follows only the
            // calibration steps as they start.
            if (obj.Filter == nameof(Process.RealTimeCalibrationProcess))
                CurrentStep = obj.Id;
        }

        private void Publisher_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any relayed change counts as an unsaved edit; the same property name is then raised
            // here so bindings to the pass-through properties refresh.
            RequireSave = true;
            FileSavedAt = string.Empty;

            RaisePropertyChanged(e.PropertyName);
        }

        /// <summary>
        /// UnsubscribeFromEvents mirrors these three hookups with the same handlers, so any handler
        /// added here needs a matching removal there.
        /// </summary>
        private void SubscribeToEvents()
        {
            if (_Publisher != null)
            {
                _Publisher.PropertyChanged += Publisher_PropertyChanged;
            }

            _EventAggregator?.GetEvent<IsBusyChangedEvent>().Subscribe(OnIsBusyCallBack);
            _EventAggregator?.GetEvent<StepChangedEvent>().Subscribe(OnStepChangedCallBack);
        }

        private void UnsubscribeFromEvents()
        {
            if (_Publisher != null)
            {
                _Publisher.PropertyChanged -= Publisher_PropertyChanged;
            }

            _EventAggregator?.GetEvent<IsBusyChangedEvent>().Unsubscribe(OnIsBusyCallBack);
            _EventAggregator?.GetEvent<StepChangedEvent>().Unsubscribe(OnStepChangedCallBack);
        }

        protected override void Dispose(bool disposing)
        {
            // The flag keeps a second Dispose from unsubscribing or disposing the publisher again,
            // while base.Dispose still runs on every call.
            if (!_Disposed)
            {
                if (disposing)
                {
                    // With disposing false only the flag is set, and the aggregator and publisher
                    // are left untouched.
                    UnsubscribeFromEvents();
                    _Publisher?.Dispose();
                }

                _Disposed = true;
            }

            base.Dispose(disposing);
        }
    }
}

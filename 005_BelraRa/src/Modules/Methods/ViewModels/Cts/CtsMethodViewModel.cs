/*
 * Exposes a CTS method model to the user interface as bindable properties, and almost all of them
 * read and write the wrapped CtsMethodModel directly with no state of their own. Changes flow back
 * through the model's PropertyChanged event. This class re-raises that event under the same name,
 * then marks the method as needing a save unless a file is loading. Its own PropertyChanged is
 * routed to ValidateProperty for each changed name. A configuration wrapper, when supplied, drives
 * IsMixingOvenVisible from the oven type, and a file-load handler back-fills two flush volumes and
 * switches off the junction block wait.
 */
using Belrador.MVVM.Models.Base;
using Belrador.MVVM.ViewModels.Base;
using BelraRa.Infrastructure.Utils;
using BelraRa.Modules.Configuration.ViewModels;
using BelraRa.Modules.Methods.Models;
using BelraRa.Modules.Methods.Models.Cts;
using Prism.Events;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;

namespace BelraRa.Modules.Methods.ViewModels.Cts
{
    /// <summary>
    /// Implements ICtsMethodModel by forwarding each member to Model. Model_PropertyChanged
    /// re-raises whatever name the model reports, so a binding on one of these properties refreshes
    /// only while the model's property names match the names used here.
    /// </summary>
    public class CtsMethodViewModel : IOViewModelBase<CtsMethodModel>, ICtsMethodModel
    {
        #region Members

        /// <summary>
        /// Wraps the event aggregator and configuration passed to the internal constructor. It
        /// stays null after the parameterless constructor, which is why SubscribeToEvents and
        /// UnsubscribeFromEvents test it. This class creates it, so Dispose disposes it.
        /// </summary>
        private ConfigurationSub _Configuration;

        private bool _IsMixingOvenVisible;

        /// <summary>
        /// Backing store for Model. Assign it only through the Model property so the
        /// PropertyChanged handler moves with it.
        /// </summary>
        private CtsMethodModel _Model;

        /// <summary>
        /// Set by the first Dispose call so that later calls skip the cleanup.
        /// </summary>
        private bool _Disposed;

        #endregion Members

        #region Constructor and Destructor

        /// <summary>
        /// At design time this loads defaults. Otherwise it runs the normal setup with
        /// _Configuration null, so IsMixingOvenVisible stays false and oven-type changes are never
        /// observed.
        /// </summary>
        public CtsMethodViewModel()
        {
            if (IsDesignTime)
                InitializeForDesignTime();
            else
                Initialize();
        }

        internal CtsMethodViewModel(IEventAggregator eventAggregator, Configuration.Models.IConfigurationModel configuration)
        {
            // At design time this constructor sets up nothing, not even Model, so any pass-through
            // property would dereference null.
            if (IsDesignTime) return;
            // Must run before Initialize, because SubscribeToEvents only hooks the configuration's
            // PropertyChanged when this field is already non-null.
            _Configuration = new ConfigurationSub(eventAggregator, configuration);
            Initialize();
            // Sets the starting visibility from the current oven type. Later oven-type changes
            // arrive through _Configuration_PropertyChanged, which Initialize has just attached.
            UpdateIsMixingOvenVisible();
        }

        #endregion Constructor and Destructor

        #region Public Properties

        #region M1

        /// <summary>
        /// Like most properties below, this is a pass-through with no backing field. The getter
        /// dereferences Model, so Model must already be set. The setter's change notice reaches
        /// bindings only through the model's event, relayed by Model_PropertyChanged.
        /// </summary>
        public double M1ForwardBakeStage2Duration
        {
            get { return Model.M1ForwardBakeStage2Duration; }
            set { Model.M1ForwardBakeStage2Duration = value; }
        }

        #endregion M1

        #region Trap1

        public double Trap1BakeOutStage2Temperature
        {
            get => Model.Trap1BakeOutStage2Temperature;
            set => Model.Trap1BakeOutStage2Temperature = value;
        }

        #endregion Trap1

        #region M2

        public double M2ForwardBakeVolume
        {
            get { return Model.M2ForwardBakeVolume; }
            set { Model.M2ForwardBakeVolume = value; }
        }

        #endregion M2

        #region GC

        public double M1ForwardBakeDuration
        {
            get { return Model.M1ForwardBakeDuration; }
            set { Model.M1ForwardBakeDuration = value; }
        }

        /// <summary>
        /// Both GC durations forward to the model just like the block-bodied properties, with no
        /// checks of their own.
        /// </summary>
        public double GCRunTimeDuration { get => Model.GCRunTimeDuration; set => Model.GCRunTimeDuration = value; }
        public double AirPeakDelayDuration { get => Model.AirPeakDelayDuration; set => Model.AirPeakDelayDuration = value; }

        #endregion GC

        /// <summary>
        /// The attribute carries the bounds 30 and 170. The same pair is used on every BulkHead and
        /// rotary valve block temperature, while the RAS and sample transfer line temperatures use
        /// 0 to 160 and the trap temperatures use 30 to 210.
        /// </summary>
        [AllowZeroRange(30, 170)]
        public double BulkHead1BakeOutTemperature
        {
            get => Model.BulkHead1BakeOutTemperature;
            set => Model.BulkHead1BakeOutTemperature = value;
        }

        [AllowZeroRange(30, 170)]
        public double BulkHead1DesorbTemperature
        {
            get => Model.BulkHead1DesorbTemperature;
            set => Model.BulkHead1DesorbTemperature = value;
        }

        [AllowZeroRange(30, 170)]
        public double BulkHead1M2PreheatTemperature
        {
            get => Model.BulkHead1M2PreheatTemperature;
            set => Model.BulkHead1M2PreheatTemperature = value;
        }

        [AllowZeroRange(30, 170)]
        public double BulkHead1PreheatTemperature
        {
            get => Model.BulkHead1PreheatTemperature;
            set => Model.BulkHead1PreheatTemperature = value;
        }

        [AllowZeroRange(30, 170)]
        public double BulkHead1TrappingTemperature
        {
            get => Model.BulkHead1TrappingTemperature;
            set => Model.BulkHead1TrappingTemperature = value;
        }

        [AllowZeroRange(30, 170)]
        public double BulkHead2BakeOutTemperature
        {
            get => Model.BulkHead2BakeOutTemperature;
            set => Model.BulkHead2BakeOutTemperature = value;
        }

        [AllowZeroRange(30, 170)]
        public double BulkHead2DesorbTemperature
        {
            get => Model.BulkHead2DesorbTemperature;
            set => Model.BulkHead2DesorbTemperature = value;
        }

        [AllowZeroRange(30, 170)]
        public double BulkHead2M2InjectTemperature
        {
            get => Model.BulkHead2M2InjectTemperature;
            set => Model.BulkHead2M2InjectTemperature = value;
        }

        [AllowZeroRange(30, 170)]
        public double BulkHead2TrappingTemperature
        {
            get => Model.BulkHead2TrappingTemperature;
            set => Model.BulkHead2TrappingTemperature = value;
        }

        #region Cal Std

        public double CalStdPreflushDuration
        {
            get { return Model.CalStdPreflushDuration; }
            set { Model.CalStdPreflushDuration = value; }
        }

        public double CalStdTrappingFlowRate
        {
            get { return Model.CalStdTrappingFlowRate; }
            set { Model.CalStdTrappingFlowRate = value; }
        }

        #endregion Cal Std

        #region Flush

        public double FlushPreFlushDuration
        {
            get { return Model.FlushPreFlushDuration; }
            set { Model.FlushPreFlushDuration = value; }
        }

        public double FlushTrappingFlowRate
        {
            get { return Model.FlushTrappingFlowRate; }
            set { Model.FlushTrappingFlowRate = value; }
        }

        public double FlushVolume
        {
            get { return Model.FlushVolume; }
            set { Model.FlushVolume = value; }
        }

        #endregion Flush

        /// <summary>
        /// The enum value is passed through unchanged, so whatever option the model holds is what
        /// the view shows.
        /// </summary>
        public BelraRa.Infrastructure.Enums.GCReadyWaitOption GCReadyWaitOption
        {
            get { return Model.GCReadyWaitOption; }
            set { Model.GCReadyWaitOption = value; }
        }

        /// <summary>
        /// The lower bound here is 0, unlike the 30 used by the bulkhead, gripper and loop valve
        /// block temperatures.
        /// </summary>
        [AllowZeroRange(0, 170)]
        public double GCTransferLineTemperature
        {
            get => Model.GCTransferLineTemperature;
            set => Model.GCTransferLineTemperature = value;
        }

        /// <summary>
        /// The gripper and loop valve block temperatures share the bounds 30 and 165.
        /// </summary>
        [AllowZeroRange(30, 165)]
        public double GripperTemperature
        {
            get => Model.GripperTemperature;
            set => Model.GripperTemperature = value;
        }

        public double InjectionDuration
        {
            get { return Model.InjectionDuration; }
            set { Model.InjectionDuration = value; }
        }

        public double InstrumentVolume
        {
            get { return Model.InstrumentVolume; }
            set { Model.InstrumentVolume = value; }
        }

        #region Int Std

        public double IntStdPreflushDuration
        {
            get { return Model.IntStdPreflushDuration; }
            set { Model.IntStdPreflushDuration = value; }
        }

        public double IntStdTrappingFlowRate
        {
            get { return Model.IntStdTrappingFlowRate; }
            set { Model.IntStdTrappingFlowRate = value; }
        }

        #endregion Int Std

        public bool IsASPreFlushEnabled
        {
            get { return Model.IsASPreFlushEnabled; }
            set { Model.IsASPreFlushEnabled = value; }
        }

        public bool IsExtendedGCSplitValveEnabled
        {
            get { return Model.IsExtendedGCSplitValveEnabled; }
            set { Model.IsExtendedGCSplitValveEnabled = value; }
        }

        public bool IsM2FlushEnabled
        {
            get { return Model.IsM2FlushEnabled; }
            set { Model.IsM2FlushEnabled = value; }
        }

        /// <summary>
        /// Set from the configuration when the view model is created and again whenever the oven
        /// type changes.
        /// </summary>
        public bool IsMixingOvenVisible
        {
            get => _IsMixingOvenVisible;
            // Only UpdateIsMixingOvenVisible changes this value. It lives in this class rather
            // than in Model, so it is not part of what ShallowCloneOfUnderLyingModel returns.
            private set => SetProperty(ref _IsMixingOvenVisible, value);
        }

        public bool IsPCSPostInjectionSplitEnabled
        {
            get { return Model.IsPCSPostInjectionSplitEnabled; }
            set { Model.IsPCSPostInjectionSplitEnabled = value; }
        }

        public bool IsPostInjectionDelayGCSplitValveEnabled
        {
            get { return Model.IsPostInjectionDelayGCSplitValveEnabled; }
            set { Model.IsPostInjectionDelayGCSplitValveEnabled = value; }
        }

        public bool IsPresCompCalcEnabled
        {
            get { return Model.IsPresCompCalcEnabled; }
            set { Model.IsPresCompCalcEnabled = value; }
        }

        public bool IsPressureReductionEnabled
        {
            get { return Model.IsPressureReductionEnabled; }
            set { Model.IsPressureReductionEnabled = value; }
        }

        public bool IsPulseVacuumBakeOutEnabled
        {
            get { return Model.IsPulseVacuumBakeOutEnabled; }
            set { Model.IsPulseVacuumBakeOutEnabled = value; }
        }

        public bool IsSampleHeated
        {
            get { return Model.IsSampleHeated; }
            set { Model.IsSampleHeated = value; }
        }

        public bool IsSmallVolumeC2AnalysisEnabled
        {
            get => Model.IsSmallVolumeC2AnalysisEnabled;
            set => Model.IsSmallVolumeC2AnalysisEnabled = value;
        }

        public bool IsSweepPurgeInletFlushEnabled
        {
            get { return Model.IsSweepPurgeInletFlushEnabled; }
            set { Model.IsSweepPurgeInletFlushEnabled = value; }
        }

        public bool IsSystemPulseEvacEnabled
        {
            get { return Model.IsSystemPulseEvacEnabled; }
            set { Model.IsSystemPulseEvacEnabled = value; }
        }

        public bool IsWaitForGripperEnabled
        {
            get { return Model.IsWaitForGripperEnabled; }
            set { Model.IsWaitForGripperEnabled = value; }
        }

        public bool IsWaitForLoopValveBlockEnabled
        {
            get { return Model.IsWaitForLoopValveBlockEnabled; }
            set { Model.IsWaitForLoopValveBlockEnabled = value; }
        }

        public bool IsWaitForOvenEnabled
        {
            get { return Model.IsWaitForOvenEnabled; }
            set { Model.IsWaitForOvenEnabled = value; }
        }

        public bool IsWaitForTransferLineEnabled
        {
            get { return Model.IsWaitForTransferLineEnabled; }
            set { Model.IsWaitForTransferLineEnabled = value; }
        }

        public bool IsWaitForTransferLineTo7200Enabled
        {
            get { return Model.IsWaitForTransferLineTo7200Enabled; }
            set { Model.IsWaitForTransferLineTo7200Enabled = value; }
        }

        /// <summary>
        /// CtsMethodViewModel_FileLoaded sets this to false on every load, so a loaded method has
        /// it off until it is changed afterwards.
        /// </summary>
        public bool IsWaitJunctionBlockEnabled
        {
            get => Model.IsWaitJunctionBlockEnabled;
            set => Model.IsWaitJunctionBlockEnabled = value;
        }

        /// <summary>
        /// Together with SmallSampleFlushVolume, this is back-filled by
        /// CtsMethodViewModel_FileLoaded when a loaded file has a positive FlushVolume and both
        /// volumes at zero.
        /// </summary>
        public double LargeSampleFlushVolume { get => Model.LargeSampleFlushVolume; set => Model.LargeSampleFlushVolume = value; }

        [AllowZeroRange(30, 165)]
        public double LoopValveBlockTemperature
        {
            get => Model.LoopValveBlockTemperature;
            set => Model.LoopValveBlockTemperature = value;
        }

        #region M1

        /// <summary>
        /// This is the standard DataAnnotations range, inclusive at both ends: 100 passes and 100.5
        /// fails with the given message. Unlike the AllowZeroRange uses here, it supplies its own
        /// error text.
        /// </summary>
        [Range(0, 100, ErrorMessage = "M1 Cool Purge Volume must be between 0cc and 100cc")]
        public double M1CoolPurgeVolume
        {
            get { return Model.M1CoolPurgeVolume; }
            set { Model.M1CoolPurgeVolume = value; }
        }

        #endregion M1

        #region M1 M2

        public double M1M2TrappingFlowRate
        {
            get { return Model.M1M2TrappingFlowRate; }
            set { Model.M1M2TrappingFlowRate = value; }
        }

        public double M1M2Volume
        {
            get { return Model.M1M2Volume; }
            set { Model.M1M2Volume = value; }
        }

        /// <summary>
        /// A plain Range with double bounds, so 30 and 210 pass while 25 or 0 fail.
        /// </summary>
        [Range(30d, 210d)]
        public double M1MidRampTemperature
        {
            get { return Model.M1MidRampTemperature; }
            set { Model.M1MidRampTemperature = value; }
        }

        /// <summary>
        /// Inclusive 0 to 5: 0 and 5 pass, 5.1 fails.
        /// </summary>
        [Range(0d, 5d)]
        public double M1PreheatHoldDuration
        {
            get { return Model.M1PreheatHoldDuration; }
            set { Model.M1PreheatHoldDuration = value; }
        }

        #endregion M1 M2

        #region M2

        public double M2BakeOutDuration
        {
            get { return Model.M2BakeOutDuration; }
            set { Model.M2BakeOutDuration = value; }
        }

        public double M2ForwardBakeFlowRate
        {
            get { return Model.M2ForwardBakeFlowRate; }
            set { Model.M2ForwardBakeFlowRate = value; }
        }

        #endregion M2

        #region Oven

        /// <summary>
        /// This is the only int among the forwarded numbers, so a fractional value cannot be stored
        /// through it.
        /// </summary>
        public int MixingOvenPercentage
        {
            get => Model.MixingOvenPercentage;
            set => Model.MixingOvenPercentage = value;
        }

        /// <summary>
        /// The setter stores a value whether or not IsMixingOvenVisible is true; visibility does
        /// not gate it here.
        /// </summary>
        [AllowZeroRange(30, 100)]
        public double MixingOvenTemperature
        {
            get { return Model.MixingOvenTemperature; }
            set { Model.MixingOvenTemperature = value; }
        }

        public double OvenPreheatDuration
        {
            get { return Model.OvenPreheatDuration; }
            set { Model.OvenPreheatDuration = value; }
        }

        [AllowZeroRange(30, 190)]
        public double OvenTemperature
        {
            get => Model.OvenTemperature;
            set => Model.OvenTemperature = value;
        }

        #endregion Oven

        public double PostInjectDelayDuration
        {
            get { return Model.PostInjectDelayDuration; }
            set { Model.PostInjectDelayDuration = value; }
        }

        #region PreM1Gas Flush

        public double PreM1GasFlushDuration
        {
            get { return Model.PreM1GasFlushDuration; }
            set { Model.PreM1GasFlushDuration = value; }
        }

        #endregion PreM1Gas Flush

        public double PressureReductionSetpoint
        {
            get { return Model.PressureReductionSetpoint; }
            set { Model.PressureReductionSetpoint = value; }
        }

        #region PulseEvac

        /// <summary>
        /// Held as a double like the other pulse evac settings, even though it holds a count of
        /// attempts.
        /// </summary>
        public double PulseEvacAttempts
        {
            get { return Model.PulseEvacAttempts; }
            set { Model.PulseEvacAttempts = value; }
        }

        public double PulseEvacInletCutOff
        {
            get { return Model.PulseEvacInletCutOff; }
            set { Model.PulseEvacInletCutOff = value; }
        }

        public double PulseEvacReservoir
        {
            get { return Model.PulseEvacReservoir; }
            set { Model.PulseEvacReservoir = value; }
        }

        public double PulseEvacReservoirCutOff
        {
            get { return Model.PulseEvacReservoirCutOff; }
            set { Model.PulseEvacReservoirCutOff = value; }
        }

        public double PulseEvacReservoirDiff
        {
            get { return Model.PulseEvacReservoirDiff; }
            set { Model.PulseEvacReservoirDiff = value; }
        }

        public BelraRa.Infrastructure.Enums.PulseEvacMode PulseEvacType
        {
            get { return Model.PulseEvacType; }
            set { Model.PulseEvacType = value; }
        }

        public double PulseEvacVolumeCutOff
        {
            get { return Model.PulseEvacVolumeCutOff; }
            set { Model.PulseEvacVolumeCutOff = value; }
        }

        #endregion PulseEvac

        #region RAS1

        /// <summary>
        /// All RAS1, RAS2 and RAS3 temperatures carry the same bounds of 0 and 160.
        /// </summary>
        [AllowZeroRange(0, 160)]
        public double RAS1SampleTemperature
        {
            get { return Model.RAS1SampleTemperature; }
            set { Model.RAS1SampleTemperature = value; }
        }

        [AllowZeroRange(0, 160)]
        public double RAS1TransferLineTemperature
        {
            get { return Model.RAS1TransferLineTemperature; }
            set { Model.RAS1TransferLineTemperature = value; }
        }

        [AllowZeroRange(0, 160)]
        public double RAS1ValveTemperature
        {
            get { return Model.RAS1ValveTemperature; }
            set { Model.RAS1ValveTemperature = value; }
        }

        #endregion RAS1

        #region RAS2

        [AllowZeroRange(0, 160)]
        public double RAS2SampleTemperature
        {
            get { return Model.RAS2SampleTemperature; }
            set { Model.RAS2SampleTemperature = value; }
        }

        [AllowZeroRange(0, 160)]
        public double RAS2TransferLineTemperature
        {
            get { return Model.RAS2TransferLineTemperature; }
            set { Model.RAS2TransferLineTemperature = value; }
        }

        [AllowZeroRange(0, 160)]
        public double RAS2ValveTemperature
        {
            get { return Model.RAS2ValveTemperature; }
            set { Model.RAS2ValveTemperature = value; }
        }

        #endregion RAS2

        #region RAS3

        [AllowZeroRange(0, 160)]
        public double RAS3SampleTemperature
        {
            get { return Model.RAS3SampleTemperature; }
            set { Model.RAS3SampleTemperature = value; }
        }

        [AllowZeroRange(0, 160)]
        public double RAS3TransferLineTemperature
        {
            get { return Model.RAS3TransferLineTemperature; }
            set { Model.RAS3TransferLineTemperature = value; }
        }

        [AllowZeroRange(0, 160)]
        public double RAS3ValveTemperature
        {
            get { return Model.RAS3ValveTemperature; }
            set { Model.RAS3ValveTemperature = value; }
        }

        #endregion RAS3

        #region Rotary Valve

        [AllowZeroRange(30, 170)]
        public double RotaryValveBlockBakeOutTemperature
        {
            get => Model.RotaryValveBlockBakeOutTemperature;
            set => Model.RotaryValveBlockBakeOutTemperature = value;
        }

        [AllowZeroRange(30, 170)]
        public double RotaryValveBlockM1M2Temperature
        {
            get => Model.RotaryValveBlockM1M2Temperature;
            set => Model.RotaryValveBlockM1M2Temperature = value;
        }

        [AllowZeroRange(30, 170)]
        public double RotaryValveBlockM1PreheatTemperature
        {
            get => Model.RotaryValveBlockM1PreheatTemperature;
            set => Model.RotaryValveBlockM1PreheatTemperature = value;
        }

        [AllowZeroRange(30, 170)]
        public double RotaryValveBlockM2PreheatTemperature
        {
            get => Model.RotaryValveBlockM2PreheatTemperature;
            set => Model.RotaryValveBlockM2PreheatTemperature = value;
        }

        [AllowZeroRange(30, 170)]
        public double RotaryValveBlockTemperature
        {
            get => Model.RotaryValveBlockTemperature;
            set => Model.RotaryValveBlockTemperature = value;
        }

        #endregion Rotary Valve

        #region SampleLoopFlush

        public double SampleLoopFlushDuration
        {
            get { return Model.SampleLoopFlushDuration; }
            set { Model.SampleLoopFlushDuration = value; }
        }

        #endregion SampleLoopFlush

        #region Sample Preflush

        public double SamplePreflushDuration
        {
            get { return Model.SamplePreflushDuration; }
            set { Model.SamplePreflushDuration = value; }
        }

        #endregion Sample Preflush

        [AllowZeroRange(0, 160)]
        public double SampleTransferLineTemperature
        {
            get => Model.SampleTransferLineTemperature;
            set => Model.SampleTransferLineTemperature = value;
        }

        public double SampleTrappingFlowRate
        {
            get { return Model.SampleTrappingFlowRate; }
            set { Model.SampleTrappingFlowRate = value; }
        }

        public double SmallSampleFlushVolume { get => Model.SmallSampleFlushVolume; set => Model.SmallSampleFlushVolume = value; }

        [AllowZeroRange(0, 170)]
        public double TransferLineTemperature
        {
            get => Model.TransferLineTemperature;
            set => Model.TransferLineTemperature = value;
        }

        [AllowZeroRange(0, 170)]
        public double TransferLineTo7200Temperature
        {
            get { return Model.TransferLineTo7200Temperature; }
            set { Model.TransferLineTo7200Temperature = value; }
        }

        #region Trap1

        /// <summary>
        /// Every Trap1 and Trap2 temperature carries the bounds 30 and 210, except
        /// Trap1BakeOutStage2Temperature, which has no attribute.
        /// </summary>
        [AllowZeroRange(30, 210)]
        public double Trap1BakeOutTemperature
        {
            get => Model.Trap1BakeOutTemperature;
            set => Model.Trap1BakeOutTemperature = value;
        }

        [AllowZeroRange(30, 210)]
        public double Trap1DesorbTemperature
        {
            get => Model.Trap1DesorbTemperature;
            set => Model.Trap1DesorbTemperature = value;
        }

        [AllowZeroRange(30, 210)]
        public double Trap1PreheatTemperature
        {
            get => Model.Trap1PreheatTemperature;
            set => Model.Trap1PreheatTemperature = value;
        }

        [AllowZeroRange(30, 210)]
        public double Trap1TrappingTemperature
        {
            get => Model.Trap1TrappingTemperature;
            set => Model.Trap1TrappingTemperature = value;
        }

        #endregion Trap1

        #region Trap2

        [AllowZeroRange(30, 210)]
        public double Trap2BakeOutTemperature
        {
            get => Model.Trap2BakeOutTemperature;
            set => Model.Trap2BakeOutTemperature = value;
        }

        [AllowZeroRange(30, 210)]
        public double Trap2CoolPurgeTemperature
        {
            get => Model.Trap2CoolPurgeTemperature;
            set => Model.Trap2CoolPurgeTemperature = value;
        }

        [AllowZeroRange(30, 210)]
        public double Trap2DesorbTemperature
        {
            get => Model.Trap2DesorbTemperature;
            set => Model.Trap2DesorbTemperature = value;
        }

        [AllowZeroRange(30, 210)]
        public double Trap2M1M2Temperature
        {
            get => Model.Trap2M1M2Temperature;
            set => Model.Trap2M1M2Temperature = value;
        }

        public double Trap2PreheatDuration
        {
            get { return Model.Trap2PreheatDuration; }
            set { Model.Trap2PreheatDuration = value; }
        }

        [AllowZeroRange(30, 210)]
        public double Trap2PreheatTemperature
        {
            get => Model.Trap2PreheatTemperature;
            set => Model.Trap2PreheatTemperature = value;
        }

        [AllowZeroRange(30, 210)]
        public double Trap2TrappingTemperature
        {
            get => Model.Trap2TrappingTemperature;
            set => Model.Trap2TrappingTemperature = value;
        }

        #endregion Trap2

        #endregion Public Properties

        /// <summary>
        /// The setter moves the PropertyChanged subscription from the old model to the new one, so
        /// a replaced model stops pushing changes into this view model. Assigning the same instance
        /// again still leaves exactly one handler. Null is accepted and leaves nothing attached.
        /// </summary>
        protected override CtsMethodModel Model
        {
            get { return _Model; }
            set
            {
                if (_Model != null)
                    _Model.PropertyChanged -= Model_PropertyChanged;
                _Model = value;
                if (_Model != null)
                    _Model.PropertyChanged += Model_PropertyChanged;
            }
        }

        /// <summary>
        /// This calls through Model, so it throws a NullReferenceException when Model is null.
        /// </summary>
        public CtsMethodModel ShallowCloneOfUnderLyingModel()
        {
            return Model.ShallowClone();
        }

        /// <summary>
        /// If no model exists, one is created through the Model setter, so the relay is attached
        /// before SetDefaultValues writes any values.
        /// </summary>
        protected override void SetModelDefaultValues()
        {
            if (Model == null)
                Model = new CtsMethodModel();
            Model.SetDefaultValues();
        }

        /// <summary>
        /// Only OvenType matters here; changes to any other configuration property are ignored.
        /// </summary>
        private void _Configuration_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ConfigurationSub.OvenType))
                UpdateIsMixingOvenVisible();
        }

        /// <summary>
        /// Runs on the FileLoaded event. The save below uses this view model's FileName property,
        /// not the fileName argument, which this handler does not read.
        /// </summary>
        private void CtsMethodViewModel_FileLoaded(object sender, string fileName)
        {
            // many methods would lack following props, assume & set to default.
            // we need to persist this to file - otherwise these values never get saved and hence we keep reverting to
            // default values each time
            if (FlushVolume > 0 && LargeSampleFlushVolume == 0 && SmallSampleFlushVolume == 0)
            {
                // Example: a file with FlushVolume 50 and both sample flush volumes at 0 ends up
                // with Small 100 and Large 30. A FlushVolume of 0, or either volume already
                // non-zero, leaves all three untouched and nothing is saved.
                SmallSampleFlushVolume = 100;
                LargeSampleFlushVolume = 30;
                // Saving happens before the junction block wait is cleared below, so the file
                // written here keeps whatever junction block setting was loaded.
                SaveToPath(FileName);
            }

            // this feature is disabled for all loaded methods.
            IsWaitJunctionBlockEnabled = false;
        }

        private void Initialize()
        {
            // Both setup paths set the same three file defaults, so a change here should be
            // mirrored in InitializeForDesignTime.
            DefaultExtension = "CTS";
            DefaultSelectedExportFormat = "CTS";
            DefaultFolder = BelraRa.Infrastructure.Directories.Paths.Current.Methods;
            PreventInvalidValuesOnFileLoad();
            SubscribeToEvents();
            // Model is assigned last and through the setter, which attaches Model_PropertyChanged.
            // Unlike the design-time path, SetDefaultValues is not called here.
            Model = new CtsMethodModel();
        }

        private void InitializeForDesignTime()
        {
            DefaultExtension = "CTS";
            DefaultSelectedExportFormat = "CTS";
            DefaultFolder = BelraRa.Infrastructure.Directories.Paths.Current.Methods;
            // Defaults are applied at once so the designer has values to show, and no event
            // handlers are attached on this path.
            Model = new CtsMethodModel();
            Model.SetDefaultValues();
        }

        private void MethodViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                // Only the property named in the event is validated, so each relayed model change
                // is checked once under its own name.
                ValidateProperty(e.PropertyName);
            }
            catch (Exception ex)
            {
                // Any exception from validation is written to the trace and swallowed, so a failed
                // check never escapes into the setter or event raise that triggered it.
                Trace.WriteLine(ex.Message);
                Trace.WriteLine(ex.StackTrace);
            }
        }

        private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The change is relayed before the loading check so bindings refresh even while a file
            // is loading.
            RaisePropertyChanged(e.PropertyName);

            // Values written by a file load are not user edits, so they must not mark the method
            // as changed.
            if (IsFileLoading)
                return;

            // Any other change flags unsaved work and clears the last-saved text. Nothing in this
            // class sets RequireSave back to false.
            RequireSave = true;
            FileSavedAt = string.Empty;
        }

        private void SetDefaultValues()
        {
            Model.SetDefaultValues();
        }

        /// <summary>
        /// Must remain the exact mirror of UnsubscribeFromEvents. C# events keep duplicates, so
        /// each extra call would add another copy of each handler.
        /// </summary>
        private void SubscribeToEvents()
        {
            if (_Configuration != null)
                _Configuration.PropertyChanged += _Configuration_PropertyChanged;
            PropertyChanged += MethodViewModel_PropertyChanged;
            FileLoaded += CtsMethodViewModel_FileLoaded;
        }

        private void UnsubscribeFromEvents()
        {
            // Removes each handler once, in the same order SubscribeToEvents added them.
            if (_Configuration != null)
                _Configuration.PropertyChanged -= _Configuration_PropertyChanged;
            PropertyChanged -= MethodViewModel_PropertyChanged;
            FileLoaded -= CtsMethodViewModel_FileLoaded;
        }

        /// <summary>
        /// Shown only for the Mixing485C oven type; every other type hides it. Reads _Configuration
        /// without a null check, so it relies on the configuration being present, which its callers
        /// ensure.
        /// </summary>
        private void UpdateIsMixingOvenVisible()
        {
            if (_Configuration.OvenType == Belrador.Instruments.AutoSamplers.E7650.Enums.OvenTypes.Mixing485C)
                IsMixingOvenVisible = true;
            else
                IsMixingOvenVisible = false;
        }

        #region Disposable

        /// <summary>
        /// The _Disposed guard makes the cleanup run once, but base.Dispose is reached on every
        /// call. As in the usual dispose pattern, other objects are touched only when disposing is
        /// true; otherwise only the flag is set.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_Disposed)
            {
                if (disposing)
                {
                    UnsubscribeFromEvents();
                    // This view model created the configuration wrapper, so it disposes it. The
                    // null-conditional covers the parameterless constructor, where no wrapper
                    // exists.
                    _Configuration?.Dispose();
                }
                _Disposed = true;
            }
            base.Dispose(disposing);
        }

        #endregion Disposable
    }
}

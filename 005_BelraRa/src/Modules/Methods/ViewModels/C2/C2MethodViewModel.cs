/*
 * Exposes the settings of a C2 method file as bindable properties for editing. Each property reads
 * from and writes to a single C2MethodModel held in Model, and the view model keeps no copies of
 * its own. Change notifications come only from the model: the Model setter subscribes to the
 * model's PropertyChanged, and Model_PropertyChanged re-raises each change under the same name and
 * marks the method as needing a save unless a file is loading. The view model's own
 * PropertyChanged handler then passes the changed name to ValidateProperty, where the range
 * attributes on the properties apply. After each file load, a handler fills in missing sample
 * flush volumes, saves the file again, and clears the junction-block wait flag; when built with a
 * configuration, the view model also tracks the oven type to show or hide the mixing oven
 * settings.
 */
using System;
using Belrador.MVVM.ViewModels;
using System.Diagnostics;
using Belrador.MVVM.ViewModels.Base;
using Belrador.MVVM.ViewModels.Validation;
using Prism.Events;
using BelraRa.Infrastructure.Directories;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Utils;
using BelraRa.Modules.Configuration.Models;
using BelraRa.Modules.Configuration.ViewModels;
using BelraRa.Modules.Methods.Interfaces;
using BelraRa.Modules.Methods.Models;
using BelraRa.Modules.Methods.Models.C2;

namespace BelraRa.Modules.Methods.ViewModels.C2
{
    /// <summary>
    /// Every public setpoint here is a straight pass-through to Model, so the interfaces it
    /// implements are met without a second store of values. Replacing Model with another instance
    /// changes every value a reader sees at once.
    /// </summary>
    public class C2MethodViewModel : IOViewModelBase<C2MethodModel>, IFileViewModel<C2MethodModel>, IC2MethodModel, IRotaryAutoSamplerSetpoints, IE7650Setpoints
    {
        #region Constructors
        /// <summary>
        /// The designer path builds a model with defaults but attaches no file or change handlers.
        /// The runtime path calls Initialize only. Neither path creates _Configuration, so
        /// IsMixingOvenVisible stays false and UpdateIsMixingOvenVisible must not run on an
        /// instance built this way, because it reads _Configuration.
        /// </summary>
        public C2MethodViewModel()
        {
            if (IsDesignTime == true)
                CreateDesignTimeModel();
            else
                Initialize();
        }
        /// <summary>
        /// Initialize must run first so that Model exists and its handlers are attached.
        /// _Configuration must be assigned before UpdateIsMixingOvenVisible reads its OvenType. The
        /// subscription keeps the visibility flag in step with later configuration changes.
        /// </summary>
        internal C2MethodViewModel(IEventAggregator eventAggregator, IConfigurationModel configuration)
        {
            Initialize();
            _Configuration = new ConfigurationSub(eventAggregator, configuration);
            _Configuration.PropertyChanged += _Configuration_PropertyChanged;
            UpdateIsMixingOvenVisible();
        }

        /// <summary>
        /// Only an OvenType change affects mixing oven visibility, so every other configuration
        /// property name is ignored. The name comparison is case sensitive.
        /// </summary>
        private void _Configuration_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "OvenType")
                UpdateIsMixingOvenVisible();
        }
        #endregion

        #region Public Properties

        #region Bulkhead1 Setpoints
        /// <summary>
        /// The bounds 30 to 170 are passed to AllowZeroRange. They are checked when
        /// MethodViewModel_PropertyChanged calls ValidateProperty with this property's name after
        /// the model reports a change.
        /// </summary>
        [AllowZeroRange(30.0, 170.0)]
        public double BulkHead1BakeOutTemperature
        {
            // Reads straight from the current model with no caching, so reloading or replacing
            // Model changes what this returns.
            get { return Model.BulkHead1BakeOutTemperature; }
            // The setter raises nothing itself; a UI update, validation and the RequireSave flag
            // all depend on the model raising PropertyChanged for this name.
            set { Model.BulkHead1BakeOutTemperature = value; }
        }
        [AllowZeroRange(30.0, 170.0)]
        public double BulkHead1DesorbTemperature
        {
            get { return Model.BulkHead1DesorbTemperature; }
            set { Model.BulkHead1DesorbTemperature = value; }
        }
        [AllowZeroRange(30.0, 170.0)]
        public double BulkHead1PreheatTemperature
        {
            get { return Model.BulkHead1PreheatTemperature; }
            set { Model.BulkHead1PreheatTemperature = value; }
        }
        [AllowZeroRange(30.0, 170.0)]
        public double BulkHead1M2PreheatTemperature
        {
            get { return Model.BulkHead1M2PreheatTemperature; }
            set { Model.BulkHead1M2PreheatTemperature = value; }
        }
        [AllowZeroRange(30.0, 170.0)]
        public double BulkHead1TrappingTemperature
        {
            get { return Model.BulkHead1TrappingTemperature; }
            set { Model.BulkHead1TrappingTemperature = value; }
        }
        #endregion Bulkhead1 Setpoints

        #region Bulkhead2 Setpoints
        /// <summary>
        /// Bulkhead 2 uses the same 30 to 170 bounds as bulkhead 1. BulkHead2M2InjectTemperature
        /// takes the place of bulkhead 1's preheat setpoints.
        /// </summary>
        [AllowZeroRange(30.0, 170.0)]
        public double BulkHead2BakeOutTemperature
        {
            get { return Model.BulkHead2BakeOutTemperature; }
            set { Model.BulkHead2BakeOutTemperature = value; }
        }
        [AllowZeroRange(30.0, 170.0)]
        public double BulkHead2DesorbTemperature
        {
            get { return Model.BulkHead2DesorbTemperature; }
            set { Model.BulkHead2DesorbTemperature = value; }
        }
        [AllowZeroRange(30.0, 170.0)]
        public double BulkHead2M2InjectTemperature
        {
            get { return Model.BulkHead2M2InjectTemperature; }
            set { Model.BulkHead2M2InjectTemperature = value; }
        }
        [AllowZeroRange(30.0, 170.0)]
        public double BulkHead2TrappingTemperature
        {
            get { return Model.BulkHead2TrappingTemperature; }
            set { Model.BulkHead2TrappingTemperature = value; }
        }
        #endregion Bulkhead2 Setpoints

        #region C2 Setpoints
        /// <summary>
        /// The C2 temperatures use a lower bound of 0 rather than 30, so the declared range runs
        /// from 0 to 260.
        /// </summary>
        [AllowZeroRange(0.0, 260.0)]
        public double C2BakeOutTemperature
        {
            get { return Model.C2BakeOutTemperature; }
            set { Model.C2BakeOutTemperature = value; }
        }
        [AllowZeroRange(0.0, 260.0)]
        public double C2DesorbTemperature
        {
            get { return Model.C2DesorbTemperature; }
            set { Model.C2DesorbTemperature = value; }
        }
        [AllowZeroRange(0.0, 260.0)]
        public double C2PreheatTemperature
        {
            get { return Model.C2PreheatTemperature; }
            set { Model.C2PreheatTemperature = value; }
        }
        [AllowZeroRange(0.0, 260.0)]
        public double C2TrappingTemperature
        {
            get { return Model.C2TrappingTemperature; }
            set { Model.C2TrappingTemperature = value; }
        }
        /// <summary>
        /// The C2 durations, delay and purge volume below carry no range attribute, so
        /// ValidateProperty gets no bounds for them from this class.
        /// </summary>
        public double C2InjectDelaySeconds
        {
            get { return Model.C2InjectDelaySeconds; }
            set { Model.C2InjectDelaySeconds = value; }
        }
        public double C2InjectionDuration
        {
            get { return Model.C2InjectionDuration; }
            set { Model.C2InjectionDuration = value; }
        }
        public double C2PreheatDuration
        {
            get { return Model.C2PreheatDuration; }
            set { Model.C2PreheatDuration = value; }
        }
        public double C2SeparationDuration
        {
            get { return Model.C2SeparationDuration; }
            set { Model.C2SeparationDuration = value; }
        }
        public double C2TrapToUltraLightsModuleTransferDuration
        {
            get { return Model.C2TrapToUltraLightsModuleTransferDuration; }
            set { Model.C2TrapToUltraLightsModuleTransferDuration = value; }
        }       
        public double C2PurgeVolume
        {
            get { return Model.C2PurgeVolume; }
            set { Model.C2PurgeVolume = value; }
        }
        /// <summary>
        /// Unlike the C2 temperatures above, this uses the standard DataAnnotations Range, whose
        /// inclusive bounds accept 0 and 260 and reject -1 or 261.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Range(0.0, 260.0)]
        public double C2PurgingTemperature
        {
            get { return Model.C2PurgingTemperature; }
            set { Model.C2PurgingTemperature = value; }
        }
        /// <summary>
        /// Trap 2 temperatures share the bounds 30 to 210. This upper limit is higher than the
        /// bulkhead limit of 170 and lower than the C2 limit of 260.
        /// </summary>
        [AllowZeroRange(30.0, 210.0)]
        public double Trap2TrappingTemperature
        {
            get { return Model.Trap2TrappingTemperature; }
            set { Model.Trap2TrappingTemperature = value; }
        }
        [AllowZeroRange(30.0, 210.0)]
        public double Trap2PreheatTemperature
        {
            get { return Model.Trap2PreheatTemperature; }
            set { Model.Trap2PreheatTemperature = value; }
        }
        [AllowZeroRange(30.0, 210.0)]
        public double Trap2BakeOutTemperature
        {
            get { return Model.Trap2BakeOutTemperature; }
            set { Model.Trap2BakeOutTemperature = value; }
        }
        [AllowZeroRange(30.0, 210.0)]
        public double Trap2M1M2Temperature
        {
            get { return Model.Trap2M1M2Temperature; }
            set { Model.Trap2M1M2Temperature = value; }
        }
        [AllowZeroRange(30.0, 210.0)]
        public double Trap2DesorbTemperature
        {
            get { return Model.Trap2DesorbTemperature; }
            set { Model.Trap2DesorbTemperature = value; }
        }
        /// <summary>
        /// The low bake-out temperature and the preheat duration have no range attribute, unlike
        /// the other trap 2 temperatures.
        /// </summary>
        public double Trap2LowBakeOutTemperature
        {
            get { return Model.Trap2LowBakeOutTemperature; }
            set { Model.Trap2LowBakeOutTemperature = value; }
        }
        public double Trap2PreheatDuration
        {
            get { return Model.Trap2PreheatDuration; }
            set { Model.Trap2PreheatDuration = value; }
        }
        /// <summary>
        /// A percentage checked by the standard inclusive Range, so 0 and 100 both pass and 100.5
        /// fails.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Range(0,100)]
        public double C2FRampPercentage
        {
            get { return Model.C2FRampPercentage; }
            set { Model.C2FRampPercentage = value; }
        }
        /// <summary>
        /// The C2F temperatures allow a negative lower bound of -20 and an upper bound of 200.
        /// Integer arguments are given, but they bound double values.
        /// </summary>
        [AllowZeroRange(-20, 200)]
        public double C2FC2SeparationTemperature
        {
            get { return Model.C2FC2SeparationTemperature; }
            set { Model.C2FC2SeparationTemperature = value; }
        }
        [AllowZeroRange(-20, 200)]
        public double C2FTrappingTemperature
        {
            get { return Model.C2FTrappingTemperature; }
            set { Model.C2FTrappingTemperature = value; }
        }

        [AllowZeroRange(-20, 200)]
        public double C2FPreheatTemperature
        {
            get { return Model.C2FPreheatTemperature; }
            set { Model.C2FPreheatTemperature = value; }
        }
        [AllowZeroRange(-20, 200)]
        public double C2FInjectionTemperature
        {
            get { return Model.C2FInjectionTemperature; }
            set { Model.C2FInjectionTemperature = value; }
        }
        [AllowZeroRange(-20, 200)]
        public double C2FBakeOutTemperature
        {
            get { return Model.C2FBakeOutTemperature; }
            set { Model.C2FBakeOutTemperature = value; }
        }
        [AllowZeroRange(-20, 200)]
        public double C2FBlockTemperature
        {
            get { return Model.C2FBlockTemperature; }
            set { Model.C2FBlockTemperature = value; }
        }
        [AllowZeroRange(-20, 200)]
        public double C2FBlockBakeOutTemperature
        {
            get { return Model.C2FBlockBakeOutTemperature; }
            set { Model.C2FBlockBakeOutTemperature = value; }
        }
        /// <summary>
        /// The C2F durations have no declared bounds.
        /// </summary>
        public double C2FPreheatDuration
        {
            get { return Model.C2FPreheatDuration; }
            set { Model.C2FPreheatDuration = value; }
        }
        public double C2FC2InjectPreheatDuration
        {
            get { return Model.C2FC2InjectPreheatDuration; }
            set { Model.C2FC2InjectPreheatDuration = value; }
        }
        public double C2FExtraPurgeDuration
        {
            get { return Model.C2FExtraPurgeDuration; }
            set { Model.C2FExtraPurgeDuration = value; }
        }
       
        #endregion C2 Setpoints

        #region Cal Standard Setpoints
        /// <summary>
        /// Calibration standard timing and flow values have no range attribute.
        /// </summary>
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
        #endregion Cal Std Setpoints

        #region Flush Setpoints
        /// <summary>
        /// Flush settings; FlushVolume is also read by C2MethodViewModel_FileLoaded to decide
        /// whether the sample flush volumes need filling in.
        /// </summary>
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
        #endregion Flush Setpoints

        #region GC Control Setpoints
        /// <summary>
        /// Enum options are passed through as is; no attribute limits them, so any value the enum
        /// type can hold is stored.
        /// </summary>
        public GCReadyWaitOption GCReadyWaitOption
        {
            get { return Model.GCReadyWaitOption; }
            set { Model.GCReadyWaitOption = value; }
        }
        public GCStartOption GCStartOption
        {
            get { return Model.GCStartOption; }
            set { Model.GCStartOption = value; }
        }
        /// <summary>
        /// The GC transfer line shares the 0 to 170 bounds used by the other transfer line
        /// temperatures further down.
        /// </summary>
        [AllowZeroRange(0.0, 170.0)]
        public double GCTransferLineTemperature
        {
            get { return Model.GCTransferLineTemperature; }
            set { Model.GCTransferLineTemperature = value; }
        }
        #endregion GC Control Setpoints

        #region Gripper Setpoints
        /// <summary>
        /// The gripper has its own upper bound of 165.
        /// </summary>
        [AllowZeroRange(30.0, 165.0)]
        public double GripperTemperature
        {
            get { return Model.GripperTemperature; }
            set { Model.GripperTemperature = value; }
        }
        #endregion Gripper Setpoints

        #region Injection Setpoints
        /// <summary>
        /// The injection timing and instrument volume have no declared bounds.
        /// </summary>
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
        #endregion Injection Setpoints

        #region IntStd Setpoints
        /// <summary>
        /// The internal standard preflush and flow settings have no declared bounds.
        /// </summary>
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
        #endregion IntStd Setpoints

        #region Valve Setpoints
        /// <summary>
        /// Like the numeric setpoints, the valve and feature switches notify only through the
        /// model. Toggling any of them while no file is loading sets RequireSave through
        /// Model_PropertyChanged.
        /// </summary>
        public bool IsPCSPostInjectionSplitEnabled
        {
            get { return Model.IsPCSPostInjectionSplitEnabled; }
            set { Model.IsPCSPostInjectionSplitEnabled = value; }
        }
        public bool IsASPreFlushEnabled
        {
            get { return Model.IsASPreFlushEnabled; }
            set { Model.IsASPreFlushEnabled = value; }
        }
        public bool IsDowCryoFree
        {
            get { return Model.IsDowCryoFree; }
            set { Model.IsDowCryoFree = value; }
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
        public bool IsWaterSplitValveDisabledForC2Desorb
        {
            get { return Model.IsWaterSplitValveDisabledForC2Desorb; }
            set { Model.IsWaterSplitValveDisabledForC2Desorb = value; }
        }
        #endregion Valve Setpoints

        #region Flush Setpoints
        /// <summary>
        /// These two volumes are checked on every file load. When a file has a positive FlushVolume
        /// and both of these are 0, they are set to 30 and 100 and the file is saved again.
        /// </summary>
        public double LargeSampleFlushVolume
        {
            get { return Model.LargeSampleFlushVolume; }
            set { Model.LargeSampleFlushVolume = value; }
        }
        public double SmallSampleFlushVolume
        {
            get { return Model.SmallSampleFlushVolume; }
            set { Model.SmallSampleFlushVolume = value; }
        }
        #endregion Flush Setpoints

        #region Loop Valve/Junction Block Setpoints
        /// <summary>
        /// Wait and bake-out switches for the loop valve and junction block, all passed straight to
        /// the model.
        /// </summary>
        public bool IsTwoStageBakeOutEnabled
        {
            get { return Model.IsTwoStageBakeOutEnabled; }
            set { Model.IsTwoStageBakeOutEnabled = value; }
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
        /// Any value loaded from a file is overwritten with false by C2MethodViewModel_FileLoaded,
        /// so a loaded method never keeps this flag set.
        /// </summary>
        public bool IsWaitJunctionBlockEnabled
        {
            get { return Model.IsWaitJunctionBlockEnabled; }
            set { Model.IsWaitJunctionBlockEnabled = value; }
        }
        /// <summary>
        /// The value is stored and validated whatever IsMixingOvenVisible says; hiding the mixing
        /// oven settings does not clear or skip them.
        /// </summary>
        [AllowZeroRange(30, 100)]
        public double MixingOvenTemperature
        {
            get { return Model.MixingOvenTemperature; }
            set { Model.MixingOvenTemperature = value; }
        }
        /// <summary>
        /// An integer percentage with no range attribute, unlike C2FRampPercentage.
        /// </summary>
        public int MixingOvenPercentage
        {
            get { return Model.MixingOvenPercentage; }
            set { Model.MixingOvenPercentage = value; }
        }
        [AllowZeroRange(30, 165)]
        public double LoopValveBlockTemperature
        {
            get { return Model.LoopValveBlockTemperature; }
            set { Model.LoopValveBlockTemperature = value; }
        }
        #endregion Loop Valve/Junction Block Setpoints

        #region M1 Setpoints
        /// <summary>
        /// The standard inclusive Range, so 0 is rejected here even though many temperatures
        /// elsewhere in this class use a lower bound of 0.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Range(30.0, 210.0)]
        public double M1MidRampTemperature
        {
            get { return Model.M1MidRampTemperature; }
            set { Model.M1MidRampTemperature = value; }
        }
        public double M1M2Volume
        {
            get { return Model.M1M2Volume; }
            set { Model.M1M2Volume = value; }
        }
        /// <summary>
        /// Both accessors ignore the model's current value and the value passed in.
        /// </summary>
        public double M1M2TrappingFlowRate
        {
            get { return 10; }// use fixed trapping flow rate
            // Whatever value is assigned, 10 is written, so after any set the model field holds 10
            // and the getter returns 10 either way.
            set { Model.M1M2TrappingFlowRate = 10; }
        }
        public double M2BakeOutDuration
        {
            get { return Model.M2BakeOutDuration; }
            set { Model.M2BakeOutDuration = value; }
        }
        /// <summary>
        /// The standard Range with a fixed error message quoting cc units; 0 and 100 both pass.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Range(0, 100, ErrorMessage = "M1 Cool Purge Volume must be between 0cc and 100cc")]
        public double M1CoolPurgeVolume
        {
            get { return Model.M1CoolPurgeVolume; }
            set { Model.M1CoolPurgeVolume = value; }
        }      
        /// <summary>
        /// The hold duration is limited to 0 to 5 inclusive, so 5.0 passes and 5.01 fails.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Range(0.0, 5.0)]
        public double M1PreheatHoldDuration
        {
            get { return Model.M1PreheatHoldDuration; }
            set { Model.M1PreheatHoldDuration = value; }
        }
        #endregion M1 Setpoints

        #region Oven Setpoints
        /// <summary>
        /// The oven preheat duration has no bounds.
        /// </summary>
        public double OvenPreheatDuration
        {
            get { return Model.OvenPreheatDuration; }
            set { Model.OvenPreheatDuration = value; }
        }
        /// <summary>
        /// The oven temperature range of 30 to 190 differs from the mixing oven range of 30 to 100.
        /// </summary>
        [AllowZeroRange(30.0, 190.0)]
        public double OvenTemperature
        {
            get { return Model.OvenTemperature; }
            set { Model.OvenTemperature = value; }
        }
        #endregion Oven Setpoints

        #region PreM1GasFlush
        /// <summary>
        /// The pre-M1 gas flush duration has no bounds.
        /// </summary>
        public double PreM1GasFlushDuration
        {
            get { return Model.PreM1GasFlushDuration; }
            set { Model.PreM1GasFlushDuration = value; }
        }
        #endregion PreM1GasFlush

        #region PostInject Setpoints
        /// <summary>
        /// The post-inject delay is passed through with no bounds.
        /// </summary>
        public double PostInjectDelayDuration
        {
            get { return Model.PostInjectDelayDuration; }
            set { Model.PostInjectDelayDuration = value; }
        }
        #endregion PostInject Setpoints

        #region Pulse Evacuation Setpoints
        /// <summary>
        /// None of the pulse evacuation values carry range attributes; they are stored as given.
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
        /// <summary>
        /// The evacuation mode is an enum passed through to the model, like the GC options.
        /// </summary>
        public PulseEvacMode PulseEvacType
        {
            get { return Model.PulseEvacType; }
            set { Model.PulseEvacType = value; }
        }
        public double PulseEvacVolumeCutOff
        {
            get { return Model.PulseEvacVolumeCutOff; }
            set { Model.PulseEvacVolumeCutOff = value; }
        }
        #endregion Pulse Evacuation Setpoints

        #region Rotary Setpoints
        /// <summary>
        /// The rotary valve block temperatures share the 30 to 170 bulkhead bounds.
        /// </summary>
        [AllowZeroRange(30.0, 170.0)]
        public double RotaryValveBlockM1PreheatTemperature
        {
            get { return Model.RotaryValveBlockM1PreheatTemperature; }
            set { Model.RotaryValveBlockM1PreheatTemperature = value; }
        }
        [AllowZeroRange(30.0, 170.0)]
        public double RotaryValveBlockM2PreheatTemperature
        {
            get { return Model.RotaryValveBlockM2PreheatTemperature; }
            set { Model.RotaryValveBlockM2PreheatTemperature = value; }
        }
        [AllowZeroRange(30.0, 170.0)]
        public double RotaryValveBlockM1M2Temperature
        {
            get { return Model.RotaryValveBlockM1M2Temperature; }
            set { Model.RotaryValveBlockM1M2Temperature = value; }
        }
        [AllowZeroRange(30.0, 170.0)]
        public double RotaryValveBlockBakeOutTemperature
        {
            get { return Model.RotaryValveBlockBakeOutTemperature; }
            set { Model.RotaryValveBlockBakeOutTemperature = value; }
        }
        [AllowZeroRange(30.0, 170.0)]
        public double RotaryValveBlockTemperature
        {
            get { return Model.RotaryValveBlockTemperature; }
            set { Model.RotaryValveBlockTemperature = value; }
        }
        #endregion Rotary Setpoints

        #region Sample Preflush
        /// <summary>
        /// The sample preflush duration has no bounds.
        /// </summary>
        public double SamplePreflushDuration
        {
            get { return Model.SamplePreflushDuration; }
            set { Model.SamplePreflushDuration = value; }
        }
        #endregion Sample Preflush

        #region Sample Setpoints

        /// <summary>
        /// Each of the three RAS sample temperatures is bounded from 0 to 160, as is the sample
        /// transfer line.
        /// </summary>
        [AllowZeroRange(0.0, 160.0)]
        public double RAS1SampleTemperature
        {
            get { return Model.RAS1SampleTemperature; }
            set { Model.RAS1SampleTemperature = value; }
        }

        [AllowZeroRange(0.0, 160.0)]
        public double RAS2SampleTemperature
        {
            get { return Model.RAS2SampleTemperature; }
            set { Model.RAS2SampleTemperature = value; }
        }

        [AllowZeroRange(0.0, 160.0)]
        public double RAS3SampleTemperature
        {
            get { return Model.RAS3SampleTemperature; }
            set { Model.RAS3SampleTemperature = value; }
        }

        [AllowZeroRange(0.0, 160.0)]
        public double SampleTransferLineTemperature
        {
            get { return Model.SampleTransferLineTemperature; }
            set { Model.SampleTransferLineTemperature = value; }
        }
        /// <summary>
        /// The sample trapping flow rate is freely settable, unlike M1M2TrappingFlowRate, which is
        /// fixed at 10.
        /// </summary>
        public double SampleTrappingFlowRate
        {
            get { return Model.SampleTrappingFlowRate; }
            set { Model.SampleTrappingFlowRate = value; }
        }
        #endregion Sample Setpoints

        #region SPCRing
        /// <summary>
        /// The per-RAS transfer line and valve temperatures use the same 0 to 160 bounds as the
        /// sample temperatures.
        /// </summary>
        [AllowZeroRange(0.0, 160.0)]        
        public double RAS1TransferLineTemperature
        {
            get { return Model.RAS1TransferLineTemperature; }
            set { Model.RAS1TransferLineTemperature = value; }
        }
        [AllowZeroRange(0.0, 160.0)]        
        public double RAS1ValveTemperature
        {
            get { return Model.RAS1ValveTemperature; }
            set { Model.RAS1ValveTemperature = value; }
        }
        [AllowZeroRange(0.0, 160.0)]
        public double RAS2TransferLineTemperature
        {
            get { return Model.RAS2TransferLineTemperature; }
            set { Model.RAS2TransferLineTemperature = value; }
        }
        [AllowZeroRange(0.0, 160.0)]
        public double RAS2ValveTemperature
        {
            get { return Model.RAS2ValveTemperature; }
            set { Model.RAS2ValveTemperature = value; }
        }
        [AllowZeroRange(0.0, 160.0)]
        public double RAS3TransferLineTemperature
        {
            get { return Model.RAS3TransferLineTemperature; }
            set { Model.RAS3TransferLineTemperature = value; }
        }
        [AllowZeroRange(0.0, 160.0)]
        public double RAS3ValveTemperature
        {
            get { return Model.RAS3ValveTemperature; }
            set { Model.RAS3ValveTemperature = value; }
        }
        #endregion SPCRing

        #region Stage Setpoints
        /// <summary>
        /// The stage durations have no declared bounds.
        /// </summary>
        public double StageThreeBakeOutDuration
        {
            get { return Model.StageThreeBakeOutDuration; }
            set { Model.StageThreeBakeOutDuration = value; }
        }

        public double StageTwoBakeOutDuration
        {
            get { return Model.StageTwoBakeOutDuration; }
            set { Model.StageTwoBakeOutDuration = value; }
        }
        /// <summary>
        /// The standard inclusive Range of 0 to 30, much narrower than any other temperature bound
        /// in this class.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Range(0, 30)]
        public double StageTwoBakeOutTemperature
        {
            get { return Model.StageTwoBakeOutTemperature; }
            set { Model.StageTwoBakeOutTemperature = value; }
        }
        #endregion Stage Setpoints

        #region TransferLine Setpoints
        /// <summary>
        /// Both transfer lines share the 0 to 170 bounds of the GC transfer line.
        /// </summary>
        [AllowZeroRange(0.0, 170.0)]
        public double TransferLineTemperature
        {
            get { return Model.TransferLineTemperature; }
            set { Model.TransferLineTemperature = value; }
        }
        [AllowZeroRange(0.0, 170.0)]
        public double TransferLineTo7200Temperature
        {
            get { return Model.TransferLineTo7200Temperature; }
            set { Model.TransferLineTo7200Temperature = value; }
        }
        #endregion TransferLine Setpoints

        #region WaterTrap Setpoints
        /// <summary>
        /// The water trap transfer duration has no bounds.
        /// </summary>
        public double WaterTrapToC2FTransferDuration
        {
            get { return Model.WaterTrapToC2FTransferDuration; }
            set { Model.WaterTrapToC2FTransferDuration = value; }
        }
        /// <summary>
        /// The water trap temperatures allow -20 to 230, the widest temperature bounds in this
        /// class.
        /// </summary>
        [AllowZeroRange(-20, 230)]
        public double WaterTrapBakeOutTemperature
        {
            get { return Model.WaterTrapBakeOutTemperature; }
            set { Model.WaterTrapBakeOutTemperature = value; }
        }
        [AllowZeroRange(-20, 230)]
        public double WaterTrapWaterVentTemperature
        {
            get { return Model.WaterTrapWaterVentTemperature; }
            set { Model.WaterTrapWaterVentTemperature = value; }
        }
        [AllowZeroRange(-20, 230)]
        public double WaterTrapTrappingTemperature
        {
            get { return Model.WaterTrapTrappingTemperature; }
            set { Model.WaterTrapTrappingTemperature = value; }
        }
        [AllowZeroRange(-20, 230)]
        public double WaterTrapSeparationTemperature
        {
            get { return Model.WaterTrapSeparationTemperature; }
            set { Model.WaterTrapSeparationTemperature = value; }
        }
        [AllowZeroRange(-20, 230)]
        public double WaterTrapDesorbTemperature
        {
            get { return Model.WaterTrapDesorbTemperature; }
            set { Model.WaterTrapDesorbTemperature = value; }
        }
        [AllowZeroRange(-20, 230)]
        public double WaterTrapPreheatTemperature
        {
            get { return Model.WaterTrapPreheatTemperature; }
            set { Model.WaterTrapPreheatTemperature = value; }
        }
        /// <summary>
        /// The hold and vent durations are passed through unbounded.
        /// </summary>
        public double WaterTrapPreheatHoldDuration
        {
            get { return Model.WaterTrapPreheatHoldDuration; }
            set { Model.WaterTrapPreheatHoldDuration = value; }
        }
        public double WaterVentDuration
        {
            get { return Model.WaterVentDuration; }
            set { Model.WaterVentDuration = value; }
        }
        #endregion WaterTrap Setpoints

        #region Trap1 Setpoints
        /// <summary>
        /// The trap 1 bounds of 30 to 200 differ from the trap 2 bounds of 30 to 210.
        /// </summary>
        [AllowZeroRange(30.0, 200.0)]
        public double Trap1TrappingTemperature
        {
            get { return Model.Trap1TrappingTemperature; }
            set { Model.Trap1TrappingTemperature = value; }
        }
        [AllowZeroRange(30.0, 200.0)]
        public double Trap1PreheatTemperature
        {
            get { return Model.Trap1PreheatTemperature; }
            set { Model.Trap1PreheatTemperature = value; }
        }
        [AllowZeroRange(30.0, 200.0)]
        public double Trap1BakeOutTemperature
        {
            get { return Model.Trap1BakeOutTemperature; }
            set { Model.Trap1BakeOutTemperature = value; }
        }
        [AllowZeroRange(30.0, 200.0)]
        public double Trap1DesorbTemperature
        {
            get { return Model.Trap1DesorbTemperature; }
            set { Model.Trap1DesorbTemperature = value; }
        }
        /// <summary>
        /// Like Trap2LowBakeOutTemperature, this low bake-out value carries no range attribute.
        /// </summary>
        public double Trap1LowBakeOutTemperature
        {
            get { return Model.Trap1LowBakeOutTemperature; }
            set { Model.Trap1LowBakeOutTemperature = value; }
        }

        #endregion Trap1 Setpoints

        #region UltraLights Setpoints

        /// <summary>
        /// None of the UltraLights durations carry range attributes.
        /// </summary>
        public double UltraLightsBakeOutDuration
        {
            get { return Model.UltraLightsBakeOutDuration; }
            set { Model.UltraLightsBakeOutDuration = value; }
        }

        public double UltraLightsInjectDelayDuration
        {
            get { return Model.UltraLightsInjectDelayDuration; }
            set { Model.UltraLightsInjectDelayDuration = value; }
        }

        public double UltraLightsInjectionDuration
        {
            get { return Model.UltraLightsInjectionDuration; }
            set { Model.UltraLightsInjectionDuration = value; }
        }
        public double UltraLightsInjectPreheatDuration
        {
            get { return Model.UltraLightsInjectPreheatDuration; }
            set { Model.UltraLightsInjectPreheatDuration = value; }
        }

        #endregion UltraLights Setpoints

        #endregion Public Properties

        #region Protected Properties

        /// <summary>
        /// Swapping the model moves the change subscription with it, so only the current model
        /// forwards PropertyChanged into this view model.
        /// </summary>
        protected override C2MethodModel Model
        {
            get { return _Model; }
            set
            {
                // Detaching first stops a replaced model from still raising changes here and
                // setting RequireSave after it has been swapped out.
                if (_Model != null)
                    _Model.PropertyChanged -= Model_PropertyChanged;

                _Model = value;
                
                // Null is accepted and simply leaves no subscription; any property read after that
                // would fail, because the getters dereference Model.
                if (_Model != null)
                    _Model.PropertyChanged += Model_PropertyChanged;
            }
        }

        #endregion Protected Properties

        #region Public Methods

        /// <summary>
        /// Returns the model's own ShallowClone result; Model is set by both public and internal
        /// construction paths, so it exists unless set to null later.
        /// </summary>
        public C2MethodModel ShallowCloneOfUnderLyingModel()
        {
            return Model.ShallowClone();
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Creates a model only when none exists, going through the Model setter so that the new
        /// instance's changes are forwarded, then applies the model's defaults.
        /// </summary>
        protected override void SetModelDefaultValues()
        {
            if (Model == null)
                Model = new C2MethodModel();
            Model.SetDefaultValues();
        }

        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// Mirrors Initialize's file settings but also applies model defaults, and wires no file
        /// load or change handlers.
        /// </summary>
        private void CreateDesignTimeModel()
        {
            DefaultExtension = "CTSC2";
            DefaultSelectedExportFormat = "CTSC2";
            DefaultFolder = Paths.Current.Methods;
            Model = new C2MethodModel();
            Model.SetDefaultValues();
        }

        /// <summary>
        /// Runs after each file load to fill in sample flush volumes that are missing from the
        /// file, and to force the junction-block wait off.
        /// </summary>
        private void C2MethodViewModel_FileLoaded(object sender, string fileName)
        {
            // Example: a file with FlushVolume 50, LargeSampleFlushVolume 0 and
            // SmallSampleFlushVolume 0 takes this branch. If either sample volume is nonzero or
            // FlushVolume is 0, the file is left as loaded.
            if (FlushVolume > 0 && LargeSampleFlushVolume == 0 && SmallSampleFlushVolume == 0)
            {
                SmallSampleFlushVolume = 100;
                LargeSampleFlushVolume = 30;
                // Writes the filled-in volumes back to the same file name right away, so the next
                // load finds nonzero volumes and skips this branch.
                SaveToPath(FileName);
            }

            // Runs on every load whether or not the save branch ran. Because it comes after the
            // save, only the in-memory model is changed here.
            IsWaitJunctionBlockEnabled = false;
        }

        /// <summary>
        /// Common runtime setup, shared by both non-design constructors.
        /// </summary>
        private void Initialize()
        {
            DefaultExtension = "CTSC2";
            DefaultSelectedExportFormat = "CTSC2";
            DefaultFolder = Paths.Current.Methods;

            // This runs before any model exists and before the change and load handlers are
            // attached.
            PreventInvalidValuesOnFileLoad();

            // A new model is used without SetDefaultValues, so its starting values are whatever
            // the C2MethodModel constructor gives. Assigning through the Model setter attaches the
            // forwarding handler.
            Model = new C2MethodModel();
            // Any PropertyChanged raised by this view model, including names forwarded from the
            // model and IsMixingOvenVisible, triggers validation.
            this.PropertyChanged += MethodViewModel_PropertyChanged;
            this.FileLoaded += C2MethodViewModel_FileLoaded;
        }

        /// <summary>
        /// Validation runs once for each raised name. A failure inside it must not escape into
        /// whatever raised the change.
        /// </summary>
        private void MethodViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            try
            {
                ValidateProperty(e.PropertyName);
            }
            catch (Exception ex)
            {
                // The exception is written to System.Diagnostics trace listeners and then dropped,
                // so the edit that caused it still stands.
                Trace.WriteLine(ex.Message);
                Trace.WriteLine(ex.StackTrace);
            }
        }

        /// <summary>
        /// Forwarding comes first, so bindings and validation see the change even while a file is
        /// loading.
        /// </summary>
        private void Model_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(e.PropertyName);
            // Values written during a load come from the file, so they must not mark the method as
            // unsaved.
            if (IsFileLoading)
                return;

            // Clearing FileSavedAt makes the last-saved text stale once any setting changes after
            // loading.
            RequireSave = true;
            FileSavedAt = string.Empty;
        }

        /// <summary>
        /// Unlike SetModelDefaultValues, this does not create a missing model, so Model must
        /// already be set.
        /// </summary>
        private void SetDefaultValues()
        {
            Model.SetDefaultValues();
        }

        #endregion Private Methods

        #region Private Fields
        /// <summary>
        /// Set only by the internal constructor; it stays null for instances made with the
        /// parameterless constructor.
        /// </summary>
        private ConfigurationSub _Configuration;
        /// <summary>
        /// Backing field for IsMixingOvenVisible, changed only by UpdateIsMixingOvenVisible through
        /// the private setter.
        /// </summary>
        private bool _IsMixingOvenVisible;
        /// <summary>
        /// Backing field for Model; assign it through the Model property so that the change
        /// subscription follows it.
        /// </summary>
        private C2MethodModel _Model;
        #endregion // Private Fields

        #region Public Properties


        /// <summary>
        /// Read-only to callers; it is driven by the configured oven type.
        /// </summary>
        public bool IsMixingOvenVisible
        {
            get { return _IsMixingOvenVisible; }
            private set
            {
                // SetProperty raises the change on this view model, which also routes the name
                // through MethodViewModel_PropertyChanged and so through ValidateProperty.
                SetProperty(ref _IsMixingOvenVisible, value);
            }
        }
        #endregion // Public Properties

        #region Private Methods
        /// <summary>
        /// The mixing oven settings are shown only for the Compact oven type; every other value
        /// hides them. For example, when OvenType changes from Compact to any other type, the flag
        /// goes from true to false.
        /// </summary>
        void UpdateIsMixingOvenVisible()
        {
            if (_Configuration.OvenType == Belrador.Instruments.AutoSamplers.E7650.Enums.OvenTypes.Compact)
                IsMixingOvenVisible = true;
            else
                IsMixingOvenVisible = false;
        }
        #endregion // Private Methods
    }
}

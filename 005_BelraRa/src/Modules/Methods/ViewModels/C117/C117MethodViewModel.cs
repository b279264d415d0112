/*
 * Presents one C117 method's settings to the UI as a view model over a C117MethodModel, in which
 * nearly every public property reads and writes the model member of the same name. The Model
 * setter subscribes to the model's PropertyChanged. A model change is then re-raised under the
 * same name, which runs ValidateProperty for that name and, unless a file is loading, marks the
 * method as needing a save. The parameterless constructor builds either a design-time model or a
 * run-time one through Initialize. The internal constructor also wraps the configuration in a
 * ConfigurationSub, whose OvenType decides IsMixingOvenVisible. After each file load, a migration
 * step fills the two flush volumes for files that lack them and saves again, and the
 * junction-block wait is switched off.
 */
#pragma warning disable 1591 // Missing XML comment for publicly visible type or member

namespace BelraRa.Modules.Methods.ViewModels.C117
{
    using System.ComponentModel;
    using System.Diagnostics;
    using System.ComponentModel.DataAnnotations;

    using Belrador.MVVM.ViewModels.Base;
    using Belrador.MVVM.ViewModels;
    using Belrador.Instruments.AutoSamplers.E7650.Enums;
    using BelraRa.Infrastructure.Enums;
    using BelraRa.Infrastructure.Utils;
    using BelraRa.Modules.Configuration.Models;
    using BelraRa.Modules.Configuration.ViewModels;
    using BelraRa.Modules.Methods.Models.C117;
    using BelraRa.Modules.Methods.Interfaces;

    using Prism.Events;

    /// <summary>
    /// Implements IC117MethodModel next to the two base interfaces for C117MethodModel, so its
    /// members mirror the model's. It also implements IRotaryAutoSamplerSetpoints and
    /// IE7650Setpoints, so it can be passed wherever those are expected while still reading from
    /// the one model. No method values are copied into this class: they live in Model, so replacing
    /// Model through its setter changes what every model-backed property returns.
    /// </summary>
    public class C117MethodViewModel : IOViewModelBase<C117MethodModel>, IFileViewModel<C117MethodModel>, IC117MethodModel, IRotaryAutoSamplerSetpoints, IE7650Setpoints
    {
        /// <summary>
        /// Assigned only by the internal constructor and stays null on the parameterless path.
        /// UpdateIsMixingOvenVisible dereferences it, so that method must only run after this field
        /// is set.
        /// </summary>
        private readonly ConfigurationSub _Configuration = null;
        /// <summary>
        /// Backing field for IsMixingOvenVisible, the one flag kept here rather than in the model.
        /// It is therefore not part of the saved method and stays false until
        /// UpdateIsMixingOvenVisible sets it.
        /// </summary>
        private bool _IsMixingOvenVisible;
        /// <summary>
        /// Written only through the Model setter, which keeps the PropertyChanged subscription in
        /// step with whichever model instance is current.
        /// </summary>
        private C117MethodModel _Model = null;

        /// <summary>
        ///     Initializes a new instance of the <see cref="C117MethodViewModel" /> class. This is the 
        ///     constructor used by Prism at design-time.
        /// </summary>
        public C117MethodViewModel()
        {
            // The designer path builds a model with default values but hooks neither validation
            // nor the file-loaded migration.
            if (this.IsDesignTime)
            {
                this.CreateDesignTimeModel();
            }
            else
            {
                // The run-time path through this constructor creates the model and its handlers
                // but no configuration object, so IsMixingOvenVisible keeps its initial false
                // here.
                this.Initialize();
            }
        }

        /// <summary>
        /// Initialize runs first so the model and handlers exist before anything else. The
        /// configuration wrapper is then built and subscribed, and the mixing-oven flag is computed
        /// once from its current OvenType.
        /// </summary>
        internal C117MethodViewModel(IEventAggregator eventAggregator, IConfigurationModel configuration)
        {
            this.Initialize();
            // Must come before the UpdateIsMixingOvenVisible call below, which reads OvenType from
            // this object; reversing the order would dereference a null field.
            this._Configuration = new ConfigurationSub(eventAggregator, configuration);
            // After this point, OvenType changes recompute the flag through
            // _Configuration_PropertyChanged.
            this._Configuration.PropertyChanged += this._Configuration_PropertyChanged;
            this.UpdateIsMixingOvenVisible();
        }

        /// <summary>
        /// Like the other model-backed properties, this one holds no state of its own. Change
        /// notification does not come from this setter: it comes from the model raising
        /// PropertyChanged, which Model_PropertyChanged re-raises under the same name. Unlike the
        /// other Trap1 temperatures further down, this one carries no bounds attribute.
        /// </summary>
        public double Trap1BakeOutStage2Temperature
        {
            get { return this.Model.Trap1BakeOutStage2Temperature; }
            set { this.Model.Trap1BakeOutStage2Temperature = value; }
        }

        public double M1ForwardBakeDuration
        {
            get { return this.Model.M1ForwardBakeDuration; }
            set { this.Model.M1ForwardBakeDuration = value; }
        }

        public double M1ForwardBakeStage2Duration
        {
            get { return this.Model.M1ForwardBakeStage2Duration; }
            set { this.Model.M1ForwardBakeStage2Duration = value; }
        }

        public double M2ForwardBakeVolume
        {
            get { return this.Model.M2ForwardBakeVolume; }
            set { this.Model.M2ForwardBakeVolume = value; }
        }

        /// <summary>
        /// Pass-through flag; writing it marks the method for saving only through the model's own
        /// change notification, as with every model-backed member.
        /// </summary>
        public bool IsFIDEnabled
        {
            get
            {
                return this.Model.IsFIDEnabled;
            }

            set
            {
                this.Model.IsFIDEnabled = value;
            }
        }

        public double FIDC2DesorbDuration
        {
            get { return this.Model.FIDC2DesorbDuration; }
            set { this.Model.FIDC2DesorbDuration = value; }
        }
        
        public bool IsC2CC2FBakeEnabled
        {
            get { return this.Model.IsC2CC2FBakeEnabled; }
            set { this.Model.IsC2CC2FBakeEnabled = value; }
        }

        public double AirPreflushDuration
        {
            get { return this.Model.AirPreflushDuration; }
            set { this.Model.AirPreflushDuration = value; }
        }

        /// <summary>
        /// The bounds attributes in this class sit on the properties only. Each setter stores
        /// whatever double it is given, so a value such as 500 still reaches the model; the bounds
        /// are not tested anywhere in this class. All nine BulkHead1 and BulkHead2 temperatures
        /// share the bounds 30 and 170.
        /// </summary>
        [AllowZeroRange(30, 170)]
        public double BulkHead1BakeOutTemperature
        {
            get
            {
                return this.Model.BulkHead1BakeOutTemperature;
            }

            set
            {
                this.Model.BulkHead1BakeOutTemperature = value;
            }
        }

        [AllowZeroRange(30, 170)]
        public double BulkHead1DesorbTemperature
        {
            get
            {
                return this.Model.BulkHead1DesorbTemperature;
            }

            set
            {
                this.Model.BulkHead1DesorbTemperature = value;
            }
        }

        [AllowZeroRange(30, 170)]
        public double BulkHead1M2PreheatTemperature
        {
            get
            {
                return this.Model.BulkHead1M2PreheatTemperature;
            }

            set
            {
                this.Model.BulkHead1M2PreheatTemperature = value;
            }
        }

        [AllowZeroRange(30, 170)]
        public double BulkHead1PreheatTemperature
        {
            get
            {
                return this.Model.BulkHead1PreheatTemperature;
            }

            set
            {
                this.Model.BulkHead1PreheatTemperature = value;
            }
        }

        [AllowZeroRange(30, 170)]
        public double BulkHead1TrappingTemperature
        {
            get
            {
                return this.Model.BulkHead1TrappingTemperature;
            }

            set
            {
                this.Model.BulkHead1TrappingTemperature = value;
            }
        }

        [AllowZeroRange(30, 170)]
        public double BulkHead2BakeOutTemperature
        {
            get
            {
                return this.Model.BulkHead2BakeOutTemperature;
            }

            set
            {
                this.Model.BulkHead2BakeOutTemperature = value;
            }
        }

        [AllowZeroRange(30, 170)]
        public double BulkHead2DesorbTemperature
        {
            get
            {
                return this.Model.BulkHead2DesorbTemperature;
            }

            set
            {
                this.Model.BulkHead2DesorbTemperature = value;
            }
        }

        [AllowZeroRange(30, 170)]
        public double BulkHead2M2InjectTemperature
        {
            get
            {
                return this.Model.BulkHead2M2InjectTemperature;
            }

            set
            {
                this.Model.BulkHead2M2InjectTemperature = value;
            }
        }

        [AllowZeroRange(30, 170)]
        public double BulkHead2TrappingTemperature
        {
            get
            {
                return this.Model.BulkHead2TrappingTemperature;
            }

            set
            {
                this.Model.BulkHead2TrappingTemperature = value;
            }
        }

        /// <summary>
        /// All five C2 temperatures (bake-out, desorb, preheat, purging and trapping) share the
        /// bounds 0 and 260, while the six C2F temperatures further down use 0 and 225.
        /// </summary>
        [AllowZeroRange(0, 260)]
        public double C2BakeOutTemperature
        {
            get { return this.Model.C2BakeOutTemperature; }
            set { this.Model.C2BakeOutTemperature = value; }
        }

        /// <summary>
        /// Flow-rate and volume settings like this one carry no bounds attribute, so nothing in
        /// this class limits their values.
        /// </summary>
        public double C2CDryPurgeFlowRate
        {
            get
            {
                return this.Model.C2CDryPurgeFlowRate;
            }

            set
            {
                this.Model.C2CDryPurgeFlowRate = value;
            }
        }

        public double C2CDryPurgeVolume
        {
            get
            {
                return this.Model.C2CDryPurgeVolume;
            }

            set
            {
                this.Model.C2CDryPurgeVolume = value;
            }
        }

        public double C2CTransferFlowRate
        {
            get
            {
                return this.Model.C2CTransferFlowRate;
            }

            set
            {
                this.Model.C2CTransferFlowRate = value;
            }
        }

        public double C2CTransferVolume
        {
            get
            {
                return this.Model.C2CTransferVolume;
            }

            set
            {
                this.Model.C2CTransferVolume = value;
            }
        }

        [AllowZeroRange(0, 260)]
        public double C2DesorbTemperature
        {
            get { return this.Model.C2DesorbTemperature; }
            set { this.Model.C2DesorbTemperature = value; }
        }

        public double C2DryPurgeFlowRate
        {
            get
            {
                return this.Model.C2DryPurgeFlowRate;
            }

            set
            {
                this.Model.C2DryPurgeFlowRate = value;
            }
        }

        public double C2DryPurgeVolume
        {
            get
            {
                return this.Model.C2DryPurgeVolume;
            }

            set
            {
                this.Model.C2DryPurgeVolume = value;
            }
        }

        public double C2FAirPurgeDuration
        {
            get
            {
                return this.Model.C2FAirPurgeDuration;
            }

            set
            {
                this.Model.C2FAirPurgeDuration = value;
            }
        }

        [AllowZeroRange(0, 225)]
        public double C2FBakeOutTemperature
        {
            get
            {
                return this.Model.C2FBakeOutTemperature;
            }

            set
            {
                this.Model.C2FBakeOutTemperature = value;
            }
        }

        [AllowZeroRange(0, 225)]
        public double C2FC2SeparationTemperature
        {
            get
            {
                return this.Model.C2FC2SeparationTemperature;
            }

            set
            {
                this.Model.C2FC2SeparationTemperature = value;
            }
        }

        [AllowZeroRange(0, 225)]
        public double C2FInjectionTemperature
        {
            get
            {
                return this.Model.C2FInjectionTemperature;
            }

            set
            {
                this.Model.C2FInjectionTemperature = value;
            }
        }

        public double C2FM2DesorbDuration
        {
            get
            {
                return this.Model.C2FM2DesorbDuration;
            }

            set
            {
                this.Model.C2FM2DesorbDuration = value;
            }
        }

        public double C2FM2InitialReservoirVacuum
        {
            get
            {
                return this.Model.C2FM2InitialReservoirVacuum;
            }

            set
            {
                this.Model.C2FM2InitialReservoirVacuum = value;
            }
        }

        public double C2FM2TotalVolumeTransfer
        {
            get
            {
                return this.Model.C2FM2TotalVolumeTransfer;
            }

            set
            {
                this.Model.C2FM2TotalVolumeTransfer = value;
            }
        }

        [AllowZeroRange(0, 225)]
        public double C2FPreheatTemperature
        {
            get
            {
                return this.Model.C2FPreheatTemperature;
            }

            set
            {
                this.Model.C2FPreheatTemperature = value;
            }
        }

        [AllowZeroRange(0, 225)]
        public double C2FTransferTemperature
        {
            get
            {
                return this.Model.C2FTransferTemperature;
            }

            set
            {
                this.Model.C2FTransferTemperature = value;
            }
        }

        [AllowZeroRange(0, 225)]
        public double C2FTrappingTemperature
        {
            get
            {
                return this.Model.C2FTrappingTemperature;
            }

            set
            {
                this.Model.C2FTrappingTemperature = value;
            }
        }

        public double C2PreheatHoldDuration
        {
            get { return this.Model.C2PreheatHoldDuration; }
            set { this.Model.C2PreheatHoldDuration = value; }
        }

        [AllowZeroRange(0, 260)]
        public double C2PreheatTemperature
        {
            get { return this.Model.C2PreheatTemperature; }
            set { this.Model.C2PreheatTemperature = value; }
        }

        [AllowZeroRange(0, 260)]
        public double C2PurgingTemperature
        {
            get
            {
                return this.Model.C2PurgingTemperature;
            }

            set
            {
                this.Model.C2PurgingTemperature = value;
            }
        }

        public double C2TransferFlowRate
        {
            get { return this.Model.C2TransferFlowRate; }
            set { this.Model.C2TransferFlowRate = value; }
        }

        public double C2TransferVolume
        {
            get { return this.Model.C2TransferVolume; }
            set { this.Model.C2TransferVolume = value; }
        }

        [AllowZeroRange(0, 260)]
        public double C2TrappingTemperature
        {
            get { return this.Model.C2TrappingTemperature; }
            set { this.Model.C2TrappingTemperature = value; }
        }

        public double CalStdPreflushDuration
        {
            get { return this.Model.CalStdPreflushDuration; }
            set { this.Model.CalStdPreflushDuration = value; }
        }

        public double CalStdTrappingFlowRate
        {
            get { return this.Model.CalStdTrappingFlowRate; }
            set { this.Model.CalStdTrappingFlowRate = value; }
        }

        public double FlushPreFlushDuration
        {
            get { return this.Model.FlushPreFlushDuration; }
            set { this.Model.FlushPreFlushDuration = value; }
        }

        public double FlushTrappingFlowRate
        {
            get { return this.Model.FlushTrappingFlowRate; }
            set { this.Model.FlushTrappingFlowRate = value; }
        }

        public double FlushVolume
        {
            get { return this.Model.FlushVolume; }
            set { this.Model.FlushVolume = value; }
        }

        /// <summary>
        /// Passes the enum value straight through with no conversion; the model's stored value is
        /// what gets saved.
        /// </summary>
        public GCReadyWaitOption GCReadyWaitOption
        {
            get
            {
                return this.Model.GCReadyWaitOption;
            }

            set
            {
                this.Model.GCReadyWaitOption = value;
            }
        }

        [AllowZeroRange(0, 170)]
        public double GCTransferLineTemperature
        {
            get
            {
                return this.Model.GCTransferLineTemperature;
            }

            set
            {
                this.Model.GCTransferLineTemperature = value;
            }
        }

        /// <summary>
        /// The gripper and loop valve block temperatures share the bounds 30 and 165.
        /// </summary>
        [AllowZeroRange(30, 165)]
        public double GripperTemperature
        {
            get
            {
                return this.Model.GripperTemperature;
            }

            set
            {
                this.Model.GripperTemperature = value;
            }
        }

        public double InjectionDuration
        {
            get { return this.Model.InjectionDuration; }
            set { this.Model.InjectionDuration = value; }
        }

        public double InstrumentVolume
        {
            get { return this.Model.InstrumentVolume; }
            set { this.Model.InstrumentVolume = value; }
        }

        public double IntStdPreflushDuration
        {
            get { return this.Model.IntStdPreflushDuration; }
            set { this.Model.IntStdPreflushDuration = value; }
        }

        public double IntStdTrappingFlowRate
        {
            get { return this.Model.IntStdTrappingFlowRate; }
            set { this.Model.IntStdTrappingFlowRate = value; }
        }

        public bool IsASPreFlushEnabled
        {
            get
            {
                return this.Model.IsASPreFlushEnabled;
            }

            set
            {
                this.Model.IsASPreFlushEnabled = value;
            }
        }

        public bool IsC2FM2VolumeTransferControlEnabled
        {
            get
            {
                return this.Model.IsC2FM2VolumeTransferControlEnabled;
            }

            set
            {
                this.Model.IsC2FM2VolumeTransferControlEnabled = value;
            }
        }

        public bool IsExtendedGCSplitValveEnabled
        {
            get
            {
                return this.Model.IsExtendedGCSplitValveEnabled;
            }

            set
            {
                this.Model.IsExtendedGCSplitValveEnabled = value;
            }
        }

        public bool IsM2FlushEnabled
        {
            get
            {
                return this.Model.IsM2FlushEnabled;
            }

            set
            {
                this.Model.IsM2FlushEnabled = value;
            }
        }

        /// <summary>
        /// Unlike the model-backed properties, this one raises its own change through SetProperty.
        /// That change never passes through Model_PropertyChanged, so it does not set RequireSave
        /// or clear FileSavedAt. MethodViewModel_PropertyChanged still receives this name and calls
        /// ValidateProperty with it.
        /// </summary>
        public bool IsMixingOvenVisible
        {
            get { return this._IsMixingOvenVisible; }
            // The setter is private, so only UpdateIsMixingOvenVisible decides the value, and the
            // UI can only read it.
            private set { this.SetProperty(ref this._IsMixingOvenVisible, value, nameof(this.IsMixingOvenVisible)); }
        }

        public bool IsPCSPostInjectionSplitEnabled
        {
            get
            {
                return this.Model.IsPCSPostInjectionSplitEnabled;
            }

            set
            {
                this.Model.IsPCSPostInjectionSplitEnabled = value;
            }
        }

        public bool IsPostInjectionDelayGCSplitValveEnabled
        {
            get
            {
                return this.Model.IsPostInjectionDelayGCSplitValveEnabled;
            }

            set
            {
                this.Model.IsPostInjectionDelayGCSplitValveEnabled = value;
            }
        }

        public bool IsPresCompCalcEnabled
        {
            get
            {
                return this.Model.IsPresCompCalcEnabled;
            }

            set
            {
                this.Model.IsPresCompCalcEnabled = value;
            }
        }

        public bool IsSampleHeated
        {
            get { return this.Model.IsSampleHeated; }
            set { this.Model.IsSampleHeated = value; }
        }

        public bool IsTwoStageBakeOutEnabled
        {
            get
            {
                return this.Model.IsTwoStageBakeOutEnabled;
            }

            set
            {
                this.Model.IsTwoStageBakeOutEnabled = value;
            }
        }

        public bool IsWaitForGripperEnabled
        {
            get
            {
                return this.Model.IsWaitForGripperEnabled;
            }

            set
            {
                this.Model.IsWaitForGripperEnabled = value;
            }
        }

        public bool IsWaitForLoopValveBlockEnabled
        {
            get
            {
                return this.Model.IsWaitForLoopValveBlockEnabled;
            }

            set
            {
                this.Model.IsWaitForLoopValveBlockEnabled = value;
            }
        }

        public bool IsWaitForOvenEnabled
        {
            get
            {
                return this.Model.IsWaitForOvenEnabled;
            }

            set
            {
                this.Model.IsWaitForOvenEnabled = value;
            }
        }

        public bool IsWaitForTransferLineEnabled
        {
            get
            {
                return this.Model.IsWaitForTransferLineEnabled;
            }

            set
            {
                this.Model.IsWaitForTransferLineEnabled = value;
            }
        }

        public bool IsWaitForTransferLineTo7200Enabled
        {
            get
            {
                return this.Model.IsWaitForTransferLineTo7200Enabled;
            }

            set
            {
                this.Model.IsWaitForTransferLineTo7200Enabled = value;
            }
        }

        public bool IsWaitJunctionBlockEnabled
        {
            get
            {
                return this.Model.IsWaitJunctionBlockEnabled;
            }

            set
            {
                this.Model.IsWaitJunctionBlockEnabled = value;
            }
        }

        public double LargeSampleFlushVolume
        {
            get
            {
                return this.Model.LargeSampleFlushVolume;
            }

            set
            {
                this.Model.LargeSampleFlushVolume = value;
            }
        }

        [AllowZeroRange(30, 165)]
        public double LoopValveBlockTemperature
        {
            get
            {
                return this.Model.LoopValveBlockTemperature;
            }

            set
            {
                this.Model.LoopValveBlockTemperature = value;
            }
        }

        public double M1C2ForwardBakeOutDuration
        {
            get { return this.Model.M1C2ForwardBakeOutDuration; }
            set { this.Model.M1C2ForwardBakeOutDuration = value; }
        }

        /// <summary>
        /// Standard DataAnnotations Range with inclusive bounds: 0 and 100 pass, while 100.5 or -1
        /// fail, and the given message is the text the attribute supplies on failure.
        /// </summary>
        [Range(0, 100, ErrorMessage = "M1 Cool Purge Volume must be between 0cc and 100cc")]
        public double M1CoolPurgeVolume
        {
            get
            {
                return this.Model.M1CoolPurgeVolume;
            }

            set
            {
                this.Model.M1CoolPurgeVolume = value;
            }
        }

        /// <summary>
        /// Reads ignore the model and always report 10, so this property never shows a different
        /// value stored in the model.
        /// </summary>
        public double M1M2TrappingFlowRate
        {
            get
            {
                return 10;
            }

            set
            {
                // The incoming value is discarded: setting 25 still writes 10 into the model, and
                // any change notification the model raises for that write flows through
                // Model_PropertyChanged as usual.
                this.Model.M1M2TrappingFlowRate = 10;
            }
        }

        public double M1M2Volume
        {
            get
            {
                return this.Model.M1M2Volume;
            }

            set
            {
                this.Model.M1M2Volume = value;
            }
        }

        /// <summary>
        /// Inclusive double bounds: 30 and 210 are accepted, while 29.9 and 210.1 fall outside.
        /// </summary>
        [Range(30d, 210d)]
        public double M1MidRampTemperature
        {
            get { return this.Model.M1MidRampTemperature; }
            set { this.Model.M1MidRampTemperature = value; }
        }

        /// <summary>
        /// Inclusive: a hold of 0 or 5 is within the range and 5.5 is not.
        /// </summary>
        [Range(0d, 5d)]
        public double M1PreheatHoldDuration
        {
            get { return this.Model.M1PreheatHoldDuration; }
            set { this.Model.M1PreheatHoldDuration = value; }
        }

        public double M2BakeOutDuration
        {
            get { return this.Model.M2BakeOutDuration; }
            set { this.Model.M2BakeOutDuration = value; }
        }

        public double M2ForwardBakeOutDuration
        {
            get { return this.Model.M2ForwardBakeOutDuration; }
            set { this.Model.M2ForwardBakeOutDuration = value; }
        }

        public TrapValvePositions M2PreheatRotaryTrapOption
        {
            get { return this.Model.M2PreheatRotaryTrapOption; }
            set { this.Model.M2PreheatRotaryTrapOption = value; }
        }

        /// <summary>
        /// The only int-valued setting here; the other numeric settings are double.
        /// IsMixingOvenVisible is derived from configuration, not from this value.
        /// </summary>
        public int MixingOvenPercentage
        {
            get { return this.Model.MixingOvenPercentage; }
            set { this.Model.MixingOvenPercentage = value; }
        }

        /// <summary>
        /// Bounds 30 and 100, narrower than the oven temperature's 30 and 190 just below.
        /// </summary>
        [AllowZeroRange(30, 100)]
        public double MixingOvenTemperature
        {
            get { return this.Model.MixingOvenTemperature; }
            set { this.Model.MixingOvenTemperature = value; }
        }

        public double OvenPreheatDuration
        {
            get { return this.Model.OvenPreheatDuration; }
            set { this.Model.OvenPreheatDuration = value; }
        }

        [AllowZeroRange(30, 190)]
        public double OvenTemperature
        {
            get { return this.Model.OvenTemperature; }
            set { this.Model.OvenTemperature = value; }
        }

        public double PCSDelayDuration
        {
            get { return this.Model.PCSDelayDuration; }
            set { this.Model.PCSDelayDuration = value; }
        }

        public double PostInjectDelayDuration
        {
            get { return this.Model.PostInjectDelayDuration; }
            set { this.Model.PostInjectDelayDuration = value; }
        }

        public double PreM1GasFlushDuration
        {
            get { return this.Model.PreM1GasFlushDuration; }
            set { this.Model.PreM1GasFlushDuration = value; }
        }

        public double PulseEvacAttempts
        {
            get
            {
                return this.Model.PulseEvacAttempts;
            }

            set
            {
                this.Model.PulseEvacAttempts = value;
            }
        }

        public double PulseEvacReservoirCutOff
        {
            get { return this.Model.PulseEvacReservoirCutOff; }
            set { this.Model.PulseEvacReservoirCutOff = value; }
        }

        public double PulseEvacReservoirDiff
        {
            get { return this.Model.PulseEvacReservoirDiff; }
            set { this.Model.PulseEvacReservoirDiff = value; }
        }

        public PulseEvacMode PulseEvacType
        {
            get { return this.Model.PulseEvacType; }
            set { this.Model.PulseEvacType = value; }
        }

        public double PulseEvacVolumeCutOff
        {
            get
            {
                return this.Model.PulseEvacVolumeCutOff;
            }

            set
            {
                this.Model.PulseEvacVolumeCutOff = value;
            }
        }

        /// <summary>
        /// All nine RAS temperatures (sample, transfer line and valve for units 1 to 3) share the
        /// bounds 0 and 160, as does SampleTransferLineTemperature.
        /// </summary>
        [AllowZeroRange(0, 160)]
        public double RAS1SampleTemperature
        {
            get { return this.Model.RAS1SampleTemperature; }
            set { this.Model.RAS1SampleTemperature = value; }
        }

        [AllowZeroRange(0, 160)]
        public double RAS1TransferLineTemperature
        {
            get { return this.Model.RAS1TransferLineTemperature; }
            set { this.Model.RAS1TransferLineTemperature = value; }
        }

        [AllowZeroRange(0, 160)]
        public double RAS1ValveTemperature
        {
            get { return this.Model.RAS1ValveTemperature; }
            set { this.Model.RAS1ValveTemperature = value; }
        }

        [AllowZeroRange(0, 160)]
        public double RAS2SampleTemperature
        {
            get { return this.Model.RAS2SampleTemperature; }
            set { this.Model.RAS2SampleTemperature = value; }
        }

        [AllowZeroRange(0, 160)]
        public double RAS2TransferLineTemperature
        {
            get { return this.Model.RAS2TransferLineTemperature; }
            set { this.Model.RAS2TransferLineTemperature = value; }
        }

        [AllowZeroRange(0, 160)]
        public double RAS2ValveTemperature
        {
            get { return this.Model.RAS2ValveTemperature; }
            set { this.Model.RAS2ValveTemperature = value; }
        }

        [AllowZeroRange(0, 160)]
        public double RAS3SampleTemperature
        {
            get { return this.Model.RAS3SampleTemperature; }
            set { this.Model.RAS3SampleTemperature = value; }
        }

        [AllowZeroRange(0, 160)]
        public double RAS3TransferLineTemperature
        {
            get { return this.Model.RAS3TransferLineTemperature; }
            set { this.Model.RAS3TransferLineTemperature = value; }
        }

        [AllowZeroRange(0, 160)]
        public double RAS3ValveTemperature
        {
            get { return this.Model.RAS3ValveTemperature; }
            set { this.Model.RAS3ValveTemperature = value; }
        }

        /// <summary>
        /// All five rotary valve block temperatures share the bounds 30 and 170, the same pair used
        /// by the bulkhead group.
        /// </summary>
        [AllowZeroRange(30, 170)]
        public double RotaryValveBlockBakeOutTemperature
        {
            get { return this.Model.RotaryValveBlockBakeOutTemperature; }
            set { this.Model.RotaryValveBlockBakeOutTemperature = value; }
        }

        [AllowZeroRange(30, 170)]
        public double RotaryValveBlockM1M2Temperature
        {
            get { return this.Model.RotaryValveBlockM1M2Temperature; }
            set { this.Model.RotaryValveBlockM1M2Temperature = value; }
        }

        [AllowZeroRange(30, 170)]
        public double RotaryValveBlockM1PreheatTemperature
        {
            get { return this.Model.RotaryValveBlockM1PreheatTemperature; }
            set { this.Model.RotaryValveBlockM1PreheatTemperature = value; }
        }

        [AllowZeroRange(30, 170)]
        public double RotaryValveBlockM2PreheatTemperature
        {
            get { return this.Model.RotaryValveBlockM2PreheatTemperature; }
            set { this.Model.RotaryValveBlockM2PreheatTemperature = value; }
        }

        [AllowZeroRange(30, 170)]
        public double RotaryValveBlockTemperature
        {
            get { return this.Model.RotaryValveBlockTemperature; }
            set { this.Model.RotaryValveBlockTemperature = value; }
        }

        public double SamplePreflushDuration
        {
            get { return this.Model.SamplePreflushDuration; }
            set { this.Model.SamplePreflushDuration = value; }
        }

        [AllowZeroRange(0, 160)]
        public double SampleTransferLineTemperature
        {
            get { return this.Model.SampleTransferLineTemperature; }
            set { this.Model.SampleTransferLineTemperature = value; }
        }

        public double SampleTrappingFlowRate
        {
            get { return this.Model.SampleTrappingFlowRate; }
            set { this.Model.SampleTrappingFlowRate = value; }
        }

        public double SmallSampleFlushVolume
        {
            get
            {
                return this.Model.SmallSampleFlushVolume;
            }

            set
            {
                this.Model.SmallSampleFlushVolume = value;
            }
        }

        /// <summary>
        /// Both transfer-line temperatures use 0 and 170, the same pair as
        /// GCTransferLineTemperature.
        /// </summary>
        [AllowZeroRange(0, 170)]
        public double TransferLineTemperature
        {
            get { return this.Model.TransferLineTemperature; }
            set { this.Model.TransferLineTemperature = value; }
        }

        [AllowZeroRange(0, 170)]
        public double TransferLineTo7200Temperature
        {
            get { return this.Model.TransferLineTo7200Temperature; }
            set { this.Model.TransferLineTo7200Temperature = value; }
        }

        /// <summary>
        /// The four Trap1 temperatures with attributes use 30 and 200, while the five Trap2
        /// temperatures below use 30 and 210.
        /// </summary>
        [AllowZeroRange(30, 200)]
        public double Trap1BakeOutTemperature
        {
            get { return this.Model.Trap1BakeOutTemperature; }
            set { this.Model.Trap1BakeOutTemperature = value; }
        }

        [AllowZeroRange(30, 200)]
        public double Trap1DesorbTemperature
        {
            get { return this.Model.Trap1DesorbTemperature; }
            set { this.Model.Trap1DesorbTemperature = value; }
        }

        [AllowZeroRange(30, 200)]
        public double Trap1PreheatTemperature
        {
            get { return this.Model.Trap1PreheatTemperature; }
            set { this.Model.Trap1PreheatTemperature = value; }
        }

        [AllowZeroRange(30, 200)]
        public double Trap1TrappingTemperature
        {
            get { return this.Model.Trap1TrappingTemperature; }
            set { this.Model.Trap1TrappingTemperature = value; }
        }

        [AllowZeroRange(30, 210)]
        public double Trap2BakeOutTemperature
        {
            get { return this.Model.Trap2BakeOutTemperature; }
            set { this.Model.Trap2BakeOutTemperature = value; }
        }

        [AllowZeroRange(30, 210)]
        public double Trap2DesorbTemperature
        {
            get { return this.Model.Trap2DesorbTemperature; }
            set { this.Model.Trap2DesorbTemperature = value; }
        }

        [AllowZeroRange(30, 210)]
        public double Trap2M1M2Temperature
        {
            get { return this.Model.Trap2M1M2Temperature; }
            set { this.Model.Trap2M1M2Temperature = value; }
        }

        [AllowZeroRange(30, 210)]
        public double Trap2PreheatTemperature
        {
            get { return this.Model.Trap2PreheatTemperature; }
            set { this.Model.Trap2PreheatTemperature = value; }
        }

        [AllowZeroRange(30, 210)]
        public double Trap2TrappingTemperature
        {
            get { return this.Model.Trap2TrappingTemperature; }
            set { this.Model.Trap2TrappingTemperature = value; }
        }

        public double UltraLightBakeOutDuration
        {
            get
            {
                return this.Model.UltraLightBakeOutDuration;
            }

            set
            {
                this.Model.UltraLightBakeOutDuration = value;
            }
        }

        /// <summary>
        /// Bounds 30 and 60, the narrowest pair in this class.
        /// </summary>
        [AllowZeroRange(30, 60)]
        public double UltraLightBlockTemperature
        {
            get
            {
                return this.Model.UltraLightBlockTemperature;
            }

            set
            {
                this.Model.UltraLightBlockTemperature = value;
            }
        }

        /// <summary>
        /// The four water trap temperatures share -20 and 230, the only negative lower bound in
        /// this class.
        /// </summary>
        [AllowZeroRange(-20, 230)]
        public double WaterTrapBakeOutTemperature
        {
            get { return this.Model.WaterTrapBakeOutTemperature; }
            set { this.Model.WaterTrapBakeOutTemperature = value; }
        }

        [AllowZeroRange(-20, 230)]
        public double WaterTrapDesorbTemperature
        {
            get { return this.Model.WaterTrapDesorbTemperature; }
            set { this.Model.WaterTrapDesorbTemperature = value; }
        }

        public double WaterTrapPreheatHoldDuration
        {
            get { return this.Model.WaterTrapPreheatHoldDuration; }
            set { this.Model.WaterTrapPreheatHoldDuration = value; }
        }

        [AllowZeroRange(-20, 230)]
        public double WaterTrapPreheatTemperature
        {
            get { return this.Model.WaterTrapPreheatTemperature; }
            set { this.Model.WaterTrapPreheatTemperature = value; }
        }

        [AllowZeroRange(-20, 230)]
        public double WaterTrapTrappingTemperature
        {
            get { return this.Model.WaterTrapTrappingTemperature; }
            set { this.Model.WaterTrapTrappingTemperature = value; }
        }

        // This is here to satisfy the Abstract member requirement of this class needing to 
        // implement the Model Accessor.
        protected override C117MethodModel Model
        {
            // The base class declares this accessor as abstract, and the setter here also manages
            // the change subscription.
            get { return this._Model; }
            set 
            {
                // Detaching from the outgoing model first stops its later edits from reaching this
                // view model and prevents a second handler. Assigning the same instance again
                // unsubscribes and then resubscribes, which still leaves one subscription.
                if (null != this._Model)
                {
                    this._Model.PropertyChanged -= this.Model_PropertyChanged;
                }

                this._Model = value;

                // Null is accepted and leaves nothing subscribed, after which every model-backed
                // property would throw a NullReferenceException on access.
                if (null != this._Model)
                {
                    // Model_PropertyChanged turns model edits into view-model notifications, then
                    // validation and the RequireSave flag.
                    this._Model.PropertyChanged += this.Model_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// Creates a copy of the current model, after validation is completed.
        /// </summary>
        /// <returns>A shallow copy of the underlying model.</returns>
        public C117MethodModel ShallowCloneOfUnderLyingModel()
        {
            // Delegates to the model's ShallowClone. The copy is not assigned through the Model
            // setter, so edits to it raise nothing here and do not set RequireSave.
            return this.Model.ShallowClone();
        }

        protected override void SetModelDefaultValues()
        {
            // Creates a model lazily when none exists; going through the setter means the new
            // model is subscribed before its defaults are applied.
            if (null == this.Model)
            {
                this.Model = new Models.C117.C117MethodModel();
            }

            // Any change notifications the model raises while resetting go through
            // Model_PropertyChanged, so outside a file load they set RequireSave.
            this.Model.SetDefaultValues();
        }

        /// <summary>
        /// The mixing-oven flag is computed once by the run-time constructor and recalculated
        /// whenever the configuration reports an OvenType change.
        /// </summary>
        private void _Configuration_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only an exact OvenType name matches. A notification with a null or empty property
            // name, or for any other property, leaves the flag unchanged.
            if (e.PropertyName == nameof(ConfigurationSub.OvenType))
                this.UpdateIsMixingOvenVisible();
        }

        /// <summary>
        /// Builds the designer model. It sets the same file defaults as Initialize and applies
        /// model defaults immediately, but it hooks only the model subscription made by the Model
        /// setter and not validation or file-load handling.
        /// </summary>
        private void CreateDesignTimeModel()
        {
            // Extension and export format get the same string, as in Initialize.
            this.DefaultExtension = "CTSC117";
            this.DefaultSelectedExportFormat = "CTSC117";

            // Method files default to the current methods folder from the infrastructure paths.
            this.DefaultFolder = Infrastructure.Directories.Paths.Current.Methods;

            // This constructor is used at DesignTime by Prism
            // Create some default values 
            this.Model = new Models.C117.C117MethodModel();
            // The run-time path does not call this in Initialize; there, defaults come through
            // SetModelDefaultValues.
            this.Model.SetDefaultValues();
        }

        /// <summary>
        /// Runs after each file load. If an older file has a flush volume but both newer flush
        /// volumes are 0, it fills those two and saves straight back to the loaded file name. It
        /// then turns IsWaitJunctionBlockEnabled off regardless of what the file held, so that flag
        /// never survives a load.
        /// </summary>
        private void C117MethodViewModel_FileLoaded(object sender, string fileName)
        {
            // Begin Migration and Compatibility Code
            if (this.FlushVolume > 0 && this.LargeSampleFlushVolume == 0 && this.SmallSampleFlushVolume == 0)
            {
                // Example: a loaded file with FlushVolume 50 and both sample flush volumes at 0
                // gets Small 100 and Large 30 and is saved again. A file already holding Large 30
                // skips this block, and one with FlushVolume 0 skips it too.
                this.SmallSampleFlushVolume = 100.0;
                this.LargeSampleFlushVolume = 30.0;

                // This is always okay because we always save the Larger flush volume into the 
                // older flush volume field.
                this.SaveToPath(this.FileName);
            }
            // End Migration and Compatibility Code

            this.IsWaitJunctionBlockEnabled = false;
        }

        /// <summary>
        /// Shared run-time setup. It sets the file defaults, calls PreventInvalidValuesOnFileLoad,
        /// assigns a new model and then hooks validation and the file-loaded migration. It does not
        /// apply model defaults itself.
        /// </summary>
        private void Initialize()
        {
            this.DefaultExtension = "CTSC117";
            this.DefaultSelectedExportFormat = "CTSC117";

            // Same default folder as the design-time path, read from the current paths.
            this.DefaultFolder = Infrastructure.Directories.Paths.Current.Methods;

            this.PreventInvalidValuesOnFileLoad();

            // This constructor is not used at DesignTime by Prism
            // Create a New Default View Model Object
            this.Model = new Models.C117.C117MethodModel();

            // Every PropertyChanged this view model raises from now on reaches validation,
            // including re-raised model changes and IsMixingOvenVisible.
            this.PropertyChanged += this.MethodViewModel_PropertyChanged;
            // Hooks the migration and junction-block reset so they run after each later file load;
            // the design-time path never attaches it.
            this.FileLoaded += this.C117MethodViewModel_FileLoaded;
        }

        // This handler is only to run ValidateProperty for the changed Property.
        // The PropertyChanged handler for the Underlying Model will handle the Raise PropertyChanged for the changed property
        private void MethodViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any exception from ValidateProperty is written to Trace as message and stack trace
            // and then dropped. The change that triggered it still stands, and the code that set
            // the property sees no error.
            try
            {
                // This method will handle the raise of the Property Changed event itself.
                this.ValidateProperty(e.PropertyName);
            }
            catch (System.Exception ex)
            {
                Trace.WriteLine(ex.Message);
                Trace.WriteLine(ex.StackTrace);
                // Stop any exceptions to bubble up the chain
            }
        }

        /// <summary>
        /// Relays each model change under the same property name and, outside a file load, marks
        /// the method as unsaved. For example, editing OvenTemperature raises OvenTemperature here,
        /// runs its validation through MethodViewModel_PropertyChanged, sets RequireSave and clears
        /// FileSavedAt.
        /// </summary>
        private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Raised before the loading check so that bindings still refresh for values set while
            // a file is loading.
            this.RaisePropertyChanged(e.PropertyName);

            // While loading, values come from the file, so they must not mark the method as
            // modified; returning here leaves RequireSave and FileSavedAt as the load set them.
            if (this.IsFileLoading)
                return;

            // Any edit outside loading flags the method as needing a save.
            this.RequireSave = true;
            // Clears the saved-at text, so after an edit nothing shows a save time until the next
            // save sets it again.
            this.FileSavedAt = string.Empty;
        }

        /// <summary>
        /// Unlike SetModelDefaultValues, this does not create a model first, so it requires Model
        /// to be non-null.
        /// </summary>
        private void SetDefaultValues()
        {
            this.Model.SetDefaultValues();
        }

        private void UpdateIsMixingOvenVisible()
        {
            // Only OvenTypes.Mixer makes the flag true; every other oven type gives false. Because
            // it reads _Configuration, it may only run once the internal constructor has created
            // that object.
            if (this._Configuration.OvenType == OvenTypes.Mixer)
                this.IsMixingOvenVisible = true;
            else
                this.IsMixingOvenVisible = false;
        }
    }
}

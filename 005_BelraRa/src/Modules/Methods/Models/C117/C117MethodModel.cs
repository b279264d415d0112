/*
 * Holds one method's setpoints (temperatures, durations, flow rates, volumes, wait flags and a few
 * enum options) as change-notifying properties that a view can bind to. Each property reads and
 * writes its own private field through Prism's SetProperty, so PropertyChanged fires only when an
 * assigned value differs from the stored one. SetDefaultValues fills most properties by calling
 * five private helpers in a fixed sequence and then assigning nine more values itself.
 * ShallowClone copies the whole instance with MemberwiseClone. Beyond storage, defaults and
 * copying, the class has no logic.
 */
using Belrador.MVVM.Interfaces;
using Belrador.MVVM.Models;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.Methods.Interfaces;
using Prism.Mvvm;

namespace BelraRa.Modules.Methods.Models.C117
{
    /// <summary>
    /// A plain state container with no validation, clamping or cross-property checks. Any double,
    /// including negatives, is stored as given, and any enum value is accepted. Callers that need
    /// ranges or consistency between related setpoints must enforce them before assigning.
    /// </summary>
    public class C117MethodModel : BindableBase, IFileModel<C117MethodModel>, IShallowCloneable<C117MethodModel>, IC117MethodModel, IRotaryAutoSamplerSetpoints, IE7650Setpoints, IDataRecorderModel
    {
        #region Private member attributes

        /// <summary>
        /// Every backing field is a value type (double, bool, int or an enum). That is why a
        /// memberwise copy yields settings that are independent of the original. Each field backs
        /// exactly one public property below.
        /// </summary>
        private double _AirPreflushDuration;
        /// <summary>
        /// The AS1 to AS3 fields back the RAS1 to RAS3 properties, so the property names differ
        /// from these field names. Search by property name when tracing bindings.
        /// </summary>
        private double _AS1_SAMPTEMP_SET;
        private double _AS1_VLVTEMP_SET;
        private double _AS1_XFERTEMP_SET;
        private double _AS2_SAMPTEMP_SET;
        private double _AS2_VLVTEMP_SET;
        private double _AS2_XFERTEMP_SET;
        private double _AS3_SAMPTEMP_SET;
        private double _AS3_VLVTEMP_SET;
        private double _AS3_XFERTEMP_SET;
        private double _BulkHead1BakeOutTemperature;
        private double _BulkHead1DesorbTemperature;
        private double _BulkHead1M2PreheatTemperature;
        private double _BulkHead1PreheatTemperature;
        private double _BulkHead1TrappingTemperature;
        private double _BulkHead2BakeOutTemperature;
        private double _BulkHead2DesorbTemperature;
        private double _BulkHead2M2InjectTemperature;
        private double _BulkHead2TrappingTemperature;
        private double _C2BakeOutTemperature;
        private double _C2CDryPurgeFlowRate;
        private double _C2CDryPurgeVolume;
        /// <summary>
        /// Backs C2FC2SeparationTemperature, not a C2-prefixed property, even though the field name
        /// suggests a C2 column value.
        /// </summary>
        private double _C2ColumnSeperationTemperature;
        private double _C2CTransferFlowRate;
        private double _C2CTransferVolume;
        private double _C2DesorbTemperature;
        private double _C2DryPurgeFlowRate;
        private double _C2DryPurgeVolume;
        private double _C2FAirPurgeDuration;
        private double _C2FBakeOutTemperature;
        private double _C2FM2DesorbDuration;
        private double _C2FM2InitialReservoirVacuum;
        private double _C2FM2TotalVolumeTransfer;
        private double _C2FPreheatTemperature;
        private double _C2FTransferTemperature;
        private double _C2FTrappingTemperature;
        /// <summary>
        /// Backs C2FInjectionTemperature. The field and property names disagree on the C2 versus
        /// C2F prefix.
        /// </summary>
        private double _C2InjectionTemperature;
        private double _C2PreheatHoldDuration;
        private double _C2PreheatTemperature;
        private double _C2PurgingTemperature;
        private double _C2TransferFlowRate;
        private double _C2TransferVolume;
        private double _C2TrappingTemperature;
        /// <summary>
        /// The two CSTD fields back CalStdPreflushDuration and CalStdTrappingFlowRate.
        /// </summary>
        private double _CSTD_PreflushTime;
        private double _CSTD_TrapFlowRate;
        private double _FIDC2DesorbDuration;
        private double _FlushPreFlushDuration;
        private double _FlushTrappingFlowRate;
        private double _FlushVolume;
        private GCReadyWaitOption _GCReadyWaitOption;
        private double _GCTransferLineTemperature;
        private double _GripperTemperature;
        private double _InjectionDuration;
        private double _InstrumentVolume;
        private double _IntStdPreflushDuration;
        private double _IntStdTrappingFlowRate;
        private bool _IsASPreFlushEnabled;
        private bool _IsC2CC2FBakeEnabled;
        private bool _IsC2FM2VolumeTransferControlEnabled;
        private bool _IsExtendedGCSplitValveEnabled;
        private bool _IsFIDEnabled;
        /// <summary>
        /// Backs IsSampleHeated.
        /// </summary>
        private bool _IsHeated;
        private bool _IsM2FlushEnabled;
        private bool _IsPCSPostInjectionSplitEnabled;
        private bool _IsPostInjectionDelayGCSplitValveEnabled;
        private bool _IsPresCompCalcEnabled;
        private bool _IsTwoStageBakeOutEnabled;
        private bool _IsWaitForGripperEnabled;
        private bool _IsWaitForLoopValveBlockEnabled;
        private bool _IsWaitForOvenEnabled;
        private bool _IsWaitForTransferLineEnabled;
        private bool _IsWaitForTransferLineTo7200Enabled;
        private bool _IsWaitJunctionBlockEnabled;
        private double _JunctionBlockTemperature;
        private double _LargeSampleFlushVolume;
        private double _LoopValveBlockTemperature;
        private double _Trap1BakeOutStage2Temperature;
        private double _M1C2ForwardBakeOutDuration;
        private double _M1CoolPurgeVolume;
        private double _M1ForwardBakeDuration;
        private double _M1ForwardBakeStage2Duration;
        private double _M1M2TrappingFlowRate;
        private double _M1M2Volume;
        private double _M1MidRampTemperature;
        private double _M1PreheatHoldDuration;
        private double _M2BakeOutDuration;
        private double _M2ForwardBakeOutDuration;
        private double _M2ForwardBakeVolume;
        private TrapValvePositions _M2PreheatRotaryTrapOption;
        /// <summary>
        /// MixingOvenPercentage is the only int setpoint. Every other numeric setpoint is a double.
        /// </summary>
        private int _MixingOvenPercentage;
        private double _MixingOvenTemperature;
        private double _OvenPreheatDuration;
        private double _OvenTemperature;
        private double _PCSDelayDuration;
        private double _PostInjectDelayDuration;
        /// <summary>
        /// Backs WaterTrapPreheatTemperature.
        /// </summary>
        private double _PreheatWTTemperature;
        private double _PreM1GasFlushDuration;
        /// <summary>
        /// Held as a double although SetDefaultValues assigns it a whole number (3).
        /// </summary>
        private double _PulseEvacAttempts;
        private double _PulseEvacReservoirCutOff;
        private double _PulseEvacReservoirDiff;
        private PulseEvacMode _PulseEvacType;
        private double _PulseEvacVolumeCutOff;
        private double _RotaryValveBlockBakeOutTemperature;
        private double _RotaryValveBlockM1M2Temperature;
        private double _RotaryValveBlockM1PreheatTemperature;
        private double _RotaryValveBlockM2PreheatTemperature;
        private double _RotaryValveBlockTemperature;
        private double _SamplePreflushDuration;
        private double _SampleTransferLineTemperature;
        private double _SampleTrappingFlowRate;
        private double _SmallSampleFlushVolume;
        private double _TransferLineTemperature;
        private double _TransferLineTo7200Temperature;
        private double _Trap1BakeOutTemperature;
        private double _Trap1DesorbTemperature;
        private double _Trap1PreheatTemperature;
        private double _Trap1TrappingTemperature;
        private double _Trap2BakeOutTemperature;
        private double _Trap2DesorbTemperature;
        private double _Trap2M1M2Temperature;
        private double _Trap2PreheatTemperature;
        private double _Trap2TrappingTemperature;
        private double _UltraLightBakeOutDuration;
        private double _UltraLightBlockTemperature;
        /// <summary>
        /// This field backs WaterTrapTrappingTemperature, and the next one backs
        /// WaterTrapDesorbTemperature. Neither name matches its property.
        /// </summary>
        private double _WaterEliminationTrapTemperature;
        private double _WaterManagementDesorbTemperature;
        private double _WaterTrapBakeOutTemperature;
        private double _WaterTrapPreheatHoldDuration;

        #endregion Private member attributes
        #region Public properties

        /// <summary>
        /// Every property has this shape: the getter returns the field, and the setter calls
        /// SetProperty. SetProperty compares the new value with the stored one, stores it and
        /// raises PropertyChanged with the caller's member name only when they differ. Assigning 0
        /// to a property already at 0 therefore raises nothing.
        /// </summary>
        public double AirPreflushDuration
        {
            get => _AirPreflushDuration;
            set => SetProperty(ref _AirPreflushDuration, value);
        }

        public double BulkHead1BakeOutTemperature
        {
            get => _BulkHead1BakeOutTemperature;
            set => SetProperty(ref _BulkHead1BakeOutTemperature, value);
        }

        public double BulkHead1DesorbTemperature
        {
            get => _BulkHead1DesorbTemperature;
            set => SetProperty(ref _BulkHead1DesorbTemperature, value);
        }

        public double BulkHead1M2PreheatTemperature
        {
            get => _BulkHead1M2PreheatTemperature;
            set => SetProperty(ref _BulkHead1M2PreheatTemperature, value);
        }

        public double BulkHead1PreheatTemperature
        {
            get => _BulkHead1PreheatTemperature;
            set => SetProperty(ref _BulkHead1PreheatTemperature, value);
        }

        public double BulkHead1TrappingTemperature
        {
            get => _BulkHead1TrappingTemperature;
            set => SetProperty(ref _BulkHead1TrappingTemperature, value);
        }

        public double BulkHead2BakeOutTemperature
        {
            get => _BulkHead2BakeOutTemperature;
            set => SetProperty(ref _BulkHead2BakeOutTemperature, value);
        }

        public double BulkHead2DesorbTemperature
        {
            get => _BulkHead2DesorbTemperature;
            set => SetProperty(ref _BulkHead2DesorbTemperature, value);
        }

        public double BulkHead2M2InjectTemperature
        {
            get => _BulkHead2M2InjectTemperature;
            set => SetProperty(ref _BulkHead2M2InjectTemperature, value);
        }

        public double BulkHead2TrappingTemperature
        {
            get => _BulkHead2TrappingTemperature;
            set => SetProperty(ref _BulkHead2TrappingTemperature, value);
        }

        public double C2BakeOutTemperature
        {
            get => _C2BakeOutTemperature;
            set => SetProperty(ref _C2BakeOutTemperature, value);
        }

        public double C2CDryPurgeFlowRate
        {
            get => _C2CDryPurgeFlowRate;
            set => SetProperty(ref _C2CDryPurgeFlowRate, value);
        }

        public double C2CDryPurgeVolume
        {
            get => _C2CDryPurgeVolume;
            set => SetProperty(ref _C2CDryPurgeVolume, value);
        }

        public double C2CTransferFlowRate
        {
            get => _C2CTransferFlowRate;
            set => SetProperty(ref _C2CTransferFlowRate, value);
        }

        public double C2CTransferVolume
        {
            get => _C2CTransferVolume;
            set => SetProperty(ref _C2CTransferVolume, value);
        }

        public double C2DesorbTemperature
        {
            get => _C2DesorbTemperature;
            set => SetProperty(ref _C2DesorbTemperature, value);
        }

        public double C2DryPurgeFlowRate
        {
            get => _C2DryPurgeFlowRate;
            set => SetProperty(ref _C2DryPurgeFlowRate, value);
        }

        public double C2DryPurgeVolume
        {
            get => _C2DryPurgeVolume;
            set => SetProperty(ref _C2DryPurgeVolume, value);
        }

        public double C2FAirPurgeDuration
        {
            get => _C2FAirPurgeDuration;
            set => SetProperty(ref _C2FAirPurgeDuration, value);
        }

        public double C2FBakeOutTemperature
        {
            get => _C2FBakeOutTemperature;
            set => SetProperty(ref _C2FBakeOutTemperature, value);
        }

        /// <summary>
        /// Reads and writes _C2ColumnSeperationTemperature. SetDefaultValues never assigns it. It
        /// keeps whatever it already holds, which on a fresh instance is 0.
        /// </summary>
        public double C2FC2SeparationTemperature
        {
            get => _C2ColumnSeperationTemperature;
            set => SetProperty(ref _C2ColumnSeperationTemperature, value);
        }

        /// <summary>
        /// Stored in _C2InjectionTemperature. SetULMControlDefaultValues resets it to 0.
        /// </summary>
        public double C2FInjectionTemperature
        {
            get => _C2InjectionTemperature;
            set => SetProperty(ref _C2InjectionTemperature, value);
        }

        public double C2FM2DesorbDuration
        {
            get => _C2FM2DesorbDuration;
            set => SetProperty(ref _C2FM2DesorbDuration, value);
        }

        public double C2FM2InitialReservoirVacuum
        {
            get => _C2FM2InitialReservoirVacuum;
            set => SetProperty(ref _C2FM2InitialReservoirVacuum, value);
        }

        public double C2FM2TotalVolumeTransfer
        {
            get => _C2FM2TotalVolumeTransfer;
            set => SetProperty(ref _C2FM2TotalVolumeTransfer, value);
        }

        public double C2FPreheatTemperature
        {
            get => _C2FPreheatTemperature;
            set => SetProperty(ref _C2FPreheatTemperature, value);
        }

        public double C2FTransferTemperature
        {
            get => _C2FTransferTemperature;
            set => SetProperty(ref _C2FTransferTemperature, value);
        }

        public double C2FTrappingTemperature
        {
            get => _C2FTrappingTemperature;
            set => SetProperty(ref _C2FTrappingTemperature, value);
        }

        /// <summary>
        /// This property and C2PreheatTemperature below are not touched by any default routine, so
        /// they keep their current values across SetDefaultValues.
        /// </summary>
        public double C2PreheatHoldDuration
        {
            get => _C2PreheatHoldDuration;
            set => SetProperty(ref _C2PreheatHoldDuration, value);
        }

        public double C2PreheatTemperature
        {
            get => _C2PreheatTemperature;
            set => SetProperty(ref _C2PreheatTemperature, value);
        }

        public double C2PurgingTemperature
        {
            get => _C2PurgingTemperature;
            set => SetProperty(ref _C2PurgingTemperature, value);
        }

        public double C2TransferFlowRate
        {
            get => _C2TransferFlowRate;
            set => SetProperty(ref _C2TransferFlowRate, value);
        }

        public double C2TransferVolume
        {
            get => _C2TransferVolume;
            set => SetProperty(ref _C2TransferVolume, value);
        }

        public double C2TrappingTemperature
        {
            get => _C2TrappingTemperature;
            set => SetProperty(ref _C2TrappingTemperature, value);
        }

        /// <summary>
        /// Stored in _CSTD_PreflushTime. SetEventsDefaultValues gives it 10, the same as the other
        /// three preflush durations.
        /// </summary>
        public double CalStdPreflushDuration
        {
            get => _CSTD_PreflushTime;
            set => SetProperty(ref _CSTD_PreflushTime, value);
        }

        /// <summary>
        /// Stored in _CSTD_TrapFlowRate. SetFlowsVolumesDefaultValues gives it 60, matching the
        /// sample, internal-standard and flush trapping flow rates.
        /// </summary>
        public double CalStdTrappingFlowRate
        {
            get => _CSTD_TrapFlowRate;
            set => SetProperty(ref _CSTD_TrapFlowRate, value);
        }

        /// <summary>
        /// Not assigned by any default routine.
        /// </summary>
        public double FIDC2DesorbDuration
        {
            get => _FIDC2DesorbDuration;
            set => SetProperty(ref _FIDC2DesorbDuration, value);
        }

        public double FlushPreFlushDuration
        {
            get => _FlushPreFlushDuration;
            set => SetProperty(ref _FlushPreFlushDuration, value);
        }

        public double FlushTrappingFlowRate
        {
            get => _FlushTrappingFlowRate;
            set => SetProperty(ref _FlushTrappingFlowRate, value);
        }

        public double FlushVolume
        {
            get => _FlushVolume;
            set => SetProperty(ref _FlushVolume, value);
        }

        /// <summary>
        /// The property has the same name as its enum type. Inside this class,
        /// GCReadyWaitOption.Step14 still resolves to the enum member, because C# allows a member
        /// access through a property whose name matches its type.
        /// </summary>
        public GCReadyWaitOption GCReadyWaitOption
        {
            get => _GCReadyWaitOption;
            set => SetProperty(ref _GCReadyWaitOption, value);
        }

        public double GCTransferLineTemperature
        {
            get => _GCTransferLineTemperature;
            set => SetProperty(ref _GCTransferLineTemperature, value);
        }

        public double GripperTemperature
        {
            get => _GripperTemperature;
            set => SetProperty(ref _GripperTemperature, value);
        }

        public double InjectionDuration
        {
            get => _InjectionDuration;
            set => SetProperty(ref _InjectionDuration, value);
        }

        /// <summary>
        /// Defaulted to 7 directly in SetDefaultValues rather than in one of the helpers.
        /// </summary>
        public double InstrumentVolume
        {
            get => _InstrumentVolume;
            set => SetProperty(ref _InstrumentVolume, value);
        }

        public double IntStdPreflushDuration
        {
            get => _IntStdPreflushDuration;
            set => SetProperty(ref _IntStdPreflushDuration, value);
        }

        public double IntStdTrappingFlowRate
        {
            get => _IntStdTrappingFlowRate;
            set => SetProperty(ref _IntStdTrappingFlowRate, value);
        }

        public bool IsASPreFlushEnabled
        {
            get => _IsASPreFlushEnabled;
            set => SetProperty(ref _IsASPreFlushEnabled, value);
        }

        public bool IsC2CC2FBakeEnabled
        {
            get => _IsC2CC2FBakeEnabled;
            set => SetProperty(ref _IsC2CC2FBakeEnabled, value);
        }

        public bool IsC2FM2VolumeTransferControlEnabled
        {
            get => _IsC2FM2VolumeTransferControlEnabled;
            set => SetProperty(ref _IsC2FM2VolumeTransferControlEnabled, value);
        }

        public bool IsExtendedGCSplitValveEnabled
        {
            get => _IsExtendedGCSplitValveEnabled;
            set => SetProperty(ref _IsExtendedGCSplitValveEnabled, value);
        }

        /// <summary>
        /// No default routine sets this flag. A fresh instance starts false, and an existing one
        /// keeps its value.
        /// </summary>
        public bool IsFIDEnabled
        {
            get => _IsFIDEnabled;
            set => SetProperty(ref _IsFIDEnabled, value);
        }
        
        public bool IsM2FlushEnabled
        {
            get => _IsM2FlushEnabled;
            set => SetProperty(ref _IsM2FlushEnabled, value);
        }

        public bool IsPCSPostInjectionSplitEnabled
        {
            get => _IsPCSPostInjectionSplitEnabled;
            set => SetProperty(ref _IsPCSPostInjectionSplitEnabled, value);
        }

        public bool IsPostInjectionDelayGCSplitValveEnabled
        {
            get => _IsPostInjectionDelayGCSplitValveEnabled;
            set => SetProperty(ref _IsPostInjectionDelayGCSplitValveEnabled, value);
        }

        /// <summary>
        /// Set to false as the first direct assignment in SetDefaultValues, after all five helpers
        /// have run.
        /// </summary>
        public bool IsPresCompCalcEnabled
        {
            get => _IsPresCompCalcEnabled;
            set => SetProperty(ref _IsPresCompCalcEnabled, value);
        }

        /// <summary>
        /// Stored in _IsHeated. SetEventsDefaultValues sets it to false.
        /// </summary>
        public bool IsSampleHeated
        {
            get => _IsHeated;
            set => SetProperty(ref _IsHeated, value);
        }
        
        /// <summary>
        /// Not reset by SetDefaultValues, although the two stage-2 values
        /// (M1ForwardBakeStage2Duration and Trap1BakeOutStage2Temperature) are both zeroed in
        /// SetOptionsDefaultValues.
        /// </summary>
        public bool IsTwoStageBakeOutEnabled
        {
            get => _IsTwoStageBakeOutEnabled;
            set => SetProperty(ref _IsTwoStageBakeOutEnabled, value);
        }
        
        /// <summary>
        /// Each IsWaitFor flag pairs with a temperature property: gripper, transfer line, oven,
        /// loop valve block and transfer line to 7200. SetTrapControlDefaultValues sets each pair
        /// to 0 and false.
        /// </summary>
        public bool IsWaitForGripperEnabled
        {
            get => _IsWaitForGripperEnabled;
            set => SetProperty(ref _IsWaitForGripperEnabled, value);
        }

        public bool IsWaitForLoopValveBlockEnabled
        {
            get => _IsWaitForLoopValveBlockEnabled;
            set => SetProperty(ref _IsWaitForLoopValveBlockEnabled, value);
        }

        public bool IsWaitForOvenEnabled
        {
            get => _IsWaitForOvenEnabled;
            set => SetProperty(ref _IsWaitForOvenEnabled, value);
        }

        public bool IsWaitForTransferLineEnabled
        {
            get => _IsWaitForTransferLineEnabled;
            set => SetProperty(ref _IsWaitForTransferLineEnabled, value);
        }

        public bool IsWaitForTransferLineTo7200Enabled
        {
            get => _IsWaitForTransferLineTo7200Enabled;
            set => SetProperty(ref _IsWaitForTransferLineTo7200Enabled, value);
        }

        /// <summary>
        /// Unlike the other wait flags, this one and JunctionBlockTemperature are not reset by any
        /// default routine.
        /// </summary>
        public bool IsWaitJunctionBlockEnabled
        {
            get => _IsWaitJunctionBlockEnabled;
            set => SetProperty(ref _IsWaitJunctionBlockEnabled, value);
        }

        public double JunctionBlockTemperature
        {
            get => _JunctionBlockTemperature;
            set => SetProperty(ref _JunctionBlockTemperature, value);
        }

        public double LargeSampleFlushVolume
        {
            get => _LargeSampleFlushVolume;
            set => SetProperty(ref _LargeSampleFlushVolume, value);
        }
        public double LoopValveBlockTemperature
        {
            get => _LoopValveBlockTemperature;
            set => SetProperty(ref _LoopValveBlockTemperature, value);
        }

        /// <summary>
        /// Placed among the M1 properties. SetOptionsDefaultValues sets it to 0, alongside
        /// M1ForwardBakeStage2Duration.
        /// </summary>
        public double Trap1BakeOutStage2Temperature
        {
            get => _Trap1BakeOutStage2Temperature;
            set => SetProperty(ref _Trap1BakeOutStage2Temperature, value);
        }

        public double M1C2ForwardBakeOutDuration
        {
            get => _M1C2ForwardBakeOutDuration;
            set => SetProperty(ref _M1C2ForwardBakeOutDuration, value);
        }

        public double M1CoolPurgeVolume
        {
            get => _M1CoolPurgeVolume;
            set => SetProperty(ref _M1CoolPurgeVolume, value);
        }

        public double M1ForwardBakeDuration
        {
            get => _M1ForwardBakeDuration;
            set => SetProperty(ref _M1ForwardBakeDuration, value);
        }

        public double M1ForwardBakeStage2Duration
        {
            get => _M1ForwardBakeStage2Duration;
            set => SetProperty(ref _M1ForwardBakeStage2Duration, value);
        }

        public double M1M2TrappingFlowRate
        {
            get => _M1M2TrappingFlowRate;
            set => SetProperty(ref _M1M2TrappingFlowRate, value);
        }

        public double M1M2Volume
        {
            get => _M1M2Volume;
            set => SetProperty(ref _M1M2Volume, value);
        }

        public double M1MidRampTemperature
        {
            get => _M1MidRampTemperature;
            set => SetProperty(ref _M1MidRampTemperature, value);
        }

        public double M1PreheatHoldDuration
        {
            get => _M1PreheatHoldDuration;
            set => SetProperty(ref _M1PreheatHoldDuration, value);
        }
        
        public double M2BakeOutDuration
        {
            get => _M2BakeOutDuration;
            set => SetProperty(ref _M2BakeOutDuration, value);
        }

        public double M2ForwardBakeOutDuration
        {
            get => _M2ForwardBakeOutDuration;
            set => SetProperty(ref _M2ForwardBakeOutDuration, value);
        }
        
        public double M2ForwardBakeVolume
        {
            get => _M2ForwardBakeVolume;
            set => SetProperty(ref _M2ForwardBakeVolume, value);
        }

        /// <summary>
        /// Defaults to TrapValvePositions.M1M2 in SetOptionsDefaultValues.
        /// </summary>
        public TrapValvePositions M2PreheatRotaryTrapOption
        {
            get => _M2PreheatRotaryTrapOption;
            set => SetProperty(ref _M2PreheatRotaryTrapOption, value);
        }

        /// <summary>
        /// Stored as an int with no range check, so values outside 0 to 100 are accepted. Neither
        /// this property nor MixingOvenTemperature is assigned by SetDefaultValues.
        /// </summary>
        public int MixingOvenPercentage
        {
            get => _MixingOvenPercentage;
            set => SetProperty(ref _MixingOvenPercentage, value);
        }

        public double MixingOvenTemperature
        {
            get => _MixingOvenTemperature;
            set => SetProperty(ref _MixingOvenTemperature, value);
        }

        public double OvenPreheatDuration
        {
            get => _OvenPreheatDuration;
            set => SetProperty(ref _OvenPreheatDuration, value);
        }

        public double OvenTemperature
        {
            get => _OvenTemperature;
            set => SetProperty(ref _OvenTemperature, value);
        }

        public double PCSDelayDuration
        {
            get => _PCSDelayDuration;
            set => SetProperty(ref _PCSDelayDuration, value);
        }

        public double PostInjectDelayDuration
        {
            get => _PostInjectDelayDuration;
            set => SetProperty(ref _PostInjectDelayDuration, value);
        }

        public double PreM1GasFlushDuration
        {
            get => _PreM1GasFlushDuration;
            set => SetProperty(ref _PreM1GasFlushDuration, value);
        }

        /// <summary>
        /// SetDefaultValues assigns 3 here and 1 to PulseEvacReservoirDiff.
        /// </summary>
        public double PulseEvacAttempts
        {
            get => _PulseEvacAttempts;
            set => SetProperty(ref _PulseEvacAttempts, value);
        }

        /// <summary>
        /// Unlike the other pulse-evac values, this cutoff is not assigned by SetDefaultValues.
        /// </summary>
        public double PulseEvacReservoirCutOff
        {
            get => _PulseEvacReservoirCutOff;
            set => SetProperty(ref _PulseEvacReservoirCutOff, value);
        }

        public double PulseEvacReservoirDiff
        {
            get => _PulseEvacReservoirDiff;
            set => SetProperty(ref _PulseEvacReservoirDiff, value);
        }

        /// <summary>
        /// No default is assigned, so a fresh instance holds the enum's zero value until something
        /// sets it.
        /// </summary>
        public PulseEvacMode PulseEvacType
        {
            get => _PulseEvacType;
            set => SetProperty(ref _PulseEvacType, value);
        }

        public double PulseEvacVolumeCutOff
        {
            get => _PulseEvacVolumeCutOff;
            set => SetProperty(ref _PulseEvacVolumeCutOff, value);
        }

        /// <summary>
        /// The nine RAS properties map onto the AS1 to AS3 sample, valve and transfer fields.
        /// SetTrapControlDefaultValues zeroes all nine.
        /// </summary>
        public double RAS1SampleTemperature
        {
            get => _AS1_SAMPTEMP_SET;
            set => SetProperty(ref _AS1_SAMPTEMP_SET, value);
        }

        public double RAS1TransferLineTemperature
        {
            get => _AS1_XFERTEMP_SET;
            set => SetProperty(ref _AS1_XFERTEMP_SET, value);
        }

        public double RAS1ValveTemperature
        {
            get => _AS1_VLVTEMP_SET;
            set => SetProperty(ref _AS1_VLVTEMP_SET, value);
        }

        public double RAS2SampleTemperature
        {
            get => _AS2_SAMPTEMP_SET;
            set => SetProperty(ref _AS2_SAMPTEMP_SET, value);
        }

        public double RAS2TransferLineTemperature
        {
            get => _AS2_XFERTEMP_SET;
            set => SetProperty(ref _AS2_XFERTEMP_SET, value);
        }

        public double RAS2ValveTemperature
        {
            get => _AS2_VLVTEMP_SET;
            set => SetProperty(ref _AS2_VLVTEMP_SET, value);
        }

        public double RAS3SampleTemperature
        {
            get => _AS3_SAMPTEMP_SET;
            set => SetProperty(ref _AS3_SAMPTEMP_SET, value);
        }

        public double RAS3TransferLineTemperature
        {
            get => _AS3_XFERTEMP_SET;
            set => SetProperty(ref _AS3_XFERTEMP_SET, value);
        }

        public double RAS3ValveTemperature
        {
            get => _AS3_VLVTEMP_SET;
            set => SetProperty(ref _AS3_VLVTEMP_SET, value);
        }

        public double RotaryValveBlockBakeOutTemperature
        {
            get => _RotaryValveBlockBakeOutTemperature;
            set => SetProperty(ref _RotaryValveBlockBakeOutTemperature, value);
        }

        public double RotaryValveBlockM1M2Temperature
        {
            get => _RotaryValveBlockM1M2Temperature;
            set => SetProperty(ref _RotaryValveBlockM1M2Temperature, value);
        }

        public double RotaryValveBlockM1PreheatTemperature
        {
            get => _RotaryValveBlockM1PreheatTemperature;
            set => SetProperty(ref _RotaryValveBlockM1PreheatTemperature, value);
        }

        public double RotaryValveBlockM2PreheatTemperature
        {
            get => _RotaryValveBlockM2PreheatTemperature;
            set => SetProperty(ref _RotaryValveBlockM2PreheatTemperature, value);
        }

        public double RotaryValveBlockTemperature
        {
            get => _RotaryValveBlockTemperature;
            set => SetProperty(ref _RotaryValveBlockTemperature, value);
        }

        public double SamplePreflushDuration
        {
            get => _SamplePreflushDuration;
            set => SetProperty(ref _SamplePreflushDuration, value);
        }
        
        public double SampleTransferLineTemperature
        {
            get => _SampleTransferLineTemperature;
            set => SetProperty(ref _SampleTransferLineTemperature, value);
        }
        
        public double SampleTrappingFlowRate
        {
            get => _SampleTrappingFlowRate;
            set => SetProperty(ref _SampleTrappingFlowRate, value);
        }
        
        public double SmallSampleFlushVolume
        {
            get => _SmallSampleFlushVolume;
            set => SetProperty(ref _SmallSampleFlushVolume, value);
        }
        
        public double TransferLineTemperature
        {
            get => _TransferLineTemperature;
            set => SetProperty(ref _TransferLineTemperature, value);
        }

        public double TransferLineTo7200Temperature
        {
            get => _TransferLineTo7200Temperature;
            set => SetProperty(ref _TransferLineTo7200Temperature, value);
        }
        
        public double Trap1BakeOutTemperature
        {
            get => _Trap1BakeOutTemperature;
            set => SetProperty(ref _Trap1BakeOutTemperature, value);
        }
        
        public double Trap1DesorbTemperature
        {
            get => _Trap1DesorbTemperature;
            set => SetProperty(ref _Trap1DesorbTemperature, value);
        }
        
        public double Trap1PreheatTemperature
        {
            get => _Trap1PreheatTemperature;
            set => SetProperty(ref _Trap1PreheatTemperature, value);
        }
        
        public double Trap1TrappingTemperature
        {
            get => _Trap1TrappingTemperature;
            set => SetProperty(ref _Trap1TrappingTemperature, value);
        }
        
        public double Trap2BakeOutTemperature
        {
            get => _Trap2BakeOutTemperature;
            set => SetProperty(ref _Trap2BakeOutTemperature, value);
        }
        
        public double Trap2DesorbTemperature
        {
            get => _Trap2DesorbTemperature;
            set => SetProperty(ref _Trap2DesorbTemperature, value);
        }
        
        public double Trap2M1M2Temperature
        {
            get => _Trap2M1M2Temperature;
            set => SetProperty(ref _Trap2M1M2Temperature, value);
        }

        public double Trap2PreheatTemperature
        {
            get => _Trap2PreheatTemperature;
            set => SetProperty(ref _Trap2PreheatTemperature, value);
        }

        public double Trap2TrappingTemperature
        {
            get => _Trap2TrappingTemperature;
            set => SetProperty(ref _Trap2TrappingTemperature, value);
        }

        public double UltraLightBakeOutDuration
        {
            get => _UltraLightBakeOutDuration;
            set => SetProperty(ref _UltraLightBakeOutDuration, value);
        }

        public double UltraLightBlockTemperature
        {
            get => _UltraLightBlockTemperature;
            set => SetProperty(ref _UltraLightBlockTemperature, value);
        }
        
        public double WaterTrapBakeOutTemperature
        {
            get => _WaterTrapBakeOutTemperature;
            set => SetProperty(ref _WaterTrapBakeOutTemperature, value);
        }

        /// <summary>
        /// Stored in _WaterManagementDesorbTemperature and defaulted to 0 with the other water trap
        /// temperatures.
        /// </summary>
        public double WaterTrapDesorbTemperature
        {
            get => _WaterManagementDesorbTemperature;
            set => SetProperty(ref _WaterManagementDesorbTemperature, value);
        }
        
        public double WaterTrapPreheatHoldDuration
        {
            get => _WaterTrapPreheatHoldDuration;
            set => SetProperty(ref _WaterTrapPreheatHoldDuration, value);
        }
        /// <summary>
        /// Stored in _PreheatWTTemperature. The hold duration above it is defaulted separately, in
        /// SetDefaultValues itself.
        /// </summary>
        public double WaterTrapPreheatTemperature
        {
            get => _PreheatWTTemperature;
            set => SetProperty(ref _PreheatWTTemperature, value);
        }

        /// <summary>
        /// Stored in _WaterEliminationTrapTemperature.
        /// </summary>
        public double WaterTrapTrappingTemperature
        {
            get => _WaterEliminationTrapTemperature;
            set => SetProperty(ref _WaterEliminationTrapTemperature, value);
        }

        #endregion Public properties
        #region Public methods

        /// <summary>
        /// Resets the model by assigning through the public setters, so every value that actually
        /// changes raises PropertyChanged and a bound view updates as it goes. No property is
        /// assigned twice across the helpers and the lines that follow, so call order only affects
        /// the sequence of notifications. For example, on a fresh instance InstrumentVolume moves
        /// from 0 to 7 and raises one event, and a second call raises none for it. Properties that
        /// no step assigns keep their current values.
        /// </summary>
        public void SetDefaultValues()
        {
            // Trap, bulkhead, rotary valve block, peripheral heater and RAS temperatures.
            SetTrapControlDefaultValues();
            // Ultra-light and C2/C2F values, almost all zero.
            SetULMControlDefaultValues();
            // Flush, purge and transfer volumes, plus trapping flow rates.
            SetFlowsVolumesDefaultValues();
            // Injection, bake, delay and preflush durations.
            SetEventsDefaultValues();
            // GC wait and split options, stage-2 values and the M2 preheat trap position.
            SetOptionsDefaultValues();
            // The remaining nine values are not covered by any helper, so they are assigned here
            // directly.
            IsPresCompCalcEnabled = false;
            InstrumentVolume = 7;
            WaterTrapPreheatHoldDuration = 0;
            M2BakeOutDuration = 10;
            LargeSampleFlushVolume = 30;
            SmallSampleFlushVolume = 100;
            PulseEvacAttempts = 3;
            PulseEvacReservoirDiff = 1;
            // Assigned 501, a value that differs from the round numbers used elsewhere in these
            // defaults.
            PulseEvacVolumeCutOff = 501;
        }
        #endregion
        #region IShallowCloneable<C117MethodModel> Members

        /// <summary>
        /// MemberwiseClone copies every instance field of the runtime type, including base-class
        /// fields, without running constructors or setters, so no PropertyChanged is raised.
        /// Because all setpoint fields are value types, later edits to the clone do not alter the
        /// original's settings. The PropertyChanged delegate field inherited from BindableBase is
        /// copied too, so handlers attached to the original at clone time are also invoked when the
        /// clone changes.
        /// </summary>
        public C117MethodModel ShallowClone()
        {
            return (C117MethodModel) MemberwiseClone();
        }

        #endregion
        /// <summary>
        /// Sets event timings. InjectionDuration is the only fractional default here (1.3). The
        /// sample-heating flag and oven preheat duration are also defaulted in this helper.
        /// </summary>
        private void SetEventsDefaultValues()
        {
            InjectionDuration = 1.3;
            // M2 forward bake-out gets 2 and M1/C2 forward bake-out gets 3. Post-injection delay
            // and pre-M1 gas flush both get 15.
            M2ForwardBakeOutDuration = 2;
            M1C2ForwardBakeOutDuration = 3;
            PostInjectDelayDuration = 15;
            // The four preflush durations (internal standard, calibration standard, sample and
            // flush) all start at 10.
            IntStdPreflushDuration = 10;
            CalStdPreflushDuration = 10;
            SamplePreflushDuration = 10;
            FlushPreFlushDuration = 10;
            PreM1GasFlushDuration = 15;
            IsSampleHeated = false;
            OvenPreheatDuration = 0;
        }

        /// <summary>
        /// The four source trapping flow rates start at 60. The M1-to-M2 transfer uses a separate,
        /// lower rate of 10 with a transfer volume of 50.
        /// </summary>
        private void SetFlowsVolumesDefaultValues()
        {
            FlushVolume = 75;
            M1CoolPurgeVolume = 15;
            M1M2Volume = 50;
            IntStdTrappingFlowRate = 60;
            CalStdTrappingFlowRate = 60;
            SampleTrappingFlowRate = 60;
            FlushTrappingFlowRate = 60;
            M1M2TrappingFlowRate = 10;
        }

        /// <summary>
        /// Option defaults. The GC-ready wait is set to Step14, the autosampler preflush is
        /// switched on, and the M2 flush and all three GC split options are switched off. The second
        /// bake-out stage gets a zero duration and a zero temperature. The M2 preheat rotary trap
        /// option starts at M1M2.
        /// </summary>
        private void SetOptionsDefaultValues()
        {
            // Chooses Step14 as the wait point. The remaining options start disabled or at zero,
            // apart from the autosampler preflush.
            GCReadyWaitOption = GCReadyWaitOption.Step14;
            PCSDelayDuration = 0;
            IsExtendedGCSplitValveEnabled = false;
            IsPCSPostInjectionSplitEnabled = false;
            IsPostInjectionDelayGCSplitValveEnabled = false;
            IsASPreFlushEnabled = true;
            IsM2FlushEnabled = false;
            // Forward-bake defaults: M2 volume 3 and M1 duration 2. The stage-2 duration and
            // temperature that follow are zero.
            M2ForwardBakeVolume = 3;
            M1ForwardBakeDuration = 2;
            M1ForwardBakeStage2Duration = 0;
            Trap1BakeOutStage2Temperature = 0;
            // M1 preheat hold and mid-ramp temperature both start at 0.
            M1PreheatHoldDuration = 0;
            M1MidRampTemperature = 0;
            M2PreheatRotaryTrapOption = TrapValvePositions.M1M2;
        }

        /// <summary>
        /// Trap temperatures rise through the cycle in these defaults. Trap 1 goes 35, 90, 140, 160
        /// and trap 2 goes 35, 120, 170, 180 for trapping, preheat, desorb and bake-out.
        /// Trap2M1M2Temperature is also 35. Every bulkhead and rotary valve block stage sits at
        /// 150.
        /// </summary>
        private void SetTrapControlDefaultValues()
        {
            Trap1TrappingTemperature = 35;
            Trap1PreheatTemperature = 90;
            Trap1DesorbTemperature = 140;
            Trap1BakeOutTemperature = 160;
            Trap2TrappingTemperature = 35;
            Trap2M1M2Temperature = 35;
            Trap2PreheatTemperature = 120;
            Trap2DesorbTemperature = 170;
            Trap2BakeOutTemperature = 180;
            BulkHead1TrappingTemperature = 150;
            BulkHead1PreheatTemperature = 150;
            BulkHead1DesorbTemperature = 150;
            BulkHead1M2PreheatTemperature = 150;
            BulkHead1BakeOutTemperature = 150;
            BulkHead2TrappingTemperature = 150;
            BulkHead2DesorbTemperature = 150;
            BulkHead2M2InjectTemperature = 150;
            BulkHead2BakeOutTemperature = 150;
            RotaryValveBlockTemperature = 150;
            RotaryValveBlockM1PreheatTemperature = 150;
            RotaryValveBlockM1M2Temperature = 150;
            RotaryValveBlockM2PreheatTemperature = 150;
            RotaryValveBlockBakeOutTemperature = 150;
            // From here on, every heated zone outside the traps starts at 0. Each one that has a
            // wait flag starts with that flag off.
            SampleTransferLineTemperature = 0;
            GCTransferLineTemperature = 0;
            GripperTemperature = 0;
            IsWaitForGripperEnabled = false;
            TransferLineTemperature = 0;
            IsWaitForTransferLineEnabled = false;
            OvenTemperature = 0;
            IsWaitForOvenEnabled = false;
            LoopValveBlockTemperature = 0;
            IsWaitForLoopValveBlockEnabled = false;
            TransferLineTo7200Temperature = 0;
            IsWaitForTransferLineTo7200Enabled = false;
            // All three rotary autosampler channels are zeroed for sample, valve and transfer line
            // temperatures.
            RAS1SampleTemperature = 0;
            RAS1ValveTemperature = 0;
            RAS1TransferLineTemperature = 0;
            RAS2SampleTemperature = 0;
            RAS2ValveTemperature = 0;
            RAS2TransferLineTemperature = 0;
            RAS3SampleTemperature = 0;
            RAS3ValveTemperature = 0;
            RAS3TransferLineTemperature = 0;
        }

        /// <summary>
        /// Resets the ultra-light and C2/C2F setpoints. Only a subset of the C2 properties appears
        /// here. C2FC2SeparationTemperature, C2PreheatTemperature, C2PreheatHoldDuration,
        /// IsC2CC2FBakeEnabled and FIDC2DesorbDuration are not touched.
        /// </summary>
        private void SetULMControlDefaultValues()
        {
            AirPreflushDuration = 0;
            C2FAirPurgeDuration = 0;
            UltraLightBakeOutDuration = 0;

            C2TrappingTemperature = 0;
            C2PurgingTemperature = 0;
            C2DesorbTemperature = 0;
            C2BakeOutTemperature = 0;
            
            WaterTrapTrappingTemperature = 0;
            WaterTrapPreheatTemperature = 0;
            WaterTrapDesorbTemperature = 0;
            WaterTrapBakeOutTemperature = 0;
            
            C2FTrappingTemperature = 0;
            C2FPreheatTemperature = 0;
            C2FM2DesorbDuration = 0;
            C2FTransferTemperature = 0;
            C2FInjectionTemperature = 0;
            C2FBakeOutTemperature = 0;
            // The one nonzero default in this helper: the ultra-light block starts at 30.
            UltraLightBlockTemperature = 30;

            // Volume transfer control is switched off, and both of its parameters (initial
            // reservoir vacuum and total transfer volume) are zeroed with it.
            IsC2FM2VolumeTransferControlEnabled = false;
            C2FM2InitialReservoirVacuum = 0;
            C2FM2TotalVolumeTransfer = 0;

            // The C2 dry-purge and transfer flow and volume values start at 0. The C2C group below
            // mirrors the same four values.
            C2DryPurgeFlowRate = 0;
            C2DryPurgeVolume = 0;
            C2TransferFlowRate = 0;
            C2TransferVolume = 0;

            C2CDryPurgeFlowRate = 0;
            C2CDryPurgeVolume = 0;
            C2CTransferFlowRate = 0;
            C2CTransferVolume = 0;
        }

    }
}

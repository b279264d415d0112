/*
 * Holds the setpoints of one C2 method as a set of settable values: temperatures, durations, flow
 * rates, volumes and flags. It extends a shared method model base with the C2, water trap and
 * ultra-lights settings declared here. Every property is a plain getter over a private field and a
 * setter routed through the base class's SetProperty, so no property validates, clamps or derives
 * anything from another. The parameterless constructor leaves every field at its type default, and
 * SetDefaultValues must be called separately to load the stock setpoints, both inherited ones and
 * some of those declared here. ShallowClone produces a copy whose value fields are independent of
 * the original.
 */
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.Methods.Interfaces;
using BelraRa.Modules.Methods.Models.Base;
using Belrador.MVVM.Interfaces;
using Belrador.MVVM.Models;

namespace BelraRa.Modules.Methods.Models.C2
{
    /// <summary>
    /// The interface list lets one instance be handed to code that needs only the rotary
    /// autosampler setpoints, the E7650 setpoints, the data recorder or the file handling; each
    /// interface member must be satisfied either here or by MethodModelBase.
    /// </summary>
    public class C2MethodModel : MethodModelBase, IFileModel<C2MethodModel>, IShallowCloneable<C2MethodModel>, IC2MethodModel, IRotaryAutoSamplerSetpoints, IE7650Setpoints, IMethodModelBase, IDataRecorderModel
    {
        /// <summary>
        /// Does not call SetDefaultValues: a freshly constructed model holds 0 in every double,
        /// false in every bool and the zero value of GCStartOption until defaults are applied or
        /// values are loaded.
        /// </summary>
        public C2MethodModel() { }

        /// <summary>
        /// Backing fields are spread across the class and their position has no effect. Several
        /// fields have names that differ from their property, so find a field through the
        /// property's getter, not by its name, before renaming anything.
        /// </summary>
        private double _C2PurgeVolume;
        /// <summary>
        /// Neither this duration nor StageThreeBakeOutDuration or IsTwoStageBakeOutEnabled is
        /// touched by SetDefaultValues, so they keep their current values when defaults are
        /// reapplied; of the stage settings only StageTwoBakeOutTemperature is reset, to 0.
        /// </summary>
        public double StageTwoBakeOutDuration
        {
            get { return _StageTwoBakeOutDuration; }
            set { SetProperty(ref _StageTwoBakeOutDuration, value); }
        }
        public double StageTwoBakeOutTemperature
        {
            get { return _StageTwoBakeOutTemperature; }
            set { SetProperty(ref _StageTwoBakeOutTemperature, value); }
        }
        public double StageThreeBakeOutDuration
        {
            get { return _StageThreeBakeOutDuration; }
            set { SetProperty(ref _StageThreeBakeOutDuration, value); }
        }
        public bool IsTwoStageBakeOutEnabled
        {
            get { return _IsTwoStageBakeOutEnabled; }
            set { SetProperty(ref _IsTwoStageBakeOutEnabled, value); }
        }
        private double _StageTwoBakeOutDuration;
        private double _StageTwoBakeOutTemperature;
        private bool _IsTwoStageBakeOutEnabled;
        private double _C2BakeOutTemperature;
        private double _C2InjectionDuration;
        /// <summary>
        /// C2BakeOutTemperature, C2DesorbTemperature, C2FBakeOutTemperature and
        /// C2FBlockBakeOutTemperature are likewise left alone by SetDefaultValues.
        /// </summary>
        public double C2BakeOutTemperature
        {
            get { return _C2BakeOutTemperature; }
            set { SetProperty(ref _C2BakeOutTemperature, value); }
        }
        public double C2DesorbTemperature
        {
            get { return _C2DesorbTemperature; }
            set { SetProperty(ref _C2DesorbTemperature, value); }
        }
        public double C2FBakeOutTemperature
        {
            get { return _C2FBakeOutTemperature; }
            set { SetProperty(ref _C2FBakeOutTemperature, value); }
        }
        public double C2FBlockBakeOutTemperature
        {
            get { return _C2FBlockBakeOutTemperature; }
            set { SetProperty(ref _C2FBlockBakeOutTemperature, value); }
        }
        /// <summary>
        /// Stored in _C2FocuserBlockTemperature; SetDefaultValues sets it to 0.
        /// </summary>
        public double C2FBlockTemperature
        {
            get { return _C2FocuserBlockTemperature; }
            set { SetProperty(ref _C2FocuserBlockTemperature, value); }
        }
        public double C2FC2InjectPreheatDuration
        {
            get { return _C2FC2InjectPreheatDuration; }
            set { SetProperty(ref _C2FC2InjectPreheatDuration, value); }
        }
        /// <summary>
        /// Backed by _C2ColumnSeperationTemperature, spelled as it stands, not by a field named
        /// after the property.
        /// </summary>
        public double C2FC2SeparationTemperature
        {
            get { return _C2ColumnSeperationTemperature; }
            set { SetProperty(ref _C2ColumnSeperationTemperature, value); }
        }
        public double C2FExtraPurgeDuration
        {
            get { return _C2FExtraPurgeDuration; }
            set { SetProperty(ref _C2FExtraPurgeDuration, value); }
        }
        /// <summary>
        /// Backed by _C2InjectionTemperature, so this C2F property owns the field whose name
        /// mentions C2 injection; C2InjectionDuration has its own _C2InjectionDuration.
        /// </summary>
        public double C2FInjectionTemperature
        {
            get { return _C2InjectionTemperature; }
            set { SetProperty(ref _C2InjectionTemperature, value); }
        }
        public double C2FPreheatDuration
        {
            get { return _C2FPreheatDuration; }
            set { SetProperty(ref _C2FPreheatDuration, value); }
        }
        public double C2FPreheatTemperature
        {
            get { return _C2FPreheatTemperature; }
            set { SetProperty(ref _C2FPreheatTemperature, value); }
        }
        public double C2FRampPercentage
        {
            get { return _C2FRampPercentage; }
            set { SetProperty(ref _C2FRampPercentage, value); }
        }
        public double C2FTrappingTemperature
        {
            get { return _C2FTrappingTemperature; }
            set { SetProperty(ref _C2FTrappingTemperature, value); }
        }
        public double C2InjectDelaySeconds
        {
            get { return _C2InjectDelaySeconds; }
            set { SetProperty(ref _C2InjectDelaySeconds, value); }
        }
        public double C2InjectionDuration
        {
            get { return _C2InjectionDuration; }
            set { SetProperty(ref _C2InjectionDuration, value); }
        }
        public double C2PreheatDuration
        {
            get { return _C2PreheatDuration; }
            set { SetProperty(ref _C2PreheatDuration, value); }
        }
        public double C2PreheatTemperature
        {
            get { return _C2PreheatTemperature; }
            set { SetProperty(ref _C2PreheatTemperature, value); }
        }
        public double C2PurgeVolume
        {
            get { return _C2PurgeVolume; }
            set { SetProperty(ref _C2PurgeVolume, value); }
        }
        public double C2PurgingTemperature
        {
            get { return _C2PurgingTemperature; }
            set { SetProperty(ref _C2PurgingTemperature, value); }
        }
        /// <summary>
        /// Backed by _C2TrapSeperationDuration.
        /// </summary>
        public double C2SeparationDuration
        {
            get { return _C2TrapSeperationDuration; }
            set { SetProperty(ref _C2TrapSeperationDuration, value); }
        }
        public double C2TrappingTemperature
        {
            get { return _C2TrappingTemperature; }
            set { SetProperty(ref _C2TrappingTemperature, value); }
        }
        /// <summary>
        /// Backed by _C2TrapTransferDuration.
        /// </summary>
        public double C2TrapToUltraLightsModuleTransferDuration
        {
            get { return _C2TrapTransferDuration; }
            set { SetProperty(ref _C2TrapTransferDuration, value); }
        }
        /// <summary>
        /// The CalStd pair reads and writes the _CSTD_ fields. SetDefaultValues gives them 10 and
        /// 60, the same numbers it uses for the preflush duration and trapping flow rate of the
        /// internal standard, the sample and the flush.
        /// </summary>
        public double CalStdPreflushDuration
        {
            get { return _CSTD_PreflushTime; }
            set { SetProperty(ref _CSTD_PreflushTime, value); }
        }
        public double CalStdTrappingFlowRate
        {
            get { return _CSTD_TrapFlowRate; }
            set { SetProperty(ref _CSTD_TrapFlowRate, value); }
        }
        /// <summary>
        /// The property shares its name with its enum type. Within this class, GCStartOption.Step17
        /// still binds to the enum member, because C# resolves a name that is both a property and
        /// that property's type to the type when the member accessed is static.
        /// </summary>
        public GCStartOption GCStartOption
        {
            get { return _GCStartOption; }
            set { SetProperty(ref _GCStartOption, value); }
        }
        /// <summary>
        /// Backed by _CryoFree; defaults to false.
        /// </summary>
        public bool IsDowCryoFree
        {
            get { return _CryoFree; }
            set { SetProperty(ref _CryoFree, value); }
        }
        /// <summary>
        /// Backed by _IsHeated; defaults to false.
        /// </summary>
        public bool IsSampleHeated
        {
            get { return _IsHeated; }
            set { SetProperty(ref _IsHeated, value); }
        }
        /// <summary>
        /// One of the two flags SetDefaultValues turns on, alongside IsASPreFlushEnabled.
        /// </summary>
        public bool IsWaterSplitValveDisabledForC2Desorb
        {
            get { return _IsWaterSplitValveDisabledForC2Desorb; }
            set { SetProperty(ref _IsWaterSplitValveDisabledForC2Desorb, value); }
        }
        public double Trap1LowBakeOutTemperature
        {
            get { return _Trap1LowBakeOutTemperature; }
            set { SetProperty(ref _Trap1LowBakeOutTemperature, value); }
        }
        public double Trap2LowBakeOutTemperature
        {
            get { return _Trap2LowBakeOutTemperature; }
            set { SetProperty(ref _Trap2LowBakeOutTemperature, value); }
        }
        public double UltraLightsBakeOutDuration
        {
            get { return _UltraLightsBakeOutDuration; }
            set { SetProperty(ref _UltraLightsBakeOutDuration, value); }
        }
        /// <summary>
        /// The ultra-lights timing properties are backed by the _F fields; only
        /// UltraLightsInjectPreheatDuration, stored in _FWaitDuration, is reset by
        /// SetDefaultValues, while the inject delay, injection and bake-out durations keep their
        /// values.
        /// </summary>
        public double UltraLightsInjectDelayDuration
        {
            get { return _FInjectDelayDuration; }
            set { SetProperty(ref _FInjectDelayDuration, value); }
        }
        public double UltraLightsInjectionDuration
        {
            get { return _FInjectionDuration; }
            set { SetProperty(ref _FInjectionDuration, value); }
        }
        public double UltraLightsInjectPreheatDuration
        {
            get { return _FWaitDuration; }
            set { SetProperty(ref _FWaitDuration, value); }
        }
        public double WaterTrapBakeOutTemperature
        {
            get { return _WaterTrapBakeOutTemperature; }
            set { SetProperty(ref _WaterTrapBakeOutTemperature, value); }
        }
        /// <summary>
        /// Neither this temperature nor WaterTrapBakeOutTemperature is reset by SetDefaultValues.
        /// </summary>
        public double WaterTrapSeparationTemperature
        {
            get { return _WaterTrapSeparationTemperature; }
            set { SetProperty(ref _WaterTrapSeparationTemperature, value); }
        }
        /// <summary>
        /// Backed by _WaterManagementDesorbTemperature, which shares its prefix with
        /// _WaterManagementDuration behind WaterVentDuration.
        /// </summary>
        public double WaterTrapDesorbTemperature
        {
            get { return _WaterManagementDesorbTemperature; }
            set { SetProperty(ref _WaterManagementDesorbTemperature, value); }
        }
        public double WaterTrapPreheatHoldDuration
        {
            get { return _WaterTrapPreheatHoldDuration; }
            set { SetProperty(ref _WaterTrapPreheatHoldDuration, value); }
        }
        /// <summary>
        /// Backed by _PreheatWTTemperature.
        /// </summary>
        public double WaterTrapPreheatTemperature
        {
            get { return _PreheatWTTemperature; }
            set { SetProperty(ref _PreheatWTTemperature, value); }
        }
        /// <summary>
        /// Backed by _WT2C2FTransferDuration.
        /// </summary>
        public double WaterTrapToC2FTransferDuration
        {
            get { return _WT2C2FTransferDuration; }
            set { SetProperty(ref _WT2C2FTransferDuration, value); }
        }
        /// <summary>
        /// Backed by _WaterEliminationTrapTemperature.
        /// </summary>
        public double WaterTrapTrappingTemperature
        {
            get { return _WaterEliminationTrapTemperature; }
            set { SetProperty(ref _WaterEliminationTrapTemperature, value); }
        }
        public double WaterTrapWaterVentTemperature
        {
            get { return _WaterTrapWaterVentTemperature; }
            set { SetProperty(ref _WaterTrapWaterVentTemperature, value); }
        }
        public double WaterVentDuration
        {
            get { return _WaterManagementDuration; }
            set { SetProperty(ref _WaterManagementDuration, value); }
        }

        /// <summary>
        /// Assigns through the property setters in order, so each value passes through SetProperty
        /// and a later assignment to the same property overwrites an earlier one. Most names here
        /// are not declared in this class and come from its bases. Properties not named keep their
        /// current values, so calling this on a loaded method only partly resets it.
        /// </summary>
        public void SetDefaultValues()
        {
            RAS1SampleTemperature = 0;
            RAS1ValveTemperature = 0;
            RAS1TransferLineTemperature = 0;
            RAS2SampleTemperature = 0;
            RAS2ValveTemperature = 0;
            RAS2TransferLineTemperature = 0;
            RAS3SampleTemperature = 0;
            RAS3ValveTemperature = 0;
            RAS3TransferLineTemperature = 0;
            M1CoolPurgeVolume = 15;
            M2BakeOutDuration = 10;
            BulkHead1BakeOutTemperature = 150;
            BulkHead1DesorbTemperature = 60;
            BulkHead1TrappingTemperature = 40;
            BulkHead2BakeOutTemperature = 150;
            BulkHead2DesorbTemperature = 40;
            BulkHead2TrappingTemperature = 40;
            IsDowCryoFree = false;
            CalStdPreflushDuration = 10;
            CalStdTrappingFlowRate = 60;
            GCTransferLineTemperature = 100;
            GCStartOption = GCStartOption.Step17;
            InstrumentVolume = 7;
            IsSampleHeated = false;
            IntStdPreflushDuration = 10;
            IntStdTrappingFlowRate = 60;
            M1M2TrappingFlowRate = 10;
            M1M2Volume = 50;
            // Overwritten further down: after this method Trap2M1M2Temperature is -50, not -40.
            Trap2M1M2Temperature = -40;
            InjectionDuration = 3;
            RotaryValveBlockTemperature = 80;
            PulseEvacAttempts = 3;
            PulseEvacReservoir = 1.5;
            PulseEvacReservoirDiff = 1;
            PulseEvacVolumeCutOff = 501;
            SamplePreflushDuration = 10;
            OvenPreheatDuration = 0;
            SampleTrappingFlowRate = 60;
            SampleTransferLineTemperature = 80;
            FlushPreFlushDuration = 10;
            FlushTrappingFlowRate = 60;
            FlushVolume = 75;

            // Gripper
            GripperTemperature = 0;
            IsWaitForGripperEnabled = false;

            // Transfer Line
            TransferLineTemperature = 0;
            IsWaitForTransferLineEnabled = false;

            // Oven
            OvenTemperature = 0;
            IsWaitForOvenEnabled = false;

            // Loop Valve Block
            LoopValveBlockTemperature = 0;
            IsWaitForLoopValveBlockEnabled = false;

            // Transfer Line to 7200 CTS
            TransferLineTo7200Temperature = 0;
            IsWaitForTransferLineTo7200Enabled = false;

            // IsPresCompCalcEnabled starts off; IsPCSPostInjectionSplitEnabled is likewise set to
            // false at the end of this method.
            IsPresCompCalcEnabled = false;
            Trap1TrappingTemperature = -40;
            Trap1PreheatTemperature = 10;
            Trap1DesorbTemperature = 10;
            // This 150, and the 220 given to Trap2BakeOutTemperature below, are replaced with 0
            // further down, so after this method both bake-out temperatures are 0; moving either
            // group changes the result.
            Trap1BakeOutTemperature = 150;
            Trap2TrappingTemperature = -50;
            // This second assignment is the one that remains: -50.
            Trap2M1M2Temperature = -50;
            Trap2PreheatTemperature = -50;
            Trap2DesorbTemperature = 220;
            Trap2BakeOutTemperature = 220;
            PostInjectDelayDuration = 30;
            RotaryValveBlockBakeOutTemperature = 80;
            // GCReadyWaitOption follows the same name-equals-type pattern as GCStartOption.
            GCReadyWaitOption = GCReadyWaitOption.Step14;
            IsASPreFlushEnabled = true;
            LargeSampleFlushVolume = 30;
            SmallSampleFlushVolume = 100;

            // From here the C2, water trap and ultra-lights setpoints declared in this class are
            // zeroed, together with some inherited M1 and stage values.
            C2FBlockTemperature = 0;
            WaterTrapTrappingTemperature = 0;

            C2PreheatDuration = 0;
            C2FPreheatDuration = 0;

            C2FInjectionTemperature = 0;
            C2InjectionDuration = 0;

            WaterVentDuration = 0;
            WaterTrapWaterVentTemperature = 0;
            WaterTrapDesorbTemperature = 0;
            WaterTrapPreheatTemperature = 0;                                    
            WaterTrapToC2FTransferDuration = 0;

            UltraLightsInjectPreheatDuration = 0;
            // These two undo the 150 and 220 assigned above.
            Trap1BakeOutTemperature = 0;
            Trap2BakeOutTemperature = 0;
            M1PreheatHoldDuration = 0;
            M1MidRampTemperature = 0;
            StageTwoBakeOutTemperature = 0;

            IsWaterSplitValveDisabledForC2Desorb = true;
            WaterTrapPreheatHoldDuration = 0;            
            IsPCSPostInjectionSplitEnabled = false;
        }

        /// <summary>
        /// The remaining backing fields; all are value types (double, bool or an enum), which is
        /// what gives a shallow copy its own setpoints.
        /// </summary>
        private double _C2ColumnSeperationTemperature;
        private double _C2DesorbTemperature;
        private double _C2FBakeOutTemperature;
        private double _C2FBlockBakeOutTemperature;
        private double _C2FC2InjectPreheatDuration;
        private double _C2FExtraPurgeDuration;
        private double _C2FocuserBlockTemperature;
        private double _C2FPreheatDuration;
        private double _C2FPreheatTemperature;
        private double _C2FRampPercentage;
        private double _C2FTrappingTemperature;
        private double _C2InjectDelaySeconds;
        private double _C2InjectionTemperature;
        private double _C2PreheatDuration;
        private double _C2PreheatTemperature;
        private double _C2PurgingTemperature;
        private double _C2TrappingTemperature;
        private double _C2TrapSeperationDuration;
        private double _C2TrapTransferDuration;
        private double _CSTD_PreflushTime;
        private double _CSTD_TrapFlowRate;
        private double _FInjectDelayDuration;
        private double _FInjectionDuration;
        private double _FWaitDuration;
        private double _PreheatWTTemperature;
        private double _StageThreeBakeOutDuration;
        private double _Trap1LowBakeOutTemperature;
        private double _Trap2LowBakeOutTemperature;
        private double _UltraLightsBakeOutDuration;
        private double _WaterEliminationTrapTemperature;
        private double _WaterManagementDesorbTemperature;
        private double _WaterManagementDuration;
        private double _WaterTrapBakeOutTemperature;
        private double _WaterTrapWaterVentTemperature;
        private double _WT2C2FTransferDuration;
        private double _WaterTrapSeparationTemperature;
        private double _WaterTrapPreheatHoldDuration;
        private bool _CryoFree;
        private GCStartOption _GCStartOption;
        private bool _IsHeated;
        private bool _IsWaterSplitValveDisabledForC2Desorb;

        /// <summary>
        /// MemberwiseClone copies every field as it is, base-class fields included: the value
        /// fields here become independent, while any reference-typed field held by a base class
        /// points to the same object in both copies. No constructor runs for the copy. The as cast
        /// cannot yield null, because MemberwiseClone returns an object of this instance's own
        /// runtime type.
        /// </summary>
        public C2MethodModel ShallowClone() {
            return this.MemberwiseClone() as C2MethodModel;
        }
    }
}

/*
 * Holds one set of method parameters in an abstract Prism BindableBase, so a concrete subclass can
 * be bound by views and watched through PropertyChanged. Each public property reads and writes one
 * private backing field. Every setter goes through SetProperty, which stores the value and raises
 * PropertyChanged under the property's own name only when the new value differs from the stored
 * one. No property reads or updates another, so callers can assign them in any order. Nothing here
 * validates, clamps, converts or derives values; whatever a caller assigns is exactly what later
 * readers get.
 */
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.Methods.Interfaces;
using Prism.Mvvm;

namespace BelraRa.Modules.Methods.Models.Base
{
    /// <summary>
    /// The class is abstract, so only subclasses are ever created. It declares no constructor, so
    /// every field starts at its type's default: 0 for the doubles and the int, false for the
    /// flags, and the zero-valued member for the two enum settings.
    /// </summary>
    public abstract class MethodModelBase : BindableBase, IMethodModelBase, IDataRecorderModel
    {
        /// <summary>
        /// The nine RAS set points keep a different naming scheme from their properties.
        /// Notifications and bindings only ever see property names such as RAS1SampleTemperature,
        /// never these field names. Renaming one of these fields has no effect outside the class,
        /// while renaming the property breaks any string-based binding to it.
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
        private double _FlushPreFlushDuration;
        private double _FlushTrappingFlowRate;
        private double _FlushVolume;
        /// <summary>
        /// Starts as the GCReadyWaitOption value whose underlying number is 0. That is the first
        /// declared member unless the enum assigns explicit numbers.
        /// </summary>
        private GCReadyWaitOption _GCReadyWaitOption;
        private double _GCTransferLineTemperature;
        private double _GripperTemperature;
        private double _InjectionDuration;
        private double _InstrumentVolume;
        private double _IntStdPreflushDuration;
        private double _IntStdTrappingFlowRate;
        private bool _IsASPreFlushEnabled;
        private bool _IsExtendedGCSplitValveEnabled;
        private bool _IsM2FlushEnabled;
        private bool _IsPCSPostInjectionSplitEnabled;
        private bool _IsPresCompCalcEnabled;
        private bool _IsPulseVacuumBakeOutEnabled;
        private bool _IsWaitForGripperEnabled;
        private bool _IsWaitForLoopValveBlockEnabled;
        private bool _IsWaitForOvenEnabled;
        private bool _IsWaitForTransferLineEnabled;
        private bool _IsWaitForTransferLineTo7200Enabled;
        private bool _IsWaitJunctionBlockEnabled;
        private double _JunctionBlockTemperature;
        private double _LargeSampleFlushVolume;
        private double _LoopValveBlockTemperature;
        private double _M1CoolPurgeVolume;
        private double _M1M2TrappingFlowRate;
        private double _M1M2Volume;
        private double _M1MidRampTemperature;
        private double _M1PreheatHoldDuration;
        private double _M2BakeOutDuration;
        private int _MixingOvenPercentage;
        private double _MixingOvenTemperature;
        private double _OvenPreheatDuration;
        private double _OvenTemperature;
        private double _PostInjectDelayDuration;
        private bool _PostInjectionDelayGCSplitValve;
        private double _PreM1GasFlushDuration;
        private double _PulseEvacAttempts;
        private double _PulseEvacInletCutOff;
        private double _PulseEvacReservoir;
        private double _PulseEvacReservoirCutOff;
        private double _PulseEvacReservoirDiff;
        /// <summary>
        /// Like GCReadyWaitOption, this starts at the PulseEvacMode value with underlying number 0
        /// until a caller assigns one.
        /// </summary>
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
        private double _Trap2PreheatDuration;
        private double _Trap2PreheatTemperature;
        private double _Trap2TrappingTemperature;

        // bulk head 1
        public double BulkHead1BakeOutTemperature
        {
            get => _BulkHead1BakeOutTemperature;
            // SetProperty compares the values with EqualityComparer<double>.Default. Assigning 250
            // when 250 is already stored returns false and raises nothing, while assigning 251
            // stores it and raises PropertyChanged for BulkHead1BakeOutTemperature. Because
            // double.Equals treats NaN as equal to NaN and 0.0 as equal to -0.0, assigning NaN
            // again or flipping the sign of zero raises no notification, and the -0.0 case also
            // leaves the old zero stored.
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

        // bulk head 2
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

        // flush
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
            // Kept separate from SmallSampleFlushVolume and LargeSampleFlushVolume. The model
            // never chooses between these three or derives one from another.
            set => SetProperty(ref _FlushVolume, value);
        }

        public GCReadyWaitOption GCReadyWaitOption
        {
            get => _GCReadyWaitOption;
            // Enum values are compared by their underlying number. A cast integer that matches no
            // declared member is still stored, and is announced as a change when it differs from
            // the current value.
            set => SetProperty(ref _GCReadyWaitOption, value);
        }

        // misc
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

        public double InstrumentVolume
        {
            get => _InstrumentVolume;
            set => SetProperty(ref _InstrumentVolume, value);
        }

        // Internal Std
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
            // Flags notify only on an actual flip. Setting true twice in a row raises
            // PropertyChanged once, on the first assignment.
            set => SetProperty(ref _IsASPreFlushEnabled, value);
        }

        public bool IsExtendedGCSplitValveEnabled
        {
            get => _IsExtendedGCSplitValveEnabled;
            set => SetProperty(ref _IsExtendedGCSplitValveEnabled, value);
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
            // This is the only flag whose backing field does not follow the _Is...Enabled pattern.
            // A search by field name for this setting needs _PostInjectionDelayGCSplitValve, yet
            // the notification still carries IsPostInjectionDelayGCSplitValveEnabled.
            get => _PostInjectionDelayGCSplitValve;
            set => SetProperty(ref _PostInjectionDelayGCSplitValve, value);
        }

        public bool IsPresCompCalcEnabled
        {
            get => _IsPresCompCalcEnabled;
            set => SetProperty(ref _IsPresCompCalcEnabled, value);
        }

        public bool IsPulseVacuumBakeOutEnabled
        {
            get => _IsPulseVacuumBakeOutEnabled;
            set => SetProperty(ref _IsPulseVacuumBakeOutEnabled, value);
        }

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

        // M1
        public double M1CoolPurgeVolume
        {
            get => _M1CoolPurgeVolume;
            set => SetProperty(ref _M1CoolPurgeVolume, value);
        }

        public double M1M2TrappingFlowRate
        {
            get => _M1M2TrappingFlowRate;
            // This is one of four trapping flow rates, alongside flush, internal std and sample.
            // Each is stored independently, with no shared default and no conversion between them.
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

        // M2
        public double M2BakeOutDuration
        {
            get => _M2BakeOutDuration;
            set => SetProperty(ref _M2BakeOutDuration, value);
        }

        // mixing oven
        public int MixingOvenPercentage
        {
            get => _MixingOvenPercentage;
            // The one int setting, so a value such as 37.5 cannot be held. The setter accepts any
            // int, including negatives or values above 100, and integer equality means there is no
            // NaN or signed-zero case here.
            set => SetProperty(ref _MixingOvenPercentage, value);
        }

        public double MixingOvenTemperature
        {
            get => _MixingOvenTemperature;
            set => SetProperty(ref _MixingOvenTemperature, value);
        }

        // main oven
        public double OvenPreheatDuration
        {
            get => _OvenPreheatDuration;
            set => SetProperty(ref _OvenPreheatDuration, value);
        }

        public double OvenTemperature
        {
            get => _OvenTemperature;
            // Independent of MixingOvenTemperature and OvenPreheatDuration. Assigning the oven set
            // point neither changes those values nor raises their notifications.
            set => SetProperty(ref _OvenTemperature, value);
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

        // pulse evac
        public double PulseEvacAttempts
        {
            get => _PulseEvacAttempts;
            // Stored as a double, so a fractional value such as 2.5 is kept exactly as given. No
            // rounding to a whole count happens in this class.
            set => SetProperty(ref _PulseEvacAttempts, value);
        }

        public double PulseEvacInletCutOff
        {
            get => _PulseEvacInletCutOff;
            set => SetProperty(ref _PulseEvacInletCutOff, value);
        }

        public double PulseEvacReservoir
        {
            get => _PulseEvacReservoir;
            set => SetProperty(ref _PulseEvacReservoir, value);
        }

        public double PulseEvacReservoirCutOff
        {
            get => _PulseEvacReservoirCutOff;
            set => SetProperty(ref _PulseEvacReservoirCutOff, value);
        }

        public double PulseEvacReservoirDiff
        {
            get => _PulseEvacReservoirDiff;
            // Held as its own field, not computed from PulseEvacReservoir or
            // PulseEvacReservoirCutOff. If either of those changes, this value stays as last
            // assigned until a caller sets it again.
            set => SetProperty(ref _PulseEvacReservoirDiff, value);
        }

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

        // RAS
        public double RAS1SampleTemperature
        {
            // Each of the nine RAS properties reads and writes its own distinct field. RAS1 maps
            // to the AS1 fields, RAS2 to AS2 and RAS3 to AS3, with Sample to SAMPTEMP,
            // TransferLine to XFERTEMP and Valve to VLVTEMP.
            get => _AS1_SAMPTEMP_SET;
            set => SetProperty(ref _AS1_SAMPTEMP_SET, value);
        }

        public double RAS1TransferLineTemperature
        {
            // The fields are declared with VLV before XFER, while the properties list TransferLine
            // before Valve. Each accessor pairs property and field by name, not by declaration
            // position, so reordering either list changes nothing.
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

        // RVB
        public double RotaryValveBlockBakeOutTemperature
        {
            get => _RotaryValveBlockBakeOutTemperature;
            // These are five independent rotary valve block set points. No ordering between the
            // bake-out, M1M2, preheat and base values is checked here, so any combination of
            // numbers is accepted.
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
            // This is one of several transfer-line set points, next to GCTransferLineTemperature,
            // SampleTransferLineTemperature, TransferLineTo7200Temperature and the three RAS
            // transfer-line values. Each has its own field, so writing one leaves all the others
            // unchanged.
            set => SetProperty(ref _TransferLineTemperature, value);
        }

        public double TransferLineTo7200Temperature
        {
            get => _TransferLineTo7200Temperature;
            // Shares a name stem with IsWaitForTransferLineTo7200Enabled but not its storage.
            // Setting this temperature neither toggles that flag nor raises its notification, and
            // the flag does not gate whether this value can be assigned.
            set => SetProperty(ref _TransferLineTo7200Temperature, value);
        }

        // trap 1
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

        // trap 2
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

        public double Trap2PreheatDuration
        {
            get => _Trap2PreheatDuration;
            // The only duration in the trap settings, stored as a double like the temperatures
            // around it. Nothing in its type or setter separates it from them, so a value assigned
            // to the wrong property is accepted silently.
            set => SetProperty(ref _Trap2PreheatDuration, value);
        }

        public double Trap2PreheatTemperature
        {
            get => _Trap2PreheatTemperature;
            set => SetProperty(ref _Trap2PreheatTemperature, value);
        }

        public double Trap2TrappingTemperature
        {
            get => _Trap2TrappingTemperature;
            // Like every setter here, this raises PropertyChanged synchronously on the calling
            // thread, because SetProperty does no dispatching. Assigning from a background thread
            // therefore notifies bound views on that same thread.
            set => SetProperty(ref _Trap2TrappingTemperature, value);
        }
    }
}

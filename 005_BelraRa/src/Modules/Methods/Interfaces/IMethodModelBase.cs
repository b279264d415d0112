/*
 * Gathers the read-only parameters that method models share: temperatures, durations, flow rates,
 * volumes, two enum options and several feature flags. It extends IDataRecorderModel, so every
 * implementation also meets that contract.
 */
using BelraRa.Infrastructure.Enums;

namespace BelraRa.Modules.Methods.Interfaces
{
    /// <summary>
    /// IC2MethodModel and ICtsMethodModel inherit this interface. Adding a member here therefore
    /// obliges every implementation of either interface to supply it.
    /// </summary>
    internal interface IMethodModelBase : IDataRecorderModel
    {
        double BulkHead1BakeOutTemperature { get; }
        double BulkHead1DesorbTemperature { get; }
        double BulkHead1M2PreheatTemperature { get; }
        double BulkHead1PreheatTemperature { get; }
        double BulkHead1TrappingTemperature { get; }
        double BulkHead2BakeOutTemperature { get; }
        double BulkHead2DesorbTemperature { get; }
        double BulkHead2M2InjectTemperature { get; }
        double BulkHead2TrappingTemperature { get; }
        double FlushPreFlushDuration { get; }
        double FlushTrappingFlowRate { get; }
        double FlushVolume { get; }
        /// <summary>
        /// The property has the same name as its enum type, GCReadyWaitOption, while PulseEvacType
        /// below uses the type PulseEvacMode under a different name.
        /// </summary>
        GCReadyWaitOption GCReadyWaitOption { get; }
        double GCTransferLineTemperature { get; }
        double InjectionDuration { get; }
        double InstrumentVolume { get; }
        double IntStdPreflushDuration { get; }
        double IntStdTrappingFlowRate { get; }
        /// <summary>
        /// This is the only member here with a setter, so any other value can only be read through
        /// this interface.
        /// </summary>
        bool IsASPreFlushEnabled { get; set; }
        bool IsExtendedGCSplitValveEnabled { get; }
        bool IsM2FlushEnabled { get; }
        bool IsPCSPostInjectionSplitEnabled { get; }
        bool IsPresCompCalcEnabled { get; }
        bool IsPulseVacuumBakeOutEnabled { get; }
        double LargeSampleFlushVolume { get; }
        double M1CoolPurgeVolume { get; }
        double M1M2TrappingFlowRate { get; }
        double M1M2Volume { get; }
        double M1MidRampTemperature { get; }
        double M1PreheatHoldDuration { get; }
        double M2BakeOutDuration { get; }
        /// <summary>
        /// The mixing oven percentage is an int, unlike the surrounding doubles, so a fractional
        /// percentage cannot be expressed through it.
        /// </summary>
        int MixingOvenPercentage { get; }
        double MixingOvenTemperature { get; }
        double OvenPreheatDuration { get; }
        double PostInjectDelayDuration { get; }
        double PreM1GasFlushDuration { get; }
        /// <summary>
        /// This is declared as a double like the other pulse-evac values, so a caller that needs a
        /// whole number must round or truncate it.
        /// </summary>
        double PulseEvacAttempts { get; }
        double PulseEvacInletCutOff { get; }
        double PulseEvacReservoir { get; }
        double PulseEvacReservoirCutOff { get; }
        double PulseEvacReservoirDiff { get; }
        PulseEvacMode PulseEvacType { get; }
        double PulseEvacVolumeCutOff { get; }
        double RotaryValveBlockBakeOutTemperature { get; }
        double RotaryValveBlockM1M2Temperature { get; }
        double RotaryValveBlockM1PreheatTemperature { get; }
        double RotaryValveBlockM2PreheatTemperature { get; }
        double RotaryValveBlockTemperature { get; }
        double SamplePreflushDuration { get; }
        double SampleTransferLineTemperature { get; }
        double SampleTrappingFlowRate { get; }
        double SmallSampleFlushVolume { get; }
        double Trap1BakeOutTemperature { get; }
        double Trap1DesorbTemperature { get; }
        double Trap1PreheatTemperature { get; }
        double Trap1TrappingTemperature { get; }
        double Trap2BakeOutTemperature { get; }
        double Trap2DesorbTemperature { get; }
        double Trap2M1M2Temperature { get; }
        /// <summary>
        /// Among the Trap2 members, this is the only one named as a duration; the others are
        /// temperatures.
        /// </summary>
        double Trap2PreheatDuration { get; }
        double Trap2PreheatTemperature { get; }
        double Trap2TrappingTemperature { get; }
    }
}

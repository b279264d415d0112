/*
 * Declares the read-only parameters of the C117 method: temperatures, durations, flow rates,
 * volumes, three enum options and feature flags. It also inherits the RAS and E7650 setpoint
 * interfaces. Many members repeat names from IMethodModelBase, IC2MethodModel and ICtsMethodModel,
 * but none of those interfaces is inherited. The members therefore stand apart, and a change to a
 * shared name in one interface does not carry over to this one.
 */
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.Methods.Interfaces;

namespace BelraRa.Modules.Methods.Models.C117
{
    /// <summary>
    /// The RAS and E7650 setpoint interfaces are the only base interfaces. An IC117MethodModel
    /// reference therefore does not convert to IMethodModelBase or IDataRecorderModel, and an
    /// implementation needs those listed separately to be used through them.
    /// </summary>
    internal interface IC117MethodModel
        : IRotaryAutoSamplerSetpoints, IE7650Setpoints
    {
        double AirPreflushDuration { get; }
        /// <summary>
        /// These BulkHead members match IMethodModelBase in name and type. Because they are
        /// declared again rather than inherited, a type change in one interface leaves the other
        /// untouched.
        /// </summary>
        double BulkHead1BakeOutTemperature { get; }
        double BulkHead1DesorbTemperature { get; }
        double BulkHead1M2PreheatTemperature { get; }
        double BulkHead1PreheatTemperature { get; }
        double BulkHead1TrappingTemperature { get; }
        double BulkHead2BakeOutTemperature { get; }
        double BulkHead2DesorbTemperature { get; }
        double BulkHead2M2InjectTemperature { get; }
        double BulkHead2TrappingTemperature { get; }
        /// <summary>
        /// The C2 and C2F members share several names with IC2MethodModel, such as
        /// C2DesorbTemperature and C2FC2SeparationTemperature. The two interfaces are unrelated,
        /// however, so an implementation of one does not satisfy the other.
        /// </summary>
        double C2BakeOutTemperature { get; }
        double C2CDryPurgeFlowRate { get; }
        double C2CDryPurgeVolume { get; }
        double C2CTransferFlowRate { get; }
        double C2CTransferVolume { get; }
        double C2DesorbTemperature { get; }
        double C2DryPurgeFlowRate { get; }
        double C2DryPurgeVolume { get; }
        double C2FAirPurgeDuration { get; }
        double C2FBakeOutTemperature { get; }
        double C2FC2SeparationTemperature { get; }
        double C2FInjectionTemperature { get; }
        double C2FM2DesorbDuration { get; }
        double C2FM2InitialReservoirVacuum { get; }
        double C2FM2TotalVolumeTransfer { get; }
        double C2FPreheatTemperature { get; }
        double C2FTransferTemperature { get; }
        double C2FTrappingTemperature { get; }
        double C2PreheatHoldDuration { get; }
        double C2PreheatTemperature { get; }
        double C2PurgingTemperature { get; }
        double C2TransferFlowRate { get; }
        double C2TransferVolume { get; }
        double C2TrappingTemperature { get; }
        double CalStdPreflushDuration { get; }
        double CalStdTrappingFlowRate { get; }
        double FIDC2DesorbDuration { get; }
        double FlushPreFlushDuration { get; }
        double FlushTrappingFlowRate { get; }
        double FlushVolume { get; }
        /// <summary>
        /// This uses the GCReadyWaitOption enum from BelraRa.Infrastructure.Enums, the same enum
        /// that IMethodModelBase uses.
        /// </summary>
        GCReadyWaitOption GCReadyWaitOption { get; }
        double GCTransferLineTemperature { get; }
        double InjectionDuration { get; }
        double InstrumentVolume { get; }
        double IntStdPreflushDuration { get; }
        double IntStdTrappingFlowRate { get; }
        /// <summary>
        /// This is the only member declared here with a setter, as in IMethodModelBase.
        /// </summary>
        bool IsASPreFlushEnabled { get; set; }
        bool IsC2CC2FBakeEnabled { get; }
        bool IsC2FM2VolumeTransferControlEnabled { get; }
        bool IsExtendedGCSplitValveEnabled { get; }
        bool IsFIDEnabled { get; }
        bool IsM2FlushEnabled { get; }
        bool IsPCSPostInjectionSplitEnabled { get; }
        bool IsPresCompCalcEnabled { get; }
        bool IsTwoStageBakeOutEnabled { get; }
        double LargeSampleFlushVolume { get; }
        /// <summary>
        /// This sits apart from the other Trap1 members. Together with M1ForwardBakeDuration,
        /// M1ForwardBakeStage2Duration and M2ForwardBakeVolume, it is also declared by
        /// ICtsMethodModel.
        /// </summary>
        double Trap1BakeOutStage2Temperature { get; }
        double M1C2ForwardBakeOutDuration { get; }
        double M1CoolPurgeVolume { get; }
        double M1ForwardBakeDuration { get; }
        double M1ForwardBakeStage2Duration { get; }
        double M1M2TrappingFlowRate { get; }
        double M1M2Volume { get; }
        double M1MidRampTemperature { get; }
        double M1PreheatHoldDuration { get; }
        double M2BakeOutDuration { get; }
        double M2ForwardBakeOutDuration { get; }
        double M2ForwardBakeVolume { get; }
        /// <summary>
        /// This is the only member here typed by the TrapValvePositions enum; the other enum-typed
        /// members use GCReadyWaitOption and PulseEvacMode.
        /// </summary>
        TrapValvePositions M2PreheatRotaryTrapOption { get; }
        int MixingOvenPercentage { get; }
        double MixingOvenTemperature { get; }
        double OvenPreheatDuration { get; }
        double PCSDelayDuration { get; }
        double PostInjectDelayDuration { get; }
        double PreM1GasFlushDuration { get; }
        /// <summary>
        /// Five pulse-evac members are declared here, against seven in IMethodModelBase, which also
        /// has PulseEvacInletCutOff and PulseEvacReservoir.
        /// </summary>
        double PulseEvacAttempts { get; }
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
        double Trap2PreheatTemperature { get; }
        double Trap2TrappingTemperature { get; }
        /// <summary>
        /// The prefix is the singular UltraLight, whereas IC2MethodModel uses UltraLights. Code
        /// shared between the two models cannot assume a single member name.
        /// </summary>
        double UltraLightBakeOutDuration { get; }
        double UltraLightBlockTemperature { get; }
        /// <summary>
        /// These five WaterTrap members match IC2MethodModel by name. IC2MethodModel also adds
        /// water vent, separation and transfer members.
        /// </summary>
        double WaterTrapBakeOutTemperature { get; }
        double WaterTrapDesorbTemperature { get; }
        double WaterTrapPreheatHoldDuration { get; }
        double WaterTrapPreheatTemperature { get; }
        double WaterTrapTrappingTemperature { get; }
    }
}

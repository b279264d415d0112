/*
 * Declares the read-only C2 method parameters on top of IMethodModelBase and the RAS and E7650
 * setpoint interfaces. It adds C2, C2F, water trap, UltraLights and staged bake-out values,
 * together with a GCStartOption choice.
 */
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.Methods.Interfaces;

namespace BelraRa.Modules.Methods.Models.C2
{
    /// <summary>
    /// Through IMethodModelBase this also carries IDataRecorderModel, so an IC2MethodModel
    /// reference can be passed wherever either base is expected.
    /// </summary>
    internal interface IC2MethodModel
        : IRotaryAutoSamplerSetpoints, IE7650Setpoints, IMethodModelBase
    {
        /// <summary>
        /// This flag is declared here rather than in the shared base, and IC117MethodModel declares
        /// its own.
        /// </summary>
        bool IsTwoStageBakeOutEnabled { get; }
        double C2BakeOutTemperature { get; }
        double C2DesorbTemperature { get; }
        double C2FBakeOutTemperature { get; }
        double C2FBlockBakeOutTemperature { get; }
        double C2FBlockTemperature { get; }
        double C2FC2SeparationTemperature { get; }
        double C2FExtraPurgeDuration { get; }
        double C2FInjectionTemperature { get; }
        double C2FPreheatDuration { get; }
        double C2FPreheatTemperature { get; }
        double C2FRampPercentage { get; }
        double C2FTrappingTemperature { get; }
        double C2InjectDelaySeconds { get; }
        double C2InjectionDuration { get; }
        double C2PreheatDuration { get; }
        double C2PreheatTemperature { get; }
        double C2PurgeVolume { get; }
        double C2PurgingTemperature { get; }
        double C2SeparationDuration { get; }
        double C2TrapToUltraLightsModuleTransferDuration { get; }
        double CalStdPreflushDuration { get; }
        double CalStdTrappingFlowRate { get; }
        /// <summary>
        /// GCStartOption appears only in this interface among the method models shown, alongside
        /// the GCReadyWaitOption inherited from the base.
        /// </summary>
        GCStartOption GCStartOption { get; }
        bool IsWaterSplitValveDisabledForC2Desorb { get; }
        double StageThreeBakeOutDuration { get; }
        double Trap1LowBakeOutTemperature { get; }
        double Trap2LowBakeOutTemperature { get; }
        /// <summary>
        /// The UltraLights members use the plural prefix, unlike the UltraLight members of
        /// IC117MethodModel.
        /// </summary>
        double UltraLightsBakeOutDuration { get; }
        double UltraLightsInjectDelayDuration { get; }
        double UltraLightsInjectionDuration { get; }
        double UltraLightsInjectPreheatDuration { get; }
        double WaterTrapBakeOutTemperature { get; }
        double WaterTrapDesorbTemperature { get; }
        double WaterTrapPreheatHoldDuration { get; }
        double WaterTrapPreheatTemperature { get; }
        double WaterTrapToC2FTransferDuration { get; }
        double WaterTrapTrappingTemperature { get; }
        double WaterTrapWaterVentTemperature { get; }
        double WaterVentDuration { get; }
        double WaterTrapSeparationTemperature { get; }
    }
}

/*
 * Declares the read-only Cts method parameters on top of IMethodModelBase and the RAS and E7650
 * setpoint interfaces. It adds calibration standard, forward bake, pressure reduction and sweep
 * purge values.
 */
using BelraRa.Modules.Methods.Interfaces;

namespace BelraRa.Modules.Methods.Models.Cts
{
    internal interface ICtsMethodModel
        : IRotaryAutoSamplerSetpoints, IE7650Setpoints, IMethodModelBase
    {
        double AirPeakDelayDuration { get; }
        double CalStdPreflushDuration { get; }
        double CalStdTrappingFlowRate { get; }
        double M2ForwardBakeFlowRate { get; }
        double GCRunTimeDuration { get; }
        bool IsPressureReductionEnabled { get; }
        bool IsSmallVolumeC2AnalysisEnabled { get; }
        bool IsSweepPurgeInletFlushEnabled { get; }
        /// <summary>
        /// This flag is separate from the IsPulseVacuumBakeOutEnabled flag inherited from
        /// IMethodModelBase.
        /// </summary>
        bool IsSystemPulseEvacEnabled { get; }
        double PressureReductionSetpoint { get; }
        double SampleLoopFlushDuration { get; }
        double M1ForwardBakeDuration { get; }
        double M2ForwardBakeVolume { get; }
        double Trap2CoolPurgeTemperature { get; }
        double M1ForwardBakeStage2Duration { get; }
        double Trap1BakeOutStage2Temperature { get; }
    }
}

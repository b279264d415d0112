/*
 * Declares, for each of two samplers, a read-only flow rate, time to fill and last-updated time,
 * plus one sampler type. Each last-updated value is nullable, so a caller must handle null.
 */
using System;
using BelraRa.Infrastructure.Enums;

namespace BelraRa.Modules.RealTimeCalibration
{
    public interface IRealTimeCalibrationModel
    {
        double Sampler1FlowRate { get; }
        DateTime? Sampler1LastUpdated { get; }
        double Sampler1TimeToFill { get; }
        double Sampler2FlowRate { get; }
        DateTime? Sampler2LastUpdated { get; }
        double Sampler2TimeToFill { get; }
        SamplerTypes SamplerType { get; }
    }
}

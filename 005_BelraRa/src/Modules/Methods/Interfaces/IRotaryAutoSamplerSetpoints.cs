/*
 * Declares read-only sample, transfer line and valve temperatures for each of RAS1, RAS2 and RAS3,
 * nine values in all. IC117MethodModel, IC2MethodModel and ICtsMethodModel all inherit this
 * interface.
 */
using BelraRa.Infrastructure.Enums;

namespace BelraRa.Modules.Methods.Interfaces
{
    internal interface IRotaryAutoSamplerSetpoints
    {
        double RAS1SampleTemperature { get; }
        double RAS1TransferLineTemperature { get; }
        double RAS1ValveTemperature { get; }
        double RAS2SampleTemperature { get; }
        double RAS2TransferLineTemperature { get; }
        double RAS2ValveTemperature { get; }
        double RAS3SampleTemperature { get; }
        double RAS3TransferLineTemperature { get; }
        double RAS3ValveTemperature { get; }
    }
}

/*
 * Exposes four temperature zones, cryofocuser, rotary valve, sample and transfer line, each as an
 * ITemperatureZone of double.
 */
using Belrador.SL2.Interfaces;

namespace Belrador.Instruments.AutoSamplers.Rotary.Interfaces.E7032D
{
    public interface I7032DTemperatureZones
    {
        ITemperatureZone<double> Cryofocuser { get; }

        ITemperatureZone<double> RotaryValve { get; }

        ITemperatureZone<double> Sample { get; }

        ITemperatureZone<double> TransferLine { get; }
    }
}

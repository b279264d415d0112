using Belrador.SL2.Models.Base;

namespace Belrador.Instruments.AutoSamplers.Rotary.Interfaces.E7032D
{
    /// <summary>
    /// The encoder voltage of the 7032D stream select valve.
    /// </summary>
    public interface I7032DVoltageSensors
    {
        ICalibration<double> StreamSelect { get; }
    }
}

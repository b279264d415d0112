/*
 * Exposes the StreamSelect analog input as an ICalibration of double. It is fetched from the
 * Unicard by property name on every read rather than stored.
 */
using Belrador.Instruments.AutoSamplers.Rotary.Interfaces.E7032D;
using Belrador.SL2.Interfaces;
using Belrador.SL2.Models.Base;

namespace Belrador.Instruments.AutoSamplers.Rotary.Models.E7032D
{
    public class E7032DVoltageSensors : I7032DVoltageSensors
    {
        private readonly IUnicardComponents _Unicard;

        public E7032DVoltageSensors(IUnicardComponents unicard)
        {
            _Unicard = unicard;
        }

        public ICalibration<double> StreamSelect => _Unicard.GetAnalogIn(nameof(StreamSelect));
    }
}

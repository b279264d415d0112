using System.Collections.Generic;
using Belrador.Instruments.AutoSamplers.Rotary.Interfaces.E7032D;
using Belrador.SL2.Interfaces;

namespace Belrador.Instruments.AutoSamplers.Rotary.Models.E7032D
{
    /// <summary>
    /// The zones of a 7032D: those of every rotary autosampler and its cryofocuser.
    /// </summary>
    public class E7032DTemperatureZones : TemperatureZones, I7032DTemperatureZones
    {
        public E7032DTemperatureZones(IUnicardComponents unicard) : base(unicard) { }

        public ITemperatureZone<double> Cryofocuser => _Unicard.GetTemperatureZone(nameof(Cryofocuser));

        protected override IEnumerable<ITemperatureZone<double>> GetZones()
        {
            foreach (var zone in base.GetZones()) yield return zone;
            yield return Cryofocuser;
        }
    }
}

using System.Collections.Generic;
using Belrador.SL2.Interfaces;

namespace Belrador.Instruments.AutoSamplers.Rotary.Models
{
    /// <summary>
    /// The heated zones of a rotary autosampler, looked up by name on its board.
    /// </summary>
    public class TemperatureZones
    {
        protected readonly IUnicardComponents _Unicard;

        public TemperatureZones(IUnicardComponents unicard)
        {
            _Unicard = unicard;
        }

        public ITemperatureZone<double> RotaryValve => _Unicard.GetTemperatureZone(nameof(RotaryValve));

        public ITemperatureZone<double> TransferLine => _Unicard.GetTemperatureZone(nameof(TransferLine));

        public ITemperatureZone<double> Sample => _Unicard.GetTemperatureZone(nameof(Sample));

        /// <summary>
        /// Puts the edited gain and zero of every zone in use.
        /// </summary>
        public void ApplyAllZeroGainSetpoints()
        {
            foreach (var zone in GetZones())
            {
                zone.Gain.ApplySetpoint();
                zone.Zero.ApplySetpoint();
            }
        }

        /// <summary>
        /// Fills the edited gain and zero of every zone from the ones in use.
        /// </summary>
        public void LoadAllZeroGainSetpoints()
        {
            foreach (var zone in GetZones())
            {
                zone.Gain.LoadSetpoint();
                zone.Zero.LoadSetpoint();
            }
        }

        protected virtual IEnumerable<ITemperatureZone<double>> GetZones()
        {
            yield return RotaryValve;
            yield return TransferLine;
            yield return Sample;
        }
    }
}

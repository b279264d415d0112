using Belrador.Instruments.AutoSamplers.Rotary.Instruments.E7016D;
using Belrador.Instruments.AutoSamplers.Rotary.Maps;
using Belrador.Instruments.AutoSamplers.Rotary.Models;
using Prism.Events;

namespace Belrador.Instruments.AutoSamplers.Rotary.Instruments.E7032
{
    /// <summary>
    /// A 7032: two sixteen-port towers, reached through the 7200's stream select valve, which
    /// turn together, and a two-position (load/inject) valve.
    /// </summary>
    public class Instrument7032 : Instrument7016D
    {
        public Instrument7032(IEventAggregator eventAggregator, TowerMap map, byte boardNumber, byte comport, byte imsComport, string logPath)
            : base(eventAggregator, map, boardNumber, comport, imsComport, logPath)
        {
            Valves = new TowerValves(this);
        }

        public TowerValves Valves { get; }

        public void SetLoadPosition()
        {
            Valves.TwoPositionValve = false;
        }

        public void SetInjectPosition()
        {
            Valves.TwoPositionValve = true;
        }
    }
}

using Belrador.Instruments.AutoSamplers.Rotary.Instruments.Base;
using Belrador.Instruments.AutoSamplers.Rotary.Maps;
using Prism.Events;

namespace Belrador.Instruments.AutoSamplers.Rotary.Instruments.E7016D
{
    /// <summary>
    /// A sixteen-port tower (7016D, 7016CA-2), its board on one port and its rotary valve's drive
    /// on another. One port is 4300 drive steps from the next.
    /// </summary>
    public class Instrument7016D : RotaryInstrumentBase
    {
        public const int POSITIONS = 16;
        public const int STEPS_PER_POSITION = 4300;

        public Instrument7016D(IEventAggregator eventAggregator, TowerMap map, byte boardNumber, byte comport, byte imsComport, string logPath)
            : base(eventAggregator, map, boardNumber, comport, imsComport, logPath) { }

        public byte IMSComport => Drive.Comport;

        public override int PositionCount => POSITIONS;

        public override int StepsPerPosition => STEPS_PER_POSITION;
    }
}

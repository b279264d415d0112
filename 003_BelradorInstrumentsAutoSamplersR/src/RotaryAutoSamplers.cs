using System.Collections.Generic;
using Belrador.Common.Directories;
using Belrador.Instruments.AutoSamplers.Rotary.Configuration;
using Belrador.Instruments.AutoSamplers.Rotary.Enums;
using Belrador.Instruments.AutoSamplers.Rotary.Instruments.Base;
using Belrador.Instruments.AutoSamplers.Rotary.Instruments.E7016D;
using Belrador.Instruments.AutoSamplers.Rotary.Instruments.E7032;
using Belrador.Instruments.AutoSamplers.Rotary.Instruments.E7032D;
using Belrador.Instruments.AutoSamplers.Rotary.Maps;
using Belrador.SL2.Controllers;
using Prism.Events;

namespace Belrador.Instruments.AutoSamplers.Rotary
{
    /// <summary>
    /// The rotary autosamplers of inlets one to three, each on its board (7, 8 and 9 unless the
    /// configuration gives another address) and its drive. Every inlet has an instrument, so its
    /// zones can always be set; only inlets with an autosampler assigned are communicated with.
    /// A 7032 or 7032D can only stand on inlet one.
    /// </summary>
    public sealed class RotaryAutoSamplers : MultiUnicardController
    {
        private const byte FIRST_BOARD = 7;

        private readonly List<RotaryInstrumentBase> _AssignedInlets = new List<RotaryInstrumentBase>();

        public RotaryAutoSamplers(IEventAggregator eventAggregator, InletConfiguration configuration, IPaths paths, bool disableDataEventBroadcasts)
            : base(eventAggregator)
        {
            Inlet1 = CreateInlet(eventAggregator, configuration.InletOne, TowerSelect.One, paths);
            Inlet2 = CreateInlet(eventAggregator, configuration.InletTwo, TowerSelect.Two, paths);
            Inlet3 = CreateInlet(eventAggregator, configuration.InletThree, TowerSelect.Three, paths);
            Instrument7032D = Inlet1 as Instrument7032D
                ?? new Instrument7032D(eventAggregator, new E7032DMap(paths.Calibration, paths.Configuration), FIRST_BOARD, 0, 0, paths.Logs);

            if (disableDataEventBroadcasts) DisableDataEventBroadcasts();
        }

        public RotaryInstrumentBase Inlet1 { get; }
        public RotaryInstrumentBase Inlet2 { get; }
        public RotaryInstrumentBase Inlet3 { get; }

        public bool Has7032 => Inlet1 is Instrument7032;
        public bool Has7032D => Inlet1 is Instrument7032D;

        /// <summary>
        /// Inlet one's 7032; null when inlet one holds none.
        /// </summary>
        public Instrument7032 Instrument7032 => Inlet1 as Instrument7032;

        /// <summary>
        /// Inlet one's 7032D. When inlet one holds none, a 7032D on inlet one's board that is not
        /// communicated with, like the instruments of inlets with no autosampler, so that its
        /// diagnostics can be built.
        /// </summary>
        public Instrument7032D Instrument7032D { get; }

        /// <summary>
        /// The inlet's autosampler by its number, 1 to 3; any other number has none.
        /// </summary>
        public RotaryInstrumentBase this[int inlet] => this[(TowerSelect)inlet];

        public RotaryInstrumentBase this[TowerSelect tower]
        {
            get
            {
                switch (tower)
                {
                    case TowerSelect.One: return Inlet1;
                    case TowerSelect.Two: return Inlet2;
                    case TowerSelect.Three: return Inlet3;
                    default: return null;
                }
            }
        }

        /// <summary>
        /// Publishes every component's value, and where each assigned inlet's valve stands.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            foreach (var inlet in new[] { Inlet1, Inlet2, Inlet3 })
                if (_AssignedInlets.Contains(inlet)) inlet.PublishPosition();
        }

        private RotaryInstrumentBase CreateInlet(IEventAggregator eventAggregator, ConfigurationItem item, TowerSelect tower, IPaths paths)
        {
            var inletType = item?.InletType ?? RotaryInletTypes.NotAssigned;
            var address = item == null || item.Address == 0 ? (byte)(FIRST_BOARD + (int)tower - 1) : item.Address;
            var comport = item?.Comport ?? 0;
            var imsComport = item?.IMSComport ?? 0;

            RotaryInstrumentBase instrument;
            if (tower == TowerSelect.One && inletType.Is7032D())
                instrument = new Instrument7032D(eventAggregator, new E7032DMap(paths.Calibration, paths.Configuration), address, comport, imsComport, paths.Logs);
            else if (tower == TowerSelect.One && inletType.Is7032())
                instrument = new Instrument7032(eventAggregator, new TowerMap(paths.Calibration, paths.Configuration), address, comport, imsComport, paths.Logs);
            else
                instrument = new Instrument7016D(eventAggregator, new TowerMap(paths.Calibration, paths.Configuration), address, comport, imsComport, paths.Logs);

            if (inletType != RotaryInletTypes.NotAssigned)
            {
                AddUnicard(instrument);
                _AssignedInlets.Add(instrument);
            }
            return instrument;
        }
    }
}

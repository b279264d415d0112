/*
 * Builds the 7650 autosampler controller. The base class receives the X and Y ports, two unicards
 * are added for ports 16 and 17, and the instance itself is handed as IUnicardComponents to the
 * valve, temperature, GC and mixing-oven wrappers. The constructor forces all heaters, valves and
 * the mixing oven off before communication can begin, and it starts only when an event aggregator
 * is given. Each communication cycle runs the base exchange and then a heater safety check.
 */
using Belrador.Instruments.AutoSamplers.E7650.ViewModels;
using Prism.Events;
using System;

namespace BelraRa.Models.Instruments.E7650
{
    internal sealed class InstrumentE7650 : Belrador.Instruments.AutoSamplers.E7650.Controllers.E7650Controller, IDisposable
    {
        #region Constructors

        internal InstrumentE7650(IEventAggregator eventAggregator, byte com16, byte com17, byte comX, byte comY,
            Modules.Configuration.ViewModels.ConfigurationSub configuration, FixedPositionsViewModel fixedPositionsViewModel)
            : base(eventAggregator, comX, comY, configuration, fixedPositionsViewModel)
        {
            AddUnicard(new Unicard16(eventAggregator, com16));
            AddUnicard(new Unicard17(eventAggregator, com17));

            Valves = new Valves(this);
            TemperatureZones = new TemperatureZones(this);
            GCReady = new GCReady(this);

            MixingOven = new MixingOvenController(new MixingOven(this));

            // These calls run after every wrapper exists and before Start, so the hardware begins
            // in a known off state.
            TemperatureZones.TurnOffAllZones();
            Valves.TurnOffAllValves();
            MixingOven.Stop();

            DisableDataEventBroadcasts();

            // Instrument passes null here when inlet one is not a 7650, so that instance is built
            // but never started.
            if (eventAggregator != null)
                Start();
        }

        #endregion

        #region Methods

        #region Published Methods

        internal MixingOvenController MixingOven { get; private set; }
        internal GCReady GCReady { get; private set; }
        internal TemperatureZones TemperatureZones { get; private set; }
        internal Valves Valves { get; private set; }

        public override void Refresh()
        {
            base.Refresh();
            Valves.Refresh();
            TemperatureZones.Refresh();
        }

        #endregion

        #region Overridden Methods

        protected override void Communicate()
        {
            base.Communicate();
            TemperatureZones.Safety();
        }

        #endregion

        #endregion

        private bool _Disposed = false;

        protected override void Dispose(bool disposing)
        {
            if (!_Disposed)
            {
                if (disposing)
                {

                }

                _Disposed = true;
            }
            base.Dispose(disposing);
        }
    }
}

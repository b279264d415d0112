/*
 * Abstract timer-driven base for the instrument core. It holds the Instrument and event aggregator
 * and forwards the instrument's sensors, valves, safety trips and communication to subclasses. The
 * first constructor builds a status publisher named Core/Default and rejects a null instrument.
 * The second copies the instrument and aggregator from an existing core and uses a caller-supplied
 * publisher. Both reset the 7200 rotary valve controller on construction. SendLinkActive also
 * keeps the 7650 mixing oven agitating while it mixes.
 */
using Belrador.Common.Modules.ApplicationStatus.Publishers;
using Belrador.Common.Modules.Process;
using Belrador.Common.Modules.Timers;
using Belrador.MVVM.Models;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Events;
using BelraRa.Infrastructure.Models;
using BelraRa.Modules.Sequence.Models;
using BelraRa.Models.Instruments;
using Prism.Events;
using System;
using Belrador.SL2.Interfaces;

namespace BelraRa.Models.Core.Base
{
    internal abstract class CoreBase : TimerBase
    {
        #region Constructors
        internal CoreBase(IEventAggregator eventAggregator, Instruments.Instrument instrument)
            : base(new ProcessStatusPublisher(eventAggregator, "Core", "Default"), 500)
        {
            // A null instrument throws at once, since every property and the valve reset below
            // dereference it.
            Instrument = instrument ?? throw new ArgumentNullException($"Class: {nameof(CoreBase)}, Parameter: {nameof(instrument)}");
            EventAggregator = eventAggregator;
            Instrument.Instrument7200.RotaryValveController.Reset();
        }

        internal CoreBase(CoreBase core, IProcessStatusPublisher processStatusPublisher)
            : base(processStatusPublisher, 500)
        {
            Instrument = core.Instrument;
            EventAggregator = core.EventAggregator;
            Instrument.Instrument7200.RotaryValveController.Reset();
        }

        #endregion
        #region Protected Properties
        protected Instrument Instrument { get; }

        protected IEventAggregator EventAggregator { get; }
        #endregion
        #region Public Properties

        /// <summary>
        /// Reads straight through to the instrument, so the value reflects the trip state at the
        /// moment of the call.
        /// </summary>
        public bool IsAnySafetyTripped => Instrument.SafetyTrips.IsAnySafetyTripped;

        public ISafetyTrips SafetyTrips => Instrument.SafetyTrips;
        #endregion
        #region Internal Properties

        protected internal Communication Communication => Instrument.Communication;

        protected GCReady GCReady => Instrument.GCReady;
        protected LEDs LEDs => Instrument.LEDs;
        protected PressureSensors PressureSensors => Instrument.PressureSensors;
        protected Valves Valves => Instrument.Valves;

        protected Fans Fans => Instrument.Fans;
        protected VoltageSensors VoltageSensors => Instrument.VoltageSensors;

        #endregion
        #region Internal Methods
        protected internal void SaveCalibrationData()
        {
            Instrument.SaveCalibrationData();
        }
        #endregion

        #region Protected Methods
        protected void MoveValve(RotaryValveTypes valve, int steps)
        {            
            Instrument.Instrument7200.RotaryValveController.MoveValve(valve, steps);
        }

        /// <summary>
        /// Virtual so a subclass can extend the keep-alive. Core calls it on each timer tick while
        /// nothing it watches is busy.
        /// </summary>
        protected virtual void SendLinkActive()
        {
            base.SetElapsed(this.Elapsed);
            Instrument.SendLinkActive();

            // Agitate is called on every keep-alive while the 7650 communicates and its oven
            // reports mixing. Agitation therefore repeats at the timer rate rather than happening
            // once.
            if (Instrument.Instrument7650.IsCommunicating)
            {
                if (Instrument.Instrument7650.MixingOven.IsMixing)
                    Instrument.Instrument7650.MixingOven.Agitate();
            }
        }
        #endregion
    }
}

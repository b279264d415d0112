using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Belrador.Instruments.AutoSamplers.Rotary.Constants;
using Belrador.Instruments.AutoSamplers.Rotary.Controllers;
using Belrador.Instruments.AutoSamplers.Rotary.Enums;
using Belrador.Instruments.AutoSamplers.Rotary.Events;
using Belrador.Instruments.AutoSamplers.Rotary.Maps;
using Belrador.Instruments.AutoSamplers.Rotary.Models;
using Belrador.SL2.Controllers;
using Belrador.SL2.Interfaces;
using Belrador.SL2.Models;
using Belrador.SLX.Events;
using Prism.Events;

namespace Belrador.Instruments.AutoSamplers.Rotary.Instruments.Base
{
    /// <summary>
    /// A rotary autosampler: a Unicard board with its heated zones and valves, and an IMS drive
    /// that turns its rotary valve from port to port. Port n stands (n - 1) ports' worth of steps
    /// from the drive's home, so the port is read back from the drive's step counter.
    /// </summary>
    public abstract class RotaryInstrumentBase : UnicardController<RotaryMapBase>, IDisposable
    {
        #region Fields

        /// <summary>
        /// How long a move may take before the port it reached is taken as final.
        /// </summary>
        private static readonly TimeSpan MoveTimeout = TimeSpan.FromSeconds(10);
        private static readonly TimeSpan PollInterval = TimeSpan.FromMilliseconds(100);

        private readonly HashSet<object> _Zones;
        private readonly SubscriptionToken _ZoneToken;
        private bool _Disposed;

        #endregion Fields

        #region Constructors

        /// <param name="logPath">The folder of the zones' safety log.</param>
        protected RotaryInstrumentBase(IEventAggregator eventAggregator, RotaryMapBase map, byte boardNumber, byte comport, byte imsComport, string logPath)
            : base(eventAggregator, map, boardNumber, comport)
        {
            Drive = new RotaryDrive(imsComport);
            TemperatureZones = new TemperatureZones(this);

            // The rotary valve, transfer line and sample zones share the tower's shutoff band.
            ConfigureTemperatureZone(nameof(TowerMap.RotaryValve)).SetSafetyConfig(GetSafetyConfig(
                HeaterConstantsTower.ROTARYVALVE_SHUTOFF_TEMPERATURE_LOW, HeaterConstantsTower.ROTARYVALVE_SHUTOFF_TEMPERATURE_HIGH, logPath));
            ConfigureTemperatureZone(nameof(TowerMap.TransferLine)).SetSafetyConfig(GetSafetyConfig(
                HeaterConstantsTower.TRANSFERLINE_SHUTOFF_TEMPERATURE_LOW, HeaterConstantsTower.TRANSFERLINE_SHUTOFF_TEMPERATURE_HIGH, logPath));
            ConfigureTemperatureZone(nameof(TowerMap.Sample)).SetSafetyConfig(GetSafetyConfig(
                HeaterConstantsTower.SAMPLE_SHUTOFF_TEMPERATURE_LOW, HeaterConstantsTower.SAMPLE_SHUTOFF_TEMPERATURE_HIGH, logPath));

            _Zones = new HashSet<object>(GetTemperatureZones().Cast<object>());
            _ZoneToken = EventAggregator?.GetEvent<TemperatureZoneEvent>()
                .Subscribe(OnTemperatureZone, ThreadOption.PublisherThread, false, args => _Zones.Contains(args.Sender));
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// The number of ports the rotary valve has.
        /// </summary>
        public abstract int PositionCount { get; }

        /// <summary>
        /// Drive steps from one port to the next.
        /// </summary>
        public abstract int StepsPerPosition { get; }

        /// <summary>
        /// The port the rotary valve stands at, 1 to PositionCount; 0 until the drive reports.
        /// </summary>
        public int Position => GetPortFromSteps(Drive.ReadSteps());

        public TemperatureZones TemperatureZones { get; }

        /// <summary>
        /// The encoder voltage of the rotary valve.
        /// </summary>
        public double Voltage => GetAnalogIn(PositionVoltageName).Value;

        protected RotaryDrive Drive { get; }

        protected virtual string PositionVoltageName => nameof(TowerMap.PositionVoltage);

        #endregion Properties

        #region Methods

        /// <summary>
        /// Turns the rotary valve to the tower port and returns whether it got there. Undefined
        /// is no port and leaves the valve where it is.
        /// </summary>
        public virtual bool GotoPosition(E7016Positions position)
        {
            if (position == E7016Positions.Undefined) return false;
            return MoveToPort((int)position);
        }

        /// <summary>
        /// Turns the rotary valve by a number of steps.
        /// </summary>
        public void GoSteps7016(int steps)
        {
            Drive.MoveRelative(steps);
        }

        /// <summary>
        /// Sends the drive to the port and waits until the drive reports it there, or the move
        /// has timed out.
        /// </summary>
        protected bool MoveToPort(int port)
        {
            if (port < 1 || port > PositionCount)
                throw new ArgumentOutOfRangeException(nameof(port), port, $"The rotary valve has ports 1 to {PositionCount}.");

            Drive.MoveAbsolute((long)(port - 1) * StepsPerPosition);

            var started = DateTime.Now;
            var reached = Position;
            while (reached != port && DateTime.Now - started <= MoveTimeout)
            {
                Thread.Sleep(PollInterval);
                reached = Position;
            }

            PublishPosition(reached);
            return reached == port;
        }

        /// <summary>
        /// Tells the subscribers of this board where the rotary valve stands.
        /// </summary>
        public void PublishPosition()
        {
            PublishPosition(Position);
        }

        private void PublishPosition(int position)
        {
            EventAggregator?.GetEvent<RotaryPositionChangedEvent>().Publish(
                new RotaryPositionChangedEventArgs(position, BoardNumber, nameof(Position), this));
        }

        /// <summary>
        /// A zone that stays outside its band for a minute trips, and is logged.
        /// </summary>
        private static SafetyConfig GetSafetyConfig(double minimum, double maximum, string logPath)
        {
            return new SafetyConfig(true, minimum, maximum, TimeSpan.FromMinutes(1), 2, 5, 3.75, false, true, logPath, 30);
        }

        /// <summary>
        /// Passes the temperatures of this board's zones on under its board number.
        /// </summary>
        private void OnTemperatureZone(TemperatureZoneEventArgs args)
        {
            EventAggregator.GetEvent<RotaryTemperatureZoneChangedEvent>().Publish(
                new RotaryTemperatureZoneChangedEventArgs(args.Value, BoardNumber, args.PropertyName, this));
        }

        private int GetPortFromSteps(long? steps)
        {
            if (steps == null) return 0;

            var ports = (long)Math.Round((double)steps.Value / StepsPerPosition);
            return (int)(((ports % PositionCount) + PositionCount) % PositionCount) + 1;
        }

        #endregion Methods

        #region IDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Leaves the board with its heaters and outputs off.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_Disposed) return;
            if (disposing)
            {
                if (_ZoneToken != null) EventAggregator?.GetEvent<TemperatureZoneEvent>().Unsubscribe(_ZoneToken);
                ShutDown();
            }
            _Disposed = true;
        }

        #endregion IDisposable
    }
}

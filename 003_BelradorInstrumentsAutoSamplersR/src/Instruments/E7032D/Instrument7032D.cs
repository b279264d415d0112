using Belrador.IMS.Valves.Exceptions;
using Belrador.Instruments.AutoSamplers.Rotary.Enums;
using Belrador.Instruments.AutoSamplers.Rotary.Instruments.Base;
using Belrador.Instruments.AutoSamplers.Rotary.Interfaces.E7032D;
using Belrador.Instruments.AutoSamplers.Rotary.Maps;
using Belrador.Instruments.AutoSamplers.Rotary.Models.E7032D;
using Prism.Events;

namespace Belrador.Instruments.AutoSamplers.Rotary.Instruments.E7032D
{
    /// <summary>
    /// A 7032D: thirty-two sample ports on its own stream select valve, turned by the drive on
    /// its hub's IMS port, with its valves and a cryofocuser on its board. The sequence's
    /// positions 1 to 16 of inlet one are its ports 1 to 16.
    /// </summary>
    public class Instrument7032D : RotaryInstrumentBase
    {
        public const int POSITIONS = 32;
        public const int STEPS_PER_POSITION = 10000;

        /// <summary>
        /// Moves tried since the counters were reset before a move that does not reach its port
        /// is an error.
        /// </summary>
        public const int MAX_ATTEMPTS = 3;

        private int _Attempts;

        public Instrument7032D(IEventAggregator eventAggregator, E7032DMap map, byte boardNumber, byte comport, byte imsStreamComport, string logPath)
            : base(eventAggregator, map, boardNumber, comport, imsStreamComport, logPath)
        {
            Valves = new E7032DValves(this);
            TemperatureZones = new E7032DTemperatureZones(this);
            VoltageSensors = new E7032DVoltageSensors(this);
        }

        public byte IMSStreamComport => Drive.Comport;

        public override int PositionCount => POSITIONS;

        public override int StepsPerPosition => STEPS_PER_POSITION;

        public string StreamSelectStatusMessage { get; private set; } = string.Empty;

        public new E7032DTemperatureZones TemperatureZones { get; }

        public E7032DValves Valves { get; }

        public I7032DVoltageSensors VoltageSensors { get; }

        protected override string PositionVoltageName => nameof(E7032DMap.StreamSelect);

        /// <summary>
        /// A sequence position of inlet one is the stream select port of the same number.
        /// </summary>
        public override bool GotoPosition(E7016Positions position)
        {
            if (position == E7016Positions.Undefined) return false;

            ResetRotaryValveCounters();
            return SetStreamPositionAndGetSuccess(E7032PositionsConverter.GetE7032Position(position, TowerSelect.One), true);
        }

        /// <summary>
        /// Sends the stream select valve to the port and tells whether it stands there. With
        /// <paramref name="isWaitingForPosition"/> the move is waited for; without, only sent. Each
        /// call that has to move counts as an attempt; once MAX_ATTEMPTS have been made since
        /// <see cref="ResetRotaryValveCounters"/>, a port not reached is an error.
        /// </summary>
        public bool SetStreamPositionAndGetSuccess(E7032Positions position, bool isWaitingForPosition)
        {
            if (position == E7032Positions.Undefined) return false;
            if (Position == (int)position)
            {
                StreamSelectStatusMessage = $"Stream select at {position}";
                return true;
            }

            if (_Attempts >= MAX_ATTEMPTS)
                throw new RotaryValveException($"Stream select valve did not reach {position} in {_Attempts} attempts.");

            _Attempts++;
            StreamSelectStatusMessage = $"Moving stream select to {position}, attempt {_Attempts} of {MAX_ATTEMPTS}";

            if (isWaitingForPosition) return MoveToPort((int)position);

            Drive.MoveAbsolute((long)((int)position - 1) * StepsPerPosition);
            return false;
        }

        /// <summary>
        /// Turns the stream select valve once all the way round, back to the port it stood at.
        /// </summary>
        public void MoveStreamSelectFullRotation()
        {
            GoSteps7016(PositionCount * StepsPerPosition);
        }

        public void ResetRotaryValveCounters()
        {
            _Attempts = 0;
        }
    }
}

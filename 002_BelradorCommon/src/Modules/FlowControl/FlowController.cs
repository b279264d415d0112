using System;
using System.Collections.Generic;
using System.Linq;
using Belrador.Common.Modules.FlowControl.Events;
using Prism.Events;

namespace Belrador.Common.Modules.FlowControl
{
    /// <summary>
    /// Measures a flow into the evacuated reservoir from its pressure rise and steers the
    /// proportional valve toward the flow rate setpoint. The volume (mL at atmospheric pressure) is
    /// the reservoir volume times the rise in psi over one atmosphere; the flow rate (mL/min) is taken
    /// over the last few seconds of samples. Volumes of earlier flows (pulses) since the last Clear
    /// add up in ExtendedVolume.
    /// </summary>
    public class FlowController
    {
        #region Constants
        private const double ATMOSPHERE_PSIA = 14.696;
        private const int MAXIMUM_DAC_STEP = 5;
        #endregion

        #region Fields
        private readonly IEventAggregator _EventAggregator;
        private readonly double _ReservoirVolume;
        private readonly List<KeyValuePair<DateTime, double>> _Samples = new List<KeyValuePair<DateTime, double>>();
        private double _VolumeOffset;
        private double _FlowRateSeconds = 10;
        private bool _IsStaticDAC;
        #endregion

        #region Constructors
        /// <param name="eventAggregator">Where the readings are published; may be null.</param>
        /// <param name="reservoirVolume">The reservoir volume in mL.</param>
        public FlowController(IEventAggregator eventAggregator, double reservoirVolume)
        {
            _EventAggregator = eventAggregator;
            _ReservoirVolume = reservoirVolume;
        }
        #endregion

        #region Properties
        public bool IsFlowing { get; private set; }

        /// <summary>
        /// The volume of this flow, mL, starting from the volume offset it was started with.
        /// </summary>
        public double Volume { get; private set; }

        /// <summary>
        /// The volume of the earlier flows since the last Clear, mL.
        /// </summary>
        public double ExtendedVolume { get; private set; }

        /// <summary>
        /// The earlier flows and the running one.
        /// </summary>
        public double TotalVolume => IsFlowing ? ExtendedVolume + Volume : ExtendedVolume;

        public double VolumeSetpoint { get; private set; }

        /// <summary>
        /// mL/min over the last samples.
        /// </summary>
        public double FlowRate { get; private set; }

        public double FlowRateSetpoint { get; private set; }

        public byte StartingDAC { get; private set; }

        /// <summary>
        /// The last DAC handed to the proportional valve.
        /// </summary>
        public byte FinalDAC { get; private set; }

        public double InitialReservoirPressure { get; private set; }

        public double FinalReservoirPressure { get; private set; }

        public double InitialSystemPressure { get; private set; }

        public double FinalSystemPressure { get; private set; }

        /// <summary>
        /// For instance "12.5/50.0 mL".
        /// </summary>
        public string VolumeStatus => $"{Volume:0.0}/{VolumeSetpoint:0.0} mL";
        #endregion

        #region Methods
        /// <summary>
        /// Takes the setpoints and starting values of a flow without starting it, so the volume
        /// reads the offset.
        /// </summary>
        public void SetData(double flowRateSetpoint, double volumeSetpoint, byte startingDAC, double volumeOffset, double reservoirPressure, double systemPressure)
        {
            FlowRateSetpoint = flowRateSetpoint;
            VolumeSetpoint = volumeSetpoint;
            StartingDAC = startingDAC;
            FinalDAC = startingDAC;
            _VolumeOffset = volumeOffset;
            Volume = volumeOffset;
            FlowRate = 0;
            InitialReservoirPressure = reservoirPressure;
            FinalReservoirPressure = reservoirPressure;
            InitialSystemPressure = systemPressure;
            FinalSystemPressure = systemPressure;
            _Samples.Clear();
            _Samples.Add(new KeyValuePair<DateTime, double>(DateTime.Now, reservoirPressure));
            PublishFlow();
        }

        /// <summary>
        /// Starts a flow steered to the flow rate setpoint; the rate is taken over the last
        /// flowRateSeconds of samples.
        /// </summary>
        public void StartFlowing(double flowRateSetpoint, double volumeSetpoint, byte startingDAC, double volumeOffset, double reservoirPressure, double systemPressure, double flowRateSeconds = 10)
        {
            _FlowRateSeconds = flowRateSeconds;
            _IsStaticDAC = false;
            IsFlowing = true;
            SetData(flowRateSetpoint, volumeSetpoint, startingDAC, volumeOffset, reservoirPressure, systemPressure);
        }

        /// <summary>
        /// Starts a flow that keeps the valve at the given DAC.
        /// </summary>
        public void StartFlowingStaticDAC(byte dac, double reservoirPressure)
        {
            _IsStaticDAC = true;
            IsFlowing = true;
            SetData(0, 0, dac, 0, reservoirPressure, FinalSystemPressure);
        }

        /// <summary>
        /// Restarts the measurement from the last reading, keeping the volume so far; the rate is
        /// then taken over flowRateSeconds (or the seconds given before).
        /// </summary>
        public void ResetFlow(double flowRateSeconds = 0)
        {
            if (flowRateSeconds > 0)
                _FlowRateSeconds = flowRateSeconds;

            _VolumeOffset = Volume;
            InitialReservoirPressure = FinalReservoirPressure;
            FlowRate = 0;
            _Samples.Clear();
            _Samples.Add(new KeyValuePair<DateTime, double>(DateTime.Now, FinalReservoirPressure));
            PublishFlow();
        }

        /// <summary>
        /// A reservoir pressure reading (psia) while flowing: updates the volume and the rate.
        /// </summary>
        public void TakeReservoirPressureSamples(double reservoirPressure)
        {
            if (!IsFlowing)
                return;

            DateTime now = DateTime.Now;
            FinalReservoirPressure = reservoirPressure;
            _Samples.Add(new KeyValuePair<DateTime, double>(now, reservoirPressure));
            // The oldest sample kept is the last one at least the rate window old.
            while (_Samples.Count > 2 && (now - _Samples[1].Key).TotalSeconds >= _FlowRateSeconds)
                _Samples.RemoveAt(0);

            Volume = _VolumeOffset + ToVolume(reservoirPressure - InitialReservoirPressure);

            KeyValuePair<DateTime, double> first = _Samples.First();
            double minutes = (now - first.Key).TotalMinutes;
            FlowRate = minutes > 0 ? ToVolume(reservoirPressure - first.Value) / minutes : 0;

            PublishFlow();
        }

        /// <summary>
        /// The next DAC for the proportional valve: raised while the flow is below its setpoint
        /// and lowered while above, by at most a few counts per call and in proportion to the
        /// relative difference. A static DAC flow keeps its DAC.
        /// </summary>
        public byte GetProportionalValveDAC()
        {
            if (_IsStaticDAC || FlowRateSetpoint <= 0)
                return FinalDAC;

            double relativeError = (FlowRateSetpoint - FlowRate) / FlowRateSetpoint;
            int step = (int)Math.Round(relativeError * MAXIMUM_DAC_STEP * 2);
            step = Math.Max(-MAXIMUM_DAC_STEP, Math.Min(MAXIMUM_DAC_STEP, step));
            FinalDAC = (byte)Math.Max(byte.MinValue, Math.Min(byte.MaxValue, FinalDAC + step));

            PublishFlow();
            return FinalDAC;
        }

        /// <summary>
        /// Ends the flow; its volume joins ExtendedVolume and its rate stays until Clear.
        /// </summary>
        public void StopFlowing()
        {
            if (IsFlowing)
                ExtendedVolume += Volume;

            IsFlowing = false;
            PublishFlow();
        }

        public void SetFinalSystemPressure(double value)
        {
            FinalSystemPressure = value;
        }

        /// <summary>
        /// Forgets every flow, and tells the displays to clear.
        /// </summary>
        public void Clear()
        {
            IsFlowing = false;
            _IsStaticDAC = false;
            _VolumeOffset = 0;
            _Samples.Clear();
            Volume = 0;
            ExtendedVolume = 0;
            VolumeSetpoint = 0;
            FlowRate = 0;
            FlowRateSetpoint = 0;
            StartingDAC = 0;
            FinalDAC = 0;
            InitialReservoirPressure = 0;
            FinalReservoirPressure = 0;
            InitialSystemPressure = 0;
            FinalSystemPressure = 0;

            PublishFlow();
            _EventAggregator?.GetEvent<ClearFlowRateDisplayEvent>().Publish(new ClearFlowRateDisplayEventArgs());
        }

        private double ToVolume(double pressureRise)
        {
            return _ReservoirVolume * pressureRise / ATMOSPHERE_PSIA;
        }

        private void PublishFlow()
        {
            _EventAggregator?.GetEvent<FlowChangedEvent>().Publish(
                new FlowChangedEventArgs(IsFlowing, FlowRate, FlowRateSetpoint, Volume, VolumeSetpoint, FinalDAC));
        }
        #endregion
    }
}

using Belrador.Common.Modules.FlowControl.ViewModel;
using System;
using System.Linq;
using Prism.Events;
using Belrador.Common.Modules.FlowControl.Interfaces;
using Belrador.Common.Modules.FlowControl.Events;
using System.ComponentModel;
using Belrador.MVVM.ViewModels.Base;

namespace BelraRa.Modules.FlowRate.ViewModels
{
    /// <summary>
    /// Class that represents the view model for the flow rate display window
    /// </summary>
    public sealed class FlowRateDisplayViewModel : SubViewModelBase<ClearFlowRateDisplayEvent, ClearFlowRateDisplayEventArgs>, IFlowRateViewModel
    {
        #region Constants
        /// <summary>
        /// Readings are averaged in non-overlapping blocks of four; the count is compared against
        /// this value as a double.
        /// </summary>
        private const double NUM_READINGS_BEFORE_AVERAGING = 4;
        /// <summary>
        /// An average within 3 of the setpoint shows the setpoint. Otherwise it is pulled 3 toward
        /// it: with setpoint 100, 102 shows 100, 110 shows 107 and 90 shows 93.
        /// </summary>
        private const int PLUS_OR_MINUS_VARIANCE = 3;
        #endregion

        #region Fields
        private int _FlowRate;
        private double _FlowRateAggregate;
        private int _FlowRateCount;
        private readonly FlowRateViewModel _FlowRateViewModel;
        private readonly bool _IsReady;
        private double _Volume;
        private double _MaxVolume;
        private bool _Disposed;
        #endregion

        #region Public Interface
        /// <summary>
        /// Initializes a new instance of the <see cref="FlowRateDisplayViewModel"></see>
        /// </summary>
        public FlowRateDisplayViewModel():base((IEventAggregator)null, true)
        {
            // Nothing is subscribed here, so FlowRate and Volume on this instance keep their
            // initial values.
            _FlowRateViewModel = new FlowRateViewModel();
            _IsReady = true;
            _Volume = 0;
            _MaxVolume = 0;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FlowRateDisplayViewModel"/>
        /// </summary>
        /// <param name="eventAggregator">Event aggregator to subscribe to events</param>
        internal FlowRateDisplayViewModel(IEventAggregator eventAggregator) :
            base(eventAggregator, true)
        {
            _FlowRateViewModel = new FlowRateViewModel(eventAggregator);
            SubscribeToEvents();
            _IsReady = true;
            _Volume = 0;
            _MaxVolume = 0;
        }

        /// <summary>
        /// Gets the DAC by percentage
        /// </summary>
        public byte DAC => _FlowRateViewModel.DAC;

        /// <summary>
        /// Gets the current DAC percentage
        /// </summary>
        public int DACPercentage => _FlowRateViewModel.DACPercentage;

        /// <summary>
        /// Gets the flow rate
        /// </summary>
        public int FlowRate
        {
            get { return _FlowRate; }
            private set { SetProperty(ref _FlowRate, value); }
        }

        /// <summary>
        /// Gets the flow rate setpoint that is specified in the configuration
        /// </summary>
        public double FlowRateSetpoint => _FlowRateViewModel.FlowRateSetpoint;

        /// <summary>
        /// Gets the displayed flow rate as a double
        /// </summary>
        double IFlowRateViewModel.FlowRate => Convert.ToDouble(FlowRate);

        /// <summary>
        /// Gets whether or not the instrument is flowing
        /// </summary>
        public bool IsFlowing => _FlowRateViewModel.IsFlowing;

        /// <summary>
        /// Gets the volume in liters
        /// </summary>
        public double Volume
        {
            get { return _Volume; }
            set { SetProperty(ref _Volume, value); }
        }

        /// <summary>
        /// Gets the volume from the setpoint
        /// </summary>
        public double VolumeSetpoint => _FlowRateViewModel.VolumeSetpoint;
        #endregion

        #region Private Methods
        /// <summary>
        /// Subscribes to the events of interest
        /// </summary>
        private void SubscribeToEvents()
        {
            _FlowRateViewModel.PropertyChanged += _FlowRateViewModel_PropertyChanged;
        }

        /// <summary>
        /// Unsubscribes to events
        /// </summary>
        private void UnsubscribeFromEvents()
        {
            _FlowRateViewModel.PropertyChanged -= _FlowRateViewModel_PropertyChanged;
        }

        /// <summary>
        /// Callback method when the flow rate display is cleared
        /// </summary>
        /// <param name="e"></param>
        protected override void OnChangeCallBack(ClearFlowRateDisplayEventArgs e)
        {
            // Ignores a clear that arrives before the constructor has set _IsReady.
            if (!_IsReady) return;

            FlowRate = 0;
            // Discards partial readings so the next average starts from an empty block.
            ClearFlowRateCountAndAggregate();
        }

        /// <summary>
        /// Callback method when a property on the FlowRateViewModel is changed
        /// </summary>
        /// <param name="sender">sender of the event</param>
        /// <param name="e">Property changed event args</param>
        private void _FlowRateViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // FlowRate and Volume are smoothed before display. Every other name is forwarded
            // unchanged, which is what raises change notifications for the pass-through properties
            // such as DAC and IsFlowing.
            if (e.PropertyName == nameof(FlowRateViewModel.FlowRate))
                UpdateFlowRate();
            else if (e.PropertyName == nameof(FlowRateViewModel.Volume))
                UpdateDisplayedVolume();
            else 
                RaisePropertyChanged(e.PropertyName);
        }

        /// <summary>
        /// Adds the flow rate to the aggregate
        /// </summary>
        /// <param name="flowRate">Flow rate to add to the aggregate</param>
        private void AddFlowRateToAggregate(double flowRate)
        {
            _FlowRateAggregate += flowRate;
            _FlowRateCount++;
        }

        /// <summary>
        /// Clears the flow rate count and aggregate
        /// </summary>
        private void ClearFlowRateCountAndAggregate()
        {
            _FlowRateAggregate = 0;
            _FlowRateCount = 0;
        }

        /// <summary>
        /// Gets the average from the aggregate
        /// </summary>
        /// <returns>an int representing the averaged flow rate</returns>
        private int GetAverageFlowRate()
        {
            try
            {
                // Convert.ToInt32 rounds half to even: 43/4 = 10.75 gives 11, 10.5 gives 10 and
                // 11.5 gives 12. A zero count gives 0, and an overflowing or NaN average also
                // falls to 0 through the catch.
                return _FlowRateCount > 0 ? Convert.ToInt32(_FlowRateAggregate / _FlowRateCount) : 0;
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Determines whether or not the count and aggregate for the flow rates can be averaged
        /// </summary>
        /// <returns>TRUE IF THE COUNTS CAN BE AVERAGED; OTHERWISE FALSE.</returns>
        private bool GetCanFlowRatesBeAveraged()
        {
            if (_FlowRateCount >= NUM_READINGS_BEFORE_AVERAGING)
                return true;
            return false;
        }

        /// <summary>
        /// Gets a value representing the calculated flow rate
        /// </summary>
        /// <param name="actual">Actual flow rate</param>
        /// <returns>A int representing the actual flow rate</returns>
        private int GetClampedFlowRate(int actual)
        {
            var setpoint = 0;
            try
            {
                // If the setpoint cannot be converted, for example because it is NaN or out of int
                // range, the comparison is made against 0.
                setpoint = Convert.ToInt32(FlowRateSetpoint);
            }
            catch
            {
            }

            //check to see if actual is within the variance of the set point; if so show the set point
            var difference = Math.Abs(actual - setpoint);
            // A difference of exactly 3 still snaps to the setpoint.
            if (difference <= PLUS_OR_MINUS_VARIANCE)
                return setpoint;

            return actual > setpoint ? actual - PLUS_OR_MINUS_VARIANCE : actual + PLUS_OR_MINUS_VARIANCE;
        }

        /// <summary>
        /// Updates the flow rate
        /// </summary>
        private void UpdateDisplayedFlowRate()
        {
            var averageFlowRate = GetAverageFlowRate();
            FlowRate = GetClampedFlowRate(averageFlowRate);
            // Clearing after each displayed value means each shown rate comes from four fresh
            // readings rather than a running average.
            ClearFlowRateCountAndAggregate();
        }

        /// <summary>
        /// Updates the flow rate
        /// </summary>
        private void UpdateFlowRate()
        {
            AddFlowRateToAggregate(_FlowRateViewModel.FlowRate);
            if (GetCanFlowRatesBeAveraged())
                UpdateDisplayedFlowRate();
        }

        /// <summary>
        /// Updates the volume
        /// </summary>
        private void UpdateDisplayedVolume()
        {
            var raw = _FlowRateViewModel.Volume;
            // The shown volume never drops by 1 or less, which hides small downward jitter. A drop
            // larger than 1 is taken as a reset. With a maximum of 5.0, a reading of 4.5 still
            // shows 5.0, while a reading of 3.8 shows 3.8.
            if (raw > _MaxVolume)
                _MaxVolume = raw;
            else
            {
                var diff = _MaxVolume - raw;
                if (diff > 1)
                    _MaxVolume = raw;
            }

            Volume = _MaxVolume;
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Disposes of the resources for this instance
        /// </summary>
        /// <param name="disposing">Whether or not disposing is taking place</param>
        protected override void Dispose(bool disposing)
        {
            if (!_Disposed)
            {
                // Unsubscribes only on the first explicit dispose. The base dispose is still
                // called every time.
                if (disposing)
                {
                    UnsubscribeFromEvents();
                }
                _Disposed = true;
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}

/*
 * Groups the three view models behind the 7650 calibration tab (unit calibration, fixed positions
 * and configuration) so one tab can bind to all of them and release them together. The internal
 * constructor takes children that its caller has already built. The parameterless constructor
 * builds empty children for the designer. Disposal passes down to each child.
 */
using BelraRa.Modules.Configuration.ViewModels;
using Prism.Events;
using System;
using Belrador.MVVM.ViewModels.Base;
using Belrador.Instruments.AutoSamplers.E7650.ViewModels;

namespace BelraRa.Modules.E7650Calibration.ViewModels
{
    public sealed class Tab7650CalibrationViewModel : BelradorViewModelBase, IDisposable
    {
        #region Fields

        private bool _Disposed;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Creates the children before any check, so the designer has non-null objects to bind to;
        /// the base receives no event aggregator.
        /// </summary>
        public Tab7650CalibrationViewModel() : base(null)
        {
            InitializeForDesignTime();
            if (IsDesignTime) { }
        }

        internal Tab7650CalibrationViewModel(IEventAggregator eventAggregator, UniCal7650ViewModel uniCal7650ViewModel, FixedPositionsViewModel fixedPositionsViewModel, ConfigurationViewModel configurationViewModel) : base(eventAggregator)
        {
            // Under the designer this returns early and leaves all three properties null.
            if (IsDesignTime) return;
            UniCal7650ViewModel = uniCal7650ViewModel; 
            FixedPositionsViewModel = fixedPositionsViewModel;
            ConfigurationViewModel = configurationViewModel;
        }

        #endregion Constructors

        #region Properties

        public FixedPositionsViewModel FixedPositionsViewModel { get; private set; }

        public UniCal7650ViewModel UniCal7650ViewModel { get; private set; }
        public ConfigurationViewModel ConfigurationViewModel { get; private set; }

        #endregion Properties

        #region Methods

        private void InitializeForDesignTime()
        {
            UniCal7650ViewModel = new UniCal7650ViewModel();
            FixedPositionsViewModel = new FixedPositionsViewModel();
            ConfigurationViewModel = new ConfigurationViewModel();
        }

        #region Dispose

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposing the tab also disposes the children it was handed, so they must not be shared
        /// with anything that outlives it; the flag makes later calls do nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!_Disposed)
            {
                if (disposing)
                {
                    UniCal7650ViewModel?.Dispose();
                    FixedPositionsViewModel?.Dispose();
                    ConfigurationViewModel?.Dispose();
                }
                this._Disposed = true;
            }
        }

        #endregion Dispose

        #endregion Methods
    }
}

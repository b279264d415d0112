/*
 * Backs the leak-check parameters view by exposing the voltage sensors, one position view model
 * per configured inlet, and the leak-check item list. At run time the list is taken from the
 * registered LeakCheckProcess, so selections made here are the ones that process iterates. The
 * design-time constructor builds its own instances instead. Dispose releases the voltage view
 * model and, only for the design-time instance, the leak-check list.
 */
using System;
using Prism.Events;
using Belrador.MVVM.ViewModels.Base;
using Belrador.Instruments.AutoSamplers.Rotary.Enums;
using Belrador.Instruments.AutoSamplers.Rotary.ViewModels.Position;
using Belrador.Instruments.AutoSamplers.Rotary.ViewModels.Position.Base;
using BelraRa.Models.Core;
using BelraRa.Infrastructure.Extensions;
using BelraRa.Infrastructure.ViewModels;
using BelraRa.ViewModels.LeakCheck;
using BelraRa.Modules.LeakCheck.Process;

namespace BelraRa.Modules.LeakCheck.ViewModels
{
    public sealed class LeakCheckParametersViewModel : BelradorViewModelBase, IDisposable
    {
        #region Fields

        private readonly Core _Core;
        private bool _Disposed;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Designer entry point: with no event aggregator or core, the inlet properties stay null.
        /// </summary>
        public LeakCheckParametersViewModel() :
            base(null)
        {
            InitializeForDesignTime();
        }

        internal LeakCheckParametersViewModel(IEventAggregator eventAggregator, Core core)
            : base(eventAggregator)
        {
            // At design time nothing is built and every property stays null.
            if (IsDesignTime) return;

            _Core = core;
            Initialize();
        }

        #endregion Constructors

        #region Properties

        public PositionViewModelBase Inlet1 { get; private set; }

        public PositionViewModelBase Inlet2 { get; private set; }

        public PositionViewModelBase Inlet3 { get; private set; }

        public LeakCheckViewModel LeakCheckViewModel { get; private set; }

        public VoltageSensorsViewModel Voltages { get; private set; }

        #endregion Properties

        #region Methods

        private void Initialize()
        {
            Voltages = new VoltageSensorsViewModel(EventAggregator);

            // Fetched from the process map rather than created, so this view and the process share
            // one LeakCheckViewModel.
            LeakCheckViewModel = _Core.ProcessMap.GetProcess<
                LeakCheckProcess>(Infrastructure.Enums.ProcessType.LeakCheck).LeakCheckViewModel;

            BuildInletPositionViewModels(EventAggregator, _Core);
        }

        private void InitializeForDesignTime()
        {
            Voltages = new VoltageSensorsViewModel();
            LeakCheckViewModel = new LeakCheckViewModel();
        }

        #region BuildInletPositionViewModels

        private void BuildInletPositionViewModels(IEventAggregator eventAggregator, Core core)
        {
            // Each inlet's configured value is converted to a rotary inlet type and passed to the
            // factory together with a fixed number per inlet.
            var inletOne = core.ConfigurationViewModel.InletOneValue.AsRotaryInletTypes();
            var inletTwo = core.ConfigurationViewModel.InletTwoValue.AsRotaryInletTypes();
            var inletThree = core.ConfigurationViewModel.InletThreeValue.AsRotaryInletTypes();

            Inlet1 = PositionViewModelFactory.Create(eventAggregator, inletOne, 7);
            Inlet2 = PositionViewModelFactory.Create(eventAggregator, inletTwo, 8);
            Inlet3 = PositionViewModelFactory.Create(eventAggregator, inletThree, 9);
        }

        #endregion BuildInletPositionViewModels

        #endregion Methods

        #region IDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // The flag makes a second Dispose call do nothing.
            if (!_Disposed)
            {
                if (disposing)
                {
                    //Cleanup code goes here
                    // The shared view model belongs to the leak-check process; only a design-time instance is owned here.
                    if (_Core == null) LeakCheckViewModel?.Dispose();

                    // Voltages is created by this class in both constructors, so it is released
                    // here in every case.
                    Voltages?.Dispose();
                }

                _Disposed = true;
            }
        }

        #endregion IDisposable
    }
}

using Belrador.MVVM.Commands;
using Belrador.MVVM.ViewModels.Base;
using BelraRa.Models.Core;
using BelraRa.Modules.FlowRate.Process;
using Prism.Events;

namespace BelraRa.Modules.FlowRate.ViewModels
{
    using Infrastructure.Enums;

    /// <summary>
    /// Class that represents the viewModel for the TabFlowRateView
    /// </summary>
    public class TabFlowRateViewModel : BelradorViewModelBase
    {
        #region Fields
        private readonly Core _Core;
        #endregion
        #region Public Interace
        /// <summary>
        /// Initializes a new instance of the <see cref="TabFlowRateViewModel"/>
        /// </summary>
        public TabFlowRateViewModel():base((IEventAggregator)null)
        {
            // All commands stay null on this path; only the FlowRateViewModel is created.
            InitializeForDesignTime();
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="TabFlowRateViewModel"/>
        /// </summary>
        /// <param name="eventAggregator">Event aggregator to subscribe to events</param>
        internal TabFlowRateViewModel(IEventAggregator eventAggregator, Core core) : base(eventAggregator)
        {
            // In the designer the core is not stored, and FlowRateViewModel and all commands stay
            // null.
            if (IsDesignTime) return;
            _Core = core;
            // Requires a non-null core whose process map holds all six process types.
            Initialize();
        }

        /// <summary>
        /// Gets the view model associated with the flow rate
        /// </summary>
        public FlowRateViewModel FlowRateViewModel { get; private set; }

        /// <summary>
        /// Gets the command to  start flow
        /// </summary>
        public BelradorCommand StartByDACCommand { get; private set; }

        /// <summary>
        /// Gets the command to  start flow by volume
        /// </summary>
        public BelradorCommand StartByVolumeCommand { get; private set; }

        /// <summary>
        /// Gets the command to  start flow
        /// </summary>
        public BelradorCommand StartCommand { get; private set; }

        /// <summary>
        /// Gets the command to  start flow
        /// </summary>
        public BelradorCommand StartByDACUsingATMCommand { get; private set; }

        /// <summary>
        /// Gets the command to  start flow
        /// </summary>
        public BelradorCommand StartByDACUsingATMC2Command { get; private set; }

        /// <summary>
        /// Gets the command to  start flow
        /// </summary>
        public BelradorCommand StartTestCommand { get; private set; }

        /// <summary>
        /// Gets the command to stop flow
        /// </summary>
        public BelradorCommand StopByDACCommand { get; private set; }

        /// <summary>
        /// Gets the command to stop flow
        /// </summary>
        public BelradorCommand StopByVolumeCommand { get; private set; }

        /// <summary>
        /// Gets the command to stop flow
        /// </summary>
        public BelradorCommand StopCommand { get; private set; }

        /// <summary>
        /// Gets the command to stop flow
        /// </summary>
        public BelradorCommand StopByDACUsingATMCommand { get; private set; }

        /// <summary>
        /// Gets the command to stop flow
        /// </summary>
        public BelradorCommand StopByDACUsingATMC2Command { get; private set; }

        /// <summary>
        /// Gets the command to stop flow
        /// </summary>
        public BelradorCommand StopTestCommand { get; private set; }
        #endregion
        #region Private methods
        /// <summary>
        /// Initialize the class
        /// </summary>
        private void Initialize()
        {
            // Each process is looked up by its ProcessType and cast to the matching class. Every
            // process type listed here must be registered before this view model is built.
            var flowRateProcess = _Core.ProcessMap.GetProcess<FlowRateProcess>(ProcessType.FlowRate);
            var flowRateProcessByDAC = _Core.ProcessMap.GetProcess<FlowRateProcessByDAC>(ProcessType.FlowRateByDAC);
            var flowRateExtendedProcessByVolume = _Core.ProcessMap.GetProcess<FlowRateExtendedVolumeProcess>(ProcessType.FlowRateExtendedVolume);
            var flowRateProcessByDACUsingATMController = _Core.ProcessMap.GetProcess<FlowRateProcessByDACUsingATM>(ProcessType.FlowRateByDACUsingATM);
            var flowRateProcessByDACUsingATMC2Controller = _Core.ProcessMap.GetProcess<FlowRateProcessByDACUsingATMC2>(ProcessType.FlowRateByDACUsingATMC2);
            var flowRateProcessTest = _Core.ProcessMap.GetProcess<FlowRateProcessTest>(ProcessType.FlowRateTest);
            // The view model exposes each process's own command objects rather than wrapping them,
            // so the view binds directly to the process commands.
            StartCommand = flowRateProcess.StartCommand;
            StopCommand = flowRateProcess.StopCommand;
            StartByDACCommand = flowRateProcessByDAC.StartCommand;
            StopByDACCommand = flowRateProcessByDAC.StopCommand;
            StartByVolumeCommand = flowRateExtendedProcessByVolume.StartCommand;
            StopByVolumeCommand = flowRateExtendedProcessByVolume.StopCommand;
            StartByDACUsingATMCommand = flowRateProcessByDACUsingATMController.StartCommand;
            StopByDACUsingATMCommand = flowRateProcessByDACUsingATMController.StopCommand;
            StartByDACUsingATMC2Command = flowRateProcessByDACUsingATMC2Controller.StartCommand;
            StopByDACUsingATMC2Command = flowRateProcessByDACUsingATMC2Controller.StopCommand;
            StartTestCommand = flowRateProcessTest.StartCommand;
            StopTestCommand = flowRateProcessTest.StopCommand;
            // Created last; it shares this view model's event aggregator.
            FlowRateViewModel = new FlowRateViewModel(EventAggregator);
        }
        /// <summary>
        /// Initialize for design time
        /// </summary>
        private void InitializeForDesignTime()
        {
            FlowRateViewModel = new FlowRateViewModel();
        }

        #endregion
    }
}

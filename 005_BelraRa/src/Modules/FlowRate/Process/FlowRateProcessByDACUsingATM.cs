using System.Diagnostics;
using Belrador.Common.Modules.Process;
using Belrador.Common.Modules.Timers;
using BelraRa.Models.Core;
using Prism.Events;

namespace BelraRa.Modules.FlowRate.Process
{
    using BelraRa.Modules.FlowRate.Process.Parameters;
    using BelraRa.Modules.FlowRate.Process.Steps;

    /// <summary>
    /// Class that represents a flow rate process by DAC using the ATM controller
    /// </summary>
    class FlowRateProcessByDACUsingATM : ProcessBase
    {
        #region Fields
        private readonly Core _Core;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of <see cref="FlowRateProcessByDACUsingATM"/>
        /// </summary>
        /// <param name="eventAggregator">The event aggregator used to publish and subscribe to events</param>
        /// <param name="core">The core for the application</param>
        internal FlowRateProcessByDACUsingATM(IEventAggregator eventAggregator, Core core) : base(eventAggregator)
        {
            _Core = core;
        }
        #endregion

        #region Override Methods
        /// <summary>
        /// Performs the process
        /// </summary>
        protected override bool PerformProcess(object arg)
        {
            var cancel = false;
            // Parameters are built from a shallow clone of the configuration model, so this run
            // does not read the live model's top-level values.
            var parameters = CreateParameters();
            // The argument's text must parse as a byte from 0 to 255. Otherwise byte.Parse throws
            // before any step runs, and a null argument throws before parsing.
            parameters.FlowRateDAC = byte.Parse(arg.ToString());

            // S01 - Flow
            if (!cancel && !PerformWork(new S01FlowRateByDACUsingATM(_Core, parameters)))
            {
                // A failed step marks the run as cancelled, and that flag is what the method
                // returns.
                cancel = true;
            }
            // Cleanup runs on both success and failure, so the setpoints are always idled once the
            // step ends.
            CleanUp(cancel);
            return cancel;

        }

            #endregion
            #region Private members
            /// <summary>
            /// performs clean up of the CTS system
            /// </summary>
            private void CleanUp(bool isCancelled)
            {
                // Idle the setpoints
                _Core.IdleSetpoints();
            // The setpoints are idled before the base cleanup runs.
            base.CleanUp();
           
        }
        /// <summary>
        /// Create the parameters for this instance
        /// </summary>
        /// <returns>The parameters for this instance</returns>
        private ProcessParameters CreateParameters() => new ProcessParameters(_Core.ConfigurationViewModel.ShallowCloneOfUnderLyingModel(), ProcessStatusPublisher);
        #endregion
    }
}

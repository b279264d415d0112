/*
 * Runs the safety sequence on the core: rotary valves to their safety positions, then trap
 * cooling, then a wait until the step is skipped. Each step runs only if every earlier one
 * succeeded. After the chain, cancelled or not, it cleans up, clears the status and returns the
 * core to idle setpoints. Nothing runs when the 7200 is not communicating.
 */
using BelraRa.Models.Instruments;
using BelraRa.Modules.C117.Process;
using BelraRa.Modules.Configuration.ViewModels;
using Prism.Events;
using Belrador.Common.Modules.Process;
using BelraRa.Infrastructure.Models;
using BelraRa.Models.Core;
using BelraRa.Modules.SafetyProcess.Steps;

namespace BelraRa.Modules.SafetyProcess
{
    internal sealed class SafetyProcess: ProcessBase
    {
        #region Constructors

        internal SafetyProcess(IEventAggregator eventAggregator, Models.Core.Core core) : base(eventAggregator)
        {
            _Core = core;
        }

        #endregion Constructors

        #region Internal Methods

        /// <summary>
        /// The result of PerformProcess is not passed back to the caller.
        /// </summary>
        internal void Start(object obj)
        {
            PerformProcess(obj);
        }

        #endregion Internal Methods

        #region Protected Methods

        protected override bool PerformProcess(object obj)
        {
            if (!_Core.Communication.Is7200Communicating)
            {
                return false;
            }

            var isCancelled = false;

            var parameters = CreateParameters();

            // Short-circuiting means that once a step fails, isCancelled is true and later steps
            // are never constructed; for example, if CoolTraps fails, WaitForSkip never runs.
            if (!isCancelled && !PerformWork(new SafetyRotaryValvePositions(_Core, parameters, "Default"))) isCancelled = true;
            if (!isCancelled && !PerformWork(new CoolTraps(_Core, parameters, "Default"))) isCancelled = true;
            if (!isCancelled && !PerformWork(new WaitForSkip(_Core, parameters, "Default"))) isCancelled = true;

            parameters = null;
            CleanUp(isCancelled);
            _Core.IdleSetpoints();
            return true;
        }

        #endregion Protected Methods

        #region Private Members

        private readonly Models.Core.Core _Core;

        #endregion Private Members

        #region Private Methods

        private void CleanUp(bool isCancelled)
        {
            CleanUp();

            SetStatus(string.Empty);
        }

        /// <summary>
        /// Loads the default configuration file into a fresh configuration view model on each run,
        /// then passes a copy of its model, with the status publisher, to the steps.
        /// </summary>
        private ParametersBase CreateParameters()
        {
            var c117Config = new ConfigurationViewModel();
            c117Config.LoadDefaultFile();
            var p = new ParametersBase
                (
                    c117Config.ShallowCloneOfUnderLyingModel(),
                    ProcessStatusPublisher
                );

            return p;
        }

        #endregion Private Methods
    }
}

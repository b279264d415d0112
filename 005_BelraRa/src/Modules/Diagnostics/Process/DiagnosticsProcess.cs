/*
 * Runs the diagnostics step as a ProcessBase under the names given to the base constructor.
 * PerformProcess checks IsValid, builds process parameters from a shallow clone of the
 * configuration model and the status publisher, clears the published status through CleanUp, and
 * then returns the core to its idle setpoints.
 */
using BelraRa.Modules.Diagnostics.Process.Parameters;
using Prism.Events;
using Belrador.Common.Modules.Process;

namespace BelraRa.Modules.Diagnostics.Process
{
    // The program's models, not BelraRa.Modules.Diagnostics.Models, which an unqualified Models
    // would name from here.
    using Models = BelraRa.Models;

    internal sealed class DiagnosticsProcess : ProcessBase
    {
        private readonly Models.Core.Core _Core;

        internal DiagnosticsProcess(IEventAggregator eventAggregator, Models.Core.Core core) : base(eventAggregator, "DiagnosticsProcess", "Default")
        {
            _Core = core;
        }

        /// <summary>
        /// Clears the status text only when the run was not cancelled, so a cancelled run keeps its
        /// last status; the base cleanup runs in both cases.
        /// </summary>
        private void CleanUp(bool isCancelled)
        {
            if (!isCancelled)
                SetStatus(string.Empty);

            CleanUp();
        }

        protected override bool PerformProcess(object obj)
        {
            bool result = false;

            if (!IsValid())
            {
                result = true;
                return result;
            }

            var processParameters = new ProcessParameters(_Core.ConfigurationViewModel.ShallowCloneOfUnderLyingModel(), ProcessStatusPublisher);

            // result is still false here, so CleanUp treats the run as not cancelled and clears
            // the status.
            CleanUp(result);

            _Core.IdleSetpoints();

            return result;
        }

        private bool IsValid()
        {
            return true;
        }
    }
}

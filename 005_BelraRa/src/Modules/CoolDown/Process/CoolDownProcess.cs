/*
 * Runs a cool-down as a single process. It reads the configuration and temperature models through
 * ShallowCloneOfUnderLyingModel into one parameters object, picks a step type from the configured
 * E7200 value and runs it through PerformWork. It then applies idle setpoints and the base
 * cleanup. When the E7200 value matches neither check, no step runs, but cleanup still happens and
 * the run is reported as not cancelled.
 */
using System.Diagnostics.CodeAnalysis;
using Belrador.Common.Modules.Process;
using Belrador.Common.Modules.Timers;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core;
using BelraRa.Modules.CoolDown.Process.Parameters;
using Prism.Events;
using BelraRa.Infrastructure.Extensions;
using BelraRa.Modules.Configuration.Models;
using BelraRa.Modules.CoolDown.Process.Steps;
using BelraRa.Modules.Temperatures.Models;

namespace BelraRa.Modules.CoolDown.Process
{
    [ExcludeFromCodeCoverage]
    internal sealed class CoolDownProcess : ProcessBase
    {
        /// <summary>
        /// Supplies the configuration and temperature models for the parameters and the
        /// IdleSetpoints command used at cleanup.
        /// </summary>
        private readonly Core _Core;

        internal CoolDownProcess( IEventAggregator eventAggregator, Core core) : base( eventAggregator )
        {
            _Core = core;
        }

        protected override bool PerformProcess( object arg )
        {
            // Starts false, so the `!isCancelled` guards below always pass. It turns true only
            // when the chosen step's PerformWork returns false, and it is returned as the process
            // result.
            var isCancelled = false;

            var parameters = CreateParameters();

            E7200Types e7200Value = parameters.Configuration.E7200Value;
            // Is7200Cts is tested first, so a value that satisfies both checks runs the CTS step.
            if( e7200Value.Is7200Cts() )
            {
                if (!isCancelled && !PerformWork(new S01_CTSCoolDown(_Core, parameters))) isCancelled = true;
            }
            else if( e7200Value.Is7200CtsC2orC117() )
            {
                if (!isCancelled && !PerformWork(new S01_C2CoolDown(_Core, parameters))) isCancelled = true;
            }

            // Cleanup runs whether or not the step was cancelled.
            CleanUp( isCancelled );
            return isCancelled;
        }

        /// <summary>
        /// The isCancelled argument is not read. Idle setpoints are sent before the base cleanup in
        /// every outcome.
        /// </summary>
        private void CleanUp(bool isCancelled)
        {
            _Core.IdleSetpoints();
            CleanUp();
        }

        private CoolDownParameters CreateParameters()
        {
            ConfigurationModel config = _Core.ConfigurationViewModel.ShallowCloneOfUnderLyingModel();
            TemperaturesModel temperaturesModel = _Core.Temperatures.ShallowCloneOfUnderLyingModel();

            return new CoolDownParameters( config, ProcessStatusPublisher, temperaturesModel);
        }
    }
}

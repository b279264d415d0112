/*
 * Runs the CTS leak check as a two-step process. It builds one CtsParameters from the default
 * configuration file and hands it, with the shared Core, to step S01 and then to step S02 through
 * PerformWork. It stops at the first step that returns false. Clean-up always runs afterwards and
 * idles the setpoints before the base clean-up.
 */
using Belrador.Common.Modules.Process;
using BelraRa.Modules.Configuration.ViewModels;
using BelraRa.Modules.Cts.Process.LeakCheck;
using BelraRa.Modules.Cts.Process.Parameters;
using BelraRa.Models.Core;
using Prism.Events;

namespace BelraRa.Modules.Cts.Process
{
    internal sealed class CtsLeakCheckProcess : ProcessBase
    {
        #region Fields

        private readonly Core _Core;

        #endregion

        #region Constructors

        internal CtsLeakCheckProcess(IEventAggregator eventAggregator, Core core)
            : base(eventAggregator)
        {
            _Core = core;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns true when PerformWork returned false for either step, and false when both steps
        /// returned true; S02 is skipped once S01 returns false.
        /// </summary>
        protected override bool PerformProcess(object obj)
        {
            bool isCancelled = false;

            CtsParameters ctsParameters = CreateParameters();

            if (!isCancelled)
            {
                #region S01

                if (!isCancelled && !PerformWork(new S01(_Core, ctsParameters)))
                    isCancelled = true;

                #endregion

                #region S02

                if (!isCancelled && !PerformWork(new S02(_Core, ctsParameters)))
                    isCancelled = true;

                #endregion
            }

            CleanUp(isCancelled);

            return isCancelled;
        }

        /// <summary>
        /// Setpoints are set to idle before the base clean-up. On cancellation the last status
        /// stays visible; on success it is cleared.
        /// </summary>
        private void CleanUp(bool isCancelled)
        {
            if (!isCancelled)
                SetStatus(string.Empty);

            //! --<1>--	Idle setpoints
            _Core.IdleSetpoints();


            //! --<2>--	Clean up the base model class.
            base.CleanUp();
        }

        private CtsParameters CreateParameters()
        {
            #region Parameters

            // Each run loads a fresh configuration from the default file. The parameters receive
            // the result of ShallowCloneOfUnderLyingModel and the base status publisher.
            ConfigurationViewModel config = new ConfigurationViewModel();
            config.LoadDefaultFile();

            // create run parameters
            CtsParameters parameters = new CtsParameters(config.ShallowCloneOfUnderLyingModel(), base.ProcessStatusPublisher);

            return parameters;

            #endregion
        }

        #endregion
    }
}

/*
 * Runs one real-time calibration as a fixed chain of six steps against the shared core.
 * PerformProcess takes the calibration view model and refuses to start when the core reports no
 * 7200 communication. It then builds one parameters object from the configuration view model's
 * model and the calibration view model, clears the previous run's results and runs S00 through S05
 * in order. All steps share that parameters object, so times stamped by earlier steps reach the
 * calculation. After the chain, cleanup and the core's idle setpoints run whether or not a step
 * stopped it.
 */
using Belrador.Common.Globalization.Dictionaries;
using Belrador.Common.Modules.Process;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core;
using BelraRa.Modules.RealTimeCalibration.Process.Parameters;
using BelraRa.Modules.RealTimeCalibration.Process.Steps;
using Prism.Events;
using System.Diagnostics.CodeAnalysis;

namespace BelraRa.Modules.RealTimeCalibration.Process
{
    internal class RealTimeCalibrationProcess : ProcessBase
    {
        private readonly Core _Core;

        /// <summary>
        /// constructor intended to be called during runtime from module initialization
        /// </summary>
        public RealTimeCalibrationProcess(IEventAggregator eventAggregator, Core core)
            : base(eventAggregator)
        {
            _Core = core;
        }

        /// <summary>
        /// Entry point for the process
        /// </summary>
        protected override bool PerformProcess(object obj)
        {
            var isCancelled = false;

            // The direct cast throws InvalidCastException for any other type; a null argument
            // passes the cast and ends the run here with false.
            var vm = (RealTimeCalibrationViewModel)obj;

            if (vm == null)
                return false;

            SetStatus(MessageDictionary.GetMessage(1));
            SetError(string.Empty);

            // Without communication the run stops before any parameters or steps exist; the same
            // error text goes to both status and error, and true is returned as a cancelled run.
            if (!_Core.Communication.Is7200Communicating)
            {
                SetStatus(ErrorDictionary.GetErrorMessage(2));
                SetError(ErrorDictionary.GetErrorMessage(2));
                isCancelled = true;

                return isCancelled;
            }

            if (!IsValid())
            {
                isCancelled = true;

                return isCancelled; ;
            }

            var parameters = new RealTimeCalibrationParameters(_Core.ConfigurationViewModel.ShallowCloneOfUnderLyingModel(),
                ProcessStatusPublisher);

            parameters.Method = vm;
            // Resets the pressures, flow rate, elapsed fill time and time to fill on the view
            // model, so figures from an earlier run are gone before this one starts.
            parameters.Method.ClearPreviousRun();
            // perform steps
            if (!isCancelled && !PerformWork(new S00_MoveValve(_Core, parameters)))
                isCancelled = true;

            // Each step runs only while no earlier PerformWork has returned false, so the first
            // failing step skips all later ones; a failure in S01, for example, leaves S02 to S05
            // unrun.
            if (!isCancelled && !PerformWork(new S01_Vacuum(_Core, parameters)))
                isCancelled = true;

            if (!isCancelled && !PerformWork(new S02_InitialPressure(_Core, parameters)))
                isCancelled = true;

            if (!isCancelled && !PerformWork(new S03_WaitingToRead(_Core, parameters)))
                isCancelled = true;

            if (!isCancelled && !PerformWork(new S04_FinalPressure(_Core, parameters)))
                isCancelled = true;

            if (!isCancelled && !PerformWork(new S05_Calculation(_Core, parameters)))
                isCancelled = true;

            parameters = null;

            // everything finished
            CleanUp(isCancelled);

            // Reached after every path that got as far as the steps, cancelled or not, so the core
            // returns to its idle setpoints even after a failed step.
            _Core.IdleSetpoints();

            // Past the communication check, true means a step stopped the chain and false means
            // all six steps completed.
            return isCancelled;
        }

        private void CleanUp(bool isCancelled)
        {
            // Status is cleared only on success, so after a cancelled run the last status or error
            // message stays visible.
            if (!isCancelled)
            {
                SetStatus(string.Empty);
            }

            CleanUp();
        }

        private bool IsValid()
        {
            return true;
        }
    }
}

/*
 * Bundles the configuration and status publisher, which go to the base parameters, with the
 * valve-calibration view model, so every step built on these parameters reads and writes the same
 * calibration results.
 */
using Belrador.Common.Modules.Process;
using BelraRa.Infrastructure.Models;
using BelraRa.Modules.Configuration.Models;
using BelraRa.Modules.ValveCalibration.ViewModels;

namespace BelraRa.Modules.ValveCalibration.Process.Parameters
{
    internal class ProcessParameters : ParametersBase
    {
        internal ProcessParameters(ConfigurationModel configuration, IProcessStatusPublisher processStatusPublisher, ValvesCalibrationViewModel valvesCcalibrationViewModel)
            : base(configuration, processStatusPublisher)
        {
            ValvesCalibrationViewModel = valvesCcalibrationViewModel;
        } // ctor

        /// <summary>
        /// Only the constructor assigns it, through the private setter.
        /// </summary>
        public ValvesCalibrationViewModel ValvesCalibrationViewModel
        {
            get;
            private set;
        }
    } // class
} // namepace

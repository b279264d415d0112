/*
 * Carries the state that every step of one real-time calibration run shares: the configuration and
 * status publisher handed to the base, plus the fill start and end times.
 */
using Belrador.Common.Modules.Process;
using BelraRa.Infrastructure.Models;
using BelraRa.Modules.Configuration.Models;
using System;

namespace BelraRa.Modules.RealTimeCalibration.Process.Parameters
{
    internal sealed class RealTimeCalibrationParameters
        : ParametersBase<RealTimeCalibrationViewModel>
    {
        internal RealTimeCalibrationParameters(ConfigurationModel configuration,
                                        IProcessStatusPublisher processStatusPublisher)
            : base(configuration, processStatusPublisher)
        {
        }

        /// <summary>
        /// StartTime is stamped when the operator continues S02 and EndTime when they continue S04;
        /// S05 subtracts them to get the fill duration.
        /// </summary>
        internal DateTime? StartTime { get; set; }
        internal DateTime? EndTime { get; set; }
    }
}

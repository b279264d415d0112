/*
 * Base for the real-time calibration steps. Start publishes a StepChangedEvent with the step id
 * and the process name and group before the shared start logic runs, and the view model uses it to
 * update CurrentStep. UpdateCurrentFillTime measures from the StartTime that S02 stamps.
 */
using Belrador.Common.Modules.StepStatus.Events;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.RealTimeCalibration.Process.Parameters;
using System;

namespace BelraRa.Modules.RealTimeCalibration.Process.Steps
{
    internal abstract class RealTimeCalibrationStepBase
        : Infrastructure.Models.Steps.Base.StepBase<RealTimeCalibrationParameters>
    {
        internal RealTimeCalibrationStepBase(CoreBase core, RealTimeCalibrationParameters parameters, string name) 
            : base(core, parameters, name)
        {
        }

        protected override bool Start()
        {
            EventAggregator?.GetEvent<StepChangedEvent>()
                .Publish(new StepChangedEventArgs(UniqueId,
                Parameters.ProcessStatusPublisher.ProcessName,
                Parameters.ProcessStatusPublisher.ProcessGroup));

            return base.Start();
        }

        protected void UpdateCurrentFillTime()
        {
            var now = DateTime.Now;
            var elapsed = Parameters.StartTime == null
                ? (TimeSpan?)null
                : now - (DateTime)Parameters.StartTime;

            // The mm\:ss format shows only the minutes and seconds parts, so 3 min 7 s gives
            // "03:07 min" and 65 min gives "05:00 min"; a null StartTime makes .Value throw
            // InvalidOperationException.
            var eft = $"{elapsed.Value:mm\\:ss} min";
            Parameters.Method.ElapsedFillTime = eft;
        }
    }
}

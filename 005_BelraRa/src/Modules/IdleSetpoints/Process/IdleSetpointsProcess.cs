/*
 * Runs the idle sequence. When the 7200 is communicating, it loads the default configuration and
 * temperature files into one IdleParameters object. It then runs the idle-setpoint step and the
 * default rotary valve position step with that object, and finally cleans up. The second step runs
 * even if the first reports failure, and a failure in either step keeps the "Instrument Idle"
 * status from being set.
 */
using Belrador.Common.Modules.Process;
using BelraRa.Models.Core;
using BelraRa.Modules.Configuration.ViewModels;
using BelraRa.Modules.IdleSetpoints.Process.Parameters;
using BelraRa.Modules.IdleSetpoints.Process.Steps;
using BelraRa.Modules.Temperatures.ViewModels;
using Prism.Events;

namespace BelraRa.Modules.IdleSetpoints.Process
{
    internal sealed class IdleSetpointsProcess : ProcessBase
    {
        private readonly Core _Core;

        internal IdleSetpointsProcess(IEventAggregator eventAggregator, Core core) : base(eventAggregator) { _Core = core; }

        internal void Start(object obj) => PerformProcess(obj);

        protected override bool PerformProcess(object obj)
        {
            // Without 7200 communication no step runs, no cleanup happens and false is returned;
            // every other path returns true, even when a step failed.
            if (!_Core.Communication.Is7200Communicating) return false;

            var cancelled = false;

            var parameters = CreateParameters();

            if (!PerformWork(new S01_IdleSetpoints(_Core, parameters))) cancelled = true;
            if (!PerformWork(new Infrastructure.Models.Steps.MoveValve.DefaultRotaryValvePositions(_Core, parameters, "Default"))) cancelled = true;


            parameters = null;

            CleanUp(cancelled);

            return true;
        }

        private void CleanUp(bool isCancelled)
        {
            base.CleanUp();
            // Runs after the base cleanup, so this status is the last one set.
            if (!isCancelled) base.SetStatus("Instrument Idle");
        }

        private IdleParameters CreateParameters()
        {
            // Fresh configuration and temperature view models are built on each run; the
            // parameters receive shallow clones of their loaded models.
            var cvm = new ConfigurationViewModel();
            cvm.LoadDefaultFile();
            var tvm = new TemperaturesViewModel();
            tvm.LoadDefaultFile();

            var parameters = new IdleParameters(cvm.ShallowCloneOfUnderLyingModel(), ProcessStatusPublisher);
            parameters.Temperatures = tvm.ShallowCloneOfUnderLyingModel();

            return parameters;
        }
    }
}

/*
 * Runs trap conditioning as four bake-out stages in order, stopping at the first stage whose
 * PerformWork returns false. One parameters object, built from the core's configuration and
 * temperatures before stage 1, is shared by all four stages. Whatever the outcome, clean-up runs
 * the base clean-up and restores the core's idle setpoints. If a stage failed, it also posts an
 * error status.
 */
using Belrador.Common.Modules.Process;
using Belrador.Common.Modules.Timers;
using BelraRa.Modules.Configuration.Models;
using BelraRa.Modules.Temperatures.Models;
using BelraRa.Modules.TrapCondition.Process.Parameters;
using BelraRa.Modules.TrapCondition.Process.Steps;
using BelraRa.Modules.TrapCondition.Process.Steps.Base;
using Prism.Events;

namespace BelraRa.Modules.TrapCondition.Process
{
    internal class TrapConditionProcess : ProcessBase
    {
        private readonly Models.Core.Core _Core;

        public TrapConditionProcess(IEventAggregator eventAggregator,
                              Models.Core.Core core) : base(eventAggregator)
        {
            _Core = core;
        }

        internal void Start(object obj)
        {
            PerformProcess(obj);
        }

        protected override bool PerformProcess(object arg)
        {
            bool RC = false;

            TrapConditionParameters parameters = CreateParameters();

            // RC turns true at the first failed stage, and the !RC guard keeps later stages from
            // being created. For example, if stage 2 fails, stages 3 and 4 never run and CleanUp
            // gets true.
            if (!RC && !PerformWork(new S01_Stage1BakeOut(_Core, parameters))) { RC = true; }
            if (!RC && !PerformWork(new S02_Stage2BakeOut(_Core, parameters))) { RC = true; }
            if (!RC && !PerformWork(new S03_Stage3BakeOut(_Core, parameters))) { RC = true; }
            if (!RC && !PerformWork(new S04_Stage4BakeOut(_Core, parameters))) { RC = true; }

            parameters = null;

            CleanUp(RC);

            // Returns true whatever RC is.
            return true;
        }

        private void CleanUp(bool isCancelled)
        {
            //Run the default process clean up as well.
            base.CleanUp();

            _Core.IdleSetpoints();

            if (isCancelled) { SetStatus("Error: Trap Condition incomplete."); }
        }

        private TrapConditionParameters CreateParameters()
        {
            ConfigurationModel configurationModel = _Core.ConfigurationViewModel.ShallowCloneOfUnderLyingModel();

            TemperaturesModel temperaturesModel = _Core.Temperatures.ShallowCloneOfUnderLyingModel();

            return new TrapConditionParameters(configurationModel, ProcessStatusPublisher, temperaturesModel);
        }
    }
}

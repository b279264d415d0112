/*
 * Base for bake-out steps that use ProcessParameters; it passes core, parameters and step name to
 * StepBase and gives subclasses the parameters' temperatures model.
 */
using BelraRa.Infrastructure.Models.Steps.Base;
using BelraRa.Modules.C117.Process.Steps;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.BakeOut.Process.Parameters;
using BelraRa.Modules.Temperatures.Models;

namespace BelraRa.Modules.BakeOut.Process.Steps
{
    internal abstract class BakeOutStepBase : StepBase<ProcessParameters>
    {
        internal BakeOutStepBase(CoreBase core, ProcessParameters parameters, string name)
            : base(core, parameters, name)
        {
        }

        protected TemperaturesModel TemperaturesModel
        {
            get => Parameters.TemperaturesModel;
        }
    }
}

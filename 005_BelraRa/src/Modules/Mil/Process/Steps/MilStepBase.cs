/*
 * Common base for the Mil steps. It binds the shared step machinery to MilParameters and
 * MilMethodModel, so each step reads Parameters and Method as those types.
 */
using BelraRa.Infrastructure.Models.Steps.Base;
using BelraRa.Modules.Methods.Models.Mil;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Mil.Process.Parameters;

namespace BelraRa.Modules.Mil.Process.Steps
{
    internal abstract class MilStepBase : MainStepBase<MilParameters, MilMethodModel>
    {
        #region Constructors

        internal MilStepBase(CoreBase core, MilParameters parameters, string id)
            : base(core, parameters, id)
        {
        }

        #endregion Constructors
    }
}

/*
 * Specializes DataRecorderBase for C2MethodModel and adds no members, so all recording behavior is
 * inherited.
 */
namespace BelraRa.Modules.C2.Process.ViewModels
{
    using BelraRa.Infrastructure.Models.Steps.Base;
    using BelraRa.Modules.Methods.Models.C2;

    internal class C2DataRecorder : DataRecorderBase<C2MethodModel>
    {
        internal C2DataRecorder()
        {
        }
    }
}

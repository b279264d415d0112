/*
 * Records C117 run data by typing DataRecorderBase to C117MethodModel, adding no members.
 */
using BelraRa.Infrastructure.Models.Steps.Base;
using BelraRa.Modules.Methods.Models.C117;

namespace BelraRa.Modules.C117.Process.ViewModels
{
    internal class C117DataRecorder : DataRecorderBase<C117MethodModel>
    {
        internal C117DataRecorder() : base()
        {
        }
    }
}

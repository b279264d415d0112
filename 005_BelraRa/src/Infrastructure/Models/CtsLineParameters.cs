/*
 * Serves as an abstract CTS-line layer over the method-typed run parameters that adds no members
 * and passes the configuration and status publisher straight to the base.
 */
#region Using

using Belrador.Common.Modules.Process;
using BelraRa.Modules.Configuration.Models;

#endregion

namespace BelraRa.Infrastructure.Models
{
   internal abstract class CtsLineParameters<TofMethod> : ParametersBase<TofMethod>
   {
      public CtsLineParameters(ConfigurationModel configuration, IProcessStatusPublisher processStatusPublisher)
         : base(configuration, processStatusPublisher)
      {
      }
   }
}

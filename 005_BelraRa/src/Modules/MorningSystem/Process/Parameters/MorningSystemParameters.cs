/*
 * Parameters shared by the MorningSystem steps. It adds a temperatures model to the base
 * configuration and status publisher, and steps read bake-out setpoints from it, such as S03's
 * trap, bulkhead and rotary targets.
 */
using Belrador.Common.Modules.Process;
using BelraRa.Infrastructure.Models;
using BelraRa.Modules.Configuration.Models;
using BelraRa.Modules.Temperatures.Models;

namespace BelraRa.Modules.MorningSystem.Process.Parameters
{
    internal sealed class MorningSystemParameters : ParametersBase
    {
        #region Constructors

        internal MorningSystemParameters(ConfigurationModel configuration, IProcessStatusPublisher processStatusPublisher)
            : base(configuration, processStatusPublisher)
        {

        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Assigned after construction from inside the assembly, and null until then.
        /// </summary>
        public TemperaturesModel Temperatures { get; internal set; }

        #endregion Properties
    }
}

/*
 * Bundles the configuration model and status publisher handled by the shared parameters base with
 * the temperature model from which cool-down steps read idle setpoints.
 */
using BelraRa.Infrastructure.Models;
using BelraRa.Modules.Configuration.Models;
using BelraRa.Modules.Temperatures.Models;
using Belrador.Common.Modules.Process;

namespace BelraRa.Modules.CoolDown.Process.Parameters
{
    internal class CoolDownParameters : ParametersBase
    {
        #region Constructors (1) 

        internal CoolDownParameters(ConfigurationModel configuration, IProcessStatusPublisher processStatusPublisher, TemperaturesModel temperatures)
            : base(configuration, processStatusPublisher)
        {
            TemperaturesModel = temperatures;
        }

        #endregion Constructors 

        #region Properties (1) 

        internal TemperaturesModel TemperaturesModel { get; }

        #endregion Properties 
    }
}

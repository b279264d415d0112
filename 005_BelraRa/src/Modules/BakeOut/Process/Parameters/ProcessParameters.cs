/*
 * Bake-out process parameters: the configuration and status publisher handled by ParametersBase,
 * plus the TemperaturesModel that holds the bake-out setpoints and duration.
 */
using Belrador.Common.Modules.Process;
using BelraRa.Infrastructure.Models;
using BelraRa.Modules.Configuration.Models;
using BelraRa.Modules.Temperatures.Models;

namespace BelraRa.Modules.BakeOut.Process.Parameters
{
	internal class ProcessParameters : ParametersBase
	{
		internal ProcessParameters( ConfigurationModel configuration, IProcessStatusPublisher processStatusPublisher, TemperaturesModel temperatures ) : base( configuration, processStatusPublisher)
		{ TemperaturesModel = temperatures; }
		internal TemperaturesModel TemperaturesModel { get; }
	}
}

/*
 * Parameter object handed to diagnostics steps, extending ParametersBase with a Results list that
 * every step built on the same instance appends to.
 */
using BelraRa.Infrastructure.Models;
using BelraRa.Modules.Configuration.Models;
using System.Collections.Generic;

namespace BelraRa.Modules.Diagnostics.Process.Parameters
{
    internal class ProcessParameters : ParametersBase
	{
		internal ProcessParameters(ConfigurationModel configuration, Belrador.Common.Modules.Process.IProcessStatusPublisher processStatusPublisher)
			: base(configuration, processStatusPublisher)
		{
			Results = new List<object>();
		}
		internal List<object> Results { get; }
	}
}

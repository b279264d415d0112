using System.Collections.Generic;
using BelraRa.Modules.Configuration.ViewModels;

namespace BelraRa.Infrastructure.Symbols
{
    /// <summary>
    /// What the 7200's core starts with: the configuration and the names of the processes that
    /// count as keeping the instrument busy.
    /// </summary>
    internal interface I7200StartupParameters
    {
        ConfigurationViewModel Configuration { get; }

        IEnumerable<string> BusyStateProcessNames { get; }
    }
}

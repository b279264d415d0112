using System.Collections.Generic;
using BelraRa.Modules.Configuration.ViewModels;

namespace BelraRa
{
    /// <summary>
    /// What the 7200's core starts with: the configuration and the names of the processes that
    /// count as keeping the instrument busy. It stands in the program's root namespace, where the
    /// core and the factory that makes the parameters find it.
    /// </summary>
    internal interface I7200StartupParameters
    {
        ConfigurationViewModel Configuration { get; }

        IEnumerable<string> BusyStateProcessNames { get; }
    }
}

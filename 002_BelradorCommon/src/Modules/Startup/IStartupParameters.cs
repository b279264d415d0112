using System.Collections.Generic;
using Belrador.Common.Directories;

namespace Belrador.Common.Modules.Startup
{
    /// <summary>
    /// What a program starts with: the processes whose busy state locks the instrument, whether
    /// it runs in test mode, and its folders.
    /// </summary>
    public interface IStartupParameters
    {
        IEnumerable<string> BusyStateProcessNames { get; }

        bool IsTestMode { get; }

        IPaths Paths { get; }
    }
}

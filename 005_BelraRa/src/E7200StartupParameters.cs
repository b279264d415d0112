/*
 * Plain property bag implementing I7200StartupParameters; it holds startup configuration, paths
 * and flags with no logic of its own, so every value is whatever its creator assigns.
 */
using System.Collections.Generic;

using Belrador.Common.Directories;
using BelraRa.Modules.Configuration.ViewModels;

namespace BelraRa
{
    internal class E7200StartupParameters : I7200StartupParameters
    {
        #region Public Properties

        public ConfigurationViewModel Configuration { get; set; }
        public IEnumerable<string> BusyStateProcessNames { get; set; }

        public bool IsTestMode { get; set; }

        public IPaths Paths { get; set; }

        #endregion Public Properties
    }
}

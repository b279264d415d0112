using System.Collections.Generic;
using Belrador.Common.Modules.Navigation.LeftNavBar.Group;

namespace Belrador.Common.Modules.Navigation.LeftNavBar.Map
{
    /// <summary>
    /// The sections of a left navigation bar.
    /// </summary>
    public interface ILeftNavBarMap<TView>
    {
        IEnumerable<LeftNavGroup> Groups { get; }
    }
}

using System;
using Belrador.Common.Modules.HideBehavior;

namespace Belrador.Common.Modules.Navigation.LeftNavBar.Factory.Parameters
{
    /// <summary>
    /// What the left navigation bar shows for one item. The item shows while its section is open:
    /// the section of a top navigation button, or of a navigation item while that is selected.
    /// </summary>
    public interface ILeftNavBarItemParameters
    {
        Guid UniqueId { get; }

        Guid SectionId { get; }

        int Order { get; }

        string Text { get; }

        IHideBehaviorMonitor HideBehaviorMonitor { get; }

        /// <summary>
        /// Whether the item is disabled while a process is busy.
        /// </summary>
        bool IsDisabledWhenBusy { get; }
    }
}

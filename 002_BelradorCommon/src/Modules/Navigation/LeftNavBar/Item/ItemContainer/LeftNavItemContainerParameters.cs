/*
 * Holds a drop-down item's image and the list of sub-items it opens.
 */
using System;
using System.Collections.Generic;
using Belrador.Common.Modules.HideBehavior;
using Belrador.Common.Modules.Navigation.LeftNavBar.Factory.Parameters;

namespace Belrador.Common.Modules.Navigation.LeftNavBar.Item.ItemContainer
{
    /// <summary>
    /// A drop-down button holding sub-commands.
    /// </summary>
    public class LeftNavItemContainerParameters : LeftNavBarItemParametersBase
    {
        private readonly List<ILeftNavBarItemParameters> _Children = new List<ILeftNavBarItemParameters>();

        internal LeftNavItemContainerParameters(Guid sectionId, int order, string text, string image, IHideBehaviorMonitor hideBehaviorMonitor, bool isDisabledWhenBusy)
            : base(sectionId, order, text, hideBehaviorMonitor, isDisabledWhenBusy)
        {
            Image = image;
        }

        public string Image { get; }

        /// <summary>
        /// Exposes the live list as read-only; only AddChildren changes it.
        /// </summary>
        public IReadOnlyList<ILeftNavBarItemParameters> Children => _Children;

        public void AddChildren(IEnumerable<ILeftNavBarItemParameters> children)
        {
            // Appends in the given order and keeps duplicates; a second call adds after the
            // existing children.
            _Children.AddRange(children);
        }
    }
}

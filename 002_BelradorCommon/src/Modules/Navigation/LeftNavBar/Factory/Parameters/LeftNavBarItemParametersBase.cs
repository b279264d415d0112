/*
 * Holds the settings shared by every left navigation bar item, fixed at construction.
 */
using System;
using Belrador.Common.Modules.HideBehavior;

namespace Belrador.Common.Modules.Navigation.LeftNavBar.Factory.Parameters
{
    public abstract class LeftNavBarItemParametersBase : ILeftNavBarItemParameters
    {
        protected LeftNavBarItemParametersBase(Guid sectionId, int order, string text, IHideBehaviorMonitor hideBehaviorMonitor, bool isDisabledWhenBusy)
        {
            // A fresh Guid per instance, so two items with identical settings still differ by
            // UniqueId.
            UniqueId = Guid.NewGuid();
            SectionId = sectionId;
            Order = order;
            Text = text;
            HideBehaviorMonitor = hideBehaviorMonitor;
            IsDisabledWhenBusy = isDisabledWhenBusy;
        }

        public Guid UniqueId { get; }

        public Guid SectionId { get; }

        public int Order { get; }

        public string Text { get; }

        /// <summary>
        /// May be null, since several factory methods pass none.
        /// </summary>
        public IHideBehaviorMonitor HideBehaviorMonitor { get; }

        public bool IsDisabledWhenBusy { get; }
    }
}

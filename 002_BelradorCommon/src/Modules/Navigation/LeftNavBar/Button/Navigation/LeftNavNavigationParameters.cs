using System;
using Belrador.Common.Modules.HideBehavior;
using Belrador.Common.Modules.Navigation.LeftNavBar.Factory.Parameters;

namespace Belrador.Common.Modules.Navigation.LeftNavBar.Button.Navigation
{
    /// <summary>
    /// A button that shows a view. The navigation buttons of one group exclude each other; the
    /// default one is selected when its section opens. Its UniqueId is the section of the items
    /// that show only while it is selected.
    /// </summary>
    public class LeftNavNavigationParameters<TView> : LeftNavBarItemParametersBase
    {
        internal LeftNavNavigationParameters(Guid sectionId, int order, TView view, Guid groupId, string text, string image,
            IHideBehaviorMonitor hideBehaviorMonitor, bool isDisabledWhenBusy, bool isDefaultSelected)
            : base(sectionId, order, text, hideBehaviorMonitor, isDisabledWhenBusy)
        {
            View = view;
            GroupId = groupId;
            Image = image;
            IsDefaultSelected = isDefaultSelected;
        }

        public TView View { get; }

        public Guid GroupId { get; }

        public string Image { get; }

        public bool IsDefaultSelected { get; }
    }
}

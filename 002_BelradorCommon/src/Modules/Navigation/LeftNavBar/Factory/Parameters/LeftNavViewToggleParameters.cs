using System;
using System.Windows.Input;
using Belrador.Common.Modules.HideBehavior;

namespace Belrador.Common.Modules.Navigation.LeftNavBar.Factory.Parameters
{
    /// <summary>
    /// A toggle that shows or hides a view through its toggle command; the toggles of one group
    /// exclude each other.
    /// </summary>
    public class LeftNavViewToggleParameters<TView> : LeftNavBarItemParametersBase
    {
        internal LeftNavViewToggleParameters(Guid sectionId, int order, TView view, string text, ICommand toggleCommand, IHideBehaviorMonitor hideBehaviorMonitor, Guid groupId)
            : base(sectionId, order, text, hideBehaviorMonitor, false)
        {
            View = view;
            ToggleCommand = toggleCommand;
            GroupId = groupId;
        }

        public TView View { get; }

        public ICommand ToggleCommand { get; }

        public Guid GroupId { get; }
    }
}

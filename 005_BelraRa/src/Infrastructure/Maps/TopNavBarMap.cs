using Belrador.Common.Modules.Navigation.TopNavBar.Enums;
using Belrador.Common.Modules.Navigation.TopNavBar.Map;
using BelraRa.Infrastructure.Enums;

namespace BelraRa.Infrastructure.Maps
{
    // The enum, not the BelraRa.Views namespace of the program's views, which an unqualified
    // Views would name from here.
    using Views = BelraRa.Infrastructure.Enums.Views;

    /// <summary>
    /// Registers the buttons of the top navigation bar, linking most of them to a view.
    /// </summary>
    internal sealed class TopNavBarMap : TopNavBarMapBase<Views>
    {
        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>
        /// The instance.
        /// </value>
        public static TopNavBarMap Instance { get; } = new TopNavBarMap();

        /// <summary>
        /// Prevents a default instance of the <see cref="TopNavBarMap" /> class from being created.
        /// </summary>
        private TopNavBarMap()
        {
            // The sequence button is the only one registered with the first flag set, so it is set
            // apart from the other view buttons.
            RegisterButtonToView(TopNavButtonType.GeneralView5, Views.Sequence, "SEQUENCE", null, true, false);
            RegisterButtonToView(TopNavButtonType.GeneralView1, Views.Display, "VIEW", null, false, false);
            RegisterButtonToView(TopNavButtonType.GeneralView6, Views.Method, "METHOD", null, false, false);
            RegisterButtonToView(TopNavButtonType.GeneralView9, Views.LeakCheck, "LEAK CHECK", null, false, false);
            // Settings is registered without a view, and it is the only button with the last flag
            // set.
            RegisterButton(TopNavButtonType.Settings, "SETTINGS", null, false, true);
        }
    }
}

using Belrador.Common.Modules.Navigation.TabControl.Enums;
using Belrador.Common.Modules.Navigation.TabControl.Map;
using BelraRa.Infrastructure.Enums;

namespace BelraRa.Infrastructure.Maps
{
    // The enum, not the BelraRa.Views namespace of the program's views, which an unqualified
    // Views would name from here.
    using Views = BelraRa.Infrastructure.Enums.Views;

    /// <summary>
    /// Assigns views to tab groups; only views listed here are placed in the main tab group.
    /// </summary>
    internal sealed class TabItemViewMap : TabItemViewMapBase<Views>
    {
        /// <summary>
        /// Gets the instance.
        /// </summary>
        public static TabItemViewMap Instance { get; } = new TabItemViewMap();
        /// <summary>
        /// Prevents a default instance of the <see cref="TabItemViewMap" /> class from being created.
        /// </summary>
        private TabItemViewMap()
        {
            // Every view listed is placed in the main tab group; the diagnostics views are not
            // listed, so they get no tab placement from this map.
            MapViewToTabItem(Views.Sequence, ViewType.Main);
            MapViewToTabItem(Views.Display, ViewType.Main);
            MapViewToTabItem(Views.Configuration, ViewType.Main);
            MapViewToTabItem(Views.Override, ViewType.Main);
            MapViewToTabItem(Views.Temperatures, ViewType.Main);
            MapViewToTabItem(Views.ValveCalibration, ViewType.Main);
            MapViewToTabItem(Views.RealTimeCalibration, ViewType.Main);
            // Each calibration view for a separate add-on is listed on its own, so each gets its
            // own tab entry.
            MapViewToTabItem(Views.Unical7200, ViewType.Main);
            MapViewToTabItem(Views.Unical7650, ViewType.Main);
            MapViewToTabItem(Views.UnicalTowers, ViewType.Main);
            MapViewToTabItem(Views.Method, ViewType.Main);
            MapViewToTabItem(Views.LeakCheck, ViewType.Main);
            MapViewToTabItem(Views.FlowRate, ViewType.Main);
        }
    }
}

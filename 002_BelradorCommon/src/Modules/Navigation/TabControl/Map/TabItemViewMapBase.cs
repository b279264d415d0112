using Belrador.Common.Modules.Map.Base;
using Belrador.Common.Modules.Navigation.TabControl.Enums;

namespace Belrador.Common.Modules.Navigation.TabControl.Map
{
    /// <summary>
    /// Which views are shown as tabs, and in which tab area.
    /// </summary>
    public abstract class TabItemViewMapBase<TView> : GenericMapBase<TView, ViewType>
    {
        protected void MapViewToTabItem(TView view, ViewType viewType)
        {
            AddMapItem(view, viewType);
        }
    }
}

using Belrador.Common.Modules.Navigation.TabControl.Enums;

namespace Belrador.Common.Modules.Navigation.TabControl.Item
{
    /// <summary>
    /// A tab: the area it shows in and the view model its view shows.
    /// </summary>
    public interface ITabItem
    {
        ViewType ViewType { get; }

        object ViewModel { get; }
    }
}

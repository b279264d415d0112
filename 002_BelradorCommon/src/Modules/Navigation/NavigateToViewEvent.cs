using Prism.Events;

namespace Belrador.Common.Modules.Navigation
{
    /// <summary>
    /// A navigation button asked for a view to be shown.
    /// </summary>
    public class NavigateToViewEvent<TView> : PubSubEvent<TView>
    {
    }
}

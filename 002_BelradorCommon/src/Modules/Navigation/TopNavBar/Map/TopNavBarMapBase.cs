using Belrador.Common.Modules.Map.Base;
using Belrador.Common.Modules.Navigation.TopNavBar.Button;
using Belrador.Common.Modules.Navigation.TopNavBar.Enums;

namespace Belrador.Common.Modules.Navigation.TopNavBar.Map
{
    /// <summary>
    /// The buttons of the top navigation bar in the order they are registered.
    /// </summary>
    public abstract class TopNavBarMapBase<TView> : GenericMapBase<TopNavButtonType, TopNavButton<TView>>
    {
        /// <summary>
        /// A button that shows the view and opens its left navigation section.
        /// </summary>
        protected void RegisterButtonToView(TopNavButtonType type, TView view, string text, string image, bool isDefaultSelected, bool isAlignedRight)
        {
            AddMapItem(type, new TopNavButton<TView>(type, true, view, text, image, isDefaultSelected, isAlignedRight));
        }

        /// <summary>
        /// A button that only opens its left navigation section.
        /// </summary>
        protected void RegisterButton(TopNavButtonType type, string text, string image, bool isDefaultSelected, bool isAlignedRight)
        {
            AddMapItem(type, new TopNavButton<TView>(type, false, default(TView), text, image, isDefaultSelected, isAlignedRight));
        }
    }
}

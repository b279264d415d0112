/*
 * Pairs a view model with its view type and the given event aggregator for a tab control to
 * display; every value is fixed at construction.
 */
using Belrador.Common.Modules.Navigation.TabControl.Enums;
using Prism.Events;

namespace Belrador.Common.Modules.Navigation.TabControl.Item
{
    /// <summary>
    /// The tab of one view.
    /// </summary>
    public class TabItem<TView> : ITabItem
    {
        public TabItem(IEventAggregator eventAggregator, ViewType viewType, object viewModel)
        {
            EventAggregator = eventAggregator;
            ViewType = viewType;
            ViewModel = viewModel;
        }

        public ViewType ViewType { get; }

        public object ViewModel { get; }

        /// <summary>
        /// Visible to derived tabs only.
        /// </summary>
        protected IEventAggregator EventAggregator { get; }
    }
}

using Belrador.Common.Modules.Navigation.TabControl.Item;
using Belrador.MVVM.ViewModels.Base;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Maps;
using Prism.Events;

namespace BelraRa.Modules.Display.ViewModels.CtsC2
{
    // The enum, not the BelraRa.Views namespace of the program's views, which an unqualified
    // Views would name from here.
    using Views = BelraRa.Infrastructure.Enums.Views;

    /// <summary>
    /// Background view model whose only job is to register a tab for the display view.
    /// </summary>
    public sealed class WhiteBackgroundViewModel : BelradorViewModelBase
    {
        internal WhiteBackgroundViewModel(IEventAggregator eventAggregator) : base(eventAggregator)
        {
            // The tab content comes from the view map entry for the display view, with this
            // instance as its data context.
            ViewTab = new TabItem<Views>(eventAggregator, TabItemViewMap.Instance[Views.Display], this);
        }

        #region Properties
        public ITabItem ViewTab { get; }
        #endregion Properties
    }
}

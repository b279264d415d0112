/*
 * Keeps the tab control in step with navigation. The constructor subscribes OnNavigateToView to
 * NavigateToViewEvent<TView>, and Dispose removes that subscription once. A published view that
 * both maps hold becomes SelectedView and gets a new TabItem built from its two map entries. A
 * view missing from either map leaves both properties as they were. With a null event aggregator
 * there is no subscription to add or remove.
 */
using System;
using Belrador.Common.Modules.Navigation;
using Belrador.Common.Modules.Navigation.Maps;
using Belrador.Common.Modules.Navigation.TabControl.Item;
using Belrador.Common.Modules.Navigation.TabControl.Map;
using Prism.Events;
using Prism.Mvvm;

namespace Belrador.Common.Modules.TabControl.ViewModels
{
    /// <summary>
    /// Shows the tab of the view that navigation asks for, if that view is a tab; other views
    /// leave the selected tab as it is.
    /// </summary>
    public abstract class TabControlViewModelBase<TView> : BindableBase, IDisposable
    {
        #region Fields
        private readonly IEventAggregator _EventAggregator;
        private readonly TabItemViewMapBase<TView> _TabItemViewMap;
        private readonly ViewModelMapBase<TView> _ViewModelMap;
        private ITabItem _SelectedTab;
        private bool _Disposed;
        #endregion

        #region Constructors
        protected TabControlViewModelBase(IEventAggregator eventAggregator, TabItemViewMapBase<TView> tabItemViewMap, ViewModelMapBase<TView> viewModelMap)
        {
            _EventAggregator = eventAggregator;
            _TabItemViewMap = tabItemViewMap;
            _ViewModelMap = viewModelMap;
            // The true argument asks Prism to keep a strong reference to the handler, so it stays
            // subscribed until Dispose removes it.
            _EventAggregator?.GetEvent<NavigateToViewEvent<TView>>().Subscribe(OnNavigateToView, true);
        }
        #endregion

        #region Properties
        public ITabItem SelectedTab
        {
            get { return _SelectedTab; }
            private set { SetProperty(ref _SelectedTab, value); }
        }

        public TView SelectedView { get; private set; }
        #endregion

        #region Methods
        private void OnNavigateToView(TView view)
        {
            // Both maps must contain the view, because the indexers below would throw on a missing
            // key.
            if (!_TabItemViewMap.ContainsKey(view) || !_ViewModelMap.ContainsKey(view))
                return;

            SelectedView = view;
            // A new TabItem is created on every accepted navigation, even back to the view already
            // shown.
            SelectedTab = new TabItem<TView>(_EventAggregator, _TabItemViewMap[view], _ViewModelMap[view]);
        }

        public void Dispose()
        {
            // The _Disposed flag turns a second Dispose into a no-op.
            if (_Disposed)
                return;
            _EventAggregator?.GetEvent<NavigateToViewEvent<TView>>().Unsubscribe(OnNavigateToView);
            _Disposed = true;
        }
        #endregion
    }
}

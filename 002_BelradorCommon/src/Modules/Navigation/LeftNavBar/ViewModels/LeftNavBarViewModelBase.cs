/*
 * Builds the left navigation items from the map's groups and keeps their visibility, enabled state
 * and selection in step with the top navigation buttons, hide behavior events, busy state and
 * default method. Every item is created once in the constructor, nested children included, and
 * recorded in a flat list. The top-level items form the source of the bound Items collection. Any
 * change that can move an item in or out of an open section ends in Refresh, which recomputes
 * every item's state from scratch and rebuilds Items. Selecting a navigation item deselects the
 * others of its group, publishes its view and refreshes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Belrador.Common.Modules.ApplicationStatus.ViewModels;
using Belrador.Common.Modules.HideBehavior;
using Belrador.Common.Modules.Method.Maps;
using Belrador.Common.Modules.Method.Models;
using Belrador.Common.Modules.Navigation.LeftNavBar.Button.Navigation;
using Belrador.Common.Modules.Navigation.LeftNavBar.Factory.Parameters;
using Belrador.Common.Modules.Navigation.LeftNavBar.Item.Base;
using Belrador.Common.Modules.Navigation.LeftNavBar.Item.ItemContainer;
using Belrador.Common.Modules.Navigation.LeftNavBar.Map;
using Belrador.Common.Modules.Navigation.TopNavBar.Button;
using Belrador.MVVM.ViewModels.Base;
using Prism.Events;

namespace Belrador.Common.Modules.Navigation.LeftNavBar.ViewModels
{
    /// <summary>
    /// The left navigation bar: shows the section of the selected top navigation button, and in
    /// it the items of the navigation buttons that are selected. Hide behavior monitors hide items,
    /// and items that are disabled when busy are disabled while any process is busy.
    /// </summary>
    public abstract class LeftNavBarViewModelBase<TView> : BelradorViewModelBase, IDisposable
    {
        #region Fields
        /// <summary>
        /// Every item created, at any depth. Children are added before their parent because
        /// CreateItem recurses before it records the item.
        /// </summary>
        private readonly List<LeftNavBarItem> _AllItems = new List<LeftNavBarItem>();
        /// <summary>
        /// Only the items made directly from the map groups; these are the only ones Refresh may
        /// put into Items.
        /// </summary>
        private readonly List<LeftNavBarItem> _TopLevelItems = new List<LeftNavBarItem>();
        private readonly List<TopNavButton<TView>> _TopNavButtons;
        private readonly IsBusyViewModel _IsBusyViewModel;
        private bool _Disposed;
        #endregion

        #region Constructors
        protected LeftNavBarViewModelBase(IEventAggregator eventAggregator, ILeftNavBarMap<TView> map, IEnumerable<TopNavButton<TView>> topNavButtons)
            : base(eventAggregator)
        {
            Items = new ObservableCollection<LeftNavBarItem>();
            // Groups are flattened in map order, so Items keeps the map's order of groups and of
            // items within them.
            foreach (ILeftNavBarItemParameters parameters in map.Groups.SelectMany(q => q.Items))
                _TopLevelItems.Add(CreateItem(parameters));

            // The sequence is copied once so that Refresh, the handlers and Dispose all work with
            // the same buttons.
            _TopNavButtons = topNavButtons.ToList();
            foreach (TopNavButton<TView> button in _TopNavButtons)
                button.PropertyChanged += TopNavButton_PropertyChanged;

            // The subscription keeps a strong reference (last argument true) and is delivered on
            // the UI thread, so hide changes can update items bound to the view.
            EventAggregator?.GetEvent<HideBehaviorChangedEvent>().Subscribe(OnHideBehaviorChanged, ThreadOption.UIThread, true);
            _IsBusyViewModel = new IsBusyViewModel(eventAggregator);
            // Any property change of the busy view model, not only IsBusy, triggers a full
            // Refresh.
            _IsBusyViewModel.PropertyChanged += (s, e) => Refresh();
        }
        #endregion

        #region Properties
        /// <summary>
        /// The items of the open sections: that of the selected top navigation button and those
        /// of its selected navigation buttons.
        /// </summary>
        public ObservableCollection<LeftNavBarItem> Items { get; }
        #endregion

        #region Public Methods
        public void Refresh()
        {
            // With no selected top button the id is Guid.Empty, which is still added to the open
            // set, so items whose SectionId is Guid.Empty then count as open.
            Guid sectionId = _TopNavButtons.FirstOrDefault(q => q.IsSelected)?.UniqueId ?? Guid.Empty;
            // A selected navigation item opens its own section. For example, with top button A and
            // navigation item N selected, items whose SectionId is A's id or N's id are open.
            HashSet<Guid> openSections = new HashSet<Guid>(_AllItems
                .Where(q => q.IsSelected && q.Parameters is LeftNavNavigationParameters<TView>)
                .Select(q => q.Parameters.UniqueId)) { sectionId };
            bool isBusy = _IsBusyViewModel.IsBusy;

            foreach (LeftNavBarItem item in _AllItems)
            {
                // An item without a hide monitor is never hidden by this rule; state is recomputed
                // for every item, children included.
                item.IsVisible = openSections.Contains(item.Parameters.SectionId)
                    && !(item.Parameters.HideBehaviorMonitor?.IsHidden ?? false);
                // Busy disables only items flagged IsDisabledWhenBusy; all others stay enabled.
                item.IsEnabled = !(isBusy && item.Parameters.IsDisabledWhenBusy);
            }

            // Items is rebuilt from the top-level list on every call, so it holds only top-level
            // items of open sections, in map order. Children are reached through each item's
            // Children.
            Items.Clear();
            foreach (LeftNavBarItem item in _TopLevelItems.Where(q => openSections.Contains(q.Parameters.SectionId)))
                Items.Add(item);
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Follows the default method of the program: the editor pages of the new default method
        /// show and its default page is selected.
        /// </summary>
        protected void ConnectMethodViewNavigation<TMethod>(MethodViewItemMap<TMethod, TView> methodViewItemMap)
        {
            EventAggregator?.GetEvent<DefaultMethodChangedEvent>().Subscribe(e =>
            {
                // The hide monitors are updated first, so that the lookup below sees the hidden
                // states that follow from the new default method.
                UpdateHideBehavior(e.Model, e.Extension);

                MethodItemViewMapBase<TMethod, TView> viewMap = methodViewItemMap.Values.FirstOrDefault(q => q.Extension == e.Extension);
                MethodViewItem<TView> page = viewMap?.Values.FirstOrDefault(q => q.IsDefault);
                // Only navigation items with a hide monitor that is not hidden qualify. If no view
                // map, default page or matching item exists, nothing is selected. Selecting the
                // item publishes its view through NavigationItem_PropertyChanged.
                LeftNavBarItem item = page == null ? null : _AllItems.FirstOrDefault(q =>
                    q.Parameters is LeftNavNavigationParameters<TView> navigation && Equals(navigation.View, page.View)
                    && navigation.HideBehaviorMonitor != null && !navigation.HideBehaviorMonitor.IsHidden);
                if (item != null)
                    item.IsSelected = true;
            }, ThreadOption.UIThread, true);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Builds an item and, depth first, its children. The item is recorded in _AllItems after
        /// its children, and is wired for selection only if it is a navigation item.
        /// </summary>
        private LeftNavBarItem CreateItem(ILeftNavBarItemParameters parameters)
        {
            LeftNavBarItem item;
            switch (parameters)
            {
                case LeftNavCommandParameters command:
                    item = new LeftNavBarItem(parameters, command.Command, command.CommandParameter, command.SecondLine, command.IsSeparator, false);
                    break;
                case LeftNavViewToggleParameters<TView> toggle:
                    item = new LeftNavBarItem(parameters, toggle.ToggleCommand, toggle.View, null, false, false);
                    break;
                default:
                    // Navigation parameters fall through to this case as well; the final argument
                    // is true only for them.
                    item = new LeftNavBarItem(parameters, null, null, null, false, parameters is LeftNavNavigationParameters<TView>);
                    break;
            }

            // Container children are built recursively but never enter _TopLevelItems, so they
            // reach the view only through their parent.
            if (parameters is LeftNavItemContainerParameters container)
            {
                foreach (ILeftNavBarItemParameters child in container.Children)
                    item.Children.Add(CreateItem(child));
            }

            if (parameters is LeftNavNavigationParameters<TView>)
                item.PropertyChanged += NavigationItem_PropertyChanged;

            _AllItems.Add(item);
            return item;
        }

        private void NavigationItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var item = (LeftNavBarItem)sender;
            // Only an item becoming selected counts. Deselecting the other items below re-enters
            // this handler, which then returns here.
            if (e.PropertyName != nameof(LeftNavBarItem.IsSelected) || !item.IsSelected)
                return;

            var navigation = (LeftNavNavigationParameters<TView>)item.Parameters;
            // Navigation items sharing a GroupId are mutually exclusive, across all sections and
            // depths.
            foreach (LeftNavBarItem other in _AllItems.Where(q => q != item
                && q.Parameters is LeftNavNavigationParameters<TView> o && o.GroupId == navigation.GroupId))
                other.IsSelected = false;

            EventAggregator?.GetEvent<NavigateToViewEvent<TView>>().Publish(navigation.View);
            // Refresh is needed because the newly selected navigation item opens its own section.
            Refresh();
        }

        private void TopNavButton_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var button = (TopNavButton<TView>)sender;
            if (e.PropertyName != nameof(TopNavButton<TView>.IsSelected) || !button.IsSelected)
                return;

            // Refresh runs first so that IsVisible reflects the new section before the view to
            // open is chosen.
            Refresh();
            // A section opens on the view of its selected navigation, or else on its default one.
            List<LeftNavBarItem> navigations = _AllItems.Where(q => q.Parameters.SectionId == button.UniqueId && q.Parameters is LeftNavNavigationParameters<TView>).ToList();
            LeftNavBarItem selected = navigations.FirstOrDefault(q => q.IsSelected && q.IsVisible);
            if (selected != null)
            {
                EventAggregator?.GetEvent<NavigateToViewEvent<TView>>().Publish(((LeftNavNavigationParameters<TView>)selected.Parameters).View);
            }
            else
            {
                // If no visible item of the section is selected, the first visible default one is
                // selected, which publishes its view through NavigationItem_PropertyChanged. With
                // neither, nothing is published.
                LeftNavBarItem item = navigations.FirstOrDefault(q => q.IsVisible && ((LeftNavNavigationParameters<TView>)q.Parameters).IsDefaultSelected);
                if (item != null)
                    item.IsSelected = true;
            }
        }

        private void OnHideBehaviorChanged(HideBehaviorChangedEventArgs e)
        {
            UpdateHideBehavior(e.Key, e.Value);
        }

        private void UpdateHideBehavior(string key, object value)
        {
            // Distinct makes a monitor shared by several items update once; one Refresh afterwards
            // applies all new hidden states.
            foreach (IHideBehaviorMonitor monitor in _AllItems.Select(q => q.Parameters.HideBehaviorMonitor).Where(q => q != null).Distinct())
                monitor.Update(key, value);
            Refresh();
        }

        #endregion

        #region IDisposable
        public void Dispose()
        {
            // A second call does nothing.
            if (_Disposed)
                return;

            foreach (TopNavButton<TView> button in _TopNavButtons)
                button.PropertyChanged -= TopNavButton_PropertyChanged;
            EventAggregator?.GetEvent<HideBehaviorChangedEvent>().Unsubscribe(OnHideBehaviorChanged);
            // The busy view model was created by this instance, so it is disposed here.
            _IsBusyViewModel.Dispose();
            _Disposed = true;
        }
        #endregion
    }
}

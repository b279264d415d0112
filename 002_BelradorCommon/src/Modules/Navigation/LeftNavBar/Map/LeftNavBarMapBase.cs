using System;
using System.Collections.Generic;
using System.Linq;
using Belrador.Common.Modules.HideBehavior;
using Belrador.Common.Modules.Method.Maps;
using Belrador.Common.Modules.Method.ViewModels;
using Belrador.Common.Modules.Navigation.LeftNavBar.Button.Navigation;
using Belrador.Common.Modules.Navigation.LeftNavBar.Factory.Parameters;
using Belrador.Common.Modules.Navigation.LeftNavBar.Group;
using Belrador.Common.Modules.Navigation.LeftNavBar.Item.ItemContainer;
using Belrador.Common.Modules.Navigation.Maps;
using Belrador.Common.Modules.Navigation.TopNavBar.Enums;
using Belrador.Common.Modules.Navigation.TopNavBar.Map;
using Belrador.Common.Modules.Process;
using Belrador.Common.Modules.Process.Commands;
using Belrador.MVVM.Modules.FileCommands;

namespace Belrador.Common.Modules.Navigation.LeftNavBar.Map
{
    /// <summary>
    /// The left navigation bar of a program, built by the derived map: items made by section
    /// factories are added with AddMapItem and gathered into one group per section, in the order
    /// they are added. The sections of the top navigation buttons open with those buttons.
    /// </summary>
    public abstract class LeftNavBarMapBase<TProcessKey, TView> : ILeftNavBarMap<TView>
    {
        #region Fields
        private readonly List<LeftNavGroup> _Groups = new List<LeftNavGroup>();
        private readonly ProcessMapBase<TProcessKey> _ProcessMap;
        private readonly ViewModelMapBase<TView> _ViewModelMap;
        private readonly TopNavBarMapBase<TView> _TopNavBarMap;
        #endregion

        #region Constructors
        protected LeftNavBarMapBase(ProcessMapBase<TProcessKey> processMap, ViewModelMapBase<TView> viewModelMap, TopNavBarMapBase<TView> topNavBarMap)
        {
            _ProcessMap = processMap;
            _ViewModelMap = viewModelMap;
            _TopNavBarMap = topNavBarMap;
        }
        #endregion

        #region Properties
        public IEnumerable<LeftNavGroup> Groups => _Groups;
        #endregion

        #region Methods
        protected void AddMapItem(ILeftNavBarItemParameters item)
        {
            LeftNavGroup group = _Groups.FirstOrDefault(q => q.SectionId == item.SectionId);
            if (group == null)
            {
                group = new LeftNavGroup(item.SectionId);
                _Groups.Add(group);
            }
            group.Add(item);
        }

        /// <summary>
        /// A factory for the section that the top navigation button opens.
        /// </summary>
        protected LeftNavNavigationSectionFactory<TView> GetNewTopNavChildSectionFactory(TopNavButtonType type, int order)
        {
            return new LeftNavNavigationSectionFactory<TView>(_TopNavBarMap[type].UniqueId, order);
        }

        /// <summary>
        /// A factory for the section that shows while the navigation item with the id is selected.
        /// </summary>
        protected LeftNavNavigationSectionFactory<TView> GetNewLeftNavChildSectionFactory(Guid parentId, int order)
        {
            return new LeftNavNavigationSectionFactory<TView>(parentId, order);
        }

        protected T GetProcess<T>(TProcessKey key) where T : ProcessBase
        {
            return _ProcessMap.GetProcess<T>(key);
        }

        protected T GetViewModel<T>()
        {
            return _ViewModelMap.GetViewModel<T>();
        }

        protected T GetViewModel<T>(TView view)
        {
            return _ViewModelMap.GetViewModel<T>(view);
        }

        /// <summary>
        /// Adds a FILE entry with the file commands of each method type's editor and a navigation
        /// item for each of its editor pages. They show only while the type is the default method
        /// of the program (model).
        /// </summary>
        protected void MapMethodModule<TMethod>(MethodViewModelBase<TMethod, TView> methodViewModel, LeftNavNavigationSectionFactory<TView> factory, string model)
        {
            foreach (MethodItemViewMapBase<TMethod, TView> viewMap in methodViewModel.MethodViewItemMap.Values)
            {
                Guid groupId = Guid.NewGuid();
                IHideBehaviorMonitor monitor = IHideBehaviorMonitorFactory.CreateSingleValueMonitor(viewMap.Extension, IdMatchBehavior.False, model);
                IFileCommands fileCommands = (IFileCommands)methodViewModel.MethodMap[viewMap.MethodType];
                LeftNavItemContainerParameters fileContainer = factory.CreateItemContainer("FILE", null, monitor, false);
                fileContainer.AddChildren(new List<ILeftNavBarItemParameters>
                {
                    factory.CreateSubCommand(fileCommands.LoadDefaultCommand, "New Method"),
                    factory.CreateSubCommand(fileCommands.LoadCommand, "Open Method"),
                    factory.CreateSubCommand(fileCommands.SaveDefaultCommand, "Save Method"),
                    factory.CreateSubCommand(fileCommands.SaveCommand, "Save Method As")
                });
                AddMapItem(fileContainer);
                foreach (MethodViewItem<TView> page in viewMap.Values)
                {
                    AddMapItem(new LeftNavNavigationParameters<TView>(factory.SectionId, factory.Order, page.View, groupId, page.Text, null,
                        monitor, false, page.IsDefault));
                }
            }
        }
        #endregion
    }
}

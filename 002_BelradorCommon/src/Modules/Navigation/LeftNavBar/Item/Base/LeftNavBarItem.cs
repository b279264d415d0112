/*
 * Wraps the parameters of one left navigation item for binding in the view. The command, its
 * parameter, the second line and the item's kind are fixed when it is built. Visibility, enabled
 * state and selection are the only values that change; their setters raise change notifications
 * through SetProperty.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using Belrador.Common.Modules.Navigation.LeftNavBar.Factory.Parameters;
using Prism.Mvvm;

namespace Belrador.Common.Modules.Navigation.LeftNavBar.Item.Base
{
    /// <summary>
    /// An item of the left navigation bar as the view shows it: a command, a navigation or view
    /// toggle button (selectable), a container with children, or a separator.
    /// </summary>
    public class LeftNavBarItem : BindableBase
    {
        /// <summary>
        /// Every item starts visible and enabled; only the setters below change that.
        /// </summary>
        private bool _IsVisible = true;
        private bool _IsEnabled = true;
        private bool _IsSelected;

        internal LeftNavBarItem(ILeftNavBarItemParameters parameters, ICommand command, object commandParameter, string secondLine, bool isSeparator, bool isNavigation)
        {
            IsNavigation = isNavigation;
            Parameters = parameters;
            Command = command;
            CommandParameter = commandParameter;
            SecondLine = secondLine;
            IsSeparator = isSeparator;
            // Starts empty and is never null, so the view can bind to Children even for items that
            // are not containers.
            Children = new ObservableCollection<LeftNavBarItem>();
        }

        public ILeftNavBarItemParameters Parameters { get; }

        /// <summary>
        /// Read from Parameters on each call, so Parameters must not be null.
        /// </summary>
        public string Text => Parameters.Text;

        public string SecondLine { get; }

        public ICommand Command { get; }

        public object CommandParameter { get; }

        public bool IsSeparator { get; }

        public bool HasCommand => Command != null;

        /// <summary>
        /// A navigation button, selected rather than run.
        /// </summary>
        public bool IsNavigation { get; }

        /// <summary>
        /// Decided by the type of the parameters, not by a constructor flag.
        /// </summary>
        public bool IsContainer => Parameters is ItemContainer.LeftNavItemContainerParameters;

        public ObservableCollection<LeftNavBarItem> Children { get; }

        public bool IsVisible
        {
            get { return _IsVisible; }
            // SetProperty notifies only when the new value differs from the stored one.
            set { SetProperty(ref _IsVisible, value); }
        }

        public bool IsEnabled
        {
            get { return _IsEnabled; }
            set { SetProperty(ref _IsEnabled, value); }
        }

        public bool IsSelected
        {
            get { return _IsSelected; }
            set { SetProperty(ref _IsSelected, value); }
        }
    }
}

/*
 * Builds parameter objects for the items of one left navigation section and stamps each with the
 * section id and order given at construction. The methods differ mainly in which optional settings
 * they fill: hide monitor, image, command parameter, and whether the item is disabled while busy.
 */
using System;
using System.Windows.Input;
using Belrador.Common.Modules.HideBehavior;
using Belrador.Common.Modules.Navigation.LeftNavBar.Button.Navigation;
using Belrador.Common.Modules.Navigation.LeftNavBar.Factory.Parameters;
using Belrador.Common.Modules.Navigation.LeftNavBar.Item.ItemContainer;

namespace Belrador.Common.Modules.Navigation.LeftNavBar.Map
{
    /// <summary>
    /// Makes the items of one left navigation section.
    /// </summary>
    public class LeftNavNavigationSectionFactory<TView>
    {
        internal LeftNavNavigationSectionFactory(Guid sectionId, int order)
        {
            SectionId = sectionId;
            Order = order;
        }

        public Guid SectionId { get; }

        public int Order { get; }

        public LeftNavItemContainerParameters CreateItemContainer(string text, string image, IHideBehaviorMonitor hideBehaviorMonitor, bool isDisabledWhenBusy = true)
        {
            // Containers are disabled while busy unless told otherwise.
            return new LeftNavItemContainerParameters(SectionId, Order, text, image, hideBehaviorMonitor, isDisabledWhenBusy);
        }

        public ILeftNavBarItemParameters CreateSubCommand(ICommand command, string text, string commandParameter = null, bool isDisabledWhenBusy = true)
        {
            // Passes null where CreateMultiLineCommand passes its second line, and no hide
            // monitor.
            return new LeftNavCommandParameters(SectionId, Order, command, text, null, commandParameter, null, isDisabledWhenBusy);
        }

        public ILeftNavBarItemParameters CreateSubCommand(ICommand command, string text, IHideBehaviorMonitor hideBehaviorMonitor, object commandParameter = null)
        {
            // With a hide monitor, the sub-command is always disabled while busy, and its
            // parameter may be any object, not only a string.
            return new LeftNavCommandParameters(SectionId, Order, command, text, null, commandParameter, hideBehaviorMonitor, true);
        }

        public ILeftNavBarItemParameters CreateSubCommandSeparator(IHideBehaviorMonitor hideBehaviorMonitor = null)
        {
            // A separator has no command or text and stays enabled while busy.
            return new LeftNavCommandParameters(SectionId, Order, null, null, null, null, hideBehaviorMonitor, false);
        }

        public ILeftNavBarItemParameters CreateSingleLineCommand(ICommand command, string text, object commandParameter = null)
        {
            // Single-line commands are never disabled while busy and have no hide monitor.
            return new LeftNavCommandParameters(SectionId, Order, command, text, null, commandParameter, null, false);
        }

        public ILeftNavBarItemParameters CreateMultiLineCommand(ICommand command, string firstLine, string secondLine, object commandParameter = null, bool isEnabledWhenBusy = false)
        {
            // The flag is inverted: the default isEnabledWhenBusy of false gives
            // isDisabledWhenBusy true, and passing true leaves the command enabled while busy.
            return new LeftNavCommandParameters(SectionId, Order, command, firstLine, secondLine, commandParameter, null, !isEnabledWhenBusy);
        }

        public ILeftNavBarItemParameters CreateViewToggleCommand(TView view, string text, ICommand toggleCommand, Guid groupId)
        {
            // Same as the overload below, with no hide monitor.
            return CreateViewToggleCommand(view, text, toggleCommand, null, groupId);
        }

        public ILeftNavBarItemParameters CreateViewToggleCommand(TView view, string text, ICommand toggleCommand, IHideBehaviorMonitor hideBehaviorMonitor, Guid groupId)
        {
            return new LeftNavViewToggleParameters<TView>(SectionId, Order, view, text, toggleCommand, hideBehaviorMonitor, groupId);
        }

        public LeftNavNavigationParameters<TNavigationView> CreateNavigation<TNavigationView>(TNavigationView view, Guid groupId, string text,
            bool isDisabledWhenBusy = true, string image = null, bool isDefaultSelected = false)
        {
            // Navigation items carry their own view type, which need not be the factory's TView.
            return new LeftNavNavigationParameters<TNavigationView>(SectionId, Order, view, groupId, text, image, null, isDisabledWhenBusy, isDefaultSelected);
        }

        public LeftNavNavigationParameters<TNavigationView> CreateNavigation<TNavigationView>(TNavigationView view, Guid groupId, string text, IHideBehaviorMonitor hideBehaviorMonitor)
        {
            // This overload fixes the rest: no image, disabled while busy, and not selected by
            // default.
            return new LeftNavNavigationParameters<TNavigationView>(SectionId, Order, view, groupId, text, null, hideBehaviorMonitor, true, false);
        }
    }
}

using System;
using System.Windows.Input;
using Belrador.Common.Modules.HideBehavior;

namespace Belrador.Common.Modules.Navigation.LeftNavBar.Factory.Parameters
{
    /// <summary>
    /// A button or menu entry that runs a command with its parameter. A command without a command
    /// is a separator; a second line of text makes a two-line button.
    /// </summary>
    public class LeftNavCommandParameters : LeftNavBarItemParametersBase
    {
        internal LeftNavCommandParameters(Guid sectionId, int order, ICommand command, string text, string secondLine, object commandParameter,
            IHideBehaviorMonitor hideBehaviorMonitor, bool isDisabledWhenBusy)
            : base(sectionId, order, text, hideBehaviorMonitor, isDisabledWhenBusy)
        {
            Command = command;
            SecondLine = secondLine;
            CommandParameter = commandParameter;
        }

        public ICommand Command { get; }

        public object CommandParameter { get; }

        public string SecondLine { get; }

        public bool IsSeparator => Command == null;
    }
}

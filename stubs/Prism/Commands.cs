// Stand-in for Prism.Commands (Prism is not served by any registry here): CompositeCommand
// with the members the program calls, written from its callers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace Prism.Commands
{
    /// <summary>
    /// Runs every registered command; it can execute only while all of them can.
    /// </summary>
    public class CompositeCommand : ICommand
    {
        private readonly List<ICommand> _RegisteredCommands = new List<ICommand>();

        public event EventHandler CanExecuteChanged;

        public IList<ICommand> RegisteredCommands
        {
            get
            {
                lock (_RegisteredCommands)
                    return _RegisteredCommands.ToList();
            }
        }

        public virtual void RegisterCommand(ICommand command)
        {
            if (command == null)
                throw new ArgumentNullException(nameof(command));
            if (command == this)
                throw new ArgumentException("A composite command cannot register itself.", nameof(command));

            lock (_RegisteredCommands)
            {
                if (_RegisteredCommands.Contains(command))
                    throw new InvalidOperationException("The command is already registered.");
                _RegisteredCommands.Add(command);
            }

            command.CanExecuteChanged += OnRegisteredCommandCanExecuteChanged;
            OnCanExecuteChanged();
        }

        public virtual void UnregisterCommand(ICommand command)
        {
            bool removed;
            lock (_RegisteredCommands)
                removed = _RegisteredCommands.Remove(command);

            if (!removed)
                return;
            command.CanExecuteChanged -= OnRegisteredCommandCanExecuteChanged;
            OnCanExecuteChanged();
        }

        public virtual bool CanExecute(object parameter)
        {
            List<ICommand> commands = (List<ICommand>)RegisteredCommands;
            return commands.Count > 0 && commands.All(c => c.CanExecute(parameter));
        }

        public virtual void Execute(object parameter)
        {
            foreach (ICommand command in RegisteredCommands)
                command.Execute(parameter);
        }

        /// <summary>
        /// This stub raises the event at once on whatever thread changed a command. Prism's
        /// CompositeCommand captures the synchronization context when it is built, and posts this
        /// event to that context when it is raised from another thread.
        /// </summary>
        protected virtual void OnCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);

        private void OnRegisteredCommandCanExecuteChanged(object sender, EventArgs e) => OnCanExecuteChanged();
    }
}

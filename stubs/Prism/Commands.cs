// Stand-in for Prism's DelegateCommand and CompositeCommand (Prism.Commands), not served here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace Prism.Commands
{
    /// <summary>A command that runs an action when the predicate allows it.</summary>
    public class DelegateCommand : ICommand
    {
        private readonly Action m_Execute;
        private readonly Func<bool> m_CanExecute;

        public DelegateCommand(Action executeMethod) : this(executeMethod, () => true)
        {
        }

        public DelegateCommand(Action executeMethod, Func<bool> canExecuteMethod)
        {
            if (executeMethod == null || canExecuteMethod == null)
                throw new ArgumentNullException(nameof(executeMethod), "Neither the executeMethod nor the canExecuteMethod delegates can be null.");
            m_Execute = executeMethod;
            m_CanExecute = canExecuteMethod;
        }

        public event EventHandler CanExecuteChanged;

        public void Execute()
        {
            m_Execute();
        }

        public bool CanExecute()
        {
            return m_CanExecute();
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        void ICommand.Execute(object parameter) { Execute(); }

        bool ICommand.CanExecute(object parameter) { return CanExecute(); }
    }

    /// <summary>A command that runs all its registered commands, and can run only when all of them can.</summary>
    public class CompositeCommand : ICommand
    {
        private readonly List<ICommand> m_RegisteredCommands = new List<ICommand>();

        public event EventHandler CanExecuteChanged;

        public IList<ICommand> RegisteredCommands
        {
            get { lock (m_RegisteredCommands) { return m_RegisteredCommands.ToList(); } }
        }

        public virtual void RegisterCommand(ICommand command)
        {
            if (command == null) throw new ArgumentNullException(nameof(command));
            if (command == this) throw new ArgumentException("Cannot register a CompositeCommand in itself.");
            lock (m_RegisteredCommands)
            {
                if (m_RegisteredCommands.Contains(command))
                    throw new InvalidOperationException("Cannot register the same command twice in the same CompositeCommand.");
                m_RegisteredCommands.Add(command);
            }
            command.CanExecuteChanged += OnRegisteredCommandCanExecuteChanged;
            OnCanExecuteChanged();
        }

        public virtual void UnregisterCommand(ICommand command)
        {
            if (command == null) throw new ArgumentNullException(nameof(command));
            bool removed;
            lock (m_RegisteredCommands)
            {
                removed = m_RegisteredCommands.Remove(command);
            }
            if (removed)
            {
                command.CanExecuteChanged -= OnRegisteredCommandCanExecuteChanged;
                OnCanExecuteChanged();
            }
        }

        /// <summary>True when at least one command is registered and every registered command can run.</summary>
        public virtual bool CanExecute(object parameter)
        {
            ICommand[] commands;
            lock (m_RegisteredCommands) { commands = m_RegisteredCommands.ToArray(); }
            if (commands.Length == 0) return false;
            foreach (ICommand command in commands)
                if (!command.CanExecute(parameter)) return false;
            return true;
        }

        public virtual void Execute(object parameter)
        {
            ICommand[] commands;
            lock (m_RegisteredCommands) { commands = m_RegisteredCommands.ToArray(); }
            foreach (ICommand command in commands) command.Execute(parameter);
        }

        protected virtual void OnCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnRegisteredCommandCanExecuteChanged(object sender, EventArgs e)
        {
            OnCanExecuteChanged();
        }
    }
}

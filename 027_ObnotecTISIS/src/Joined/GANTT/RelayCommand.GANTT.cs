using System;
using System.Windows.Input;

namespace Obnotec.TISIS.Controls.SuccessionEditor.EditionDialog
{
    /// <summary>
    /// A command that runs the given action; it can run while the given test says so (always
    /// without one). Its state is asked again whenever WPF requery the commands.
    /// </summary>
    public class RelayCommand : ICommand
    {
        private readonly Action<object> m_Execute;
        private readonly Func<object, bool> m_CanExecute;

        public RelayCommand(Action<object> _Execute, Func<object, bool> _CanExecute = null)
        {
            m_Execute = _Execute ?? throw new ArgumentNullException(nameof(_Execute));
            m_CanExecute = _CanExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { System.Windows.Input.CommandManager.RequerySuggested += value; }
            remove { System.Windows.Input.CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object _Parameter)
        {
            return m_CanExecute == null || m_CanExecute(_Parameter);
        }

        public void Execute(object _Parameter)
        {
            m_Execute(_Parameter);
        }
    }
}

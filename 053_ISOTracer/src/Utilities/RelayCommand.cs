using System;
using System.Windows.Input;

namespace ISOTracer
{
    /// <summary>
    /// Command that runs a delegate with the command parameter; written from its callers (view
    /// model, step manager, wizard and bottom pane), which build it from an action and a
    /// predicate and may replace the predicate later.
    /// </summary>
    internal class RelayCommand : ICommand
    {
        #region Attributs

        private readonly Action<object> m_Execute;

        #endregion

        #region Constructors

        public RelayCommand(Action<object> _Execute, Predicate<object> _CanExecute)
        {
            m_Execute = _Execute ?? throw new ArgumentNullException(nameof(_Execute));
            CanExecutePredicate = _CanExecute;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Without a predicate the command can always run.
        /// </summary>
        public Predicate<object> CanExecutePredicate { get; set; }

        #endregion

        #region ICommand

        public event EventHandler CanExecuteChanged
        {
            add => System.Windows.Input.CommandManager.RequerySuggested += value;
            remove => System.Windows.Input.CommandManager.RequerySuggested -= value;
        }

        public bool CanExecute(object _Parameter)
        {
            return CanExecutePredicate == null || CanExecutePredicate(_Parameter);
        }

        public void Execute(object _Parameter)
        {
            m_Execute(_Parameter);
        }

        #endregion
    }
}

using System;
using System.Windows.Input;

namespace Obnotec.TISIS.Controls.SuccessionEditor
{
    /// <summary>The succession graph's commands whose availability the graph sets from its selection.</summary>
    internal static class Command
    {
        /// <summary>Deletes the selected items of the graph; available while the selection holds a link.</summary>
        internal static readonly SuccessionGraphCommand DeleteSelectedItemsCommand = new SuccessionGraphCommand();
    }

    /// <summary>A graph command whose availability is set from outside (<see cref="CanExecuteValue"/>).</summary>
    internal sealed class SuccessionGraphCommand : ICommand
    {
        private bool m_CanExecuteValue;

        public event EventHandler CanExecuteChanged;

        /// <summary>Raised when the command is run.</summary>
        public event EventHandler Executed;

        public bool CanExecuteValue
        {
            get { return m_CanExecuteValue; }
            set
            {
                if (m_CanExecuteValue == value)
                    return;
                m_CanExecuteValue = value;
                CanExecuteChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool CanExecute(object _Parameter)
        {
            return m_CanExecuteValue;
        }

        public void Execute(object _Parameter)
        {
            if (m_CanExecuteValue)
                Executed?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace Obnotec.TISIS.Controls.SuccessionEditor
{
    public partial class SuccessionGraphControl
    {
        /// <summary>Nonzero while the multiprogramming mode is on; programs are then not opened from the graph.</summary>
        public int IsMultiprogrammingModeActivated { get; set; }
    }
}

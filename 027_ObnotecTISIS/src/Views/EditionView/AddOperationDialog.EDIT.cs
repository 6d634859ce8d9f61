// The edition view's operation creation: the dialog that asks which kind of
// operation to add, and the gantt editor that adds the machine step (the G920 configuration line)
// to the channel being worked in.
using System.Windows;
using System.Windows.Controls;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.Views.EditionView
{
    /// <summary>Asks the user which kind of operation to add.</summary>
    public static class AddOperationDialog
    {
        /// <summary>Kinds of operation.</summary>
        public enum OperationType
        {
            /// <summary>No operation (the dialog was cancelled).</summary>
            NONE,
            /// <summary>A machine step configured with the G920 dialog.</summary>
            GANTT,
            /// <summary>An empty machine step.</summary>
            ISO
        }

        /// <summary>Shows the choice; NONE when the user closes the dialog.</summary>
        public static OperationType ShowDialog(MachineEditor _MachineEditor)
        {
            OperationType lResult = OperationType.NONE;
            var lWindow = new Window
            {
                Title = "Operation",
                SizeToContent = SizeToContent.WidthAndHeight,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                Owner = Application.Current?.MainWindow,
                ResizeMode = ResizeMode.NoResize
            };
            var lPanel = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(10) };
            var lGantt = new Button { Content = "G920", Width = 100, Margin = new Thickness(0, 0, 5, 0) };
            lGantt.Click += (_S, _E) => { lResult = OperationType.GANTT; lWindow.DialogResult = true; };
            var lIso = new Button { Content = "ISO", Width = 100 };
            lIso.Click += (_S, _E) => { lResult = OperationType.ISO; lWindow.DialogResult = true; };
            lPanel.Children.Add(lGantt);
            lPanel.Children.Add(lIso);
            lWindow.Content = lPanel;
            lWindow.ShowDialog();
            return lResult;
        }
    }

    /// <summary>Adds machine steps to the channel editor being worked in.</summary>
    public sealed class EditionGanttEditor
    {
        private readonly EditionMainView m_View;

        public EditionGanttEditor(EditionMainView _View)
        {
            m_View = _View;
        }

        /// <summary>The multi-channel editor of the view.</summary>
        public ISOTextEditor.ISOProgramEditor IsoProgramEditor => m_View.ActiveView;

        /// <summary>
        /// Inserts the step's configuration line before the caret line of the current editor; a
        /// message of the edition is shown first when there is one.
        /// </summary>
        public void AddNewMachineStepWithOperation(string _TechnologicalCycleType, string _Message)
        {
            if (!string.IsNullOrEmpty(_Message))
                MessageBox.Show(_Message, string.Empty, MessageBoxButton.OK, MessageBoxImage.Warning);
            ISOTextEditor.ProgramEditor lEditor = m_View.CurrentProgramEditor;
            if (lEditor?.Document == null || lEditor.TextEditor == null)
                return;
            var lLine = lEditor.Document.GetLineByOffset(System.Math.Min(lEditor.TextEditor.CaretOffset, lEditor.Document.TextLength));
            lEditor.Document.Insert(lLine.Offset, (_TechnologicalCycleType ?? string.Empty) + System.Environment.NewLine);
        }
    }

    public partial class EditionMainView
    {
        private EditionGanttEditor m_GanttEditor;

        /// <summary>The editor of the view's machine steps (made on first use).</summary>
        public EditionGanttEditor GanttEditor => m_GanttEditor ?? (m_GanttEditor = new EditionGanttEditor(this));
    }
}

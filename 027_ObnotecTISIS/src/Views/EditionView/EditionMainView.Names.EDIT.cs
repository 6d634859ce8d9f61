// Members the edition view's parts call on the view itself (view reset,
// command bindings, search, bottom pane and error row heights, current editor, gantt reload),
// written from their calls.
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ISOTextEditor;
using Obnotec.TISIS.Controls.AdvancedGantt;
using Obnotec.TISIS.ProgramingError;

namespace Obnotec.TISIS.Views.EditionView
{
    public partial class EditionMainView
    {
        /// <summary>Clears what the view showed for the previous document (its error list).</summary>
        private void ResetView()
        {
            ProgramingErrors = new ObservableCollection<ProgramingErrorBase>();
        }

        /// <summary>Binds the undo and find commands of the view to the document and the search dialog.</summary>
        private void SetupCommandBindings()
        {
            CommandBindings.Clear();
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Undo, (_S, _E) => Document?.Undo()));
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Find, (_S, _E) => ShowSearch()));
        }

        /// <summary>Opens the find dialog over the main window (<see cref="ShowFindDialog"/>).</summary>
        private void ShowSearch()
        {
            ShowFindDialog(Application.Current.MainWindow);
        }

        /// <summary>Height of the bottom pane (kept in the edition settings).</summary>
        public double BottomPaneHeight
        {
            get { return bottomPaneRow == null ? 0 : bottomPaneRow.Height.Value; }
            set
            {
                if (bottomPaneRow != null)
                    bottomPaneRow.Height = new GridLength(value);
                if (MainViewModel?.Settings?.EditionSettings != null)
                    MainViewModel.Settings.EditionSettings.BottomPaneHeight = value;
                OnPropertyChanged(nameof(BottomPaneHeight));
            }
        }

        /// <summary>The top row of the layout (the editors and error list).</summary>
        internal RowDefinition Row0 => (Content as Grid)?.RowDefinitions.FirstOrDefault();

        /// <summary>Height of the top row outside full-screen display (the whole remaining height).</summary>
        private GridLength InitialRowHeight => new GridLength(1, GridUnitType.Star);

        /// <summary>Height of the bottom pane when the gantt is shown in the edition (<see cref="DefaultHeight"/>).</summary>
        private GridLength ExtendedGanttInEdition => DefaultHeight;

        /// <summary>Whether the channel editor is the one being worked in.</summary>
        private bool IsCurrentEditor(ProgramEditor _Editor)
        {
            return _Editor != null && _Editor.IsActive;
        }

        /// <summary>Builds a gantt chart for the view when it has none yet.</summary>
        private void LoadGanttChart()
        {
            if (MainViewModel == null)
                return;
            if (GanttChart == null)
                GanttChart = new GanttChart();
        }
    }
}

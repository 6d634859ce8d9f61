// The calculation state a program document keeps per channel editor (markers, moving
// parameters, result, error log, line states, calculation), the editor's current line and simulation
// panel, and the services the document hooks on dispose (editors loaded, preventive maintenance).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using ICSharpCode.AvalonEdit.Document;
using ISOTextEditor;

namespace Obnotec.TISIS.Document
{
    /// <summary>The line states of an editor after a calculation, by line number.</summary>
    public class EditorLineStates
    {
        private readonly Dictionary<int, string> m_States = new Dictionary<int, string>();

        public IDictionary<int, string> States
        {
            get { return m_States; }
        }

        /// <summary>Drops every line state.</summary>
        public void Reset()
        {
            m_States.Clear();
        }
    }

    /// <summary>The running calculation of an editor: the part time and the number of the calculation.</summary>
    public class EditorCalculation
    {
        public double PartTime { get; set; }

        public bool IsCalculated { get; set; }

        /// <summary>Forgets the last calculation.</summary>
        public void Reset()
        {
            PartTime = 0d;
            IsCalculated = false;
        }
    }

    /// <summary>The current line of an editor: its document and the offset of the line start.</summary>
    public class EditorCurrentLine
    {
        public EditorCurrentLine(TextDocument _Document, int _Offset, int _LineNumber)
        {
            Document = _Document;
            Offset = _Offset;
            LineNumber = _LineNumber;
        }

        public TextDocument Document { get; private set; }

        public int Offset { get; private set; }

        public int LineNumber { get; private set; }
    }

    /// <summary>What a program document's calculation leaves on one channel editor.</summary>
    public class ProgramEditorCalculationState
    {
        public ObservableCollection<int> ErrorMarkers { get; } = new ObservableCollection<int>();
        public ObservableCollection<int> WarningMarkers { get; } = new ObservableCollection<int>();
        public ObservableCollection<string> CarriageMovingParameters { get; } = new ObservableCollection<string>();
        public ObservableCollection<string> TailstockMovingParameters { get; } = new ObservableCollection<string>();
        public ObservableCollection<int> TimeMarkers { get; } = new ObservableCollection<int>();
        public ObservableCollection<int> TimePatternMarkers { get; } = new ObservableCollection<int>();
        public ObservableCollection<int> SynchronizationMarkers { get; } = new ObservableCollection<int>();
        public List<string> ErrorLog { get; } = new List<string>();
        public EditorLineStates LineStates { get; } = new EditorLineStates();
        public EditorCalculation Calculation { get; } = new EditorCalculation();
        public string MachineResult { get; set; }
        public object SimulationPanel { get; set; }
        public List<int> ReadOnlyLines { get; } = new List<int>();
    }

    public static class ProgramEditorStateExtensions
    {
        private static readonly ConditionalWeakTable<ProgramEditor, ProgramEditorCalculationState> s_States = new ConditionalWeakTable<ProgramEditor, ProgramEditorCalculationState>();

        private static ProgramEditorCalculationState State(ProgramEditor _Editor)
        {
            return s_States.GetValue(_Editor, _ => new ProgramEditorCalculationState());
        }

        extension(ProgramEditor _Editor)
        {
            public ObservableCollection<int> ErrorMarkers => State(_Editor).ErrorMarkers;
            public ObservableCollection<int> WarningMarkers => State(_Editor).WarningMarkers;
            public ObservableCollection<string> CarriageMovingParameters => State(_Editor).CarriageMovingParameters;
            public ObservableCollection<string> TailstockMovingParameters => State(_Editor).TailstockMovingParameters;
            public ObservableCollection<int> TimeMarkers => State(_Editor).TimeMarkers;
            public ObservableCollection<int> TimePatternMarkers => State(_Editor).TimePatternMarkers;
            public ObservableCollection<int> SynchronizationMarkers => State(_Editor).SynchronizationMarkers;
            public List<string> ErrorLog => State(_Editor).ErrorLog;
            public EditorLineStates LineStates => State(_Editor).LineStates;
            public EditorCalculation Calculation => State(_Editor).Calculation;

            /// <summary>Numbers of the lines (zero based) the user may not edit.</summary>
            public List<int> ReadOnlyLines => State(_Editor).ReadOnlyLines;

            /// <summary>Text of the editor's last calculation result.</summary>
            public string MachineResult
            {
                get { return State(_Editor).MachineResult; }
                set { State(_Editor).MachineResult = value; }
            }

            /// <summary>The simulation panel the editor is shown with (null when none).</summary>
            public object SimulationPanel
            {
                get { return State(_Editor).SimulationPanel; }
                set { State(_Editor).SimulationPanel = value; }
            }

            /// <summary>The line of the caret (null while the editor has no text view).</summary>
            public EditorCurrentLine CurrentLine
            {
                get
                {
                    var textEditor = _Editor.TextEditor;
                    if (textEditor == null || textEditor.Document == null || textEditor.TextArea == null)
                        return null;
                    int lineNumber = textEditor.TextArea.Caret.Line;
                    if (lineNumber < 1 || lineNumber > textEditor.Document.LineCount)
                        return null;
                    return new EditorCurrentLine(textEditor.Document, textEditor.Document.GetLineByNumber(lineNumber).Offset, lineNumber);
                }
            }
        }
    }

    /// <summary>Tells the documents when their channel editors are loaded.</summary>
    public static class ProgramEditorService
    {
        public static event EventHandler EditorsLoaded;

        public static void RaiseEditorsLoaded(object _Sender)
        {
            EditorsLoaded?.Invoke(_Sender, EventArgs.Empty);
        }
    }

    /// <summary>Keeps the preventive maintenance status of the programs, by program identifier.</summary>
    public class PreventiveProgramStatusService
    {
        private readonly Dictionary<string, object> m_Status = new Dictionary<string, object>();

        /// <summary>Records the status of the program on a worker thread.</summary>
        public Task UpdatePreventiveProgramStatus(string _ProgramIdentifier, object _Status)
        {
            return Task.Run(() =>
            {
                if (string.IsNullOrEmpty(_ProgramIdentifier))
                    return;
                lock (m_Status)
                    m_Status[_ProgramIdentifier] = _Status;
            });
        }

        public object GetStatus(string _ProgramIdentifier)
        {
            lock (m_Status)
                return m_Status.TryGetValue(_ProgramIdentifier, out object status) ? status : null;
        }
    }

    public abstract partial class ProgramDocumentBase
    {
        private static readonly PreventiveProgramStatusService s_PreventiveMaintenance = new PreventiveProgramStatusService();
        private TextAnchor m_SimulationAnchor;

        /// <summary>The preventive maintenance status of the programs.</summary>
        protected PreventiveProgramStatusService PreventiveMaintenance
        {
            get { return s_PreventiveMaintenance; }
        }

        /// <summary>Identifies the document's program for the preventive maintenance (its file name).</summary>
        public string ProgramIdentifier
        {
            get { return this.FileName; }
        }

        /// <summary>The position the simulation view was last resynchronised to.</summary>
        public TextAnchor SimulationAnchor
        {
            get { return m_SimulationAnchor; }
        }

        /// <summary>Resynchronises the simulation view to the anchor (null: the start of the program).</summary>
        protected void SynchronizeSimulationPanel(TextAnchor _Anchor)
        {
            m_SimulationAnchor = _Anchor;
            OnPropertyChanged("SimulationAnchor");
        }
    }
}

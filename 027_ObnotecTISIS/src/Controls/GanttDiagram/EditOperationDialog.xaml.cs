/*
 * Hosts a dialog that edits one operation of an NC program in an embedded ISO editor limited to
 * that operation's lines, next to a trajectory plot and duration figures. The constructor finds
 * the operation's line range in the main editor, anchors it, hands it to the embedded editor, and
 * subscribes to the main editor, its command manager, the embedded editor and the plot. When the
 * main editor publishes a new analysis result, M_DisplayPlanningElements rebuilds the operation's
 * machine actions, total duration and plotted movements. Each caret move is copied back to the
 * main editor, and CurrentPositionChanged recomputes the current line's duration and plot
 * highlight. The Closed handler removes most of these subscriptions and clears the assistant
 * suspension on the shared document.
 */
namespace Obnotec.TISIS.Controls.GanttDiagram
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
	using MahApps.Metro.Controls;
    using Obnotec.DNCLib.Part.Data;
    using ISOTextEditor;
    using CommandManager;
    using Document;
    using System.Collections.ObjectModel;
    using System.Printing;
    using System.Xps;
    using System.IO;
    using System.Windows.Documents;
    using Obnotec.DNCLib.Part.Parser;
    using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
    using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
    using System.Linq.Expressions;
    using Obnotec.ISIS.ISOAnalyzer.Data;
    using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions.Tool;
    using Obnotec.TISIS.Shared.ResourceDictionaries;
    using ICSharpCode.AvalonEdit.Editing;
    using ICSharpCode.AvalonEdit.Document;
    using ISOTextEditor.Errors;
    using Obnotec.TISIS.Common;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions.Exceptions;
    using Obnotec.TISIS.Localization;
    using RenriLor;

    /// <summary>
    /// Logique d'interaction pour EditOperationDialog.xaml
    /// </summary>
    public partial class EditOperationDialog : MetroWindow, INotifyPropertyChanged
    {
        #region Private Attributes

        /// <summary>
        /// The operation being edited; its StartOffset and EndOffset in the main editor's document
        /// give the line range the dialog works on.
        /// </summary>
        private Operation operation;
        private ProgramEditor editor;
        private MainViewModel mainViewModel;
        /// <summary>
        /// Span of the operation's header line, delimiter included, when the first line matches the
        /// parser's header pattern. When there is no header line, both anchors sit at the
        /// operation's first line start, and that empty span is the "no header" marker tested in
        /// the constructor, in OperationTitle and in CurrentPositionChanged.
        /// </summary>
        private Tuple<TextAnchor, TextAnchor> operationTextRegion;
        private string operationTitle;
        private double duration;
        /// <summary>
        /// Start of the operation's first line, header included. It and lineEndAnchor bound the
        /// block offsets counted in M_DisplayPlanningElements and the lines accepted in
        /// CurrentPositionChanged, and as anchors they follow later edits of the text.
        /// </summary>
        private TextAnchor lineStartAnchor;
        private TextAnchor lineEndAnchor;
        /// <summary>
        /// Tooltip currently open over the embedded editor, or null. The hover handler opens a new
        /// one only while this is null, and the hover-stopped handler resets it.
        /// </summary>
        private ToolTip toolTip;
        private ProgramDocument document;
        private bool isAssistantVisible;
        private bool undoEnabled;
        private bool redoEnabled;
        /// <summary>
        /// Undo and redo stack sizes when the dialog opened. They serve as baselines, so
        /// UndoEnabled and RedoEnabled only react to commands made or undone after opening.
        /// </summary>
        private int undoCount;
        private int redoCount;
        private double lineDuration;
        private bool isTrajectoryVisible;
        private ObservableCollection<Movement> trajectoryMovements;
        private Channel machineChannel;
        private Axis horizontalAxis;
        private Axis verticalAxis;
        /// <summary>
        /// Machine actions whose block starts inside the operation, rebuilt by
        /// M_DisplayPlanningElements and filtered again per line by CurrentPositionChanged. It
        /// starts as an empty list, so lookups before the first analysis result sum to zero.
        /// </summary>
        private List<MachineAction> machineCoordinates = new List<MachineAction>();
        private System.Windows.FrameworkElement toolSetToolTip;

        #endregion

        public EditOperationDialog(Operation _Operation, ProgramEditor _Editor, ProgramDocument _Document, MainViewModel _MainViewModel)
        {
            this.operation = _Operation;
            this.editor = _Editor;
            this.mainViewModel = _MainViewModel;
            this.document = _Document;
            this.operationTitle = _Operation.Title;
            // The handler only compares the live stack sizes with the two baselines captured just
            // below.
            this.editor.Program.CommandManager.PropertyChanged += this.CommandManager_PropertyChanged;
            this.undoCount = this.editor.Program.CommandManager.UndoStackCount;
            this.redoCount = this.editor.Program.CommandManager.RedoStackCount;

            this.InitializeComponent();

            // Document is already assigned above, which this setter needs because a false value
            // writes SuspendChangeCurrentISOAssistants on it. The two panels exclude each other,
            // so if both saved settings are true, the trajectory line below turns the assistant
            // off again and also stores false in its setting.
            this.IsAssistantVisible = _MainViewModel.Settings.Edition.OperationEditionAssistant;


            this.IsTrajectoryVisible = _MainViewModel.Settings.Edition.OperationEditionTrajectory;

            // find the specific lines index at the beginning
            DocumentLine startLine = _Editor.Document.GetLineByOffset(this.operation.StartOffset);
            int lineNumberBEGOffset;
            // The parser comes from the file's machine type, and only its header regex is used,
            // tested against the operation's first line.
            if (DNCParserFactory.GetParserForMachineType(this.document.File.Informations.MachineType).OperationHeaderRegex.IsMatch(_Editor.Document.GetText(startLine)))
            {
                // The end anchor is placed after the line delimiter, so replacing this span later
                // replaces the whole header line, line break included.
                this.operationTextRegion = new Tuple<TextAnchor, TextAnchor>(_Editor.Document.CreateAnchor(startLine.Offset),
                                                                             _Editor.Document.CreateAnchor(startLine.EndOffset + startLine.DelimiterLength));

                // Dans le cas où l'opération commence par la syntaxe %25752 dans le fichier on ne doit pas pouvoir l'effacer donc... 
                lineNumberBEGOffset = startLine.NextLine.LineNumber;
            }
            else
            {
                // Both anchors at the same offset make an empty span that marks "no header line".
                // OperationTitle inserts a new title at this point.
                this.operationTextRegion = new Tuple<TextAnchor, TextAnchor>(_Editor.Document.CreateAnchor(startLine.Offset),
                                                                             _Editor.Document.CreateAnchor(startLine.Offset));
                lineNumberBEGOffset = startLine.LineNumber;
            }


            this.lineStartAnchor = _Editor.Document.CreateAnchor(startLine.Offset);


            // Takes the line holding the operation's end offset and steps back one line, so the
            // last line is the one before that.
            DocumentLine endLine = _Editor.Document.GetLineByOffset(operation.EndOffset).PreviousLine;

            if (_Editor.SynchroLines.Contains(endLine.LineNumber - 1))
            {
                endLine = endLine.PreviousLine;
            }

            // Anchored at the end of the line's text, before its delimiter, so blocks starting
            // anywhere on the last line are still counted.
            this.lineEndAnchor = _Editor.Document.CreateAnchor(endLine.EndOffset);

            // Link the current editor with the dialog box editor
            this.M_ISOEditor.Initialize(_Editor, _MainViewModel.Settings.Edition.TextEditor, lineNumberBEGOffset, endLine.LineNumber);

            this.M_ISOEditor.TextArea.Caret.PositionChanged += this.Caret_PositionChanged;

            this.M_ISOEditor.MouseHover += this.TextEditor_OnMouseHover;
            this.M_ISOEditor.MouseHoverStopped += this.TextEditor_OnMouseHoverStopped;

            this.M_ISOEditor.GotFocus += this.M_ISOEditor_GotFocus;
            this.M_ISOEditor.LostFocus += this.M_ISOEditor_LostFocus;


            // Clicking a movement moves the caret, and selecting several selects their text, so
            // the plot drives the editor as well as reflecting it.
            this.M_ISOPlotControl.ClickedMovement += this.M_ISOPlotControl_ClickedMovement;
            this.M_ISOPlotControl.MovementMultiSelection += this.M_ISOPlotControl_MovementMultiSelection;

            // Select operation First line Block in editable mode
            if (this.operationTextRegion.Item1.Offset == this.operationTextRegion.Item2.Offset)
            {
                // Puts the main editor's caret on the first editable line: the operation's first
                // line when there is no header, otherwise the line after the header.
                this.editor.TextEditor.CaretOffset = startLine.Offset;
            }
            else
            {
                this.editor.TextEditor.CaretOffset = startLine.NextLine.Offset;
            }

            // Link editor property
            this.editor.PropertyChanged += this.M_Editor_PropertyChanged;

            // Fills the duration, axes and trajectory from the existing analysis result and
            // computes the line figures once, before any analysis or caret change event arrives.
            this.M_DisplayPlanningElements();
            this.CurrentPositionChanged();
            this.Closed += this.EditOperationDialog_Closed;
        }

        /// <summary>
        /// Selects the text from the earliest block start to the latest block end among the
        /// selected movements. For example, blocks at 120–140 and 200–230 give Select(120, 110).
        /// Min and Max throw on an empty move list.
        /// </summary>
        private void M_ISOPlotControl_MovementMultiSelection(object sender, MovementListEventArgs e)
        {
            int minStart = e.Moves.Min(_Move => _Move.Function.Block.StartOffset);
            int maxEnd = e.Moves.Max(_Move => _Move.Function.Block.EndOffset);

            this.M_ISOEditor.Select(minStart, maxEnd - minStart);
        }

        /// <summary>
        /// While the embedded editor lacks focus, the shared document is told to stop switching its
        /// current ISO assistants. Regaining focus, closing the dialog or hiding the assistant
        /// clears the flag again.
        /// </summary>
        private void M_ISOEditor_LostFocus(object sender, RoutedEventArgs e)
        {
            this.Document.SuspendChangeCurrentISOAssistants = true;
        }

        private void M_ISOEditor_GotFocus(object sender, RoutedEventArgs e)
        {
            this.Document.SuspendChangeCurrentISOAssistants = false;
        }

        private void M_ISOPlotControl_ClickedMovement(object sender, MovementEventArgs e)
        {
            // Setting the caret raises Caret_PositionChanged, which syncs the main editor and
            // updates the line duration and highlight.
            this.M_ISOEditor.CaretOffset = ((MachineAction)e.Move).Function.Block.StartOffset;
        }


        /// <summary>
        /// Detaches the handlers attached in the constructor so the longer-lived main editor and
        /// command manager stop calling into the closed dialog. It also resets the suspension flag
        /// so the main document is not left suspended.
        /// </summary>
        private void EditOperationDialog_Closed(object sender, EventArgs e)
        {
            this.editor.PropertyChanged -= this.M_Editor_PropertyChanged;
            this.M_ISOEditor.MouseHover -= this.TextEditor_OnMouseHover;
            this.M_ISOEditor.MouseHoverStopped -= this.TextEditor_OnMouseHoverStopped;
            this.M_ISOEditor.TextArea.Caret.PositionChanged -= this.Caret_PositionChanged;
            this.M_ISOEditor.GotFocus -= this.M_ISOEditor_GotFocus;
            this.M_ISOEditor.LostFocus -= this.M_ISOEditor_LostFocus;
            this.editor.Program.CommandManager.PropertyChanged -= this.CommandManager_PropertyChanged;
            this.M_ISOPlotControl.ClickedMovement -= this.M_ISOPlotControl_ClickedMovement;
            this.Document.SuspendChangeCurrentISOAssistants = false;
        }

        private void CommandManager_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the concrete command manager type is handled. Other senders leave both flags
            // unchanged.
            if (sender is Obnotec.TISIS.CommandManager.CommandManager)
            {
                var commandManager = sender as Obnotec.TISIS.CommandManager.CommandManager;
                // Undo is offered only for commands added since the dialog opened. For example,
                // opened with 5 entries, one edit gives 6 > 5 and enables it, and undoing back to
                // 5 disables it.
                this.UndoEnabled = commandManager.UndoStackCount > this.undoCount;
                // Redo is offered only when the redo stack has grown past the count recorded at
                // opening.
                this.RedoEnabled = commandManager.RedoStackCount > this.redoCount;
            }
        }

        /// <summary>
        /// Shows the assistant panel and stores the choice in the edition settings, so the next
        /// dialog opens with the same choice.
        /// </summary>
        public bool IsAssistantVisible
        {
            get
            {
                return this.isAssistantVisible;
            }
            set
            {
                this.isAssistantVisible = value;
                this.mainViewModel.Settings.Edition.OperationEditionAssistant = value;
                // Turning the assistant on hides the trajectory. That nested setter sees the
                // assistant already true in its own check, so the two setters do not call each
                // other forever.
                if (value)
                {
                    if (this.IsTrajectoryVisible)
                    {
                        this.IsTrajectoryVisible = false;
                    }
                }
                // Hiding the assistant also lifts any suspension set by a lost focus, so the
                // shared document is not left suspended.
                if (!value)
                {
                    this.Document.SuspendChangeCurrentISOAssistants = false;
                }
                this.OnPropertyChanged("IsAssistantVisible");
            }
        }

        /// <summary>
        /// Mirror of IsAssistantVisible: stores the setting and hides the assistant when the
        /// trajectory is shown.
        /// </summary>
        public bool IsTrajectoryVisible
        {
            get
            {
                return this.isTrajectoryVisible;
            }
            set
            {
                this.isTrajectoryVisible = value;
                this.mainViewModel.Settings.Edition.OperationEditionTrajectory = value;
                if (value)
                {
                    if (this.IsAssistantVisible)
                    {
                        this.IsAssistantVisible = false;
                    }
                }
                this.OnPropertyChanged("IsTrajectoryVisible");
            }
        }

        /// <summary>
        /// The three buttons switch the plot's working plane to XY, XZ and YZ, following the G17,
        /// G18 and G19 plane codes.
        /// </summary>
        private void ButtonG17_OnClick(object _Sender, RoutedEventArgs _E)
        {
            this.M_ISOPlotControl.SetWorkingPlane(EnumISOPlane.XY);
        }

        private void ButtonG18_OnClick(object _Sender, RoutedEventArgs _E)
        {
            this.M_ISOPlotControl.SetWorkingPlane(EnumISOPlane.XZ);
        }

        private void ButtonG19_OnClick(object _Sender, RoutedEventArgs _E)
        {
            this.M_ISOPlotControl.SetWorkingPlane(EnumISOPlane.YZ);
        }

        public MainViewModel MainViewModel
        {
            get
            {
                return this.mainViewModel;
            }
        }

        /// <summary>
        /// Movements of the operation shown in the plot. M_DisplayPlanningElements always assigns a
        /// new collection rather than changing this one, so the change notification is what tells
        /// bindings to refresh.
        /// </summary>
        public ObservableCollection<Movement> TrajectoryMovements
        {
            get
            {
                return this.trajectoryMovements;
            }
            set
            {
                this.trajectoryMovements = value;

                this.OnPropertyChanged("TrajectoryMovements");
            }
        }

        /// <summary>
        /// The setter raises no change notification. The hover handler uses the stored element as
        /// tooltip content and sets its DataContext, so it has to be assigned before a tool-set
        /// hover occurs.
        /// </summary>
        public FrameworkElement ToolSetToolTip
        {
            get
            {
                return this.toolSetToolTip;
            }
            set
            {
                this.toolSetToolTip = value;
            }
        }

        public ProgramDocument Document
        {
            get
            {
                return this.document;
            }
            set
            {
                this.document = value;
                this.OnPropertyChanged("Document");
            }
        }

        /// <summary>
        /// Closes the tooltip and clears its Content, which detaches a reused element such as
        /// ToolSetToolTip so it can serve as content of the next tooltip. Resetting the field lets
        /// the next hover open a new one.
        /// </summary>
        private void TextEditor_OnMouseHoverStopped(object _Sender, MouseEventArgs _E)
        {
            if (this.toolTip != null)
            {
                this.toolTip.IsOpen = false;
                _E.Handled = true;
                this.toolTip.Content = null;
                this.toolTip = null;
            }
        }

        private void M_Editor_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a new analysis result triggers a refresh. Other main editor properties are
            // ignored.
            if (e.PropertyName == "IsoAnalyzerResult")
            {
                this.M_DisplayPlanningElements();
                this.CurrentPositionChanged();
            }
        }

        /// <summary>
        /// Does nothing while no analysis result exists, so earlier duration and trajectory values
        /// stay shown.
        /// </summary>
        private void M_DisplayPlanningElements()
        {
            if (this.editor.IsoAnalyzerResult != null)
            {
                // Keeps actions whose block starts between the two anchors, both bounds included.
                // Because the anchors follow edits, the range tracks the operation's current text.
                this.machineCoordinates = this.editor.IsoAnalyzerResult.MachineActions.Where(_Action => _Action.Function.Block.StartOffset >= this.lineStartAnchor.Offset && _Action.Function.Block.StartOffset <= this.lineEndAnchor.Offset).ToList();
                this.Duration = this.machineCoordinates.Sum(_Action => _Action.Duration);

                MachineDefinition definition = this.editor.IsoAnalyzerResult.MachineDefinition;
                // The channel is looked up by the program's path, and the plot's axes are fixed to
                // X horizontal and Z vertical.
                this.MachineChannel = definition.Channels[this.editor.Program.Path];

                this.HorizontalAxis = this.MachineChannel.Axes["X"];
                this.VerticalAxis = this.MachineChannel.Axes["Z"];

                ObservableCollection<Movement> movements = new ObservableCollection<Movement>(this.machineCoordinates.OfType<Movement>());

                // Copies the program coordinate of each axis segment's start and end values into
                // StartValue and EndValue, so the plot shows values as programmed.
                foreach (var coord in movements.SelectMany(_Movement => _Movement.AxisSegments))
                {
                    var horCoord = coord.StartCoordinateValue;
                    coord.StartValue = horCoord.ProgramCoordinate;

                    var verCoord = coord.EndCoordinateValue;
                    coord.EndValue = verCoord.ProgramCoordinate;
                }

                this.TrajectoryMovements = movements;
            }
        }


        public Operation Operation
        {
            get
            {
                return this.operation;
            }
            set
            {
                this.operation = value;
                this.OnPropertyChanged("Operation");
            }
        }

        public Channel MachineChannel
        {
            get
            {
                return this.machineChannel;
            }
            set
            {
                this.machineChannel = value;
                this.OnPropertyChanged("MachineChannel");
            }
        }

        public Axis HorizontalAxis
        {
            get
            {
                return this.horizontalAxis;
            }
            set
            {
                this.horizontalAxis = value;
                this.OnPropertyChanged("HorizontalAxis");
            }
        }

        public Axis VerticalAxis
        {
            get
            {
                return this.verticalAxis;
            }
            set
            {
                this.verticalAxis = value;
                this.OnPropertyChanged("VerticalAxis");
            }
        }

        /// <summary>
        /// Writes the title back into the text as a ";(title)" line. For example, "Roughing"
        /// becomes ";(Roughing)" followed by a line break.
        /// </summary>
        public string OperationTitle
        {
            get
            {
                return this.operationTitle;
            }
            set
            {
                this.operationTitle = value;

                string title = ";(" + this.operationTitle + ")" + Environment.NewLine;

                // Replace
                if (this.operationTextRegion.Item1.Offset == this.operationTextRegion.Item2.Offset)
                {
                    int startOffSet = this.operationTextRegion.Item1.Offset;
                    this.M_ISOEditor.Document.Insert(startOffSet, title + Environment.NewLine);

                    this.operationTextRegion = new Tuple<TextAnchor, TextAnchor>(this.editor.Document.CreateAnchor(startOffSet),
                                                                                 this.editor.Document.CreateAnchor(startOffSet + title.Length));

                    // The embedded editor is initialized again with the anchored first and last
                    // lines, since the insertion shifted the text it shows.
                    this.M_ISOEditor.Initialize(this.editor, this.mainViewModel.Settings.Edition.TextEditor, this.lineStartAnchor.Line, this.lineEndAnchor.Line);
                }
                else
                {
                    // With a header present, the whole anchored span, delimiter included, is
                    // replaced, so exactly one title line remains.
                    this.M_ISOEditor.Document.Replace(this.operationTextRegion.Item1.Offset, this.operationTextRegion.Item2.Offset - this.operationTextRegion.Item1.Offset, title);
                }

                this.OnPropertyChanged("OperationTitle");
            }
        }

        /// <summary>
        /// Sum of the durations of all the operation's machine actions, set by
        /// M_DisplayPlanningElements.
        /// </summary>
        public double Duration
        {
            get
            {
                return this.duration;
            }
            set
            {
                this.duration = value;
                this.OnPropertyChanged("Duration");
            }
        }

        /// <summary>
        /// Sum of the durations of the actions on the current line only, set by
        /// CurrentPositionChanged.
        /// </summary>
        public double LineDuration
        {
            get
            {
                return this.lineDuration;
            }
            set
            {
                this.lineDuration = value;
                this.OnPropertyChanged("LineDuration");
            }
        }

        public bool UndoEnabled
        {
            get
            {
                return this.undoEnabled;
            }
            set
            {
                this.undoEnabled = value;
                this.OnPropertyChanged("UndoEnabled");
            }
        }

        public bool RedoEnabled
        {
            get
            {
                return this.redoEnabled;
            }
            set
            {
                this.redoEnabled = value;
                this.OnPropertyChanged("RedoEnabled");
            }
        }

        /// <summary>
        /// Copies the embedded caret offset into the editor model and its text view without
        /// conversion, so both editors are treated as sharing offsets. The model is updated first
        /// because CurrentPositionChanged reads editor.CaretOffset.
        /// </summary>
        private void Caret_PositionChanged(object sender, EventArgs e)
        {
            this.editor.CaretOffset = this.M_ISOEditor.CaretOffset;
            this.editor.TextEditor.CaretOffset = this.editor.CaretOffset;
            this.CurrentPositionChanged();
        }

        private void CurrentPositionChanged()
        {
            // Works on the main editor's document, with the caret offset copied in by
            // Caret_PositionChanged or set in the constructor.
            DocumentLine line = this.editor.Document.GetLineByOffset(this.editor.CaretOffset);

            // get function in line
            if (line.LineNumber < this.lineStartAnchor.Line || line.LineNumber > this.lineEndAnchor.Line)
            {
                if (this.operationTextRegion.Item1.Offset == this.operationTextRegion.Item2.Offset)
                {
                    line = this.editor.Document.GetLineByNumber(this.operationTextRegion.Item1.Line);
                }
                else
                {
                    line = this.editor.Document.GetLineByNumber(this.operationTextRegion.Item1.Line).NextLine;
                }
            }

            // Takes the operation's actions whose block starts on this line, from line start to
            // line end inclusive, then sums their durations and highlights only the movements
            // among them.
            List<MachineAction> machineActions = this.machineCoordinates.Where(_Action => _Action.Function.Block.StartOffset >= line.Offset && _Action.Function.Block.StartOffset <= line.EndOffset).ToList();
            this.LineDuration = machineActions.Sum(_Action => _Action.Duration);
            this.M_ISOPlotControl.HighlightMovements(machineActions.OfType<Movement>().ToList());
        }

        /// <summary>
        /// Opens at most one tooltip per hover. It checks, in order, the editor's errors and
        /// warnings, then the analyzer's errors and warnings, then tool-set functions, each against
        /// the character offset under the mouse.
        /// </summary>
        private void TextEditor_OnMouseHover(object _Sender, MouseEventArgs _E)
        {
            try
            {
                var textEditor = _Sender as ICSharpCode.AvalonEdit.TextEditor;

                if (textEditor != null)
                {
                    if (this.toolTip == null)
                    {
                        // The mouse position is shifted by the scroll offset into document
                        // coordinates before hit-testing. No position is found when the pointer is
                        // past the text.
                        var position = textEditor.TextArea.TextView.GetPositionFloor(_E.GetPosition(textEditor.TextArea.TextView) + textEditor.TextArea.TextView.ScrollOffset);

                        if (position.HasValue)
                        {
                            int offset = textEditor.Document.GetOffset(position.Value.Location);

                            // A marker matches when the offset lies in its half-open range [start,
                            // start + Length). Markers whose anchor was deleted by an edit are
                            // skipped.
                            foreach (var error in this.editor.Errors)
                            {
                                if (error.StartAnchor.IsDeleted == false)
                                {
                                    if (error.StartAnchor.Offset <= offset)
                                    {
                                        if (error.StartAnchor.Offset + error.Length > offset)
                                        {
                                            this.toolTip = new ToolTip();
                                            this.toolTip.PlacementTarget = textEditor;
                                            this.toolTip.Content = new TextBlock() { Text = LocalizationManager.GetLocalizedString(error.Message, false), TextWrapping = TextWrapping.Wrap };
                                            this.toolTip.IsOpen = true;
                                            _E.Handled = true;
                                            break;
                                        }
                                    }
                                }
                            }

                            // Same half-open range test as for the errors, applied to the editor's
                            // warnings.
                            foreach (var warrning in this.editor.Warnings)
                            {
                                if (warrning.StartAnchor.IsDeleted == false)
                                {
                                    if (warrning.StartAnchor.Offset <= offset)
                                    {
                                        if (warrning.StartAnchor.Offset + warrning.Length > offset)
                                        {
                                            this.toolTip = new ToolTip();
                                            this.toolTip.PlacementTarget = textEditor;
                                            this.toolTip.Content = new TextBlock() { Text = LocalizationManager.GetLocalizedString(warrning.Message, false), TextWrapping = TextWrapping.Wrap };
                                            this.toolTip.IsOpen = true;
                                            _E.Handled = true;
                                            break;
                                        }
                                    }
                                }
                            }

                            // The analyzer's own errors and warnings are consulted only when no
                            // editor marker handled the hover.
                            if (!_E.Handled)
                            {
                                if (this.editor != null && this.editor.IsoAnalyzerResult != null)
                                {
                                    foreach (var exception in this.editor.IsoAnalyzerResult.Errors)
                                    {
                                        // The range runs from the code element's key to the end of
                                        // its value, or to the end of the key when there is no
                                        // value or its offset is -1. For example, key 100 length 3
                                        // and value 104 length 5 give [100, 109). Without a code
                                        // element the whole block is used, and without either the
                                        // range stays [0, 0) and never matches.
                                        int start = 0;
                                        int end = 0;
                                        if (exception.CodeElement != null)
                                        {
                                            start = exception.CodeElement.Key.Offset;

                                            if (exception.CodeElement.Value != null && exception.CodeElement.Value.Offset != -1)
                                            {
                                                end = exception.CodeElement.Value.Offset + exception.CodeElement.Value.Length;
                                            }
                                            else
                                            {
                                                end = exception.CodeElement.Key.Offset + exception.CodeElement.Key.Length;
                                            }
                                        }
                                        else if (exception.Block != null)
                                        {
                                            start = exception.Block.StartOffset;
                                            end = exception.Block.EndOffset;
                                        }

                                        if (start <= offset && end > offset)
                                        {
                                            this.toolTip = new ToolTip();
                                            this.toolTip.PlacementTarget = textEditor;
                                            this.toolTip.Content = new TextBlock() { Text = LocalizationManager.GetLocalizedString(exception.Message, true), TextWrapping = TextWrapping.Wrap };
                                            this.toolTip.IsOpen = true;
                                            _E.Handled = true;
                                            break;
                                        }
                                    }

                                    // Same range rule as for the analyzer errors, applied to its
                                    // warnings.
                                    foreach (var exception in this.editor.IsoAnalyzerResult.Warnings)
                                    {
                                        int start = 0;
                                        int end = 0;
                                        if (exception.CodeElement != null)
                                        {
                                            start = exception.CodeElement.Key.Offset;

                                            if (exception.CodeElement.Value != null && exception.CodeElement.Value.Offset != -1)
                                            {
                                                end = exception.CodeElement.Value.Offset + exception.CodeElement.Value.Length;
                                            }
                                            else
                                            {
                                                end = exception.CodeElement.Key.Offset + exception.CodeElement.Key.Length;
                                            }
                                        }
                                        else if (exception.Block != null)
                                        {
                                            start = exception.Block.StartOffset;
                                            end = exception.Block.EndOffset;
                                        }

                                        if (start <= offset && end > offset)
                                        {
                                            this.toolTip = new ToolTip();
                                            this.toolTip.PlacementTarget = textEditor;
                                            this.toolTip.Content = new TextBlock() { Text = LocalizationManager.GetLocalizedString(exception.Message, true), TextWrapping = TextWrapping.Wrap };
                                            this.toolTip.IsOpen = true;
                                            _E.Handled = true;
                                            break;
                                        }
                                    }
                                }

                                if (this.editor.IsoAnalyzerResult.InterpreterResults != null)
                                {
                                    // Only interpreter results whose function implements
                                    // IToolSetFunction are considered, with the same code element
                                    // or block range rule.
                                    foreach (var toolSetfunction in this.editor.IsoAnalyzerResult.InterpreterResults.Select(_Result => _Result.Function).OfType<IToolSetFunction>())
                                    {
                                        int start = 0;
                                        int end = 0;
                                        if (toolSetfunction.CodeElement != null)
                                        {
                                            start = toolSetfunction.CodeElement.Key.Offset;

                                            if (toolSetfunction.CodeElement.Value != null && toolSetfunction.CodeElement.Value.Offset != -1)
                                            {
                                                end = toolSetfunction.CodeElement.Value.Offset + toolSetfunction.CodeElement.Value.Length;
                                            }
                                            else
                                            {
                                                end = toolSetfunction.CodeElement.Key.Offset + toolSetfunction.CodeElement.Key.Length;
                                            }
                                        }
                                        else if (toolSetfunction.Block != null)
                                        {
                                            start = toolSetfunction.Block.StartOffset;
                                            end = toolSetfunction.Block.EndOffset;
                                        }

                                        if (start <= offset && end > offset)
                                        {
                                            // Searches every program of the file for the first
                                            // tool article containing an active tool with the
                                            // function's number, then takes that active tool from
                                            // it. If either is missing, no tooltip is shown.
                                            ToolArticle toolArticle = this.document.File.Programs.SelectMany(_Program => _Program.ToolArticles).FirstOrDefault(_ToolArticle => _ToolArticle.Tools.Any(_Tool => _Tool.ToolNumber == toolSetfunction.ToolNumber.Value && _Tool.IsActive));
                                            if (toolArticle != null)
                                            {
                                                Tool tool = toolArticle.Tools.FirstOrDefault(_t => _t.IsActive && _t.ToolNumber == toolSetfunction.ToolNumber.Value);
                                                if (tool != null)
                                                {
                                                    Geometry geometry = null;
                                                    // Without a geometry number, geometry 0 is used. If
                                                    // no matching geometry exists, no tooltip appears.
                                                    if (toolSetfunction.GeometryNumber.HasValue)
                                                    {
                                                        geometry = tool.Geometries.FirstOrDefault(_g => _g.GeometryNumber == toolSetfunction.GeometryNumber.Value);
                                                    }
                                                    else
                                                    {
                                                        geometry = tool.Geometries.FirstOrDefault(_g => _g.GeometryNumber == 0); // Si aucune valeur pour le Dcorrecteur on prend le premier du groupe
                                                    }

                                                    if (geometry != null)
                                                    {
                                                        StringBuilder st = new StringBuilder();
                                                        var str = st.AppendFormat("Tool : {0} | Geometry : {1} | X : {2} | Y : {3} | Z : {4} | R : {5} | Q : {6}",
                                                                                  tool.ToolNumber,
                                                                                  geometry.GeometryNumber,
                                                                                  geometry.X,
                                                                                  geometry.Y,
                                                                                  geometry.Z,
                                                                                  geometry.Radius,
                                                                                  geometry.Quadrant);

                                                        // Shows the shared ToolSetToolTip element with the
                                                        // article, tool and geometry as its data context.
                                                        this.toolTip = new ToolTip();
                                                        this.toolTip.PlacementTarget = textEditor;
                                                        this.toolTip.Content = this.ToolSetToolTip;
                                                        this.ToolSetToolTip.DataContext = new Tuple<ToolArticle, Tool, Geometry>(toolArticle, tool, geometry);
                                                        this.toolTip.IsOpen = true;
                                                        _E.Handled = true;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName]string _PropertyName = null)
        {
            // Copying the delegate first means an unsubscribe between the null check and the call
            // cannot leave a null handler. Every caller here passes the property name explicitly,
            // so CallerMemberName never fills it in.
            var handler = this.PropertyChanged;

            if (handler == null)
                return;

            handler(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }
}

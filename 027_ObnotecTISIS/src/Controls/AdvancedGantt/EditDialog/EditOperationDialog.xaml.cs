/*
 * A dialog for editing one operation of a program open in a ProgramEditor. The constructor stores
 * the operation, editor, document and view models, reads three display flags from the settings
 * repository, and records the editor's command count as a baseline. It then builds the XAML
 * content, gives the plot control a new graphic plane and movement-selection handlers, and anchors
 * the operation's header line. Finally it subscribes to property changes on the command manager,
 * program view model and editor, and to the window's Closed event and the content presenter's key
 * presses.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Communication;
using Obnotec.TISIS.Controls.AdvancedGantt.EditDialog.CodeCompletion;
using Obnotec.TISIS.Controls.SimulationControl.Data;
using Obnotec.TISIS.Controls.SimulationControl.Data.Emulate;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Properties;
using System.Windows.Threading;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Document;
using ISOPlot2D;
using ISOTextEditor;
using Obnotec.ISIS.ISOAnalyzer.ISOTextEditor.CodeCompletion;
using Obnotec.TISIS.Common;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Document.ViewModel;
using TISIS.Generator.Data;
using TISIS.Generator.Engine;
using TISIS_Help.Communication.WinForms;
using Path = System.IO.Path;
using TextEditor = ICSharpCode.AvalonEdit.TextEditor;

namespace Obnotec.TISIS.Controls.AdvancedGantt.EditDialog
{
    /// <summary>
    /// Interaction logic for EditOperationDialog.xaml
    /// </summary>
    public partial class EditOperationDialog : TISISWindow, INotifyPropertyChanged
    {
        private Operation currentOperation;
        private ProgramEditor programEditor;
        private MainViewModel mainModel;
        /// <summary>
        /// Start and end anchors of the operation's header line; AvalonEdit anchors keep their
        /// position in the text as the document is edited around them.
        /// </summary>
        private Tuple<TextAnchor, TextAnchor> selectionAnchors;
        private string operationProgramText;
        private double duration;
        private TextAnchor caretAnchor;
        private TextAnchor endAnchor;
        private TextAnchor cursorAnchor;
        private ToolTip hoverToolTip;
        private ProgramDocumentBase documentSource;
        private bool assistantVisible;
        private bool isSyncing;
        private bool isUpdatingSelection;
        /// <summary>
        /// Command count of the editor's command manager when the dialog opened; baselineIndex
        /// starts at zero next to it.
        /// </summary>
        private int baselineCount;
        private int baselineIndex;
        private double lineDuration;
        private bool isReadOnly;
        private ObservableCollection<Movement> movements;
        private ObservableCollection<Tuple<Movement, double>> movementSelections;
        private ProgramViewModel programViewModel;
        private GeneratorResult generatedResult;
        private Channel machineChannel;
        private Axis primaryAxis;
        private Axis secondaryAxis;
        private List<MachineAction> machineActions;
        private EditOperationTextEditor operationTextEditor;
        private DocumentLine currentLine;
        private bool isDocumentDirty;
        private bool isHighlighted;
        private bool isPlotReady;
        private bool isSelectionEnabled;
        private GraphicPlane graphicPlane;
        private Visibility debugButtonVisibility;
        private DrawingSettings drawingSettings;
        private FrameworkElement toolSetElement;
        private PropertyChangedEventHandler propertyChanged;
        internal ContentPresenter contentPresenter;
        internal ISOPlotControl plotControl;
        private bool isClosing;

        public EditOperationDialog(Operation _Operation, ProgramEditor _Editor, ProgramDocumentBase _Document, MainViewModel _MainViewModel, ProgramViewModel _ProgramViewModel)
        {
            currentOperation = _Operation;
            programEditor = _Editor;
            mainModel = _MainViewModel;
            documentSource = _Document;
            operationProgramText = IsOperationNumberZero(_Operation);
            programViewModel = _ProgramViewModel;


            this.DisplayPitch = Database.DatabaseContext.SettingsRepository.Get<Boolean>(ConstDatabaseKeyContext.WINDOW_SIMULATION_DISPLAY_PITCH);
            this.DisplayCurveLimite = Database.DatabaseContext.SettingsRepository.Get<Boolean>(ConstDatabaseKeyContext.WINDOW_SIMULATION_DISPLAY_CURVE_LIMITE);
            this.DisplayMouseCoordinates = Database.DatabaseContext.SettingsRepository.Get<Boolean>(ConstDatabaseKeyContext.WINDOW_SIMULATION_DISPLAY_COORDINATES);

            programEditor.ViewModel.CommandManager.PropertyChanged += CommandManager_PropertyChanged;
            // Read after subscribing, so the count is taken with the dialog already listening for
            // command manager changes.
            baselineCount = programEditor.ViewModel.CommandManager.CommandCount;
            baselineIndex = 0;

            // InitializeComponent assigns the named XAML elements such as plotControl and
            // contentPresenter, so every line that uses them must come after this call.
            this.InitializeComponent();

            this.Machine = _MainViewModel.Session.Project.Machine;
            this.Settings = _MainViewModel.Session.Project.DrawingSettings;
            this.GraphicPlane = new GraphicPlane();
            // The plot control draws on the dialog's own plane rather than one shared with other
            // views.
            plotControl.GraphicPlane = graphicPlane;
            plotControl.ClickedMovement += M_ISOPlotControl_ClickedMovement;
            plotControl.MovementMultiSelection += M_ISOPlotControl_MovementMultiSelection;

            // Runs before InitializeEditor, so the header anchors and caret position are already
            // set when the editor is prepared.
            HighlightOperationLines();
            InitializeEditor();

            // Takes the generator result the program view model holds at this moment; later
            // changes arrive through the PropertyChanged subscription below.
            generatedResult = programViewModel?.GeneratorResult;
            programViewModel.PropertyChanged += ProgramViewModelOnPropertyChanged;
            programEditor.PropertyChanged += M_Editor_PropertyChanged;
            this.ToolSet = this.MainViewModel.Session.Project.Part.ToolSet;
            this.Closed += EditOperationDialog_Closed;

            // Hidden rather than Collapsed, so in non-debug builds the button keeps its layout
            // space but is not shown.
            this.DebugButton = (App.EVecoDebugVersion) ? Visibility.Visible : Visibility.Hidden;
            this.ToolSetToolTip = new ToolSetToolTip();

            // PreviewKeyDown tunnels from the root down, so this handler sees key presses before
            // the child controls inside the presenter do.
            contentPresenter.PreviewKeyDown += M_ContentPresenter_PreviewKeyDown;
        }

        public Visibility DebugButton
        {
            get { return debugButtonVisibility; }
            set { debugButtonVisibility = value; }
        }

        public DrawingSettings Settings
        {
            get { return drawingSettings; }
            set { drawingSettings = value; }
        }

        /// <summary>
        /// Anchors the header line of the operation and moves the editor caret to just before it.
        /// </summary>
        private void HighlightOperationLines()
        {
            // HeadZ is used as a one-based line number; AvalonEdit throws if it is outside the
            // document's line range.
            currentLine = programEditor.Document.GetLineByNumber(currentOperation.HeadZ);

            var hta = programEditor.Document.CreateAnchor(currentLine.Offset);
            // EndOffset is the end of the line's text, before its line delimiter.
            var hta2 = programEditor.Document.CreateAnchor(currentLine.EndOffset);

            selectionAnchors = new Tuple<TextAnchor, TextAnchor>(hta, hta2);

            // Equal offsets mean the header line is empty, so the caret simply goes to its start.
            if (selectionAnchors.Item1.Offset == selectionAnchors.Item2.Offset)
            {
                programEditor.TextEditor.CaretOffset = currentLine.Offset;
                return;
            }

            if (currentLine.PreviousLine != null)
            {
                programEditor.TextEditor.CaretOffset = currentLine.PreviousLine.Offset;
                return;
            }

            programEditor.TextEditor.CaretOffset = 0;
        }
    }
}

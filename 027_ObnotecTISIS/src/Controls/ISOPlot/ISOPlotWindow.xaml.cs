/*
 * Keeps a text editor showing generated ISO program lines in step with a 2D plot of the movements
 * produced from them, in both directions. Caret and selection changes in the editor highlight the
 * movements whose first source line falls in the chosen lines, while clicks and multi-selections
 * in the plot color the matching editor lines. Simulation ticks, stepping buttons and stop all go
 * through LinesByTime, a lookup from timed lines to editor line numbers, and record the result in
 * m_LastPlayedBlock. Initialize must run before plot clicks arrive, because the line lookups
 * resolve against the editor it stores. The window is its own DataContext, so most setters raise
 * PropertyChanged for the XAML bindings.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using ICSharpCode.AvalonEdit.Document;
using ISOPlot2D;
using ISOPlot2D.Events;
using ISOTextEditor;
using ISOTextEditor.Settings;
using TISIS.Generator.Data;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Help;

#endregion

namespace Obnotec.TISIS.Controls.ISOPlot
{
  public partial class ISOPlotWindow : TISISWindow, INotifyPropertyChanged
  {
    #region Conctructor

    public ISOPlotWindow(EnumISOPlane _DefaultPlane)
    {
      InitializeComponent();
      // Until Initialize narrows these bounds, the range check in GetCurrentLine lets any line
      // number through.
      StartDisplayLine = int.MinValue;
      EndDisplayLine = int.MaxValue;
      GraphicPlane = new GraphicPlane();
      // Bindings resolve against this window's own properties, which is why their setters call
      // OnPropertyChanged.
      this.DataContext = this;
      FullChannel = false;
      // -1 means no block has been played yet; sw_StopSimulation restores the same value.
      m_LastPlayedBlock = -1;
      m_DefaultPlane = _DefaultPlane;
      PositionTypes = new List<string>();
      PositionTypes.Add(ISOTextEditor.Localization.Localization.RealDisplayedCaption);
      PositionTypes.Add(ISOTextEditor.Localization.Localization.TheoricalCaption);
      this.Loaded += ISOPlotWindow_Loaded;
      this.Closed += ISOPlotWindow_Closed;
      // These subscriptions carry the editor-to-plot and plot-to-editor synchronization; each one
      // is removed in ISOPlotWindow_Closed, so a new subscription here needs a matching removal
      // there.
      this.textEditor.ProgramEditor.TextArea.Caret.PositionChanged += Caret_PositionChanged;
      this.textEditor.ProgramEditor.TextArea.SelectionChanged += TextArea_SelectionChanged;
      this.plotControl.ClickedMovement += m_IsoPlotControl_ClickedMovement;
      this.plotControl.MovementMultiSelection += m_IsoPlotControl_MovementMultiSelection;
      this.plotControl.SimulationTimeChange += IsoPlotControlOnSimulationTimeChange;
      this.textEditor.ProgramEditor.TextArea.SelectionBrush = new SolidColorBrush(ISOPlotConstants.TextEditorSelectBackgroundColor);
      // In AvalonEdit a null selection foreground keeps the text's own coloring under the
      // selection brush, and a zero corner radius gives square selection edges.
      this.textEditor.ProgramEditor.TextArea.SelectionForeground = null;
      this.textEditor.ProgramEditor.TextArea.SelectionCornerRadius = 0;
      // PreviewKeyDown tunnels from the window down, so F1 is seen here before a focused child
      // control can handle it.
      this.PreviewKeyDown += ISOPlotWindow_PreviewKeyDown;
    }

    #endregion

  #region Attributes

    /// <summary>
    /// Editor passed to Initialize; GetMovementSelectStartLine resolves line numbers against its
    /// document, so it must be set before plot selection events fire.
    /// </summary>
    private ProgramEditor m_Editor;
    private int _startDisplayLine;
    private int _endDisplayLine;
    private bool _fullChannel;
    private MainViewModel _mainViewModel;
    private bool _singleBlockSim;
    private bool _PlaneG17Possible;
    private bool _PlaneG18Possible;
    private bool _PlaneG19Possible;

    /// <summary>
    /// Editor line number of the block last shown during playback or stepping, or -1 when none.
    /// </summary>
    private int m_LastPlayedBlock;
    private GeneratorResult _generatorResult;

    private Channel _machineChannel;
    private Dictionary<int, ProgramEditor.LineTime> _lineTimes;
    private Axis _xAxis;
    private Axis _zAxis;
    private DrawingSettings _isoPlotSettings;
    private ObservableCollection<Movement> _movements;
    private ObservableCollection<Tuple<Movement, double>> _movementsAndTimes;
    private Dictionary<ProgramEditor.LineTime, int> _linesByTime;
    private Operation m_Operation;
    private EnumISOPlane m_DefaultPlane;
    private List<String> _positionTypes;
    private int _programPosition;
    GraphicPlane m_graphicPlane;

    #endregion

    #region Properties

    public int StartDisplayLine
    {
      get => _startDisplayLine;
      set
      {
        _startDisplayLine = value;
        OnPropertyChanged();
      }
    }

    public int EndDisplayLine
    {
      get => _endDisplayLine;
      set
      {
        _endDisplayLine = value;
        OnPropertyChanged();
      }
    }

    public Operation Operation
    {
      get => m_Operation;
      set
      {
        m_Operation = value;
        OnPropertyChanged();
      }
    }

    public bool FullChannel
    {
      get => _fullChannel;
      set
      {
        _fullChannel = value;
        OnPropertyChanged();
      }
    }

    /// <summary>
    /// This setter and the LinesByTime setter raise no PropertyChanged, unlike most properties
    /// here, so bindings are not told when the dictionary is replaced.
    /// </summary>
    public Dictionary<int, ProgramEditor.LineTime> LineTimes
    {
      get => _lineTimes;
      set => _lineTimes = value;
    }

    /// <summary>
    /// Maps a timed line to its editor line number; GetCurrentLine and the stepping handlers scan
    /// it in enumeration order with FirstOrDefault and LastOrDefault, so that order decides which
    /// entry wins.
    /// </summary>
    public Dictionary<ProgramEditor.LineTime, int> LinesByTime
    {
      get => _linesByTime;
      set => _linesByTime = value;
    }

    #endregion

    #region Window base functions

    private void ISOPlotWindow_Loaded(object sender, RoutedEventArgs e)
    {
      // The constructor only stores the default plane; it is applied once the window has loaded.
      SetPlane(m_DefaultPlane);
    }

    private void ISOPlotWindow_PreviewKeyDown(object sender, KeyEventArgs e)
    {
      if (e.Key == Key.F1)
      {
        OpenHelp(this, EnumHelpType.ManualHelp, @"TISIS_ISO_.htm");
      }
    }

    #endregion
  public MainViewModel MainViewModel
    {
      get => _mainViewModel;
      set
      {
        _mainViewModel = value;
        OnPropertyChanged();
      }
    }

    /// <summary>
    /// Undoes every subscription made in the constructor, then closes both child controls.
    /// </summary>
    private void ISOPlotWindow_Closed(object _Sender, EventArgs e)
    {
      Loaded -= ISOPlotWindow_Loaded;
      Closed -= ISOPlotWindow_Closed;
      this.textEditor.ProgramEditor.TextArea.Caret.PositionChanged -= Caret_PositionChanged;
      this.textEditor.ProgramEditor.TextArea.SelectionChanged -= TextArea_SelectionChanged;
      this.plotControl.ClickedMovement -= m_IsoPlotControl_ClickedMovement;
      this.plotControl.MovementMultiSelection -= m_IsoPlotControl_MovementMultiSelection;
      this.plotControl.SimulationTimeChange -= IsoPlotControlOnSimulationTimeChange;
      this.plotControl.Close();
      this.textEditor.Close();
    }

    private void IsoPlotControlOnSimulationTimeChange(object _Sender, TimeEventArgs _Args)
    {
      // Maps the plot's elapsed time to an editor line; a result of -1 is still passed on as a
      // one-item list.
      m_LastPlayedBlock = GetCurrentLine(_Args.Time);
      this.textEditor.ChangeBackgroundColor(new List<int>() { m_LastPlayedBlock });
    }

    /// <summary>
    /// Gathers the lines of every selected movement into one list, so a single coloring call covers
    /// the whole multi-selection after the old movement selection is cleared.
    /// </summary>
    private void m_IsoPlotControl_MovementMultiSelection(object _Sender, MovementListEventArgs _Args)
    {
      List<int> lines = new List<int>();
      foreach (Movement movement in _Args.Movements)
      {
        lines.AddRange(GetMovementSelectStartLine(movement));
      }
      this.textEditor.ProgramEditor.ClearMovementSelection();
      this.textEditor.ChangeBackgroundColor(lines, false);
    }

    private void m_IsoPlotControl_ClickedMovement(object _Sender, MovementEventArgs _Args)
    {
      this.textEditor.ProgramEditor.ClearMovementSelection();
      this.textEditor.ChangeBackgroundColor(GetMovementSelectStartLine(_Args.Movement));
    }

    /// <summary>
    /// Converts the movement's source block line to its first and last editor lines and lists every
    /// second line between them; for example first 10 and last 14 give 10, 12 and 14. A null
    /// movement gives an empty list. AvalonEdit's GetLineByNumber throws for numbers outside the
    /// document, so both ends must exist in m_Editor.
    /// </summary>
    private List<int> GetMovementSelectStartLine(Movement _Movement)
    {
      List<int> lines = new List<int>();
      if (_Movement != null)
      {
        int sl = m_Editor.Document.GetLineByNumber(GeneratorHelper.GetLineFromFirstBlock(_Movement.SourceBlock.LineNumber)).LineNumber;
        int el = m_Editor.Document.GetLineByNumber(GeneratorHelper.GetLineFromLastBlock(_Movement.SourceBlock.LineNumber)).LineNumber;
        for (int i = sl; i <= el; i += 2)
        {
          lines.Add(i);
        }
      }
      return lines;
    }

    /// <summary>
    /// convert the current _Time to current line
    /// </summary>
    /// <param name="_Time"></param>
    /// <returns>the current line or -1</returns>
    private int GetCurrentLine(double _Time)
    {
      int icurrentLine = -1;

      if (this.LinesByTime != null)
      {
        KeyValuePair<ProgramEditor.LineTime, int> lastOrDefault = this.LinesByTime.LastOrDefault(_Pair => _Pair.Key.StartTime < _Time);
        icurrentLine = lastOrDefault.Value;
      }
      if (icurrentLine < StartDisplayLine || icurrentLine > EndDisplayLine)
      {
        icurrentLine = -1;
      }

      return icurrentLine;
    }

    #region Public function to initialize the display

    /// <summary>
    /// Initialized the iso plot in default mode
    /// Displays the whole generated program
    /// </summary>
    /// <param name="_Editor">the source window containing the generated code display</param>
    /// <param name="_Settings">The display settings</param>
    /// <param name="_Operation">The ogt machining operation</param>
    public void Initialize(ProgramEditor _Editor, TextEditorSettings _Settings, Operation _Operation)
    {
      m_Operation = _Operation;
      // The operation's first and last block IDs are used as editor line numbers and widened
      // through GeneratorHelper into the operation's full line range.
      int startLine = GeneratorHelper.GetLineFromFirstBlock(_Editor.Document.GetLineByNumber(_Operation.FirstBlockID).LineNumber);
      int endLine = GeneratorHelper.GetLineFromLastBlock(_Editor.Document.GetLineByNumber(_Operation.LastBlockID).LineNumber);
      Initialize(_Editor, _Settings, startLine, endLine);
    }

    /// <summary>
    /// Initialized the iso plot in Manual generation mode
    /// Displays the generated program between given lines
    /// </summary>
    /// <param name="_Editor">the source window containing the generated code display</param>
    /// <param name="_Settings">The display settings</param>
    /// <param name="_StartLine">The first line to be colored and selected</param>
    /// <param name="_EndLine">The last line to be colored and selected</param>
    public void Initialize(ProgramEditor _Editor, TextEditorSettings _Settings, int _StartLine = -1, int _EndLine = -1)
    {
      m_Editor = _Editor;
      // Only the case where both bounds are -1 counts as the full channel; a single -1 still gets
      // its default below while FullChannel stays false.
      if ((_StartLine == -1) && (_EndLine == -1))
      {
        FullChannel = true;

      }
      StartDisplayLine = (_StartLine == -1 ? 2 : _StartLine);
      EndDisplayLine = (_EndLine == -1 ? _Editor.Document.LineCount : _EndLine);
      // The editor receives the original arguments, including any -1, not the substituted display
      // bounds.
      textEditor.Initialize(_Editor, _Settings, _StartLine, _EndLine);

    }

    #endregion

    #region Action on the text editor

    private void Caret_PositionChanged(object sender, EventArgs e)
    {
      // Nothing is highlighted while the editor's document has unsaved modifications.
      if (!textEditor.ProgramEditor.IsModified)
      {
        IList<Movement> currentHighlightedMovements = new List<Movement>();
        DocumentLine line = textEditor.ProgramEditor.Document.GetLineByOffset(textEditor.ProgramEditor.CaretOffset);
        if (Movements != null)
        {
          foreach (Movement movement in Movements)
          {
            int startLine = GeneratorHelper.GetLineFromFirstBlock(movement.SourceBlock.LineNumber);
            // Both comparisons together mean equality: only movements whose first line is exactly
            // the caret line are highlighted.
            if ((startLine >= line.LineNumber) && (startLine <= line.LineNumber))
            {
              currentHighlightedMovements.Add(movement);
            }
          }
        }

        this.textEditor.ChangeBackgroundColor(new List<int>() { line.LineNumber });
        plotControl.HighLightMovements(currentHighlightedMovements);
      }
    }

    private void TextArea_SelectionChanged(object sender, EventArgs e)
    {
      IList<Movement> currentHighlightedMovements = new List<Movement>();

      int startLineNumber = (textEditor.ProgramEditor.Document.GetLineByOffset(textEditor.ProgramEditor.SelectionStart)).LineNumber;
      DocumentLine line = textEditor.ProgramEditor.Document.GetLineByOffset(textEditor.ProgramEditor.SelectionStart);
      // The end line comes from the offset just past the selection, so an empty selection gives a
      // single line, and a selection ending at the start of a line includes that line.
      DocumentLine lastLine = textEditor.ProgramEditor.Document.GetLineByOffset(textEditor.ProgramEditor.SelectionStart + textEditor.ProgramEditor.SelectionLength);
      if (Movements != null)
      {
        foreach (Movement movement in Movements)
        {
          int movementStart = GeneratorHelper.GetLineFromFirstBlock(movement.SourceBlock.LineNumber);
          // A movement is highlighted when its first line lies between the selection's first and
          // last lines, inclusive.
          if (movementStart >= line.LineNumber)
          {
            if (movementStart <= lastLine.LineNumber)
            {
              currentHighlightedMovements.Add(movement);
            }
          }
        }
      }
      List<int> activeLines = new List<int>();
      for (int i = startLineNumber; i <= lastLine.LineNumber; i += 2)
      {
        activeLines.Add(i);
      }

      this.textEditor.ChangeBackgroundColor(activeLines);
      plotControl.HighLightMovements(currentHighlightedMovements);
    }

    #endregion

    #region Public function to control the ISO display

    public DrawingSettings Settings
    {
      get => _isoPlotSettings;
      set
      {
        _isoPlotSettings = value;
        OnPropertyChanged();
      }
    }

    /// <summary>
    /// Scanned by the caret and selection handlers to find movements to highlight, and handed back
    /// to the editor as its movement selection when simulation stops.
    /// </summary>
    public ObservableCollection<Movement> Movements
    {
      get => _movements;
      set
      {
        _movements = value;
        OnPropertyChanged();
      }
    }

    public ObservableCollection<Tuple<Movement, double>> MovementsAndTimes
    {
      get => _movementsAndTimes;
      set
      {
        _movementsAndTimes = value;
        OnPropertyChanged();
      }
    }

    public GeneratorResult GeneratorResult
    {
      get => _generatorResult;
      set
      {
        _generatorResult = value;
        OnPropertyChanged();
      }
    }

    public Channel MachineChannel
    {
      get => _machineChannel;
      set
      {
        _machineChannel = value;
        OnPropertyChanged();
      }
    }

    public GraphicPlane GraphicPlane
    {
      get => m_graphicPlane;
      set
      {
        m_graphicPlane = value;
        OnPropertyChanged();
      }
    }

    public bool SimulationSingleBlock
    {
      get => _singleBlockSim;
      set
      {
        _singleBlockSim = value;
        OnPropertyChanged();
      }
    }

    public List<string> PositionTypes
    {
      get => _positionTypes;
      set
      {
        _positionTypes = value;
        OnPropertyChanged();
      }
    }

    public int ProgramPosition
    {
      get => _programPosition;
      set
      {
        _programPosition = value;
        OnPropertyChanged();
      }
    }

    #endregion

    #region Event management

    private void ISOPlotWindow_OnKeyDown(object _Sender, KeyEventArgs _E)
    {
      if (_E.Key == Key.Escape)
      {
        sw_StopSimulation();
      }
    }

    /// <summary>
    /// While maximized, a press only restores the window, so dragging it takes a second press.
    /// </summary>
    private void HandleHeaderPreviewMouseDown(object sender, MouseButtonEventArgs e)
    {
      if (Mouse.LeftButton == MouseButtonState.Pressed)
      {
        if (this.WindowState == WindowState.Maximized)
        {
          WindowState = WindowState.Normal;
        }
        else
        {
          DragMove();
        }
      }
    }

    private void ButtonPlay_OnClick(object _Sender, RoutedEventArgs _E)
    {
      // Clears the single-block flag, since playback now runs continuously.
      SimulationSingleBlock = false;
      plotControl.StartSimulation();
    }

    private void ButtonPause_OnClick(object _Sender, RoutedEventArgs _E)
    {
      plotControl.PauseSimulation();
    }

    private void ButtonStop_OnClick(object _Sender, RoutedEventArgs _E)
    {
      sw_StopSimulation();
    }

    public void StopRequired()
    {
      sw_StopSimulation();
    }

    /// <summary>
    /// Stops the plot, clears all line coloring with an empty list, restores the editor's movement
    /// selection from Movements and resets the played block to -1; Escape, the stop button and
    /// StopRequired all end here.
    /// </summary>
    private void sw_StopSimulation()
    {
      plotControl.StopSimulation();
      textEditor.ChangeBackgroundColor(new List<int>());
      textEditor.SetMovementSelection(Movements);
      m_LastPlayedBlock = -1;
    }

    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
    {
      // The handler is copied to a local so an unsubscribe between the null check and the call
      // cannot leave it null; CallerMemberName supplies the calling property's name.
      PropertyChangedEventHandler handler = PropertyChanged;
      handler?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
    }

    private void Button100Percent_OnClick(object _Sender, RoutedEventArgs _E)
    {
      plotControl.SimulationSpeed = 100;
    }

    public bool PlaneG17Possible
    {
      get => _PlaneG17Possible;
      set
      {
        _PlaneG17Possible = value;
        OnPropertyChanged();
      }
    }

    /// <summary>
    /// Each plane button sets the plot plane directly, without consulting the matching
    /// PlaneGxxPossible flag.
    /// </summary>
    private void ButtonG17_OnClick(object _Sender, RoutedEventArgs _E)
    {
      plotControl.SetIsoPlane(EnumISOPlane.IsoG17);
    }

    public bool PlaneG18Possible
    {
      get => _PlaneG18Possible;
      set
      {
        _PlaneG18Possible = value;
        OnPropertyChanged();
      }
    }

    private void ButtonG18_OnClick(object _Sender, RoutedEventArgs _E)
    {
      plotControl.SetIsoPlane(EnumISOPlane.IsoG18);
    }

    public bool PlaneG19Possible
    {
      get => _PlaneG19Possible;
      set
      {
        _PlaneG19Possible = value;
        OnPropertyChanged();
      }
    }

    private void ButtonG19_OnClick(object _Sender, RoutedEventArgs _E)
    {
      plotControl.SetIsoPlane(EnumISOPlane.IsoG19);
    }

    private void ButtonSimulateSingleBlock_OnClick(object _Sender, RoutedEventArgs _E)
    {
      // Starts from the line for the current time, then looks for the entry whose end time lies in
      // the one-unit window above the rounded-up elapsed time; elapsed 3.2 gives a window from 4
      // up to but not including 5.
      m_LastPlayedBlock = GetCurrentLine((double)plotControl.ElapsedTime);
      double simulatedLine = Math.Ceiling(plotControl.ElapsedTime);
      KeyValuePair<ProgramEditor.LineTime, int> lineTimePair = LinesByTime.FirstOrDefault(_Pair => (double)_Pair.Key.EndTime >= simulatedLine && (double)_Pair.Key.EndTime < (simulatedLine + 1));
      // A default pair has a null key and value 0, so equality with default means no entry ended
      // in that window.
      if (!lineTimePair.Equals(default(KeyValuePair<ProgramEditor.LineTime, int>)))
      {
        // Check if there are other continuation lines
        if (Math.Floor(((double)lineTimePair.Key.EndTime)) == simulatedLine)
        {
          lineTimePair = LinesByTime.LastOrDefault(_Pair => (double)_Pair.Key.EndTime >= simulatedLine && (double)_Pair.Key.EndTime <= simulatedLine + 1);
        }
        m_LastPlayedBlock = lineTimePair.Value;
      }

      // Past the end of the displayed range nothing is simulated and the played block is clamped
      // to the last displayed line.
      if (m_LastPlayedBlock <= EndDisplayLine)
      {
        this.textEditor.ChangeBackgroundColor(new List<int>() { m_LastPlayedBlock });
        textEditor.ProgramEditor.ClearMovementSelection();
        this.SimulationSingleBlock = true;
        if (plotControl.SimulateSingleBlock(m_LastPlayedBlock))
        {
          // When no timed entry matched, Key is null and the caret goes to the played block's
          // line.
          this.textEditor.SetCaretOnVisible(lineTimePair.Key?.Line.LineNumber ?? m_LastPlayedBlock);
          return;
        }
      }
      else
      {
        m_LastPlayedBlock = EndDisplayLine;
      }
    }

    /// <summary>
    /// Uses the same time window as the forward step but without the continuation search, and is
    /// bounded by StartDisplayLine instead of EndDisplayLine, clamping to it below the range.
    /// </summary>
    private void ButtonSimulateSingleBlockBack_OnClick(object _Sender, RoutedEventArgs _E)
    {
      m_LastPlayedBlock = GetCurrentLine((double)(plotControl.ElapsedTime));
      double simulatedLine = Math.Ceiling(plotControl.ElapsedTime);
      KeyValuePair<ProgramEditor.LineTime, int> lineTimePair = LinesByTime.FirstOrDefault(_Pair => (double)_Pair.Key.EndTime >= simulatedLine && (double)_Pair.Key.EndTime < (simulatedLine+1));

      if (!lineTimePair.Equals(default(KeyValuePair<ProgramEditor.LineTime, int>)))
      {
        m_LastPlayedBlock = lineTimePair.Value;
      }

      if (m_LastPlayedBlock >= StartDisplayLine)
      {
        this.textEditor.ChangeBackgroundColor(new List<int>() { m_LastPlayedBlock });
        textEditor.ProgramEditor.ClearMovementSelection();
        this.SimulationSingleBlock = true;
        if (plotControl.SimulateSingleBlock(m_LastPlayedBlock))
        {
          this.textEditor.SetCaretOnVisible(lineTimePair.Key?.Line.LineNumber ?? m_LastPlayedBlock);
          return;
        }
      }
      else
      {
        m_LastPlayedBlock = StartDisplayLine;
      }
    }

    #endregion

    #region Functions

    /// <summary>
    /// Lets callers change the plane without going through the plane buttons.
    /// </summary>
    public void SetWorkingPlane(EnumISOPlane _IsoPlane)
    {
      plotControl.SetIsoPlane(_IsoPlane);
    }



    private void ButtonTrajectoryOn_OnClick(object _Sender, RoutedEventArgs _E)
    {
      // Acts only while the plot draws no trajectory: it flips the checkbox and switches
      // trajectory drawing on.
      if (plotControl.DrawingMode == DrawingMode.NoTrajectory)
      {
        this.CheckboxTrajectory.IsChecked = (bool)this.CheckboxTrajectory.IsChecked ? false : true;
        plotControl.TrajectoryDisplay();
      }
    }


    #endregion
  }
}

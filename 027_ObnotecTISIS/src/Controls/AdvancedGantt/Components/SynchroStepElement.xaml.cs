/*
 * A Gantt-chart element for one synchronised step of a program editor, with hooks to add, move or
 * copy operations in the program text. It holds four dependency properties: the chart, the program
 * editor, the step and the edition view. The event handlers use them to find a line offset in the
 * editor's document, change the text there, and then select the new text in the chart. A right
 * click near either edge opens a menu that selects the previous or next synchronisation. Dropping
 * library data inserts operation text, or moves or copies an existing operation between program
 * editors, with undo history.
 */
using System.CodeDom.Compiler;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using ISOTextEditor;
using ISOTextEditor.Data;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Controls.AdvancedGantt.EditDialog;
using Obnotec.TISIS.Library.Data;
using Obnotec.TISIS.Localization;

namespace Obnotec.TISIS.Controls.AdvancedGantt.Components
{
  /// <summary>
  /// Interaction logic for SynchroStepElement.xaml
  /// </summary>
  public partial class SynchroStepElement : StackPanel
  {
  #region Fields

    /// <summary>
    /// Dependency property for the root gantt chart.
    /// </summary>
    public static readonly DependencyProperty ChartProperty =
      DependencyProperty.Register(
        "Chart",
        typeof(GanttChart),
        typeof(SynchroStepElement),
        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

    /// <summary>
    /// Dependency property for the program editor from which this gantt node is created from.
    /// </summary>
    public static readonly DependencyProperty ProgramEditorProperty =
      DependencyProperty.Register(
        "ProgramEditor",
        typeof(ProgramEditor),
        typeof(SynchroStepElement),
        new FrameworkPropertyMetadata(null,FrameworkPropertyMetadataOptions.AffectsRender));

    /// <summary>
    /// Dependency property for the synchronised step this gantt node represents.
    /// </summary>
    public static readonly DependencyProperty SynchronizedStepProperty =
      DependencyProperty.Register(
        "SynchronizedStep",
        typeof(ProgramEditor.SynchronizedStep),
        typeof(SynchroStepElement),
        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

    /// <summary>
    /// Dependency property for the edition main view.
    /// </summary>
    public static readonly DependencyProperty EditionMainViewProperty =
      DependencyProperty.Register(
        "EditionMainView",
        typeof(IEditionView),
        typeof(SynchroStepElement),
        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

  #endregion

  #region Properties & Indexers

    /// <summary>
    /// Chart that supplies ROW_OFFSET, ViewMode, offset selection and, through Control, the
    /// SynchroManager; the handlers assume it is set.
    /// </summary>
    public GanttChart Chart
    {
      get { return (GanttChart)GetValue(ChartProperty); }
      set { SetValue(ChartProperty, value); }
    }

    /// <summary>
    /// Editor whose Document holds the step's text; every offset and line number in the handlers
    /// refers to this document.
    /// </summary>
    public ProgramEditor ProgramEditor
    {
      get { return (ProgramEditor)GetValue(ProgramEditorProperty); }
      set { SetValue(ProgramEditorProperty, value); }
    }

    /// <summary>
    /// Step whose Operations, anchors and neighbouring synchronisations decide where text is
    /// inserted and what a right click selects.
    /// </summary>
    public ProgramEditor.SynchronizedStep SynchronizedStep
    {
      get { return (ProgramEditor.SynchronizedStep)GetValue(SynchronizedStepProperty); }
      set { SetValue(SynchronizedStepProperty, value); }
    }

    /// <summary>
    /// View that supplies the SynchroManager and machine type for the create-operation dialog.
    /// </summary>
    public IEditionView EditionMainView
    {
      get { return (IEditionView)GetValue(EditionMainViewProperty); }
      set { SetValue(EditionMainViewProperty, value); }
    }
  #endregion

  #region Public Methods

    public SynchroStepElement()
    {
      InitializeComponent();
    }

  #endregion

  #region Private Methods

    /// <summary>
    /// Inserts a new operation command line into the step and selects it in the chart. Operations
    /// must be non-empty, because First and Last throw on an empty sequence.
    /// </summary>
    private void MenuCreateOperation_OnClick(object _Sender, RoutedEventArgs _E)
    {
      var equipName = string.Empty;
      var macroName = string.Empty;
      // By default the insertion goes on the line holding the end offset of the last operation.
      var index = ProgramEditor.Document.GetLineByOffset(SynchronizedStep.Operations.Last().OffsetEnd).LineNumber;
      // A step with only empty operations gets its new line at its first operation instead.
      if (SynchronizedStep.Operations.All(c => c.IsEmpty))
      {
        index = ProgramEditor.Document.GetLineByOffset(SynchronizedStep.Operations.First().OffsetBegin).LineNumber;
      }
      else if (ProgramEditor.Synchronizer.IsSynchronizationLine(index - Chart.ROW_OFFSET))
      {
        index -= (Chart.ROW_OFFSET + 1);
      }

      // Converts the line number to that line's start offset; the text is later inserted there, in
      // front of the existing line.
      var lineindex = ProgramEditor.Document.GetLineByNumber(index).Offset;
      Chart.SelectOffset(ProgramEditor, lineindex);

      // Only lathe machines show the configuration dialog. For other machines, or if the dialog is
      // cancelled, the equipment and macro codes stay empty and the bare command tokens are
      // inserted.
      if (EditionMainView.SynchroManager.Machine.Type == MachineType.Lathe)
      {
        var configuration = new G920Configuration { Machine = EditionMainView.SynchroManager.Machine };
        configuration.Owner = Application.Current.MainWindow;
        configuration.Initialize(EditionMainView.SynchroManager, ProgramEditor.Channel);

        if (configuration.ShowDialog() == true)
        {
          equipName = configuration.EquipmentCode;
          if (!string.IsNullOrEmpty(configuration.MacroCode))
          {
            macroName = configuration.MacroCode;
          }
        }
      }

      // Builds the line as: G920 command, equipment code, execute-macro command, macro code,
      // newline.
      var insertText = string.Concat(
        ISOTextEditor.ProgramEditor.Commands.CreateOperationSubCommands.CreateG920.ProgramCommand,
        equipName,
        ISOTextEditor.ProgramEditor.Commands.CreateOperationSubCommands.ExecuteMacro.ProgramCommand,
        macroName,
        Environment.NewLine);

      ProgramEditor.Document.Insert(lineindex, insertText);
      // Caret offsets count from the line start; with no equipment code the selection lands at a
      // fixed 12 characters in.
      if (equipName.Length == 0)
      {
        Chart.SelectOffset(ProgramEditor, lineindex + 12);
        return;
      }

      // With an equipment code, the selection is measured back 22 characters from the end of the
      // insert; a 40-character insert at offset 100 selects offset 118.
      Chart.SelectOffset(ProgramEditor, lineindex + insertText.Length - 22);
    }

    /// <summary>
    /// Only in Edition view, a right click in a marker-wide strip at either edge opens a menu. If
    /// ActualWidth is 200 and the marker width is 10, X below 10 targets the previous
    /// synchronisation and X above 190 the next; clicks in between are left unhandled.
    /// </summary>
    private void SynchroStepElement_OnPreviewMouseRightButtonUp(object _Sender, MouseButtonEventArgs _E)
    {
      if (Chart.ViewMode == GanttViewMode.Edition)
      {
        var position = _E.GetPosition(this);

        if (position.X < MarkerElement.OperationMarkerWidth)
        {
          var menu = new ContextMenu();
          // The same localised header is used for both edges; the item selects a synchronisation
          // through the SynchroManager.
          var createoperation = new MenuItem { Header = LocalizationManager.GetString("TISIS.CreateOperationTool", true) };
          createoperation.Click += delegate (object _O, RoutedEventArgs _Args)
          {
            var synchronization = SynchronizedStep.PreviousSynchronization;
            Chart.Control.SynchroManager.SelectSynchronization(synchronization);
          };

          menu.Items.Add(createoperation);
          // The menu is opened directly rather than attached to the element's ContextMenu
          // property.
          menu.IsOpen = true;
          // Marking the event handled stops later handlers from acting on this click.
          _E.Handled = true;
        }
        else if (position.X > ActualWidth - MarkerElement.OperationMarkerWidth)
        {
          var menu = new ContextMenu();
          var createoperation = new MenuItem { Header = LocalizationManager.GetString("TISIS.CreateOperationTool", true) };
          createoperation.Click += delegate (object _O, RoutedEventArgs _Args)
          {
            var synchronization = SynchronizedStep.NextSynchronization;
            Chart.Control.SynchroManager.SelectSynchronization(synchronization);
          };

          menu.Items.Add(createoperation);
          menu.IsOpen = true;
          _E.Handled = true;
        }
      }
    }

    /// <summary>
    /// Sets drag feedback: an operation-type LibraryItem gets no effect, and a LibraryOperation
    /// gets Move. Any other data leaves the effects as they were.
    /// </summary>
    private void SynchroStepElement_OnDragOver(object _Sender, DragEventArgs _E)
    {
      if (_E.Data.GetData(typeof(LibraryItem)) is LibraryItem libraryItem)
      {
        if (libraryItem.Type == EnumLibraryElementType.Operation)
        {
          _E.Handled = false;
          _E.Effects = DragDropEffects.None;
          return;
        }
      }
      else if (_E.Data.GetData(typeof(LibraryOperation)) is LibraryOperation)
      {
        _E.Handled = false;
        _E.Effects = DragDropEffects.Move;
        return;
      }
    }

    /// <summary>
    /// Handles a drop in two ways: a LibraryItem inserts its operation text, and a LibraryOperation
    /// is moved or copied from the editor that owns it. The result is then selected in the chart.
    /// </summary>
    private void SynchroStepElement_OnDrop(object _Sender, DragEventArgs _E)
    {
      try
      {
        int lineIndex;
        // An empty step takes the insertion at its start anchor; otherwise the insertion goes at
        // the start of the second line after the end anchor's line.
        if (SynchronizedStep.Operations.All(c => c.IsEmpty))
        {
          lineIndex = SynchronizedStep.StartAnchor.Offset;
        }
        else
        {
          var endLine = ProgramEditor.Document.GetLineByOffset(SynchronizedStep.EndAnchor.Offset);
          lineIndex = endLine.NextLine.NextLine.Offset;
        }

        // The target editor is the project editor for the same Part as this element's editor;
        // without it, nothing is inserted.
        var targetProgramEditor = Chart.Control.SynchroManager.Project.ProgramEditors.FirstOrDefault(c => c.Part == ProgramEditor.Part);

        if (_E.Data.GetData(typeof(LibraryItem)) is LibraryItem libraryItem)
        {
          if (libraryItem.Type == EnumLibraryElementType.Operation)
          {
            var libraryOperation = libraryItem.Element as LibraryOperation;
            if (targetProgramEditor != null)
            {
              targetProgramEditor.TextArea.Document.Insert(lineIndex, string.Concat(libraryOperation.Text, Environment.NewLine));
              // Selection is deferred to ContextIdle priority so it runs after the insertion has
              // been processed.
              Dispatcher.BeginInvoke(
                DispatcherPriority.ContextIdle,
                new Action(() =>
                    Chart.SelectOffset(targetProgramEditor, lineIndex)));
            }
          }
        }

        // The rest runs only for LibraryOperation data and an existing target editor, so a
        // LibraryItem drop normally ends here.
        var draggouLibraryOperation = _E.Data.GetData(typeof(LibraryOperation)) as LibraryOperation;
        if (draggouLibraryOperation == null || targetProgramEditor == null)
        {
          return;
        }

        // The source editor is the first whose Part contains an operation with the dragged
        // OperationId; sourceOperation is that operation.
        var sourceProgramEditor = Chart.Control.SynchroManager.Project.ProgramEditors.FirstOrDefault(
          c => c.Part.Operations.Any(o => o.Id == draggouLibraryOperation.OperationId));
        var sourceOperation = sourceProgramEditor.Part.Operations.FirstOrDefault(o => o.Id == draggouLibraryOperation.OperationId);
        // A text anchor follows later edits, so its offset stays usable for the final selection.
        ICSharpCode.AvalonEdit.Document.TextAnchor insertionPoint = null;
        if (_E.Effects == DragDropEffects.Move)
        {
          // Zone states are captured before any edit so the undo command can restore them.
          var previousStates = sourceProgramEditor.GetTextZoneStates();
          // The zone found here is used only in the cross-editor branch, to check that the
          // operation may be removed.
          var sourceZone = sourceProgramEditor.TextZoneGroups
            .SelectMany(c => c.Zones)
            .FirstOrDefault(c => c.Segment.Contains(
              sourceOperation.OffsetBegin,
              sourceOperation.OffsetEnd - sourceOperation.OffsetBegin - 1));

          if (sourceProgramEditor == targetProgramEditor)
          {
            // If the draged operation is contained in the same file
            if (sourceOperation != null)
            {
              // Snapshots the text and wraps the move in a history transaction and one document
              // update. The recorded command then carries text and zone states from before and
              // after.
              targetProgramEditor.OriginalText = targetProgramEditor.Document.Text;
              targetProgramEditor.LastModification = DateTime.Now;
              targetProgramEditor.Part.History.BeginTransaction();
              targetProgramEditor.Document.BeginUpdate();
              insertionPoint = targetProgramEditor.MoveOperation(sourceOperation, lineIndex);
              targetProgramEditor.Document.EndUpdate();
              targetProgramEditor.Part.History.EndTransaction();
              var newStates = targetProgramEditor.GetTextZoneStates();
              targetProgramEditor.Part.History.Add(
                new TextChangeCommand(
                  targetProgramEditor,
                  targetProgramEditor.OriginalText,
                  targetProgramEditor.Document.Text,
                  previousStates,
                  newStates));
              targetProgramEditor.UpdateTextZones(targetProgramEditor.TextZoneGroups);
              targetProgramEditor.Refresh();
            }
          }
          else if (sourceProgramEditor != null && sourceOperation != null)
          {
            // A move across editors happens only when the operation lies in no zone or in an
            // Editable zone group.
            if (sourceZone == null || sourceZone.Group.Mode == TextZoneMode.Editable)
            {
              sourceProgramEditor.OriginalText = sourceProgramEditor.Document.Text;
              targetProgramEditor.OriginalText = targetProgramEditor.Document.Text;
              targetProgramEditor.Part.History.BeginTransaction();
              sourceProgramEditor.Document.BeginUpdate();
              targetProgramEditor.Document.BeginUpdate();

              //Remove the operation
              sourceProgramEditor.RemoveOperation(sourceOperation);
              var index = targetProgramEditor.InsertOperation(sourceOperation, lineIndex);
              insertionPoint = targetProgramEditor.Document.CreateAnchor(index);

              sourceProgramEditor.Document.EndUpdate();
              targetProgramEditor.Document.EndUpdate();
              targetProgramEditor.Part.History.EndTransaction();
              // Each part's history gets its own command with that document's before and after
              // text, and the target history is then notified.
              targetProgramEditor.Part.History.CommitTransaction();
              sourceProgramEditor.Part.History.Add(
                new TextChangeCommand(
                  sourceProgramEditor,
                  sourceProgramEditor.OriginalText,
                  sourceProgramEditor.Document.Text));
              targetProgramEditor.Part.History.Add(
                new TextChangeCommand(
                  targetProgramEditor,
                  targetProgramEditor.OriginalText,
                  targetProgramEditor.Document.Text));
              targetProgramEditor.Part.History.NotifyChanged();
            }
          }
        }
        else if (_E.Effects == DragDropEffects.Copy)
        {
          // A copy leaves the source untouched and adds no history entry.
          var index = targetProgramEditor.InsertOperation(sourceOperation, lineIndex);
          insertionPoint = targetProgramEditor.Document.CreateAnchor(index);
        }

        // Prepared is called on every path that gets this far, including drops that changed
        // nothing.
        Chart.Control.SynchroManager.Prepared();

        if (insertionPoint != null)
        {
          // The selection is skipped if the text around the anchor was deleted, and otherwise
          // deferred to Loaded priority.
          if (!insertionPoint.IsDeleted)
          {
            Dispatcher.BeginInvoke(
                DispatcherPriority.Loaded,
                new Action(() =>
                {
                  Chart.SelectOffset(targetProgramEditor, insertionPoint.Offset);
                }));
          }
        }
      }
      catch (Exception _Exception)
      {
        // Any exception in the drop is logged and not rethrown, so the drop ends without an error
        // reaching the caller.
        EventLogHelper.WriteException(ApplicationPlugIn.Instance, _Exception);
      }
    }
  #endregion
  }
}

namespace Obnotec.TISIS.Controls.GanttDiagram
{
  #region Namespaces

  using System;
  using System.ComponentModel;
  using System.Linq;
  using System.Runtime.CompilerServices;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Input;
  using System.Windows.Media;
  using ICSharpCode.AvalonEdit.Document;
  using ISOTextEditor;
  using Obnotec.DNCLib.Part.Data;
  using Obnotec.TISIS.Document;
  using Obnotec.TISIS.Library.Data;

  #endregion Namespaces

  /// <summary>
  /// This class implements the <see cref="OperationCanvas"/> class.
  /// </summary>
  public partial class OperationCanvas : Canvas, INotifyPropertyChanged, IDisposable
  {
    #region Fields

    private Point m_MouseDownStartPoint;
    private ProgramDocument m_Document;
    private Canvas m_ShowInsertCanvas;
    private GanttControl m_GanttControl;
    private Operation m_Operation;
    private OperationPopup m_PopUp;

    #endregion Fields

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="OperationCanvas"/> class.
    /// </summary>
    public OperationCanvas(ProgramDocument _Document, GanttControl _GanttControl)
    {
      this.InitializeComponent();

      this.m_Document = _Document;

      // This is the red insert marker, five pixels wide. It is hidden until a drag hovers over
      // this block.
      this.m_ShowInsertCanvas = new Canvas
      {
        Background = Brushes.Red,
        Height = this.Height,
        Width = 5,
        Visibility = Visibility.Hidden
      };

      // The high Z-index keeps the marker drawn above the block's other children.
      SetZIndex(this.m_ShowInsertCanvas, 1000);

      this.Children.Add(this.m_ShowInsertCanvas);

      this.MouseLeftButtonDown += this.OperationCanvas_MouseLeftButtonDown;
      this.MouseMove += this.OperationCanvas_MouseMove;
      this.MouseDown += this.OperationCanvas_MouseDown;
      
      this.AllowDrop = true;
      
      this.DragOver += this.OperationCanvas_DragOver;
      this.DragLeave += this.OperationCanvas_DragLeave;
      this.Drop += this.OperationCanvas_Drop;

      this.PreviewMouseUp += this.OperationCanvas_PreviewMouseUp;

      this.m_GanttControl = _GanttControl;
      this.m_GanttControl.PropertyChanged += this.GanttControl_PropertyChanged;

      this.Loaded += this.OperationCanvas_Loaded;
    }

    /// <summary>
    /// Handles the MouseDown event of the OperationCanvas control.
    /// </summary>
    /// <param name="_Sender">The source of the event.</param>
    /// <param name="_E">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
    private void OperationCanvas_MouseDown(object _Sender, MouseButtonEventArgs _E)
    {
      // Any mouse button double-clicked opens the edit dialog, not only the left one.
      if (_E.ClickCount == 2)
      {
        this.m_Document.ShowEditOperationDialog(this.Operation);
      }
    }

    /// <summary>
    /// Handles the PreviewMouseUp event of the OperationCanvas control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="_E">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
    private void OperationCanvas_PreviewMouseUp(object sender, MouseButtonEventArgs _E)
    {
      var programEditor = this.m_Document.ProgramEditors.FirstOrDefault(pe => pe.Program == this.Operation.Program);

      // Any click on the block sends the editor caret to the operation's start offset.
      this.m_GanttControl.SendCarretAtOffset(programEditor, this.Operation.StartOffset);
    }

    /// <summary>
    /// Handles the Loaded event of the OperationCanvas control.
    /// </summary>
    /// <param name="_Sender">The source of the event.</param>
    /// <param name="_RoutedEventArgs">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
    private void OperationCanvas_Loaded(object _Sender, RoutedEventArgs _RoutedEventArgs)
    {
      // Selection state is evaluated once on load. After that, it is re-evaluated on each
      // SelectedLine change from the Gantt control.
      this.SetIsSelectedValue();
    }

    /// <summary>
    /// Handles the PropertyChanged event of the GanttControl control.
    /// </summary>
    /// <param name="_Sender">The source of the event.</param>
    /// <param name="_E">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
    private void GanttControl_PropertyChanged(object _Sender, PropertyChangedEventArgs _E)
    {
      // Only SelectedLine changes trigger re-evaluation.
      if (_E.PropertyName == nameof(GanttControl.SelectedLine))
      {
        this.SetIsSelectedValue();
      }
    }

    /// <summary>
    /// Sets the IsSelected property of the corresponding operation
    /// </summary>
    private void SetIsSelectedValue()
    {
      // Any exception here is swallowed, and IsSelected keeps its previous value.
      try
      {
        if (this.Operation != null && this.m_Document != null)
        {
          var selectedLine = this.m_GanttControl.SelectedLine;

          var programEditor = this.m_Document.ProgramEditors.FirstOrDefault(pe => pe.Program == this.Operation.Program);

          // Only the editor of this operation's channel can select it. A selection in any other
          // channel's editor clears the flag.
          if (this.m_GanttControl.SelectedEditor != null && this.m_GanttControl.SelectedEditor == programEditor)
          {
            var startLineOfOperation = programEditor.Document.GetLineByOffset(this.Operation.StartOffset);
            var endLineOfOperation = programEditor.Document.GetLineByOffset(this.Operation.EndOffset);

            // The line range is half-open: a selected line equal to the line holding EndOffset
            // does not select this block. For example, with the operation spanning lines 10 to 20,
            // lines 10 through 19 select it and line 20 does not.
            if (selectedLine >= startLineOfOperation.LineNumber && selectedLine < endLineOfOperation.LineNumber)
            {
              this.Operation.IsSelected = true;
            }
            else
            {
              this.Operation.IsSelected = false;
            }
          }
          else
          {
            this.Operation.IsSelected = false;
          }
        }
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Handles the Drop event of the OperationCanvas control.
    /// </summary>
    /// <param name="_Sender">The source of the event.</param>
    /// <param name="_E">The <see cref="DragEventArgs"/> instance containing the event data.</param>
    private void OperationCanvas_Drop(object _Sender, DragEventArgs _E)
    {
      try
      {
        var programEditor = this.m_Document.ProgramEditors.FirstOrDefault(pe => pe.Program == this.Operation.Program);

        //============================ create new Operation (copy from library) ============================                          

        if (_E.Data.GetData(typeof(LibraryItem)) is LibraryItem libraryItem)
        {
          if (libraryItem.Type == LibraryItemType.Operation)
          {
            var libraryOperation = libraryItem.Element as LibraryOperation;

            if (programEditor != null)
            {
              var offset = 0;

              // The left half of the block means "insert before" and the right half means "insert
              // after". SetOperationCanvasForDragOperation must use the same split, so the red
              // marker matches where the drop lands.
              if (_E.GetPosition(this).X < this.ActualWidth / 2)
              {
                offset = this.Operation.StartOffset;
              }
              else
              {
                var lineOfOperationStart = programEditor.Document.GetLineByOffset(this.Operation.StartOffset);
                var lineOfOperationEnd = programEditor.Document.GetLineByOffset(this.Operation.EndOffset);

                // On a right-half drop, synchronisation lines inside the operation push the insert
                // point below the last of them. For example, with the operation on lines 10 to 20
                // and sync lines at 12 and 18, the text goes in at the start of line 19. Without
                // sync lines it goes at EndOffset.
                var varSynchroLines = programEditor.SynchroLines.Where(sl => sl >= lineOfOperationStart.LineNumber && sl <= lineOfOperationEnd.LineNumber).ToList();

                if (varSynchroLines.Any())
                {
                  var lastLineNumberForInsert = varSynchroLines.Last();

                  // GetLineByNumber throws when the last sync line is the document's final line.
                  // The outer catch then swallows it, and nothing is inserted.
                  offset = programEditor.Document.GetLineByNumber(lastLineNumberForInsert + 1).Offset;
                }
                else
                {
                  offset = this.Operation.EndOffset;
                }
              }

              // A library operation is inserted as raw ISO text with a trailing newline. The text
              // that follows starts on its own line.
              programEditor.TextEditor.Document.Insert(offset, libraryOperation.IsoCode + Environment.NewLine);
              // Background priority runs the caret move only after queued higher-priority
              // dispatcher work has run.
              var du = this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new Action(() =>
              {
                this.m_GanttControl.SendCarretAtOffset(programEditor, offset);
              }));
            }
          }
        }

        //============================ move existing Operation ============================

        var _LibraryOperation = _E.Data.GetData(typeof(LibraryOperation)) as LibraryOperation;

        if (_LibraryOperation != null && programEditor != null)
        {
          var sourceEditor = this.m_Document.ProgramEditors.FirstOrDefault(pe => pe.Program.Operations.Any(op => op.Id == _LibraryOperation.OriginalOperationId));

          EnumOperationPlacement enumOperationPlacement;

          if (_E.GetPosition(this).X < this.ActualWidth / 2)
          {
            enumOperationPlacement = EnumOperationPlacement.Before;
          }
          else
          {
            enumOperationPlacement = EnumOperationPlacement.After;
          }

          var operationForInsert = sourceEditor.Program.Operations.FirstOrDefault(op => op.Id == _LibraryOperation.OriginalOperationId);

          TextAnchor anchor = null;

          // A plain drag moves the operation and a drag with Ctrl copies it. Other modifier
          // combinations change no text, but re-analysis is still requested.
          if (_E.KeyStates == DragDropKeyStates.None)
          {
            // A move within the same channel is delegated to the editor. The anchor it returns
            // marks where the moved text ended up.
            if (sourceEditor == programEditor)
            {
              if (operationForInsert != null)
              {
                anchor = programEditor.MoveOperation(operationForInsert, this.Operation, enumOperationPlacement);
              }
            }
            else if (sourceEditor != null && operationForInsert != null)
            {
              // A cross-channel move edits two documents. Recording is suspended while the delete
              // and insert run, so they are not logged step by step. Both documents are also
              // batched in BeginUpdate/EndUpdate.
              programEditor.Program.CommandManager.Suspend();
              sourceEditor.Document.BeginUpdate();
              programEditor.Document.BeginUpdate();

              sourceEditor.DeleteOperationInternal(operationForInsert);
              var offset = programEditor.InsertOperation(operationForInsert, this.Operation, enumOperationPlacement);
              // An anchor follows later text changes. The caret target therefore stays valid after
              // analysis or other edits shift offsets.
              anchor = programEditor.Document.CreateAnchor(offset);

              sourceEditor.Document.EndUpdate();
              programEditor.Document.EndUpdate();
              programEditor.Program.CommandManager.Resume();

              // After resuming, one group records a whole-text command per editor, from its last
              // check point to its current text. This lets the paired edit be undone together.
              programEditor.Program.CommandManager.BeginGroup();
              sourceEditor.Program.CommandManager.AddCommand(new ISOTextEditor.Commands.ISOTextEditorCommand(sourceEditor, sourceEditor.LastCheckPoint, sourceEditor.Document.Text));
              programEditor.Program.CommandManager.AddCommand(new ISOTextEditor.Commands.ISOTextEditorCommand(programEditor, programEditor.LastCheckPoint, programEditor.Document.Text));
              programEditor.Program.CommandManager.EndGroup();
            }
          }
          else if (_E.KeyStates == DragDropKeyStates.ControlKey)
          {
            // A copy leaves the source untouched. It re-inserts the same operation into this
            // channel, whichever editor it came from.
            var offsetAfterCopy = programEditor.InsertOperation(operationForInsert, this.Operation, enumOperationPlacement);
            anchor = programEditor.Document.CreateAnchor(offsetAfterCopy);
          }

          this.m_Document.RequestAnalyseISOCode();

          if (anchor != null)
          {
            // If the anchored text was removed in the meantime, no caret move is sent.
            if (!anchor.IsDeleted)
            {
              var fg = this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new Action(() =>
              {
                this.m_GanttControl.SendCarretAtOffset(programEditor, anchor.Offset);
              }));
            }
          }

          // A handled move or copy returns here, before the marker is hidden below.
          return;
        }
      }
      catch (Exception)
      {
      }
      // Reached after a library drop, an unrecognised payload, or a swallowed exception.
      this.m_ShowInsertCanvas.Visibility = Visibility.Hidden;
    }

    /// <summary>
    /// Handles the DragLeave event of the OperationCanvas control.
    /// </summary>
    /// <param name="_Sender">The source of the event.</param>
    /// <param name="_E">The <see cref="DragEventArgs"/> instance containing the event data.</param>
    private void OperationCanvas_DragLeave(object _Sender, DragEventArgs _E)
    {
      this.m_ShowInsertCanvas.Visibility = Visibility.Hidden;
    }

    /// <summary>
    /// Handles the DragOver event of the OperationCanvas control.
    /// </summary>
    /// <param name="_Sender">The source of the event.</param>
    /// <param name="_E">The <see cref="DragEventArgs"/> instance containing the event data.</param>
    private void OperationCanvas_DragOver(object _Sender, DragEventArgs _E)
    {
      try
      {
        // Library items are checked first and offered as Copy. Operations dragged from a block
        // come in as LibraryOperation and are offered as Move.
        if (_E.Data.GetData(typeof(LibraryItem)) is LibraryItem libraryItem)
        {
          if (libraryItem.Type == LibraryItemType.Operation)
          {
            _E.Effects = DragDropEffects.Copy;
            this.SetOperationCanvasForDragOperation(_E);
            return;
          }
        }

        var libraryOperation = _E.Data.GetData(typeof(LibraryOperation)) as LibraryOperation;

        if (libraryOperation != null)
        {
          // Dragging an operation onto its own block is refused with DragDropEffects.None.
          if (libraryOperation.OriginalOperationId != this.Operation.Id)
          {
            _E.Effects = DragDropEffects.Move;
            this.SetOperationCanvasForDragOperation(_E);
            return;
          }
        }
      }
      catch (Exception)
      {
      }

      // Anything unrecognised, or any exception while inspecting the data, refuses the drop.
      _E.Effects = DragDropEffects.None;
    }

    private void SetOperationCanvasForDragOperation(DragEventArgs dragEvent)
    {
      if (dragEvent.GetPosition(this).X < this.ActualWidth / 2)
      {
        // The opposite edge must be cleared because Canvas.Left takes precedence over Canvas.Right
        // when both are set. Without this, the marker would stay on the left.
        this.m_ShowInsertCanvas.ClearValue(Canvas.RightProperty);
        Canvas.SetLeft(this.m_ShowInsertCanvas, 0);
        // Height is refreshed on every drag. The value copied in the constructor is taken before
        // layout and may not match the block's final height.
        this.m_ShowInsertCanvas.Height = this.Height;
        this.m_ShowInsertCanvas.Visibility = Visibility.Visible;
      }
      else
      {
        this.m_ShowInsertCanvas.ClearValue(Canvas.LeftProperty);
        Canvas.SetRight(this.m_ShowInsertCanvas, 0);
        this.m_ShowInsertCanvas.Height = this.Height;
        this.m_ShowInsertCanvas.Visibility = Visibility.Visible;
      }
    }

    /// <summary>
    /// Handles the MouseMove event of the OperationCanvas control.
    /// </summary>
    /// <param name="_Sender">The source of the event.</param>
    /// <param name="_E">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
    private void OperationCanvas_MouseMove(object _Sender, MouseEventArgs _E)
    {
      // Window-relative coordinates are used. They must match the space of m_MouseDownStartPoint
      // set on left button down.
      Point currentPosition = _E.GetPosition(null);

      var stop = this.m_MouseDownStartPoint - currentPosition;

      if (_E.LeftButton == MouseButtonState.Pressed)
      {
        // A drag starts only once the pointer has moved past the system minimum drag distance on
        // either axis. Below that distance, the gesture stays a click.
        if (Math.Abs(stop.X) > SystemParameters.MinimumHorizontalDragDistance || Math.Abs(stop.Y) > SystemParameters.MinimumVerticalDragDistance)
        {
          var libraryOperation = new LibraryOperation
          {
            Name = this.Operation.Title,
            Channel = this.Operation.Program.Path,
            OriginalOperationId = this.Operation.Id,
            MachineType = this.m_Document.File.Informations.MachineType,
            Unit = this.m_Document.File.Informations.Unit
          };

          var icode = this.Operation.ISOCode;

          // Synchronisation codes belonging to this operation's path are stripped. The dragged
          // copy then carries only the operation's own ISO code.
          foreach (var item in this.m_Document.SynchronizedCodeElement.SynchronizedGroups)
          {
            foreach (var scode in item.SynchronizedCodes.Where(s => s.PathNumber == this.Operation.Program.Path))
            {
              icode = scode.RegExSynchronizedCode.Replace(icode, "");
            }
          }

          libraryOperation.IsoCode = icode.Trim();

          foreach (var tool in this.Operation.UsedTools)
          {
            libraryOperation.UsedTools.Add(new LibraryUsedTool { ToolNumber = tool.ToolNumber, ToolType = tool.ToolType });
          }

          // The icon is the type of the first used tool. With no tools, the icon is left unset.
          if (this.Operation.UsedTools.Count != 0)
          {
            libraryOperation.Icon = libraryOperation.UsedTools.First().ToolType;
          }

          var data = new DataObject(libraryOperation);

          // Both Copy and Move are allowed. The drop target decides which one happens from the key
          // state.
          DragDrop.DoDragDrop(this, data, DragDropEffects.Copy | DragDropEffects.Move);
        }
      }
    }

    /// <summary>
    /// Handles the OnClick event of the MenuItemDelete control.
    /// </summary>
    /// <param name="_Sender">The source of the event.</param>
    /// <param name="_E">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
    private void MenuItemDelete_OnClick(object _Sender, RoutedEventArgs _E)
    {
      var programEditor = this.m_Document.ProgramEditors.FirstOrDefault(pe => pe.Program == this.Operation.Program);

      if (programEditor != null)
      {
        programEditor.DeleteOperation(this.Operation);
        this.m_Document.RequestAnalyseISOCode();

        var du = this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new Action(() =>
        {
          this.m_GanttControl.SendCarretAtOffset(programEditor, this.Operation.StartOffset);
        }));
      }
    }

    /// <summary>
    /// Handles the OnClick event of the MenuItemInsertBefore control.
    /// </summary>
    /// <param name="_Sender">The source of the event.</param>
    /// <param name="_E">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
    private void MenuItemInsertBefore_OnClick(object _Sender, RoutedEventArgs _E)
    {
      this.InsertOperation(EnumOperationPlacement.Before);
    }

    /// <summary>
    /// Handles the OnClick event of the MenuItemInsertAfter control.
    /// </summary>
    /// <param name="_Sender">The source of the event.</param>
    /// <param name="_E">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
    private void MenuItemInsertAfter_OnClick(object _Sender, RoutedEventArgs _E)
    {
      this.InsertOperation(EnumOperationPlacement.After);
    }

    /// <summary>
    /// Handles the OnClick event of the MenuItemEdit control.
    /// </summary>
    /// <param name="_Sender">The source of the event.</param>
    /// <param name="_E">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
    private void MenuItemEdit_OnClick(object _Sender, RoutedEventArgs _E)
    {
      this.m_Document.ShowEditOperationDialog(this.Operation);
    }

    private void InsertOperation(EnumOperationPlacement enumOperationPlacement)
    {
      var programEditor = this.m_Document.ProgramEditors.FirstOrDefault(pe => pe.Program == this.Operation.Program);

      if (programEditor != null)
      {
        var iso = Obnotec.TISIS.Resources.InsertOperation.NewOperation;
        var offSet = programEditor.InsertOperation(iso, this.Operation, enumOperationPlacement);

        // Re-analysis is requested after every text change so the timeline picks up the new or
        // changed operation.
        this.m_Document.RequestAnalyseISOCode();

        var dd = this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new Action(() =>
        {
          this.m_GanttControl.SendCarretAtOffset(programEditor, offSet + 5);
        }));
      }
    }

    /// <summary>
    /// Handles the MouseLeftButtonDown event of the OperationCanvas control.
    /// </summary>
    /// <param name="_Sender">The source of the event.</param>
    /// <param name="_E">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
    private void OperationCanvas_MouseLeftButtonDown(object _Sender, MouseButtonEventArgs _E)
    {
      this.m_MouseDownStartPoint = _E.GetPosition(null);
    }

    #endregion Constructors

    #region Properties

    public Operation Operation
    {
      get
      {
        return this.m_Operation;
      }
      set
      {
        this.m_Operation = value;
        this.OnPropertyChanged();
      }
    }

    public OperationPopup PopUp
    {
      get
      {
        return this.m_PopUp;
      }
      set
      {
        this.m_PopUp = value;
        this.OnPropertyChanged();
      }
    }

    #endregion Properties

    /// <summary>
    /// Detaching from the Gantt control's PropertyChanged keeps the control from holding this
    /// canvas alive through its event.
    /// </summary>
    public void Dispose()
    {
      this.m_GanttControl.PropertyChanged -= this.GanttControl_PropertyChanged;
      this.MouseLeftButtonDown -= this.OperationCanvas_MouseLeftButtonDown;
      this.MouseMove -= this.OperationCanvas_MouseMove;
      this.DragOver -= this.OperationCanvas_DragOver;
      this.DragLeave -= this.OperationCanvas_DragLeave;
      this.Drop -= this.OperationCanvas_Drop;
      this.PreviewMouseUp -= this.OperationCanvas_PreviewMouseUp;
    }

    // Create the OnPropertyChanged method to raise the event
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// CallerMemberName fills in the property name, so setters call this without arguments.
    /// </summary>
    protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
    {
      this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
    }
  }
}

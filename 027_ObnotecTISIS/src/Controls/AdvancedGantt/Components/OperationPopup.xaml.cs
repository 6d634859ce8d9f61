/*
 * Implements a WPF popup for one operation in a Gantt chart, offering actions on that operation's
 * program editor. It can show the operation in the program document, copy it into the library as a
 * new open element, unlink its tools, edit it, open a comment in the memo document, or jump to one
 * of its tools in the tools view. The constructor stores the edition view and operation element
 * that the handlers use later. The Operation, Chart and ProgramEditor values are supplied
 * separately after construction. Every handler does nothing while ProgramEditor is null, and
 * delete, edit and comment also require the editor not to be read-only.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;
using System.Xml.Serialization;
using ISOTextEditor;
using ISOTextEditor.Data;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database.MachineAccess;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Library.Data;
using Obnotec.TISIS.Views;
using Obnotec.TISIS.Views.DocumentView;
using Obnotec.TISIS.Views.Tools;

namespace Obnotec.TISIS.Controls.AdvancedGantt.Components
{
  /// <summary>
  /// Interaction logic for OperationPopup.xaml
  /// </summary>
  public partial class OperationPopup : Popup, INotifyPropertyChanged
  {
    #region Dependency Properties

    #region Operation
    /// <summary>
    /// Registered with AffectsMeasure, so assigning a new value to this or the two properties below
    /// makes the popup re-run its layout measure pass.
    /// </summary>
    public static readonly DependencyProperty OperationProperty = DependencyProperty.Register("Operation", typeof(Operation), typeof(OperationPopup), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure));
    #endregion

    #region Chart
    public static readonly DependencyProperty ChartProperty = DependencyProperty.Register("Chart", typeof(GanttChart), typeof(OperationPopup), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure));
    #endregion

    #region ProgramEditor
    public static readonly DependencyProperty ProgramEditorProperty = DependencyProperty.Register("ProgramEditor", typeof(ProgramEditor), typeof(OperationPopup), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure));
    #endregion

    #endregion
    #region Public properties
    public Operation Operation
    {
      get
      {
        return (Operation) this.GetValue(OperationPopup.OperationProperty);
      }
      set
      {
        this.SetValue(OperationPopup.OperationProperty, value);
      }
    }
    public GanttChart Chart
    {
      get
      {
        return (GanttChart) this.GetValue(OperationPopup.ChartProperty);
      }
      set
      {
        this.SetValue(OperationPopup.ChartProperty, value);
      }
    }
    public ProgramEditor ProgramEditor
    {
      get
      {
        return (ProgramEditor) this.GetValue(OperationPopup.ProgramEditorProperty);
      }
      set
      {
        this.SetValue(OperationPopup.ProgramEditorProperty, value);
      }
    }
    /// <summary>
    /// Indicates, if the shown program has a consumption estimation.
    /// </summary>
    public bool HasConsumptionEstimation
    {
      get
      {
        // The null-conditional chain yields false as soon as the view, program document, machine
        // or its machine powers is missing; true needs the whole chain present.
        return this.MyView?.ProgramDocument?.Machine?.MachinePowers != null;
      }
    }
    #endregion
    #region Private properties
    private IEditionView MyView { get; set; }
    private OperationElement MyElement { get; set; }
    #endregion





    /// <summary>
    /// Only the constructor assigns MyView and MyElement, and the handlers use them without null
    /// checks.
    /// </summary>
    public OperationPopup(IEditionView _EditionMainView, OperationElement _Element)
    {
      this.InitializeComponent();
      this.MyView = _EditionMainView;
      this.MyElement = _Element;
    }



    private void Button2DView_OnMouseLeftButtonDown(object _Sender, MouseButtonEventArgs _E)
    {
      if (this.ProgramEditor != null)
      {
        // Passes both the chart and the editor, so the program document can locate this operation
        // in its own display.
        this.MyView.ProgramDocument.ShowOperation(this.Chart, this.ProgramEditor);
      }
    }


    /// <summary>
    /// Builds a library operation from the editor's data, program text and tools, then wraps it in
    /// a library item with a new ID and tags. The item is added to the view's open elements. Any
    /// exception is logged and swallowed, so a failure before the final Add leaves the open
    /// elements unchanged.
    /// </summary>
    private void ButtonLibrary_OnMouseLeftButtonDown(object _Sender, MouseButtonEventArgs _E)
    {
      if (this.ProgramEditor != null)
      {
        try
        {
          LibraryOperation iLibraryOperation = LibraryInterface.CreateNewOperation();
          iLibraryOperation.Operation = this.ProgramEditor.Operation;
          iLibraryOperation.TurningUnitNo = this.ProgramEditor.Data.TurningUnitNo;
          iLibraryOperation.TurningUnitNoSub = this.ProgramEditor.TurningUnitNoSub;
          iLibraryOperation.MachineType = this.MyView.ProgramDocument.Part.Machine.MachineType;
          iLibraryOperation.MachineVersion = this.MyView.ProgramDocument.Part.Machine.MachineVersion;

          string iProgramText = this.ProgramEditor.Document.Text;
          // Only codes for this editor's turning unit are removed. Each matching code's pattern is
          // replaced with empty text, and the trimmed result is stored, so the library copy holds
          // the program without those synchronization codes.
          foreach (SynchronizedGroup iItem in this.MyView.ProgramDocument.Synchronization.Groups)
          {
            foreach (SynchronizedCode iCodeItem in iItem.Codes.Where(_Item => _Item.TurningUnitNo == this.ProgramEditor.Data.TurningUnitNo))
            {
              iProgramText = iCodeItem.Pattern.Replace(iProgramText, "");
            }
          }
          iLibraryOperation.Program = iProgramText.Trim();

          // This is the operation's own list, so adding to it fills the library operation
          // directly.
          List<LibraryUsedTool> iTools = iLibraryOperation.Tools;
          foreach (Tool iTool in this.ProgramEditor.Tools)
          {
            LibraryUsedTool iUsedTool = LibraryInterface.CreateNewUsedTool();
            iUsedTool.ToolNumber = iTool.ToolNumber;
            iUsedTool.ToolInfo = iTool.ToolInfo;
            iTools.Add(iUsedTool);
          }

          // The memo editor is matched by reference on the same LinkedData object. FirstOrDefault
          // passes null to CreateComment when no memo editor is linked.
          iLibraryOperation.Comment = LibraryInterface.CreateComment(this.ProgramEditor, this.MyView.MemoDocument.ProgramEditors.FirstOrDefault(_Item => _Item.LinkedData == this.ProgramEditor.Data));

          LibraryItem iLibraryElement = LibraryInterface.CreateNewLibraryElement();
          iLibraryElement.OperationType = iLibraryOperation.OperationType;
          iLibraryElement.DataSubType = LibraryInterface.CreateNewLibraryOperationLibraryElementTypeData();
          iLibraryElement.ElementType = EnumLibraryElementType.OPERATION;
          iLibraryElement.SubType = LibraryInterface.CreateNewLibraryOperationTypeCollection();
          // An empty library starts at ID 1; otherwise the highest existing ID plus one is used.
          // For example, IDs 3 and 7 give 8.
          if (this.MyView.Library.Items.Count == 0)
          {
            iLibraryElement.ID = 1;
          }
          else
          {
            iLibraryElement.ID = this.MyView.Library.Items.Max(_Item => _Item.ID) + 1;
          }

          // Three tags are appended in order: the machine type under the machine name, then two
          // TurningUnit tags, one with the Main resource text and one with the operation's unit
          // number.
          TagCollection iTagCollection = iLibraryElement.Tags;
          LibraryTag iLibraryTag_00 = LibraryInterface.CreateNewLibraryTag();
          iLibraryTag_00.Name = Properties.Resources.MachineName;
          EnumMachineType iMachineType = iLibraryOperation.MachineType;
          iLibraryTag_00.Value = iMachineType.ToString();
          iTagCollection.Add(iLibraryTag_00);

          TagCollection iTagCollection_00 = iLibraryElement.Tags;
          LibraryTag iLibraryTag_01 = LibraryInterface.CreateNewLibraryTag();
          iLibraryTag_01.Name = Properties.Resources.TurningUnit;
          iLibraryTag_01.Value = Properties.Resources.Main;
          iTagCollection_00.Add(iLibraryTag_01);
          TagCollection iTagCollection_02 = iLibraryElement.Tags;
          LibraryTag iLibraryTag_03 = LibraryInterface.CreateNewLibraryTag();
          iLibraryTag_03.Name = Properties.Resources.TurningUnit;
          iLibraryTag_03.Value = iLibraryOperation.TurningUnitNo.ToString();
          iTagCollection_02.Add(iLibraryTag_03);

          iLibraryElement.Data = iLibraryOperation;

          // The XML is produced after every field of the operation has been set, so the stored
          // snapshot matches the element's Data. The scroll flag is set before the element is
          // added.
          this.MyView.OpenElements.InitElement(iLibraryElement);
          XmlSerializer iSerializer = new XmlSerializer(typeof(LibraryOperation));
          using (StringWriter iWriter = new StringWriter())
          {
            iSerializer.Serialize(iWriter, iLibraryOperation);
            iLibraryElement.Xml = iWriter.ToString();
          }
          this.MyView.ScrollToOpenElements = true;
          this.MyView.OpenElements.Add(iLibraryElement);
        }
        catch (Exception iException)
        {
          // Errors are logged to the event log under the program manager ID rather than shown to
          // the user.
          Obnotec.TISIS.Service.Common.ClassEventLogging.LogException(TISISApp.GetServiceManager().GetNameOfFile(), iException, EnumLogEventID.ProgramManager, System.Diagnostics.EventLogEntryType.Error, EnumLogCategoryID.LogException);
        }
      }
    }

    /// <summary>
    /// Unlinks the element's tools from the machine and closes the popup; nothing else is removed
    /// here.
    /// </summary>
    private void DeleteButton_OnMouseLeftButtonDown(object _Sender, MouseButtonEventArgs _E)
    {
      if (this.ProgramEditor != null)
      {
        if (this.ProgramEditor.IsReadOnly == false)
        {
          this.MyElement.UnlinkMyToolsFromMachine();
          this.IsOpen = false;
        }
      }
    }
    private void EditButton_OnMouseLeftButtonDown(object _Sender, MouseButtonEventArgs _E)
    {
      if (this.ProgramEditor != null)
      {
        if (this.ProgramEditor.IsReadOnly == false)
        {
          // Editing is delegated to the program document with this operation's editor.
          this.MyView.ProgramDocument.EditOperation(this.ProgramEditor);
        }
      }
    }
    private void CommentButton_OnMouseLeftButtonDown(object _Sender, MouseButtonEventArgs _E)
    {
      if (this.ProgramEditor != null)
      {
        if (this.ProgramEditor.IsReadOnly == false)
        {
          ICSharpCode.AvalonEdit.Document.DocumentLine iDocumentLine = this.Chart.AnnotationDocument.GetLineByOffset(this.ProgramEditor.StartOffset - 1);
          int iLineNumber = iDocumentLine.LineNumber;
          if (this.Chart.AnnotationReadOnlySections.CanInsert(iDocumentLine.NextLine.Offset))
          {
            iLineNumber = iDocumentLine.NextLine.LineNumber;
          }
          this.MyView.MemoDocument.ShowOperation(this.Chart.AnnotationEditor, this.ProgramEditor.Title, iLineNumber, true);
        }
      }
    }



    /// <summary>
    /// Finds the document view for the same program document and its tools view, then shows the
    /// clicked tool in its catalog. The tool is the DataContext of the clicked element.
    /// </summary>
    private void ToolButton_OnMouseLeftButtonDown(object _Sender, MouseButtonEventArgs _E)
    {
      if (this.ProgramEditor != null)
      {
        DocumentView iDocumentView = this.MyView.ProgramDocument.ViewManager.Views.OfType<DocumentView>().FirstOrDefault(_Item => _Item.ProgramDocument == this.MyView.ProgramDocument);
        if (iDocumentView != null)
        {
          IView iToolsMainView = iDocumentView.Views.FirstOrDefault(_Item => _Item is ToolsMainView);
          if (iToolsMainView is ToolsMainView iView)
          {
            Tool iTool = ((FrameworkElement) _Sender).DataContext as Tool;
            // Queued at Input priority, so Activate below runs first and ShowTool runs once the
            // tools view has been activated.
            this.Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(() =>
            {
              // The catalog is the one whose articles contain this exact tool instance. If none
              // matches, the view is activated but no tool is shown.
              ToolCatalog iToolCatalog = this.MyView.ProgramDocument.Part.ToolCatalogs.FirstOrDefault(_Item => _Item.Articles.SelectMany(_Article => _Article.Tools).Contains(iTool));
              if (iToolCatalog != null)
              {
                iView.ShowTool(iToolCatalog.IdentificationCode, iTool);
              }
            }));
            this.MyView.ProgramDocument.ViewManager.Activate(iToolsMainView);
          }
        }
      }
    }


    #region INotifyPropertyChanged implementation
    public event PropertyChangedEventHandler PropertyChanged;
    /// <summary>
    /// CallerMemberName fills in the calling property's name. Copying the handler to a local first
    /// means a subscriber removed between the check and the call cannot cause a null invocation.
    /// </summary>
    protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
    {
      PropertyChangedEventHandler iPropertyChanged = this.PropertyChanged;
      iPropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
    }
    #endregion

  }
}

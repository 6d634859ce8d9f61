namespace Obnotec.TISIS.Views.RawISOEditorView.RawISOEditorFileRibbon
{
  using System;
  using System.Windows;
  using System.Windows.Controls;
  using Obnotec.TISIS.Document;
  using Obnotec.TISIS.Menu;
  using Obnotec.TISIS.Properties;

  /// <summary>
  /// Interaction logic for RawEditorFileTabItem.xaml
  /// </summary>
  public partial class RawEditorFileTabItem : TabItem
  {
    #region constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="RawEditorFileTabItem"/> class.
    /// </summary>
    public RawEditorFileTabItem()
    {
      // Document and MainViewModel are not set here; they are expected to arrive through bindings
      // after the XAML is loaded.
      this.InitializeComponent();
    }

    #endregion

    #region dependency properties

    /// <summary>
    /// Dependency property for the document.
    /// </summary>
    public static readonly DependencyProperty DocumentProperty = DependencyProperty.Register(
      "Document",
      typeof(RawISOEditorDocument),
      typeof(RawEditorFileTabItem),
      new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

    /// <summary>
    /// Dependency property for the <see cref="MainViewModel"/>.
    /// </summary>
    public static readonly DependencyProperty MainViewModelProperty = DependencyProperty.Register(
      "MainViewModel",
      typeof(MainViewModel),
      typeof(RawEditorFileTabItem),
      new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

    #endregion

    #region EventHandler

    /// <summary>
    /// Handles the Click event of the ButtonOpen control.
    /// </summary>
    /// <param name="_Sender">The _ sender.</param>
    /// <param name="_E">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
    private void ButtonOpen_OnClick(object _Sender, RoutedEventArgs _E)
    {
      // Open and New act on the main view model rather than on this tab's document, so they work
      // even when Document is unset.
      ISOEditorMenuCommands.OpenExecuted(this.MainViewModel);
    }

    /// <summary>
    /// Handles the Click event of the ButtonSave control.
    /// </summary>
    /// <param name="_Sender">The _ sender.</param>
    /// <param name="_E">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
    private void ButtonSave_OnClick(object _Sender, RoutedEventArgs _E)
    {
      // The boolean result is ignored here; only the close handler uses it to decide whether to go
      // on.
      ISOEditorMenuCommands.SaveExecuted(this.Document);
    }

    /// <summary>
    /// Handles the Click event of the ButtonSaveAs control.
    /// </summary>
    /// <param name="_Sender">The _ sender.</param>
    /// <param name="_E">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
    private void ButtonSaveAs_OnClick(object _Sender, RoutedEventArgs _E)
    {
      // Save As calls the document directly rather than going through ISOEditorMenuCommands, so it
      // skips whatever that class does around saving; this handler has no return value to check.
      this.Document.SaveFileAs();
    }

    /// <summary>
    /// Handles the Click event of the ButtonTransfer control.
    /// </summary>
    /// <param name="_Sender">The _ sender.</param>
    /// <param name="_E">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
    private void ButtonTransfer_OnClick(object _Sender, RoutedEventArgs _E)
    {
      ISOEditorMenuCommands.TransferExecuted(this.Document);
    }

    /// <summary>
    /// Handles the Click event of the ButtonNew control.
    /// </summary>
    /// <param name="_Sender">The _ sender.</param>
    /// <param name="_E">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
    private void ButtonNew_OnClick(object _Sender, RoutedEventArgs _E)
    {
      ISOEditorMenuCommands.NewExecuted(this.MainViewModel);
    }

    /// <summary>
    /// Gets or sets the document.
    /// </summary>
    /// <value>The document.</value>
    public RawISOEditorDocument Document
    {
      get
      {
        return (RawISOEditorDocument)GetValue(DocumentProperty);
      }

      set
      {
        SetValue(DocumentProperty, value);
      }
    }

    /// <summary>
    /// Gets or sets the <see cref="MainViewModel"/>.
    /// </summary>
    /// <value>The <see cref="MainViewModel"/>.</value>
    public MainViewModel MainViewModel
    {
      get
      {
        return (MainViewModel)GetValue(MainViewModelProperty);
      }

      set
      {
        SetValue(MainViewModelProperty, value);
      }
    }

    #region new EventHandler 03.02.2016
    /// <summary>
    /// Handles the Click event of the ButtonUndo control.
    /// </summary>
    /// <param name="_Sender">_Sender</param>
    /// <param name="_E">_E</param>
    private void ButtonUndo_OnClick(object _Sender, RoutedEventArgs _E)
    {
      // Undo, redo, print and compare all dereference Document and its ISOEditor, so both must be
      // bound before these buttons are usable.
      this.Document.ISOEditor.Undo();
    }

    /// <summary>
    /// Handles the Click event of the ButtonRedo control.
    /// </summary>
    /// <param name="_Sender">_Sender</param>
    /// <param name="_E">_E</param>
    private void ButtonRedo_OnClick(object _Sender, RoutedEventArgs _E)
    {
      this.Document.ISOEditor.Redo();
    }

    /// <summary>
    /// Handles the Click event of the ButtonPrint control.
    /// </summary>
    /// <param name="_Sender">_Sender</param>
    /// <param name="_E">_E</param>
    private void ButtonPrint_OnClick(object _Sender, RoutedEventArgs _E)
    {
      this.Document.Print();
    }

    /// <summary>
    /// Handles the Click event of the ButtonClose control.
    /// </summary>
    /// <param name="_Sender">_Sender</param>
    /// <param name="_E">_E</param>
    private void ButtonClose_OnClick(object _Sender, RoutedEventArgs _E)
    {
      // This starts as true so that a document without modifications closes without any prompt.
      bool closeDocument = true;
      if (this.Document.ISOEditor.IsModified)
      {
        MessageBoxResult result = MessageBox.Show(
          Language.GetInstance().GetString("FileSaveControl.InformationTextForCancelingClosingTab"), 
          "", 
          MessageBoxButton.YesNoCancel, 
          MessageBoxImage.Question);
        
        // Any other result, such as closing the box with the window's close button, leaves
        // closeDocument at true; with YesNoCancel the box reports that as Cancel, which is
        // handled.
        switch (result)
        {
          case MessageBoxResult.Cancel:
            closeDocument = false;
            break;
          case MessageBoxResult.No:
            closeDocument = true;
            break;
          case MessageBoxResult.Yes:
            // The tab closes only if the save reports success, so a failed or abandoned save keeps
            // the unsaved text open.
            closeDocument = ISOEditorMenuCommands.SaveExecuted(this.Document);
            break;
        }
      }

      if (closeDocument)
      {
        // Removing the document from the main view model happens only after the prompt is settled,
        // so a cancelled close never touches it.
        FileSaveControl.CloseDocument(this.MainViewModel, this.Document);
      }
    }

    /// <summary>
    /// Handles the Click event of the ButtonCompare control.
    /// </summary>
    /// <param name="_Sender">_Sender</param>
    /// <param name="_E">_E</param>
    private void ButtonCompare_OnClick(object _Sender, RoutedEventArgs _E)
    {
      this.Document.Compare();
    }
    #endregion new EventHandler 03.02.2016

    #region new EventHandler 29.03.2016

    /// <summary>
    /// Handles the Click event of the ButtonActivate control.
    /// </summary>
    /// <param name="_Sender">_Sender</param>
    /// <param name="_E">_E</param>
    private void ButtonActivate_OnClick(object _Sender, RoutedEventArgs _E)
    {
    }

    /// <summary>
    /// Handles the Click event of the ButtonRetrieve control.
    /// </summary>
    /// <param name="_Sender">_Sender</param>
    /// <param name="_E">_E</param>
    private void ButtonRetrieve_OnClick(object _Sender, RoutedEventArgs _E)
    {
    }

    #endregion new EventHandler 29.03.2016

    #endregion
  }
}

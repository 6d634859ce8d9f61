namespace Obnotec.TISIS.Views.SubProgramEditorView.SubProgramEditorFileRibbon
{
    using System.Windows;
    using System.Windows.Controls;
    using TISIS.Communication;
    using TISIS.Database;
    using TISIS.Document;

    /// <summary>
    /// Interaction logic for SubProgramFileTabItem.xaml
    /// </summary>
    public partial class SubProgramFileTabItem : TabItem
    {
        /// <summary>
        /// The document property.
        /// </summary>
        public static readonly DependencyProperty DocumentProperty = DependencyProperty.Register(
            "Document",
            typeof(SubProgramEditorDocument),
            typeof(SubProgramFileTabItem),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, null, null));

        /// <summary>
        /// The main view model property.
        /// </summary>
        public static readonly DependencyProperty MainViewModelProperty = DependencyProperty.Register(
            "MainViewModel",
            typeof(MainViewModel),
            typeof(SubProgramFileTabItem),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, null, null));

        /// <summary>
        /// Initializes a new instance of the <see cref="SubProgramFileTabItem"/> class.
        /// </summary>
        public SubProgramFileTabItem()
        {
            // Builds the ribbon buttons from the XAML; the click handlers below read Document and
            // MainViewModel, which the host must bind before any button is pressed, or the
            // handlers throw a NullReferenceException.
            this.InitializeComponent();
        }

        /// <summary>Gets or sets the document.</summary>
        public SubProgramEditorDocument Document
        {
            get
            {
                return (SubProgramEditorDocument)this.GetValue(DocumentProperty);
            }

            set
            {
                this.SetValue(DocumentProperty, value);
            }
        }

        /// <summary>Gets or sets the main view model.</summary>
        public MainViewModel MainViewModel
        {
            get
            {
                return (MainViewModel)this.GetValue(MainViewModelProperty);
            }

            set
            {
                this.SetValue(MainViewModelProperty, value);
            }
        }

        /// <summary>
        /// The button open on click.
        /// </summary>
        /// <param name="_Sender">
        /// The _Sender.
        /// </param>
        /// <param name="_E">
        /// The _E.
        /// </param>
        private void ButtonOpen_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // Opening is handed to the main view model rather than to Document, so this button
            // works even while no document is bound.
            this.MainViewModel.OpenFile();
        }

        /// <summary>
        /// The button save on click.
        /// </summary>
        /// <param name="_Sender">
        /// The _Sender.
        /// </param>
        /// <param name="_E">
        /// The _E.
        /// </param>
        private void ButtonSave_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // The result of the save is not acted on here; a failed or cancelled save leaves the
            // tab open and unchanged.
            bool saved = this.Document.SaveFile();
        }

        /// <summary>
        /// The button save as on click.
        /// </summary>
        /// <param name="_Sender">
        /// The _Sender.
        /// </param>
        /// <param name="_E">
        /// The _E.
        /// </param>
        private void ButtonSaveAs_OnClick(object _Sender, RoutedEventArgs _E)
        {
            bool saved = this.Document.SaveAs();
        }

        /// <summary>
        /// The button Transfer on click.
        /// </summary>
        /// <param name="_Sender">
        /// The _Sender.
        /// </param>
        /// <param name="_E">
        /// The _E.
        /// </param>
        private void ButtonTransfer_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // Sends the bound document as it stands; nothing here saves first, so unsaved edits
            // are only included if TransferFile handles them itself.
            this.Document.TransferFile();
        }

        /// <summary>
        /// The button new file on click.
        /// </summary>
        /// <param name="_Sender">
        /// The _Sender.
        /// </param>
        /// <param name="_E">
        /// The _E.
        /// </param>
        private void ButtonNew_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // New files are created through the main view model, which owns the set of open
            // documents, not through the current document.
            this.MainViewModel.NewFile();
        }
        
        /// <summary>
        /// The button undo on click.
        /// </summary>
        /// <param name="_Sender">
        /// The _Sender.
        /// </param>
        /// <param name="_E">
        /// The _E.
        /// </param>
        private void ButtonUndo_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // Undo and redo go through the document's Analyzer, the same object whose IsDirty flag
            // decides whether closing prompts to save.
            this.Document.Analyzer.Undo();
        }

        /// <summary>
        /// The button redo on click.
        /// </summary>
        /// <param name="_Sender">
        /// The _Sender.
        /// </param>
        /// <param name="_E">
        /// The _E.
        /// </param>
        private void ButtonRedo_OnClick(object _Sender, RoutedEventArgs _E)
        {
            this.Document.Analyzer.Redo();
        }

        /// <summary>
        /// The button print on click.
        /// </summary>
        /// <param name="_Sender">
        /// The _Sender.
        /// </param>
        /// <param name="_E">
        /// The _E.
        /// </param>
        private void ButtonPrint_OnClick(object _Sender, RoutedEventArgs _E)
        {
            this.Document.Print();
        }

        /// <summary>
        /// The button close on click.
        /// </summary>
        /// <param name="_Sender">
        /// The _Sender.
        /// </param>
        /// <param name="_E">
        /// The _E.
        /// </param>
        private void ButtonClose_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // Starts as true so that a clean document, or an answer of No, closes without saving.
            bool closeDocument = true;
            // Only a document with unsaved changes triggers the Yes/No/Cancel prompt; a clean one
            // closes at once.
            if (this.Document.Analyzer.IsDirty)
            {
                var result = MessageBox.Show(Demo.ConfirmQuitPauseProgramText, string.Empty, MessageBoxButton.YesNoCancel, MessageBoxImage.Warning);
                switch (result)
                {
                    case MessageBoxResult.Cancel:
                        // Cancel keeps the document open and discards nothing.
                        closeDocument = false;
                        break;
                    case MessageBoxResult.No:
                        // No closes the document and drops the unsaved changes.
                        break;
                    case MessageBoxResult.Yes:
                        {
                            // Yes closes only when the save reports success, so a failed or
                            // cancelled save leaves the document open with its edits.
                            closeDocument = this.Document.SaveFile();
                            break;
                        }
                }
            }

            if (closeDocument)
            {
                // Closing is left to the main view model, which receives the document to remove
                // from its open set.
                this.MainViewModel.CloseFile(this.Document);
            }
        }

        /// <summary>
        /// The button compare on click.
        /// </summary>
        /// <param name="_Sender">
        /// The _Sender.
        /// </param>
        /// <param name="_E">
        /// The _E.
        /// </param>
        private void ButtonCompare_OnClick(object _Sender, RoutedEventArgs _E)
        {
            this.Document.SelectCompare();
        }

        private void ButtonActivate_OnClick(object _Sender, RoutedEventArgs _E)
        {
        }

        private void ButtonRetrieve_OnClick(object _Sender, RoutedEventArgs _E)
        {
        }

        private void ButtonNewSubProgram_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // The path returned for the new sub-program is not used here.
            var filePath = this.MainViewModel.NewSubProgram();
        }

        private void ButtonOpenSubProgram_OnClick(object _Sender, RoutedEventArgs _E)
        {
            this.MainViewModel.OpenSubProgram();
        }
    }
}

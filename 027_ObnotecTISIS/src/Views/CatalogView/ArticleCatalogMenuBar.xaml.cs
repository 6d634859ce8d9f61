/*
 * Code-behind for a catalog menu bar whose buttons forward clicks to two dependency properties,
 * the main view model and the open catalog document. Open and close go through the view model,
 * while save, undo, redo, transfer, print, compare and convert act on the document. Both
 * properties must be set before a button is clicked, because no handler checks for null. Closing a
 * modified document first asks the user whether to save.
 */
using System.Windows;
using System.Windows.Controls;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.Views.CatalogView
{
    /// <summary>
    /// Interaction logic for ArticleCatalogMenuBar.xaml
    /// </summary>
    public partial class ArticleCatalogMenuBar : UserControl
    {
        #region MEMBERS
        /// <summary>
        /// Registered with empty metadata, so there is no default value and no change callback, and
        /// the properties stay null until a binding or caller sets them.
        /// </summary>
        public static readonly DependencyProperty MainViewModelProperty = DependencyProperty.Register("MainViewModel", typeof(MainViewModel), typeof(ArticleCatalogMenuBar), new FrameworkPropertyMetadata());
        public static readonly DependencyProperty DocumentProperty = DependencyProperty.Register("Document", typeof(ArticleCatalogDocument), typeof(ArticleCatalogMenuBar), new FrameworkPropertyMetadata());
        #endregion

        #region Constructor
        public ArticleCatalogMenuBar() 
        {
            InitializeComponent();
            // Making the control its own data context lets the XAML bind to MainViewModel and
            // Document, but a parent's data context is not inherited here.
            DataContext = this;
        }
        #endregion

        #region PROPERTIES

        public
            MainViewModel MainViewModel
        {
            get { return (MainViewModel)GetValue(MainViewModelProperty); }
            set { SetValue(MainViewModelProperty, value); }
        }

        public 
            ArticleCatalogDocument Document 
        {
            get { return (ArticleCatalogDocument)GetValue(DocumentProperty); }
            set { SetValue(DocumentProperty, value); }
        }

        #endregion
        private void ButtonOpen_OnClick(object _Sender, RoutedEventArgs _E)
        {
            MainViewModel.TmpFile_Open();
        }

        private void ButtonClose_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // An unmodified document skips the prompt and closes right away.
            bool closeMaster = true;
            if (Document.IsModified)
            {
                // With YesNoCancel, dismissing the dialog also yields Cancel and keeps the
                // document open.
                MessageBoxResult result = MessageBox.Show(TOpsMessages.GetMessage(TOpsMessages.eMessage.DSC_FILE_CLOSEFILE_EN, true), "", MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
                switch (result)
                {
                    case MessageBoxResult.Yes:
                        // The document closes only if saving reports success, so a failed or
                        // aborted save keeps it open.
                        closeMaster = Document.Save();
                        break;
                    case MessageBoxResult.No:
                        closeMaster = true;
                        break;
                    case MessageBoxResult.Cancel:
                        closeMaster = false;
                        break;
                }
            }

            if (closeMaster)
            {
                // Runs only after any save has succeeded or the user chose to discard changes.
                MainViewModel.TmpFile_Close(Document);
            }
        }

        private void ButtonSave_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // The success result is ignored and the document stays open either way.
            var ret = Document.Save();
        }

        private void ButtonSaveAs_OnClick(object _Sender, RoutedEventArgs _E)
        {
            var ret = Document.SaveAs();
        }

        private void ButtonUndo_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // Undo and redo use the manager held by the document's current content, so they follow
            // whichever document is bound.
            Document.Content.UndoRedoManager.Undo();
        }

        private void ButtonRedo_OnClick(object _Sender, RoutedEventArgs _E)
        {
            Document.Content.UndoRedoManager.Redo();
        }

        private void ButtonTransfer_OnClick(object _Sender, RoutedEventArgs _E)
        {
            Document.Transfer();
        }

        private void ButtonPrint_OnClick(object _Sender, RoutedEventArgs _E)
        {
            Document.Print();
        }

        private void ButtonCompare_OnClick(object _Sender, RoutedEventArgs _E)
        {
            Document.Compare();
        }

        private void ButtonConvert_OnClick(object _Sender, RoutedEventArgs _E)
        {
            Document.Convert();
        }
    }
}

/*
 * Provides the menu bar for a zone catalog document. It carries a main view model and the document
 * as two-way dependency properties, which ZonesView fills when it builds the bar. Its button
 * clicks go either to Dialogs or to the document itself. Close asks the user whether to save
 * first, and only reloads through Dialogs if the save succeeds, the user declines to save, or
 * nothing needs saving.
 */
namespace Obnotec.TISIS.Views.ZoneView
{
    using System.Windows;
    using System.Windows.Controls;
    using Obnotec.TISIS.Document;


    /// <summary>
    /// Description for ZoneMenuBar.
    /// </summary>
    public partial class ZoneMenuBar
    {
        #region Public Static Fields

        /// <summary>
        /// Registered with a null default and BindsTwoWayByDefault, so a binding to this property
        /// writes changes back to its source unless the binding says otherwise.
        /// </summary>
        public static readonly DependencyProperty MainViewModelProperty = DependencyProperty.Register(
            nameof(MainViewModel),
            typeof(MainViewModel),
            typeof(ZoneMenuBar),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Same registration pattern as MainViewModel. The Close, Save, SaveAs, Convert, Undo and
        /// Redo handlers all read this value, so it has to be set before those buttons act.
        /// </summary>
        public static readonly DependencyProperty DocumentProperty = DependencyProperty.Register(
            nameof(Document),
            typeof(ZoneCatalogDocument),
            typeof(ZoneMenuBar),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        #endregion Public Static Fields

        #region Public Constructors

        public ZoneMenuBar()
        {
            this.InitializeComponent();

            // Setting the control as its own DataContext lets the XAML bind directly to
            // MainViewModel and Document, replacing any data context inherited from the parent.
            this.DataContext = this;
        }

        #endregion Public Constructors

        #region Public Properties

        public MainViewModel MainViewModel
        {
            get { return (MainViewModel)this.GetValue(MainViewModelProperty); }
            set { this.SetValue(MainViewModelProperty, value); }
        }

        public ZoneCatalogDocument Document
        {
            get { return (ZoneCatalogDocument)this.GetValue(DocumentProperty); }
            set { this.SetValue(DocumentProperty, value); }
        }

        #endregion Public Properties

        #region Private Methods

        private void ButtonOpen_OnClick(object _Sender, RoutedEventArgs _E)
        {
            Dialogs.LoadZoneCatalogDocument(this.MainViewModel);
        }

        /// <summary>
        /// Closes this instance.
        /// </summary>
        private void ButtonClose_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // Starts as true, so a document for which CanBeSaved returns false skips the prompt
            // and goes straight to the reload below.
            var result = true;

            if (this.Document.CanBeSaved())
            {
                // The message is the text Local.Stringify returns for "zone.save_current",
                // formatted with the document's file name. Yes continues only if Save returns
                // true, No continues without saving, and Cancel or dismissing the box lands in
                // default and stops the close.
                var dialogResult = MessageBox.Show(string.Format(Local.Stringify(EnumLocalSource.TISIS, "zone.save_current"), this.Document.FileName), "", MessageBoxButton.YesNoCancel, MessageBoxImage.Warning);
                switch (dialogResult)
                {
                    case MessageBoxResult.Yes:
                        result = this.Document.Save();
                        break;
                    case MessageBoxResult.No:
                        result = true;
                        break;
                    default:
                        result = false;
                        break;
                }
            }

            if (result)
            {
                // Passes the current document along with the view model, unlike the open button,
                // which passes only the view model.
                Dialogs.LoadZoneCatalogDocument(this.MainViewModel, this.Document);
            }
        }

        private void ButtonSave_OnClick(object _Sender, RoutedEventArgs _E)
        {
            this.Document.Save();
        }

        private void ButtonSaveAs_OnClick(object _Sender, RoutedEventArgs _E)
        {
            var documentSaved = this.Document.SaveAs();
        }

        private void ButtonConvert_OnClick(object _Sender, RoutedEventArgs _E)
        {
            this.Document.ConvertToQDef();
        }

        private void ButtonUndo_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // Reaches the undo target through the document's own MainViewModel and its
            // CurrentZoneDocument, not through this control's MainViewModel property.
            this.Document.MainViewModel.CurrentZoneDocument.UndoSafeCallback();
        }

        private void ButtonRedo_OnClick(object _Sender, RoutedEventArgs _E)
        {
            this.Document.MainViewModel.CurrentZoneDocument.RedoSafeCallback();
        }

        #endregion Private Methods
    }
}

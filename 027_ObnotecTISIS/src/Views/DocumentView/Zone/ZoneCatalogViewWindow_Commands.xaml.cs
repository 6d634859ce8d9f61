/*
 * WPF command bar for a zone catalog document: it holds a main view model and the document, raises
 * PropertyChanged when either is replaced so bindings refresh, and forwards Save, Undo and Redo
 * clicks to the document and its history manager.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.Views.DocumentView.Zone
{
    /// <summary>
    /// Interaktionslogik für ZoneCatalogViewWindowCommands.xaml
    /// </summary>
    public partial class ZoneCatalogViewWindowCommands
    {
        private MainViewModel mainViewModel;
        public MainViewModel MainViewModel
        {
            get { return mainViewModel; }
            set
            {
                mainViewModel = value;
                // CallerMemberName supplies "MainViewModel" as the property name, so bindings on
                // it re-read the new value.
                OnPropertyChanged();
            }
        }
        private ZoneCatalogDocument document;
        public ZoneCatalogDocument Document
        {
            get { return document; }
            set
            {
                document = value;
                OnPropertyChanged();
            }
        }

        public ZoneCatalogViewWindowCommands()
        {
            InitializeComponent();
        }
        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copying the handler first keeps a subscriber that detaches between the check and the
            // call from causing a null invocation.
            var propertyChanged = PropertyChanged;
            propertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion INotifyPropertyChanged
        /// <summary>
        /// Document must be assigned before any click, since a null Document throws here and in the
        /// Undo and Redo handlers.
        /// </summary>
        private void ButtonSave_OnClick(object _Sender, RoutedEventArgs _E)
        {
            bool isSaved = Document.Save();
        }

        private void ButtonUndo_OnClick(object _Sender, RoutedEventArgs _E)
        {
            Document.HistoryManager.Undo();
        }

        private void ButtonRedo_OnClick(object _Sender, RoutedEventArgs _E)
        {
            Document.HistoryManager.Redo();
        }
    }
}

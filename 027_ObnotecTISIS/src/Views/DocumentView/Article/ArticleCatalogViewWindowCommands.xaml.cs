/*
 * Code-behind for the window-command strip of the article catalog view. It holds a MainViewModel
 * and an ArticleCatalogDocument, raising its own PropertyChanged event whenever either is
 * assigned. It forwards Save, Undo and Redo clicks to the view model, so MainViewModel must be set
 * before any button is clicked.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using MahApps.Metro.Controls;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.Views.DocumentView.Article
{
    public partial class ArticleCatalogViewWindowCommands : WindowCommands
    {
        public ArticleCatalogViewWindowCommands()
        {
            InitializeComponent();
        }

        private MainViewModel m_MainViewModel;
        public MainViewModel MainViewModel
        {
            get => m_MainViewModel;
            set
            {
                m_MainViewModel = value;
                // The event fires on every assignment, even when the same reference is assigned
                // again.
                OnPropertyChanged(nameof(MainViewModel));
            }
        }

        private ArticleCatalogDocument m_Document;
        public ArticleCatalogDocument Document
        {
            get => m_Document;
            set
            {
                m_Document = value;
                OnPropertyChanged(nameof(Document));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        private void ButtonSave_OnClick(object _Sender, RoutedEventArgs _E)
        {
            MainViewModel.SaveClickHandler();
        }

        private void ButtonUndo_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // Undo and Redo act on the catalog State reached through the view model, not on this
            // control's Document property. A null ArticleCatalog throws here.
            MainViewModel.ArticleCatalog.State.Undo();
        }

        private void ButtonRedo_OnClick(object _Sender, RoutedEventArgs _E)
        {
            MainViewModel.ArticleCatalog.State.Redo();
        }
    }
}

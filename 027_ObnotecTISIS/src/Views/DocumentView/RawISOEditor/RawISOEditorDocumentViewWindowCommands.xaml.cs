/*
 * Code-behind for the raw ISO editor's window-command strip. It exposes MainViewModel and a
 * RawISOEditorDocument as properties that announce replacement through INotifyPropertyChanged, so
 * XAML bindings can follow them. It routes Save, Undo and Redo clicks to the view model.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.Views.DocumentView.RawISOEditor
{
    public partial class RawISOEditorDocumentViewWindowCommands : WindowCommands, INotifyPropertyChanged
    {
        public RawISOEditorDocumentViewWindowCommands()
        {
            InitializeComponent();
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Called with no argument, CallerMemberName supplies the calling member's name; the
        /// setters here pass nameof explicitly.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        private MainViewModel m_MainViewModel;
        public MainViewModel MainViewModel
        {
            get => m_MainViewModel;
            set
            {
                m_MainViewModel = value;
                OnPropertyChanged(nameof(MainViewModel));
            }
        }

        private RawISOEditorDocument m_Document;
        public RawISOEditorDocument Document
        {
            get => m_Document;
            set
            {
                // The notification fires on every assignment, including when the same document is
                // assigned again.
                m_Document = value;
                OnPropertyChanged(nameof(Document));
            }
        }

        private void ButtonSave_OnClick(object _Sender, RoutedEventArgs _E)
        {
            bool result = MainViewModel.SaveClickHandler();
        }

        private void ButtonUndo_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // Undo and Redo act on whatever GetLastDocument returns, which need not be the
            // Document property bound here. A null MainViewModel or a null returned document
            // throws a NullReferenceException.
            MainViewModel.GetLastDocument().Undo();
        }

        private void ButtonRedo_OnClick(object _Sender, RoutedEventArgs _E)
        {
            MainViewModel.GetLastDocument().Redo();
        }
    }
}

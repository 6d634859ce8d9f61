/*
 * A MahApps window-commands bar for the sub-program editor whose Save, Undo, Redo and Transfer
 * buttons forward to the assigned MainViewModel. Undo and Redo act on whatever document the view
 * model reports as current, not on the Document property. Both properties raise PropertyChanged so
 * XAML bindings refresh when they are set.
 */
using System.Windows;
using MahApps.Metro.Controls;
using System.ComponentModel;
using Obnotec.TISIS.Document;
using System.Runtime.CompilerServices;

namespace Obnotec.TISIS.Views.DocumentView.SubProgramEditor
{
    /// <summary>
    /// Logique d'interaction pour SubProgramDocumentViewWindowCommands.xaml
    /// </summary>
    public partial class SubProgramDocumentViewWindowCommands : WindowCommands, INotifyPropertyChanged
    {
        #region Member variables

        /// <summary>
        /// Must be assigned before any button is clicked, since every click handler calls through
        /// it.
        /// </summary>
        private MainViewModel mMainViewModel;
        private SubProgramEditorDocument mDocument;

        #endregion

        #region Constructors

        public SubProgramDocumentViewWindowCommands()
            : base()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Properties

        public MainViewModel MainViewModel
        {
            get
            {
                return this.mMainViewModel;
            }
            set
            {
                this.mMainViewModel = value;
                this.OnPropertyChanged("MainViewModel");
            }
        }

        public SubProgramEditorDocument Document
        {
            get
            {
                return this.mDocument;
            }
            set
            {
                // Notification fires on every assignment, even when the same instance is set
                // again.
                this.mDocument = value;
                this.OnPropertyChanged("Document");
            }
        }

        #endregion

        #region Event management


        private void ButtonSave_OnClick(object _Sender, RoutedEventArgs _E)
        {
            this.MainViewModel.SaveDocument(false, true);
        }

        private void ButtonUndo_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // Targets the view model's current document, so mDocument plays no part in undo or
            // redo.
            this.MainViewModel.GetCurrentDocumentTisisOrDefault().Undo();
        }

        private void ButtonRedo_OnClick(object _Sender, RoutedEventArgs _E)
        {
            this.MainViewModel.GetCurrentDocumentTisisOrDefault().Redo();
        }

        private void ButtonTransfert_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // The Transfer button runs the view model's program search command.
            this.MainViewModel.GetSearchCommand().SearchProgramCommand();
        }
        #endregion

        #region INotifyPropertyChanged 

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName]string _PropertyName = null)
        {
            // Copying the delegate to a local means a handler unsubscribing between the null check
            // and the call cannot leave a null to invoke.
            PropertyChangedEventHandler vCopy = this.PropertyChanged;

            if (vCopy == null)
            {
                return;
            }

            vCopy(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion
    }
}

/*
 * Shows a modal-style window listing programming errors, together with the main view model and the
 * program document they belong to. The window is its own data context, so the markup binds
 * directly to its three properties, and each property setter raises PropertyChanged so bindings
 * refresh when a value is replaced. The window closes when its error-click handler runs.
 */
#pragma warning disable 1591

namespace Obnotec.TISIS.Controls.ProgramingError
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using MahApps.Metro.Controls;
    using Obnotec.TISIS.Document;
    using Obnotec.TISIS.ProgramingError;

    public partial class ProgramingErrorMessageBox : MetroWindow, INotifyPropertyChanged, IComponentConnector
    {
        private MainViewModel mainViewModel;
        private ProgramDocumentBase document;
        private ObservableCollection<ProgramingErrorBase> programingErrors;

        /// <summary>
        /// Values are stored before InitializeComponent so that the first binding pass already
        /// finds them.
        /// </summary>
        public ProgramingErrorMessageBox(ObservableCollection<ProgramingErrorBase> _SuccessionErrors, MainViewModel _MainViewModel, ProgramDocumentBase _Document)
        {
            this.ProgramingErrors = _SuccessionErrors;
            this.MainViewModel = _MainViewModel;
            this.Document = _Document;

            InitializeComponent();

            // Assigned last, this makes every markup binding path resolve against this window's
            // own properties.
            this.DataContext = this;
        }

        public MainViewModel MainViewModel
        {
            get { return this.mainViewModel; }
            set
            {
                this.mainViewModel = value;
                this.OnPropertyChanged();
            }
        }

        public ProgramDocumentBase Document
        {
            get { return this.document; }
            set
            {
                this.document = value;
                this.OnPropertyChanged();
            }
        }

        public ObservableCollection<ProgramingErrorBase> ProgramingErrors
        {
            get { return this.programingErrors; }
            set
            {
                // Change notification fires on every assignment, even when the same collection is
                // set again.
                this.programingErrors = value;
                this.OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName supplies the calling setter's name, for example "Document", and the
        /// null check skips raising when nothing is subscribed.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName]string _PropertyName = null) =>
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));

        /// <summary>
        /// Closes the window on any error click; the sender and arguments are ignored.
        /// </summary>
        private void ProgramingErrorControl_OnErrorClicked(object _Sender, EventArgs _E)
        {
            this.Close();
        }
    }
}

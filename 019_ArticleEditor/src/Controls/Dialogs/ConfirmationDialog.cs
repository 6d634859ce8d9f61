/*
 * Shows a yes/no MahApps Metro dialog and hands the user's choice back to the caller as a Task.
 * The dialog is its own binding source, so the XAML reads the message and button captions from its
 * properties. A caller obtains the task from IsConfirmed before the user clicks. Each button then
 * sets the private Confirmed flag, whose change notification completes that task, and asks the
 * dialog to close.
 */
namespace ArticleEditor.Controls.Dialogs
{
    #region Using

    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using System.Windows;
    using MahApps.Metro.Controls;
    using MahApps.Metro.Controls.Dialogs;

    #endregion Using

    /// <summary>
    /// A <see cref="MahApps"/> dialog asking the user whether they consent on deleting a dataset.
    /// </summary>
    public partial class ConfirmationDialog : BaseMetroDialog, INotifyPropertyChanged
    {
        #region Public Events, Delegates

        /* ------------------------------------------------------------------------------------ *\
                Public Events, Delegates
        \* ------------------------------------------------------------------------------------ */

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion Public Events, Delegates

        #region Construction

        /* ------------------------------------------------------------------------------------ *\
                Construction
        \* ------------------------------------------------------------------------------------ */

        public ConfirmationDialog(MetroWindow _OwningWindow, MetroDialogSettings _Settings) : base(_OwningWindow, _Settings)
        {
            InitializeComponent();
            // Binding to itself lets the XAML pick up ConfirmationMessage and the button captions;
            // each later set of those properties refreshes the view through PropertyChanged.
            DataContext = this;
        }

        #endregion Construction

        #region Protected Methods

        /* ------------------------------------------------------------------------------------ *\
			Protected Methods
		\* ------------------------------------------------------------------------------------ */

        protected virtual void OnPropertyChanged([CallerMemberName]string _PropertyName = null)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));

        #endregion Protected Methods

        #region Public Methods

        /* ------------------------------------------------------------------------------------ *\
			Public Methods
		\* ------------------------------------------------------------------------------------ */

        /// <summary>
        /// Waits until the user has decided on whether they want to deleted the dataset by waiting until <see cref="Confirmed"/> has been set.
        /// </summary>
        /// <returns>
        /// True, if the user has decided to delete the dataset, false if they chose not to do so.
        /// </returns>
        public Task<bool> IsConfirmed()
        {
            TaskCompletionSource<bool> taskCompletionSource = new TaskCompletionSource<bool>();

            // Only a Confirmed notification raised after this subscription completes the task, so
            // call IsConfirmed before the user can click; a click that happened earlier leaves the
            // task pending forever. Each call adds another handler that is never removed.
            PropertyChanged += (_Sender, _Args) =>
                               {
                                   // TrySetResult, not SetResult, because the handler stays
                                   // attached: a second Confirmed assignment would otherwise throw
                                   // on the already completed task.
                                   if (_Args.PropertyName == nameof(Confirmed))
                                       taskCompletionSource.TrySetResult(Confirmed);
                               };

            return taskCompletionSource.Task;
        }

        #endregion Public Methods

        #region Event Handling

        /* ------------------------------------------------------------------------------------ *\
                Event Handling
        \* ------------------------------------------------------------------------------------ */

        private void CancelButton_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // Confirmed is set before closing so the waiting task already holds false; the
            // assignment raises PropertyChanged even though false is also the field's default.
            Confirmed = false;
            // The close task is discarded; the result does not depend on the close finishing.
            Task _ = this.RequestCloseAsync();
        }

        private void ConfirmButton_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // Same order as Cancel: the task completes with true before the close is requested.
            Confirmed = true;
            this.RequestCloseAsync();
        }

        #endregion Event Handling

        #region Public Fields and Properties

        /* ------------------------------------------------------------------------------------ *\
			Public Fields and Properties
		\* ------------------------------------------------------------------------------------ */

        private string m_ConfirmationMessage;

        /// <summary>
        /// Every setter here raises PropertyChanged unconditionally, even when the new value equals
        /// the old one, with the property name filled in by CallerMemberName.
        /// </summary>
        public string ConfirmationMessage
        {
            get => m_ConfirmationMessage;
            set
            {
                m_ConfirmationMessage = value;
                OnPropertyChanged();
            }
        }

        private string m_ConfirmButtonText;

        public string ConfirmButtonText
        {
            get => m_ConfirmButtonText;
            set
            {
                m_ConfirmButtonText = value;
                OnPropertyChanged();
            }
        }

        private string m_CancelButtonText;

        public string CancelButtonText
        {
            get => m_CancelButtonText;
            set
            {
                m_CancelButtonText = value;
                OnPropertyChanged();
            }
        }

        private bool m_Confirmed;

        /// <summary>
        /// Private, so only the two button handlers can complete the task returned by IsConfirmed.
        /// </summary>
        private bool Confirmed
        {
            get => m_Confirmed;
            set
            {
                m_Confirmed = value;
                OnPropertyChanged();
            }
        }

        #endregion Public Fields and Properties
    }
}

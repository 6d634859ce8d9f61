/*
 * Asks whether to save before closing, offers three outcomes, and returns the user's pick as a
 * Task. Like the yes/no dialog, it binds to itself: four string properties feed the message and
 * button captions, and a public Result property carries the choice. GetConfirmationResult hands
 * out a task that completes on the next assignment to Result. Each button handler assigns its
 * outcome and then requests the dialog to close.
 */
namespace ArticleEditor.Controls.Dialogs
{
    #region Using 

    using MahApps.Metro.Controls;
    using MahApps.Metro.Controls.Dialogs;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using System.Windows;
    using System.ComponentModel;

    #endregion

    /// <summary>
    /// Values are explicit, so SaveAndClose is 0 and is also the default that m_Result holds before
    /// any button is pressed.
    /// </summary>
    public enum EnumSaveConfirmationDialogResult
    {
        /// <summary>
        /// Result is "save all changes and close"
        /// </summary>
        SaveAndClose = 0,

        /// <summary>
        /// Result is "close without saving any changes"
        /// </summary>
        CloseWithoutSaving = 1,

        /// <summary>
        /// Result is "cancel closing the editor to save changes first"
        /// </summary>
        Cancel = 2
    }

    /// <summary>
    /// A <see cref="MahApps"/> dialog asking the user whether they want to save their changes before closing.
    /// </summary>
    public partial class SaveConfirmationDialog : BaseMetroDialog, INotifyPropertyChanged
    {
        #region Public Events, Delegates
        /* ------------------------------------------------------------------------------------ *\
                Public Events, Delegates
        \* ------------------------------------------------------------------------------------ */

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Construction
        /* ------------------------------------------------------------------------------------ *\
                Construction
        \* ------------------------------------------------------------------------------------ */

        public SaveConfirmationDialog(MetroWindow owningWindow, MetroDialogSettings settings) : base(owningWindow, settings)
        {
            InitializeComponent();
            // The dialog is the binding source for its own message and captions.
            DataContext = this;
        }

        #endregion

        #region Protected Methods
        /* ------------------------------------------------------------------------------------ *\
			Protected Methods
		\* ------------------------------------------------------------------------------------ */

        protected virtual void OnPropertyChanged([CallerMemberName]string _PropertyName = null)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        #endregion

        #region Public Methods 
        /* ------------------------------------------------------------------------------------ *\
			Public Methods
		\* ------------------------------------------------------------------------------------ */

        /// <summary>
        /// Waits until the user has decided on what to do by checking the state of <see cref="Result"/> until either
        /// <see cref="EnumSaveConfirmationDialogResult.SaveAndClose"/>, <see cref="EnumSaveConfirmationDialogResult.CloseWithoutSaving"/> or
        /// <see cref="EnumSaveConfirmationDialogResult.Cancel"/> has been selected.
        /// </summary>
        /// <returns>
        /// The option the user has selected.
        /// </returns>
        public Task<EnumSaveConfirmationDialogResult> GetConfirmationResult()
        {
            TaskCompletionSource<EnumSaveConfirmationDialogResult> taskCompletionSource = new TaskCompletionSource<EnumSaveConfirmationDialogResult>();

            // The task completes on the first Result notification raised after this subscription,
            // whatever the value; the initial default never raises one, so a task created before
            // any click still waits. Subscribe before the user can choose, since each call adds a
            // handler that is never removed.
            PropertyChanged += (_Sender, _Args) =>
                               {
                                   // TrySetResult keeps later Result assignments from throwing
                                   // once the task is done, so the first assigned value wins.
                                   if (_Args.PropertyName == nameof(Result))
                                       taskCompletionSource.TrySetResult(Result);
                               };

            return taskCompletionSource.Task;
        }


        #endregion

        #region Event Handling
        /* ------------------------------------------------------------------------------------ *\
                Event Handling
        \* ------------------------------------------------------------------------------------ */

        private void SaveAndCloseButton_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // Result is assigned before the close request so the waiting task completes first; the
            // close task is discarded.
            Result = EnumSaveConfirmationDialogResult.SaveAndClose;
            Task _ = this.RequestCloseAsync();
        }

        private void CloseWithoutSavingButton_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // Same order: the task completes with CloseWithoutSaving, then the close is requested.
            Result = EnumSaveConfirmationDialogResult.CloseWithoutSaving;
            this.RequestCloseAsync();
        }

        private void CancelButton_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // The dialog closes here as well; the caller receives Cancel through the task.
            Result = EnumSaveConfirmationDialogResult.Cancel;
            Task _ = this.RequestCloseAsync();
        }

        #endregion Event Handling

        #region Public Fields and Properties
        /* ------------------------------------------------------------------------------------ *\
			Public Fields and Properties
		\* ------------------------------------------------------------------------------------ */

        private string m_ConfirmationMessage;
        /// <summary>
        /// Each setter raises PropertyChanged on every assignment, even with an unchanged value, so
        /// the bound text refreshes.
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
        /// <summary>
        /// Stored in m_ConfirmButtonText, which no other member reads or writes.
        /// </summary>
        public string CloseWithoutSavingButtonText
        {
            get => m_ConfirmButtonText;
            set
            {
                m_ConfirmButtonText = value;
                OnPropertyChanged();
            }
        }

        private string m_SaveAndCloseButtonText;
        public string SaveAndCloseButtonText
        {
            get => m_SaveAndCloseButtonText;
            set
            {
                m_SaveAndCloseButtonText = value;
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

        private EnumSaveConfirmationDialogResult m_Result;
        /// <summary>
        /// Public, unlike the yes/no dialog's flag, so code outside the dialog can also complete a
        /// pending result task by setting it.
        /// </summary>
        public EnumSaveConfirmationDialogResult Result
        {
            get => m_Result;
            set
            {
                m_Result = value;
                OnPropertyChanged();
            }
        }

        #endregion
    }
}

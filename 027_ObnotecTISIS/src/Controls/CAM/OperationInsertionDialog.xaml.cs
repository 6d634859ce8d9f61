using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Common.Controls;
using ISOTextEditor;

namespace Obnotec.TISIS.Controls.CAM
{
    /// <summary>
    /// view operation (cycle) for insert in front or after the current line in program
    /// </summary>
    public partial class OperationInsertionDialog : TISISWindow, INotifyPropertyChanged
    {
        #region Private fields

        private ProgramEditor m_ProgramEditor;
        private Operation m_SelectedOperation;
        private ObservableCollection<Operation> m_Operations;
        private EnumInsertionLocation m_InsertionLocation;

        #endregion

        #region Construction/Destruction

        /// <summary>
        /// ctor
        /// </summary>
        public OperationInsertionDialog()
        {
            InitializeComponent();
            // Keep this default in step with the Before radio button, which the XAML checks
            // initially.
            InsertionLocation = EnumInsertionLocation.Before;
            // An empty collection keeps the ListBox binding valid until the caller fills or
            // replaces the list.
            Operations = new ObservableCollection<Operation>();

            // The XAML bindings resolve against the dialog itself, so every bound property must
            // raise PropertyChanged for the view to follow later changes.
            DataContext = this;
        }

        #endregion

        #region Public events

        /// <summary>
        /// Implementation of the INotifyPropertyChanged interface
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Protected methods

        /// <summary>
        /// OnPropertyChanged
        /// </summary>
        /// <param name="_PropertyName"></param>
        protected void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // With CallerMemberName, a setter calling this without arguments reports its own
            // property name.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion

        #region Event Handler

        //event PreviewKeyDown
        private void OperationInsertionDialog_OnPreviewKeyDown(object _Sender, KeyEventArgs _E)
        {
            if (_E.SystemKey == Key.LeftAlt)
            {
                if (_E.Key == Key.F)
                {
                    _E.Handled = true;
                }
            }
        }

        /// <summary>
        /// occurs when the after button is pressed
        /// </summary>
        /// <param name="_Sender"></param>
        /// <param name="_E"></param>
        private void AfterButton_OnChecked(object _Sender, System.Windows.RoutedEventArgs _E)
        {
            // The two radio buttons share a group, so only one Checked handler is the last to run
            // and its value stands.
            InsertionLocation = EnumInsertionLocation.After;
        }

        /// <summary>
        /// occurs when the before button is pressed
        /// </summary>
        /// <param name="_Sender"></param>
        /// <param name="_E"></param>
        private void BeforeButton_OnChecked(object _Sender, System.Windows.RoutedEventArgs _E)
        {
            InsertionLocation = EnumInsertionLocation.Before;
        }

        /// <summary>
        /// strg-Enter function
        /// </summary>
        /// <param name="_Sender"></param>
        /// <param name="_E"></param>
        private void OkCommand_OnCanExecute(object _Sender, CanExecuteRoutedEventArgs _E)
        {
            // The OK button and Ctrl+Return stay disabled until an operation is selected in the
            // list.
            _E.CanExecute = SelectedOperation != null;
        }

        /// <summary>
        /// strg-Enter function
        /// </summary>
        /// <param name="_Sender"></param>
        /// <param name="_E"></param>
        private void OkCommand_OnExecuted(object _Sender, ExecutedRoutedEventArgs _E)
        {
            // Setting DialogResult only works when the dialog was opened with ShowDialog, and the
            // caller reads true as confirmation.
            DialogResult = true;
            Close();
        }

        #endregion

        #region Public properties

        /// <summary>
        /// returns the context sensitive prompt
        /// </summary>
        public string Prompt => Obnotec.TISIS.Localization.Translate.GetFormattedString(Obnotec.TISIS.Localization.Translate.GetString("InsertionLocationPrompt"), Obnotec.TISIS.Localization.Translate.GetString(SelectedOperation.Type.ToString()));

        /// <summary>
        /// returns or sets the program editor
        /// </summary>
        public ProgramEditor ProgramEditor
        {
            get
            {
                return m_ProgramEditor;
            }
            set
            {
                // The dialog only holds this reference; the caller supplies it and uses it
                // together with InsertionLocation after confirmation.
                m_ProgramEditor = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// returns or sets the list of operations(cycles)
        /// </summary>
        public ObservableCollection<Operation> Operations
        {
            get
            {
                return m_Operations;
            }
            set
            {
                // Replacing the whole collection rebinds the ListBox because of the notification
                // below; adding items to the current one needs no notification.
                m_Operations = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// returns or sets the selected operation
        /// </summary>
        public Operation SelectedOperation
        {
            get
            {
                return m_SelectedOperation;
            }
            set
            {
                // The ListBox SelectedItem binding writes here, so a user selection arrives
                // through this setter and re-evaluates the OK command.
                m_SelectedOperation = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// returns or sets the insertion location
        /// </summary>
        public EnumInsertionLocation InsertionLocation
        {
            get
            {
                return m_InsertionLocation;
            }
            set
            {
                m_InsertionLocation = value;
                OnPropertyChanged();
            }
        }

        #endregion
    }
}

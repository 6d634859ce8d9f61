/*
 * Shows a modal prompt with a message and a numeric input, and returns the number the user
 * confirmed. Show creates the dialog, sets Message and Input (the default), attaches an owner if
 * one is given, then blocks on ShowDialog. Message and Input raise PropertyChanged when set, so
 * anything listening sees the new values. Enter and Escape are caught in PreviewKeyDown and routed
 * to the OK and Cancel handlers. Those handlers set DialogResult, and Show turns that into its
 * returned value and its out parameter.
 */
using System.Windows;
using System.Windows.Input;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Obnotec.TISIS.Common.Controls;

namespace Obnotec.TISIS.Views.MonitorView.Camera
{
    /// <summary>
    /// Interaction logic for CalibratePromptMessageBox.xaml
    /// </summary>
    public partial class CalibratePromptMessageBox : TISISWindow, INotifyPropertyChanged
    {
        #region Members

        private double mInput;

        private string mMessage;

        #endregion

        #region Constructors

        public CalibratePromptMessageBox()
        {
            InitializeComponent();
            // Starts Input at 1, the same as Show's default; Show then overwrites it with the
            // caller's default.
            Input = 1;
            // PreviewKeyDown tunnels, so the window sees Enter and Escape before the focused input
            // box handles them.
            PreviewKeyDown += OnKeyDown;
            // Moves keyboard focus into the input box so the user can type right away.
            bool b = InputBox.Focus();
        }

        #endregion

        private void OnKeyDown(
            object _Sender,
            KeyEventArgs _KeyEventArgs)
        {
            if (_KeyEventArgs.Key == Key.Enter)
            {
                // Passes null event args; neither click handler reads them.
                ButtonOk_OnClick(this, null);
            }
            else if (_KeyEventArgs.Key == Key.Escape)
            {
                ButtonCancel_OnClick(this, null);
            }
        }

        public string Message
        {
            get => mMessage;
            set
            {
                mMessage = value;
                OnPropertyChanged(nameof(Message));
            }
        }

        public double Input
        {
            get => mInput;
            set
            {
                mInput = value;
                OnPropertyChanged(nameof(Input));
            }
        }

        /// <summary>
        /// Show the calibration prompt
        /// </summary>
        /// <param name="_Window">Owner window</param>
        /// <param name="_Message">Message to show</param>
        /// <param name="_Value">Value return</param>
        /// <param name="_DefaultValue">Default value</param>
        /// <returns>Result</returns>
        public static bool? Show(
            Window _Window,
            string _Message,
            out double _Value,
            double _DefaultValue = 1)
        {
            var tMessageBox = new CalibratePromptMessageBox();
            tMessageBox.Message = _Message;
            tMessageBox.Input = _DefaultValue;

            if (_Window != null)
            {
                tMessageBox.Owner = _Window;
            }

            var tResult = tMessageBox.ShowDialog();

            // Any result other than true, whether false or null, gives -1. For example, cancelling
            // with a default of 5 yields _Value = -1, not 5.
            _Value = tResult == true ? tMessageBox.Input : -1;

            return tResult;
        }

        public static bool? Show(
            string _Message,
            out double _Value,
            double _DefaultValue = 1)
        {
            // Passes a null owner, so the owner check above is skipped and the dialog has no
            // parent window.
            return Show(null, _Message, out _Value, _DefaultValue);
        }

        private void ButtonOk_OnClick(
            object _Sender,
            RoutedEventArgs _E)
        {
            // DialogResult becomes the value that ShowDialog returns inside Show.
            this.DialogResult = true;
            this.Close();
        }

        private void ButtonCancel_OnClick(object _Sender, RoutedEventArgs _E)
        {
            this.DialogResult = false;
            this.Close();
        }

        #region INotifyPropertyChanged implementation

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the caller's name when no argument is given, but both setters
        /// here pass the name explicitly. The handler is copied to a local first, so an unsubscribe
        /// between the null check and the call cannot turn it null.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName]string _PropertyName = null)
        {
            var handler = PropertyChanged;

            if (handler == null)
            {
                return;
            }

            handler(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion
    }
}

/*
 * A modal prompt reads a password and hands it back through Password with DialogResult true, or
 * closes with false on cancel. Pressing Enter in the box and pressing the left mouse button on the
 * confirm element both go through ConfirmPassword. Password is only written on confirm, so after a
 * cancel it keeps whatever value it had before.
 */
using System.Windows.Input;

namespace Obnotec.TISIS.Controls.PopupWindow
{
    using System.Windows;
    using System.Windows.Controls;

    using Obnotec.TISIS.Common.Controls;

    /// <summary>
    /// Interaction logic for PasswordPopup.xaml
    /// </summary>
    public partial class PasswordPopup : TISISWindow
    {
        #region Constructors

        public PasswordPopup()
        {
            this.InitializeComponent();
            this.DataContext = this;
        }
        #endregion
        #region Fields and Properties

        private string _Password;

        public string Password
        {
            get { return _Password; }
            set { _Password = value; }
        }

        #endregion
        #region Methods

        private void ConfirmPassword()
        {
            // The text is copied before DialogResult is set, because setting DialogResult on a
            // window shown as a dialog closes it.
            this.Password = passwordBox.Password;
            this.DialogResult = true;
        }

        #endregion
        #region Events

        private void ConfirmOnMouseLeftButtonDown(object _Sender, MouseButtonEventArgs _E)
        {
            ConfirmPassword();
        }

        private void CancelOnMouseLeftButtonDown(object _Sender, MouseButtonEventArgs _E)
        {
            DialogResult = false;
        }

        private void OnLoaded(object _Sender, RoutedEventArgs _E)
        {
            // Focus goes to the box on load so typing can start at once. The returned success flag
            // is not used.
            bool _Result = passwordBox.Focus();
        }

        private void PasswordBoxOnKeyDown(object _Sender, KeyEventArgs _E)
        {
            // Only Enter confirms; every other key is left to the box.
            if (_E.Key == Key.Enter)
            {
                ConfirmPassword();
            }
        }

        #endregion
    }
}

// Stand-in for MahApps.Metro's dialogs (MahApps.Metro.Controls.Dialogs), not served here. A message
// dialog is shown as a WPF message box; custom and progress dialogs are compile-only (nothing is shown).
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace MahApps.Metro.Controls.Dialogs
{
    /// <summary>The buttons of a message dialog.</summary>
    public enum MessageDialogStyle
    {
        Affirmative = 0
    }

    /// <summary>The button that closed a message dialog.</summary>
    public enum MessageDialogResult
    {
        Negative = 0,
        Affirmative = 1
    }

    /// <summary>Texts and options of a dialog.</summary>
    public class MetroDialogSettings
    {
    }

    /// <summary>Base of the dialogs shown inside a window.</summary>
    public abstract class BaseMetroDialog : ContentControl
    {
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(BaseMetroDialog), new PropertyMetadata(default(string)));

        protected BaseMetroDialog()
            : this(null, null)
        {
        }

        protected BaseMetroDialog(MetroWindow owningWindow, MetroDialogSettings settings)
        {
        }

        public string Title { get { return (string)GetValue(TitleProperty); } set { SetValue(TitleProperty, value); } }

        /// <summary>Closes the dialog.</summary>
        public Task RequestCloseAsync()
        {
            return Task.FromResult<object>(null);
        }
    }

    /// <summary>Drives a progress dialog. Compile-only: the dialog shows nothing.</summary>
    public class ProgressDialogController
    {
        public bool IsOpen { get; private set; }
        public string Message { get; private set; }
        public bool IsIndeterminate { get; private set; }

        internal ProgressDialogController()
        {
            IsOpen = true;
        }

        public void SetIndeterminate() { IsIndeterminate = true; }

        public void SetMessage(string message) { Message = message; }

        public Task CloseAsync()
        {
            IsOpen = false;
            return Task.FromResult<object>(null);
        }
    }

    /// <summary>Shows dialogs in a MetroWindow.</summary>
    public static class DialogManager
    {
        /// <summary>Shows a message with the buttons of the style; here as a WPF message box.</summary>
        public static Task<MessageDialogResult> ShowMessageAsync(this MetroWindow window, string title, string message,
            MessageDialogStyle style = MessageDialogStyle.Affirmative, MetroDialogSettings settings = null)
        {
            MessageBoxButton buttons = style == MessageDialogStyle.Affirmative ? MessageBoxButton.OK : MessageBoxButton.OKCancel;
            MessageBoxResult result = window != null
                ? MessageBox.Show(window, message, title, buttons)
                : MessageBox.Show(message, title, buttons);
            return Task.FromResult(result == MessageBoxResult.OK || result == MessageBoxResult.Yes
                ? MessageDialogResult.Affirmative
                : MessageDialogResult.Negative);
        }

        /// <summary>Shows a custom dialog in the window. Compile-only: nothing is shown.</summary>
        public static Task ShowMetroDialogAsync(this MetroWindow window, BaseMetroDialog dialog, MetroDialogSettings settings = null)
        {
            if (window == null) throw new ArgumentNullException(nameof(window));
            if (dialog == null) throw new ArgumentNullException(nameof(dialog));
            return Task.FromResult<object>(null);
        }

        /// <summary>Shows a progress dialog. Compile-only: nothing is shown.</summary>
        public static Task<ProgressDialogController> ShowProgressAsync(this MetroWindow window, string title, string message,
            bool isCancelable = false, MetroDialogSettings settings = null)
        {
            if (window == null) throw new ArgumentNullException(nameof(window));
            return Task.FromResult(new ProgressDialogController());
        }

    }
}

// The application service, error texts and namespace-qualified
// message box the edition view's right checks call (EditionMainView.RouteCommandGroupToViews.cs).
using System;
using System.Windows;
using Obnotec.TISIS.Localization;

namespace Obnotec.TISIS.Views.EditionView
{
    /// <summary>The running application as the edition view sees it: its user and its main window.</summary>
    internal sealed class ApplicationService
    {
        private static readonly ApplicationService instance = new ApplicationService();

        public static ApplicationService Instance
        {
            get { return instance; }
        }

        /// <summary>Name of the user running the application.</summary>
        public string CurrentUser
        {
            get { return Environment.UserName; }
        }

        /// <summary>The main window, owner of the messages shown.</summary>
        public Window MainControlContext
        {
            get { return Application.Current?.MainWindow; }
        }
    }

    /// <summary>Texts of the messages shown when a right is missing.</summary>
    internal static class ErrorMessages
    {
        public static string RightMissingMessage
        {
            get { return LocalizationManager.Translate("$RightMissingMessage$", false); }
        }

        public static string RightMissingTitle
        {
            get { return LocalizationManager.Translate("$RightMissingTitle$", false); }
        }
    }
}

namespace Obnotec.TISIS.Control
{
    public enum MessageBoxButton
    {
        OK = System.Windows.MessageBoxButton.OK,
        OKCancel = System.Windows.MessageBoxButton.OKCancel,
        YesNoCancel = System.Windows.MessageBoxButton.YesNoCancel,
        YesNo = System.Windows.MessageBoxButton.YesNo
    }

    public enum MessageBoxImage
    {
        None = System.Windows.MessageBoxImage.None,
        Error = System.Windows.MessageBoxImage.Error,
        Question = System.Windows.MessageBoxImage.Question,
        Warning = System.Windows.MessageBoxImage.Warning,
        Information = System.Windows.MessageBoxImage.Information
    }

    public enum MessageBoxResult
    {
        None = System.Windows.MessageBoxResult.None,
        OK = System.Windows.MessageBoxResult.OK,
        Cancel = System.Windows.MessageBoxResult.Cancel,
        Yes = System.Windows.MessageBoxResult.Yes,
        No = System.Windows.MessageBoxResult.No
    }

    /// <summary>Message box of the application, shown through the WPF message box.</summary>
    public static class MessageBox
    {
        public static MessageBoxResult Show(Window owner, string messageBoxText, string caption,
            MessageBoxButton button = MessageBoxButton.OK, MessageBoxImage messageBoxImage = MessageBoxImage.None)
        {
            System.Windows.MessageBoxButton lButton = (System.Windows.MessageBoxButton)button;
            System.Windows.MessageBoxImage lImage = (System.Windows.MessageBoxImage)messageBoxImage;
            System.Windows.MessageBoxResult lResult = owner != null
                ? System.Windows.MessageBox.Show(owner, messageBoxText, caption, lButton, lImage)
                : System.Windows.MessageBox.Show(messageBoxText, caption, lButton, lImage);
            return (MessageBoxResult)lResult;
        }
    }
}

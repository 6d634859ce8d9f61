// The ribbon tabs show refusals through PopupDialogManager.SingleInstance.ShowDialog(document,
// window, message, title, detail, mode) over the workspace's active document and main window.
using System.Windows;

namespace Obnotec.TISIS
{
    /// <summary>Buttons a popup offers.</summary>
    public enum DialogMode
    {
        Ok = 0,
        OkCancel = 1,
        YesNo = 2
    }

    /// <summary>Shows a message to the user as a message box owned by the given window.</summary>
    public sealed class PopupDialogManager
    {
        private static readonly PopupDialogManager s_Instance = new PopupDialogManager();

        private PopupDialogManager()
        {
        }

        public static PopupDialogManager SingleInstance
        {
            get { return s_Instance; }
        }

        /// <summary>
        /// Shows the message (the detail, when given, on a second line); true when the user confirms
        /// (OK or Yes). The document names what the message is about and is not shown.
        /// </summary>
        public bool ShowDialog(object _Document, Window _Owner, string _Message, string _Title, string _Detail, DialogMode _Mode)
        {
            string l_Text = string.IsNullOrEmpty(_Detail) ? _Message : _Message + System.Environment.NewLine + _Detail;
            MessageBoxButton l_Buttons = _Mode == DialogMode.YesNo ? MessageBoxButton.YesNo : (_Mode == DialogMode.OkCancel ? MessageBoxButton.OKCancel : MessageBoxButton.OK);
            MessageBoxResult l_Result = _Owner != null
                ? System.Windows.MessageBox.Show(_Owner, l_Text, _Title ?? string.Empty, l_Buttons)
                : System.Windows.MessageBox.Show(l_Text, _Title ?? string.Empty, l_Buttons);
            return l_Result == MessageBoxResult.OK || l_Result == MessageBoxResult.Yes;
        }
    }

    /// <summary>The workspace the popups belong to: the main view model's active view and the main window.</summary>
    public sealed class Workspace
    {
        private static readonly Workspace s_This = new Workspace();

        private Workspace()
        {
        }

        public static Workspace This
        {
            get { return s_This; }
        }

        public static Window MainWindow
        {
            get { return Application.Current == null ? null : Application.Current.MainWindow; }
        }

        /// <summary>The view the main view model shows (ActiveView).</summary>
        public IView ActiveDocument
        {
            get { return MainViewModel.Instance == null ? null : MainViewModel.Instance.ActiveView; }
        }
    }
}

using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.ProgramingError;
using Obnotec.TISIS.Right;

namespace Obnotec.TISIS.Controls.SuccessionEditor.ViewModel
{
    public partial class SuccessionEventLink
    {
        /// <summary>The succession link (event) the diagram link draws, as the part's succession holds it.</summary>
        public Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLink DiagramEvent => m_ProgramSuccessionLink;
    }
}

namespace Obnotec.TISIS.Controls.SuccessionEditor.Commands
{
    /// <summary>
    /// The stroke of a link drawing a succession event. The colours of the events are not shipped:
    /// taking the brush throws.
    /// </summary>
    public sealed class SuccessionEventBrush
    {
        private readonly EnumSuccessionEvent m_Event;

        public SuccessionEventBrush(EnumSuccessionEvent _Event)
        {
            m_Event = _Event;
        }

        public EnumSuccessionEvent Event => m_Event;

        public static implicit operator Brush(SuccessionEventBrush _Brush)
        {
            throw new NotSupportedException("The colour of succession event " + _Brush.m_Event + " is not available.");
        }
    }
}

namespace Obnotec.TISIS.Views.SuccessionView
{
    /// <summary>The application options of the licence (<see cref="RightManager.GetApplicationOption"/>).</summary>
    internal sealed class OptionHelper
    {
        private static readonly OptionHelper s_Instance = new OptionHelper();

        public static OptionHelper Instance => s_Instance;

        public bool IsRightApplicationOption(EnumApplicationOption _Option)
        {
            return RightManager.GetApplicationOption(_Option);
        }
    }

    /// <summary>The window the succession view's messages are shown over.</summary>
    internal sealed class MainWindowViewModel
    {
        private static readonly MainWindowViewModel s_Instance = new MainWindowViewModel();

        public static MainWindowViewModel Instance => s_Instance;

        /// <summary>The window that coordinates the dialogs: the application's main window.</summary>
        public Window DialogCoordinator => Application.Current?.MainWindow;
    }

    internal static class MetroWindowHelper
    {
        public static Window MainWindow => Application.Current?.MainWindow;
    }

    /// <summary>Shows the succession view's messages.</summary>
    internal sealed class WindowManager
    {
        private static readonly WindowManager s_Instance = new WindowManager();

        public static WindowManager Instance => s_Instance;

        /// <summary>Shows the message of the given text keys, with one button, over the owner window.</summary>
        public MessageBoxResult ShowMessage(Window _DialogCoordinator, Window _Owner, string _TitleKey, string _MessageKey, string _ButtonKey, int _DefaultButton)
        {
            Window owner = _Owner ?? _DialogCoordinator;
            string message = Texts.Get(_MessageKey, true);
            string title = Texts.Get(_TitleKey, true);
            return owner != null
                ? MessageBox.Show(owner, message, title, MessageBoxButton.OK)
                : MessageBox.Show(message, title, MessageBoxButton.OK);
        }

        /// <summary>Shows a message with the given texts, buttons and icon.</summary>
        public static MessageBoxResult ShowMessage(string titleText, string msgText, MessageBoxButton dialogMode, MessageBoxImage dialogIcon)
        {
            return MessageBox.Show(msgText, titleText, dialogMode, dialogIcon);
        }
    }

    /// <summary>The succession view's window of the programming errors (<see cref="Controls.ProgramingError.ProgramingErrorMessageBox"/>).</summary>
    public class ProgramingErrorsWindow : Controls.ProgramingError.ProgramingErrorMessageBox
    {
        public ProgramingErrorsWindow(ObservableCollection<ProgramingErrorBase> _Errors, MainViewModel _MainViewModel, ProgramDocumentBase _Document)
            : base(_Errors, _MainViewModel, _Document)
        {
        }
    }
}

using System.Windows;
using Obnotec.TISIS.Right;

namespace Obnotec.TISIS.Views.SuccessionView
{
    /// <summary>Icons of the succession ribbon's messages.</summary>
    internal enum MboxMsgIndex
    {
        Information,
        Warning,
        Error,
        Question,
    }

    /// <summary>The succession ribbon's view of the application: the machine data's rights and the main view model.</summary>
    internal sealed class Core
    {
        private static readonly Core s_Instance = new Core();

        public static Core Instance => s_Instance;

        public CoreMachineData MachineData { get; } = new CoreMachineData();

        public CoreMainView MainViewModel { get; } = new CoreMainView();

        internal sealed class CoreMachineData
        {
            public CoreRight CurrentRight { get; } = new CoreRight();
        }

        /// <summary>The current application rights (<see cref="RightManager.GetApplicationOption"/>).</summary>
        internal sealed class CoreRight
        {
            public bool IsActive(EnumApplicationOption _Option)
            {
                return RightManager.GetApplicationOption(_Option);
            }
        }

        internal sealed class CoreMainView
        {
            /// <summary>The title of the application's messages: the main window's title.</summary>
            public string ApplicationTitle => Application.Current?.MainWindow?.Title ?? string.Empty;
        }
    }

    /// <summary>The succession ribbon's message boxes.</summary>
    internal static class Instances
    {
        public static DialogMessageManager DialogMessageManager { get; } = new DialogMessageManager();
    }

    internal sealed class DialogMessageManager
    {
        /// <summary>Shows a message (the two detail texts follow the message when given).</summary>
        public MessageBoxResult ShowMessage(string _Title, string _Message, string _Detail, string _Detail2, MboxMsgIndex _Index)
        {
            string text = _Message;
            if (!string.IsNullOrEmpty(_Detail)) text += "\n" + _Detail;
            if (!string.IsNullOrEmpty(_Detail2)) text += "\n" + _Detail2;
            MessageBoxImage image = _Index == MboxMsgIndex.Error ? MessageBoxImage.Error
                : _Index == MboxMsgIndex.Warning ? MessageBoxImage.Warning
                : _Index == MboxMsgIndex.Question ? MessageBoxImage.Question
                : MessageBoxImage.Information;
            return MessageBox.Show(text, _Title, MessageBoxButton.OK, image);
        }
    }
}

namespace Obnotec.TISIS.Controls.SuccessionEditor
{
    /// <summary>Keys of the start node's brushes in the application resources (each key is its own name).</summary>
    internal static class PredefinedResourceKeys
    {
        internal const string OUTLINE_MANUAL_CONTROLS = "OUTLINE_MANUAL_CONTROLS";

        internal const string FILL_MANUAL_CONTROLS = "FILL_MANUAL_CONTROLS";
    }
}

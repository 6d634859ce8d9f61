// Forwarding holders of the settings classes (Settings/Configuration), written from their call
// sites in EditionSettings: sub-settings accessors in the order of the fields and of the earlier
// copy's constructor, and the SettingBase calls (Clone, ResetDefault, UpgradeVersion, notify).
using ISOTextEditor.Settings;
using Obnotec.TISIS.Common.Settings;
using Obnotec.TISIS.Controls.AdvancedGantt;
using Obnotec.TISIS.Settings.Configuration;

namespace Singletons
{
    /// <summary>Raises a setting's change with its old value.</summary>
    internal static partial class SettingChangeNotifier
    {
        internal static void Execute(SettingBase _Setting, string _PropertyName, object _OldValue)
        {
            _Setting.RaiseSettingChanged(_PropertyName, _OldValue);
        }
    }

    /// <summary>SettingBase.Clone.</summary>
    internal static partial class SingletonHolder13716
    {
        internal static object Execute(SettingBase _Setting)
        {
            return _Setting.Clone();
        }
    }

    /// <summary>SettingBase.UpgradeVersion.</summary>
    internal static partial class ValueHolder123
    {
        internal static void Execute(SettingBase _Setting, int _CurrentVersion, int _NewVersion)
        {
            _Setting.UpgradeVersion(_CurrentVersion, _NewVersion);
        }
    }

    /// <summary>SettingBase.ResetDefault.</summary>
    internal static partial class SettingsInitializer
    {
        internal static void Execute(SettingBase _Setting)
        {
            _Setting.ResetDefault();
        }
    }

    /// <summary>EditionSettings.TextEditor get.</summary>
    internal static partial class BothHolder66
    {
        internal static TextEditorSettings Invoke(EditionSettings _Settings) => _Settings.TextEditor;
    }

    /// <summary>EditionSettings.TrajectoryViewer get.</summary>
    internal static partial class Sentinel1163
    {
        internal static TrajectoryViewerSettings Invoke(EditionSettings _Settings) => _Settings.TrajectoryViewer;
    }

    /// <summary>EditionSettings.Tools get.</summary>
    internal static partial class SharedHolder127
    {
        internal static ToolsSettings Invoke(EditionSettings _Settings) => _Settings.Tools;
    }

    /// <summary>EditionSettings.TextEditor set.</summary>
    internal static partial class SelfHolder121
    {
        internal static void Invoke(EditionSettings _Settings, TextEditorSettings _Value) => _Settings.TextEditor = _Value;
        internal static void Execute(EditionSettings _Settings, TextEditorSettings _Value) => _Settings.TextEditor = _Value;
    }

    /// <summary>EditionSettings.TrajectoryViewer set.</summary>
    internal static partial class SingletonHolder11220
    {
        internal static void Invoke(EditionSettings _Settings, TrajectoryViewerSettings _Value) => _Settings.TrajectoryViewer = _Value;
        internal static void Execute(EditionSettings _Settings, TrajectoryViewerSettings _Value) => _Settings.TrajectoryViewer = _Value;
    }

    /// <summary>EditionSettings.Tools set.</summary>
    internal static partial class InstanceHolder0605
    {
        internal static void Invoke(EditionSettings _Settings, ToolsSettings _Value) => _Settings.Tools = _Value;
        internal static void Execute(EditionSettings _Settings, ToolsSettings _Value) => _Settings.Tools = _Value;
    }

    /// <summary>EditionSettings.OperationEditionAssistant set.</summary>
    internal static partial class SingletonHolder0152
    {
        internal static void Invoke(EditionSettings _Settings, bool _Value) => _Settings.OperationEditionAssistant = _Value;
    }

    /// <summary>EditionSettings.ShowBottomPane set.</summary>
    internal static partial class SingletonHolder1429
    {
        internal static void Invoke(EditionSettings _Settings, bool _Value) => _Settings.ShowBottomPane = _Value;
    }

    /// <summary>EditionSettings.IsAdvancedGanttEnabled set.</summary>
    internal static partial class SingletonHolder0365
    {
        internal static void Invoke(EditionSettings _Settings, bool _Value) => _Settings.IsAdvancedGanttEnabled = _Value;
    }

    /// <summary>EditionSettings.ShowResourceGraph set.</summary>
    internal static partial class InstanceHolder795
    {
        internal static void Invoke(EditionSettings _Settings, bool _Value) => _Settings.ShowResourceGraph = _Value;
    }

    /// <summary>EditionSettings.GanttDisplayMode set.</summary>
    internal static partial class CursorPath
    {
        internal static void Invoke(EditionSettings _Settings, EnumGanttDisplayMode _Value) => _Settings.GanttDisplayMode = _Value;
    }

    /// <summary>MemberwiseClone of EditionSettings.</summary>
    internal static partial class InstanceHolder0604
    {
        internal static object Invoke(EditionSettings _Settings) => _Settings.ShallowCopy();
    }
}

using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Rendering;
using ISOTextEditor.Settings;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Localization;

// Small classes the files of this part call and that stand nowhere in the code: readers of the
// product's hidden constants and strings (stand-ins that throw, as the values are not in the
// source), forwarding holders to the localization and event log of 048 and 060, and the helpers
// whose work the callers' names and arguments tell.

namespace ISOTextEditor
{
    /// <summary>Reader of the product's hidden numeric constants; the packed data is not in the source.</summary>
    internal static class EmbeddedIntReader
    {
        public static int ReadInt32(int _Index)
        {
            throw new NotSupportedException("EmbeddedIntReader: the product's packed constants are not in the source (index " + _Index + ").");
        }

        public static double ReadDouble(int _Index)
        {
            throw new NotSupportedException("EmbeddedIntReader: the product's packed constants are not in the source (index " + _Index + ").");
        }
    }

    /// <summary>Reader of the product's hidden strings; the packed data is not in the source.</summary>
    internal static class EmbeddedStringReader
    {
        public static string ReadString(int _Index)
        {
            throw new NotSupportedException("EmbeddedStringReader: the product's packed strings are not in the source (index " + _Index + ").");
        }
    }

    /// <summary>The product's named constants of the margins; their values are not in the source.</summary>
    internal static class Constants
    {
        private static T Missing<T>(string _Name)
        {
            throw new NotSupportedException("Constants." + _Name + ": the product's constants are not in the source.");
        }

        public static double BreakPointMargin_DEFAULT_WIDTH => Missing<double>(nameof(BreakPointMargin_DEFAULT_WIDTH));
        public static SolidColorBrush BreakPointMargin_DEFAULT_BRUSH => Missing<SolidColorBrush>(nameof(BreakPointMargin_DEFAULT_BRUSH));
        public static double WorkingFeedMarginWidth => Missing<double>(nameof(WorkingFeedMarginWidth));
        public static double WorkingFeedMarginWidthDisabled => Missing<double>(nameof(WorkingFeedMarginWidthDisabled));
        public static double WorkingFeedMarginRectangleLeft => Missing<double>(nameof(WorkingFeedMarginRectangleLeft));
        public static double WorkingFeedMarginRectangleTop => Missing<double>(nameof(WorkingFeedMarginRectangleTop));
        public static double WorkingFeedMarginInnerX => Missing<double>(nameof(WorkingFeedMarginInnerX));
        public static double WorkingFeedMarginInnerHeight => Missing<double>(nameof(WorkingFeedMarginInnerHeight));
        public static double WorkingFeedMarginInnerMaxWidthOffset => Missing<double>(nameof(WorkingFeedMarginInnerMaxWidthOffset));
        public static double WorkingFeedMarginInnerOffsetX => Missing<double>(nameof(WorkingFeedMarginInnerOffsetX));
        public static double WorkingFeedMarginInnerOffsetY => Missing<double>(nameof(WorkingFeedMarginInnerOffsetY));

        public static class WorkingFeed
        {
            public static int MarkerMargin => Missing<int>(nameof(MarkerMargin));
        }
    }

    /// <summary>The product's strings of the operation deletion; they are not in the source.</summary>
    internal static class StringsResources
    {
        private static string Missing(string _Name)
        {
            throw new NotSupportedException("StringsResources." + _Name + ": the product's strings are not in the source.");
        }

        public static string DeleteSynchOpNotAllowed1 => Missing(nameof(DeleteSynchOpNotAllowed1));
        public static string DeleteSynchOpNotAllowed2 => Missing(nameof(DeleteSynchOpNotAllowed2));
        public static string DeleteSynchOpNotAllowedTitle => Missing(nameof(DeleteSynchOpNotAllowedTitle));
    }

    /// <summary>The product's colour of the dark theme; it is not in the source.</summary>
    internal static class ISOLanguageDefinition
    {
        public static string DARK_THEME_BACKGROUND => throw new NotSupportedException("ISOLanguageDefinition.DARK_THEME_BACKGROUND: the product's theme colours are not in the source.");
    }

    /// <summary>Translates a text through the localization of 048 (the text itself when it has no translation).</summary>
    internal static class Translator
    {
        public static string Translate(string _Text)
        {
            return LocalizationManager.GetLocalizedString(_Text, true);
        }
    }

    /// <summary>Texts of the editor, by id, from the localization of 048.</summary>
    internal static class ISOFactory
    {
        public static string GetTranslation(LocalizerId _Id)
        {
            return LocalizationManager.GetLocalizedString(_Id.ToString(), true);
        }
    }

    internal enum LocalizerId
    {
        FindInChannel,
        SearchDirectionStartNotFound,
        SearchDirectionEndNotFound
    }

    /// <summary>The event log of 060 under the name the editor calls it by.</summary>
    internal sealed class EventLogger
    {
        private static readonly EventLogger s_Instance = new EventLogger();

        public static EventLogger GetInstance()
        {
            return s_Instance;
        }

        public void AddEntry(Exception _Exception, int _EventId, System.Diagnostics.EventLogEntryType _Type, int _Category)
        {
            Obnotec.EventLogger.ObnotecEventLogger.Instance.WriteEntry(_Exception, _EventId, _Type, _Category);
        }
    }

    /// <summary>The event log of 060 under the name the editor calls it by.</summary>
    internal sealed class EventLoggerSingleton
    {
        public static EventLoggerSingleton Instance { get; } = new EventLoggerSingleton();

        public void WriteExceptionError(Exception _Exception)
        {
            Obnotec.EventLogger.ObnotecEventLogger.Instance.WriteEntry(_Exception, 0, System.Diagnostics.EventLogEntryType.Error, 0);
        }
    }

    /// <summary>Brushes of the editor, from the application's resources by their keys (null when absent).</summary>
    internal static class StaticResources
    {
        private static Brush Find(string _Key)
        {
            return Application.Current?.TryFindResource(_Key) as Brush;
        }

        public static Brush AvalonEditBackgroundStandard => Find(nameof(AvalonEditBackgroundStandard));
        public static Brush AvalonEditBackgroundDisabled => Find(nameof(AvalonEditBackgroundDisabled));
        public static Brush AvalonEditTextForegroundStandard => Find(nameof(AvalonEditTextForegroundStandard));
        public static Brush AvalonEditTextForegroundDisabled => Find(nameof(AvalonEditTextForegroundDisabled));
    }

    /// <summary>Sizes of the screen.</summary>
    internal static class GlobalConstants
    {
        /// <summary>A device-independent pixel is 1/96 inch; an inch is 25.4 mm.</summary>
        public const double OneMillimeterInDeviceIndependentPixels = 96.0 / 25.4;
    }

    /// <summary>Options of the user that the host sets.</summary>
    public static class Preferences
    {
        /// <summary>The user may create, edit and delete complex operations.</summary>
        public static bool AdminMode { get; set; }
    }

    /// <summary>What an ISO program editor is used for.</summary>
    public enum EditorType
    {
        Editing,
        Printing,
        ProgrammingMachineEditor = 2
    }

    /// <summary>Margin widgets the mouse can be over.</summary>
    public enum WidgetTypeEnum
    {
        RestartLine
    }

    /// <summary>Which margin widget the mouse is over.</summary>
    internal static class MarginControl
    {
        public static UIElement MouseOverElement { get; private set; }

        public static WidgetTypeEnum? MouseOverWidget { get; private set; }

        public static void SetMouseOverWidget(UIElement _Element, WidgetTypeEnum? _Widget)
        {
            MouseOverElement = _Widget == null ? null : _Element;
            MouseOverWidget = _Widget;
        }
    }

    /// <summary>Disposes what can be disposed.</summary>
    internal static class Utility
    {
        public static void SafeDispose(System.Collections.IEnumerable _Items)
        {
            if (_Items == null)
                return;
            foreach (IDisposable lItem in _Items.OfType<IDisposable>().ToList())
            {
                try
                {
                    lItem.Dispose();
                }
                catch (ObjectDisposedException)
                {
                }
            }
        }
    }

    /// <summary>Parts of the visual tree.</summary>
    internal static class VisualTreeHelperEx
    {
        /// <summary>The element itself, or its nearest visual or logical ancestor of the type (null: none).</summary>
        public static T FindAncestorOrSelf<T>(DependencyObject _Element) where T : DependencyObject
        {
            DependencyObject lCurrent = _Element;
            while (lCurrent != null)
            {
                if (lCurrent is T lFound)
                    return lFound;
                DependencyObject lParent = lCurrent is Visual || lCurrent is System.Windows.Media.Media3D.Visual3D ? VisualTreeHelper.GetParent(lCurrent) : null;
                lCurrent = lParent ?? LogicalTreeHelper.GetParent(lCurrent);
            }
            return null;
        }
    }

    /// <summary>Channel indicators as the user types them.</summary>
    internal static class FieldAddressName
    {
        /// <summary>The channel indicator of the text the user sees: the channels are shown as they are named.</summary>
        public static string GetChannelIndicatorByVisibleChannelIndicator(string _Visible)
        {
            return _Visible;
        }
    }

    /// <summary>The editor that raised an event, among the editors of the control (closure of the load handler).</summary>
    internal sealed class EditorLoadContext
    {
        public TextEditor editor;

        public bool IsEditor(ProgramEditor _ProgramEditor)
        {
            return _ProgramEditor.TextEditor == editor;
        }
    }

    /// <summary>The editor that raised an event, among the editors of the control (closure of the unload handler).</summary>
    internal sealed class EditorMatcher
    {
        public TextEditor editor;

        public bool IsMatchingEditor(ProgramEditor _ProgramEditor)
        {
            return _ProgramEditor.TextEditor == editor;
        }
    }

    /// <summary>Handlers shared by every editor.</summary>
    internal static class DelegateCache
    {
        public static class DragHandlers
        {
            /// <summary>Text can be dropped on the editor; anything else cannot.</summary>
            public static void HandleDragEnter(object _Sender, DragEventArgs _E)
            {
                _E.Effects = _E.Data.GetDataPresent(DataFormats.Text) ? DragDropEffects.Copy : DragDropEffects.None;
                _E.Handled = true;
            }

            public static void HandleDragOver(object _Sender, DragEventArgs _E)
            {
                HandleDragEnter(_Sender, _E);
            }

            /// <summary>Shows the caret again once the selection changed (it is hidden while dragging).</summary>
            public static void UpdateCaretStatus(object _Sender, EventArgs _E)
            {
                (_Sender as ICSharpCode.AvalonEdit.Editing.TextArea)?.Caret.Show();
            }
        }
    }

    /// <summary>Converter of the Gantt lines' visibility; it follows the editor given.</summary>
    internal static class GanttChartLineVisibilityConverter
    {
        public static TextEditor Editor { get; private set; }

        public static void Initialize(TextEditor _Editor)
        {
            Editor = _Editor;
        }
    }

    /// <summary>Converter of the Gantt lines' margin visibility; it follows the editor given.</summary>
    internal static class GanttChartLineMarginVisibilityConverter
    {
        public static TextEditor Editor { get; private set; }

        public static void Initialize(TextEditor _Editor)
        {
            Editor = _Editor;
        }
    }

    /// <summary>The part file open in the program (set by the host).</summary>
    internal sealed class ProgramManager
    {
        public static ProgramManager Instance { get; } = new ProgramManager();

        public PartFile MyCurrentPartFile { get; set; }
    }

    /// <summary>The view model of the window the editor is shown in, as the editor reads it.</summary>
    public interface IEditorViewModel
    {
        bool IsSequenceRootSelected { get; }
        string WhyNotWorking { get; }
        bool IsWorkingFeedPlaying { get; }
    }

    /// <summary>The window holding the editors, as the editor reads it.</summary>
    public interface IEditorHost
    {
        /// <summary>Editors being synchronized by the host (not redrawn meanwhile).</summary>
        object m_SyncingProgramEditors { get; }
    }
}

namespace ISOTextEditor.Properties
{
    /// <summary>Settings of the editor kept for the user.</summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>The channels are edited as one text.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool SynchronizedEditing
        {
            get => (bool)this[nameof(SynchronizedEditing)];
            set => this[nameof(SynchronizedEditing)] = value;
        }
    }
}

namespace ISOTextEditor.Helpers
{
    /// <summary>Helpers of the channel editors.</summary>
    internal static class GlobalHelpers
    {
        /// <summary>The line (1-based) lies in the editor's document.</summary>
        public static bool IsTextColumnValid(ProgramEditor _Editor, int _LineNumber)
        {
            return _Editor?.Document != null && _LineNumber >= 1 && _LineNumber <= _Editor.Document.LineCount;
        }

        /// <summary>Puts the caret at the start of the line (1-based) and brings it into view.</summary>
        public static void MoveCursorToLine(ProgramEditor _Editor, int _LineNumber)
        {
            _Editor.GoToLine(_LineNumber);
        }
    }

    internal static class StringHelpers
    {
        public const char LINEFEED_CHAR = '\n';
    }
}

namespace ISOTextEditor.Localization
{
    /// <summary>Texts of the editor by key, from the localization of 048.</summary>
    public sealed class TranslationManager
    {
        public static TranslationManager Instance { get; } = new TranslationManager();

        public string GetTranslation(string _Key)
        {
            return LocalizationManager.GetLocalizedString(_Key, true);
        }
    }

    /// <summary>The product's resource strings of the editor; they are not in the source.</summary>
    internal static class Resources
    {
        private static string Missing(string _Name)
        {
            throw new NotSupportedException("Resources." + _Name + ": the product's resource strings are not in the source.");
        }

        public static string EditModeRenumberEditors => Missing(nameof(EditModeRenumberEditors));
        public static string EditModeMaxOneChannel => Missing(nameof(EditModeMaxOneChannel));
        public static string Label_T038 => Missing(nameof(Label_T038));
        public static string VariableValue => Missing(nameof(VariableValue));
    }
}

namespace ISOTextEditor.Renderers
{
    /// <summary>Brushes and places of the renderers' drawings.</summary>
    internal static class Helpers
    {
        public static SolidColorBrush GetBrushFromColor(Color _Color)
        {
            var lBrush = new SolidColorBrush(_Color);
            lBrush.Freeze();
            return lBrush;
        }

        /// <summary>Square of the icon at the right end of a line of the view.</summary>
        public static Rect GetIconTargetRect(double _Top, double _Height, TextView _TextView, TextEditorSettings _Settings)
        {
            double lSize = Math.Min(_Settings.IconSize, _Height);
            return new Rect(_TextView.ActualWidth - lSize - 2, _Top + (_Height - lSize) / 2, lSize, lSize);
        }
    }

    internal static class CommonTools
    {
        public static SolidColorBrush GetBrush(Color _Color)
        {
            return Helpers.GetBrushFromColor(_Color);
        }

        /// <summary>Rounds to the nearest whole pixel.</summary>
        public static double Round(double _Value)
        {
            return Math.Round(_Value);
        }
    }
}

namespace Obnotec.EventLogger
{
    /// <summary>The event log of 060 under the name the editor calls it by.</summary>
    internal static class Instance
    {
        public static void CreateApplicationErrorLogEntry(Exception _Exception, int _EventId, System.Diagnostics.EventLogEntryType _Type, int _Category)
        {
            ObnotecEventLogger.Instance.WriteEntry(_Exception, _EventId, _Type, _Category);
        }
    }
}

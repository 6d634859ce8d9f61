// The names ProgramDocumentBase.SetMachine/.ISOAssistants/.Synchronization/.NormalizeIsoCode call and that stand nowhere else:
// the feature-log label of the document, the diameter axis of the extended axis assistant, the edit
// dialog's document type, the help lookup started from the editor, the assistant window position per
// document type, the ISO export language, ISO-case normalisation of the editors and the ISO counter.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using ICSharpCode.AvalonEdit;
using ISOTextEditor;
using Obnotec.TISIS.Controls.SupportManagement;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Document.ViewModel;
using Obnotec.TISIS.ISOAnalyzer;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using Obnotec.TISIS.ISOAssistant;

namespace Obnotec.TISIS.Left
{
    /// <summary>Keys of the packed labels the feature log names its entries with.</summary>
    public enum Language_Left
    {
        _ProgramDocumentBase,
    }
}

namespace Obnotec.TISIS.Document
{
    /// <summary>The packed labels of the documents (hidden texts: no value is given here).</summary>
    internal static partial class Resources
    {
        public static string Label(Obnotec.TISIS.Left.Language_Left _Key)
        {
            throw new NotSupportedException("Packed label " + _Key + " is not available.");
        }
    }

    /// <summary>The input dialog of the extended tool change axis (its identifier is a packed constant).</summary>
    internal static class _85_EXT_TC_AXIS
    {
        public static int ID
        {
            get { throw new NotSupportedException("The input dialog identifier _85_EXT_TC_AXIS.ID is not available."); }
        }
    }

    public static class ISOAssistantBaseInputDialogExtensions
    {
        extension(ISOAssistantBase _Assistant)
        {
            /// <summary>The number of the assistant's input dialog (where an assistant holds it is not in the sources).</summary>
            public int InputDialogID
            {
                get { throw new NotSupportedException("ISOAssistantBase.InputDialogID: the input dialog number of an assistant is not in the source."); }
            }
        }
    }

    public static class MachineBaseDiameterAxisExtensions
    {
        extension(MachineBase _Machine)
        {
            /// <summary>The name of the machine's first diameter axis (null when it has none).</summary>
            public string DiameterAxisName
            {
                get
                {
                    var axis = _Machine.Axes != null ? _Machine.Axes.FirstOrDefault(a => a.IsDiameterAxis) : null;
                    return axis != null ? axis.Name : null;
                }
            }
        }
    }

    public static class ProgramViewModelProgramPartExtensions
    {
        extension(ProgramViewModel _ViewModel)
        {
            /// <summary>The main view model whose document type the program view model is shown in.</summary>
            public MainViewModel ProgramPart => MainViewModel.Instance;
        }
    }

    /// <summary>Reads from an editor the part of its state the help lookup needs (on the editor's thread).</summary>
    public static class HelpInformationHelper
    {
        /// <summary>The caret offset of the editor's active text editor, as invariant text.</summary>
        public static string GetPartInformation(ProgramEditor _Editor)
        {
            TextEditor editor = _Editor != null ? _Editor.ActiveTextEditor : null;
            return editor != null ? editor.CaretOffset.ToString(CultureInfo.InvariantCulture) : null;
        }
    }

    public abstract partial class ProgramDocumentBase
    {
        /// <summary>The main view model of the document type (the one its edit dialogs work with).</summary>
        protected MainViewModel VMDocType
        {
            get { return this.MainViewModel ?? MainViewModel.Instance; }
        }

        /// <summary>Resolves the function at the offset read from the editor and refreshes the help page.</summary>
        private void ResolveFunctionAndRefresh(ProgramEditor _Editor, string _Key)
        {
            int index;
            if (_Key == null || !int.TryParse(_Key, NumberStyles.Integer, CultureInfo.InvariantCulture, out index))
                return;

            new FunctionLookupContext { Document = this, Editor = _Editor, Index = index }.ResolveFunctionAndRefresh();
        }

        /// <summary>The language key of the document: the machine type of its file.</summary>
        public Obnotec.DNCLib.EnumMachineType LanguageKey
        {
            get { return this.FileMachine; }
        }
    }

    /// <summary>Places windows at the position saved for the document type that opens them.</summary>
    public static class WindowsPositionManager
    {
        /// <summary>
        /// Puts the window at the bounds saved for the document type, if any, and saves its bounds for that
        /// type again when it closes.
        /// </summary>
        public static void SetWindowPositionForDocumentType(IDictionary<string, Rect> _Positions, Type _DocumentType, Window _Window)
        {
            if (_Positions == null || _DocumentType == null || _Window == null)
                return;

            string key = _DocumentType.FullName;
            Rect bounds;
            if (_Positions.TryGetValue(key, out bounds) && !bounds.IsEmpty)
            {
                _Window.WindowStartupLocation = WindowStartupLocation.Manual;
                _Window.Left = bounds.Left;
                _Window.Top = bounds.Top;
                _Window.Width = bounds.Width;
                _Window.Height = bounds.Height;
            }

            _Window.Closing += (s, e) => _Positions[key] = new Rect(_Window.Left, _Window.Top, _Window.ActualWidth, _Window.ActualHeight);
        }
    }

    /// <summary>The saved window positions, by kind of window and document type.</summary>
    public class WindowsPositionSettings
    {
        private readonly Dictionary<string, Rect> m_AssistantWindows = new Dictionary<string, Rect>();

        /// <summary>The assistant windows' bounds, by document type (full name).</summary>
        public IDictionary<string, Rect> AssistantWindows
        {
            get { return m_AssistantWindows; }
        }
    }

    public static class DocumentToolSettingWindowsExtensions
    {
        private static readonly WindowsPositionSettings s_WindowsPosition = new WindowsPositionSettings();

        extension(DocumentToolSetting _Setting)
        {
            /// <summary>The settings themselves (callers reach the shared settings through it).</summary>
            public DocumentToolSetting Instance => _Setting;

            /// <summary>The saved window positions of the application.</summary>
            public WindowsPositionSettings WindowsPosition => s_WindowsPosition;
        }
    }

    public abstract partial class DocumentBase
    {
        /// <summary>The first ISO text editor of the document's programs (null when none is open).</summary>
        public ProgramEditor IsoTextEditor
        {
            get
            {
                var document = this as ProgramDocumentBase;
                var viewModels = document != null ? document.GetProgramViewModels() : null;
                return viewModels != null ? viewModels.Where(vm => vm != null && vm.ProgramEditors != null).SelectMany(vm => vm.ProgramEditors).FirstOrDefault() : null;
            }
        }
    }

    /// <summary>The ISO counter of the documents: how many ISO blocks (non-empty lines) their editors hold.</summary>
    public class ProgramIsoCounterManager
    {
        private readonly Dictionary<ProgramDocumentBase, int> m_IsoCounters = new Dictionary<ProgramDocumentBase, int>();

        /// <summary>The last computed ISO counter of the document (0 before any).</summary>
        public int GetIsoCounter(ProgramDocumentBase _Document)
        {
            int counter;
            return _Document != null && m_IsoCounters.TryGetValue(_Document, out counter) ? counter : 0;
        }

        /// <summary>Counts the ISO blocks of the document's editors and keeps the count for the document.</summary>
        public void ComputeIsoCounter(ProgramDocumentBase _Document, object _ActiveContent)
        {
            if (_Document == null)
                return;

            int counter = 0;
            var viewModels = _Document.GetProgramViewModels();
            if (viewModels != null)
            {
                foreach (var editor in viewModels.Where(vm => vm != null && vm.ProgramEditors != null).SelectMany(vm => vm.ProgramEditors))
                {
                    if (editor == null || editor.ActiveTextEditor == null) continue;
                    counter += editor.ActiveTextEditor.Document.Lines.Count(l => l.Length > 0 && !string.IsNullOrWhiteSpace(editor.ActiveTextEditor.Document.GetText(l)));
                }
            }

            m_IsoCounters[_Document] = counter;
        }
    }

    public partial class ProgramApplicationContext
    {
        private readonly ProgramIsoCounterManager m_ProgramManager = new ProgramIsoCounterManager();

        /// <summary>The ISO counters of the application's documents.</summary>
        public ProgramIsoCounterManager ProgramManager
        {
            get { return m_ProgramManager; }
        }
    }

    /// <summary>The application's last events the documents refer to.</summary>
    public static class ApplicationEvents
    {
        /// <summary>The content (document) that was last active.</summary>
        public static object LastActiveContent { get; set; }
    }

    /// <summary>The text of a program editor, normalised to upper or lower case.</summary>
    public class ProgramEditorContent
    {
        private readonly string m_Text;

        public ProgramEditorContent(string _Text)
        {
            m_Text = _Text ?? string.Empty;
        }

        /// <summary>The text in upper case (the caret keeps its offset: the length does not change).</summary>
        public string Normalize(CultureInfo _Culture, ref int _CaretOffset)
        {
            _CaretOffset = Math.Min(Math.Max(_CaretOffset, 0), m_Text.Length);
            return m_Text.ToUpper(_Culture);
        }

        /// <summary>The text in lower case (the caret keeps its offset: the length does not change).</summary>
        public string NormalizeAndSetLowercase(CultureInfo _Culture, ref int _CaretOffset)
        {
            _CaretOffset = Math.Min(Math.Max(_CaretOffset, 0), m_Text.Length);
            return m_Text.ToLower(_Culture);
        }

        public override string ToString()
        {
            return m_Text;
        }
    }

    public static class ProgramEditorContentExtensions
    {
        extension(ProgramEditor _Editor)
        {
            /// <summary>The text of the editor's active text editor.</summary>
            public ProgramEditorContent ProgramContent => new ProgramEditorContent(_Editor.ActiveTextEditor != null ? _Editor.ActiveTextEditor.Document.Text : string.Empty);
        }

        extension(TextEditor _TextEditor)
        {
            /// <summary>Replaces the whole text of the editor (as one undoable change when _AsOneChange).</summary>
            public void ForceUpdateProgram(string _Content, bool _AsOneChange)
            {
                var document = _TextEditor.Document;
                if (_AsOneChange) document.BeginUpdate();
                try
                {
                    document.Replace(0, document.TextLength, _Content ?? string.Empty);
                }
                finally
                {
                    if (_AsOneChange) document.EndUpdate();
                }
            }
        }
    }

    /// <summary>The variables of a program's light TISIS progressive file (their layout is not given).</summary>
    public class LightTISISVariables
    {
        /// <summary>Whether the program's ISO code is written in upper case.</summary>
        public bool UpperCase { get; set; }
    }

    public static class LightTISISGVariablesProgressiveFileHelper
    {
        public static LightTISISVariables GetLightTISISVariables(ISOAnalyzerOutput _Output)
        {
            throw new NotSupportedException("The light TISIS progressive file layout is not available.");
        }
    }
}

namespace Obnotec.TISIS.ToolBackend
{
    /// <summary>The configuration of the machine backend.</summary>
    public class BackendConfiguration
    {
        /// <summary>Whether the backend runs in master mode.</summary>
        public bool IsMasterMode { get; set; }
    }

    /// <summary>The machine backend as the documents see it.</summary>
    public class MachineBackendInfo
    {
        private readonly BackendConfiguration m_Configuration = new BackendConfiguration();

        public BackendConfiguration BackendConfiguration
        {
            get { return m_Configuration; }
        }
    }

    /// <summary>Gives the application's machine backend.</summary>
    public static class BackendFactory
    {
        private static readonly MachineBackendInfo s_MachineBackend = new MachineBackendInfo();

        public static MachineBackendInfo MachineBackend
        {
            get { return s_MachineBackend; }
        }
    }
}

namespace Obnotec.TISIS.Localization
{
    /// <summary>The ISO languages by language key (machine type).</summary>
    public sealed class LanguageDefinitions
    {
        /// <summary>The language of the key's machine type (the master mode does not change it).</summary>
        public ILanguage GetLanguageDefinition(Obnotec.DNCLib.EnumMachineType _Key, bool _IsMasterMode)
        {
            return Obnotec.TISIS.Document.EditorLanguageManager.GetLanguageForFileMachine(_Key);
        }
    }

    internal static partial class LanguageManager
    {
        private static readonly LanguageDefinitions s_Instance = new LanguageDefinitions();

        public static LanguageDefinitions Instance
        {
            get { return s_Instance; }
        }
    }
}

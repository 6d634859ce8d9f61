// What the TTFTX import calls on the PTO document and its tool manager: the
// articles of the document, the tool set on a channel, the part analysis started after an import,
// a new tool model in a catalog, an article added to the part, and the projection of a shape
// value on a tool axis (the preset geometry of the value).
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.ProgramingError;

namespace Obnotec.TISIS.Document
{
    public partial class PTODocument
    {
        private readonly Dictionary<int, Tool> m_ChannelTools = new Dictionary<int, Tool>();

        /// <summary>The articles of the document's tool catalogs.</summary>
        public IEnumerable<ToolArticle> Articles
        {
            get { return File == null ? Enumerable.Empty<ToolArticle>() : File.ToolCatalogs.SelectMany(c => c.ToolArticles); }
        }

        /// <summary>The tool used on the channel; the tool is marked used.</summary>
        public void SetTool(int _Channel, Tool _Tool)
        {
            _Tool.IsUsed = true;
            m_ChannelTools[_Channel] = _Tool;
        }

        /// <summary>The tool last set on the channel, or null.</summary>
        public Tool GetTool(int _Channel)
        {
            Tool tool;
            return m_ChannelTools.TryGetValue(_Channel, out tool) ? tool : null;
        }

        /// <summary>Analyzes the part (its program succession) on a worker task.</summary>
        public Task<List<ProgramingErrorBase>> AnalysePartAsync(CancellationToken _Token)
        {
            return Task.Factory.StartNew(() => AnalyzeSuccession(null), _Token);
        }
    }
}

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    public partial class DocumentToolManager
    {
        /// <summary>A new tool model in the catalog (<see cref="AddTool"/>).</summary>
        public Tool AddNewToolModel(ToolCatalog _ToolCatalog)
        {
            return AddTool(_ToolCatalog);
        }

        /// <summary>Adds the article to the part, after _Before (at the end when null).</summary>
        public void AddArticle(ToolArticle _Article, ToolArticle _Before)
        {
            Document.File.AddToolArticle(_Article, _Before);
        }

        /// <summary>The value projected on the tool's axis (<see cref="StandardGeometryToPresetGeometry"/>).</summary>
        public double GetProjection(Tool _Tool, double _Value, string _Axis, int _Precision)
        {
            return StandardGeometryToPresetGeometry(_Tool, _Value, _Axis, _Precision);
        }
    }
}

namespace Obnotec.TISIS.Document
{
    internal static class PTODocumentTTFTXEditorExtensions
    {
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<ISOTextEditor.ProgramEditor, System.Runtime.CompilerServices.StrongBox<bool>> s_Importing =
            new System.Runtime.CompilerServices.ConditionalWeakTable<ISOTextEditor.ProgramEditor, System.Runtime.CompilerServices.StrongBox<bool>>();

        extension(ISOTextEditor.ProgramEditor _Editor)
        {
            /// <summary>True while an import replaces the editor's text.</summary>
            public bool IsImporting
            {
                get { return s_Importing.GetOrCreateValue(_Editor).Value; }
                set { s_Importing.GetOrCreateValue(_Editor).Value = value; }
            }

            /// <summary>The change of the editor's text as an undoable command (undo restores the old text).</summary>
            public Obnotec.TISIS.CommandManager.CommandBase CreateTextChangeCommand(string _OldText, string _NewText)
            {
                return new Obnotec.TISIS.CommandManager.PropertyCommand(_Editor.Document, "Text", _OldText, _NewText);
            }
        }

        extension(Obnotec.DNCLib.Part.Data.Tool _Tool)
        {
            /// <summary>The code the import matches tools by: the tool number (as the machine database names it).</summary>
            public int Code
            {
                get { return _Tool.ToolNumber; }
            }
        }

        extension(Obnotec.DNCLib.Part.Data.ToolArticle _Article)
        {
            /// <summary>The catalog (path number) the article belongs to, as the machine database names it.</summary>
            public int CatalogId
            {
                get { return _Article.PathNumber; }
            }
        }

        extension(Obnotec.DNCLib.TTFTX.Data.TTFTXFile)
        {
            /// <summary>Reads a TTFTX file (<see cref="Obnotec.DNCLib.TTFTX.TTFTXParser.Parse"/>).</summary>
            public static Obnotec.DNCLib.TTFTX.Data.TTFTXFile FromFile(string _FileName)
            {
                return Obnotec.DNCLib.TTFTX.TTFTXParser.Parse(_FileName);
            }
        }
    }
}

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    /// <summary>The event log of the document managers (the application's event logger).</summary>
    internal static class Documents
    {
        internal static class ManagersResources
        {
            internal static readonly ManagersEventLogger EventLogger = new ManagersEventLogger();
        }
    }

    internal sealed class ManagersEventLogger
    {
        /// <summary>Writes the error to the application's event log under the event and category.</summary>
        public void LogError(System.Exception _Exception, int _EventID, System.Diagnostics.EventLogEntryType _Type, short _Category)
        {
            Obnotec.TISIS.Document.EventLogger.LogEntry(Obnotec.TISIS.Document.EventLogger.GetAssemblyApplicationName(), _Exception, _EventID, _Type, _Category);
        }
    }

    /// <summary>Event ids and categories of the application's event log entries (0, as the program's other log calls default them).</summary>
    internal static class LOG
    {
        internal static class Events
        {
            public const int Event_Application_Ptomanager_Documents_ManagersResources_ImportError = 0;
        }

        internal static class Categories
        {
            public const short Category_Application = 0;
        }
    }
}

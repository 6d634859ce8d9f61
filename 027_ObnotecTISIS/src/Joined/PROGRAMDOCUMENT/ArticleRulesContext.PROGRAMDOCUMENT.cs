// The rules context the document tool manager builds its article rules from
// (DocumentToolManager.ArticleOrderByPosition.cs CreateArticleRules / ArticleOrderByPosition): the document's context (its
// machine's tool systems and article rules), the tool document a part belongs to, and the rule state
// the rules are given (context, part, tool document, directory, catalog, article).
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database.ArticleRules;
using Obnotec.TISIS.Database.Model;
using ToolSystem = Obnotec.TISIS.Database.ToolSystem;

namespace Obnotec.TISIS.Document
{
    /// <summary>The tool side of a program document: the document whose parts' tools are ordered.</summary>
    public class ToolDocument
    {
        public ToolDocument(ProgramDocumentBase _Document)
        {
            Document = _Document;
        }

        public ProgramDocumentBase Document { get; private set; }
    }

    /// <summary>The context the article rules of a document work in: its machine's tool systems and rules.</summary>
    public class DocumentRulesContext
    {
        private readonly ProgramDocumentBase m_Document;

        public DocumentRulesContext(ProgramDocumentBase _Document)
        {
            m_Document = _Document;
        }

        /// <summary>The tool systems of the displays shown for the document (<see cref="ProgramDocumentBase.ToolSystems"/>).</summary>
        public IEnumerable<ToolSystem> ToolSystems
        {
            get
            {
                return m_Document.ToolSystems != null ? m_Document.ToolSystems.Where(d => d != null && d.Toolsystem != null).Select(d => d.Toolsystem) : Enumerable.Empty<ToolSystem>();
            }
        }

        /// <summary>The machine of the document (null when it has none of the database's machines).</summary>
        public Obnotec.TISIS.Database.MachineBase Machine
        {
            get { return m_Document.Machine; }
        }

        /// <summary>The tool systems shown for the document.</summary>
        public ObservableCollection<ToolSystemDisplay> ToolSystemDisplays
        {
            get { return m_Document.ToolSystems; }
        }

        /// <summary>The article rules of the document's machine (the base rules when it has none).</summary>
        public ArticleRulesBase GetArticleRules()
        {
            return (Machine != null ? Machine.ArticleRules : null) ?? new ArticleRulesBase();
        }
    }

    /// <summary>What a rule state is given besides its document, program and article.</summary>
    public class ArticleRulesState
    {
        public DocumentRulesContext Context { get; set; }
        public PartFile PartFile { get; set; }
        public ToolDocument ToolDocument { get; set; }
        public string Directory { get; set; }
        public ToolCatalog ToolCatalog { get; set; }
    }

    public static class ArticleRulesContextExtensions
    {
        private static readonly ConditionalWeakTable<ArticleRulesBase, ArticleRulesState> s_States = new ConditionalWeakTable<ArticleRulesBase, ArticleRulesState>();
        private static readonly ConditionalWeakTable<PartFile, ToolDocument> s_ToolDocuments = new ConditionalWeakTable<PartFile, ToolDocument>();

        private static ArticleRulesState State(ArticleRulesBase _Rules) => s_States.GetValue(_Rules, _ => new ArticleRulesState());

        extension(ArticleRulesBase _Rules)
        {
            /// <summary>What the rule state was given.</summary>
            public ArticleRulesState RulesState => State(_Rules);

            /// <summary>Gives the rules the context's machine and tool systems.</summary>
            public void SetContext(DocumentRulesContext _Context)
            {
                State(_Rules).Context = _Context;
                if (_Context == null)
                    return;
                _Rules.Machine = _Context.Machine;
                if (_Context.ToolSystemDisplays != null)
                    _Rules.ToolSystems = _Context.ToolSystemDisplays;
            }

            /// <summary>The part the rules act on (<see cref="ArticleRulesBase.File"/>).</summary>
            public void SetPartFile(PartFile _PartFile) { State(_Rules).PartFile = _PartFile; _Rules.File = _PartFile; }
            public void SetErp1Document(ToolDocument _Document) { State(_Rules).ToolDocument = _Document; }
            public void SetDirectory(string _Directory) { State(_Rules).Directory = _Directory; }
            /// <summary>The catalog the rules act on (<see cref="ArticleRulesBase.UsedToolCatalog"/>).</summary>
            public void SetToolCatalog(ToolCatalog _Catalog) { State(_Rules).ToolCatalog = _Catalog; _Rules.UsedToolCatalog = _Catalog; }

            /// <summary>The article the rules act on (<see cref="ArticleRulesBase.UsedToolArticle"/>).</summary>
            public void SetToolArticle(ToolArticle _Article) { _Rules.UsedToolArticle = _Article; }

            /// <summary>Orders the catalog's articles by their position (stable: equal positions keep their order).</summary>
            public void ArticleOrderByToolCatalog(ToolCatalog _Catalog)
            {
                if (_Catalog == null || _Catalog.ToolArticles == null)
                    return;
                List<ToolArticle> ordered = _Catalog.ToolArticles.OrderBy(a => a.Position).ToList();
                for (int i = 0; i < ordered.Count; i++)
                {
                    int current = _Catalog.ToolArticles.IndexOf(ordered[i]);
                    if (current != i)
                        _Catalog.ToolArticles.Move(current, i);
                }
            }
        }

        extension(PartFile _Part)
        {
            /// <summary>The tool document the part belongs to (null when none was set).</summary>
            public ToolDocument GetErp1Document()
            {
                ToolDocument document;
                return s_ToolDocuments.TryGetValue(_Part, out document) ? document : null;
            }

            /// <summary>Sets the tool document the part belongs to.</summary>
            public void SetErp1Document(ToolDocument _Document)
            {
                s_ToolDocuments.Remove(_Part);
                if (_Document != null)
                    s_ToolDocuments.Add(_Part, _Document);
            }
        }

        extension(IEnumerable<ToolSystem> _ToolSystems)
        {
            /// <summary>The tool systems as displays.</summary>
            public ObservableCollection<ToolSystemDisplay> ConvertToToolSystemDisplay()
            {
                return new ObservableCollection<ToolSystemDisplay>(_ToolSystems.Select(t => new ToolSystemDisplay { Toolsystem = t }));
            }
        }
    }

    public abstract partial class ProgramDocumentBase
    {
        private ToolDocument m_Erp1Document;
        private DocumentRulesContext m_Context;

        /// <summary>The tool document of this program document.</summary>
        public ToolDocument Erp1Document
        {
            get { return m_Erp1Document ?? (m_Erp1Document = new ToolDocument(this)); }
        }

        /// <summary>The context of the document's article rules.</summary>
        public DocumentRulesContext Context
        {
            get { return m_Context ?? (m_Context = new DocumentRulesContext(this)); }
        }
    }
}

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    using Obnotec.DNCLib.Part.Data;

    public partial class DocumentToolManager
    {
        /// <summary>The context of the document's article rules.</summary>
        private DocumentRulesContext Context
        {
            get { return this.Document.Context; }
        }

        /// <summary>The document as the given type (its tool document for <see cref="ToolDocument"/>).</summary>
        public T GetDocumentTyped<T>() where T : class
        {
            return (this.Document as T) ?? (this.Document != null ? this.Document.Erp1Document as T : null);
        }

        /// <summary>Orders the articles of every catalog of the part by the document's article rules.</summary>
        public void ArticleOrderByToolCatalog(PartFile _File)
        {
            if (_File == null || _File.ToolCatalogs == null)
                return;
            foreach (ToolCatalog catalog in _File.GetOrderedToolCatalog())
            {
                Obnotec.TISIS.Database.ArticleRules.ArticleRulesBase state = CreateArticleRules(catalog, null);
                state.ArticleOrderByToolCatalog(catalog);
            }
        }
    }
}

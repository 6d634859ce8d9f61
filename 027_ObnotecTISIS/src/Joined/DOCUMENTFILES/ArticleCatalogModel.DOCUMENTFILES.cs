// The names the article catalog document reads its catalog through: the parser of a
// machine type and its loads (from a file, from a text), the catalog's case (machine tool) articles
// and its writer (Parser: Save / GetContent).
using System.Collections.Generic;
using Obnotec.DNCLib;
using Obnotec.DNCLib.ArticleCatalog.Data;
using Obnotec.DNCLib.ArticleCatalog.Parser;
using Obnotec.DNCLib.ArticleCatalog.Writer;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.TISIS.Document
{
    internal static class ArticleCatalogModelExtensions
    {
        extension(DNCParserBase)
        {
            /// <summary>The article catalog parser of the machine type (<see cref="DNCParserFactory.GetParserForMachineType"/>).</summary>
            public static DNCParserBase GetParser(EnumMachineType _MachineType)
            {
                return DNCParserFactory.GetParserForMachineType(_MachineType);
            }
        }

        extension(DNCParserBase _Parser)
        {
            public ToolArticleCatalog Load(string _FileName)
            {
                return _Parser.GetToolArticleCatalog(_FileName);
            }

            public ToolArticleCatalog LoadFromContent(string _Content)
            {
                return _Parser.GetArticlesWithContent(_Content);
            }
        }

        extension(ToolArticleCatalog _Catalog)
        {
            /// <summary>The case (machine tool) articles of the catalog.</summary>
            public ObservableTrackableCollection<GenericToolArticle> CaseArticles
            {
                get { return _Catalog.MachineToolArticles; }
            }

            public ObservableTrackableCollection<GenericToolArticle> GenericToolArticles
            {
                get { return _Catalog.MachineToolArticles; }
            }

            /// <summary>
            /// After a load the catalog's objects are linked to its command manager (a new one when it
            /// has none) and the loaded state is the unmodified one.
            /// </summary>
            public void InitArticleCatalogProperties()
            {
                Obnotec.TISIS.CommandManager.CommandManager manager = _Catalog.CommandManager ?? new Obnotec.TISIS.CommandManager.CommandManager();
                _Catalog.InitializeTrackable(manager);
                manager.ClearHistory();
                manager.AcceptChanges();
            }

            /// <summary>The writer of the catalog's machine type.</summary>
            public DNCWriterBase Parser
            {
                get { return DNCWriterFactory.GetWriterForFile(_Catalog); }
            }
        }

        extension(Obnotec.TISIS.Package.Model.ToolSupport _Support)
        {
            /// <summary>The case (article number) of the support: its id.</summary>
            public int Case
            {
                get { return _Support.Id; }
            }

            /// <summary>The short caption of the support: its name.</summary>
            public string Caption
            {
                get { return _Support.Name; }
            }

            /// <summary>The long caption of the support: its name.</summary>
            public string LongCaption
            {
                get { return _Support.Name; }
            }
        }

        extension(Obnotec.TISIS.Package.Model.ToolSupportPosition _Position)
        {
            /// <summary>The number of the support position (<see cref="Obnotec.TISIS.Package.Model.ToolSupportPosition.PositionNumber"/>).</summary>
            public int Position
            {
                get { return _Position.PositionNumber; }
            }
        }

        extension(DNCWriterBase _Writer)
        {
            /// <summary>Writes the catalog to the file (<see cref="DNCWriterBase.WriteToolSupport"/>).</summary>
            public void Save(ToolArticleCatalog _Catalog, string _CatalogName)
            {
                _Writer.WriteToolSupport(_Catalog, _CatalogName);
            }

            /// <summary>The text of the articles (<see cref="DNCWriterBase.WriteToolSupportFile"/>).</summary>
            public string GetContent(ToolArticleCatalog _Catalog, IEnumerable<GenericToolArticle> _Articles)
            {
                return _Writer.WriteToolSupportFile(_Catalog, _Articles);
            }
        }
    }
}

namespace Obnotec.TISIS.Localization
{
    internal static partial class ResourceExtension
    {
        /// <summary>Texts by numeric resource id (the article catalog document's messages): not in the sources, so the reader throws.</summary>
        public static string GetResource(int _ResourceID, params object[] _Args)
        {
            throw new System.NotSupportedException("Resource text " + _ResourceID + " is not available.");
        }
    }
}

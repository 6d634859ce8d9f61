using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.Views.Tools
{
    /// <summary>The filter of a catalogue's tool group (with a part): the articles the catalogue holds.</summary>
    internal sealed class CatalogArticleFilter
    {
        public ToolCatalog catalog;

        public bool IsArticleMatch(ToolArticle _Article)
        {
            return catalog != null && catalog.ToolArticles.Contains(_Article);
        }
    }

    /// <summary>The filter of a catalogue's tool group (without a part): the articles numbered for the catalogue.</summary>
    internal sealed class CatalogArticleFilter2
    {
        public ToolCatalog catalog;

        public bool IsArticleInCatalog(ToolArticle _Article)
        {
            return catalog != null && _Article != null && _Article.ToolCatalogID == catalog.Id;
        }
    }

    /// <summary>The program channels of a catalogue: the channel whose number is the catalogue's path.</summary>
    internal sealed class ProgramChannelFilter
    {
        public ToolCatalog catalog;

        public bool IsChannelInCatalog(ProgramChannel _Channel)
        {
            return catalog != null && _Channel != null && _Channel.Index == catalog.Path;
        }
    }

    public partial class ToolGroup
    {
        /// <summary>Lets go of the catalogues the group follows (<see cref="Dispose"/>), before the group leaves the view.</summary>
        public void Clear()
        {
            Dispose();
        }
    }
}

namespace Obnotec.TISIS.Document
{
    public abstract partial class DocumentBase
    {
        /// <summary>The argument is missing (null).</summary>
        public static bool IsNullableArgument(object _Argument)
        {
            return _Argument == null;
        }
    }
}

namespace Obnotec.TISIS
{
    internal static class MachineCatalogNames
    {
        /// <summary>The open program document running on the machine; null when none does.</summary>
        private static ProgramDocumentBase DocumentOf(MachineBase _Machine)
        {
            MainViewModel l_Main = MainViewModel.Instance;
            return l_Main != null && l_Main.Documents != null
                ? l_Main.Documents.OfType<ProgramDocumentBase>().FirstOrDefault(_D => _D.Machine == _Machine)
                : null;
        }

        extension(MachineBase _Machine)
        {
            /// <summary>The tool catalogues of the part the machine runs (none when no open document runs it).</summary>
            public ObservableTrackableCollection<ToolCatalog> Catalogs
            {
                get
                {
                    ProgramDocumentBase l_Document = DocumentOf(_Machine);
                    return l_Document != null && l_Document.PartFile != null ? l_Document.PartFile.ToolCatalogs : new ObservableTrackableCollection<ToolCatalog>();
                }
            }

            /// <summary>The history of the part the machine runs (<see cref="PartFile.CommandManager"/>).</summary>
            public CommandManager.CommandManager CommandManager
            {
                get
                {
                    ProgramDocumentBase l_Document = DocumentOf(_Machine);
                    return l_Document != null && l_Document.PartFile != null ? l_Document.PartFile.CommandManager : null;
                }
            }
        }
    }
}

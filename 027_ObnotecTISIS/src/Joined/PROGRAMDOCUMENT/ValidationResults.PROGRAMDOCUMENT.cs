// Where the program document's function lookup reads the current validation
// (analyzer) results: the selected program view model's analyzer results by channel.
using System.Collections.Generic;
using Obnotec.TISIS.Document.ViewModel;
using Obnotec.TISIS.ISOAnalyzer;
using ISOTextEditor;
using ISOTextEditor.Data;

namespace Obnotec.TISIS.Document.ViewModel
{
    public partial class ProgramViewModel
    {
        /// <summary>The analyzer results of each channel (<see cref="IsoAnalyzerResults"/>).</summary>
        public Dictionary<int, List<IsoAnalyzerResult>> CurrentValidationResults => IsoAnalyzerResults;
    }
}

namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase
    {
        /// <summary>The view model that holds the current validation results (<see cref="SelectedProgramViewModel"/>).</summary>
        public ProgramViewModel CurrentValidationResultsProvider => SelectedProgramViewModel;
    }
}

namespace Obnotec.TISIS.Document.ViewModel
{
    public partial class ProgramViewModel
    {
        /// <summary>Identifier (number) of the program shown (<see cref="Obnotec.DNCLib.Part.Data.Program.Id"/>).</summary>
        public int Id => Program != null ? Program.Id : 0;
    }
}

namespace Obnotec.TISIS.Document
{
    using System.Linq;
    using Obnotec.DNCLib.Part.Data;

    public abstract partial class ProgramDocumentBase
    {
        /// <summary>Every tool article of the part's tool catalogs.</summary>
        public IEnumerable<ToolArticle> ToolArticles
        {
            get
            {
                if (File == null || File.ToolCatalogs == null)
                    return Enumerable.Empty<ToolArticle>();
                return File.ToolCatalogs.SelectMany(c => c.ToolArticles).ToList();
            }
        }

        /// <summary>The tool articles of the part (<see cref="ToolArticles"/>), as a list.</summary>
        public List<ToolArticle> Tools
        {
            get { return ToolArticles.ToList(); }
        }
    }
}

namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase
    {
        /// <summary>The analyzer output of the selected program (<see cref="ProgramViewModel.IsoAnalyzerOutputs"/>).</summary>
        public Obnotec.TISIS.ISOAnalyzer.ISOAnalyzerOutput ISOAnalyzerOutput
        {
            get { return SelectedProgramViewModel != null ? SelectedProgramViewModel.IsoAnalyzerOutputs : null; }
        }
    }
}

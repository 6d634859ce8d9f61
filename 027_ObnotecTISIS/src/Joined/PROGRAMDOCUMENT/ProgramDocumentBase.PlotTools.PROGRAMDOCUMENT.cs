// The part and the catalog tools the program document's plot builds the machine model
// with (ProgramDocumentBase.RunIsoAnalysis.cs RunIsoAnalysis: GetListToolCatalog(GetProgram(this)), each item's
// GetToolArticle() appended to the tool articles; GetProgram(this).PartInfos.UnitType): the document's part file,
// the tools of its catalogs and the part's unit.
using System.Collections.Generic;
using System.Linq;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase
    {
        /// <summary>The part (program file) of the document (<see cref="PartFile"/>).</summary>
        protected static PartFile GetProgram(ProgramDocumentBase _Document)
        {
            return _Document.PartFile;
        }

        /// <summary>The tools of the part's tool catalogs, catalog by catalog and article by article.</summary>
        protected static List<Tool> GetListToolCatalog(PartFile _Part)
        {
            return _Part.ToolCatalogs.SelectMany(c => c.ToolArticles).SelectMany(a => a.Tools).ToList();
        }
    }

    public static class PartInfosUnitTypeExtensions
    {
        extension(PartInfos _Infos)
        {
            /// <summary>The unit of the part (<see cref="PartInfos.Unit"/>), which the analyzer configuration is set to.</summary>
            public Obnotec.DNCLib.EnumUnit UnitType => _Infos.Unit;
        }
    }
}

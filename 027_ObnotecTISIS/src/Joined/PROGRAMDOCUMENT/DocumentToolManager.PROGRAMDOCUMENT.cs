// The document tool manager's view of the part's tool catalogs.
using System.Collections.Generic;
using System.Linq;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    public partial class DocumentToolManager
    {
        /// <summary>The tool catalogs of the document's part.</summary>
        public IEnumerable<ToolCatalog> GetToolCatalog()
        {
            if (this.Document == null || this.Document.File == null || this.Document.File.ToolCatalogs == null)
                return Enumerable.Empty<ToolCatalog>();
            return this.Document.File.ToolCatalogs.ToList();
        }

        /// <summary>The part file of the document the tools belong to.</summary>
        private PartFile TISISPart
        {
            get { return this.Document == null ? null : this.Document.File; }
        }

        /// <summary>The tool system states shown in the document's tool grid (<see cref="ProgramDocumentBase.ToolSystems"/>).</summary>
        private IEnumerable<Obnotec.TISIS.Database.Model.ToolSystemDisplay> GridToolSystemStates
        {
            get
            {
                if (this.Document == null || this.Document.ToolSystems == null)
                    return Enumerable.Empty<Obnotec.TISIS.Database.Model.ToolSystemDisplay>();
                return this.Document.ToolSystems;
            }
        }

        /// <summary>The document that owns this tool manager.</summary>
        private ProgramDocumentBase Owner
        {
            get { return this.Document; }
        }
    }

    internal static class PartFileToolCatalogContainerExtensions
    {
        /// <summary>The container of the part's tool catalogs: the part file itself (<see cref="PartFile.ToolCatalog"/>).</summary>
        public static PartFile GetOrAddToolCatalogContainer(this PartFile _Part)
        {
            return _Part;
        }
    }
}

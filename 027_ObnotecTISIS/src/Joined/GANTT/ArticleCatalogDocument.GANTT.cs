namespace Obnotec.TISIS.Document
{
    using Obnotec.DNCLib.ArticleCatalog.Data;

    // The name under which the support catalog print reads the document's catalog.
    public partial class ArticleCatalogDocument
    {
        /// <summary>The document's catalog (<see cref="ArticleCatalog"/>).</summary>
        public ToolArticleCatalog Catalog => ArticleCatalog;
    }
}

namespace Obnotec.TISIS.Document
{
    public partial class ArticleCatalogDocument
    {
        /// <summary>Date and time of the report, printed in the page footer: the moment it is read (the print time).</summary>
        public System.DateTime? ReportDateTime => System.DateTime.Now;
    }
}

using Obnotec.DNCLib.ArticleCatalog.Data;

namespace Obnotec.DNCLib.ArticleCatalog.Writer
{
    /// <summary>
    /// The steps GetWriterForFile chains: the catalog's informations, then their machine type.
    /// </summary>
    public static partial class DNCWriterFactory
    {
        private static ArticleCatalogInfos GetCatalogTypeForFile(ToolArticleCatalog _Catalog)
        {
            return _Catalog.Informations;
        }

        private static EnumMachineType GetMachineTypeForFile(ArticleCatalogInfos _Informations)
        {
            return _Informations.MachineType;
        }
    }
}

using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Database
{
    /// <summary>
    /// The name under which the catalogue import (027 ImportCatalogCompareView) asks whether two
    /// articles can stand on the machine together: the same test as TestCompatItemToCompatItem
    /// (ArticleCompatibility). The older MachineBase.IsCompatibleArticles stays left out (#if).
    /// </summary>
    public abstract partial class MachineBase
    {
        public bool IsCompatibleArticles(ToolArticle _FirstToolArticle, ToolArticle _SecondToolArticle)
        {
            return ArticleCompatibility.AreCompatible(_FirstToolArticle, _SecondToolArticle);
        }
    }
}

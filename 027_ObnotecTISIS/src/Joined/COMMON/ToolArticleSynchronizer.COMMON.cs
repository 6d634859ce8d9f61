// The two sides of an import synchronizer as the template selector reads them: the article coming from the
// external catalog (NewToolArticle) and the machine's tool it meets (ActualToolArticle), on the built
// synchronizer (Obnotec.TISIS.Controls.ImportCatalog; the Data copy is left out of the build).
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Controls.ImportCatalog;

// Named by TRIMachineToTransferEnabledConverter's imports; its classes are not built.
namespace Obnotec.TISIS.Controls.ImportCatalog.Data
{
}

namespace Obnotec.TISIS.Converters
{
    internal static class ToolArticleSynchronizerSides
    {
        extension(ToolArticleSynchronizer _Synchronizer)
        {
            public ToolArticle ExternalToolArticle
            {
                get { return _Synchronizer.NewToolArticle; }
            }

            public ToolArticle ExternalTool
            {
                get { return _Synchronizer.ActualToolArticle; }
            }
        }
    }
}

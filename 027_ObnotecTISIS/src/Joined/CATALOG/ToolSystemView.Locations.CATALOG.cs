// Names the add-article tool system view (ToolSystemView.GetMainPosition) and the active tool template
// (BtAddGeometry_OnClick) call that stand nowhere: the locations a position covers (those of the article
// standing on it) and the registration of a geometry added to the tool of the article with a correction
// number D (its corrector numbered on the article's channel, as ToolsHelper.AddGeometry does).
using System.Collections.Generic;
using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Controls.Tools;
using Obnotec.TISIS.Database.Model;

namespace Obnotec.TISIS.Controls.AddArticle
{
    internal static class PositionDisplayLocations
    {
        extension(PositionDisplay _Position)
        {
            /// <summary>The names of the locations the position covers: the reference locations of its article (none without one).</summary>
            public IEnumerable<string> Locations
            {
                get
                {
                    return _Position.ToolArticle != null && _Position.ToolArticle.ReferenceLocations != null
                        ? _Position.ToolArticle.ReferenceLocations.ToList()
                        : new List<string>();
                }
            }
        }
    }
}

namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        /// <summary>
        /// Registers a geometry added to the tool of the shown part's article with the correction
        /// number: the geometry's corrector is numbered on the article's channel.
        /// </summary>
        public void AddGeometry(int _D, Geometry _Geometry)
        {
            Document.ProgramDocumentBase l_Document = Model;
            if (l_Document == null || l_Document.PartFile == null || _Geometry == null)
            {
                return;
            }
            ToolArticle l_Article = l_Document.PartFile.ToolCatalogs.SelectMany(_C => _C.ToolArticles).FirstOrDefault(_A => _A.D == _D);
            if (l_Article != null)
            {
                ToolsHelper.AttributeGeometryCorrectorNumber(l_Document, l_Article.Channel, _Geometry);
            }
        }
    }
}

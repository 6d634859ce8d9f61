using System.Drawing;
using Obnotec.TISIS.Database.Model;

namespace Obnotec.TISIS.Controls.AddArticle
{
    /// <summary>
    /// The names under which the tool system view (code and XAML) reads and sets the position
    /// (ArticlePosition) and the area its article occupies (OccupiedSpaceRectangle).
    /// </summary>
    public partial class ArticlePositionSpace
    {
        public PositionDisplay PositionDisplay
        {
            get { return ArticlePosition; }
            set { ArticlePosition = value; }
        }

        public Rectangle MainRectangle
        {
            get { return OccupiedSpaceRectangle; }
            set { OccupiedSpaceRectangle = value; }
        }
    }
}

// The position an article is placed on (DocumentToolManager.UpdateArticlePosition.cs: x.ArticlePosition ==
// position, x.ArticlePosition == null for an unplaced article, x.ArticlePosition.Number): the position display
// whose ToolArticle is the article, recorded when PositionDisplay.ToolArticle is set.
using System.Runtime.CompilerServices;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Database.Model
{
    public static class ToolArticlePositions
    {
        private static readonly ConditionalWeakTable<ToolArticle, PositionDisplay> s_Positions = new ConditionalWeakTable<ToolArticle, PositionDisplay>();

        /// <summary>Moves the record of <paramref name="_Position"/> from its old article to the new one.</summary>
        internal static void Move(ToolArticle _OldArticle, ToolArticle _NewArticle, PositionDisplay _Position)
        {
            PositionDisplay current;
            if (_OldArticle != null && s_Positions.TryGetValue(_OldArticle, out current) && current == _Position)
            {
                s_Positions.Remove(_OldArticle);
            }
            if (_NewArticle != null)
            {
                s_Positions.AddOrUpdate(_NewArticle, _Position);
            }
        }

        extension(ToolArticle _Article)
        {
            /// <summary>The position display the article is placed on (null when it stands on none).</summary>
            public PositionDisplay ArticlePosition
            {
                get
                {
                    PositionDisplay position;
                    return s_Positions.TryGetValue(_Article, out position) ? position : null;
                }
            }
        }
    }
}

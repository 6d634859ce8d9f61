// What the document tool manager's position ordering (DocumentToolManager.ArticleOrderByPosition.cs) throws
// and reads: the exception for a position given to two articles, and the licence's position limit (a
// packed licence constant: not available, it throws NotSupportedException).
using System;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    /// <summary>A turret position was given to a second article.</summary>
    public class DuplicatedPositionException : Exception
    {
        public DuplicatedPositionException(ToolArticle _FirstArticle, ToolArticle _SecondArticle)
            : base(string.Format("The position of article {0} is already given to article {1}.",
                _SecondArticle != null ? _SecondArticle.Number.ToString() : "?",
                _FirstArticle != null ? _FirstArticle.Number.ToString() : "?"))
        {
            FirstArticle = _FirstArticle;
            SecondArticle = _SecondArticle;
        }

        /// <summary>The article that holds the position.</summary>
        public ToolArticle FirstArticle { get; private set; }

        /// <summary>The article that was given the same position.</summary>
        public ToolArticle SecondArticle { get; private set; }
    }

    /// <summary>The licence's limits (packed licence constants, not available).</summary>
    public static class LICENSE
    {
        public static int MAX_POSITION
        {
            get { throw new NotSupportedException("The licence's position limit is not available."); }
        }
    }
}

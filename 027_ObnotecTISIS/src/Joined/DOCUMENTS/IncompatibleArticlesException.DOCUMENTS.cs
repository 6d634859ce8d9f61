using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Document
{
    public partial class IncompatibleArticlesException
    {
        /// <summary>The first bad article (<see cref="FirstArticle"/>).</summary>
        public ToolArticle Article1
        {
            get { return FirstArticle; }
        }

        /// <summary>The second bad article (<see cref="SecondArticle"/>).</summary>
        public ToolArticle Article2
        {
            get { return SecondArticle; }
        }
    }
}

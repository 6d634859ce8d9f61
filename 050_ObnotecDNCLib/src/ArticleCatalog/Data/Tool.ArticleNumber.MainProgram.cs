// The article catalog document (027 SearchToolsPosition) links a tool of a case
// position to the support package tool with the same article number: the tool's article.
using System;

namespace Obnotec.DNCLib.ArticleCatalog.Data
{
    public partial class Tool
    {
        /// <summary>The article number of the tool (<see cref="Article"/>).</summary>
        public String ArticleNumber
        {
            get { return Article; }
        }
    }
}

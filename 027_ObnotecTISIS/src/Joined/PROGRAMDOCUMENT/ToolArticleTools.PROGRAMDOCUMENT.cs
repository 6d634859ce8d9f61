// The tools of an article as DocumentToolManager.SearchToolInDb reads them
// (DocumentToolManager.UpdateArticlePosition.cs: _ArticelToSearch?.ToolList.FirstOrDefault(x => x.Number == _ToolNumber)): the
// article's tools (ToolArticle.Tools).
using System.Collections.Generic;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    public static class ToolArticleToolsD1Extensions
    {
        extension(ToolArticle _Article)
        {
            /// <summary>The article's tools (<see cref="ToolArticle.Tools"/>).</summary>
            public IEnumerable<Obnotec.DNCLib.Part.Data.Tool> ToolList => _Article.Tools;
        }
    }
}

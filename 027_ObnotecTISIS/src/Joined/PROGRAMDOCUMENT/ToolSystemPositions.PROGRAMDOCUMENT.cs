// The tool systems and positions the document tool manager places articles on
// (DocumentToolManager.UpdateArticlePosition.cs UpdateArticlePosition), joined to the declared displays: the document's tool
// system displays, their position displays, a position's number and article number.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Obnotec.TISIS.Database.Model;

namespace Obnotec.TISIS.Document
{
    public static class ToolSystemPositionsExtensions
    {
        extension(ToolSystemDisplay _ToolSystem)
        {
            /// <summary>The positions of the tool system (<see cref="ToolSystemDisplay.PositionDisplays"/>).</summary>
            public IEnumerable<PositionDisplay> PositionList => _ToolSystem.PositionDisplays ?? Enumerable.Empty<PositionDisplay>();
        }

        extension(PositionDisplay _Position)
        {
            /// <summary>The position's number (<see cref="PositionDisplay.Position"/>).</summary>
            public int Number => _Position.Position;

            /// <summary>The number of the article on the position (<see cref="PositionDisplay.ArticleNumber"/>).</summary>
            public string Article
            {
                get => _Position.ArticleNumber;
                set => _Position.ArticleNumber = value;
            }
        }
    }

    public abstract partial class ProgramDocumentBase
    {
        /// <summary>The tool systems shown for the document (<see cref="ToolSystems"/>).</summary>
        public IEnumerable<ToolSystemDisplay> ToolSystemList
        {
            get { return this.ToolSystems ?? new ObservableCollection<ToolSystemDisplay>(); }
        }
    }
}

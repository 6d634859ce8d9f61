// Values the tools views (ToolsMainView parts, the add-article drop converter) read on the part's
// and database's tool model that the model does not store: each is kept beside the object (in memory
// only, like the other view values in ToolPartNames.CATALOG.cs); names that stand for a stored member
// forward to it.
using System.Runtime.CompilerServices;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.Library.Data;
using Obnotec.TISIS.Package.Model;

namespace Obnotec.TISIS
{
    /// <summary>The kinds of backend enumerations the add-article window compares positions with.</summary>
    public static class EnumBackend
    {
        /// <summary>The kind of a magazine position.</summary>
        public enum EnumPositionType
        {
            None = 0,
            /// <summary>A tool position (the position a non-final article may be dropped on when locked).</summary>
            eTP = 1,
        }
    }

    internal static class ToolModelViewStateCatalog
    {
        private sealed class ArticleState
        {
            public int SupportType;
            public int CounterSupportType;
            public int Stock;
            public int PhysicalStock;
            public double MaximumDepth;
            public int PositionsFamily;
        }

        private sealed class PositionState
        {
            public bool IsLocked;
            public bool IsOutside;
            public double PositionBack;
            public EnumBackend.EnumPositionType PositionType;
        }

        private static readonly ConditionalWeakTable<ToolArticle, ArticleState> s_Articles = new ConditionalWeakTable<ToolArticle, ArticleState>();
        private static readonly ConditionalWeakTable<PositionDisplay, PositionState> s_Positions = new ConditionalWeakTable<PositionDisplay, PositionState>();

        extension(ToolArticle _Article)
        {
            /// <summary>The support kind the article is mounted on.</summary>
            public int SupportType
            {
                get => s_Articles.GetOrCreateValue(_Article).SupportType;
                set => s_Articles.GetOrCreateValue(_Article).SupportType = value;
            }

            /// <summary>The support kind the article is mounted on for the counter-operation.</summary>
            public int CounterSupportType
            {
                get => s_Articles.GetOrCreateValue(_Article).CounterSupportType;
                set => s_Articles.GetOrCreateValue(_Article).CounterSupportType = value;
            }

            /// <summary>The article's stock.</summary>
            public int Stock
            {
                get => s_Articles.GetOrCreateValue(_Article).Stock;
                set => s_Articles.GetOrCreateValue(_Article).Stock = value;
            }

            /// <summary>The article's stock on physical supports.</summary>
            public int PhysicalStock
            {
                get => s_Articles.GetOrCreateValue(_Article).PhysicalStock;
                set => s_Articles.GetOrCreateValue(_Article).PhysicalStock = value;
            }

            /// <summary>The deepest position (back position) the article reaches.</summary>
            public double MaximumDepth
            {
                get => s_Articles.GetOrCreateValue(_Article).MaximumDepth;
                set => s_Articles.GetOrCreateValue(_Article).MaximumDepth = value;
            }

            /// <summary>The family of exit positions the article belongs to (0: none).</summary>
            public int PositionsFamily
            {
                get => s_Articles.GetOrCreateValue(_Article).PositionsFamily;
                set => s_Articles.GetOrCreateValue(_Article).PositionsFamily = value;
            }
        }

        extension(PositionDisplay _Position)
        {
            /// <summary>The pocket is locked to its tool system's article.</summary>
            public bool IsLocked
            {
                get => s_Positions.GetOrCreateValue(_Position).IsLocked;
                set => s_Positions.GetOrCreateValue(_Position).IsLocked = value;
            }

            /// <summary>The pocket lies outside the magazine.</summary>
            public bool IsOutside
            {
                get => s_Positions.GetOrCreateValue(_Position).IsOutside;
                set => s_Positions.GetOrCreateValue(_Position).IsOutside = value;
            }

            /// <summary>The back position (depth) of the pocket.</summary>
            public double PositionBack
            {
                get => s_Positions.GetOrCreateValue(_Position).PositionBack;
                set => s_Positions.GetOrCreateValue(_Position).PositionBack = value;
            }

            /// <summary>The kind of the pocket.</summary>
            public EnumBackend.EnumPositionType PositionType
            {
                get => s_Positions.GetOrCreateValue(_Position).PositionType;
                set => s_Positions.GetOrCreateValue(_Position).PositionType = value;
            }
        }

        extension(ToolSystemDisplay _Display)
        {
            /// <summary>The tool system (article) the display stands for (<see cref="ToolSystemDisplay.Toolsystem"/>).</summary>
            public ToolSystem ArticleParameter => _Display.Toolsystem;
        }

        extension(SupportPackage _Package)
        {
            /// <summary>The support kind of the package (its header's support number).</summary>
            public int SupportType => _Package.InfoPackage != null ? _Package.InfoPackage.SupportNumber : 0;
        }

        extension(LibraryTool _Tool)
        {
            /// <summary>The article the library tool holds (<see cref="LibraryTool.Article"/>).</summary>
            public ToolArticle Tool => _Tool.Article;
        }
    }
}

// The position states the article rules compare with (PositionState.Empty, PositionStatus.Free,
// ArticleMountingE.Normal ...): names of the position display's EnumPositionState values.
global using PositionState = Obnotec.TISIS.Database.ArticleRules.RulePositionState;
global using PositionStatus = Obnotec.TISIS.Database.ArticleRules.RulePositionState;
global using ArticleMountingE = Obnotec.TISIS.Database.ArticleRules.RulePositionState;

using System.Collections.ObjectModel;
using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Database.ArticleRules;
using Obnotec.TISIS.Database.Model;

namespace Obnotec.TISIS.Database
{
    /// <summary>
    /// MachineBase members the article rules read: the tool catalogs the rules check a placement
    /// against, and the article-to-article compatibility test.
    /// </summary>
    public abstract partial class MachineBase
    {
        /// <summary>
        /// The tool catalogs in use on the machine (one per path), against whose articles the
        /// article rules check a new placement. Filled by the caller that opens the part file.
        /// </summary>
        public ObservableCollection<ToolCatalog> ToolCatalog { get; set; } = new ObservableCollection<ToolCatalog>();

        /// <summary>
        /// Whether two articles can stand on the machine together (ArticleCompatibility).
        /// </summary>
        public bool TestCompatItemToCompatItem(ToolArticle _FirstToolArticle, ToolArticle _SecondToolArticle)
        {
            return ArticleCompatibility.AreCompatible(_FirstToolArticle, _SecondToolArticle);
        }

        // Other names under which the machine rules call the same test.

        internal bool IsCompatible(ToolArticle _FirstToolArticle, ToolArticle _SecondToolArticle)
        {
            return ArticleCompatibility.AreCompatible(_FirstToolArticle, _SecondToolArticle);
        }

        internal bool AreCompatible(ToolArticle _FirstToolArticle, ToolArticle _SecondToolArticle)
        {
            return ArticleCompatibility.AreCompatible(_FirstToolArticle, _SecondToolArticle);
        }

        internal bool TestToolCompatibility(ToolArticle _FirstToolArticle, ToolArticle _SecondToolArticle)
        {
            return ArticleCompatibility.AreCompatible(_FirstToolArticle, _SecondToolArticle);
        }

        internal bool CoExistence(ToolArticle _FirstToolArticle, ToolArticle _SecondToolArticle)
        {
            return ArticleCompatibility.AreCompatible(_FirstToolArticle, _SecondToolArticle);
        }

        internal bool TestPositionListView(ToolArticle _FirstToolArticle, ToolArticle _SecondToolArticle)
        {
            return ArticleCompatibility.AreCompatible(_FirstToolArticle, _SecondToolArticle);
        }

        internal bool IsUsed(ToolArticle _FirstToolArticle, ToolArticle _SecondToolArticle)
        {
            return ArticleCompatibility.AreCompatible(_FirstToolArticle, _SecondToolArticle);
        }
    }

    /// <summary>
    /// The compatibility of two tool articles, as the machine adapter decides it
    /// (DbMachineAdapter.IsCompatibleArticles, which is left out of the build with the adapter).
    /// </summary>
    internal static class ArticleCompatibility
    {
        internal static bool AreCompatible(ToolArticle _FirstToolArticle, ToolArticle _SecondToolArticle)
        {
            if (_FirstToolArticle.TestCompatibility && _SecondToolArticle.TestCompatibility)
            {
                // Both articles test compatibility: compatible only when they share no reference
                // location.
                return !_FirstToolArticle.ReferenceLocations.Intersect(_SecondToolArticle.ReferenceLocations).Any();
            }
            // Otherwise the only conflict is sharing the same position number.
            return _FirstToolArticle.Position != _SecondToolArticle.Position;
        }
    }

    /// <summary>
    /// The tool system of a display as the article rules read it: its catalog (the path) under the
    /// name ToolSystem, and its display group.
    /// </summary>
    internal sealed class ToolSystemDefinition
    {
        private readonly Obnotec.TISIS.Database.ToolSystem m_ToolSystem;

        internal ToolSystemDefinition(Obnotec.TISIS.Database.ToolSystem _ToolSystem)
        {
            m_ToolSystem = _ToolSystem;
        }

        public int ToolSystem => m_ToolSystem.PathNumber;

        public int DisplayGroup => m_ToolSystem.DisplayGroup;
    }

    /// <summary>
    /// Names under which the article rules read the article, catalog and position model: each
    /// stands for the declared member that holds the same value.
    /// </summary>
    internal static partial class ArticleRulesNames
    {
        extension(PartFile _File)
        {
            /// <summary>
            /// Whether the two articles can stand together on the machine; the placement check the
            /// rules run against every article of the catalogs.
            /// </summary>
            public bool AreToolArticleDisplayOverlap(ToolArticle _FirstToolArticle, ToolArticle _SecondToolArticle)
            {
                return ArticleCompatibility.AreCompatible(_FirstToolArticle, _SecondToolArticle);
            }
        }

        extension(ToolCatalog _Catalog)
        {
            /// <summary>The catalog is that of its path (as ToolSystem.CatalogId and ToolArticle.CatalogId).</summary>
            public int Id => _Catalog.Path;

            public int System => _Catalog.Path;

            public int ToolSystem => _Catalog.Path;

            public int SystemId => _Catalog.Path;

            public int ToolArticleLocationType => _Catalog.Path;

            public int ToolID => _Catalog.Path;

            public int MachineId => _Catalog.Path;

            public int MachiningUnit => _Catalog.Path;

            public int MachineFunction => _Catalog.Path;

            public int Spindle => _Catalog.Path;

            public ObservableTrackableCollection<ToolArticle> GetToolArticles() => _Catalog.ToolArticles;

            public ObservableTrackableCollection<ToolArticle> ToolArticle => _Catalog.ToolArticles;
        }

        extension(ToolSystem _ToolSystem)
        {
            public int System => _ToolSystem.PathNumber;

            public int SystemId => _ToolSystem.PathNumber;

            public int LocationType => _ToolSystem.PathNumber;

            public int ToolID => _ToolSystem.PathNumber;

            public int MachineId => _ToolSystem.PathNumber;

            public int MachiningUnit => _ToolSystem.PathNumber;

            public int MachineFunction => _ToolSystem.PathNumber;

            public int Spindle => _ToolSystem.PathNumber;

            public int Group => _ToolSystem.DisplayGroup;

            /// <summary>A standard tool system is always shown.</summary>
            public bool IsStandard => _ToolSystem.AlwaysVisible;
        }

        extension(ToolArticle _Article)
        {
            /// <summary>The article number, by which the rules find the machine's articles of the chosen one.</summary>
            public int ToolSystem => _Article.Number;

            public int Groove => _Article.Number;

            public int System => _Article.PathNumber;

            public int ReferenceArticle => _Article.Number;

            public int PocketSystemIso => _Article.Number;

            public int TypeId => _Article.Number;

            /// <summary>The article's reference text, whose tail the rules compare.</summary>
            public string ArticleNumber => _Article.Reference;

            public int SystemId => _Article.PathNumber;

            public int LocationType => _Article.PathNumber;

            public int ToolID => _Article.PathNumber;

            public int MachineId => _Article.PathNumber;

            public int MachiningUnit => _Article.PathNumber;

            public int MachineFunction => _Article.PathNumber;

            public int Spindle => _Article.PathNumber;

            public int ArticleGroup => _Article.Number;

            public int IndexSpindle => _Article.Position;

            public bool Enabled
            {
                get => _Article.UsableToolArticle;
                set => _Article.UsableToolArticle = value;
            }

            public int ArticularPart => _Article.Number;

            /// <summary>The tools of the article, matched by their tool number (Value).</summary>
            public ObservableTrackableCollection<Tool> Parameters => _Article.Tools;

            public bool UseAsMaster
            {
                get => _Article.UsableToolArticle;
                set => _Article.UsableToolArticle = value;
            }

            public bool ForceUsed
            {
                get => _Article.UsableToolArticle;
                set => _Article.UsableToolArticle = value;
            }

            public int CodeToolArticleGeneric => _Article.Number;

            public int PositionTool => _Article.Position;

            public bool IsSelectable
            {
                get => _Article.UsableToolArticle;
                set => _Article.UsableToolArticle = value;
            }

            public int ArticleCode => _Article.Number;

            public int PlcAddress => _Article.Position;

            public string ColloquialDesignation => _Article.Designation;

            public bool Mounted
            {
                get => _Article.UsableToolArticle;
                set => _Article.UsableToolArticle = value;
            }

            public bool WorkingToolArticle
            {
                get => _Article.UsableToolArticle;
                set => _Article.UsableToolArticle = value;
            }

            /// <summary>The tools of the article, matched by their tool number (Code).</summary>
            public ObservableTrackableCollection<Tool> Components => _Article.Tools;

            public bool IsPartingGrooving
            {
                get => _Article.UsableToolArticle;
                set => _Article.UsableToolArticle = value;
            }

            public bool Selected
            {
                get => _Article.UsableToolArticle;
                set => _Article.UsableToolArticle = value;
            }

            public int PositionToolIsoRepresentation => _Article.Position;

            public bool IsEnable
            {
                get => _Article.UsableToolArticle;
                set => _Article.UsableToolArticle = value;
            }

            public int PrimaryPosition => _Article.Position;

            public bool Usable
            {
                get => _Article.UsableToolArticle;
                set => _Article.UsableToolArticle = value;
            }

            /// <summary>Whether the article may be used where it stands (set by UsableToolArticle).</summary>
            public bool EnableCross
            {
                get => _Article.UsableToolArticle;
                set => _Article.UsableToolArticle = value;
            }
        }

        extension(Tool _Tool)
        {
            public int Code => _Tool.ToolNumber;

            public int Value => _Tool.ToolNumber;
        }

        extension(ToolSystemDisplay _Display)
        {
            public ToolSystemDefinition Definition => new ToolSystemDefinition(_Display.Toolsystem);

            public ToolSystem ConfiguredSystem => _Display.Toolsystem;

            public ObservableCollection<PositionDisplay> PossiblePosition => _Display.PositionDisplays;

            public ObservableCollection<PositionDisplay> PositionDisplayCollection => _Display.PositionDisplays;
        }

        extension(PositionDisplay _Position)
        {
            /// <summary>The position number, matched with the articles' Position.</summary>
            public int Label => _Position.Position;

            /// <summary>The article number of the item held at the position.</summary>
            public string Item => _Position.ArticleNumber;

            public EnumPositionState State => _Position.PositionState;

            public int PrimaryPosition => _Position.Position;

            public int Id => _Position.Position;

            public string Pocket => _Position.ArticleNumber;

            public string ToolType => _Position.ArticleNumber;

            public string MainCode => _Position.ArticleNumber;

            public int Ordinal => _Position.Position;

            public int PlcAddress => _Position.Position;

            public string ArticleCode => _Position.ArticleNumber;

            public int ID => _Position.Position;

            public int IndexPosition => _Position.Position;

            public string ArticleGroup => _Position.ArticleNumber;

            public EnumPositionState Mounting => _Position.PositionState;

            public bool IsPositionOccupied() => _Position.UsablePosition;

            public bool Enabled
            {
                get => _Position.PossiblePosition;
                set => _Position.PossiblePosition = value;
            }

            public string Article => _Position.ArticleNumber;

            public bool AssignByDefault
            {
                get => _Position.PossiblePosition;
                set => _Position.PossiblePosition = value;
            }

            public bool UseAsMaster
            {
                get => _Position.UsablePosition;
                set => _Position.UsablePosition = value;
            }

            public bool Possible
            {
                get => _Position.PossiblePosition;
                set => _Position.PossiblePosition = value;
            }

            public EnumPositionState ArticleState => _Position.PositionState;

            public ToolArticle ArticleSelected => _Position.ToolArticle;

            public bool IsMounted
            {
                get => _Position.UsablePosition;
                set => _Position.UsablePosition = value;
            }

            public ToolArticle ArticleEntry => _Position.ToolArticle;

            public bool IsUsable
            {
                get => _Position.UsablePosition;
                set => _Position.UsablePosition = value;
            }

            public EnumPositionState Status => _Position.PositionState;

            public bool IsPartingGrooving
            {
                get => _Position.UsablePosition;
                set => _Position.UsablePosition = value;
            }

            public bool IsEnabled
            {
                get => _Position.UsablePosition;
                set => _Position.UsablePosition = value;
            }

            public bool IsPossiblePosition
            {
                get => _Position.PossiblePosition;
                set => _Position.PossiblePosition = value;
            }

            public bool IsPositioningEnabled => _Position.UsablePosition;

            public void EnablePositioning(bool _Enable)
            {
                _Position.UsablePosition = _Enable;
            }

            /// <summary>Whether the position holds something (is not free).</summary>
            public bool IsUsed => _Position.PositionState != EnumPositionState.FREE;

            public bool IsAvailable
            {
                get => _Position.UsablePosition;
                set => _Position.UsablePosition = value;
            }

            public bool IsEnable
            {
                get => _Position.UsablePosition;
                set => _Position.UsablePosition = value;
            }

            public string Suffix => _Position.ArticleNumber;

            /// <summary>The article held at the position.</summary>
            public ToolArticle TorniloSuffix => _Position.ToolArticle;

            public bool Usable
            {
                get => _Position.UsablePosition;
                set => _Position.UsablePosition = value;
            }

            public bool Entering
            {
                get => _Position.PossiblePosition;
                set => _Position.PossiblePosition = value;
            }

            /// <summary>Whether the position may be used (set by UsablePosition).</summary>
            public bool EnableCross
            {
                get => _Position.UsablePosition;
                set => _Position.UsablePosition = value;
            }

            public bool IsPossible
            {
                get => _Position.PossiblePosition;
                set => _Position.PossiblePosition = value;
            }
        }
    }
}

namespace Obnotec.TISIS.Database.ArticleRules
{
    /// <summary>
    /// The names under which the article rules read the position states: a free position
    /// (Empty, None, Free, Normal) and one covered by the holder of its neighbour (Covered,
    /// Rotational).
    /// </summary>
    internal static class RulePositionState
    {
        public const EnumPositionState Empty = EnumPositionState.FREE;

        public const EnumPositionState None = EnumPositionState.FREE;

        public const EnumPositionState Free = EnumPositionState.FREE;

        public const EnumPositionState Normal = EnumPositionState.FREE;

        public const EnumPositionState Covered = EnumPositionState.UNUSABLE;

        public const EnumPositionState Rotational = EnumPositionState.UNUSABLE;
    }
}

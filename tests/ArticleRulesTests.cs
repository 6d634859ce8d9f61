using System.Collections.ObjectModel;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.ArticleRules;
using Obnotec.TISIS.Database.Model;
using Xunit;

namespace TISIS.Tests
{
    public class ArticleRulesTests
    {
        /// <summary>
        /// CT20-5 rules: a CTAP-1 holder at 78 may be removed only together with its CTAP-2 partner
        /// at 80; any other item at 80 leaves the turning tool alone.
        /// </summary>
        [Theory]
        [InlineData("CTAP-2", true)]
        [InlineData("CTAP-3", false)]
        public void CT20_5_RemoveTurningTool_FollowsTheCtapPair(string _ItemAt80, bool _Expected)
        {
            ToolCatalog catalog = new ToolCatalog { Path = 1 };
            ToolSystemDisplay display = new ToolSystemDisplay { Toolsystem = new ToolSystem { PathNumber = 1 } };
            PositionDisplay at78 = new PositionDisplay { Position = 78, ArticleNumber = "CTAP-1", PositionState = EnumPositionState.USED };
            display.PositionDisplays.Add(at78);
            display.PositionDisplays.Add(new PositionDisplay { Position = 80, ArticleNumber = _ItemAt80, PositionState = EnumPositionState.USED });

            CT20_5ArticleRules rules = new CT20_5ArticleRules(null, null, catalog, null,
                new ObservableCollection<ToolArticle>(), new ObservableCollection<ToolSystemDisplay> { display });

            Assert.Equal(_Expected, rules.TestRemoveTurningTool(at78));
        }

        /// <summary>
        /// CT20-5 rules: a groove 5259 article at 80 with position 78 present but empty is judged
        /// without an exception and keeps its flags (only a CTAP-1 item at 78 clears them).
        /// </summary>
        [Fact]
        public void CT20_5_UsableRules_AcceptAnEmptyPosition78()
        {
            ToolCatalog catalog = new ToolCatalog { Path = 1 };
            ToolArticle article = new ToolArticle { Number = 5259, Position = 80, PathNumber = 1 };
            catalog.ToolArticles.Add(article);
            ToolSystemDisplay display = new ToolSystemDisplay { Toolsystem = new ToolSystem { PathNumber = 1 } };
            display.PositionDisplays.Add(new PositionDisplay { Position = 78 });
            PositionDisplay at80 = new PositionDisplay { Position = 80, ArticleNumber = "5259", PositionState = EnumPositionState.USED, UsablePosition = true };
            display.PositionDisplays.Add(at80);

            CT20_5ArticleRules rules = new CT20_5ArticleRules(null, null, catalog, null,
                new ObservableCollection<ToolArticle>(), new ObservableCollection<ToolSystemDisplay> { display });
            rules.UsablePosition(catalog);
            rules.UsableToolArticle(catalog);

            Assert.True(at80.UsablePosition);
            Assert.True(article.UsableToolArticle);
        }

        /// <summary>
        /// DT13-5 rules: when the first of two articles at a free position clashes with the catalog,
        /// the second one, which fits, still makes the position available.
        /// </summary>
        [Fact]
        public void DT13_5_ListViewItemEnable_TriesEveryArticleOfAPosition()
        {
            ToolCatalog catalog = new ToolCatalog { Path = 1 };
            ToolArticle placed = new ToolArticle { Position = 3, PathNumber = 1, TestCompatibility = true };
            placed.ReferenceLocations.Add("A");
            catalog.ToolArticles.Add(placed);
            ToolArticle clashing = new ToolArticle { Position = 10, PathNumber = 1, TestCompatibility = true };
            clashing.ReferenceLocations.Add("A");
            ToolArticle fitting = new ToolArticle { Position = 10, PathNumber = 1, TestCompatibility = true };
            fitting.ReferenceLocations.Add("B");
            ToolSystemDisplay display = new ToolSystemDisplay { Toolsystem = new ToolSystem { PathNumber = 1, DisplayGroup = 0 } };
            display.PositionDisplays.Add(new PositionDisplay { Position = 10 });

            DT13_5ArticleRules rules = new DT13_5ArticleRules(null, null, catalog, null,
                new ObservableCollection<ToolArticle> { clashing, fitting }, new ObservableCollection<ToolSystemDisplay> { display });

            Assert.True(rules.ListViewItemEnable(0));
        }

        /// <summary>
        /// DT26-5 rules: a group 52 article at 106 (not one of its own positions 105 and 108) keeps
        /// its position only while its partner 105 holds a listed group; an empty partner makes it
        /// unusable.
        /// </summary>
        [Theory]
        [InlineData(null, false)]
        [InlineData("52", true)]
        public void DT26_5_UsablePosition_JudgesThePartnerByItsGroup(string _GroupAt105, bool _Expected)
        {
            ToolCatalog catalog = new ToolCatalog { Path = 2 };
            catalog.ToolArticles.Add(new ToolArticle { Number = 52, Position = 106, PathNumber = 2 });
            ToolSystemDisplay display = new ToolSystemDisplay { Toolsystem = new ToolSystem { PathNumber = 2 } };
            display.PositionDisplays.Add(new PositionDisplay { Position = 105, ArticleNumber = _GroupAt105, PositionState = _GroupAt105 == null ? EnumPositionState.FREE : EnumPositionState.USED, UsablePosition = _GroupAt105 != null });
            PositionDisplay at106 = new PositionDisplay { Position = 106, ArticleNumber = "52", PositionState = EnumPositionState.USED, UsablePosition = true };
            display.PositionDisplays.Add(at106);

            DT26_5ArticleRules rules = new DT26_5ArticleRules(null, null, catalog, null,
                new ObservableCollection<ToolArticle>(), new ObservableCollection<ToolSystemDisplay> { display });
            rules.UsablePosition(catalog);

            Assert.Equal(_Expected, at106.UsablePosition);
        }
    }
}

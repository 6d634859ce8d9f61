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
    }
}

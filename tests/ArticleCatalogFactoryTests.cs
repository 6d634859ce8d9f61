using System;
using System.IO;
using System.Linq;
using Obnotec.DNCLib;
using CatalogFactory = Obnotec.DNCLib.ArticleCatalog.Parser.DNCParserFactory;
using CatalogParserBase = Obnotec.DNCLib.ArticleCatalog.Parser.DNCParserBase;
using CatalogWriterFactory = Obnotec.DNCLib.ArticleCatalog.Writer.DNCWriterFactory;
using Obnotec.DNCLib.ArticleCatalog.Data;
using Xunit;

namespace TISIS.Tests
{
    /// <summary>Article catalogs (050): the catalog's _SYSTEM line picks the parser; the writer writes article lines for the machine type names it knows.</summary>
    public class CatalogFactoryTests
    {
        private static string Catalog(string _System) =>
            "%\r\n(N001,_SYSTEM,(" + _System + "),,((`iso')))\r\n%\r\n";

        [Theory]
        [InlineData("SWISSNANO  ", "SwissNanoDNCParser")]
        [InlineData("SWISSDT26_5", "SwissDT26CE_5DNCParser")]
        public void GetParserForContent_PicksTheParserOfTheSystemLine(string _System, string _Parser)
        {
            var parser = CatalogFactory.GetParserForContent(Catalog(_System));

            Assert.Equal(_Parser, parser.GetType().Name);
        }

        [Theory]
        [InlineData("%\r\n(N001,_SYSTEM,(NOMACHINE01),,((`iso')))\r\n%\r\n")]
        [InlineData("%\r\nno system line\r\n%\r\n")]
        public void GetParserForContent_UnknownOrMissingSystemGivesNoParser(string _Content)
        {
            Assert.Null(CatalogFactory.GetParserForContent(_Content));
        }

        [Fact]
        public void GetMachineType_ReadsTheSystemLineOfACatalogFile()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".wpf");
            File.WriteAllText(path, Catalog("SWISSNANO10"));
            try
            {
                Assert.Equal(EnumMachineType.SWISSNANO10, CatalogParserBase.GetMachineType(path));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void GetParserForFile_PicksTheParserOfTheSystemLineAndReadsTheArticleLines()
        {
            string line = "(N00{0},ARTIKEL  000000{0}START-ARTIKEL_POSITION) BOHRER D{0} HALTER WERKZEUG 1234567890,P{0} GANZ-ARTIKEL\r\n";
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".wpf");
            File.WriteAllText(path, Catalog("SWISSDT26_5") + string.Format(line, 2) + string.Format(line, 3));
            try
            {
                var parser = CatalogFactory.GetParserForFile(path);
                ToolArticleCatalog catalog = parser.GetToolArticleCatalog(path);

                Assert.Equal("SwissDT26CE_5DNCParser", parser.GetType().Name);
                Assert.Equal(2, catalog.MachineToolArticles.Sum(_A => _A.PhysicalToolArticles.Sum(_P => _P.Positions.Sum(_Pos => _Pos.Tools.Count))));
                Assert.StartsWith(" BOHRER D2", catalog.MachineToolArticles[0].Comment);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Theory]
        [InlineData("TYPE_STAR_SR_K20_22", 2)]
        [InlineData("", 0)]
        public void CatalogWriter_WritesAnArticleLinePerToolForTheMachineTypesItNames(string _MachineType, int _Lines)
        {
            var catalog = new ToolArticleCatalog();
            catalog.Informations.MachineType = EnumMachineType.SWISSDT26_5;
            catalog.MachineSettings.MachineType = _MachineType;
            foreach (int id in new[] { 12, 13 })
            {
                var position = new Position { Index = 1 };
                position.Tools.Add(new Tool { Index = 1 });
                var physical = new PhysicalToolArticle();
                physical.Positions.Add(position);
                var article = new GenericToolArticle { Id = id, Name = "TOOL" + id };
                article.PhysicalTools.Add(physical);
                catalog.MachineToolArticles.Add(article);
            }
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".wpf");
            try
            {
                CatalogWriterFactory.GetWriterForFile(catalog).WriteToolSupport(catalog, path);
                string[] lines = File.ReadAllLines(path);

                Assert.Contains("VERSION = SWISSDT26_5", lines);
                Assert.Contains("MACHINETYPE = " + _MachineType, lines);
                Assert.Equal(_Lines, lines.Count(_L => _L.StartsWith("N AB_ARTICLE_TOOL[")));
                if (_Lines > 0)
                    Assert.Contains(lines, _L => _L.StartsWith("N AB_ARTICLE_TOOL[13, 1, 1]=(_id= \"13\"") && _L.Contains("_shortName=\"13\""));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}

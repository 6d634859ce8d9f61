using System;
using System.IO;
using Obnotec.DNCLib;
using CatalogFactory = Obnotec.DNCLib.ArticleCatalog.Parser.DNCParserFactory;
using CatalogParserBase = Obnotec.DNCLib.ArticleCatalog.Parser.DNCParserBase;
using Xunit;

namespace TISIS.Tests
{
    /// <summary>Article catalog parser factory (050): the catalog's _SYSTEM line picks the parser.</summary>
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

    }
}

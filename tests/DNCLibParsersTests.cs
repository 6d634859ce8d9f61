using System;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.ISO.Parser.SwissDT26SII_A;
using Obnotec.DNCLib.Part.ISO.Writer.SwissST26;
using Xunit;
using System.Linq;
using DncParserFactory = Obnotec.DNCLib.Part.Parser.DNCParserFactory;
using ToolHolder = Obnotec.DNCLib.ThpArticleModel.Data.ToolHolder;
using ToolHolderAttachmentPoint = Obnotec.DNCLib.ThpArticleModel.Data.ToolHolderAttachmentPoint;
using ToolHolderFixationPoint = Obnotec.DNCLib.ThpArticleModel.Data.ToolHolderFixationPoint;
using ToolHolderPackage = Obnotec.DNCLib.ThpArticleModel.Data.ToolHolderPackage;
using Obnotec.DNCLib.TIWX.Data;
using System.IO;
using System.Xml.Serialization;

namespace TISIS.Tests
{
    /// <summary>
    /// DNC library (050): the SwissST26 ISO writer and the expression-based machine ISO parsers,
    /// the tool-holder package's XML form and the linear-correction defaults.
    /// </summary>
    public class DNCLibParsersTests
    {
        /// <summary>
        /// Exposes the file body the ST26 writer builds (the full file adds the identification line
        /// from the language resources, which are not in the source).
        /// </summary>
        private class St26Writer : SwissST26DNCWriter
        {
            public string Body(PartFile _File, Program _Program) => GetFileContent(_File, _Program);
        }

        private static PartFile St26Part(out Program _Program)
        {
            PartFile part = new PartFile();
            _Program = new Program { Name = "O1000", Comment = "MAIN" };
            _Program.ProgramChannels.Add(new ProgramChannel { Path = (int)EnumPathName.B, ISOCode = "G0 X1\r\n\r\nM30" });

            Tool tool = new Tool { ToolNumber = 5, ToolType = (EnumToolType)3, IsActive = true };
            tool.Geometries.Add(new Geometry { GeometryNumber = 2 });
            Tool unused = new Tool { ToolNumber = 6, IsActive = false };
            unused.Geometries.Add(new Geometry { GeometryNumber = 1 });
            ToolArticle article = new ToolArticle();
            article.Tools.Add(tool);
            article.Tools.Add(unused);
            ToolCatalog catalog = new ToolCatalog { Path = (int)EnumPathName.B };
            catalog.ToolArticles.Add(article);
            part.ToolCatalogs.Add(catalog);
            return part;
        }

        [Fact]
        public void St26Program_IsWrittenWithItsToolTableAtTheEnd()
        {
            PartFile part = St26Part(out Program program);

            string text = new St26Writer().Body(part, program);

            string nl = Environment.NewLine;
            Assert.Equal(
                "(DNC Program : MAIN : O1000 : B)" + nl +
                "G0 X1" + nl + "M30" + nl +
                "N4435T5=2 D5=0 L15=0 L25=0 R5=0 A5=0 B5=0 S5=0 M5=3 U5=0 N5=0 O5=0 " + nl +
                " (END OF PROGRAM)",
                text);
        }

        [Theory]
        [InlineData("K;SWISSDT26_SII_A\nG0 X1", "Erreur dans le fichier. Aucune fin de programme trouv\u00e9e.")]
        [InlineData("%O1000;MAIN\nK;SWISSDT26_SII_A\nG0 X1\n%", "Le fichier ne semble pas correct")]
        public void ExpressionBasedIsoProgram_ParseErrors(string _Content, string _Message)
        {
            PartFile part = new PartFile();

            var error = Assert.Throws<ApplicationException>(() => new SwissDT26SII_A_DNCParser().ParseContent(part, _Content));
            Assert.Equal(_Message, error.Message);
            Assert.Empty(part.ToolCatalogs);
        }

        [Fact]
        public void St26Writer_SecondFile_CarriesOnlyItsOwnTools()
        {
            PartFile part = St26Part(out Program program);
            St26Writer writer = new St26Writer();

            string first = writer.Body(part, program);
            string second = writer.Body(part, program);

            Assert.Equal(first, second);
        }

        [Fact]
        public void St26Part_TwoDigitGeometryOffsets_GoToThatGeometry()
        {
            var parser = DncParserFactory.GetParserForMachineType(EnumMachineType.SWISSST26);

            DNCFile file = parser.ParseString(
                "%\n<O1000+A>(MAIN)\nG0 X1\nM30\nO9999\nG110 P60 101 D12 R1 J2 K3 E4\nG110 P10 101 D12 X1.5 Z2\nM0\n%\n");

            Geometry geometry = file.Programs[0].ToolArticles.SelectMany(a => a.Tools).Single().Geometries.Single();
            Assert.Equal(12, geometry.GeometryNumber);
            Assert.Equal(1.5, geometry.X);
        }

        [Fact]
        public void ToolHolderPackage_RoundTripsThroughXml()
        {
            var package = new ToolHolderPackage(EnumMachineType.SWISSGT13_6, _Author: "me");
            var holder = new ToolHolder(3, "holder");
            var fixationPoint = new ToolHolderFixationPoint(1);
            fixationPoint.AttachmentPoints.Add(new ToolHolderAttachmentPoint(2, 1.5));
            holder.FixationPoints.Add(fixationPoint);
            package.ToolHolders.Add(holder);
            var serializer = new XmlSerializer(typeof(ToolHolderPackage));
            var text = new StringWriter();

            serializer.Serialize(text, package);
            var read = (ToolHolderPackage)serializer.Deserialize(new StringReader(text.ToString()));

            Assert.Equal(EnumMachineType.SWISSGT13_6, read.MachineType);
            Assert.Equal("holder", read.ToolHolders.Single().Comment);
            Assert.Equal(1.5, read.ToolHolders.Single().FixationPoints.Single().AttachmentPoints.Single().ToolHolderGeomX);
        }

        [Fact]
        public void UntouchedLinearCorrection_IsDefault()
        {
            Assert.True(new LinearCorrection().IsDefault());
            Assert.True(new LinearCorrectionInfos().IsDefault());
        }
    }
}

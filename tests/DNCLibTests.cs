using System;
using System.IO;
using System.Linq;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.PTO.Parser;
using Obnotec.DNCLib.Part.PTO.Writer;
using Obnotec.DNCLib.ThpArticleModel.Writer;
using Obnotec.DNCLib.TIWX;
using Obnotec.DNCLib.TIWX.Data;
using Obnotec.DNCLib.TTFTX;
using Obnotec.DNCLib.TTFTX.Data;
using Xunit;
using DncParserFactory = Obnotec.DNCLib.Part.Parser.DNCParserFactory;
using DncParserException = Obnotec.DNCLib.Part.Parser.DNCParserException;
using DncWriterFactory = Obnotec.DNCLib.Part.Writer.DNCWriterFactory;
using IsoParserBase = Obnotec.DNCLib.Part.ISO.Parser.DNCParserBase;
using IsoGT13Parser = Obnotec.DNCLib.Part.ISO.Parser.SwissGT13.SwissGT13_6DNCParser;
using Obnotec.DNCLib.ZoneCatalogObject.Data;
using ZoneNanoParser = Obnotec.DNCLib.ZoneCatalogObject.Parser.SwissNano.SwissNanoDNCParser;
using ZoneParserBase = Obnotec.DNCLib.ZoneCatalogObject.Parser.DNCParserBase;
using ZoneParserException = Obnotec.DNCLib.ZoneCatalogObject.Parser.DNCParserException;
using ToolHolder = Obnotec.DNCLib.ThpArticleModel.Data.ToolHolder;
using ToolHolderAttachmentPoint = Obnotec.DNCLib.ThpArticleModel.Data.ToolHolderAttachmentPoint;
using ToolHolderFixationPoint = Obnotec.DNCLib.ThpArticleModel.Data.ToolHolderFixationPoint;
using ToolHolderPackage = Obnotec.DNCLib.ThpArticleModel.Data.ToolHolderPackage;
using System.Globalization;
using Obnotec.DNCLib.Part.Data.Succession.Conditions;
using SuccessionLink = Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLink;

namespace TISIS.Tests
{
    /// <summary>
    /// DNC library (050): the part, package and wear files it reads and writes, on files made in a
    /// temporary folder.
    /// </summary>
    public class DNCLibTests : IDisposable
    {
        private readonly string m_Dir = Path.Combine(Path.GetTempPath(), "tisis-050-" + Guid.NewGuid().ToString("N"));

        public DNCLibTests()
        {
            Directory.CreateDirectory(m_Dir);
        }

        public void Dispose()
        {
            Directory.Delete(m_Dir, true);
        }

        private string WriteFile(string _Name, string _Content)
        {
            string path = Path.Combine(m_Dir, _Name);
            File.WriteAllText(path, _Content);
            return path;
        }

        private const string DncPart =
            "%\n" +
            "<O1000+A>(MAIN PART);\n" +
            "(# MACHINETYPE : \"SWISSDT13_5\" #)\n" +
            "(# AUTHOR : \"Jo\" #)\n" +
            "(# DIAMETER : \"12\" #)\n" +
            "(# TOOL : T11 D1 A5 I1 G2 P1 B110 X1.5 Y0 Z-2.25 R0.2 Q3 WX0.01 S1 \"DRILL 3\" #)\n" +
            "(# TOOL : T11 D2 A5 I1 G2 P1 B110 X1.5 Y0 Z-3 R0.2 Q3 S0 \"DRILL 3B\" #)\n" +
            "G0 X10 Z0\n" +
            "M30\n" +
            "<O2000+B>(COUNTER);\n" +
            "(# TOOL : T31 D1 A0 G1 B1 X0 Y0 Z0 R0 Q0 \"ORPHAN\" #)\n" +
            "G1 Z5\n" +
            "%\n";

        [Fact]
        public void DncPart_IsParsedAndWrittenBack()
        {
            string path = WriteFile("part.dnc", DncPart);

            var parser = DncParserFactory.GetParserForFile(path);
            DNCFile file = parser.Parse(path);

            Assert.Equal(EnumMachineType.SWISSDT13_5, file.Informations.MachineType);
            Assert.Equal("Jo", file.Informations.Author);
            Assert.Equal(new[] { 1, 2 }, file.Programs.Select(p => p.Path));
            Program main = file.Programs[0];
            Assert.Equal("O1000", main.Name);
            Assert.Equal("G0 X10 Z0\nM30", main.ISOCode);
            // The article 0 tool of path B moves to the lowest path.
            Assert.Empty(file.Programs[1].ToolArticles);
            Assert.Equal(new[] { 5, 0 }, main.ToolArticles.Select(a => a.Number));
            Tool drill = main.ToolArticles[0].Tools.Single();
            Assert.Equal(EnumToolType.Drilling, drill.ToolType);
            Assert.Equal(new[] { -2.25, -3.0 }, drill.Geometries.Select(g => g.Z));
            Assert.Equal(0.01, drill.Geometries[0].Wear.X);
            Assert.Null(drill.Geometries[1].Wear);

            string text = DncWriterFactory.GetWriterForFile(file).WriteToString(file);
            DNCFile again = DncParserFactory.GetParserForContent(text).ParseString(text);

            Assert.Equal(file.Programs.Select(p => p.ISOCode), again.Programs.Select(p => p.ISOCode));
            Assert.Equal(new[] { -2.25, -3.0 }, again.Programs[0].ToolArticles[0].Tools[0].Geometries.Select(g => g.Z));
            Assert.Equal("Jo", again.Informations.Author);
        }

        [Fact]
        public void DncPart_WrittenForTheMachine_OneProgramPerPath()
        {
            DNCFile file = DncParserFactory.GetParserForContent(DncPart).ParseString(DncPart);

            var programs = DncWriterFactory.GetWriterForFile(file).WriteForNC(file);

            Assert.Equal(new[] { 1, 2 }, programs.Select(p => p.Path));
            Assert.StartsWith("%\nO1000 (MAIN PART+A)\n(# MACHINETYPE : \"SWISSDT13_5\" #)", programs[0].NcCode);
            Assert.EndsWith("M30\n%", programs[0].NcCode);
            Assert.DoesNotContain("MACHINETYPE", programs[1].NcCode);
        }

        [Theory]
        [InlineData("no delimiters", "Cannot get file content!")]
        [InlineData("%\nG0 X1\n%", "Cannot find any program in the file!")]
        [InlineData("%\n<O1+A>(X);\n(# TOOL : T1 D1 #)\n%", "Cannot parse tool structure")]
        public void DncPart_ParseErrors(string _Content, string _Message)
        {
            var parser = DncParserFactory.GetParserForMachineType(EnumMachineType.SWISSDT13_5);

            var error = Assert.Throws<DncParserException>(() => parser.ParseString(_Content));
            Assert.Equal(_Message, error.Message);
        }

        [Fact]
        public void DncPart_UnknownMachineType_HasNoParser()
        {
            Assert.Null(DncParserFactory.GetParserForContent("%\n<O1+A>(X);\n(# MACHINETYPE : \"NOPE\" #)\n%"));
        }

        [Fact]
        public void PtoPart_IsWrittenAndReadBack()
        {
            var part = new PartFile();
            part.Informations.Author = "Ann";
            part.Informations.MachineType = EnumMachineType.EVODECO16PTO_10;
            var program = new Program { Name = "P0042" };
            program.ProgramChannels.Add(new ProgramChannel { Path = 1, OriginalText = "G1 X300 (Eff. 12)\nM30" });
            program.ProgramChannels[0].StandDistance = 300;
            part.Programs.Add(program);
            var article = new ToolArticle { Number = 7, Description = "holder" };
            article.Tools.Add(new Tool { ToolNumber = 4, ToolType = EnumToolType.Milling });
            article.Tools[0].Geometries.Add(new Geometry { GeometryNumber = 1, X = 2.5 });
            part.ToolCatalogs.Add(new ToolCatalog());
            part.ToolCatalogs[0].ToolArticles.Add(article);
            string path = Path.Combine(m_Dir, "part.pto");

            new PTOWriterBase().WriteToFile(part, path);
            PartFile read = new PTOParser().Parse(path);

            Assert.Equal("Ann", read.Informations.Author);
            Assert.Equal(EnumMachineType.EVODECO16PTO_10, read.Informations.MachineType);
            Assert.Equal(42, read.Programs.Single().Number);
            // The "(Eff. ...)" note becomes a space and the stand distance gets its decimal point.
            Assert.Equal("G1 X300.0  \nM30", read.Programs[0].ProgramChannels[0].OriginalText);
            Tool tool = read.ToolCatalogs[0].ToolArticles[0].Tools.Single();
            Assert.Same(read.ToolCatalogs[0].ToolArticles[0], tool.ToolArticle);
            Assert.Equal(2.5, tool.Geometries.Single().X);
        }

        [Fact]
        public void TiwxFile_IsWrittenAndReadBack()
        {
            var file = new TIWXFile();
            var info = new ToolInfo { ToolNumber = 12, GeometryNumber = 2 };
            info.UserWear.X = 0.02;
            info.ToolLife.PartNumberBeforeAlarm = 500;
            file.ToolInfos.Add(info);

            TIWXFile read = TIWXParser.ParseString(TIWXWriter.WriteToString(file));

            Assert.Equal(5, read.Version);
            ToolInfo readInfo = read.ToolInfos.Single();
            Assert.Equal(0.02, readInfo.UserWear.X);
            Assert.Equal(500, readInfo.ToolLife.PartNumberBeforeAlarm);
            Assert.False(readInfo.UserWear.IsDefault());
            Assert.True(readInfo.ExternalCorrection.IsDefault());
        }

        [Fact]
        public void TiwxFile_UnusedTools_AreMatchedByToolAndGeometry()
        {
            var mine = new TIWXFile();
            mine.ToolInfos.Add(new ToolInfo { ToolNumber = 1, GeometryNumber = 1 });
            mine.ToolInfos.Add(new ToolInfo { ToolNumber = 1, GeometryNumber = 2 });
            var other = new TIWXFile();
            other.ToolInfos.Add(new ToolInfo { ToolNumber = 1, GeometryNumber = 1 });

            var unused = mine.GetUnusedTool(other);

            Assert.Equal(2, unused.Single().GeometryNumber);
            Assert.NotSame(mine.ToolInfos[1], unused[0]);
            Assert.Empty(mine.GetUnusedTool(new TIWXFile()));
        }

        [Fact]
        public void TtftxFile_IsWrittenAndReadBack()
        {
            Assert.Single(TTFTXParser.ParseString("<TTFTX><Programs><Program/></Programs></TTFTX>").Programs);

            var file = new TTFTXFile { Machine = new TTFTXMachine { FamilyId = (int)MachineFamilyId.Cnc8I, Name = "SWISSGT26_6" } };
            file.Programs.Add(new TTFTXProgram());
            file.Tools.Add(new TTFTXTool());
            string path = Path.Combine(m_Dir, "t.ttftx");

            TTFTXWriter.WriteToFile(file, path);
            TTFTXFile read = TTFTXParser.Parse(path);

            Assert.Single(read.Programs);
            Assert.Single(read.Tools);
            Assert.Empty(read.Variables);
            Assert.Equal((int)MachineFamilyId.Cnc8I, read.Machine.FamilyId);
            Assert.Equal("SWISSGT26_6", read.Machine.Name);
            Assert.Null(TTFTXParser.ParseString("<TTFTX/>").Machine);
        }

        [Fact]
        public void DncPart_UnlistedMachineType_IsWrittenAsIsoStandard()
        {
            DNCFile file = DncParserFactory.GetParserForContent(DncPart).ParseString(DncPart);
            file.Informations.MachineType = EnumMachineType.SWISSDT13_S;

            string text = DncWriterFactory.GetWriterForFile(file).WriteToString(file);

            Assert.Contains("(# MACHINETYPE : \"ISOSTANDARD\" #)", text);
            Assert.Null(DncParserFactory.GetParserForContent(text));
        }

        [Fact]
        public void ToolHolderProgram_PointQualities_AreWrittenAsAList()
        {
            var attachmentPoint = new ToolHolderAttachmentPoint(1);
            attachmentPoint.Result.Point_Qualities.AddRange(new[] { true, false, true });
            var fixationPoint = new ToolHolderFixationPoint(1);
            fixationPoint.AttachmentPoints.Add(attachmentPoint);
            var toolHolder = new ToolHolder(3, "holder");
            toolHolder.FixationPoints.Add(fixationPoint);
            var package = new ToolHolderPackage(EnumMachineType.SWISSGT13_6);
            package.ToolHolders.Add(toolHolder);

            string program = DNCWriterFactory.GetWriterForFile(package).WriteToolHolderPackageFile(package, 1000);

            Assert.Contains("oToolHolders.LastItem().SetPointQuality({ true, false, true })", program);
        }

        [Fact]
        public void DncFile_ReorganizeToolArticle_MovesPathZeroArticlesToTheirProgram()
        {
            DNCFile file = DncParserFactory.GetParserForContent(DncPart).ParseString(DncPart);
            ToolArticle pathTwo = file.Programs[0].ToolArticles[0];
            pathTwo.PathNumber = 2;
            file.Programs[1].ToolArticles.Add(new ToolArticle { Number = 9, PathNumber = 0 });

            file.ReorganizeToolArticle();

            Assert.Equal(new[] { 0 }, file.Programs[0].ToolArticles.Select(a => a.Number));
            Assert.Equal(new[] { 5, 9 }, file.Programs[1].ToolArticles.Select(a => a.Number));
        }

        [Fact]
        public void ToolCatalog_AddToolArticle_InsertsAfterItsPredecessorOnce()
        {
            var catalog = new ToolCatalog();
            var first = new ToolArticle { Number = 1, Position = 10 };
            var second = new ToolArticle { Number = 2, Position = 20 };

            catalog.AddToolArticle(first, null);
            catalog.AddToolArticle(second, null);
            catalog.AddToolArticle(new ToolArticle { Number = 3, Position = 30 }, first);
            catalog.AddToolArticle(new ToolArticle { Number = 1, Position = 10 }, second);

            Assert.Equal(new[] { 2, 1, 3 }, catalog.ToolArticles.Select(a => a.Number));
        }

        [Fact]
        public void IsoProgram_MachineTypeIsReadFromTheKLine()
        {
            Assert.Equal(EnumMachineType.SWISSGT13_6, IsoParserBase.GetMachineTypeFromContent("K;SWISSGT13_6\nC1 S1"));
            Assert.Equal(EnumMachineType.UNKNOWN, IsoParserBase.GetMachineTypeFromContent("K;NOPE"));
            Assert.Equal(EnumMachineType.UNKNOWN, IsoParserBase.GetMachineTypeFromContent("C1 S1\nK;SWISSGT13_6"));
        }

        [Theory]
        [InlineData("K;SWISSGT13_6\nG0 X1", "Erreur dans le fichier. Aucune fin de programme trouv\u00e9e.")]
        [InlineData("%O1000;MAIN\nK;SWISSGT13_6\nG0 X1\n%", "Le fichier ne semble pas correct")]
        public void IsoProgram_ParseErrors(string _Content, string _Message)
        {
            var part = new PartFile();

            var error = Assert.Throws<ApplicationException>(() => new IsoGT13Parser().ParseContent(part, _Content));
            Assert.Equal(_Message, error.Message);
            Assert.Empty(part.ToolCatalogs);
        }

        private const string ZoneFile =
            "Machine = 2121021\n" +
            "U1 = \"Ann\";\n" +
            "U2 = \"front zones\";\n" +
            "Zone Init=1 Old=0 XOff=5 YOff=7 Angle=90 /* spindle */\n" +
            "Zone Init=2 XOff=12 /* counter */\n";

        [Fact]
        public void ZoneCatalog_IsReadFromItsFile()
        {
            string path = WriteFile("zones.txt", ZoneFile);

            ZoneCatalog catalog = new ZoneNanoParser().GetZoneCatalog(path);

            Assert.Equal(EnumMachineType.SWISSDT13_5, ZoneParserBase.GetMachineType(path));
            Assert.Equal("Ann", catalog.Informations.Author);
            Assert.Equal("front zones", catalog.Informations.Other);
            Assert.Equal(new[] { 1, 2 }, catalog.Zones.Select(z => z.Number));
            Assert.Equal("spindle", catalog.Zones[0].Comment);
            Assert.Equal(new[] { 5.0, 12.0 }, catalog.Zones.Select(z => z.XGeometry));
            Assert.Equal(7.0, catalog.Zones[0].YGeometry);
        }

        [Fact]
        public void ZoneFile_NegativeAndFractionalValues_AreReadWhole()
        {
            Zone zone = new ZoneNanoParser().GetZones("Zone Init=4 XOff=-1.5 YOff=2.25 Angle=-30 /* back */\n").Single();

            Assert.Equal(4, zone.Number);
            Assert.Equal(-1.5, zone.XGeometry);
            Assert.Equal(2.25, zone.YGeometry);
            Assert.Equal(-30.0, zone.Angle);
        }

        [Fact]
        public void ZoneCatalog_ZoneLineWithoutComment_IsAParseError()
        {
            var error = Assert.Throws<ZoneParserException>(() => new ZoneNanoParser().GetArticlesWithContent("Zone Init=3 XOff=1\n"));
            Assert.Equal("Der Kommentar in der Nullpunktblock Zeile konnte nicht erkannt werden", error.Message);
        }

        [Fact]
        public void ZoneCatalog_UnknownMachineAndBadUnit()
        {
            var parser = new ZoneNanoParser();

            Assert.Equal(EnumMachineType.UNKNOWN, parser.GetZoneInfos("U3 = NOPE;").MachineType);
            Assert.Equal(EnumUnit.INCH, parser.GetZoneInfos("U4 = INCH;").Unit);
            Assert.Throws<ArgumentException>(() => parser.GetZoneInfos("U4 = FEET;"));
        }

        [Fact]
        public void ZoneCatalog_ConvertZone_ScalesBetweenMillimetreAndInch()
        {
            var catalog = new ZoneCatalog();
            catalog.Zones.Add(new Zone { XGeometry = 38.1, YGeometry = 0.123456789 });

            catalog.ConvertZone();
            Assert.Equal(EnumUnit.INCH, catalog.Informations.Unit);
            Assert.Equal(1.5, catalog.Zones[0].XGeometry);
            Assert.Equal(0.00486, catalog.Zones[0].YGeometry);

            catalog.ConvertZone();
            Assert.Equal(EnumUnit.MM, catalog.Informations.Unit);
            Assert.Equal(38.1, catalog.Zones[0].XGeometry, 10);
        }

        [Fact]
        public void DncPart_PointDiameter_IsReadOnACommaDecimalCulture()
        {
            CultureInfo previous = CultureInfo.CurrentCulture;
            CultureInfo comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            comma.NumberFormat.NumberDecimalSeparator = ",";
            comma.NumberFormat.NumberGroupSeparator = ".";
            CultureInfo.CurrentCulture = comma;
            try
            {
                var parser = DncParserFactory.GetParserForMachineType(EnumMachineType.SWISSDT13_5);

                DNCFile file = parser.ParseString("%\n<O1000+A>(MAIN);\n(# DIAMETER : \"12.5\" #)\nG0 X1\n%\n");

                Assert.Equal(12.5, file.Informations.Diameter);
            }
            finally
            {
                CultureInfo.CurrentCulture = previous;
            }
        }

        [Fact]
        public void PartFile_UpdateVersion_ShiftsGeometriesOnlyOnce()
        {
            var tool = new Tool();
            tool.Geometries.Add(new Geometry { Y = 2.0 });
            tool.PlaneCalibration.Y = 0.5;
            var article = new ToolArticle();
            article.Tools.Add(tool);
            var catalog = new ToolCatalog();
            catalog.ToolArticles.Add(article);
            var file = new PartFile();
            file.ToolCatalogs.Add(catalog);

            file.UpdateVersion();
            Assert.Equal(2.0, tool.Geometries[0].Y);

            file.SchemaVersion = "3.5";
            file.UpdateVersion();
            file.UpdateVersion();
            Assert.Equal(1.5, tool.Geometries[0].Y);
        }

        [Fact]
        public void Program_Clone_KeepsTheNumber()
        {
            var program = new Program { Name = "P0042" };
            program.Number = 7;

            var clone = (Program)program.Clone();

            Assert.Equal("P0042", clone.Name);
            Assert.Equal(7, clone.Number);
        }

        [Fact]
        public void SuccessionLink_Equals_ComparesConditionsAndValues()
        {
            var shared = new DNCConditionEveryEvent();
            SuccessionLink Link(int _Target, SuccessionCondition _Condition) => new SuccessionLink
            {
                SourceProgram = 1,
                TargetProgram = _Target,
                Conditions = new System.Collections.ObjectModel.ObservableCollection<SuccessionCondition> { _Condition }
            };

            Assert.True(Link(2, shared).Equals(Link(2, shared)));
            Assert.False(Link(2, shared).Equals(Link(3, shared)));
            Assert.False(Link(2, shared).Equals(Link(2, new DNCConditionEveryEvent())));
        }
    }
}

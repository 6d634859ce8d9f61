using System.Collections.Generic;
using System.IO;
using System.Linq;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.LengthConvertor;
using Obnotec.TISIS.LengthConvertor.Data;
using Xunit;

namespace TISIS.Tests
{
    public class LengthConvertorTests
    {
        private const double ToInch = 1 / 25.4;

        // ISO sector: G1 with fields X and Z (the shipped configuration lists G0..G03 with X, Y, Z).
        private static LengthConvertorCodes Codes(params BeConvertedIsoCode[] _Extra)
        {
            var g1 = new BeConvertedIsoCode { Code = "G1" };
            g1.Fields.Add(new TextField { Code = "X" });
            g1.Fields.Add(new TextField { Code = "Z" });
            var sector = new SectorConvertor { EnumSectorConvertor = EnumSectorConvertor.ISO };
            sector.BeConvertedIsoCode.Add(g1);
            sector.BeConvertedIsoCode.AddRange(_Extra);
            var codes = new LengthConvertorCodes();
            codes.Convertor.Add(sector);
            return codes;
        }

        [Fact]
        public void ConvertISOCode_ToInch_ScalesFieldsOfTheCode()
        {
            Assert.Equal("G1 X0.4921 Z0.1181\n", LengthConvertorManager.ConvertISOCode("G1 X12.5 Z3.", false, true, ToInch, Codes()));
        }

        [Fact]
        public void ConvertISOCode_ToMetric_RoundsToThreeDecimals()
        {
            Assert.Equal("G1 X12.499 Z3\n", LengthConvertorManager.ConvertISOCode("G1 X0.4921 Z0.1181", false, false, 25.4, Codes()));
        }

        [Theory]
        // '%' lines are kept; a line without a code takes the fields of the last interpolation code.
        [InlineData("%1234\nG1 X25.4\nZ50.8", "%1234\nG1 X1\nZ2\n")]
        // A line holding '<' is not converted through the remembered code.
        [InlineData("G1 X25.4\nZ50.8<", "G1 X1\nZ50.8<\n")]
        // Text after ';' is a comment and stays as it is.
        [InlineData("G1 Z25.4 ;X50.8", "G1 Z1 ;X50.8\n")]
        // The Optimove flag selects only Optimove sectors: the ISO sector is not used.
        [InlineData("G1 X25.4", "G1 X25.4\n", true)]
        public void ConvertISOCode_LineRules(string _Code, string _Expected, bool _Optimove = false)
        {
            Assert.Equal(_Expected, LengthConvertorManager.ConvertISOCode(_Code, _Optimove, true, ToInch, Codes()));
        }

        [Fact]
        public void ConvertISOCode_LongerCodeInLine_SkipsTheShorterCode()
        {
            var g0 = new BeConvertedIsoCode { Code = "G0" };
            g0.Fields.Add(new TextField { Code = "Y" });
            // "G01" contains "G0" but G0's field Y is not converted, as G01 (not G1) stands in the line.
            var g01 = new BeConvertedIsoCode { Code = "G01" };
            g01.Fields.Add(new TextField { Code = "X" });
            Assert.Equal("G01 X1 Y25.4\n", LengthConvertorManager.ConvertISOCode("G01 X25.4 Y25.4", false, true, ToInch, Codes(g0, g01)));
        }

        [Theory]
        // Variable V5 in the line holds the expected value: X is converted by the dependency's own factor (inverted to inch).
        [InlineData("G4 X10 V5=1", "G4 X5 V5=1\n")]
        [InlineData("G4 X10 V5=2", "G4 X10 V5=2\n")]
        public void ConvertISOCode_DependencyOnVariable(string _Code, string _Expected)
        {
            var g4 = new BeConvertedIsoCode { Code = "G4" };
            g4.Fields.Add(new TextField { Code = "X" });
            g4.ParameterDependency.Add(new ParameterDependency { Code = "X", Variable = new Variable { Name = "V5", Value = 1 }, ValueToConvert = 2 });
            Assert.Equal(_Expected, LengthConvertorManager.ConvertISOCode(_Code, false, true, ToInch, Codes(g4)));
        }

        [Fact]
        public void ConvertISOCode_JustToConvert_TruncatesIntegers()
        {
            var m3 = new BeConvertedIsoCode { Code = "M3" };
            m3.Fields.Add(new TextField { Code = "S" });
            m3.ParameterDependency.Add(new ParameterDependency { Code = "S", ValueToConvert = 0.5, JustToConvert = true });
            // To metric the factor is 0.5 itself: 7 * 0.5 = 3.5, truncated to 3.
            Assert.Equal("M3 S3\n", LengthConvertorManager.ConvertISOCode("M3 S7", false, false, 25.4, Codes(m3)));
        }

        [Fact]
        public void ConvertMachineVariables_ConvertsListedVariablesOnly()
        {
            var result = LengthConvertorManager.ConvertMachineVariables(new Dictionary<int, double> { { 12, 50.0 }, { 13, 50.0 } }, false);
            Assert.Equal(1.9685, result[12]);
            Assert.Equal(50.0, result[13]);
        }

        private static (PartFile Part, ProgramChannel Channel, Tool Tool, PartVariableValue Variable) SmallPart(string _VariableValue)
        {
            var part = new PartFile();
            var channel = new ProgramChannel { OriginalText = "G1 X12.5 Z3." };
            var program = new Program();
            program.ProgramChannels.Add(channel);
            part.Programs.Add(program);
            var tool = new Tool();
            tool.MainGeometry.ToolDiameter = 6;
            tool.ToolGeometries.Add(new ToolDimensions { ToolLength = 25.4 });
            tool.ToolCorrector.X = 1;
            var article = new ToolArticle();
            article.Tools.Add(tool);
            var catalog = new ToolCatalog();
            catalog.ToolArticles.Add(article);
            part.ToolCatalogs.Add(catalog);
            var variable = new PartVariableValue { Number = 12, ValueString = _VariableValue };
            part.PartVariables.Add(variable);
            return (part, channel, tool, variable);
        }

        [Fact]
        public void ConvertToOtherUnit_FlipsUnitAndScalesProgramsToolsAndVariables()
        {
            var (part, channel, tool, variable) = SmallPart("50");
            part.Informations.Unit = EnumUnit.MM;
            LengthConvertorManager.ConvertToOtherUnit(part);
            Assert.Equal(EnumUnit.INCH, part.Informations.Unit);
            Assert.Equal("G1 X0.4921 Z0.1181\n", channel.OriginalText);
            Assert.Equal(0.2362, tool.MainGeometry.ToolDiameter);
            Assert.Equal(1.0, tool.ToolGeometries[0].ToolLength);
            Assert.Equal(0.0394, tool.ToolCorrector.X);
            Assert.Equal("1.9685", variable.ValueString);

            // A second call converts back to metric.
            LengthConvertorManager.ConvertToOtherUnit(part);
            Assert.Equal(EnumUnit.MM, part.Informations.Unit);
            Assert.Equal(5.999, tool.MainGeometry.ToolDiameter);
        }

        [Fact]
        public void ConvertToOtherUnit_ShippedConfiguration_ConvertsArcRadiusCentreAndFeed()
        {
            var (part, channel, _, _) = SmallPart("50");
            part.Informations.Unit = EnumUnit.MM;
            channel.OriginalText = "G02 X25.4 Z-10.16 R6.35\nG03 X50.8 Z-12.7 I12.7 K-6.35 F127";
            LengthConvertorManager.ConvertToOtherUnit(part);
            Assert.Equal("G02 X1 Z-0.4 R0.25\nG03 X2 Z-0.5 I0.5 K-0.25 F5\n", channel.OriginalText);
        }

        [Fact]
        public void ConvertToOtherUnit_WrapsAVariableThatIsNoNumber()
        {
            // A part whose unit is not MM (here still NONE) is taken as inch and multiplied by 25.4.
            var (part, _, _, variable) = SmallPart("V3+1");
            LengthConvertorManager.ConvertToOtherUnit(part);
            Assert.Equal(EnumUnit.MM, part.Informations.Unit);
            // The whole expression is multiplied, and the factor is written with a dot.
            Assert.Equal("((V3+1)*25.4)", variable.ValueString);
        }

        [Fact]
        public void OpenConfigurationFile_MissingFile_Throws()
        {
            Assert.Throws<FileNotFoundException>(() => LengthConvertorManager.OpenConfigurationFile("ConfigurationConverter\\Missing.xml"));
        }
    }
}

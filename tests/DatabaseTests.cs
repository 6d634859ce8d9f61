using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using ISOTextEditor.Data;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture;
using Obnotec.TISIS.Common.License;
using Obnotec.TISIS.Common.Model;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.ArticleRules;
using Obnotec.TISIS.Database.MachineOptions;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using TISIS.MachineBackend.Common.Enums;
using Xunit;
using TriMachineType = SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType;
using DncMachineType = Obnotec.DNCLib.EnumMachineType;

namespace TISIS.Tests
{
    // Machine plug-ins of the tests: the catalogue finds them in a Machines folder through MEF,
    // as it finds the machine plug-ins (an abstract base with the data, a machine derived from it,
    // one unrelated machine).

    internal abstract class Database067TestMachine : MachineBase
    {
        public override ArticleRulesBase ArticleRules => null;
        public override IList<Axis> Axes => m_Axes ?? (m_Axes = new List<Axis>());
        public override FeaturesManagementBase FeatureManagement => null;
        public override ILanguage Language => null;
        public override EnumLicenseOptions LicenseOption => default(EnumLicenseOptions);
        public override IList<Location> Locations => m_Locations ?? (m_Locations = NewLocations());
        public override IDictionary<EnumFunctionalitiesType, bool> MachineFunctionalities => m_MachineFunctionalities ?? (m_MachineFunctionalities = new Dictionary<EnumFunctionalitiesType, bool>());
        public override IList<MachineParameter> MachineParameters => m_MachineParameters ?? (m_MachineParameters = NewParameters());
        public override IList<Position> Positions => m_Positions ?? (m_Positions = NewPositions());
        public override IList<PresetterFormula> PresetterFormulas => m_PresetterFormulas ?? (m_PresetterFormulas = new List<PresetterFormula>());
        public override IList<Spindle> Spindles => m_Spindles ?? (m_Spindles = new List<Spindle>());
        public override IList<SynchronizedGroup> SynchronizedGroups => m_SynchronizedGroups ?? (m_SynchronizedGroups = new List<SynchronizedGroup>());
        public override IList<ToolSystem> ToolSystems => m_ToolSystems ?? (m_ToolSystems = NewToolSystems());
        public override EnumMachineTemplates EnumMachineTemplate => EnumMachineTemplates.Unknown;
        public override bool DefaultMachine => true;
        public override EnumMachineFamily MachineFamily => EnumMachineFamily.SwissGT;
        public override int MastercamId => 0;
        public override int MastercamBusinessFamilyLicense => 0;
        public override double TableSamplingTime => 0;
        public override double Acceleration => 0;
        public override double MaxAngularAcceleration => 0;
        public override double MaxAngularSpeed => 0;
        public override double SuperExactStopAcceleration => 0;
        public override double ChordToleranceContinuousMode => 0;
        public override double ToleranceContinuousMode => 0;
        public override double MaximalAngleContinuousMode => 0;
        public override EnumPostProcessor PostProcessor => EnumPostProcessor.PtoOutput;
        public override IList<Channel> Channels => m_Channels ?? (m_Channels = new List<Channel>());
        public override IDictionary<long, List<MCodeChannel>> MCodes => m_MCodes ?? (m_MCodes = new Dictionary<long, List<MCodeChannel>>());
        public override IDictionary<int, double> MachineVariables => m_MachineVariables ?? (m_MachineVariables = new Dictionary<int, double>());
        public override IList<ToolsReferencePointGeometry> ToolsReferencePointGeometries => m_ToolsReferencePointGeometries ?? (m_ToolsReferencePointGeometries = new List<ToolsReferencePointGeometry>());
        public override string MachineTreeFileName => null;
        public override double DefaultWorkingDiameterCAxis => 0;
        public override double ToolCallTime => 0;

        protected virtual IList<Location> NewLocations() => new List<Location>();
        protected virtual IList<MachineParameter> NewParameters() => new List<MachineParameter>();
        protected virtual IList<Position> NewPositions() => new List<Position>();
        protected virtual IList<ToolSystem> NewToolSystems() => new List<ToolSystem>();
    }

    [Export(typeof(IMachine))]
    internal class Database067BaseMachine : Database067TestMachine
    {
        public override bool IsExistingMachine => false;
        public override DncMachineType DncLibMachineType => DncMachineType.SWISSGT13_6;
        public override TriMachineType TRIMachineType => TriMachineType.GT13_5;
        public override EnumMachineSubtype ParentMachineSubtype => EnumMachineSubtype.None;
        public override EnumMachineSubtype MachineSubtype => EnumMachineSubtype.SwissGT13_6Base;
        public override bool DefaultMachine => false;

        protected override IList<Location> NewLocations() => new List<Location>
        {
            new Location { LocationReference = "L1", LocationDrawX = 0, LocationDrawY = 0, WidthRectangle = 10, HeightRectangle = 10 },
            new Location { LocationReference = "L2", LocationDrawX = 100, LocationDrawY = 0, WidthRectangle = 10, HeightRectangle = 10 }
        };

        protected override IList<MachineParameter> NewParameters() => new List<MachineParameter>
        {
            new MachineParameter { Key = "A", Value = "base" },
            new MachineParameter { Key = "B", Value = "base" }
        };

        protected override IList<ToolSystem> NewToolSystems() => new List<ToolSystem>
        {
            new ToolSystem { Identifier = 1, PathNumber = 2, Description = "Gang" }
        };

        protected override IList<Position> NewPositions() => new List<Position>
        {
            new Position { Number = 1, ToolSystemIdentifier = 1, Description = "P1" }
        };
    }

    [Export(typeof(IMachine))]
    internal class Database067DerivedMachine : Database067TestMachine
    {
        public override bool IsExistingMachine => true;
        public override DncMachineType DncLibMachineType => DncMachineType.SWISSGT13_6;
        public override TriMachineType TRIMachineType => TriMachineType.GT13_6;
        public override EnumMachineSubtype ParentMachineSubtype => EnumMachineSubtype.SwissGT13_6Base;
        public override EnumMachineSubtype MachineSubtype => EnumMachineSubtype.SwissGT13_6;

        // L2 and B replace the base machine's entries of the same name; P2 is added.
        protected override IList<Location> NewLocations() => new List<Location>
        {
            new Location { LocationReference = "L2", LocationDrawX = 200, LocationDrawY = 0, WidthRectangle = 10, HeightRectangle = 10 }
        };

        protected override IList<MachineParameter> NewParameters() => new List<MachineParameter>
        {
            new MachineParameter { Key = "B", Value = "derived" }
        };

        protected override IList<Position> NewPositions() => new List<Position>
        {
            new Position { Number = 2, ToolSystemIdentifier = 1, Description = "P2" }
        };
    }

    [Export(typeof(IMachine))]
    internal class Database067OtherMachine : Database067TestMachine
    {
        public override bool IsExistingMachine => true;
        public override DncMachineType DncLibMachineType => DncMachineType.CT20CE_5;
        public override TriMachineType TRIMachineType => TriMachineType.CT20_5;
        public override EnumMachineSubtype ParentMachineSubtype => EnumMachineSubtype.None;
        public override EnumMachineSubtype MachineSubtype => EnumMachineSubtype.CT20CE_5;
        public override EnumPostProcessor PostProcessor => EnumPostProcessor.IsoOutput;
    }

    /// <summary>
    /// The catalogue keeps the composed plug-ins in static state (composed once per process), so
    /// its tests run in one collection, each after InitMachineContainer on the same folder.
    /// </summary>
    [CollectionDefinition("067 machine catalogue")]
    public class Database067CatalogueCollection { }

    [Collection("067 machine catalogue")]
    public class Database067CatalogueTests
    {
        private static readonly string s_MachinesFolder = CreateMachinesFolder();

        // A Machines folder holding the plug-in assembly (this test assembly) as the program
        // creates <package>/Machines.
        private static string CreateMachinesFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "067_" + Guid.NewGuid().ToString("N"), "Machines");
            Directory.CreateDirectory(folder);
            string assembly = typeof(Database067CatalogueTests).Assembly.Location;
            File.Copy(assembly, Path.Combine(folder, Path.GetFileName(assembly)));
            return folder;
        }

        [Fact]
        public void Catalogue_LoadsThePluginsOfTheMachinesFolder_AndGetMachineFindsOneByItsType()
        {
            DatabaseManager.InitMachineContainer(s_MachinesFolder);

            Assert.Equal(3, DatabaseManager.Machines.Count());
            Assert.Equal(typeof(Database067DerivedMachine).FullName, DatabaseManager.GetMachine(EnumMachineSubtype.SwissGT13_6).GetType().FullName);
            // Two machines share the type: the main (default) machine is the one returned.
            Assert.Equal(typeof(Database067DerivedMachine).FullName, DatabaseManager.GetMachine(DncMachineType.SWISSGT13_6).GetType().FullName);
            Assert.Null(DatabaseManager.GetMachine(EnumMachineSubtype.SwissNano));
        }

        [Fact]
        public void RealMachineByTriType_SkipsBaseDefinitions()
        {
            DatabaseManager.InitMachineContainer(s_MachinesFolder);

            Assert.NotNull(DatabaseManager.GetRealMachineByTriType(TriMachineType.GT13_6));
            Assert.Null(DatabaseManager.GetRealMachineByTriType(TriMachineType.GT13_5));
        }

        [Fact]
        public void SubtypeFilter_KeepsTheMachineAndItsAncestors_WithItsPostProcessor()
        {
            DatabaseManager.InitMachineContainer(s_MachinesFolder, EnumMachineSubtype.SwissGT13_6, EnumMachineTemplates.Unknown, EnumPostProcessor.PtoOutput);

            Assert.Equal(new[] { EnumMachineSubtype.SwissGT13_6, EnumMachineSubtype.SwissGT13_6Base },
                DatabaseManager.Machines.Select(m => m.MachineSubtype).ToArray());
            Assert.True(DatabaseManager.IsMachineCompatible(DatabaseManager.GetMachine(EnumMachineSubtype.SwissGT13_6), EnumMachineSubtype.SwissGT13_6Base));

            // The same subtype with another post-processor: no machine found.
            DatabaseManager.InitMachineContainer(s_MachinesFolder, EnumMachineSubtype.SwissGT13_6, EnumMachineTemplates.Unknown, EnumPostProcessor.IsoOutput);

            Assert.Empty(DatabaseManager.Machines);
            Assert.Null(DatabaseManager.GetMachine(EnumMachineSubtype.SwissGT13_6));
        }

        [Fact]
        public void Loading_MergesTheAncestorsData_DerivedEntriesReplaceTheBaseOnes()
        {
            DatabaseManager.InitMachineContainer(s_MachinesFolder);
            IMachine machine = DatabaseManager.GetMachine(EnumMachineSubtype.SwissGT13_6);

            Assert.Equal(new[] { "L1", "L2" }, machine.Locations.Select(l => l.LocationReference).ToArray());
            Assert.Equal(200, machine.Locations.Single(l => l.LocationReference == "L2").LocationDrawX);
            Assert.Equal(new[] { "A:base", "B:derived" }, machine.MachineParameters.Select(p => p.Key + ":" + p.Value).ToArray());
            Assert.Equal(new[] { 1, 2 }, machine.Positions.Select(p => p.Number).ToArray());
            // Positions are linked to the tool system whose number they carry.
            ToolSystem toolSystem = machine.ToolSystems.Single();
            Assert.All(machine.Positions, p => Assert.Same(toolSystem, p.ToolSystem));
            Assert.Equal(new[] { 1, 2 }, toolSystem.Positions.Select(p => p.Number).ToArray());
        }

        [Fact]
        public void GetToolArticle_DescribesThePositionWithItsToolSystem()
        {
            DatabaseManager.InitMachineContainer(s_MachinesFolder);
            MachineBase machine = (MachineBase)DatabaseManager.GetMachine(EnumMachineSubtype.SwissGT13_6);

            ToolArticle article = machine.GetToolArticle(2);

            Assert.Equal(2, article.Position);
            Assert.Equal("P2", article.Description);
            Assert.Equal(2, article.PathNumber);
            Assert.Equal("Gang", article.ToolSystemDescription);
            Assert.Null(machine.GetToolArticle(99));
        }
    }

    public class Database067MachineRulesTests
    {
        private class Machine : Database067BaseMachine { }

        [Theory]
        [InlineData("L1", 5, 5, true)]      // the location L1 (0,0,10,10) overlaps the position
        [InlineData("X9", 5, 5, false)]     // no location of that reference
        public void IsCompatiblePosition_ByTheLocationsOfTheArticle(string _Location, int _X, int _Y, bool _Expected)
        {
            var machine = new Machine();
            var article = new ToolArticle();
            article.ReferenceLocations.Add(_Location);
            var position = new PositionDisplay { DrawingRectangle = new Rectangle(_X, _Y, 2, 2) };

            Assert.Equal(_Expected, machine.IsCompatiblePosition(article, position));
        }

        [Fact]
        public void IsCompatiblePosition_LocationThatDoesNotOverlapThePosition_IsIncompatible()
        {
            var machine = new Machine();
            var article = new ToolArticle();
            // L2 is (100,0,10,10); the position (5,5,2,2) lies inside L1 only.
            article.ReferenceLocations.Add("L2");
            var position = new PositionDisplay { DrawingRectangle = new Rectangle(5, 5, 2, 2) };

            Assert.False(machine.IsCompatiblePosition(article, position));
        }
    }

    public class Database067MachineOptionsTests
    {
        private class CountingOption : MachineOption
        {
            public int Applied;
            public override void Apply(IMachine _Machine, TriMachineType _EnumMachineSubtype) { Applied++; }
            public override bool IsActive { get; set; }
            public override bool IsActiveByDefault { get; set; }
            public override string OptionText => "counting";
            public override int OptionNumber(TriMachineType _EnumMachineSubtype) => 1;
        }

        [Fact]
        public void Apply_RefusesOptionsThatFailedTheControl()
        {
            var option = new CountingOption();
            var options = new MachineOptions();
            options.Options.Add(option);

            Assert.Throws<MachineOptionsControlException>(() => options.Apply(null, TriMachineType.GT13_6));
            Assert.Equal(0, option.Applied);

            options.IsOptionsControlOk = true;
            options.Apply(null, TriMachineType.GT13_6);
            Assert.Equal(1, option.Applied);
        }

        [Fact]
        public void IsOptionActivated_MatchesTheOptionById()
        {
            var options = new MachineOptions();
            options.Options.Add(new CountingOption { ID = 7, IsActive = true });

            Assert.True(options.IsOptionActivated(new CountingOption { ID = 7 }));
            Assert.False(options.IsOptionActivated(new CountingOption { ID = 8 }));
        }

        [Fact]
        public void MachineOptions_RoundTripThroughXml()
        {
            var options = new MachineOptions { ID = 42, MachineType = TriMachineType.GT13_6, OptionsSignature = "c2ln" };
            var serializer = new XmlSerializer(typeof(MachineOptions));
            var writer = new StringWriter();
            serializer.Serialize(writer, options);

            var read = (MachineOptions)serializer.Deserialize(new StringReader(writer.ToString()));

            Assert.Equal(42u, read.ID);
            Assert.Equal(TriMachineType.GT13_6, read.MachineType);
            Assert.Equal("c2ln", read.OptionsSignature);
            Assert.False(read.IsOptionsControlOk);
        }
    }
}

/*
 * Describes one machine configuration to the host through MEF: the class is exported as an
 * IMachine, and its overrides supply axes, spindles, tool positions with their drawing rectangles,
 * the tool system, motion constants and identifiers for other systems. Most collection properties
 * build their contents on the first read and store them in a base-class field, so every later read
 * returns that same instance and changes made to it are kept. InitMachineConfigurationRules
 * extends the base rule table with an entry keyed "A13" that points to BushTypeRule. That rule
 * rewrites the reference and limit values of an Axis handed to it by whoever runs the rules.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using ISOTextEditor.Data;
using TISIS.MachineBackend.Common.Enums;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture;
using Obnotec.TISIS.Common.License;
using Obnotec.TISIS.Common.Model;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.ArticleRules;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDT26_5;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26_5;

namespace TISIS.Machines.SwissDT26_5
{
    /// <summary>
    /// The MEF Export attribute lets a composition container discover this class when it imports
    /// IMachine implementations, so the class needs no explicit registration.
    /// </summary>
    [Export(typeof(IMachine))]
    public class SwissDT26_5 : MachineBase
    {
        /// <summary>
        /// The ??= style pattern creates the rules object on the first read and stores it in
        /// m_ArticleRules, so all callers share one instance.
        /// </summary>
        public override ArticleRulesBase ArticleRules => m_ArticleRules ?? (m_ArticleRules = new DT26_5ArticleRules());

        /// <summary>
        /// Seven axes in all: five linear (U, X, an unnamed Y, C1 and C2) and two rotary C axes,
        /// one per path. U, X, Y and the first rotary axis are on path 1; C1, C2 and the second
        /// rotary axis are on path 2. The list is cached after the first read, so configuration
        /// rules that edit an Axis change the copy every later caller sees.
        /// </summary>
        public override IList<Axis> Axes => m_Axes ?? (m_Axes = new List<Axis>
        {
            new Axis
            {
                // These U values are exactly the ones BushTypeRule writes for the value 2:
                // ReferenceMachine 320, SecondReferenceMachine 120, and limits 320.5 and 119.5.
                // Each limit lies 0.5 beyond its reference.
                Type = EnumAxisType.Linear,
                IsProgrammable = true,
                Direction = EnumAxisDirection.Z,
                UsualName = "U",
                TableName = "U",
                Name = "",
                ReferenceProgram = 0,
                ReferenceMachine = 320,
                SecondReferenceMachine = 120,
                LimitPositionMin = 119.5,
                LimitPositionMax = 320.5,
                RapidFeedSpeed = 20000,
                IsDiameterAxis = false,
                PathNumber = 1,
                IncrementalName = ""
            },
            new Axis
            {
                Type = EnumAxisType.Linear,
                IsProgrammable = true,
                Direction = EnumAxisDirection.X,
                UsualName = "X",
                TableName = "X",
                Name = "",
                ReferenceProgram = 30,
                ReferenceMachine = 140,
                SecondReferenceMachine = 140,
                LimitPositionMin = 52,
                LimitPositionMax = 141,
                RapidFeedSpeed = 20000,
                IsDiameterAxis = true,
                PathNumber = 1,
                IncrementalName = ""
            },
            new Axis
            {
                Type = EnumAxisType.Linear,
                IsProgrammable = true,
                Direction = EnumAxisDirection.Y,
                UsualName = "",
                TableName = "",
                Name = "",
                ReferenceProgram = 0,
                ReferenceMachine = -89,
                SecondReferenceMachine = -89,
                LimitPositionMin = -90.5,
                LimitPositionMax = 233.5,
                RapidFeedSpeed = 20000,
                IsDiameterAxis = false,
                PathNumber = 1,
                IncrementalName = ""
            },
            new Axis
            {
                Type = EnumAxisType.Linear,
                IsProgrammable = true,
                Direction = EnumAxisDirection.X,
                UsualName = "C1",
                TableName = "C1",
                Name = "",
                ReferenceProgram = 20,
                ReferenceMachine = 0,
                SecondReferenceMachine = 0,
                LimitPositionMin = -0.5,
                LimitPositionMax = 320.5,
                RapidFeedSpeed = 20000,
                IsDiameterAxis = true,
                PathNumber = 2,
                IncrementalName = ""
            },
            new Axis
            {
                Type = EnumAxisType.Linear,
                IsProgrammable = true,
                Direction = EnumAxisDirection.Z,
                UsualName = "C2",
                TableName = "C2",
                Name = "",
                ReferenceProgram = 0,
                ReferenceMachine = 303,
                SecondReferenceMachine = 303,
                LimitPositionMin = 34.5,
                LimitPositionMax = 303.5,
                RapidFeedSpeed = 20000,
                IsDiameterAxis = false,
                PathNumber = 2,
                IncrementalName = ""
            },
            new Axis
            {
                Type = EnumAxisType.RotaryAxis,
                IsProgrammable = true,
                Direction = EnumAxisDirection.C,
                UsualName = "",
                TableName = "",
                Name = "",
                ReferenceProgram = 0,
                ReferenceMachine = 0,
                SecondReferenceMachine = 0,
                LimitPositionMin = 0,
                LimitPositionMax = 0,
                RapidFeedSpeed = 2880000,
                IsDiameterAxis = false,
                PathNumber = 1,
                IncrementalName = "",
                AssociateSpindleName = ""
            },
            new Axis
            {
                Type = EnumAxisType.RotaryAxis,
                IsProgrammable = true,
                Direction = EnumAxisDirection.C,
                UsualName = "",
                TableName = "",
                Name = "",
                ReferenceProgram = 0,
                ReferenceMachine = 0,
                SecondReferenceMachine = 0,
                LimitPositionMin = 0,
                LimitPositionMax = 0,
                RapidFeedSpeed = 2880000,
                IsDiameterAxis = false,
                PathNumber = 2,
                IncrementalName = "",
                AssociateSpindleName = ""
            }
        });

        /// <summary>
        /// Cached on the first read; Language passes this same instance to each parser it creates.
        /// </summary>
        public override FeaturesManagementBase FeatureManagement => m_FeatureManagement ?? (m_FeatureManagement = new FeaturesManagementSwissDT26_5());

        public override bool IsExistingMachine => true;

        /// <summary>
        /// Unlike most properties here, nothing is cached: each read constructs a new
        /// SwissDT26_5ISO, while the FeatureManagement passed to it is the shared cached object.
        /// </summary>
        public override ILanguage Language => new SwissDT26_5ISO(2, FeatureManagement);

        public override EnumLicenseOptions LicenseOption => EnumLicenseOptions.SwissDT;

        /// <summary>
        /// Thirteen rectangles, listed in the same order as the Positions entries and with the same
        /// corner and size values. The first nine are 116 by 300 at y 20, with x stepping by 116
        /// from 76 to 1004, so they sit edge to edge. The last four are 280 by 600 at y 80, with x
        /// falling by 280 from 910 to 70, so they are drawn right to left.
        /// </summary>
        public override IList<Location> Locations => m_Locations ?? (m_Locations = new List<Location>
        {
            new Location { LocationReference = "", LocationDescription = "", LocationDrawX = 76, LocationDrawY = 20, WidthRectangle = 116, HeightRectangle = 300 },
            new Location { LocationReference = "", LocationDescription = "", LocationDrawX = 192, LocationDrawY = 20, WidthRectangle = 116, HeightRectangle = 300 },
            new Location { LocationReference = "", LocationDescription = "", LocationDrawX = 308, LocationDrawY = 20, WidthRectangle = 116, HeightRectangle = 300 },
            new Location { LocationReference = "", LocationDescription = "", LocationDrawX = 424, LocationDrawY = 20, WidthRectangle = 116, HeightRectangle = 300 },
            new Location { LocationReference = "", LocationDescription = "", LocationDrawX = 540, LocationDrawY = 20, WidthRectangle = 116, HeightRectangle = 300 },
            new Location { LocationReference = "", LocationDescription = "", LocationDrawX = 656, LocationDrawY = 20, WidthRectangle = 116, HeightRectangle = 300 },
            new Location { LocationReference = "", LocationDescription = "", LocationDrawX = 772, LocationDrawY = 20, WidthRectangle = 116, HeightRectangle = 300 },
            new Location { LocationReference = "", LocationDescription = "", LocationDrawX = 888, LocationDrawY = 20, WidthRectangle = 116, HeightRectangle = 300 },
            new Location { LocationReference = "", LocationDescription = "", LocationDrawX = 1004, LocationDrawY = 20, WidthRectangle = 116, HeightRectangle = 300 },
            new Location { LocationReference = "", LocationDescription = "", LocationDrawX = 910, LocationDrawY = 80, WidthRectangle = 280, HeightRectangle = 600 },
            new Location { LocationReference = "", LocationDescription = "", LocationDrawX = 630, LocationDrawY = 80, WidthRectangle = 280, HeightRectangle = 600 },
            new Location { LocationReference = "", LocationDescription = "", LocationDrawX = 350, LocationDrawY = 80, WidthRectangle = 280, HeightRectangle = 600 },
            new Location { LocationReference = "", LocationDescription = "", LocationDrawX = 70, LocationDrawY = 80, WidthRectangle = 280, HeightRectangle = 600 }
        });

        /// <summary>
        /// Starts as an empty dictionary that is cached like the other lists, so entries added by a
        /// caller persist for later reads; the same holds for MachineParameters, PresetterFormulas
        /// and Channels.
        /// </summary>
        public override IDictionary<EnumFunctionalitiesType, bool> MachineFunctionalities => m_MachineFunctionalities ?? (m_MachineFunctionalities = new Dictionary<EnumFunctionalitiesType, bool>());

        public override IList<MachineParameter> MachineParameters => m_MachineParameters ?? (m_MachineParameters = new List<MachineParameter>());

        /// <summary>
        /// Two groups of positions. Tool system 1 holds numbers 11 to 19, with MachineCoordinateY
        /// rising by 38 from -76 to 228 (for example, -76 + 8 × 38 = 228 for number 19). Tool
        /// system 5 holds numbers 51 to 54, with MachineCoordinateX rising by 76 from 316 to 544 at
        /// a fixed Z of 175. DisplayPosition restarts at 1 in each group.
        /// </summary>
        public override IList<Position> Positions => m_Positions ?? (m_Positions = new List<Position>
        {
            new Position { ToolSystemIdentifier = 1, Number = 11, Description = "", DisplayPosition = 1, Height = 300, Width = 116, YCorner = 20, XCorner = 76, MachineCoordinateX = 0, MachineCoordinateY = -76, MachineCoordinateZ = 0 },
            new Position { ToolSystemIdentifier = 1, Number = 12, Description = "", DisplayPosition = 2, Height = 300, Width = 116, YCorner = 20, XCorner = 192, MachineCoordinateX = 0, MachineCoordinateY = -38, MachineCoordinateZ = 0 },
            new Position { ToolSystemIdentifier = 1, Number = 13, Description = "", DisplayPosition = 3, Height = 300, Width = 116, YCorner = 20, XCorner = 308, MachineCoordinateX = 0, MachineCoordinateY = 0, MachineCoordinateZ = 0 },
            new Position { ToolSystemIdentifier = 1, Number = 14, Description = "", DisplayPosition = 4, Height = 300, Width = 116, YCorner = 20, XCorner = 424, MachineCoordinateX = 0, MachineCoordinateY = 38, MachineCoordinateZ = 0 },
            new Position { ToolSystemIdentifier = 1, Number = 15, Description = "", DisplayPosition = 5, Height = 300, Width = 116, YCorner = 20, XCorner = 540, MachineCoordinateX = 0, MachineCoordinateY = 76, MachineCoordinateZ = 0 },
            new Position { ToolSystemIdentifier = 1, Number = 16, Description = "", DisplayPosition = 6, Height = 300, Width = 116, YCorner = 20, XCorner = 656, MachineCoordinateX = 0, MachineCoordinateY = 114, MachineCoordinateZ = 0 },
            new Position { ToolSystemIdentifier = 1, Number = 17, Description = "", DisplayPosition = 7, Height = 300, Width = 116, YCorner = 20, XCorner = 772, MachineCoordinateX = 0, MachineCoordinateY = 152, MachineCoordinateZ = 0 },
            new Position { ToolSystemIdentifier = 1, Number = 18, Description = "", DisplayPosition = 8, Height = 300, Width = 116, YCorner = 20, XCorner = 888, MachineCoordinateX = 0, MachineCoordinateY = 190, MachineCoordinateZ = 0 },
            new Position { ToolSystemIdentifier = 1, Number = 19, Description = "", DisplayPosition = 9, Height = 300, Width = 116, YCorner = 20, XCorner = 1004, MachineCoordinateX = 0, MachineCoordinateY = 228, MachineCoordinateZ = 0 },
            new Position { ToolSystemIdentifier = 5, Number = 51, Description = "", DisplayPosition = 1, Height = 600, Width = 280, YCorner = 80, XCorner = 910, MachineCoordinateX = 316, MachineCoordinateY = 0, MachineCoordinateZ = 175 },
            new Position { ToolSystemIdentifier = 5, Number = 52, Description = "", DisplayPosition = 2, Height = 600, Width = 280, YCorner = 80, XCorner = 630, MachineCoordinateX = 392, MachineCoordinateY = 0, MachineCoordinateZ = 175 },
            new Position { ToolSystemIdentifier = 5, Number = 53, Description = "", DisplayPosition = 3, Height = 600, Width = 280, YCorner = 80, XCorner = 350, MachineCoordinateX = 468, MachineCoordinateY = 0, MachineCoordinateZ = 175 },
            new Position { ToolSystemIdentifier = 5, Number = 54, Description = "", DisplayPosition = 4, Height = 600, Width = 280, YCorner = 80, XCorner = 70, MachineCoordinateX = 544, MachineCoordinateY = 0, MachineCoordinateZ = 175 }
        });

        public override IList<PresetterFormula> PresetterFormulas => m_PresetterFormulas ?? (m_PresetterFormulas = new List<PresetterFormula>());

        /// <summary>
        /// Four spindles: a Material spindle on each path (numbers 1 and 4, ±10000) and a Tool
        /// spindle on each path (11 at ±5000 on path 1, 51 at ±7500 on path 2). Every range is
        /// symmetric, with the minimum equal to the negated maximum.
        /// </summary>
        public override IList<Spindle> Spindles => m_Spindles ?? (m_Spindles = new List<Spindle>
        {
            new Spindle
            {
                UsualName = "",
                Name = "",
                SpindleTableName = "",
                MinimumRotationSpeed = -10000,
                MaximumRotationSpeed = 10000,
                Number = 1,
                PathNumber = 1,
                AssociateRotaryAxisName = "",
                SpindleType = EnumSpindleType.Material
            },
            new Spindle
            {
                UsualName = "",
                Name = "",
                SpindleTableName = "",
                MinimumRotationSpeed = -10000,
                MaximumRotationSpeed = 10000,
                Number = 4,
                PathNumber = 2,
                AssociateRotaryAxisName = "",
                SpindleType = EnumSpindleType.Material
            },
            new Spindle
            {
                UsualName = "",
                Name = "",
                SpindleTableName = "",
                MinimumRotationSpeed = -5000,
                MaximumRotationSpeed = 5000,
                Number = 11,
                PathNumber = 1,
                SpindleType = EnumSpindleType.Tool
            },
            new Spindle
            {
                UsualName = "",
                Name = "",
                SpindleTableName = "",
                MinimumRotationSpeed = -7500,
                MaximumRotationSpeed = 7500,
                Number = 51,
                PathNumber = 2,
                SpindleType = EnumSpindleType.Tool
            }
        });

        /// <summary>
        /// The result is not assigned to the field, so while m_SynchronizedGroups is null each read
        /// builds a new empty list, and items added to that list are not seen by the next read.
        /// </summary>
        public override IList<SynchronizedGroup> SynchronizedGroups => m_SynchronizedGroups ?? new List<SynchronizedGroup>();

        /// <summary>
        /// A single tool system whose Identifier 5 matches the ToolSystemIdentifier of positions 51
        /// to 54; it is on path 2 and uses DisplayGroup 2.
        /// </summary>
        public override IList<ToolSystem> ToolSystems => m_ToolSystems ?? (m_ToolSystems = new List<ToolSystem>
        {
            new ToolSystem { Identifier = 5, Type = EnumToolSystemType.Standard, DisplayGroup = 2, DisplayPosition = 1, ImagePath = "", Description = "", PathNumber = 2 }
        });

        /// <summary>
        /// Maps this machine to the DNCLib enum value of the same name; the two following
        /// properties map it to the template and TRI machine-type enums.
        /// </summary>
        public override Obnotec.DNCLib.EnumMachineType DncLibMachineType => Obnotec.DNCLib.EnumMachineType.SWISSDT26_5;

        public override EnumMachineTemplates EnumMachineTemplate => EnumMachineTemplates.DT26_5;

        public override SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType TRIMachineType => SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.DT26_5;

        public override EnumMachineSubtype ParentMachineSubtype => EnumMachineSubtype.None;

        public override EnumMachineSubtype MachineSubtype => EnumMachineSubtype.SwissDT26_5;

        public override bool DefaultMachine => true;

        public override EnumMachineFamily MachineFamily => EnumMachineFamily.SwissDT;

        public override int MastercamId => 17251020;

        public override int MastercamBusinessFamilyLicense => 171100;

        public override double TableSamplingTime => 0.008;

        public override double Acceleration => 2500;

        /// <summary>
        /// Defined in terms of Acceleration rather than as its own constant, so changing
        /// Acceleration changes both values (currently 2500).
        /// </summary>
        public override double SuperExactStopAcceleration => Acceleration;

        public override double MaxAngularAcceleration => 1000;

        public override double MaxAngularSpeed => 100;

        public override double ChordToleranceContinuousMode => 0.01;

        public override double ToleranceContinuousMode => 0.01;

        public override double MaximalAngleContinuousMode => 175;

        public override EnumPostProcessor PostProcessor => EnumPostProcessor.IsoOutput;

        public override IList<Channel> Channels => m_Channels ?? (m_Channels = new List<Channel>());

        /// <summary>
        /// InitializeMCodes runs only on the first read; its dictionary, keyed by long, is then
        /// cached and shared.
        /// </summary>
        public override IDictionary<long, List<MCodeChannel>> MCodes => m_MCodes ?? (m_MCodes = InitializeMCodes());

        /// <summary>
        /// Built once by InitMachineVariables on the first read, then returned from
        /// m_MachineVariables.
        /// </summary>
        public override IDictionary<int, double> MachineVariables => m_MachineVariables ?? (m_MachineVariables = InitMachineVariables());

        /// <summary>
        /// One reference point per channel, 1 and 2, both with the origin at zero on all three
        /// axes.
        /// </summary>
        public override IList<ToolsReferencePointGeometry> ToolsReferencePointGeometries => m_ToolsReferencePointGeometries ?? (m_ToolsReferencePointGeometries = new List<ToolsReferencePointGeometry>
        {
            new ToolsReferencePointGeometry { OriginX = 0, OriginY = 0, OriginZ = 0, Channel = 1 },
            new ToolsReferencePointGeometry { OriginX = 0, OriginY = 0, OriginZ = 0, Channel = 2 }
        });

        public override string MachineTreeFileName => null;

        /// <summary>
        /// Starts from the base table and adds one entry. Dictionary.Add throws ArgumentException
        /// if the base table already holds the key "A13", so this override relies on the base never
        /// defining that key.
        /// </summary>
        protected override IDictionary<string, Action<List<double>, List<object>>> InitMachineConfigurationRules()
        {
            IDictionary<string, Action<List<double>, List<object>>> rulesConfig = base.InitMachineConfigurationRules();
            rulesConfig.Add("A13", BushTypeRule);
            return rulesConfig;
        }
        
        /// <summary>
        /// Configuration rule bound to key "A13". It reads only index 0 of each list: the number
        /// that selects a case, and the Axis to rewrite. Longer lists pass, and their extra
        /// elements are ignored. In every case it sets, ReferenceMachine + 0.5 gives the upper
        /// limit and SecondReferenceMachine - 0.5 gives the lower limit.
        /// </summary>
        protected void BushTypeRule(List<double> _Value, List<object> _ValueToModified)
        {
            // Guards the index 0 reads below. A null list is not checked here and fails with
            // NullReferenceException when Count is read.
            if (_Value.Count == 0 || _ValueToModified.Count == 0)
                throw new Exception("La règle des X values doit contenir un et un seul élément dans la liste des valeurs et dans la liste des éléments à modifier.");

            var value = _Value[0];
            // The pattern test is false for null as well as for any non-Axis object, so both cases
            // throw here.
            if(!(_ValueToModified[0] is Axis axis))
                throw new Exception("Element to modified must be an Axis");
            
            // Values are compared with ==, so only exact matches of 2, 3, 3.1 or 100 change the
            // axis. Any other value, such as 3.05, leaves the axis as it was and raises no error.
            if (value == 2)
            {
                // Restores the values the U axis is declared with in Axes: the range runs from
                // 119.5 to 320.5.
                axis.ReferenceMachine = 320;
                axis.SecondReferenceMachine = 120;
                axis.LimitPositionMax = 320.5;
                axis.LimitPositionMin = 119.5;
            }
            else if (value == 3 || value == 3.1)
            {
                // Example for 3 or 3.1: the references are 30 and -18, so the limits become 30.5
                // and -18.5.
                axis.ReferenceMachine = 30;
                axis.SecondReferenceMachine = -18;
                axis.LimitPositionMax = 30.5;
                axis.LimitPositionMin = -18.5;
            }
            else if(value == 100) 
            {
                // Combines the upper reference of the 2 case with the lower reference of the 3
                // case, giving the widest range, from -18.5 to 320.5.
                axis.ReferenceMachine = 320;
                axis.SecondReferenceMachine = -18;
                axis.LimitPositionMax = 320.5;
                axis.LimitPositionMin = -18.5;
            }
        }
        public override double DefaultWorkingDiameterCAxis => 0;
        public override double ToolCallTime => 0.14;
        public override bool IsRightToLeftMaterial => false;
        /// <summary>
        /// A new list on each read. The names match the UsualName of four linear axes in Axes; the
        /// Y axis has an empty name and does not appear.
        /// </summary>
        public override IList<string> ACBPlusFunctionPossibleAxes => new List<string> { "X", "U", "C1", "C2" };
    }
}

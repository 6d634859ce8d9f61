/*
 * Describes one Swiss-type lathe configuration to the rest of the program by overriding
 * MachineBase members with fixed data: two linear axes, one spindle, one turret tool system, six
 * positions, six drawing locations, functionality flags, identifiers in several external enums,
 * and motion constants. Most collection properties build their list or dictionary on first read
 * and store it in a field. They return that same instance afterwards, so changes a caller makes to
 * it stay visible to later readers. Scalar properties return a constant on every read. MCodes and
 * MachineVariables hand their first build to base-class initializers, and Language builds a fresh
 * parser on each read around the shared FeatureManagement instance.
 */
namespace TISIS.Machines.SwissGT13V3_6Base
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel.Composition;
	using ISOTextEditor.Data;
	using Obnotec.TISIS.Database.Model;
	using Obnotec.TISIS.ISOAnalyzer.Data.Features;
	using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissGT13V3_6;
	using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
	using Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture;
	using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
	using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissGT13V3_6;
	using Obnotec.TISIS.Common.License;
	using Obnotec.TISIS.Common.Model;
	using Obnotec.TISIS.Database;
	using Obnotec.TISIS.Database.ArticleRules;
	using TISIS.MachineBackend.Common.Enums;
	using static SolroTro.ServiceInterface.DataModel.MachineInfos;

    /// <summary>
    /// Exported through MEF under the IMachine contract. A composition container that scans this
    /// assembly can therefore create it as one of the available machines without any direct
    /// reference to this class. For that, the container needs the public parameterless constructor
    /// below.
    /// </summary>
    [Export(typeof(IMachine))]
    public class SwissGT13V3_6Base : MachineBase
    {
        #region Constructor

        /// <summary>
        /// Empty because every member builds its data lazily in its own getter, so no field needs
        /// to be set here. Keeping the constructor parameterless is what lets the MEF export create
        /// the instance.
        /// </summary>
        public SwissGT13V3_6Base()
        {

        }

        #endregion
        
        #region IMachine Implementation

        public override ArticleRulesBase ArticleRules
        {
            // The ?? operator creates GT13V3_6ArticleRules only when the field is still null and
            // stores it in the same expression. Every later read therefore returns the same
            // object.
            get { return m_ArticleRules ?? (m_ArticleRules = new GT13V3_6ArticleRules()); }
        }

        public override IList<Axis> Axes
        {
            // Two axes, X first and Z second, both on path 1 with the same RapidFeedSpeed of 31200
            // and an empty IncrementalName. Index 0 is X and index 1 is Z for as long as nobody
            // reorders the cached list.
            get
            {
                // Z travels from -213 to 661, a span of 874, and its ReferenceProgram of 661
                // equals its LimitPositionMax. Its ReferenceMachine is 236 and its
                // SecondReferenceMachine is 61. Its RotaryAxisDirection is (0, 0, 1), a unit
                // vector along positive Z.
                return m_Axes ?? (m_Axes = new List<Axis>
                                               {
                                                   new Axis
                                                       {
                                                           // X is flagged as a diameter axis, and Z below is
                                                           // not. Its limits run from -21 to 103, a span of
                                                           // 124, with ReferenceProgram 82 inside that span.
                                                           // Its RotaryAxisDirection is (-1, 0, 0), a unit
                                                           // vector pointing along negative X.
                                                           Type = EnumAxisType.Linear,
                                                           IsProgrammable = true,
                                                           Direction = EnumAxisDirection.X,
                                                           UsualName = "X",
                                                           TableName = "X",
                                                           Name = "X",
                                                           ReferenceProgram = 82.000,
                                                           ReferenceMachine = 209.000,
                                                           SecondReferenceMachine = 339.000,
                                                           LimitPositionMin = -21.000,
                                                           LimitPositionMax = 103.000,
                                                           RapidFeedSpeed = 31200,
                                                           IsDiameterAxis = true,
                                                           PathNumber = 1,
                                                           IncrementalName = "",
                                                           RotaryAxisDirection = new List<double> { -1, 0, 0 }
                                                       },
                                                   new Axis
                                                       {
                                                           Type = EnumAxisType.Linear,
                                                           IsProgrammable = true,
                                                           Direction = EnumAxisDirection.Z,
                                                           UsualName = "Z",
                                                           TableName = "Z",
                                                           Name = "Z",
                                                           ReferenceProgram = 661.000,
                                                           ReferenceMachine = 236.000,
                                                           SecondReferenceMachine = 61.000,
                                                           LimitPositionMin = -213.000,
                                                           LimitPositionMax = 661.000,
                                                           RapidFeedSpeed = 31200,
                                                           IsDiameterAxis = false,
                                                           PathNumber = 1,
                                                           IncrementalName = "",
                                                           RotaryAxisDirection = new List<double> { 0, 0, 1 }
                                                       }
                                               });
            }
        }

        public override FeaturesManagementBase FeatureManagement
        {
            // Cached in the same way as ArticleRules. Language hands this same instance to every
            // parser it creates, so all of them and any other caller of FeatureManagement work on
            // one FeaturesManagementSwissGT13V3_6 object.
            get { return m_FeatureManagement ?? (m_FeatureManagement = new FeaturesManagementSwissGT13V3_6()); }
        }

        public override bool IsExistingMachine
        {
            // Constant true, with no state consulted.
            get { return true; }
        }

        public override ILanguage Language
        {
            // Unlike the cached members, this getter creates a new SwissGt13V3_6ISO on every read,
            // passing 0 as the first argument and the cached FeatureManagement. Two reads give two
            // parser objects, so a caller that needs one parser across several calls has to keep
            // the returned object itself.
            get { return new SwissGt13V3_6ISO(0, FeatureManagement); }
        }

        public override EnumLicenseOptions LicenseOption
        {
            // Ties this machine to the STD_MACHINES license option on every read.
            get { return EnumLicenseOptions.STD_MACHINES; }
        }
        public override IList<Location> Locations
        {
            get
            {
                // Six locations with references G, P1, P2, M1, M2 and M3, each unique in the list
                // and drawn as a 100 by 100 rectangle at LocationDrawX and LocationDrawY. The list
                // keeps the order written here.
                return m_Locations ?? (m_Locations = new List<Location>
                                                         {
                                                             new Location
                                                                 {
                                                                     // G lies furthest left at x = -920. P1 and P2 have
                                                                     // negative drawing y (-168 and -174), while M1 and
                                                                     // M2 have positive y (295 and 276), so those two
                                                                     // pairs sit on opposite sides of the drawing. M3 has
                                                                     // drawing position (0, 0).
                                                                     LocationReference = "G",
                                                                     LocationDescription = "Convoyeur avant de récupération de pièces",
                                                                     LocationDrawX = -920,
                                                                     LocationDrawY = -150,
                                                                     WidthRectangle = 100,
                                                                     HeightRectangle = 100
                                                                 },
                                                             new Location
                                                                 {
                                                                     LocationReference = "P1",
                                                                     LocationDescription = "Couloir bas avant 2",
                                                                     LocationDrawX = -650,
                                                                     LocationDrawY = -168,
                                                                     WidthRectangle = 100,
                                                                     HeightRectangle = 100
                                                                 },
                                                             new Location
                                                                 {
                                                                     LocationReference = "P2",
                                                                     LocationDescription = "Couloir haut avant 3",
                                                                     LocationDrawX = -371,
                                                                     LocationDrawY = -174,
                                                                     WidthRectangle = 100,
                                                                     HeightRectangle = 100
                                                                 },
                                                             new Location
                                                                 {
                                                                     LocationReference = "M1",
                                                                     LocationDescription = "Couloir arrière 1 et 4 en option",
                                                                     LocationDrawX = -380,
                                                                     LocationDrawY = 295,
                                                                     WidthRectangle = 100,
                                                                     HeightRectangle = 100
                                                                 },
                                                             new Location
                                                                 {
                                                                     LocationReference = "M2",
                                                                     LocationDescription = "Couloir arrière 5 et 6 en option",
                                                                     LocationDrawX = -625,
                                                                     LocationDrawY = 276,
                                                                     WidthRectangle = 100,
                                                                     HeightRectangle = 100
                                                                 },
                                                             new Location
                                                                 {
                                                                     LocationReference = "M3",
                                                                     LocationDescription = "Couloir arrière en option",
                                                                     LocationDrawX = 0,
                                                                     LocationDrawY = 0,
                                                                     WidthRectangle = 100,
                                                                     HeightRectangle = 100
                                                                 },
                                                         });
            }
        }

        public override IDictionary<EnumFunctionalitiesType, bool> MachineFunctionalities
        {
            get
            {
                // Only three functionalities are listed, each mapped to true. Any other
                // EnumFunctionalitiesType value is absent unless a caller adds it. For an absent
                // value, the Dictionary indexer throws KeyNotFoundException and TryGetValue
                // returns false.
                return m_MachineFunctionalities ?? (m_MachineFunctionalities = new Dictionary<EnumFunctionalitiesType, bool>
                                                                                   {
                                                                                       { EnumFunctionalitiesType.LocationForRecuperation, true },
                                                                                       { EnumFunctionalitiesType.LivePositions, true },
                                                                                       { EnumFunctionalitiesType.ReferencedShadedPieces, true },
                                                                                   });
            }
        }

        public override IList<MachineParameter> MachineParameters
        {
            // Starts as an empty list rather than null. Because the list is cached, parameters a
            // caller adds stay in it for later reads on this instance.
            get { return (m_MachineParameters ?? (m_MachineParameters = new List<MachineParameter>())); }
        }

        /// <summary>
        /// Get the list of positions
        /// </summary>
        public override IList<Position> Positions
        {
            get
            {
                // Six positions numbered 1 to 6, with descriptions P1 to P6 and
                // ToolSystemIdentifier 8 to 13 rising in step with Number (identifier = Number +
                // 7). All share a 30 by 30 size, DisplayPosition 0, corner (0, -200) and
                // MachineCoordinateZ 0. Only the identifier, number, description and machine X and
                // Y differ.
                return m_Positions ?? (m_Positions = new List<Position>
                                                         {
                                                             new Position
                                                                 {
                                                                     // MachineCoordinateX falls from 913 here to 685 at
                                                                     // the sixth position, in steps of 46, 39, 46, 48 and
                                                                     // 49. MachineCoordinateY moves only from -170 to
                                                                     // -167 over the same six entries.
                                                                     ToolSystemIdentifier = 8,
                                                                     Number = 1,
                                                                     Description = "P1",
                                                                     DisplayPosition = 0,
                                                                     Height = 30,
                                                                     Width = 30,
                                                                     YCorner = -200,
                                                                     XCorner = 0,
                                                                     MachineCoordinateX = 913,
                                                                     MachineCoordinateY = -170,
                                                                     MachineCoordinateZ = 0
                                                                 },
                                                             new Position
                                                                 {
                                                                     ToolSystemIdentifier = 9,
                                                                     Number = 2,
                                                                     Description = "P2",
                                                                     DisplayPosition = 0,
                                                                     Height = 30,
                                                                     Width = 30,
                                                                     YCorner = -200,
                                                                     XCorner = 0,
                                                                     MachineCoordinateX = 867,
                                                                     MachineCoordinateY = -170,
                                                                     MachineCoordinateZ = 0
                                                                 },
                                                             new Position
                                                                 {
                                                                     ToolSystemIdentifier = 10,
                                                                     Number = 3,
                                                                     Description = "P3",
                                                                     DisplayPosition = 0,
                                                                     Height = 30,
                                                                     Width = 30,
                                                                     YCorner = -200,
                                                                     XCorner = 0,
                                                                     MachineCoordinateX = 828,
                                                                     MachineCoordinateY = -169,
                                                                     MachineCoordinateZ = 0
                                                                 },
                                                             new Position
                                                                 {
                                                                     ToolSystemIdentifier = 11,
                                                                     Number = 4,
                                                                     Description = "P4",
                                                                     DisplayPosition = 0,
                                                                     Height = 30,
                                                                     Width = 30,
                                                                     YCorner = -200,
                                                                     XCorner = 0,
                                                                     MachineCoordinateX = 782,
                                                                     MachineCoordinateY = -169,
                                                                     MachineCoordinateZ = 0
                                                                 },
                                                             new Position
                                                                 {
                                                                     ToolSystemIdentifier = 12,
                                                                     Number = 5,
                                                                     Description = "P5",
                                                                     DisplayPosition = 0,
                                                                     Height = 30,
                                                                     Width = 30,
                                                                     YCorner = -200,
                                                                     XCorner = 0,
                                                                     MachineCoordinateX = 734,
                                                                     MachineCoordinateY = -168,
                                                                     MachineCoordinateZ = 0
                                                                 },
                                                             new Position
                                                                 {
                                                                     ToolSystemIdentifier = 13,
                                                                     Number = 6,
                                                                     Description = "P6",
                                                                     DisplayPosition = 0,
                                                                     Height = 30,
                                                                     Width = 30,
                                                                     YCorner = -200,
                                                                     XCorner = 0,
                                                                     MachineCoordinateX = 685,
                                                                     MachineCoordinateY = -167,
                                                                     MachineCoordinateZ = 0
                                                                 }
                                                         });
            }
        }

        /// <summary>
        /// Get the list of tool system
        /// Each tool system has a list of position
        /// </summary>
        public override IList<ToolSystem> ToolSystems
        {
            get
            {
                // A single tool system of type TurretWithDrive on path 1, with Identifier 1 and
                // DisplayGroup and DisplayPosition 0. Its ImagePath names an SVG file, and its
                // Description matches that file's base name.
                return m_ToolSystems ?? (m_ToolSystems = new List<ToolSystem>
                                                             {
                                                                 new ToolSystem
                                                                     {
                                                                         Identifier = 1,
                                                                         Type = EnumToolSystemType.TurretWithDrive,
                                                                         DisplayGroup = 0,
                                                                         DisplayPosition = 0,
                                                                         ImagePath = "Inside_6P_2_x.svg",
                                                                         Description = "Inside_6P",
                                                                         PathNumber = 1
                                                                     }
                                                             });
            }
        }

        /// <summary>
        /// Get the list of synchronized group
        /// </summary>
        public override IList<SynchronizedGroup> SynchronizedGroups
        {
            // Empty and cached, as MachineParameters is, so a non-null list is returned even
            // though no groups are defined.
            get { return (m_SynchronizedGroups ?? (m_SynchronizedGroups = new List<SynchronizedGroup>())); }

        }

        /// <summary>
        /// Get the list of spindle
        /// </summary>
        public override IList<Spindle> Spindles
        {
            get
            {
                // One spindle of type Material on path 1, with Number 1 and the name S1 used for
                // all three name fields. Spindles[0] is the only entry.
                return m_Spindles ?? (m_Spindles = new List<Spindle>
                                                       {
                                                           new Spindle
                                                               {
                                                                   // Rotation speed is bounded to the range 50 to 6000.
                                                                   // LimitUsingSpeedSpindle sets
                                                                   // PurcentTimePossibiltyUsing to 30 with a
                                                                   // ReferenceSpeed of 4000, which is two thirds of the
                                                                   // 6000 maximum.
                                                                   UsualName = "S1",
                                                                   Name = "S1",
                                                                   SpindleTableName = "S1",
                                                                   MinimumRotationSpeed = 50,
                                                                   MaximumRotationSpeed = 6000,
                                                                   Number = 1,
                                                                   PathNumber = 1,
                                                                   SpindleType = EnumSpindleType.Material,
                                                                   LimitUsingSpeedSpindle = new LimitUsingSpeedSpindle
                                                                                                {
                                                                                                    PurcentTimePossibiltyUsing = 30,
                                                                                                    ReferenceSpeed = 4000
                                                                                                }
                                                               }
                                                       });
            }
        }

        public override Obnotec.DNCLib.EnumMachineType DncLibMachineType
        {
            // This getter, EnumMachineTemplate and TRIMachineType each return the GT13_6 entry of
            // a different enum, so the machine is identified separately in each of those three
            // enums.
            get { return Obnotec.DNCLib.EnumMachineType.SWISSGT13_6; }
        }

        public override EnumMachineTemplates EnumMachineTemplate
        {
            get { return EnumMachineTemplates.GT13_6; }
        }

        public override EnumMachineType TRIMachineType
        {
            get { return EnumMachineType.GT13_6; }
        }

        public override Obnotec.DNCLib.EnumMachineSubtype ParentMachineSubtype
        {
            // Returns None, so this subtype reports no parent subtype.
            get { return Obnotec.DNCLib.EnumMachineSubtype.None; }
        }

        public override Obnotec.DNCLib.EnumMachineSubtype MachineSubtype
        {
            // Returns the DNCLib subtype entry that carries the same name as this class.
            get { return Obnotec.DNCLib.EnumMachineSubtype.SwissGT13V3_6Base; }
        }

        public override bool DefaultMachine
        {
            // Constant true, so this class reports itself as a default machine.
            get { return true; }
        }

        public override EnumMachineFamily MachineFamily
        {
            // Places this machine in the SwissGT family.
            get { return EnumMachineFamily.SwissGT; }
        }

        public override int MastercamId
        {
            // Fixed integer identifier, returned unchanged on every read.
            get { return 87; }
        }

        public override int MastercamBusinessFamilyLicense
        {
            // Fixed integer for the Mastercam business family license, returned unchanged on every
            // read.
            get { return 60; }
        }

        public override double TableSamplingTime
        {
            // Returns the constant 1.
            get { return 1; }
        }

        public override double Acceleration
        {
            // Constant 1. SuperExactStopAcceleration reads this property, so changing this value
            // changes both.
            get { return 1; }
        }
        public override double SuperExactStopAcceleration
        {
            // Defined through Acceleration rather than as its own constant, so the two properties
            // always return the same value, currently 1.
            get { return Acceleration; }
        }

        public override double MaxAngularAcceleration
        {
            // Returns the constant 1, the same value as Acceleration, but held separately, so
            // changing one does not change the other.
            get { return 1; }
        }

        public override double MaxAngularSpeed
        {
            // Returns the constant 20000.
            get { return 20000; }
        }

        public override double ChordToleranceContinuousMode
        {
            // Equals ToleranceContinuousMode below; both are 0.005 but written as separate
            // constants, so each must be changed on its own.
            get { return 0.005; }
        }

        public override double ToleranceContinuousMode
        {
            get { return 0.005; }
        }

        public override double MaximalAngleContinuousMode
        {
            // The maximal angle for continuous mode is the constant 10.
            get { return 10; }
        }

        public override EnumPostProcessor PostProcessor
        {
            // Selects the IsoOutput post-processor.
            get { return EnumPostProcessor.IsoOutput; }
        }

        public override IList<Channel> Channels
        {
            // No channels are defined. An empty, cached list is returned rather than null, so
            // callers can enumerate it without a null check.
            get { return m_Channels ?? (m_Channels = new List<Channel>()); }
        }

        /// <summary>
        /// Gets the mcode for the given family
        /// </summary>
        public override IDictionary<long, List<MCodeChannel>> MCodes
        {

            // Built on first read by the base class's InitializeMCodes and then stored. The
            // initializer runs again only if the field is set back to null.
            get { return m_MCodes ?? (m_MCodes = base.InitializeMCodes()); }
        }

        /// <summary>
        /// get the machine varables
        /// </summary>
        public override IDictionary<int, double> MachineVariables
        {
            // Follows the same pattern as MCodes, using the base class's InitMachineVariables for
            // the first build and caching the result.
            get { return m_MachineVariables ?? (m_MachineVariables = base.InitMachineVariables()); }
        }

        public override IList<ToolsReferencePointGeometry> ToolsReferencePointGeometries
        {
            // Empty, cached list that is never null from this getter.
            get { return m_ToolsReferencePointGeometries ?? (m_ToolsReferencePointGeometries = new List<ToolsReferencePointGeometry>()); }
        }

        public override string MachineTreeFileName
        {
            // Returns null rather than a file name, so any caller reading it has to handle a null
            // value.
            get { return null; }
        }

        public override double DefaultWorkingDiameterCAxis
        {
            // Returns the constant 27.5 as the default working diameter for the C axis.
            get { return 27.5; }
        }

        public override double ToolCallTime
        {
            // Returns the constant 0.12 as the tool call time.
            get { return 0.12; }
        }

        public override IList<PresetterFormula> PresetterFormulas
        {
            // Empty, cached list of presetter formulas. Formulas a caller adds remain for later
            // reads on this instance.
            get { return m_PresetterFormulas ?? (m_PresetterFormulas = new List<PresetterFormula>()); }
        }

        #endregion
    }
}

/*
 * Describes one two-path machine as fixed data for the MachineBase framework, and exports it so
 * composition can find it as an IMachine. The data covers axes, spindles, tool systems, tool
 * positions, screen locations, motion limits and licensing. Most collections are built on first
 * read with the ?? pattern and stored in the base-class m_ fields, so later reads return the same
 * instances and any edits to them persist. BushTypeRule is the one piece of behaviour:
 * InitMachineConfigurationRules registers it under a string key, and when invoked it rewrites the
 * reference points and stroke limits of an Axis according to a numeric setting.
 */
using ISOTextEditor.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDT26_5_SII;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26SII_ISO_C;
using Obnotec.TISIS.Common.License;
using Obnotec.TISIS.Common.Model;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.ArticleRules;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using static SolroTro.ServiceInterface.DataModel.MachineInfos;
using TISIS.MachineBackend.Common.Enums;

namespace TISIS.Machines.SwissDT26_5_SII_ISO_C
{
    /// <summary>
    /// The MEF Export attribute registers the class under the IMachine contract, so a composition
    /// container can create and list it without a direct reference; removing the attribute or
    /// changing the contract type hides the machine from that discovery.
    /// </summary>
    [Export(typeof(IMachine))]
    public class SwissDT26_5_SII_ISO_C : MachineBase
    {
        #region Constructor

        /// <summary>
        /// Left empty because every property either returns a constant or builds its collection
        /// lazily on first access, so construction itself allocates nothing.
        /// </summary>
        public SwissDT26_5_SII_ISO_C()
        {
        }

        #endregion Constructor
        #region Properties

        /// <summary>
        /// Created on first read and cached in m_ArticleRules, so every caller shares one
        /// DT_26_5_SIIArticleRules instance.
        /// </summary>
        public override ArticleRulesBase ArticleRules => m_ArticleRules ?? (m_ArticleRules = new DT_26_5_SIIArticleRules());

        /// <summary>
        /// Seven axes in total: linear X, Z and Y plus rotary C belong to path 1, and linear Zb and
        /// Xb plus rotary Cb belong to path 2. IncrementalName reuses the same letters (I, W, H) on
        /// both paths, so PathNumber is what separates them.
        /// </summary>
        public override IList<Axis> Axes
        {
            // The list is built once and stored in m_Axes. BushTypeRule and other callers then
            // change these same Axis objects rather than copies.
            get => m_Axes ?? (m_Axes = new List<Axis>
            {
                new Axis    {
                    // X on path 1 has limits of -18.5 to 360.5, which frame both references (360
                    // and 120) with a 0.5 margin on each side. ReferenceMachine,
                    // SecondReferenceMachine, LimitPositionMin and LimitPositionMax are the four
                    // fields BushTypeRule overwrites on the Axis it is given.
                    Type = EnumAxisType.Linear ,
                    UsualName = "X",
                    TableName = "X",
                    Name = "LM",
                    IsProgrammable = true,
                    Direction =  EnumAxisDirection.Negative,
                    ReferenceProgram = 0,
                    ReferenceMachine =  360,
                    SecondReferenceMachine = 120,
                    LimitPositionMin = -18.5,
                    LimitPositionMax = 360.5,
                    RapidFeedSpeed = 20000,
                    IsDiameterAxis = false,
                    PathNumber = 1, IncrementalName = "I",
                }, 
                new Axis    {
                    Type = EnumAxisType.Linear ,
                    UsualName = "Z",
                    TableName = "Z",
                    Name = "IS",
                    IsProgrammable = true,
                    Direction = EnumAxisDirection.Positive,
                    ReferenceProgram = 0,
                    ReferenceMachine =  140,
                    SecondReferenceMachine = 140,
                    LimitPositionMin = 52,
                    LimitPositionMax = 140.5,
                    RapidFeedSpeed = 20000,
                    IsDiameterAxis = true,
                    PathNumber = 1, IncrementalName = "W",
                }, 
                new Axis    {
                    Type =  EnumAxisType.Linear ,
                    UsualName = "Y",
                    TableName = "Y",
                    Name = "EL",
                    IsProgrammable = true,
                    Direction = EnumAxisDirection.Right,
                    ReferenceProgram = 0,
                    ReferenceMachine =  -89,
                    SecondReferenceMachine = -89,
                    LimitPositionMin = -90.5,
                    LimitPositionMax = 241.5,
                    RapidFeedSpeed = 20000,
                    IsDiameterAxis = false,
                    PathNumber = 1, IncrementalName = "J",
                }, 
                new Axis
                {
                    Type = EnumAxisType.Linear ,
                    UsualName = "Zb",
                    TableName = "Zb",
                    Name = "IS",
                    IsProgrammable = true,
                    Direction = EnumAxisDirection.Positive,
                    ReferenceProgram = 0,
                    ReferenceMachine =  0,
                    SecondReferenceMachine = 0,
                    LimitPositionMin = -0.5,
                    LimitPositionMax = 320.5,
                    RapidFeedSpeed = 20000,
                    IsDiameterAxis = true,
                    PathNumber = 2, IncrementalName = "W",
                }, 
                new Axis    {
                    Type = EnumAxisType.Linear ,
                    UsualName = "Xb",
                    TableName = "Xb",
                    Name = "LM",
                    IsProgrammable = true,
                    Direction =  EnumAxisDirection.Negative,
                    ReferenceProgram = 0,
                    ReferenceMachine =  296,
                    SecondReferenceMachine =  296,
                    LimitPositionMin = 33.5,
                    LimitPositionMax = 296.5,
                    RapidFeedSpeed = 20000,
                    IsDiameterAxis =  false,
                    PathNumber = 2, IncrementalName = "I",
                }, 
                new Axis    {
                    Type = EnumAxisType.RotaryAxis ,
                    UsualName = "C",
                    TableName = "C",
                    Name = "B1",
                    IsProgrammable = true,
                    Direction =  EnumAxisDirection.Counterclockwise,
                    ReferenceProgram = 0,
                    ReferenceMachine =  0,
                    SecondReferenceMachine =  0,
                    LimitPositionMin = 0,
                    LimitPositionMax =  0,
                    RapidFeedSpeed = 2880000,
                    IsDiameterAxis = false,
                    PathNumber = 1, IncrementalName = "H",
                    AssociateSpindleName = "B1",
                }, 
                new Axis
                {
                    Type = EnumAxisType.RotaryAxis ,
                    UsualName = "Cb",
                    TableName = "Cb",
                    Name = "B1",
                    IsProgrammable = true,
                    Direction = EnumAxisDirection.Counterclockwise,
                    ReferenceProgram = 0,
                    ReferenceMachine =  0,
                    SecondReferenceMachine = 0,
                    LimitPositionMin = 0,
                    LimitPositionMax =  0,
                    RapidFeedSpeed = 2880000,
                    IsDiameterAxis = false,
                    PathNumber = 2, IncrementalName = "H",
                    AssociateSpindleName = "B2",
                }
            });
        }

        /// <summary>
        /// Built once and cached. Language passes this same instance into every language object it
        /// creates, so feature state stays shared between them.
        /// </summary>
        public override FeaturesManagementBase FeatureManagement => m_FeatureManagement ?? (m_FeatureManagement = new FeaturesManagementSwissDT26_5_SII());

        /// <summary>
        /// A constant true, which marks this definition as an existing machine for the base class.
        /// </summary>
        public override bool IsExistingMachine => true;

        /// <summary>
        /// Not cached, so each read builds a new SwissDT26SII_ISO_C. The constructor receives the
        /// literal 2 and the shared FeatureManagement.
        /// </summary>
        public override ILanguage Language => new SwissDT26SII_ISO_C(2, FeatureManagement);

        /// <summary>
        /// Ties the machine to the ADV_MACHINES license option.
        /// </summary>
        public override EnumLicenseOptions LicenseOption => EnumLicenseOptions.ADV_MACHINES;

        /// <summary>
        /// Screen rectangles for drawing. The nine path-1 entries at X 76, 192, 308 … 1004 (116
        /// apart, each 116 wide) line up with the XCorner values of turret positions 11–19.
        /// CounterSpindle, SpindleBox4/3/2 and BarFeeder share their corners with positions 51–54
        /// and 61.
        /// </summary>
        public override IList<Location> Locations
        {
            // Five of the Ch2 entries have all-zero coordinates and size. The visible entries keep
            // the 116-pixel step, for example ManualDataInputCh2MS1 at 656 follows MS4 at 540.
            get => m_Locations ?? (m_Locations = new List<Location>()
            {
                new Location{LocationReference = "ManualDataInput", LocationDescription = "TISISManualDataInput",LocationDrawX = 76 ,   LocationDrawY = 20   , WidthRectangle = 116      , HeightRectangle = 300},
                new Location{LocationReference = "ManualDataInputMS1", LocationDescription = "TISISManualDataInputMS1",LocationDrawX = 192 ,   LocationDrawY = 20   , WidthRectangle = 116      , HeightRectangle = 300},
                new Location{LocationReference = "ManualDataInputMS2", LocationDescription = "TISISManualDataInputMS2",LocationDrawX = 308 ,   LocationDrawY = 20   , WidthRectangle = 116      , HeightRectangle = 300},
                new Location{LocationReference = "ManualDataInputMS3", LocationDescription = "TISISManualDataInputMS3",LocationDrawX = 424 ,   LocationDrawY = 20   , WidthRectangle = 116      , HeightRectangle = 300},
                new Location{LocationReference = "ManualDataInputMS4", LocationDescription = "TISISManualDataInputMS4",LocationDrawX = 540, LocationDrawY = 20, WidthRectangle = 116      , HeightRectangle = 300},
                new Location{LocationReference = "ManualDataInputCh2", LocationDescription = "TISISManualDataInputCh2",LocationDrawX =  0, LocationDrawY = 0, WidthRectangle = 0      , HeightRectangle = 0},
                new Location{LocationReference = "ManualDataInputCh2MS1", LocationDescription = "TISISManualDataInputCh2MS1",LocationDrawX = 656 ,   LocationDrawY = 20   , WidthRectangle = 116      , HeightRectangle = 300},
                new Location{LocationReference = "ManualDataInputCh2MS2", LocationDescription = "TISISManualDataInputCh2MS2",LocationDrawX =  0, LocationDrawY = 0, WidthRectangle = 0      , HeightRectangle = 0},
                new Location{LocationReference = "ManualDataInputCh2MS3", LocationDescription = "TISISManualDataInputCh2MS3",LocationDrawX = 772, LocationDrawY = 20, WidthRectangle = 116      , HeightRectangle = 300},
                new Location{LocationReference = "ManualDataInputCh2MS4", LocationDescription = "TISISManualDataInputCh2MS4",LocationDrawX =  0, LocationDrawY = 0, WidthRectangle = 0      , HeightRectangle = 0},
                new Location{LocationReference = "ManualDataInputCh2MS5", LocationDescription = "TISISManualDataInputCh2MS5",LocationDrawX = 888, LocationDrawY = 20, WidthRectangle = 116      , HeightRectangle = 300},
                new Location{LocationReference = "ManualDataInputCh2MS6", LocationDescription = "TISISManualDataInputCh2MS6",LocationDrawX =  0, LocationDrawY = 0, WidthRectangle = 0      , HeightRectangle = 0},
                new Location{LocationReference = "ManualDataInputCh2MS7", LocationDescription = "TISISManualDataInputCh2MS7",LocationDrawX =1004, LocationDrawY = 20, WidthRectangle = 116      , HeightRectangle = 300},
                new Location{LocationReference = "CounterSpindle", LocationDescription = "TISISCounterSpindle",LocationDrawX = 910, LocationDrawY = 80   , WidthRectangle = 280      , HeightRectangle = 600},
                new Location{LocationReference = "SpindleBox4", LocationDescription = "TISISSpindleBox4",LocationDrawX = 630, LocationDrawY =   80   , WidthRectangle = 280      , HeightRectangle = 600},
                new Location{LocationReference = "SpindleBox3", LocationDescription = "TISISSpindleBox3",LocationDrawX = 350, LocationDrawY =   80   , WidthRectangle = 280      , HeightRectangle = 600},
                new Location{LocationReference = "SpindleBox2", LocationDescription = "TISISSpindleBox2",LocationDrawX =  70, LocationDrawY =  80   , WidthRectangle = 280      , HeightRectangle = 600},
                new Location{LocationReference = "BarFeeder", LocationDescription = "TISISBarFeeder",LocationDrawX = 900, LocationDrawY = 590   , WidthRectangle = 120      , HeightRectangle = 320}
            });
        }

        /// <summary>
        /// Starts as an empty dictionary, stored on first read, so this machine declares no
        /// functionalities by default.
        /// </summary>
        public override IDictionary<EnumFunctionalitiesType, bool> MachineFunctionalities => m_MachineFunctionalities ?? (m_MachineFunctionalities = new Dictionary<EnumFunctionalitiesType, bool>());

        /// <summary>
        /// An empty, cached list, so the machine defines no parameters of its own.
        /// </summary>
        public override IList<MachineParameter> MachineParameters => m_MachineParameters ?? (m_MachineParameters = new List<MachineParameter>());

        /// <summary>
        /// Tool positions grouped by ToolSystemIdentifier: 1 for numbers 11–19, 5 for 51–54 and 6
        /// for 61. Each Number begins with its tool-system digit, and DisplayPosition restarts at 1
        /// within each group.
        /// </summary>
        public override IList<Position> Positions
        {
            // For positions 11–19, MachineCoordinateY steps by 38 (-76, -38, 0), then by 46 to 46,
            // then by 38 again up to 236. Positions 51–54 step MachineCoordinateX by 76 (316 →
            // 544) at a fixed Z of 175, while their XCorner runs downward from 910 to 70 in steps
            // of 280.
            get => m_Positions ?? (m_Positions = new List<Position>()
            {
                new Position{ToolSystemIdentifier = 1, Number = 11, Description = "TISISTurret12Position1",               DisplayPosition = 1, Height = 300, Width = 116,  YCorner = 20, XCorner =  76 , MachineCoordinateX =    0, MachineCoordinateY =  -76, MachineCoordinateZ =    0},
                new Position{ToolSystemIdentifier = 1, Number = 12, Description = "TISISTurret12Position2",               DisplayPosition = 2, Height = 300, Width = 116,  YCorner = 20, XCorner =  192,  MachineCoordinateX =    0, MachineCoordinateY =  -38, MachineCoordinateZ =    0},
                new Position{ToolSystemIdentifier = 1, Number = 13, Description = "TISISTurret12Position3",              DisplayPosition = 3, Height = 300, Width = 116,  YCorner = 20, XCorner =  308 , MachineCoordinateX =    0, MachineCoordinateY =    0, MachineCoordinateZ =    0},
                new Position{ToolSystemIdentifier = 1, Number = 14, Description ="TISISTurret12Position4",               DisplayPosition = 4, Height = 300, Width = 116,  YCorner = 20, XCorner =  424 , MachineCoordinateX =    0, MachineCoordinateY =   46, MachineCoordinateZ =    0},
                new Position{ToolSystemIdentifier = 1, Number = 15, Description = "TISISTurret12Position5",               DisplayPosition = 5, Height = 300, Width = 116,  YCorner = 20, XCorner =  540 , MachineCoordinateX =    0, MachineCoordinateY =   84, MachineCoordinateZ =    0},
                new Position{ToolSystemIdentifier = 1, Number = 16, Description = "TISISTurret12Position6",               DisplayPosition = 6, Height = 300, Width = 116,  YCorner = 20, XCorner =  656 , MachineCoordinateX =    0, MachineCoordinateY =  122, MachineCoordinateZ =    0},
                new Position{ToolSystemIdentifier = 1, Number = 17, Description = "TISISTurret12Position7",               DisplayPosition = 7, Height = 300, Width = 116,  YCorner = 20, XCorner =  772 , MachineCoordinateX =    0, MachineCoordinateY =  160, MachineCoordinateZ =    0},
                new Position{ToolSystemIdentifier = 1, Number = 18, Description = "TISISTurret12Position8",               DisplayPosition = 8, Height = 300, Width = 116,  YCorner = 20, XCorner =  888 , MachineCoordinateX =    0, MachineCoordinateY =  198, MachineCoordinateZ =    0},
                new Position{ToolSystemIdentifier = 1, Number = 19, Description = "TISISTurret12Position9",               DisplayPosition = 9, Height = 300, Width = 116,  YCorner = 20, XCorner = 1004, MachineCoordinateX =    0, MachineCoordinateY =  236, MachineCoordinateZ =    0},

                new Position{ToolSystemIdentifier = 5, Number = 51, Description = "TISISCounterSpindlePosition1", DisplayPosition = 1, Height = 600, Width = 280,  YCorner = 80, XCorner =  910, MachineCoordinateX =  316, MachineCoordinateY =  0, MachineCoordinateZ =    175},
                new Position{ToolSystemIdentifier = 5, Number = 52, Description = "TISISCounterSpindlePosition2", DisplayPosition = 2, Height = 600, Width = 280,  YCorner = 80, XCorner =  630, MachineCoordinateX =  392, MachineCoordinateY =  0, MachineCoordinateZ =    175},
                new Position{ToolSystemIdentifier = 5, Number = 53, Description = "TISISCounterSpindlePosition3", DisplayPosition = 3, Height = 600, Width = 280,  YCorner = 80, XCorner =  350, MachineCoordinateX =  468, MachineCoordinateY =  0, MachineCoordinateZ =    175},
                new Position{ToolSystemIdentifier = 5, Number = 54, Description = "TISISCounterSpindlePosition4", DisplayPosition = 4, Height = 600, Width = 280,  YCorner = 80, XCorner =   70, MachineCoordinateX =  544, MachineCoordinateY =  0, MachineCoordinateZ =    175},

                new Position{ToolSystemIdentifier = 6, Number = 61, Description = "TISISBarFeederPosition1",       DisplayPosition = 1, Height = 320, Width = 120,  YCorner =590, XCorner = 900, MachineCoordinateX =  121, MachineCoordinateY =   0, MachineCoordinateZ =    186}
            });
        }
        /// <summary>
        /// An empty, cached list, so no presetter formulas are defined.
        /// </summary>
        public override IList<PresetterFormula> PresetterFormulas => m_PresetterFormulas ?? (m_PresetterFormulas = new List<PresetterFormula>());

        /// <summary>
        /// Two material spindles and two tool spindles, one of each per path. B1 pairs with rotary
        /// axis C and B2 with Cb through AssociateRotaryAxisName, matching the AssociateSpindleName
        /// set on those axes.
        /// </summary>
        public override IList<Spindle> Spindles
        {
            // Speed ranges are symmetric around zero, for example -10000 to 10000 for B1, so a
            // negative value stands for the opposite direction. Numbers 1, 4, 11 and 51 identify
            // the spindles and are distinct from their names.
            get => m_Spindles ?? (m_Spindles = new List<Spindle>()
            {
                new Spindle{UsualName = "B1", Name = "B1", SpindleTableName = "B1", MinimumRotationSpeed = -10000, MaximumRotationSpeed = 10000, Number = 1, PathNumber = 1, AssociateRotaryAxisName = "C", SpindleType =  EnumSpindleType.Material},
                new Spindle{ UsualName = "B2", Name = "B2", SpindleTableName = "B2", MinimumRotationSpeed = -8000,  MaximumRotationSpeed = 8000, Number = 4, PathNumber = 2, AssociateRotaryAxisName = "Cb", SpindleType = EnumSpindleType.Material},
                new Spindle{UsualName = "CSP1", Name = "CSP1", SpindleTableName = "CSP1", MinimumRotationSpeed = -6000,  MaximumRotationSpeed = 6000, Number = 11, PathNumber = 1, SpindleType =  EnumSpindleType.Tool},
                new Spindle{UsualName = "CSP2", Name = "CSP2", SpindleTableName = "CSP2", MinimumRotationSpeed = -7500,  MaximumRotationSpeed = 7500, Number = 51, PathNumber = 2, SpindleType =  EnumSpindleType.Tool}
            });
        }

        /// <summary>
        /// Unlike the other collections, a null m_SynchronizedGroups gives back a new empty list
        /// without storing it, so entries added to the returned list are not kept for the next
        /// read.
        /// </summary>
        public override IList<SynchronizedGroup> SynchronizedGroups => m_SynchronizedGroups ?? new List<SynchronizedGroup>();

        /// <summary>
        /// Only identifiers 5 and 6 are defined here, and both belong to path 2. The Identifier
        /// values must match the ToolSystemIdentifier used by the entries in Positions.
        /// </summary>
        public override IList<ToolSystem> ToolSystems
        {
            // The two ImagePath values are relative paths under a Resources folder. They are used
            // as given, so the files must exist relative to whatever base directory the caller
            // resolves them against.
            get => m_ToolSystems ?? (m_ToolSystems = new List<ToolSystem>()
            {
                new ToolSystem{Identifier = 5      , Type = EnumToolSystemType.CounterSpindle       , DisplayGroup = 2        , DisplayPosition = 1, ImagePath = @"Resources\DT26_5_SII_ToolsSystems\ToolSystemCS.png", Description = "TISISCounterSpindle", PathNumber = 2},
                new ToolSystem{Identifier = 6      , Type = EnumToolSystemType.CounterSpindle       , DisplayGroup = 3        , DisplayPosition = 1, ImagePath = @"Resources\DT26_5_SII_ToolsSystems\BarFeeder.png", Description = "TISISBarFeeder", PathNumber=2}
            });
        }
        #endregion Properties
        #region MachineParameters

        /// <summary>
        /// Names the DNC library's machine type. The fully qualified name keeps it apart from the
        /// other EnumMachineType brought in by the static using.
        /// </summary>
        public override Obnotec.DNCLib.EnumMachineType DncLibMachineType => Obnotec.DNCLib.EnumMachineType.SWISSDT26_SII;

        #endregion MachineParameters

        #region MachineConfiguration

        /// <summary>
        /// Flags this definition as a default machine for the base class.
        /// </summary>
        public override bool DefaultMachine => true;

        /// <summary>
        /// Places the machine in the SwissDT family.
        /// </summary>
        public override EnumMachineFamily MachineFamily => EnumMachineFamily.SwissDT;

        /// <summary>
        /// Both Mastercam values are zero.
        /// </summary>
        public override int MastercamId => 0;
        public override int MastercamBusinessFamilyLicense => 0;

        /// <summary>
        /// The sampling period for table data, 0.008 in whatever time unit the base class uses.
        /// </summary>
        public override double TableSamplingTime => 0.008;

        /// <summary>
        /// Linear acceleration of 2500. SuperExactStopAcceleration reads this property, so changing
        /// it changes both.
        /// </summary>
        public override double Acceleration => 2500;
        /// <summary>
        /// Delegates to Acceleration, so it currently evaluates to 2500.
        /// </summary>
        public override double SuperExactStopAcceleration => Acceleration;
        /// <summary>
        /// The angular acceleration limit of 1000 used alongside MaxAngularSpeed.
        /// </summary>
        public override double MaxAngularAcceleration => 1000;

        /// <summary>
        /// The angular speed limit of 100.
        /// </summary>
        public override double MaxAngularSpeed => 100;

        /// <summary>
        /// Chord tolerance and path tolerance in continuous mode are both 0.010.
        /// </summary>
        public override double ChordToleranceContinuousMode => 0.010;
        public override double ToleranceContinuousMode => 0.010;

        /// <summary>
        /// A 175 threshold for the angle handled in continuous mode.
        /// </summary>
        public override double MaximalAngleContinuousMode => 175;

        /// <summary>
        /// Selects the IsoOutput post-processor.
        /// </summary>
        public override EnumPostProcessor PostProcessor => EnumPostProcessor.IsoOutput;

        #endregion MachineConfiguration

        #region MachineSpecificRules

        /// <summary>
        /// An empty, cached channel list.
        /// </summary>
        public override IList<Channel> Channels => m_Channels ?? (m_Channels = new List<Channel>());

        /// <summary>
        /// Filled once from the base method InitializeMCodes and kept in m_MCodes. Each key maps to
        /// a list of MCodeChannel entries.
        /// </summary>
        public override IDictionary<long, List<MCodeChannel>> MCodes => m_MCodes ?? (m_MCodes = InitializeMCodes());
        /// <summary>
        /// Filled once from InitMachineVariables, mapping integer variable numbers to double
        /// values.
        /// </summary>
        public override IDictionary<int, double> MachineVariables => m_MachineVariables ?? (m_MachineVariables = InitMachineVariables());

        /// <summary>
        /// One reference-point geometry per channel, channels 1 and 2, both at the origin. This
        /// matches the two path numbers used by the axes and spindles.
        /// </summary>
        public override IList<ToolsReferencePointGeometry> ToolsReferencePointGeometries =>
            m_ToolsReferencePointGeometries ?? (m_ToolsReferencePointGeometries = new List<ToolsReferencePointGeometry>()
            {
                new ToolsReferencePointGeometry {OriginX = 0, OriginY = 0, OriginZ = 0, Channel = 1},
                new ToolsReferencePointGeometry {OriginX = 0, OriginY = 0, OriginZ = 0, Channel = 2}
            });

        /// <summary>
        /// Returns null, so the machine supplies no tree file name.
        /// </summary>
        public override string MachineTreeFileName => null;

        /// <summary>
        /// Extends the rule table from the base class rather than replacing it, so rules the base
        /// class defines stay in place.
        /// </summary>
        protected override IDictionary<string, Action<List<double>, List<object>>> InitMachineConfigurationRules()
        {
            // The base call is made first because the added key must join the dictionary it
            // returns.
            var list = base.InitMachineConfigurationRules();
            // IDictionary.Add throws if the key is already present, so the base class must not
            // register "Turret12PositionDisplacement" itself. The rule is stored as a method-group
            // delegate bound to this instance.
            list.Add("Turret12PositionDisplacement", BushTypeRule);

            // Returns the same dictionary object the base class produced, now holding the extra
            // entry.
            return list;
        }

        //programmation parameters depends of the bush type
        protected void BushTypeRule(List<double> _Value, List<object> _ValueToModified)
        {
            // Both lists must hold at least one item. Only element 0 of each is read, and any
            // further entries are ignored.
            if (_Value.Count == 0 || _ValueToModified.Count == 0)
            {
                // A general Exception is thrown when either list is empty, before anything is
                // indexed.
                throw new Exception("Invalide number of parameters in inout or ouput in BushTypeRule");
            }
            // The setting arrives as a double, so each branch below uses exact floating-point
            // equality.
            var Value = _Value[0];
            // The `as` cast yields null when the first target is not an Axis, which the next check
            // turns into an exception.
            var axis = _ValueToModified[0] as Axis;

            // Stops before any field is written, so a non-Axis target leaves every object
            // unchanged.
            if (axis == null)
            {
                // Raised when the object to modify is missing or of the wrong type.
                throw new Exception("Rule off axes error");
            }

            // Only 1, 2, 3, 3.1 and 100 change anything. Any other value, such as 4 or 2.5, falls
            // through every branch and leaves the axis as it was, without an error.
            if (Value == 1)
            {
                  //programmation posotions
                axis.ReferenceMachine = 360;
                // With setting 1 the stroke runs from 119.5 to 360.5, which puts the limits 0.5
                // outside the two references 120 and 360.
                axis.SecondReferenceMachine = 120;
                axis.LimitPositionMax = 360.5;
                axis.LimitPositionMin = 119.5;
            }
            else if (Value == 2)
            {
                 //programmation posotions
                axis.ReferenceMachine = 360;
                // Setting 2 writes the same four values as setting 1, so the two settings cannot
                // be told apart in their effect on the axis.
                axis.SecondReferenceMachine = 120;
                axis.LimitPositionMax = 360.5;
                axis.LimitPositionMin = 119.5;
            }
            else if (Value == 3 || Value == 3.1)
            {
                //programmation posotions
                axis.ReferenceMachine = 37;
                // Settings 3 and 3.1 share a short stroke: references 37 and -8, limits -8.5 to
                // 47.5. The lower limit sits 0.5 below the second reference, and the upper limit
                // is 10.5 above the main reference.
                axis.SecondReferenceMachine = -8;
                axis.LimitPositionMax = 47.5;
                axis.LimitPositionMin = -8.5;
            }
            else if (Value == 100) // full stroke
            { 
                  //programmation posotions
                axis.ReferenceMachine = 360;
                // Setting 100 opens the full range from -18.5 to 360.5, with the second reference
                // at -18, just inside the lower limit.
                axis.SecondReferenceMachine = -18;
                axis.LimitPositionMax = 360.5;
                axis.LimitPositionMin = -18.5;
            }
        }

        /// <summary>
        /// Returns 0 as the default working diameter for the C axis.
        /// </summary>
        public override double DefaultWorkingDiameterCAxis => 0;

        #endregion MachineSpecificRules

        #region Last_Added

        /// <summary>
        /// The tool-call time constant is 0.14.
        /// </summary>
        public override double ToolCallTime => 0.14;

        /// <summary>
        /// Selects the DT26_SII template.
        /// </summary>
        public override EnumMachineTemplates EnumMachineTemplate => EnumMachineTemplates.DT26_SII;

        /// <summary>
        /// Fully qualified to pick the SolroTro EnumMachineType rather than the DNC library one
        /// used by DncLibMachineType.
        /// </summary>
        public override SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType TRIMachineType => SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.SWISSDT26_SII;

        /// <summary>
        /// No parent subtype is set.
        /// </summary>
        public override EnumMachineSubtype ParentMachineSubtype => EnumMachineSubtype.None;

        /// <summary>
        /// Declares its own subtype as SwissDT26_SII.
        /// </summary>
        public override EnumMachineSubtype MachineSubtype => EnumMachineSubtype.SwissDT26_SII;

        /// <summary>
        /// Builds a new list on each read. The three names match axis UsualName values (Z and X on
        /// path 1, Xb on path 2), so renaming an axis requires updating this list too.
        /// </summary>
        public override IList<string> ACBPlusFunctionPossibleAxes => new List<string> { "Z", "X", "Xb" };

        #endregion Last_Added
    }
}

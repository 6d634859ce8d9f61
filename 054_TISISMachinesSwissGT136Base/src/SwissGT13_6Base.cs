/*
 * Describes one machine configuration to the rest of the program as an IMachine: axes, spindles,
 * channels, tool systems and their positions, locations, synchronisation groups, motion limits and
 * the enums that identify the machine. Every collection property except
 * ACBPlusFunctionPossibleAxes builds its contents on first read and stores them in an inherited
 * field. Later reads return that same instance, so changes made by callers persist for the life of
 * the object, while Language and ACBPlusFunctionPossibleAxes build a new object on every read. The
 * tables refer to each other by value: positions reach tool systems through ToolSystemIdentifier,
 * channels and some axes reach spindles by name, and spindles reach rotary axes by name, so
 * renaming or renumbering one entry means updating its partners. No call order is needed; any
 * property can be read first.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using ISOTextEditor.Data;
using Obnotec.DNCLib;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissGT13_6;
using Obnotec.TISIS.Common.License;
using Obnotec.TISIS.Common.Model;
using Obnotec.TISIS.Common.StringResources;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.ArticleRules;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissGT13_6;
using TISIS.MachineBackend.Common.Enums;
using PresetterFormula = Obnotec.TISIS.Database.Model.PresetterFormula;
using TriEnumMachineType = SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType;
using Location = Obnotec.TISIS.Database.Model.Location;

namespace TISIS.Machines.SwissGT13_6Base
{
    /// <summary>
    /// The MEF Export registers this class under the IMachine contract, so a composition container
    /// can find it among other machine definitions without a direct reference; composition creates
    /// it through the implicit parameterless constructor.
    /// </summary>
    [Export(typeof(IMachine))]
    public class SwissGT13_6Base : MachineBase
    {
        #region Properties

        /// <summary>
        /// Built on the first read and stored in the inherited field; every later read returns the
        /// same GT13_6ArticleRules instance.
        /// </summary>
        public override ArticleRulesBase ArticleRules => m_ArticleRules ?? (m_ArticleRules = new GT13_6ArticleRules());

        public override IList<Axis> Axes
        {
            get
            {
                // Seven axes, built once. UsualName is not unique: three entries are called X, and
                // the two on PathNumber 0 differ from the path-1 X only by AssociateSpindleName
                // (SPINDLE2, SPINDLE3), limits and feed, so code that picks an axis from this list
                // must match on more than the name. X to X4 sit on paths 1 to 4 and alternate
                // IncrementalName U and W. Y is the only axis with IsDiameterAxis false, sits on
                // path 0 and sets no Direction.
                return m_Axes ?? (m_Axes = new List<Axis>
                {
                    new Axis
                    {
                        // Path-1 diameter axis with travel from -50 to 0.5; apart from Y, it is
                        // the only axis with non-zero reference values. The four path axes use a
                        // rapid feed of 30000, while Y and the two spindle-linked axes use 25000.
                        Type = EnumAxisType.Linear,
                        UsualName = "X",
                        TableName = "X",
                        Name = StringTISIS.X,
                        ReferenceProgram = 621.111,
                        ReferenceMachine = 749.11,
                        SecondReferenceMachine = 750,
                        LimitPositionMin = -50,
                        LimitPositionMax = 0.5,
                        RapidFeedSpeed = 30000,
                        IsDiameterAxis = true,
                        PathNumber = 1,
                        IncrementalName = StringTISIS.U,
                        Direction = EnumAxisDirection.X
                    },
                    new Axis
                    {
                        Type = EnumAxisType.Linear,
                        UsualName = "X2",
                        TableName = "X2",
                        Name = StringTISIS.X2,
                        ReferenceProgram = 0,
                        ReferenceMachine = 0,
                        SecondReferenceMachine = 0,
                        LimitPositionMin = -22,
                        LimitPositionMax = 0,
                        RapidFeedSpeed = 30000,
                        IsDiameterAxis = true,
                        PathNumber = 2,
                        IncrementalName = StringTISIS.W,
                        Direction = EnumAxisDirection.X
                    },
                    new Axis
                    {
                        Type = EnumAxisType.Linear,
                        UsualName = "X3",
                        TableName = "X3",
                        Name = StringTISIS.X,
                        ReferenceProgram = 0,
                        ReferenceMachine = 0,
                        SecondReferenceMachine = 0,
                        LimitPositionMin = -14,
                        LimitPositionMax = 0,
                        RapidFeedSpeed = 30000,
                        IsDiameterAxis = true,
                        PathNumber = 3,
                        IncrementalName = StringTISIS.U,
                        Direction = EnumAxisDirection.XB
                    },
                    new Axis
                    {
                        Type = EnumAxisType.Linear,
                        UsualName = "X4",
                        TableName = "X4",
                        Name = StringTISIS.X2,
                        ReferenceProgram = 0,
                        ReferenceMachine = 0,
                        SecondReferenceMachine = 0,
                        LimitPositionMin = 0,
                        LimitPositionMax = 0,
                        RapidFeedSpeed = 30000,
                        IsDiameterAxis = true,
                        PathNumber = 4,
                        IncrementalName = StringTISIS.W,
                        Direction = EnumAxisDirection.XB
                    },
                    new Axis
                    {
                        Type = EnumAxisType.Linear,
                        UsualName = "Y",
                        TableName = "Y",
                        Name = StringTISIS.X,
                        ReferenceProgram = -21.349,
                        ReferenceMachine = -19.405,
                        SecondReferenceMachine = -19.445,
                        LimitPositionMin = -0.5,
                        LimitPositionMax = 21.631,
                        RapidFeedSpeed = 25000,
                        IsDiameterAxis = false,
                        PathNumber = 0,
                        IncrementalName = StringTISIS.V
                    },
                    new Axis
                    {
                        Type = EnumAxisType.Linear,
                        UsualName = "X",
                        TableName = "X",
                        Name = StringTISIS.X,
                        ReferenceProgram = 0,
                        ReferenceMachine = 0,
                        SecondReferenceMachine = 0,
                        LimitPositionMin = -14,
                        LimitPositionMax = 0,
                        RapidFeedSpeed = 25000,
                        IsDiameterAxis = true,
                        PathNumber = 0,
                        IncrementalName = StringTISIS.U,
                        AssociateSpindleName = StringTISIS.SPINDLE2,
                        Direction = EnumAxisDirection.X
                    },
                    new Axis
                    {
                        Type = EnumAxisType.Linear,
                        UsualName = "X",
                        TableName = "X",
                        Name = StringTISIS.X,
                        ReferenceProgram = 0,
                        ReferenceMachine = 0,
                        SecondReferenceMachine = 0,
                        LimitPositionMin = -22,
                        LimitPositionMax = 0,
                        RapidFeedSpeed = 25000,
                        IsDiameterAxis = true,
                        PathNumber = 0,
                        IncrementalName = StringTISIS.W,
                        AssociateSpindleName = StringTISIS.SPINDLE3,
                        Direction = EnumAxisDirection.XB
                    },
                });
            }
        }

        /// <summary>
        /// Cached features object; Language passes this same instance to every language object it
        /// builds, so they all share one feature state.
        /// </summary>
        public override FeaturesManagementBase FeatureManagement
        {
            get { return m_FeatureManagement ?? (m_FeatureManagement = new FeaturesManagementSwissGT13_6()); }
        }

        public override bool IsExistingMachine => true;

        /// <summary>
        /// Unlike the cached properties, each read creates a new SwissGt13_6ISO, so two reads give
        /// two distinct objects; callers that keep state on the language must hold on to the
        /// instance they received. The value 62 is passed to its constructor as it stands, along
        /// with the shared FeatureManagement.
        /// </summary>
        public override ILanguage Language => new SwissGt13_6ISO(62, FeatureManagement);

        /// <summary>
        /// Ties this machine definition to the SwissGt13_6 license option.
        /// </summary>
        public override EnumLicenseOptions LicenseOption => EnumLicenseOptions.SwissGt13_6;

        public override IList<Location> Locations
        {
            get
            {
                // Sixteen named locations, each given a localized name key, a description key and
                // four numbers for the Location constructor. The first number rises through the
                // list (0, 280, 380, 490, then steps of 100 up to 1690). The second is 0 and the
                // third 100 for every entry, and only the fourth varies, between 100 and 300.
                return m_Locations ?? (m_Locations = new List<Location>
                {
                    new Location(StringLocation.LOADINGTABLE,
                        StringLocation.LOADINGTABLEDESCRIPTION, 0, 0, 100, 100),
                    new Location(StringLocation.UNLOADINGTABLE,
                        StringLocation.UNLOADINGTABLEDESCRIPTION, 280, 0, 100, 100),
                    new Location(StringLocation.SLID1, StringLocation.SLID1DESCRIPTION, 380, 0, 100, 100),
                    new Location(StringLocation.SLID4_5, StringLocation.SLID4_5DESCRIPTION, 490, 0, 100, 300),
                    new Location(StringLocation.SIPCTAB1, StringLocation.SIPCTAB1DESCRIPTION, 590, 0, 100, 223),
                    new Location(StringLocation.SIPCTAB2, StringLocation.SIPCTAB2DESCRIPTION, 690, 0, 100, 223),
                    new Location(StringLocation.CONSTRUCTION, StringLocation.CONSTRUCTIONDESCRIPTION, 790, 0, 100,
                        100),
                    new Location(StringLocation.SUBSPINDLECONSTRUCTION, StringLocation.SUBSPINDLECONSTRUCTIONDESCRIPTION,
                        890, 0, 100, 100),
                    new Location(StringLocation.DISTANCEXBETWEENSLIDES, StringLocation.DISTANCEXBETWEENSLIDESDESCRIPTION,
                        990, 0, 100, 261),
                    new Location(StringLocation.DISTANCEXSP2XSL3, StringLocation.DISTANCEXSP2XSL3DESCRIPTION, 1090, 0,
                        100, 200),
                    new Location(StringLocation.DISTANCEXSP3XSL3, StringLocation.DISTANCEXSP3XSL3DESCRIPTION, 1190, 0,
                        100, 200),
                    new Location(StringLocation.DISTANCEXSP2XSL3HOME, StringLocation.DISTANCEXSP2XSL3HOMEDESCRIPTION,
                        1290, 0, 100, 100),
                    new Location(StringLocation.DISTANCEXSP3XSL3HOME, StringLocation.DISTANCEXSP3XSL3HOMEDESCRIPTION,
                        1390, 0, 100, 100),
                    new Location(StringLocation.DISTANCEXSL1SL2HOME, StringLocation.DISTANCEXSL1SL2HOMEDESCRIPTION,
                        1490, 0, 100, 200),
                    new Location(StringLocation.DISTANCEXSP5SL3DISENGAGED, StringLocation.DISTANCEXSP5SL3DISENGAGEDDESCRIPTION,
                        1590, 0, 100, 200),
                    new Location(StringLocation.AXBETWEENSLIDE, StringLocation.SPAXSLIDE, 1690, 0, 100, 200)
                });
            }
        }

        public override IDictionary<EnumFunctionalitiesType, bool> MachineFunctionalities
        {
            get
            {
                // Only three functionalities are listed, all true. Any other
                // EnumFunctionalitiesType key is absent, and the indexer of this Dictionary throws
                // KeyNotFoundException for a missing key, so readers need TryGetValue or
                // ContainsKey.
                return m_MachineFunctionalities ?? (m_MachineFunctionalities =
                           new Dictionary<EnumFunctionalitiesType, bool>
                           {
                               {EnumFunctionalitiesType.ReturnToReferencePoint, true},
                               {EnumFunctionalitiesType.ExactStopContinuousFlow, true},
                               {EnumFunctionalitiesType.Dressting, true}
                           });
            }
        }

        public override IList<MachineParameter> MachineParameters
        {
            get
            {
                // String key/value pairs whose values are semicolon-separated lists.
                // ValidationCrushShortCode and ValidationCrushSlideParkingPosition both hold four
                // entries (X;W;U;V and 0;2700;0;48.5). Consumers that split these strings get
                // string pieces and must parse numbers themselves.
                return m_MachineParameters ?? (m_MachineParameters = new List<MachineParameter>
                {
                    new MachineParameter
                    {
                        // This parameter lists X;X2;X3;X4, while the ACBPlusFunctionPossibleAxes
                        // property at the end of the class returns X, U, V and W. They are
                        // separate values, and editing one does not change the other.
                        Key = "ACBPlusFunctionPossibleAxes",
                        Value = "X;X2;X3;X4"
                    },
                    new MachineParameter
                    {
                        Key = "ChannelsRightToLeft",
                        Value = "0;1"
                    },
                    new MachineParameter
                    {
                        Key = "ValidationCrushShortCode",
                        Value = "X;W;U;V"
                    },
                    new MachineParameter
                    {
                        Key = "ValidationCrushSlideParkingPosition",
                        Value = "0;2700;0;48.5"
                    }
                });
            }
        }

        public override IList<Position> Positions
        {
            get
            {
                // Fifteen tool positions grouped by ToolSystemIdentifier: 1 to 8 belong to system
                // 62, 9 and 10 to 63, and 11 to 15 to 64, and each identifier matches an entry in
                // ToolSystems. DisplayPosition runs 1 to 10 across systems 62 and 63 but restarts
                // at 1 for system 64. MachineCoordinateY is 12007 for the first two systems and
                // 2700 for the third.
                return m_Positions ?? (m_Positions = new List<Position>
                {
                    new Position
                    {
                        // Positions 1 to 6 form a two-column grid. XCorner is 1 or 309, and
                        // YCorner is 1, 215 or 429, steps of 214 (the 187 height plus 27).
                        // MachineCoordinateZ follows the column (10.187 or 69.511), and
                        // MachineCoordinateX follows the row (13.259, 64.759, 116.253). Positions
                        // 7 and 8 are 470 wide, with XCorner 1 and 509. For system 64 the slots
                        // are stacked: YCorner steps by 162 (161 height plus 1) and
                        // MachineCoordinateX by 12.125, from 1901.997 at position 11 to 1950.497
                        // at position 15.
                        ToolSystemIdentifier = 62,
                        Number = 1,
                        Description = StringPositions.POSITION01,
                        DisplayPosition = 1,
                        Height = 187,
                        Width = 275,
                        YCorner = 1,
                        XCorner = 1,
                        MachineCoordinateX = 13.259000,
                        MachineCoordinateY = 12007,
                        MachineCoordinateZ = 10.187000
                    },
                    new Position
                    {
                        ToolSystemIdentifier = 62,
                        Number = 2,
                        Description = StringPositions.POSITION02,
                        DisplayPosition = 2,
                        Height = 187,
                        Width = 275,
                        YCorner = 1,
                        XCorner = 309,
                        MachineCoordinateX = 13.259000,
                        MachineCoordinateY = 12007,
                        MachineCoordinateZ = 69.511000
                    },
                    new Position
                    {
                        ToolSystemIdentifier = 62,
                        Number = 3,
                        Description = StringPositions.POSITION03,
                        DisplayPosition = 3,
                        Height = 187,
                        Width = 275,
                        YCorner = 215,
                        XCorner = 1,
                        MachineCoordinateX = 64.759000,
                        MachineCoordinateY = 12007,
                        MachineCoordinateZ = 10.187000
                    },
                    new Position
                    {
                        ToolSystemIdentifier = 62,
                        Number = 4,
                        Description = StringPositions.POSITION04,
                        DisplayPosition = 4,
                        Height = 187,
                        Width = 275,
                        YCorner = 215,
                        XCorner = 309,
                        MachineCoordinateX = 64.759000,
                        MachineCoordinateY = 12007,
                        MachineCoordinateZ = 69.511000
                    },
                    new Position
                    {
                        ToolSystemIdentifier = 62,
                        Number = 5,
                        Description = StringPositions.POSITION05,
                        DisplayPosition = 5,
                        Height = 187,
                        Width = 275,
                        YCorner = 429,
                        XCorner = 1,
                        MachineCoordinateX = 116.253000,
                        MachineCoordinateY = 12007,
                        MachineCoordinateZ = 10.187000
                    },
                    new Position
                    {
                        ToolSystemIdentifier = 62,
                        Number = 6,
                        Description = StringPositions.POSITION06,
                        DisplayPosition = 6,
                        Height = 187,
                        Width = 275,
                        YCorner = 429,
                        XCorner = 309,
                        MachineCoordinateX = 116.253000,
                        MachineCoordinateY = 12007,
                        MachineCoordinateZ = 69.511000
                    },
                    new Position
                    {
                        ToolSystemIdentifier = 62,
                        Number = 7,
                        Description = StringPositions.POSITION07,
                        DisplayPosition = 7,
                        Height = 208,
                        Width = 470,
                        YCorner = 630,
                        XCorner = 1,
                        MachineCoordinateX = 157.752000,
                        MachineCoordinateY = 12007,
                        MachineCoordinateZ = 14.062000
                    },
                    new Position
                    {
                        ToolSystemIdentifier = 62,
                        Number = 8,
                        Description = StringPositions.POSITION08,
                        DisplayPosition = 8,
                        Height = 208,
                        Width = 470,
                        YCorner = 630,
                        XCorner = 509,
                        MachineCoordinateX = 157.752000,
                        MachineCoordinateY = 12007,
                        MachineCoordinateZ = 69.448100000000011
                    },
                    new Position
                    {
                        ToolSystemIdentifier = 63,
                        Number = 9,
                        Description = StringPositions.POSITION09,
                        DisplayPosition = 9,
                        Height = 240,
                        Width = 275,
                        YCorner = 818,
                        XCorner = 1,
                        MachineCoordinateX = 155.979000,
                        MachineCoordinateY = 12007,
                        MachineCoordinateZ = 21.39
                    },
                    new Position
                    {
                        ToolSystemIdentifier = 63,
                        Number = 10,
                        Description = StringPositions.POSITION10,
                        DisplayPosition = 10,
                        Height = 240,
                        Width = 275,
                        YCorner = 818,
                        XCorner = 349,
                        MachineCoordinateX = 155.979000,
                        MachineCoordinateY = 12007,
                        MachineCoordinateZ = 79.36
                    },
                    new Position
                    {
                        ToolSystemIdentifier = 64,
                        Number = 11,
                        Description = StringPositions.POSITION11,
                        DisplayPosition = 1,
                        Height = 161,
                        Width = 126,
                        YCorner = 1,
                        XCorner = 1,
                        MachineCoordinateX = 1901.997,
                        MachineCoordinateY = 2700,
                        MachineCoordinateZ = -111.462
                    },
                    new Position
                    {
                        ToolSystemIdentifier = 64,
                        Number = 12,
                        Description = StringPositions.POSITION12,
                        DisplayPosition = 2,
                        Height = 161,
                        Width = 126,
                        YCorner = 163,
                        XCorner = 1,
                        MachineCoordinateX = 1914.122,
                        MachineCoordinateY = 2700,
                        MachineCoordinateZ = -111.462
                    },
                    new Position
                    {
                        ToolSystemIdentifier = 64,
                        Number = 13,
                        Description = StringPositions.POSITION13,
                        DisplayPosition = 3,
                        Height = 161,
                        Width = 126,
                        YCorner = 325,
                        XCorner = 1,
                        MachineCoordinateX = 1926.247,
                        MachineCoordinateY = 2700,
                        MachineCoordinateZ = -111.462
                    },
                    new Position
                    {
                        ToolSystemIdentifier = 64,
                        Number = 14,
                        Description = StringPositions.POSITION14,
                        DisplayPosition = 4,
                        Height = 161,
                        Width = 126,
                        YCorner = 487,
                        XCorner = 1,
                        MachineCoordinateX = 1938.372,
                        MachineCoordinateY = 2700,
                        MachineCoordinateZ = -111.462
                    },
                    new Position
                    {
                        ToolSystemIdentifier = 64,
                        Number = 15,
                        Description = StringPositions.POSITION15,
                        DisplayPosition = 5,
                        Height = 161,
                        Width = 126,
                        YCorner = 649,
                        XCorner = 1,
                        MachineCoordinateX = 1950.497,
                        MachineCoordinateY = 2700,
                        MachineCoordinateZ = -111.462
                    },
                });
            }
        }

        public override IList<PresetterFormula> PresetterFormulas
        {
            get
            {
                // This machine has no presetter formulas. The list is empty but never null, and
                // because it is cached, items a caller adds remain for later reads.
                return m_PresetterFormulas ?? (m_PresetterFormulas = new List<PresetterFormula>());
            }
        }


        public override IList<Spindle> Spindles
        {
            get
            {
                // Four spindles numbered 1 to 4, all on PathNumber 0 with a minimum speed of 0.
                // Spindles 1 and 3 hold material and name their rotary axes (C and CS), while 2
                // and 4 are tool spindles with no rotary axis. Channels refer to spindles 1 and 3
                // by name, and the spindle-linked axes refer to 2 and 3, so names here must stay
                // in step with those tables.
                return m_Spindles ?? (m_Spindles = new List<Spindle>
                {
                    new Spindle
                    {
                        // Maximum speed is 6000 for this spindle, 7000 for spindles 2 and 3, and
                        // 8000 for spindle 4.
                        UsualName = StringTISIS.SPINDLE1,
                        Name = StringTISIS.SPINDLE1,
                        SpindleTableName = StringTISIS.SPINDLE1,
                        MinimumRotationSpeed = 0,
                        MaximumRotationSpeed = 6000,
                        Number = 1,
                        PathNumber = 0,
                        AssociateRotaryAxisName = StringTISIS.C,
                        SpindleType = EnumSpindleType.Material
                    },
                    new Spindle
                    {
                        UsualName = StringTISIS.SPINDLE2,
                        Name = StringTISIS.SPINDLE2,
                        SpindleTableName = StringTISIS.SPINDLE2,
                        MinimumRotationSpeed = 0,
                        MaximumRotationSpeed = 7000,
                        Number = 2,
                        PathNumber = 0,
                        SpindleType = EnumSpindleType.Tool
                    },
                    new Spindle
                    {
                        UsualName = StringTISIS.SPINDLE3,
                        Name = StringTISIS.SPINDLE3,
                        SpindleTableName = StringTISIS.SPINDLE3,
                        MinimumRotationSpeed = 0,
                        MaximumRotationSpeed = 7000,
                        Number = 3,
                        PathNumber = 0,
                        AssociateRotaryAxisName = StringTISIS.CS,
                        SpindleType = EnumSpindleType.Material
                    },
                    new Spindle
                    {
                        UsualName = StringTISIS.SPINDLE4,
                        Name = StringTISIS.SPINDLE4,
                        SpindleTableName = StringTISIS.SPINDLE4,
                        MinimumRotationSpeed = 0,
                        MaximumRotationSpeed = 8000,
                        Number = 4,
                        PathNumber = 0,
                        SpindleType = EnumSpindleType.Tool
                    }
                });
            }
        }

        public override IList<SynchronizedGroup> SynchronizedGroups
        {
            get
            {
                // Written with an explicit null check rather than ??, because the groups are
                // appended one by one after the list exists.
                if (m_SynchronizedGroups == null)
                {
                    // The field is assigned before anything is added. The Add calls below go back
                    // through this property, which then finds a non-null field and returns this
                    // list; if the assignment moved after them, the getter would call itself
                    // without end.
                    m_SynchronizedGroups = new List<SynchronizedGroup>();

                    // The first group ties together X on paths 1 and 3, Xs on paths 2 and 4, C on
                    // path 1 and CS on path 3. Its type is After, SynchroStepEnd is true and
                    // CanRenumber is false.
                    var syncGroup = new SynchronizedGroup
                    {
                        CanRenumber = false,
                        SameCode = false,
                        SynchronizedType = EnumSynchronizedCodeType.After,
                        SynchroStepEnd = true,
                        SynchronizedCodes = new ObservableCollection<SynchronizedCode>
                        {
                            new SynchronizedCode {PathNumber = 1, Code = StringTISIS.X},
                            new SynchronizedCode {PathNumber = 3, Code = StringTISIS.X},
                            new SynchronizedCode {PathNumber = 2, Code = StringTISIS.Xs},
                            new SynchronizedCode {PathNumber = 4, Code = StringTISIS.Xs},
                            new SynchronizedCode {PathNumber = 1, Code = StringTISIS.C},
                            new SynchronizedCode {PathNumber = 3, Code = StringTISIS.CS}
                        }
                    };

                    SynchronizedGroups.Add(syncGroup);

                    // The second group pairs the GCodeGoto code on paths 1 and 2 only. Unlike the
                    // first group, it has CanRenumber true and SynchroStepEnd false.
                    syncGroup = new SynchronizedGroup
                    {
                        CanRenumber = true,
                        SameCode = false,
                        SynchronizedType = EnumSynchronizedCodeType.After,
                        SynchroStepEnd = false,
                        SynchronizedCodes = new ObservableCollection<SynchronizedCode>
                        {
                            new SynchronizedCode {PathNumber = 1, Code = StringConstant.GCodeGoto},
                            new SynchronizedCode {PathNumber = 2, Code = StringConstant.GCodeGoto}
                        }
                    };

                    SynchronizedGroups.Add(syncGroup);
                }
                // Later reads skip the block and return the list built on the first read,
                // including anything callers have added since.
                return m_SynchronizedGroups;
            }
        }

        public override IList<ToolSystem> ToolSystems
        {
            get
            {
                // Three tool systems whose Identifier values 62, 63 and 64 are the keys Positions
                // refers to. ImagePath uses the WPF pack component form: it names the
                // SwissGT13_6Base assembly and a path inside it, so the SVG files must be built
                // into that assembly as resources. Description is a literal string rather than a
                // resource key like the other display texts.
                return m_ToolSystems ?? (m_ToolSystems = new List<ToolSystem>
                {
                    new ToolSystem
                    {
                        // DisplayPosition is 9 for system 63, matching its first slot (position
                        // 9), and 1 for system 64, matching its first slot (position 11).
                        // PathNumber is 1, 3 and 0 for the three systems.
                        Identifier = 62,
                        Type = EnumToolSystemType.AxialToolHolder,
                        DisplayGroup = 1,
                        DisplayPosition = 1,
                        ImagePath = "SwissGT13_6Base;component/Images/ToolStateSystems/RA_622.svg",
                        Description = "Bloc a brides axial pour 4 outils.",
                        PathNumber = 1
                    },
                    new ToolSystem
                    {
                        Identifier = 63,
                        Type = EnumToolSystemType.AxialToolHolder,
                        DisplayGroup = 2,
                        DisplayPosition = 9,
                        ImagePath = "SwissGT13_6Base;component/Images/ToolStateSystems/RA_630.svg",
                        Description = "Blocquet fond de poupée pour 2 outils.",
                        PathNumber = 3
                    },
                    new ToolSystem
                    {
                        Identifier = 64,
                        Type = EnumToolSystemType.UpperRadialToolHolder,
                        DisplayGroup = 3,
                        DisplayPosition = 1,
                        ImagePath = "SwissGT13_6Base;component/Images/ToolStateSystems/RR_640.svg",
                        Description = "Porte-outils révolver rapide pour 30 outils.",
                        PathNumber = 0
                    }
                });
            }
        }

        /// <summary>
        /// The following overrides identify the machine to other parts of the program: DNC library
        /// type, template, TRI service type, subtype and family. The TriEnumMachineType alias at
        /// the top keeps the TRI enum apart from the unqualified EnumMachineType used here.
        /// </summary>
        public override EnumMachineType DncLibMachineType => EnumMachineType.SWISSGT13_6;

        public override EnumMachineTemplates EnumMachineTemplate => EnumMachineTemplates.GT13_6;

        public override TriEnumMachineType TRIMachineType => TriEnumMachineType.GT13_6;

        /// <summary>
        /// No parent subtype is given, while MachineSubtype names this class's own subtype.
        /// </summary>
        public override EnumMachineSubtype ParentMachineSubtype => EnumMachineSubtype.None;

        public override EnumMachineSubtype MachineSubtype => EnumMachineSubtype.SwissGT13_6Base;

        public override bool DefaultMachine => false;

        public override EnumMachineFamily MachineFamily => EnumMachineFamily.SwissGT;

        public override int MastercamId => 7;

        public override int MastercamBusinessFamilyLicense => 19;

        /// <summary>
        /// 0.0040 per sample, so 250 samples fit in one unit of time.
        /// </summary>
        public override double TableSamplingTime => 0.0040;

        /// <summary>
        /// SuperExactStopAcceleration below returns this value through the virtual property, so a
        /// subclass that overrides Acceleration changes both.
        /// </summary>
        public override double Acceleration => 4000.0;

        // Acceleration during an Super Exact Stop
        public override double SuperExactStopAcceleration => Acceleration;

        // Angular acceleration of the machine in (degree/s²)
        public override double MaxAngularAcceleration => 2000;

        // Angular speed of the machine in (degree/s)
        public override double MaxAngularSpeed => 1000;

        // Chord tolerance
        public override double ChordToleranceContinuousMode => 0.020;

        // Tolerance to activate the Control of continuousness
        public override double ToleranceContinuousMode => 0.020;

        //Maximal Angle before automatic continous mode activation
        public override double MaximalAngleContinuousMode => 22.5;

        public override EnumPostProcessor PostProcessor => EnumPostProcessor.IsoOutput;

        public override IList<Channel> Channels
        {
            get
            {
                // Two channels, each tied by name to one material spindle: channel 1 to SPINDLE1
                // and channel 2 to SPINDLE3. For both, LastSpindleNumber is 4, the highest
                // Spindle.Number in Spindles.
                return m_Channels ?? (m_Channels = new List<Channel>
                {
                    new Channel
                    {
                        ChannelNumber = 1,
                        MaterialSpindleName = StringTISIS.SPINDLE1,
                        LastSpindleNumber = 4
                    },
                    new Channel
                    {
                        ChannelNumber = 2,
                        MaterialSpindleName = StringTISIS.SPINDLE3,
                        LastSpindleNumber = 4
                    }
                });
            }
        }

        /// <summary>
        /// Built once by InitializeMCodes and cached; keyed by a long, with a list of MCodeChannel
        /// per key.
        /// </summary>
        public override IDictionary<long, List<MCodeChannel>> MCodes => m_MCodes ?? (m_MCodes = InitializeMCodes());
        /// <summary>
        /// Same lazy pattern, filled once by InitMachineVariables and keyed by an int.
        /// </summary>
        public override IDictionary<int, double> MachineVariables => m_MachineVariables ?? (m_MachineVariables = InitMachineVariables());

        public override IList<ToolsReferencePointGeometry> ToolsReferencePointGeometries
        {
            get
            {
                // One reference-point geometry per channel, with identical origins for channels 1
                // and 2. Each entry is a separate object, so moving one channel's origin means
                // editing only its own entry.
                return m_ToolsReferencePointGeometries ?? (m_ToolsReferencePointGeometries =
                           new List<ToolsReferencePointGeometry>
                           {
                               new ToolsReferencePointGeometry
                               {
                                   OriginX = 13.241,
                                   OriginY = 12273.0,
                                   OriginZ = 9.676,
                                   Channel = 1
                               },
                               new ToolsReferencePointGeometry
                               {
                                   OriginX = 13.241,
                                   OriginY = 12273.0,
                                   OriginZ = 9.676,
                                   Channel = 2
                               }
                           });
            }
        }

        /// <summary>
        /// Returns null for this machine, so any reader of this property has to handle a null name.
        /// </summary>
        public override string MachineTreeFileName => null;

        public override double DefaultWorkingDiameterCAxis => 6.0;

        public override double ToolCallTime => 0.05;

        public override bool IsRightToLeftMaterial => true;

        /// <summary>
        /// Builds a new list on every read: two reads give distinct instances, and a caller's
        /// changes are lost on the next read, unlike the cached collections above.
        /// </summary>
        public override IList<string> ACBPlusFunctionPossibleAxes => new List<string>
        {
           "X","U","V","W"
        };

        #endregion Properties
    }
}

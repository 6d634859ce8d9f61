/*
 * Describes one four-path turning machine to the rest of the program as an IMachine that MEF can
 * discover: its axes, spindles, channels, tool systems, tool positions with their drawing
 * rectangles, presetter formulas, machine variables, M-code table, collision checks and motion
 * constants. Most collections are built on first read and cached in inherited m_ fields through
 * the `field ?? (field = ...)` pattern, so every caller shares and can change the same object. The
 * tables refer to each other by value: positions and axis orders use ToolSystem identifiers, tool
 * systems use presetter formula numbers, and spindles and rotary axes name each other. Spindles
 * carry delegates to three speed-change duration methods that split a speed change into bands.
 * InitMachineVariables and InitMachineConfigurationRules extend the base result with Add, while
 * InitializeMCodes builds its table from scratch.
 */
namespace TISIS.Machines.EvoDeco20PTO_10
{
    using ISOTextEditor.Data;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;
    using Obnotec;
    using Obnotec.DNCLib;
    using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
    using Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture;
    using Obnotec.TISIS.Common.License;
    using Obnotec.TISIS.Common.Model;
    using Obnotec.TISIS.Database;
    using Obnotec.TISIS.Database.ArticleRules;
    using Obnotec.TISIS.Database.CoordinateChangeData;
    using Obnotec.TISIS.Database.EventRules;
    using Obnotec.TISIS.Database.Model;
    using Obnotec.TISIS.Database.PartVariableRules;
    using Obnotec.TISIS.ISOAnalyzer.Data.Features;
    using Obnotec.TISIS.ISOAnalyzer.Data.Features.EvoDECO20PTO_10;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDeco2032PTO_10;
    using TISIS.MachineBackend.Common.Enums;

    /// <summary>
    /// The Export attribute lets a MEF composition container find this class under the IMachine
    /// contract and build it through the parameterless constructor below. No state lives in this
    /// class itself; every table sits in an inherited m_ field that the matching property fills the
    /// first time it finds the field null.
    /// </summary>
    [Export(typeof(IMachine))]
    public class EvoDeco20PTO_10 : MachinePtoBase
    {
        /// <summary>
        /// Nothing is computed here, so creating an instance costs almost nothing; each table is
        /// built by its own getter on first access, and the first reader pays that cost.
        /// </summary>
        public EvoDeco20PTO_10()
        {
        }
        /// <summary>
        /// Built on first read and kept in m_ArticleRules, so later reads return the same object.
        /// The same null-coalescing assignment caches most properties below, which means a caller
        /// that changes a returned object changes it for all later readers.
        /// </summary>
        public override ArticleRulesBase ArticleRules => m_ArticleRules ?? (m_ArticleRules = new EvoDECO20PTO_10ArticleRules());

        /// <summary>
        /// The constructor receives MachineVariables, so the first read of this property also runs
        /// InitMachineVariables if the variables dictionary has not been built yet. The rules
        /// object keeps whatever dictionary it was handed, which is the cached one.
        /// </summary>
        public override PartVariableRulesBase PartVariableRules => m_PartVariableRules ?? (m_PartVariableRules = new EvoDeco2032Pto10_PartVariableRules(MachineVariables));

        /// <summary>
        /// Cached in m_EventRules like the two rule properties above; the instance is created once
        /// per machine object.
        /// </summary>
        public override EventRulesBase EventRules => m_EventRules ?? (m_EventRules = new EvoDecoEventRules());


        /// <summary>
        /// Fifteen axes over path numbers 1 to 4: linear X1, Z1, Y1 on path 1; X2, Z2 on path 2;
        /// Y3, Z3 on path 3; X4, Y4, Z4 on path 4; and rotary S1 to S5 spread over the same paths.
        /// UsualName is the label used by the collision checks, by ACBPlusFunctionPossibleAxes and
        /// by the comments inside the list, and the rotary entries name their spindle in
        /// AssociateSpindleName.
        /// </summary>
        public override IList<Axis> Axes
        {
            // The getter returns the cached list on every read after the first; it never rebuilds
            // it, so later edits to an Axis, such as a configuration rule rewriting limits,
            // persist for the life of this object.
            get
            {
                // The four path-1 entries come first, then path 2, path 3 and path 4, and within
                // each the rotary axis follows its linear slides. X1, X2, Y3 and X4 are flagged as
                // diameter axes; S2, S3 and S5 are not programmable and leave IsFirstReference at
                // its default.
                return m_Axes ?? (m_Axes = new List<Axis>()
                {
                    // Machine -> C1 -> X1
                    new Axis()
                    {
                        // Several linear axes keep a 0.4 margin beyond their reference values: X1
                        // has ReferenceMachine 167.5 and LimitPositionMax 167.9, Z3 407.5 and
                        // 407.9, Z4 335 and 335.4, Y1 320 and 320.4 with SecondReferenceMachine
                        // 100 and LimitPositionMin 99.6. Rotary entries have zero limits and a
                        // RapidFeedSpeed of 360 times the top speed of their spindle: 3600000 =
                        // 360 × 10000 for S1 and S4, 2880000 = 360 × 8000 for S2 and S5, and
                        // 2160000 = 360 × 6000 for S3.
                        Name = @"C1X1",
                        UsualName = @"X1",
                        TableName = @"X1",
                        Acceleration = 1300,
                        SuperExactStopAcceleration = 100,
                        ReferenceProgram = 20,
                        ReferenceMachine = 167.5,
                        SecondReferenceMachine = 167.5,
                        LimitPositionMin = 117.1, // -52.9
                        LimitPositionMax = 167.9, //  2.9
                        RapidFeedSpeed = 20000,
                        IncrementalName = @"dX1",
                        IsProgrammable = true,
                        IsDiameterAxis = true,
                        IsMdiProgramedDiameterAxis = true,
                        PathNumber = 1,
                        Type = EnumAxisType.Linear,
                        AxisRepresentation = new AxisRepresentation()
                        {
                            IsVertical = false,
                            IsReverse = false,
                            IsFirstReference = true,
                            RepresentationType = EnumAxisRepresentationType.Client
                        },
                        Direction = EnumAxisDirection.Right,
                    },
                    // Machine -> C1 -> Z1
                    new Axis()
                    {
                        Name = @"C1Z1",
                        UsualName = @"Z1",
                        TableName = @"Z1",
                        Acceleration = 1300,
                        SuperExactStopAcceleration = 100,
                        ReferenceProgram = 0,
                        ReferenceMachine = 0,
                        SecondReferenceMachine = 0,
                        LimitPositionMin = -5.4, // -190.4
                        LimitPositionMax = 185.4, // 0.4
                        RapidFeedSpeed = 20000,
                        IncrementalName = @"dZ1",
                        IsProgrammable = true,
                        IsDiameterAxis = false,
                        IsMdiProgramedDiameterAxis = false,
                        PathNumber = 1,
                        Type = EnumAxisType.Linear,
                        AxisRepresentation = new AxisRepresentation()
                        {
                            IsVertical = true,
                            IsReverse = false,
                            IsFirstReference = true,
                            RepresentationType = EnumAxisRepresentationType.Client
                        },
                        Direction = EnumAxisDirection.Up,
                    },
                    // Machine -> C1 -> Y1
                    new Axis()
                    {
                        Name = @"C1Y1",
                        UsualName = @"Y1",
                        TableName = @"Y1",
                        Acceleration = 1300,
                        SuperExactStopAcceleration = 100,
                        ReferenceProgram = 0,
                        ReferenceMachine = 320,
                        SecondReferenceMachine = 100,
                        LimitPositionMin = 99.6,
                        LimitPositionMax = 320.4,
                        RapidFeedSpeed = 20000,
                        IncrementalName = @"dY1",
                        IsProgrammable = true,
                        IsDiameterAxis = false,
                        IsMdiProgramedDiameterAxis = false,
                        PathNumber = 1,
                        Type = EnumAxisType.Linear,
                        AxisRepresentation = new AxisRepresentation()
                        {
                            IsVertical = false,
                            IsReverse = false,
                            IsFirstReference = true,
                            RepresentationType = EnumAxisRepresentationType.Client
                        },
                        Direction = EnumAxisDirection.Left,
                    },
                    // Machine -> S1
                    new Axis()
                    {
                        Name = @"S1",
                        UsualName = @"S1",
                        TableName = @"",
                        Acceleration = 1300,
                        SuperExactStopAcceleration = 100,
                        ReferenceProgram = 0,
                        ReferenceMachine = 0,
                        SecondReferenceMachine = 0,
                        LimitPositionMin = 0,
                        LimitPositionMax = 0,
                        RapidFeedSpeed = 3600000,
                        IncrementalName = @"",
                        IsProgrammable = true,
                        IsDiameterAxis = false,
                        IsMdiProgramedDiameterAxis = false,
                        PathNumber = 1,
                        Type = EnumAxisType.RotaryAxis,
                        AssociateSpindleName = @"S1",
                        AxisRepresentation = new AxisRepresentation()
                        {
                            IsVertical = false,
                            IsReverse = false,
                            IsFirstReference = true,
                            RepresentationType = EnumAxisRepresentationType.Spindle,
                        },
                        Direction = EnumAxisDirection.Rear,
                    },
                    // Machine -> C2 -> X2
                    new Axis()
                    {
                        Name = @"C1X1",
                        UsualName = @"X2",
                        TableName = @"X2",
                        Acceleration = 1300,
                        SuperExactStopAcceleration = 100,
                        ReferenceProgram = 20,
                        ReferenceMachine = 167.5,
                        SecondReferenceMachine = 167.5,
                        LimitPositionMin = 117.1,
                        LimitPositionMax = 167.9,
                        RapidFeedSpeed = 20000,
                        IncrementalName = @"dX1",
                        IsProgrammable = true,
                        IsDiameterAxis = true,
                        IsMdiProgramedDiameterAxis = true,
                        PathNumber = 2,
                        Type = EnumAxisType.Linear,
                        AxisRepresentation = new AxisRepresentation()
                        {
                            IsVertical = false,
                            IsReverse = true,
                            IsFirstReference = true,
                            RepresentationType = EnumAxisRepresentationType.Client
                        },
                        Direction = EnumAxisDirection.Right,
                    },
                    // Machine -> C2 -> Z2
                    new Axis()
                    {
                        Name = @"C1Z1",
                        UsualName = @"Z2",
                        TableName = @"Z2",
                        Acceleration = 1300,
                        SuperExactStopAcceleration = 100,
                        ReferenceProgram = 0,
                        ReferenceMachine = 0,
                        SecondReferenceMachine = 0,
                        LimitPositionMin = -5.4,
                        LimitPositionMax = 185.4,
                        RapidFeedSpeed = 20000,
                        IncrementalName = @"dZ1",
                        IsProgrammable = true,
                        IsDiameterAxis = false,
                        IsMdiProgramedDiameterAxis = false,
                        PathNumber = 2,
                        Type = EnumAxisType.Linear,
                        AxisRepresentation = new AxisRepresentation()
                        {
                            IsVertical = true,
                            IsReverse = false,
                            IsFirstReference = true,
                            RepresentationType = EnumAxisRepresentationType.Client
                        },
                        Direction = EnumAxisDirection.Up,
                    },
                    // Machine -> S2
                    new Axis()
                    {
                        Name = @"S2",
                        UsualName = @"S2",
                        TableName = @"S2",
                        Acceleration = 1300,
                        SuperExactStopAcceleration = 100,
                        ReferenceProgram = 0,
                        ReferenceMachine = 0,
                        SecondReferenceMachine = 0,
                        LimitPositionMin = 0,
                        LimitPositionMax = 0,
                        RapidFeedSpeed = 2880000,
                        IncrementalName = @"",
                        IsProgrammable = false,
                        IsDiameterAxis = false,
                        IsMdiProgramedDiameterAxis = false,
                        PathNumber = 2,
                        Type = EnumAxisType.RotaryAxis,
                        AssociateSpindleName = @"S21",
                        AxisRepresentation = new AxisRepresentation()
                        {
                            IsVertical = false,
                            IsReverse = false,
                            RepresentationType = EnumAxisRepresentationType.Spindle,
                        },
                        Direction = EnumAxisDirection.Down,
                    },
                    // Machine -> C3 -> Y3
                    new Axis()
                    {
                        Name = @"C1X1",
                        UsualName = @"Y3",
                        TableName = @"Y3",
                        Acceleration = 1300,
                        SuperExactStopAcceleration = 100,
                        ReferenceProgram = 0,
                        ReferenceMachine = -100,
                        SecondReferenceMachine = -100,
                        LimitPositionMin = -100.4,
                        LimitPositionMax = 136.4,
                        RapidFeedSpeed = 20000,
                        IncrementalName = @"dX1",
                        IsProgrammable = true,
                        IsDiameterAxis = true,
                        IsMdiProgramedDiameterAxis = true,
                        PathNumber = 3,
                        Type = EnumAxisType.Linear,
                        AxisRepresentation = new AxisRepresentation()
                        {
                            IsVertical = true,
                            IsReverse = false,
                            IsFirstReference = true,
                            RepresentationType = EnumAxisRepresentationType.Client
                        },
                        Direction = EnumAxisDirection.Right,
                    },
                    // Machine -> C3 -> Z3
                    new Axis()
                    {
                        Name = @"C1Y1",
                        UsualName = @"Z3",
                        TableName = @"Z3",
                        Acceleration = 1300,
                        SuperExactStopAcceleration = 100,
                        ReferenceProgram = 0,
                        ReferenceMachine = 407.5,
                        SecondReferenceMachine = 407.5,
                        LimitPositionMin = 202.1,
                        LimitPositionMax = 407.9,
                        RapidFeedSpeed = 20000,
                        IncrementalName = @"dY1",
                        IsProgrammable = true,
                        IsDiameterAxis = false,
                        IsMdiProgramedDiameterAxis = false,
                        PathNumber = 3,
                        Type = EnumAxisType.Linear,
                        AxisRepresentation = new AxisRepresentation()
                        {
                            IsVertical = false,
                            IsReverse = true,
                            IsFirstReference = true,
                            RepresentationType = EnumAxisRepresentationType.Client
                        },
                        Direction = EnumAxisDirection.Left,
                    },
                    // Machine -> S3
                    new Axis()
                    {
                        Name = @"S2",
                        UsualName = @"S3",
                        TableName = @"",
                        Acceleration = 1300,
                        SuperExactStopAcceleration = 100,
                        ReferenceProgram = 0,
                        ReferenceMachine = 0,
                        SecondReferenceMachine = 0,
                        LimitPositionMin = 0,
                        LimitPositionMax = 0,
                        RapidFeedSpeed = 2160000,
                        IncrementalName = @"",
                        IsProgrammable = false,
                        IsDiameterAxis = false,
                        IsMdiProgramedDiameterAxis = false,
                        PathNumber = 3,
                        Type = EnumAxisType.RotaryAxis,
                        AssociateSpindleName = @"S31",
                        AxisRepresentation = new AxisRepresentation()
                        {
                            IsVertical = false,
                            IsReverse = false,
                            RepresentationType = EnumAxisRepresentationType.Spindle,
                        },
                        Direction = EnumAxisDirection.Down,
                    },
                    // Machine -> C4 -> X4
                    new Axis()
                    {
                        Name = @"C1X1",
                        UsualName = @"X4",
                        TableName = @"X4",
                        Acceleration = 1300,
                        SuperExactStopAcceleration = 100,
                        ReferenceProgram = 0,
                        ReferenceMachine = 270,
                        SecondReferenceMachine = 270,
                        LimitPositionMin = -1.4,
                        LimitPositionMax = 315.4,
                        RapidFeedSpeed = 20000,
                        IncrementalName = @"dX1",
                        IsProgrammable = true,
                        IsDiameterAxis = true,
                        IsMdiProgramedDiameterAxis = true,
                        PathNumber = 4,
                        Type = EnumAxisType.Linear,
                        AxisRepresentation = new AxisRepresentation()
                        {
                            IsVertical = false,
                            IsReverse = true,
                            IsFirstReference = true,
                            RepresentationType = EnumAxisRepresentationType.Client
                        },
                        Direction = EnumAxisDirection.Right,
                    },
                    // Machine -> C4 -> Y4
                    new Axis()
                    {
                        Name = @"C1Z1",
                        UsualName = @"Y4",
                        TableName = @"Y4",
                        Acceleration = 1300,
                        SuperExactStopAcceleration = 100,
                        ReferenceProgram = 0,
                        ReferenceMachine = 0,
                        SecondReferenceMachine = 0,
                        LimitPositionMin = -1.4,
                        LimitPositionMax = 136.4,
                        RapidFeedSpeed = 20000,
                        IncrementalName = @"dZ1",
                        IsProgrammable = true,
                        IsDiameterAxis = false,
                        IsMdiProgramedDiameterAxis = false,
                        PathNumber = 4,
                        Type = EnumAxisType.Linear,
                        AxisRepresentation = new AxisRepresentation()
                        {
                            IsVertical = true,
                            IsReverse = false,
                            IsFirstReference = true,
                            RepresentationType = EnumAxisRepresentationType.Client
                        },
                        Direction = EnumAxisDirection.Up,
                    },
                    // Machine -> C4 -> Z4
                    new Axis()
                    {
                        Name = @"C1Y1",
                        UsualName = @"Z4",
                        TableName = @"Z4",
                        Acceleration = 1300,
                        SuperExactStopAcceleration = 100,
                        ReferenceProgram = 0,
                        ReferenceMachine = 335,
                        SecondReferenceMachine = 335,
                        LimitPositionMin = 19.6,
                        LimitPositionMax = 335.4,
                        RapidFeedSpeed = 20000,
                        IncrementalName = @"dY1",
                        IsProgrammable = true,
                        IsDiameterAxis = false,
                        IsMdiProgramedDiameterAxis = false,
                        PathNumber = 4,
                        Type = EnumAxisType.Linear,
                        AxisRepresentation = new AxisRepresentation()
                        {
                            IsVertical = false,
                            IsReverse = true,
                            IsFirstReference = true,
                            RepresentationType = EnumAxisRepresentationType.Client
                        },
                        Direction = EnumAxisDirection.Left,
                    },
                    // Machine -> S4
                    new Axis()
                    {
                        Name = @"S1",
                        UsualName = @"S4",
                        TableName = @"",
                        Acceleration = 1300,
                        SuperExactStopAcceleration = 100,
                        ReferenceProgram = 0,
                        ReferenceMachine = 0,
                        SecondReferenceMachine = 0,
                        LimitPositionMin = 0,
                        LimitPositionMax = 0,
                        RapidFeedSpeed = 3600000,
                        IncrementalName = @"",
                        IsProgrammable = true,
                        IsDiameterAxis = false,
                        IsMdiProgramedDiameterAxis = false,
                        PathNumber = 4,
                        Type = EnumAxisType.RotaryAxis,
                        AssociateSpindleName = @"S42",
                        AxisRepresentation = new AxisRepresentation()
                        {
                            IsVertical = false,
                            IsReverse = false,
                            IsFirstReference = true,
                            RepresentationType = EnumAxisRepresentationType.Spindle,
                        },
                        Direction = EnumAxisDirection.Rear,
                    },
                    // Machine -> S5
                    new Axis()
                    {
                        Name = @"S2",
                        UsualName = @"S5",
                        TableName = @"",
                        Acceleration = 1300,
                        SuperExactStopAcceleration = 100,
                        ReferenceProgram = 0,
                        ReferenceMachine = 0,
                        SecondReferenceMachine = 0,
                        LimitPositionMin = 0,
                        LimitPositionMax = 0,
                        RapidFeedSpeed = 2880000,
                        IncrementalName = @"",
                        IsProgrammable = false,
                        IsDiameterAxis = false,
                        IsMdiProgramedDiameterAxis = false,
                        PathNumber = 4,
                        Type = EnumAxisType.RotaryAxis,
                        AssociateSpindleName = @"S41",
                        AxisRepresentation = new AxisRepresentation()
                        {
                            IsVertical = false,
                            IsReverse = false,
                            RepresentationType = EnumAxisRepresentationType.Spindle,
                        },
                        Direction = EnumAxisDirection.Down,
                    }
                });    
            }
        }

        /// <summary>
        /// Cached once and also handed to the language object that Language creates, so both share
        /// this single feature-management instance.
        /// </summary>
        public override FeaturesManagementBase FeatureManagement => m_FeatureManagement ?? (m_FeatureManagement = new FeaturesManagementEvoDECO20PTO_10());

        public override bool IsExistingMachine => true;

        /// <summary>
        /// Unlike the cached properties, every read constructs a new language object from the
        /// literal 4 and the cached FeatureManagement, so two reads never return the same instance
        /// and any state set on one is gone on the next read.
        /// </summary>
        public override ILanguage Language => new EvoDECO2032PTO_10(4, FeatureManagement);

        /// <summary>
        /// Selects the four-channel license option; the machine declares four entries in Channels
        /// and uses path numbers 1 to 4 throughout.
        /// </summary>
        public override EnumLicenseOptions LicenseOption => EnumLicenseOptions.EvoDecoFourChannels;

        /// <summary>
        /// Twenty-one drawing rectangles keyed by the strings 0000 to 0020, in the same order and
        /// with the same corners and sizes as the Position entries. Each block tiles without gaps
        /// because its step equals its size: BB1x steps LocationDrawY by its height 118 (24, 142,
        /// 260, 378, 496), BB2x by 116 from 73, and ST11 to ST41 by 194 from 37. ST51 to ST54 step
        /// LocationDrawX down by the width 119 (376 to 19) and ST71 to ST73 by 150 (313 to 13), so
        /// those blocks run right to left.
        /// </summary>
        public override IList<Location> Locations => m_Locations ?? (m_Locations = new List<Location>()
        {
            new Location() {LocationReference = "0000", LocationDescription = "BB11 - Axe W", LocationDrawX = 140, LocationDrawY = 24, WidthRectangle = 500, HeightRectangle = 118},
            new Location() {LocationReference = "0001", LocationDescription = "BB12 - Axe W", LocationDrawX = 140, LocationDrawY = 142, WidthRectangle = 500, HeightRectangle = 118},
            new Location() {LocationReference = "0002", LocationDescription = "BB13 - Axe W", LocationDrawX = 140, LocationDrawY = 260, WidthRectangle = 500, HeightRectangle = 118},
            new Location() {LocationReference = "0003", LocationDescription = "BB14 - Axe W", LocationDrawX = 140, LocationDrawY = 378, WidthRectangle = 500, HeightRectangle = 118},
            new Location() {LocationReference = "0004", LocationDescription = "BB15 - Axe W", LocationDrawX = 140, LocationDrawY = 496, WidthRectangle = 500, HeightRectangle = 118},
            new Location() {LocationReference = "0005", LocationDescription = "BB21 - Axe S", LocationDrawX = 220, LocationDrawY = 73, WidthRectangle = 500, HeightRectangle = 116},
            new Location() {LocationReference = "0006", LocationDescription = "BB22 - Axe S", LocationDrawX = 220, LocationDrawY = 189, WidthRectangle = 500, HeightRectangle = 116},
            new Location() {LocationReference = "0007", LocationDescription = "BB23 - Axe S", LocationDrawX = 220, LocationDrawY = 305, WidthRectangle = 500, HeightRectangle = 116},
            new Location() {LocationReference = "0008", LocationDescription = "BB24 - Axe S", LocationDrawX = 220, LocationDrawY = 421, WidthRectangle = 500, HeightRectangle = 116},
            new Location() {LocationReference = "0009", LocationDescription = "BB25 - Axe S", LocationDrawX = 220, LocationDrawY = 537, WidthRectangle = 500, HeightRectangle = 116},
            new Location() {LocationReference = "0010", LocationDescription = "ST11 - Vertical", LocationDrawX = 40, LocationDrawY = 37, WidthRectangle = 710, HeightRectangle = 194},
            new Location() {LocationReference = "0011", LocationDescription = "ST21 - Vertical", LocationDrawX = 40, LocationDrawY = 231, WidthRectangle = 710, HeightRectangle = 194},
            new Location() {LocationReference = "0012", LocationDescription = "ST31 - Vertical", LocationDrawX = 40, LocationDrawY = 425, WidthRectangle = 710, HeightRectangle = 194},
            new Location() {LocationReference = "0013", LocationDescription = "ST41 - Vertical", LocationDrawX = 40, LocationDrawY = 619, WidthRectangle = 710, HeightRectangle = 194},
            new Location() {LocationReference = "0014", LocationDescription = "ST51 - Horizontal", LocationDrawX = 376, LocationDrawY = 40, WidthRectangle = 119, HeightRectangle = 410},
            new Location() {LocationReference = "0015", LocationDescription = "ST52 - Horizontal", LocationDrawX = 257, LocationDrawY = 40, WidthRectangle = 119, HeightRectangle = 410},
            new Location() {LocationReference = "0016", LocationDescription = "ST53 - Horizontal", LocationDrawX = 138, LocationDrawY = 40, WidthRectangle = 119, HeightRectangle = 410},
            new Location() {LocationReference = "0017", LocationDescription = "ST54 - Horizontal", LocationDrawX = 19, LocationDrawY = 40, WidthRectangle = 119, HeightRectangle = 410},
            new Location() {LocationReference = "0018", LocationDescription = "ST71 - Horizontal", LocationDrawX = 313, LocationDrawY = 30, WidthRectangle = 150, HeightRectangle = 470},
            new Location() {LocationReference = "0019", LocationDescription = "ST72 - Horizontal", LocationDrawX = 163, LocationDrawY = 30, WidthRectangle = 150, HeightRectangle = 470},
            new Location() {LocationReference = "0020", LocationDescription = "ST73 - Horizontal", LocationDrawX =  13, LocationDrawY = 30, WidthRectangle = 150, HeightRectangle = 470}
        });

        /// <summary>
        /// Only two functionalities are listed, both set to true. Reading a functionality that is
        /// not listed through the dictionary indexer throws KeyNotFoundException instead of
        /// returning false, so callers need TryGetValue or ContainsKey for the others.
        /// </summary>
        public override IDictionary<EnumFunctionalitiesType, bool> MachineFunctionalities => m_MachineFunctionalities ?? (m_MachineFunctionalities = new Dictionary<EnumFunctionalitiesType, bool>()
        {
            { EnumFunctionalitiesType.PILOTE, true },
            { EnumFunctionalitiesType.ToolOffset, true }
        });

        /// <summary>
        /// A list rather than a dictionary, so the key MGISchemeType can appear four times, once
        /// for each scheme type value; a lookup that stops at the first match sees only the Type1
        /// value.
        /// </summary>
        public override IList<MachineParameter> MachineParameters => m_MachineParameters ?? (m_MachineParameters = new List<MachineParameter>()
        {
            new MachineParameter() { Key = "MGISchemeType", Value = "Magic.MachineScheme.Schemes.EvoDeCo20Type1"},
            new MachineParameter() { Key = "MGISchemeType", Value = "Magic.MachineScheme.Schemes.EvoDeCo20Type2"},
            new MachineParameter() { Key = "MGISchemeType", Value = "Magic.MachineScheme.Schemes.EvoDeCo20Type3"},
            new MachineParameter() { Key = "MGISchemeType", Value = "Magic.MachineScheme.Schemes.EvoDeCo20Type4"}
        });

        /// <summary>
        /// Twenty-one tool positions grouped by ToolSystemIdentifier 1 to 5, the Identifier values
        /// in ToolSystems, with Number 11–15, 21–25, 31–34, 41–44 and 51–53. Coordinates step
        /// evenly in each group: BB positions step MachineCoordinateY by 45 from 0 to 180, the ST11
        /// group steps X by 90 from 0 to 270, ST51–ST54 step Y by 45 at X 490 and Z -67.5, and
        /// ST71–ST73 step Y by 45 from 22.5 at X 865 and Z 80. In the last two groups
        /// DisplayPosition 1 is the entry with the smallest XCorner.
        /// </summary>
        public override IList<Position> Positions => m_Positions ?? (m_Positions = new List<Position>()
        {
            // BB11
            new Position() { ToolSystemIdentifier = 1, Number = 11, Description = "BB11 pour la présentation des barres arrières", DisplayPosition = 1, Height = 118, Width = 500, YCorner =  24, XCorner = 140, MachineCoordinateX =   0.0, MachineCoordinateY =   0.0, MachineCoordinateZ =    0},
            new Position() { ToolSystemIdentifier = 1, Number = 12, Description = "BB12 pour la présentation des outils Y arrières", DisplayPosition = 2, Height = 118, Width = 500, YCorner = 142, XCorner = 140, MachineCoordinateX =   0.0, MachineCoordinateY =  45.0, MachineCoordinateZ =    0},
            new Position() { ToolSystemIdentifier = 1, Number = 13, Description = "BB13 pour la présentation des cloneurs arrières", DisplayPosition = 3, Height = 118, Width = 500, YCorner = 260, XCorner = 140, MachineCoordinateX =   0.0, MachineCoordinateY =  90.0, MachineCoordinateZ =    0},
            new Position() { ToolSystemIdentifier = 1, Number = 14, Description = "BB14 pour la présentation des outils avant", DisplayPosition = 4, Height = 118, Width = 500, YCorner = 378, XCorner = 140, MachineCoordinateX =   0.0, MachineCoordinateY = 135.0, MachineCoordinateZ =    0},
            new Position() { ToolSystemIdentifier = 1, Number = 15, Description = "BB15 pour la présentation des cloneurs avant", DisplayPosition = 5, Height = 118, Width = 500, YCorner = 496, XCorner = 140, MachineCoordinateX =   0.0, MachineCoordinateY = 180.0, MachineCoordinateZ =    0},
            // BB21
            new Position() { ToolSystemIdentifier = 2, Number = 21, Description = "BB21 pour la present. des outils supérieurs", DisplayPosition = 1, Height = 116, Width = 500, YCorner =  73, XCorner = 220, MachineCoordinateX =   0.0, MachineCoordinateY =   0.0, MachineCoordinateZ =    0},
            new Position() { ToolSystemIdentifier = 2, Number = 22, Description = "BB22 pour la présentation des forets Y supérieurs", DisplayPosition = 2, Height = 116, Width = 500, YCorner = 189, XCorner = 220, MachineCoordinateX =   0.0, MachineCoordinateY =  45.0, MachineCoordinateZ =    0},
            new Position() { ToolSystemIdentifier = 2, Number = 23, Description = "BB23 pour la présentation des cloneurs arrières", DisplayPosition = 3, Height = 116, Width = 500, YCorner = 305, XCorner = 220, MachineCoordinateX =   0.0, MachineCoordinateY =  90.0, MachineCoordinateZ =    0},
            new Position() { ToolSystemIdentifier = 2, Number = 24, Description = "BB24 pour la présentation des outils avant", DisplayPosition = 4, Height = 116, Width = 500, YCorner = 421, XCorner = 220, MachineCoordinateX =   0.0, MachineCoordinateY = 135.0, MachineCoordinateZ =    0},
            new Position() { ToolSystemIdentifier = 2, Number = 25, Description = "BB25 pour la présentation des cloneurs avant", DisplayPosition = 5, Height = 116, Width = 500, YCorner = 537, XCorner = 220, MachineCoordinateX =   0.0, MachineCoordinateY = 180.0, MachineCoordinateZ =    0},
            // ST11
            new Position() { ToolSystemIdentifier = 3, Number = 31, Description = "ST11 pour la presenta. des outils supérieurs", DisplayPosition = 1, Height = 194, Width = 710, YCorner =  37, XCorner =  40, MachineCoordinateX =   0.0, MachineCoordinateY =   0.0, MachineCoordinateZ =    0},
            new Position() { ToolSystemIdentifier = 3, Number = 32, Description = "ST21 pour la present. des outils arrières", DisplayPosition = 2, Height = 194, Width = 710, YCorner = 231, XCorner =  40, MachineCoordinateX =  90.0, MachineCoordinateY =   0.0, MachineCoordinateZ =    0},
            new Position() { ToolSystemIdentifier = 3, Number = 33, Description = "ST31 pour la presenta. des outils inférieurs", DisplayPosition = 3, Height = 194, Width = 710, YCorner = 425, XCorner =  40, MachineCoordinateX = 180.0, MachineCoordinateY =   0.0, MachineCoordinateZ =    0},
            new Position() { ToolSystemIdentifier = 3, Number = 34, Description = "ST41 pour la presenta. des outils avant", DisplayPosition = 4, Height = 194, Width = 710, YCorner = 619, XCorner =  40, MachineCoordinateX = 270.0, MachineCoordinateY =   0.0, MachineCoordinateZ =    0},
            // ST51
            new Position() { ToolSystemIdentifier = 4, Number = 41, Description = "ST51 pour la presenta. des outils horizontaux", DisplayPosition = 4, Height = 410, Width =  119, YCorner =  40, XCorner = 376, MachineCoordinateX = 490.0, MachineCoordinateY =   0.0, MachineCoordinateZ = -67.5},
            new Position() { ToolSystemIdentifier = 4, Number = 42, Description = "ST52 pour la presenta. des outils horizontaux", DisplayPosition = 3, Height = 410, Width =  119, YCorner =  40, XCorner = 257, MachineCoordinateX = 490.0, MachineCoordinateY =  45.0, MachineCoordinateZ = -67.5},
            new Position() { ToolSystemIdentifier = 4, Number = 43, Description = "ST53 pour la presenta. des outils horizontaux", DisplayPosition = 2, Height = 410, Width =  119, YCorner =  40, XCorner = 138, MachineCoordinateX = 490.0, MachineCoordinateY =  90.0, MachineCoordinateZ = -67.5},
            new Position() { ToolSystemIdentifier = 4, Number = 44, Description = "ST54 pour la presenta. des outils horizontaux", DisplayPosition = 1, Height = 410, Width =  119, YCorner =  40, XCorner =  19, MachineCoordinateX = 490.0, MachineCoordinateY = 135.0, MachineCoordinateZ = -67.5},
            // ST71
            new Position() { ToolSystemIdentifier = 5, Number = 51, Description = "ST71 pour la presenta.  des outils de forage", DisplayPosition = 3, Height = 470, Width =  150, YCorner =  30, XCorner = 313, MachineCoordinateX = 865.0, MachineCoordinateY =  22.5, MachineCoordinateZ = 80.0},
            new Position() { ToolSystemIdentifier = 5, Number = 52, Description = "ST72 pour la presenta. des outils de forage", DisplayPosition = 2, Height = 470, Width =  150, YCorner =  30, XCorner = 163, MachineCoordinateX = 865.0, MachineCoordinateY =  67.5, MachineCoordinateZ = 80.0},
            new Position() { ToolSystemIdentifier = 5, Number = 53, Description = "ST73 pour la presenta. des outils de forage", DisplayPosition = 1, Height = 470, Width =  150, YCorner =  30, XCorner =  13, MachineCoordinateX = 865.0, MachineCoordinateY = 112.5, MachineCoordinateZ = 80.0}
        });

        /// <summary>
        /// Presetter formulas kept as text and numbered 0 to 5 and 10 to 16. ToolSystems chooses
        /// its defaults by Number (0, 1, 2, 3 and 5), so renumbering an entry changes what those
        /// tool systems get. Each Formula defines # from $NAME$ tokens, and each InverseFormula
        /// names in parentheses on its left the axis token it solves for. Read as plain arithmetic
        /// with x as multiplication, formula 10 with $X1$ = 120, $X1INITIAL$ = 100 and $DIAMETRE$ =
        /// 8 gives # = 20 + 0.5 × 8 = 24.
        /// </summary>
        public override IList<PresetterFormula> PresetterFormulas => m_PresetterFormulas ?? (m_PresetterFormulas = new List<PresetterFormula>()
        {
            new PresetterFormula
            {
                // Number 0 passes $POSITION$ straight through in both directions; ToolSystems use
                // it for several of their default X, Y and Z slots.
                Number = 0,
                Formula = "# = $POSITION$",
                InverseFormula = "# = $POSITION$",
                Label = "$POSITION$",
                Description = ""
            },
            new PresetterFormula
            {
                Number = 1,
                Formula = "# = (($DIAMETRE$ + $X1INITIAL$ ) - $X1$) + ( 1.00 x ( ( TAN($ALPHAOUTIL$) ) x ( $Z1$ - $Z1INITIAL$ ) ) )",
                InverseFormula = "($X1$) = - (# - ( ( 1.00 x ( ( TAN($ALPHAOUTIL$) ) x ( $Z1$ - $Z1INITIAL$ ) ) ) ) - ( $DIAMETRE$ + $X1INITIAL$ ) )",
                Label = "X avec alpha",
                Description = ""
            },
            new PresetterFormula
            {
                Number = 2,
                Formula = "# = ( ( $X1$ - $X1INITIAL$ ) + 0.50 x $DIAMETRE$ ) + ( 1.00 x ( ( TAN($BETAOUTIL$) ) x ( $Y1$ - $Y1INITIAL$ ) - $Z1INITIAL$ ) )",
                InverseFormula = "($Y1$) = - (# - ( ( $X1$ - $X1INITIAL$ ) + 0.50 x $DIAMETRE$ ) - ( 1.00 x ( ( TAN($BETAOUTIL$) ) x ( $Y1$ - $Y1INITIAL$ ) - $Z1INITIAL$ ) ))",
                Label = "Y avec beta",
                Description = ""
            },
            new PresetterFormula
            {
                Number = 3,
                Formula = "# = ( $Y1$ - $Y1INITIAL$ ) + ( 1.00 x ( ( TAN($BETAOUTIL$) ) x ( ( $X1$ - $X1INITIAL$ ) + 0.50 x $DIAMETRE$ ) - $Z1INITIAL$ ) )",
                InverseFormula = "($X1$) = - (# - ( $Y1$ - $Y1INITIAL$ ) - ( 1.00 x ( ( TAN($BETAOUTIL$) ) x ( ( $X1$ - $X1INITIAL$ ) + ( 0.50 x $DIAMETRE$ ) ) - $Z1INITIAL$ ) ) )",
                Label = "X avec beta",
                Description = ""
            },
            new PresetterFormula
            {
                Number = 4,
                Formula = "# = ( ( $X1$ - $X1INITIAL$ ) + 0.50 x $DIAMETRE$ ) + ( 1.00 x ( ( TAN($BETAOUTIL$ - $BETABROCHE$) ) x ( $Y1$ - $Y1INITIAL$ - ( $DIAMETRE$ x ( SIN($BETABROCHE$) ) / 2 ) ) - $Z1INITIAL$ ) )",
                InverseFormula = "($Y1$) = - (# - ( $X1$ - $X1INITIAL$ - $DIAMETRE$ / 2 ) - ( ( TAN($BETAOUTIL$ - $BETABROCHE$ ) ) x ( $Y1$ - $Y1INITIAL$ - $DIAMETRE$ / 2 x ( SIN($BETABROCHE$ ) ) - $Z1INITIAL$ ) )",
                Label = "Y avec beta et forets",
                Description = ""
            },
            new PresetterFormula
            {
                Number = 5,
                Formula = "# = ( $X1$ - $X1INITIAL$ ) + ( 1.00 x ( ( TAN($BETAOUTIL$) ) x ( $Y1$ - $Y1INITIAL$ ) - $Z1INITIAL$ ) )",
                InverseFormula = "($X1$) = - (# - ( $X1$ - $X1INITIAL$ ) - ( 1.00 x ( ( TAN($BETAOUTIL$) ) x ( ( $X1$ - $X1INITIAL$ ) - ( $DIAMETRE$ / 2 ) ) - $Z1INITIAL$ ) ))",
                Label = "X avec beta",
                Description = ""
            },
            new PresetterFormula
            {
                Number = 10,
                Formula = "# = ( $X1$ - $X1INITIAL$ ) + ( 0.50 x $DIAMETRE$ )",
                InverseFormula = "($X1$) = # - ( $X1$ - $X1INITIAL$ ) - ( 0.50 x $DIAMETRE$ )",
                Label = "X absolu",
                Description = ""
            },
            new PresetterFormula
            {
                Number = 11,
                Formula = "# = ( $X1$ - $X1INITIAL$ )",
                InverseFormula = "($X1$) = # - ( $X1$ - $X1INITIAL$ ) ",
                Label = "X rayon",
                Description = ""
            },
            new PresetterFormula
            {
                Number = 12,
                Formula = "# = ( $X1$ - $X1INITIAL$ ) + ( 1.00 x ( $DIAMETRE$ x ( COS($BETABROCHE$) ) ) )",
                InverseFormula = "($X1$) = # - ( $X1$ - $X1INITIAL$ ) - ( 1.00 x ( $DIAMETRE$ x ( COS( $BETABROCHE$ ) ) ) )",
                Label = "X forets",
                Description = ""
            },
            new PresetterFormula
            {
                Number = 13,
                Formula = "# = ( $X1$ - $X1INITIAL$ )",
                InverseFormula = "($X1$) = # - ( $X1$ - $X1INITIAL$ ) ",
                Label = "X diametre",
                Description = ""
            },
            new PresetterFormula
            {
                Number = 14,
                Formula = "# = ( $X1$ - $X1INITIAL$ )",
                InverseFormula = "($X1$) = # - ( $X1$ - $X1INITIAL$ ) - ( 0.50 x $DIAMETRE$ )",
                Label = "X filetage",
                Description = ""
            },
            new PresetterFormula
            {
                Number = 15,
                Formula = "# = ( $X1$ - $X1INITIAL$ ) + ( 0.50 x $DIAMETRE$ ) + ( 1.00 x ( ( SIN($ALPHAOUTIL$) / COS($TOLERANCEOUTIL$) ) - SIN($ALPHAOUTIL$) ) x ( $Z1$ - $Z1INITIAL$ ) ) + ( 1.00 x ( TAN($TOLERANCEOUTIL$) x ( $Z1$ - $Z1INITIAL$ ) ) )",
                InverseFormula = "($X1$) = - ( # - ( $X1$ - $X1INITIAL$ ) - ( 0.50 x $DIAMETRE$ ) - ( ( SIN($ALPHAOUTIL$ ) / COS($TOLERANCEOUTIL$ ) - SIN($ALPHAOUTIL$ ) ) x ( $Z1$ - $Z1INITIAL$ ) ) - ( TAN( $TOLERANCEOUTIL$ ) x ( $Z1$ - $Z1INITIAL$ ) ) )",
                Label = "X avec alpha et tolérance",
                Description = ""
            },
            new PresetterFormula
            {
                Number = 16,
                Formula = "# = ( $X1$ - $X1INITIAL$ ) + ( 1.00 x ( ( TAN($ALPHAOUTIL$) ) x ( $Z1$ - $Z1INITIAL$ ) ) ) ",
                InverseFormula = "($X1$) = - ( # - ( $X1$ - $X1INITIAL$ ) - ( 1.00 x ( ( TAN($ALPHAOUTIL$ ) ) x ( $Z1$ - $Z1INITIAL$ ) ) ) )",
                Label = "X avec alpha",
                Description = ""
            }
        });

        /// <summary>
        /// Six spindles on paths 1 to 4. AssociateRotaryAxisName points at axes S1, S2, S3, S5 and
        /// S4 (empty for S11), the reverse of the AssociateSpindleName links on those axes. Each
        /// spindle also carries the delegate that times its speed changes: S1, S11 and S42 use
        /// SpindleSpeedingDuration with edges at ±6000 and ±9500, S21 and S41 use
        /// ToolSpindleSpeedingDuration with edges at ±7000, and S31 uses the linear
        /// S31SpindleSpeedingDuration.
        /// </summary>
        public override IList<Spindle> Spindles
        {
            get
            {
                // The delegates are bound to this instance's methods when the list is first built.
                // Speed ranges are symmetric around zero, for example -10000 to 10000 for S42,
                // which has Number 4, the value Channels gives channel 4 as LastSpindleNumber.
                return m_Spindles ?? (m_Spindles = new List<Spindle>()
                {
                   new Spindle { UsualName = @"S1", Name = @"S1", SpindleTableName = @"S11", MinimumRotationSpeed = -10000, MaximumRotationSpeed = 10000, PathNumber = 1, Number = 1, AssociateRotaryAxisName = @"S1", SpindleSpeedingDurationFunction = SpindleSpeedingDuration, SpindleType = EnumSpindleType.Shaft},
                    new Spindle { UsualName = @"S11", Name = @"S11", SpindleTableName = @"C1", MinimumRotationSpeed = -5500, MaximumRotationSpeed = 5500, PathNumber = 1, Number = 11, AssociateRotaryAxisName = @"", SpindleSpeedingDurationFunction = SpindleSpeedingDuration, SpindleType = EnumSpindleType.Counter, CoderType = EnumCoderSpindleType.OmitCoxingProtection},
                    new Spindle { UsualName = @"S21", Name = @"S21", SpindleTableName = @"S21", MinimumRotationSpeed = -8000, MaximumRotationSpeed = 8000, PathNumber = 2, Number = 21, AssociateRotaryAxisName = @"S2", SpindleSpeedingDurationFunction = ToolSpindleSpeedingDuration, SpindleType = EnumSpindleType.Counter},
                    new Spindle { UsualName = @"S31", Name = @"S31", SpindleTableName = @"S31", MinimumRotationSpeed = -6000, MaximumRotationSpeed = 6000, PathNumber = 3, Number = 31, AssociateRotaryAxisName = @"S3", SpindleSpeedingDurationFunction = S31SpindleSpeedingDuration, SpindleType = EnumSpindleType.Counter},
                    new Spindle { UsualName = @"S41", Name = @"S41", SpindleTableName = @"S41", MinimumRotationSpeed = -8000, MaximumRotationSpeed = 8000, PathNumber = 4, Number = 41, AssociateRotaryAxisName = @"S5", SpindleSpeedingDurationFunction = ToolSpindleSpeedingDuration, SpindleType = EnumSpindleType.Counter},
                    new Spindle { UsualName = @"S42", Name = @"S42", SpindleTableName = @"S41", MinimumRotationSpeed = -10000, MaximumRotationSpeed = 10000, PathNumber = 4, Number = 4, AssociateRotaryAxisName = @"S4", SpindleSpeedingDurationFunction = SpindleSpeedingDuration, SpindleType = EnumSpindleType.Shaft}
                });
            }
        }

        /// <summary>
        /// Two S-type synchronized groups, each holding one code on all four paths: M45, which
        /// cannot be renumbered, and M99, which can; both set SameCode and SynchroStepEnd. The
        /// codes 45 and 99 are also registered for every channel in InitializeMCodes.
        /// </summary>
        public override IList<SynchronizedGroup> SynchronizedGroups
        {
            get
            {
                // Built only on the first read; the longer form is needed because building takes
                // several statements.
                if (m_SynchronizedGroups == null)
                {
                    // The field has to be set before the Add calls below, because those calls read
                    // the SynchronizedGroups property itself: with the field already assigned,
                    // that inner read skips this branch and returns the list being filled. Moving
                    // this assignment after the Add calls would make each read re-enter the branch
                    // until the stack overflows.
                    m_SynchronizedGroups = new List<SynchronizedGroup>();
                    // First group, for M45; CanRenumber false.
                    var syns = new SynchronizedGroup
                    {
                        CanRenumber = false,
                        SameCode = true,
                        SynchronizedType = EnumSynchronizedCodeType.S,
                        SynchroStepEnd = true
                    };
                    // One SynchronizedCode per path 1 to 4, all carrying M45. The collection is an
                    // ObservableCollection, so subscribers to its change events see later
                    // additions or removals.
                    syns.SynchronizedCodes = new System.Collections.ObjectModel.ObservableCollection<SynchronizedCode>
                    {
                        new SynchronizedCode {PathNumber = 1, Code = "M45" },
                        new SynchronizedCode {PathNumber = 2, Code = "M45" },
                        new SynchronizedCode {PathNumber = 3, Code = "M45" },
                        new SynchronizedCode {PathNumber = 4, Code = "M45" }
                    };
                    // Goes through the property getter, which now returns m_SynchronizedGroups
                    // because the field was set above, so the group lands in the cached list.
                    SynchronizedGroups.Add(syns);
                    // Reusing the local variable does not touch the first group, which is already
                    // stored in the list by reference.
                    syns = new SynchronizedGroup
                    {
                        CanRenumber = true,
                        SameCode = true,
                        SynchronizedType = EnumSynchronizedCodeType.S,
                        SynchroStepEnd = true
                    };
                    // Same four paths as the first group, this time with M99.
                    syns.SynchronizedCodes = new System.Collections.ObjectModel.ObservableCollection<SynchronizedCode>
                    {
                        new SynchronizedCode {PathNumber = 1, Code = "M99" },
                        new SynchronizedCode {PathNumber = 2, Code = "M99" },
                        new SynchronizedCode {PathNumber = 3, Code = "M99" },
                        new SynchronizedCode {PathNumber = 4, Code = "M99" }
                    };
                    // Appends the second group; the list order is M45 group, then M99 group.
                    SynchronizedGroups.Add(syns);
                }
                // Every later read returns this same list without rebuilding it.
                return m_SynchronizedGroups;
            }
        }

        /// <summary>
        /// Five tool systems, all of type Turning. Identifiers 1 to 5 are the values
        /// Position.ToolSystemIdentifier and AxesPositionOrder.ToolSystemIdentifier refer to, and
        /// the three DefaultPresetter numbers pick PresetterFormula entries by Number, for example
        /// system 4 takes formula 5 for X, 2 for Y and 3 for Z. Systems 4 and 5 share path 4 and
        /// display group 4; system 5 has DisplayPosition 1 there and system 4 has 2.
        /// </summary>
        public override IList<ToolSystem> ToolSystems
        {
            get
            {
                // Path numbers run 1 to 4 with path 4 holding two systems, so a lookup of the tool
                // system by path alone finds two entries for path 4.
                return m_ToolSystems ?? (m_ToolSystems = new List<ToolSystem>()
                {
                   new ToolSystem { Identifier = 1, Type = EnumToolSystemType.Turning, DisplayGroup = 1, DisplayPosition = 1, ImagePath = @"Images/Icons/IconOutilsStation1.png", Description = "Tools for the main slides", PathNumber = 1, DefaultPresetterXFormulaNumber = 1, DefaultPresetterYFormulaNumber = 0, DefaultPresetterZFormulaNumber = 0 },
                    new ToolSystem { Identifier = 2, Type = EnumToolSystemType.Turning, DisplayGroup = 2, DisplayPosition = 1, ImagePath = @"Images/Icons/IconOutilsStation2.png", Description = "Tools for the secondary slides", PathNumber = 2, DefaultPresetterXFormulaNumber = 1, DefaultPresetterYFormulaNumber = 2, DefaultPresetterZFormulaNumber = 0 },
                    new ToolSystem { Identifier = 3, Type = EnumToolSystemType.Turning, DisplayGroup = 3, DisplayPosition = 1, ImagePath = @"Images/Icons/IconOutilsStation3.png", Description = "Tools for the ard. slides", PathNumber = 3, DefaultPresetterXFormulaNumber = 0, DefaultPresetterYFormulaNumber = 0, DefaultPresetterZFormulaNumber = 3 },
                    new ToolSystem { Identifier = 4, Type = EnumToolSystemType.Turning, DisplayGroup = 4, DisplayPosition = 2, ImagePath = @"Images/Icons/IconOutilsStation4.png", Description = "Tools for the tilting slides", PathNumber = 4, DefaultPresetterXFormulaNumber = 5, DefaultPresetterYFormulaNumber = 2, DefaultPresetterZFormulaNumber = 3 },
                    new ToolSystem { Identifier = 5, Type = EnumToolSystemType.Turning, DisplayGroup = 4, DisplayPosition = 1, ImagePath = @"Images/Icons/IconClonerStation4.png", Description = "Cloner for the tilting slides", PathNumber = 4, DefaultPresetterXFormulaNumber = 1, DefaultPresetterYFormulaNumber = 0, DefaultPresetterZFormulaNumber = 2 }
                });
            }
        }

        /// <summary>
        /// Identifies this machine to the DNC library; the two properties below give the same
        /// machine in the template enumeration and in the TRI service enumeration.
        /// </summary>
        public override Obnotec.DNCLib.EnumMachineType DncLibMachineType => Obnotec.DNCLib.EnumMachineType.EVODECO20PTO_10;

        public override EnumMachineTemplates EnumMachineTemplate => EnumMachineTemplates.EVO20_10;

        public override SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType TRIMachineType => SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.EVO20_10;

        public override EnumMachineSubtype ParentMachineSubtype => EnumMachineSubtype.None;

        /// <summary>
        /// This machine's own subtype, with no parent subtype above it.
        /// </summary>
        public override EnumMachineSubtype MachineSubtype => EnumMachineSubtype.EvoDeco20PTO_10;

        public override bool DefaultMachine => true;

        public override EnumMachineFamily MachineFamily => EnumMachineFamily.EvoDECO;

        /// <summary>
        /// ID-Wert der Maschinenkonstruktion in MasterCAM.
        /// </summary>
        public override int MastercamId => 0;

        public override int MastercamBusinessFamilyLicense => 0;

        public override double TableSamplingTime => 0.008;

        /// <summary>
        /// Machine-wide acceleration of 1500, while every Axis entry sets its own Acceleration to
        /// 1300; SuperExactStopAcceleration is 100 both here and on each axis.
        /// </summary>
        public override double Acceleration => 1500;

        public override double SuperExactStopAcceleration => 100;

        public override double MaxAngularAcceleration => 1000;

        public override double MaxAngularSpeed => 100;

        /// <summary>
        /// Continuous-mode settings: chord tolerance and path tolerance of 0.01 each, and a maximal
        /// angle of 175 set on the next lines.
        /// </summary>
        public override double ChordToleranceContinuousMode => 0.01;
        public override double ToleranceContinuousMode => 0.01;
        public override double MaximalAngleContinuousMode => 175;

        public override EnumPostProcessor PostProcessor => EnumPostProcessor.PtoOutput;

        /// <summary>
        /// Four channels. Channels 1 to 3 take material from spindle S1, whose Number is 1, and
        /// channel 4 from S42, whose Number is 4, so in each entry LastSpindleNumber equals the
        /// Number of the named material spindle.
        /// </summary>
        public override IList<Channel> Channels
        {
            get
            {
                return m_Channels ?? (m_Channels = new List<Channel>()
                {
                    new Channel { ChannelNumber = 1, MaterialSpindleName = @"S1", LastSpindleNumber = 1 },
                    new Channel { ChannelNumber = 2, MaterialSpindleName = @"S1", LastSpindleNumber = 1 },
                    new Channel { ChannelNumber = 3, MaterialSpindleName = @"S1", LastSpindleNumber = 1 },
                    new Channel { ChannelNumber = 4, MaterialSpindleName = @"S42", LastSpindleNumber = 4 }
                });
            }
        }

        /// <summary>
        /// Filled from InitializeMCodes on first read and cached; because InitializeMCodes is
        /// public, calling it directly returns a new dictionary that is not stored in m_MCodes.
        /// </summary>
        public override IDictionary<long, List<MCodeChannel>> MCodes => m_MCodes ?? (m_MCodes = InitializeMCodes());

        /// <summary>
        /// Filled from InitMachineVariables on first read. PartVariableRules also reads this
        /// property, so whichever of the two is read first builds the dictionary, and both then
        /// share it.
        /// </summary>
        public override IDictionary<int, double> MachineVariables => m_MachineVariables ?? (m_MachineVariables = InitMachineVariables());
        /// <summary>
        /// One reference-point geometry for each channel 1 to 4, every one at origin 0, 0, 0.
        /// </summary>
        public override IList<ToolsReferencePointGeometry> ToolsReferencePointGeometries
        {
            get
            {
                return m_ToolsReferencePointGeometries ?? (m_ToolsReferencePointGeometries = new List<ToolsReferencePointGeometry>()
                {
                    new ToolsReferencePointGeometry{ OriginX = 0, OriginY = 0, OriginZ = 0, Channel = 1 },
                    new ToolsReferencePointGeometry{ OriginX = 0, OriginY = 0, OriginZ = 0, Channel = 2 },
                    new ToolsReferencePointGeometry{ OriginX = 0, OriginY = 0, OriginZ = 0, Channel = 3 },
                    new ToolsReferencePointGeometry{ OriginX = 0, OriginY = 0, OriginZ = 0, Channel = 4 }
                });
            }
        }

        /// <summary>
        /// No machine tree file is given, so readers receive null here.
        /// </summary>
        public override string MachineTreeFileName => null;

        /// <summary>
        /// Eight checks, each a lambda over a dictionary of axis positions keyed by usual names
        /// such as X1 or Z3. The dictionary indexer throws KeyNotFoundException if the dictionary
        /// passed in lacks an axis that the lambda reads, so the caller has to supply at least the
        /// names in Axes. The first three checks set Error false and the last five set it true.
        /// </summary>
        public override List<CollisionCheck> CollisionChecks
        {
            get
            {
                // With X1 = 150 and Z3 = 250 the first formula is true (150 < 152.5 and 250 <=
                // 257.5). With X1 = X2 = 127.5 the third gives 255 < 255.001, also true, so the
                // extra 0.001 lets a sum of exactly 255 count. The fourth is true while X4 is less
                // than 99 above Y3: X4 = 150 and Y3 = 60 give 90 < 99. The last one needs all
                // three path-4 axes, e.g. X4 = 200, Z4 = 80, Y4 = 140.
                return m_CollisionChecks ?? (m_CollisionChecks = new List<CollisionCheck>()
                {
                    new CollisionCheck
                    {
                        // The sixth and seventh entries carry the same Name and axes but test
                        // different ranges, X4 above 185 with Z4 at most 67 versus X4 above
                        // 305.001 with Z4 at most 85, so a Name alone does not pick out one check.
                        Name = "VOID_632279d69e36475cba3b0ebe035336ec",
                        Axes = new List<string>{"X1", "Z3"},
                        Error = false,
                        Formula = (Dictionary<string,double> x) => x["X1"] < 152.5 && x["Z3"] <= 257.5
                    },
                    new CollisionCheck
                    {
                        Name = "VOID_ceb1e7e064ab4597a015341bd5d30806",
                        Axes = new List<string>{"X2", "Z3"},
                        Error = false,
                        Formula = (Dictionary<string,double> x) => x["X2"] < 152.5 && x["Z3"] <= 257.5
                    },
                    new CollisionCheck
                    {
                        Name = "VOID_61b8545e68644119ac3be279fa4c1c50",
                        Axes = new List<string>{"X1", "X2"},
                        Error = false,
                        Formula = (Dictionary<string,double> x) => x["X1"]+x["X2"] < 255.001
                    },
                    new CollisionCheck
                    {
                        Name = "VOID_652b6a8ff382485d98516be905dbba07",
                        Axes = new List<string>{"X4", "Y3"},
                        Error = true,
                        Formula = (Dictionary<string,double> x) => x["X4"] - x["Y3"] < 99
                    },
                    new CollisionCheck
                    {
                        Name = "VOID_cd0c0e6060f44d7d90e278971b737dc7",
                        Axes = new List<string>{"Y4", "X4"},
                        Error = true,
                        Formula = (Dictionary<string,double> x) => x["Y4"] >2 && x["X4"] <=222
                    },
                    new CollisionCheck
                    {
                        Name = "VOID_efff51e491c54aaabedbea37b41a897d",
                        Axes = new List<string>{"X4", "Z4"},
                        Error = true,
                        Formula = (Dictionary<string,double> x) => x["X4"] >185 && x["Z4"] <=67
                    },
                    new CollisionCheck
                    {
                        Name = "VOID_efff51e491c54aaabedbea37b41a897d",
                        Axes = new List<string>{"X4", "Z4"},
                        Error = true,
                        Formula = (Dictionary<string,double> x) => x["X4"] > 305.001 && x["Z4"] <=85
                    },
                    new CollisionCheck
                    {
                        Name = "VOID_798crashxhP_NCacreJ",
                        Axes = new List<string>{"X4", "Z4", "Y4"},
                        Error = true,
                        Formula = (Dictionary<string,double> x) =>x["X4"] >185 && x["Z4"] <85 && x["Y4"] >130
                    }
                });
            }
        }

        /// <summary>
        /// Duration grows linearly at 6000 per unit time, |end − start| / 6000, with a floor of
        /// 0.08. Going from 0 to 3000 gives 0.5; going from 1000 to 1300 gives 0.05, which is
        /// raised to 0.08, and equal speeds also return 0.08. Only spindle S31 uses this delegate.
        /// </summary>
        protected double S31SpindleSpeedingDuration(double _StartSpeed, double _EndSpeed)
        {
            return Math.Max(0.08, 1.0 / 6000.0 * Math.Abs(_EndSpeed - _StartSpeed));
        }
        /// <summary>
        /// Splits a speed change at the edges -9500, -6000, 6000 and 9500 and adds up
        /// PlageDurationSpindleSpeeding over each piece, passing the rate of the band that piece
        /// lies in: 5000 below -9500 and from 9500 up, 7000 between ±6000 and ±9500, and 8000
        /// between -6000 and 6000. The outer if picks the start band and the inner if the end band,
        /// so the 5 × 5 branches cover every pair. All tests are strict &lt;, so a speed on an edge
        /// joins the band above it: -9500 and 6000 fall in a 7000 band and -6000 in the 8000 band.
        /// </summary>
        protected double SpindleSpeedingDuration(double _StartSpeed, double _EndSpeed)
        {
            // Every branch below assigns this, including the final else branches that catch values
            // no test accepts, so the 0 is never returned.
            double duration = 0;
            // Start below -9500, in the lowest band with rate 5000.
            if (_StartSpeed < -9500)
            {
                // Both ends in the lowest band: one piece at rate 5000.
                if (_EndSpeed < -9500)
                {
                    duration = PlageDurationSpindleSpeeding(_StartSpeed, _EndSpeed, 5000);
                }
                else if (_EndSpeed < -6000)
                {
                    // End in the 7000 band: the piece up to -9500 at 5000, then -9500 to the end
                    // at 7000.
                    duration = PlageDurationSpindleSpeeding(_StartSpeed, -9500, 5000) +
                               PlageDurationSpindleSpeeding(-9500, _EndSpeed, 7000);
                }
                else if (_EndSpeed < 6000)
                {
                    // End in the middle band: three pieces crossing both negative edges, e.g.
                    // -10000 to 0 adds (-10000, -9500) at 5000, (-9500, -6000) at 7000 and (-6000,
                    // 0) at 8000.
                    duration = PlageDurationSpindleSpeeding(_StartSpeed, -9500, 5000) +
                               PlageDurationSpindleSpeeding(-9500, -6000, 7000) +
                               PlageDurationSpindleSpeeding(-6000, _EndSpeed, 8000);
                }
                else if (_EndSpeed < 9500)
                {
                    // Crossing zero into the positive 7000 band takes four pieces; the whole
                    // middle band (-6000 to 6000) is always charged at 8000.
                    duration = PlageDurationSpindleSpeeding(_StartSpeed, -9500, 5000) +
                               PlageDurationSpindleSpeeding(-9500, -6000, 7000) +
                               PlageDurationSpindleSpeeding(-6000, 6000, 8000) +
                               PlageDurationSpindleSpeeding(6000, _EndSpeed, 7000);
                }
                else
                {
                    // Lowest band to highest band: five pieces, one for each band.
                    duration = PlageDurationSpindleSpeeding(_StartSpeed, -9500, 5000) +
                               PlageDurationSpindleSpeeding(-9500, -6000, 7000) +
                               PlageDurationSpindleSpeeding(-6000, 6000, 8000) +
                               PlageDurationSpindleSpeeding(6000, 9500, 7000) +
                               PlageDurationSpindleSpeeding(9500, _EndSpeed, 5000);
                }
            }
            else if (_StartSpeed < -6000)
            {
                // Start in [-9500, -6000), the negative 7000 band.
                if (_EndSpeed < -9500)
                {
                    // Moving further negative: the piece down to -9500 keeps this band's rate 7000
                    // and only the remainder uses 5000, so the pieces are passed from higher to
                    // lower speed.
                    duration = PlageDurationSpindleSpeeding(_StartSpeed, -9500, 7000) +
                               PlageDurationSpindleSpeeding(-9500, _EndSpeed, 5000);
                }
                else if (_EndSpeed < -6000)
                {
                    // Both ends inside [-9500, -6000): one piece at 7000, e.g. -9000 to -7000.
                    duration = PlageDurationSpindleSpeeding(_StartSpeed, _EndSpeed, 7000);
                }
                else if (_EndSpeed < 6000)
                {
                    // Into the middle band: the piece up to -6000 at 7000, the rest at 8000.
                    duration = PlageDurationSpindleSpeeding(_StartSpeed, -6000, 7000) +
                               PlageDurationSpindleSpeeding(-6000, _EndSpeed, 8000);
                }
                else if (_EndSpeed < 9500)
                {
                    // Across zero to [6000, 9500): three pieces at 7000, 8000 and 7000.
                    duration = PlageDurationSpindleSpeeding(_StartSpeed, -6000, 7000) +
                               PlageDurationSpindleSpeeding(-6000, 6000, 8000) +
                               PlageDurationSpindleSpeeding(6000, _EndSpeed, 7000);
                }
                else
                {
                    // Across zero into the top band: four pieces, ending at 5000 from 9500.
                    duration = PlageDurationSpindleSpeeding(_StartSpeed, -6000, 7000) +
                               PlageDurationSpindleSpeeding(-6000, 6000, 8000) +
                               PlageDurationSpindleSpeeding(6000, 9500, 7000) +
                               PlageDurationSpindleSpeeding(9500, _EndSpeed, 5000);
                }
            }
            else if (_StartSpeed < 6000)
            {
                // Start in [-6000, 6000), the middle band at rate 8000.
                if (_EndSpeed < -9500)
                {
                    // Going negative past both edges, the edges are passed in descending order
                    // (-6000, then -9500), so PlageDurationSpindleSpeeding receives start values
                    // above end values here.
                    duration = PlageDurationSpindleSpeeding(_StartSpeed, -6000, 8000) +
                               PlageDurationSpindleSpeeding(-6000, -9500, 7000) +
                               PlageDurationSpindleSpeeding(-9500, _EndSpeed, 5000);
                }
                else if (_EndSpeed < -6000)
                {
                    // Into the negative 7000 band: two pieces, 8000 up to -6000 and 7000 beyond
                    // it.
                    duration = PlageDurationSpindleSpeeding(_StartSpeed, -6000, 8000) +
                               PlageDurationSpindleSpeeding(-6000, _EndSpeed, 7000);
                }
                else if (_EndSpeed < 6000)
                {
                    // Both ends in the middle band: one piece at 8000, e.g. 0 to 5000.
                    duration = PlageDurationSpindleSpeeding(_StartSpeed, _EndSpeed, 8000);
                }
                else if (_EndSpeed < 9500)
                {
                    // Up into [6000, 9500): 8000 to the 6000 edge, then 7000, e.g. 0 to 8000 adds
                    // (0, 6000) and (6000, 8000).
                    duration = PlageDurationSpindleSpeeding(_StartSpeed, 6000, 8000) +
                               PlageDurationSpindleSpeeding(6000, _EndSpeed, 7000);
                }
                else
                {
                    // Up into the top band: three pieces at 8000, 7000 and 5000.
                    duration = PlageDurationSpindleSpeeding(_StartSpeed, 6000, 8000) +
                               PlageDurationSpindleSpeeding(6000, 9500, 7000) +
                               PlageDurationSpindleSpeeding(9500, _EndSpeed, 5000);
                }
            }
            else if (_StartSpeed < 9500)
            {
                // Start in [6000, 9500), the positive 7000 band.
                if (_EndSpeed < -9500)
                {
                    // All the way down to below -9500: the piece from 6000 to -6000 covers the
                    // whole middle band at 8000, and the pieces are passed in descending order.
                    duration = PlageDurationSpindleSpeeding(_StartSpeed, 6000, 7000) +
                               PlageDurationSpindleSpeeding(6000, -6000, 8000) +
                               PlageDurationSpindleSpeeding(-6000, -9500, 7000) +
                               PlageDurationSpindleSpeeding(-9500, _EndSpeed, 5000);
                }
                else if (_EndSpeed < -6000)
                {
                    // Down into the negative 7000 band: three pieces, the last from -6000 to the
                    // end at 7000.
                    duration = PlageDurationSpindleSpeeding(_StartSpeed, 6000, 7000) +
                               PlageDurationSpindleSpeeding(6000, -6000, 8000) +
                               PlageDurationSpindleSpeeding(-6000, _EndSpeed, 7000);
                }
                else if (_EndSpeed < 6000)
                {
                    // Down into the middle band: 7000 to the 6000 edge, then 8000.
                    duration = PlageDurationSpindleSpeeding(_StartSpeed, 6000, 7000) +
                               PlageDurationSpindleSpeeding(6000, _EndSpeed, 8000);
                }
                else if (_EndSpeed < 9500)
                {
                    // Both ends in [6000, 9500): one piece at 7000.
                    duration = PlageDurationSpindleSpeeding(_StartSpeed, _EndSpeed, 7000);
                }
                else
                {
                    // Up past 9500: 7000 to the edge, 5000 beyond.
                    duration = PlageDurationSpindleSpeeding(_StartSpeed, 9500, 7000) +
                               PlageDurationSpindleSpeeding(9500, _EndSpeed, 5000);
                }
            }
            else
            {
                // Start at 9500 or above, the top band at 5000; this else also takes any value for
                // which every < test fails.
                if (_EndSpeed < -9500)
                {
                    // Full sweep from the top band to below -9500: five pieces mirroring the
                    // upward sweep, in descending order.
                    duration = PlageDurationSpindleSpeeding(_StartSpeed, 9500, 5000) +
                               PlageDurationSpindleSpeeding(9500, 6000, 7000) +
                               PlageDurationSpindleSpeeding(6000, -6000, 8000) +
                               PlageDurationSpindleSpeeding(-6000, -9500, 7000) +
                               PlageDurationSpindleSpeeding(-9500, _EndSpeed, 5000);
                }
                else if (_EndSpeed < -6000)
                {
                    // Down into [-9500, -6000): four pieces ending at 7000.
                    duration = PlageDurationSpindleSpeeding(_StartSpeed, 9500, 5000) +
                               PlageDurationSpindleSpeeding(9500, 6000, 7000) +
                               PlageDurationSpindleSpeeding(6000, -6000, 8000) +
                               PlageDurationSpindleSpeeding(-6000, _EndSpeed, 7000);
                }
                else if (_EndSpeed < 6000)
                {
                    // Down into the middle band: 5000 to 9500, 7000 to 6000, then 8000.
                    duration = PlageDurationSpindleSpeeding(_StartSpeed, 9500, 5000) +
                               PlageDurationSpindleSpeeding(9500, 6000, 7000) +
                               PlageDurationSpindleSpeeding(6000, _EndSpeed, 8000);
                }
                else if (_EndSpeed < 9500)
                {
                    // Down into [6000, 9500): 5000 to the 9500 edge, then 7000.
                    duration = PlageDurationSpindleSpeeding(_StartSpeed, 9500, 5000) +
                               PlageDurationSpindleSpeeding(9500, _EndSpeed, 7000);
                }
                else
                {
                    // Both ends at or above 9500: one piece at 5000.
                    duration = PlageDurationSpindleSpeeding(_StartSpeed, _EndSpeed, 5000);
                }
            }

            // The result is the sum of the pieces, which depends on how
            // PlageDurationSpindleSpeeding turns a piece and a rate into a time.
            return duration;
        }
        /// <summary>
        /// The same splitting scheme with a single pair of edges at ±7000: rate 8000 in [-7000,
        /// 7000) and 5000 outside it, giving 3 × 3 branches. Because the tests are strict &lt;,
        /// -7000 falls in the middle band and 7000 in the outer one. Spindles S21 and S41 use this
        /// delegate.
        /// </summary>
        protected double ToolSpindleSpeedingDuration(double _StartSpeed, double _EndSpeed)
        {
            // Assigned in every branch below, so this 0 is never what is returned.
            double duration = 0;
            // Start below -7000, in the outer band at rate 5000.
            if (_StartSpeed < -7000)
            {
                if (_EndSpeed < -7000)
                {
                    // Both ends below -7000: one piece at 5000.
                    duration = PlageDurationSpindleSpeeding(_StartSpeed, _EndSpeed, 5000);
                }
                else if (_EndSpeed < 7000)
                {
                    // Into the middle band: e.g. -8000 to 0 adds (-8000, -7000) at 5000 and
                    // (-7000, 0) at 8000.
                    duration = PlageDurationSpindleSpeeding(_StartSpeed, -7000, 5000) +
                               PlageDurationSpindleSpeeding(-7000, _EndSpeed, 8000);
                }
                else
                {
                    // From below -7000 to 7000 or above: three pieces, with the whole middle band
                    // charged at 8000.
                    duration = PlageDurationSpindleSpeeding(_StartSpeed, -7000, 5000) +
                               PlageDurationSpindleSpeeding(-7000, 7000, 8000) +
                               PlageDurationSpindleSpeeding(7000, _EndSpeed, 5000);
                }
            }
            else if (_StartSpeed < 7000)
            {
                // Start in [-7000, 7000), the middle band at rate 8000.
                if (_EndSpeed < -7000)
                {
                    // Going negative past -7000: 8000 down to the edge, 5000 beyond it.
                    duration = PlageDurationSpindleSpeeding(_StartSpeed, -7000, 8000) +
                               PlageDurationSpindleSpeeding(-7000, _EndSpeed, 5000);
                }
                else if (_EndSpeed < 7000)
                {
                    // Both ends in the middle band: one piece at 8000.
                    duration = PlageDurationSpindleSpeeding(_StartSpeed, _EndSpeed, 8000);
                }
                else
                {
                    // Up past 7000: 8000 to the edge, then 5000.
                    duration = PlageDurationSpindleSpeeding(_StartSpeed, 7000, 8000) +
                               PlageDurationSpindleSpeeding(7000, _EndSpeed, 5000);
                }
            }
            else
            {
                // Start at 7000 or above; also the branch for any value that fails both < tests.
                if (_EndSpeed < -7000)
                {
                    // Down to below -7000: three pieces passed in descending order, 7000 to -7000
                    // at 8000 in the middle.
                    duration = PlageDurationSpindleSpeeding(_StartSpeed, 7000, 5000) +
                               PlageDurationSpindleSpeeding(7000, -7000, 8000) +
                               PlageDurationSpindleSpeeding(-7000, _EndSpeed, 5000);
                }
                else if (_EndSpeed < 7000)
                {
                    // Down into the middle band: e.g. 7500 to 0 adds (7500, 7000) at 5000 and
                    // (7000, 0) at 8000.
                    duration = PlageDurationSpindleSpeeding(_StartSpeed, 7000, 5000) +
                               PlageDurationSpindleSpeeding(7000, _EndSpeed, 8000);
                }
                else
                {
                    // Both ends at 7000 or above: one piece at 5000.
                    duration = PlageDurationSpindleSpeeding(_StartSpeed, _EndSpeed, 5000);
                }
            }

            // Sum of the pieces from PlageDurationSpindleSpeeding.
            return duration;
        }

        /// <summary>
        /// Extends the rule set from the base class with one rule under the key 811.1. Each rule
        /// takes a list of numeric values and a list of objects to modify; the Add throws
        /// ArgumentException if the base dictionary already holds 811.1.
        /// </summary>
        protected override IDictionary<string, Action<List<double>, List<object>>> InitMachineConfigurationRules()
        {
            // Starts from the base set so the shared rules stay in place; this override only adds
            // to it.
            var machineConfigurationRules = base.InitMachineConfigurationRules();

            // Binds the key to BushTypeRule on this instance.
            machineConfigurationRules.Add("811.1", BushTypeRule);
            return machineConfigurationRules;
        }

        /// <summary>
        /// Sets the reference and limit values of the Axis given first in _ValueToModified
        /// according to the integer in _Value[0]; only the first element of each list is read.
        /// Types 0, 1, 2, 5 and 100 all give ReferenceMachine 320, SecondReferenceMachine 100 and
        /// limits 99.6 to 320.4, the same values the Y1 axis is declared with. Type 4 moves the
        /// second reference to 132 and the lower limit to 131.6. Any other value, such as 3, leaves
        /// the axis unchanged without an error.
        /// </summary>
        protected void BushTypeRule(List<double> _Value, List<object> _ValueToModified)
        {
            #region Controle de la validité du code

            // Empty lists are rejected before indexing, so the rule fails with its own message
            // instead of the ArgumentOutOfRangeException the list indexer would throw.
            if (_Value.Count == 0 || _ValueToModified.Count == 0)
            {
                throw new Exception("Invalid machine configuration rule.");
            }

            // renommage des entrées
            int newType = (int)_Value[0];
            // The preceding int cast truncates toward zero, so 1.9 selects type 1 and -0.5 selects
            // type 0. The `as` cast gives null for an object that is not an Axis, and the check
            // below turns that into an exception with its own message.
            Axis axisY4 = _ValueToModified[0] as Axis;
            if (axisY4 == null)
            {
                throw new Exception("Invalid machine configuration rule : axisY4 is null");
            }
            #endregion
            // Each limit sits 0.4 outside a reference value: 100 − 0.4 = 99.6, 320 + 0.4 = 320.4,
            // and 132 − 0.4 = 131.6 for type 4. The two second-reference values 100 and 132 are
            // also stored as machine variables 812 and 811.
            switch (newType)
            {
                case 0 : //BCJR5
                    // Seat = 320 - (0.5/ 2)
                    axisY4.ReferenceMachine = 320;
                    axisY4.SecondReferenceMachine = 100;
                    axisY4.LimitPositionMax = 320.4;
                    axisY4.LimitPositionMin = 99.6;
                    break;
                case 1: //BCJR6
                    // Seat = 320 - (0.5/ 2)
                    axisY4.ReferenceMachine = 320;
                    axisY4.SecondReferenceMachine = 100;
                    axisY4.LimitPositionMax = 320.4;
                    axisY4.LimitPositionMin = 99.6;
                    break;
                case 2: //BCJR8
                    // Seat = 320 - (0.5/ 2)
                    axisY4.ReferenceMachine = 320;
                    axisY4.SecondReferenceMachine = 100;
                    axisY4.LimitPositionMax = 320.4;
                    axisY4.LimitPositionMin = 99.6;
                    break;
                // Type 4 is the only case that differs from the others, and the switch has no case
                // 3 and no default.
                case 4: //BCJR12-16
                    // Seat = 320 - (0.8/ 2)
                    axisY4.ReferenceMachine = 320;
                    axisY4.SecondReferenceMachine = 132;
                    axisY4.LimitPositionMax = 320.4;
                    axisY4.LimitPositionMin = 131.6;
                    break;
                case 5: //50mm
                    // Seat = 320 - (0.5/ 2)
                    axisY4.ReferenceMachine = 320;
                    axisY4.SecondReferenceMachine = 100;
                    axisY4.LimitPositionMax = 320.4;
                    axisY4.LimitPositionMin = 99.6;
                    break;
                case 100: //CommonMachineConfigurationRules
                    // Seat = 320 - (0.5/ 2)
                    axisY4.ReferenceMachine = 320;
                    axisY4.SecondReferenceMachine = 100;
                    axisY4.LimitPositionMax = 320.4;
                    axisY4.LimitPositionMin = 99.6;
                    break;
            }
        }

        /// <summary>
        /// Adds numbered variables from 800 to 902 to the base dictionary; the numbers have gaps,
        /// for example 809, 842, 855, 857 and 876 to 879 are not added. Add throws
        /// ArgumentException if the base dictionary already holds one of these numbers. Several
        /// values repeat numbers declared on the axes and in BushTypeRule, so changing one of those
        /// places leaves the matching variable as it was.
        /// </summary>
        protected override Dictionary<int, double> InitMachineVariables()
        {
            var machineVariables = base.InitMachineVariables();
            machineVariables.Add(800, 0.5);      //Ancre d'appel X1
            machineVariables.Add(801, 0.5);      //Ancre d'appel X2
            machineVariables.Add(802, 0.5);      //Ancre d'appel Z3
            machineVariables.Add(803, 0.5);      //Ancre d'appel Z4
            machineVariables.Add(804, 1.00);     //Delta ancre X1
            machineVariables.Add(805, 0.5);      //Ancre d'appel Y4
            machineVariables.Add(806, 30);       //Largeur mandrin
            machineVariables.Add(807, 100);      //Hauteur mandrin de serrage au repos
            machineVariables.Add(808, 100);      //Position Y3 pour preset forets Y
            machineVariables.Add(810, -36.5);    //Inversion position S31 pour changement mandrin
            // 132 equals the SecondReferenceMachine that BushTypeRule writes for bush type 4.
            machineVariables.Add(811, 132);      //Hauteur mandrin de serrage au travail (avec butee poupee)
            // 100 equals Y1's SecondReferenceMachine and the value BushTypeRule writes for its
            // other bush types.
            machineVariables.Add(812, 100);      //Hauteur mandrin de serrage au travail (sans butee poupee)
            machineVariables.Add(813, 0.5);      //Ancre d'appel Z1
            machineVariables.Add(814, -1.00);    //Delta Ancre d'appel Z1
            machineVariables.Add(815, 0.5);      //Ancre d'appel Z2
            machineVariables.Add(816, 0.5);      //Ancre d'appel Y3
            machineVariables.Add(817, 300);      //Diametre fort des plus grosses broches
            machineVariables.Add(818, 44);       //Angle oblique du mandrin
            machineVariables.Add(819, 26.565);   //Angle d'encombrement du mandrin
            machineVariables.Add(820, -22);      //Offset encombrement mandrin/Y3
            machineVariables.Add(821, 2);         //Offset encombrement mandrin/X3
            machineVariables.Add(822, 400);       //Securite encombrement mandrin/Y3
            machineVariables.Add(823, 0);         //Sequence changement mandrin
            machineVariables.Add(824, 0);         //Mandrin court en presence de poupee
            machineVariables.Add(825, 0);         //Petit angle pour automate de changement de mandrin
            machineVariables.Add(826, 0);         //Petit tube en presence de poupee
            machineVariables.Add(827, 0);         //Variable dictionnaire sequence d'assemblage mandrin-broches
            machineVariables.Add(828, 97);        //Hauteur mandrin de serrage au travail pour broches fortes
            machineVariables.Add(829, 0);         //Temporisation mandrin petit cote
            machineVariables.Add(830, 0);         //Mode controle diametre
            machineVariables.Add(831, 25.4);      //Multiplicateur unites 1 Millimetre => 25.4
            machineVariables.Add(832, 3.28084);   //Multiplicateur unites 1 Metre => 3.28084
            machineVariables.Add(833, 1);         //Velocité D.S maxi
            machineVariables.Add(834, 1);         //Couple D.S maxi
            machineVariables.Add(835, 1);         //Coef. rapidité D.S
            machineVariables.Add(836, 2);         //RCS avec élongation
            machineVariables.Add(837, 3);         //Automate de changement de tube
            machineVariables.Add(838, -1);        //Axe de poussée machine
            machineVariables.Add(839, 6);         //Puissance SVS
            // 320 equals Y1's ReferenceMachine and the ReferenceMachine that BushTypeRule writes
            // for every type.
            machineVariables.Add(840, 320);       //Limite machine +Y1
            machineVariables.Add(841, 320);       //Limite machine +Y2
            machineVariables.Add(843, 18.5);      //Hauteur mandrin fixe au repos
            machineVariables.Add(844, 320);       //Seconde limite machine +Y1
            machineVariables.Add(845, 320);       //Seconde limite machine +Y2
            machineVariables.Add(846, 0.5);       //Ancre d'appel Y2
            machineVariables.Add(847, 25);        //Diamètre restant S31 minimum
            machineVariables.Add(848, 0);         //Pince manuelle
            // 167.5 is also the ReferenceMachine of axes X1 and X2.
            machineVariables.Add(849, 167.5);     //Ancre d'appel X3
            machineVariables.Add(850, 167.5);     //Prédéfinition X3
            // 136 plus the usual 0.4 margin gives 136.4, the LimitPositionMax declared for Y3 and
            // Y4.
            machineVariables.Add(851, 136);       //Limite machine -Y3
            // 315 plus 0.4 gives 315.4, the LimitPositionMax declared for X4.
            machineVariables.Add(852, 315);       //Limite machine  X3
            machineVariables.Add(853, 185);       //Limite machine +Y3
            machineVariables.Add(854, 185);       //Seconde limite machine +Y3
            machineVariables.Add(856, 136);       //Seconde limite machine -Y3
            // 407.5 is also Z3's ReferenceMachine.
            machineVariables.Add(858, 407.5);     //Ancre d'appel Z3
            // 335 is also Z4's ReferenceMachine.
            machineVariables.Add(859, 335);       //Prédéfinition Z4
            machineVariables.Add(860, 1220);      //Limite machine -Z3
            machineVariables.Add(861, 1344);      //Limite machine +Z3
            machineVariables.Add(862, 65);        //Hauteur mandrin barget au repos
            machineVariables.Add(863, 100);       //Position Y3 pour preset barget Y
            machineVariables.Add(864, 3565);      //Limite machine -Z4
            machineVariables.Add(865, 4565);      //Limite machine +Z4
            machineVariables.Add(866, 30);        //Diamètre maximal broche alimentation barres
            machineVariables.Add(867, 1);         //betabroche
            machineVariables.Add(868, 1.5);       //deltabeta
            machineVariables.Add(869, 5);         //ouverturepinceauxiliaire
            machineVariables.Add(870, 2);         //Ouverturemandrinrenvoitubesuivant
            machineVariables.Add(871, 10);        //ouverturepincealimentationbarre
            machineVariables.Add(872, 1);         //Presence pas machine Y1
            machineVariables.Add(873, 3);         //Presence pas machine X3
            machineVariables.Add(874, 4);         //Presence pas machine Y3
            machineVariables.Add(875, 6);         //Presence pas machine Z4
            machineVariables.Add(880, 26);        //Axe repliage tiroir
            machineVariables.Add(881, 27);        //Axe chargement-déchargement tiroirs
            machineVariables.Add(882, 400);       //Securité tiroir-Y1
            machineVariables.Add(883, 10);        //Presence pas machine Y3
            machineVariables.Add(884, 4);         //Presence pas machine Z3
            machineVariables.Add(885, 0);         //Validité usage bestmodule
            machineVariables.Add(886, 0.1);       //Angulaire bestmodule
            machineVariables.Add(900, 0);         //Presence grille des values
            machineVariables.Add(901, 0);         //Controle des machines anterieures E12500
            machineVariables.Add(902, 4);         //Version TISIS EDECO
            // The caller receives the base dictionary with these entries added; the
            // MachineVariables property caches whatever this returns.
            return machineVariables;
        }

        /// <summary>
        /// Builds the M-code table from scratch by calling base-class registration helpers in turn,
        /// each adding entries to mCodesTemp; the helper chosen and its trailing arguments vary
        /// from code to code. Codes such as 202, 231, 241, 261, 500 and 501 are registered by
        /// several calls that differ only in their second and third numbers. Nothing here reads the
        /// cached MCodes, so every call returns a new dictionary.
        /// </summary>
        public override IDictionary<long, List<MCodeChannel>> InitializeMCodes()
        {
            // Keyed by long because the helpers store entries under long keys; the two edits below
            // index the dictionary with such keys.
            var mCodesTemp = new Dictionary<long, List<MCodeChannel>>();
            SingleMCodeAllChannelDecodingProgramming(mCodesTemp, 0);
            SingleMCodeAllChannelDecodingProgramming(mCodesTemp, 1);
            SingleMCodeAllChannelDecodingProgramming(mCodesTemp, 8);
            SingleMCodeAllChannelDecodingProgramming(mCodesTemp, 9);
            SingleMCodeAllChannelDecodingProgramming(mCodesTemp, 10);
            // Relies on the calls above having created an entry under key 1000000000; if they had
            // not, the indexer would throw KeyNotFoundException, and if no element has
            // MCodeDecodingChannel 3, FirstOrDefault returns null and the member access throws
            // NullReferenceException. The edit sets that element's decoding number to 110, so it
            // has to stay after the calls that create the key.
            mCodesTemp[1000000000].FirstOrDefault(_A => _A.MCodeDecodingChannel == 3).DecodingMCode.Number = 110;
            SingleMCodeAllChannelDecodingProgramming(mCodesTemp, 11);
            // The same adjustment for key 1100000000, setting 111 for the element on decoding
            // channel 3; it too has to stay after the call that creates that key.
            mCodesTemp[1100000000].FirstOrDefault(_A => _A.MCodeDecodingChannel == 3).DecodingMCode.Number = 111;
            // Codes 20 and 32 to 37 use the AllChannelOne helper with last argument 1.
            SingleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 20, 1);

            SingleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 32, 1);
            SingleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 33, 1);
            SingleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 34, 1);
            SingleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 35, 1);
            SingleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 36, 1);
            SingleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 37, 1);

            // 45 and 46 are registered with the all-channel helper; 45 is also the code of the
            // first synchronized group.
            SingleMCodeAllChannelDecodingProgramming(mCodesTemp, 45);
            SingleMCodeAllChannelDecodingProgramming(mCodesTemp, 46);

            // 52 uses the one-channel helper with 1, and 60 the two-channel helper with the pair
            // 1, 2.
            SingleMCodeOneChannelDecodingProgramming(mCodesTemp, 52, 1);
            SingleMCodeTwoChannelDecodingProgramming(mCodesTemp, 60, 1, 2);

            // 82 and 83 use last argument 1, while 84 and 85 use the two-channel helper with the
            // pair 1, 4.
            SingleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 82, 1);
            SingleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 83, 1);
            SingleMCodeTwoChannelDecodingProgramming(mCodesTemp, 84, 1, 4);
            SingleMCodeTwoChannelDecodingProgramming(mCodesTemp, 85, 1, 4);

            // 99 is registered for all channels; it is also the code of the second synchronized
            // group.
            SingleMCodeAllChannelDecodingProgramming(mCodesTemp, 99);

            SingleMCodeAllChannelDecodingProgramming(mCodesTemp, 150);
            SingleMCodeAllChannelDecodingProgramming(mCodesTemp, 151);

            // Codes 160 to 165, 167 to 169 and 179 to 189 all use the two-channel helper with the
            // pair 1, 4; 166 and 170 to 178 are not registered here.
            SingleMCodeTwoChannelDecodingProgramming(mCodesTemp, 160, 1, 4);
            SingleMCodeTwoChannelDecodingProgramming(mCodesTemp, 161, 1, 4);
            SingleMCodeTwoChannelDecodingProgramming(mCodesTemp, 162, 1, 4);
            SingleMCodeTwoChannelDecodingProgramming(mCodesTemp, 163, 1, 4);
            SingleMCodeTwoChannelDecodingProgramming(mCodesTemp, 164, 1, 4);
            SingleMCodeTwoChannelDecodingProgramming(mCodesTemp, 165, 1, 4);

            SingleMCodeTwoChannelDecodingProgramming(mCodesTemp, 167, 1, 4);
            SingleMCodeTwoChannelDecodingProgramming(mCodesTemp, 168, 1, 4);
            SingleMCodeTwoChannelDecodingProgramming(mCodesTemp, 169, 1, 4);

            SingleMCodeTwoChannelDecodingProgramming(mCodesTemp, 179, 1, 4);
            SingleMCodeTwoChannelDecodingProgramming(mCodesTemp, 180, 1, 4);
            SingleMCodeTwoChannelDecodingProgramming(mCodesTemp, 181, 1, 4);
            SingleMCodeTwoChannelDecodingProgramming(mCodesTemp, 182, 1, 4);
            SingleMCodeTwoChannelDecodingProgramming(mCodesTemp, 183, 1, 4);
            SingleMCodeTwoChannelDecodingProgramming(mCodesTemp, 184, 1, 4);
            SingleMCodeTwoChannelDecodingProgramming(mCodesTemp, 185, 1, 4);
            SingleMCodeTwoChannelDecodingProgramming(mCodesTemp, 186, 1, 4);
            SingleMCodeTwoChannelDecodingProgramming(mCodesTemp, 187, 1, 4);
            SingleMCodeTwoChannelDecodingProgramming(mCodesTemp, 188, 1, 4);
            SingleMCodeTwoChannelDecodingProgramming(mCodesTemp, 189, 1, 4);

            // 190 to 192 use last argument 1, then 199 uses the all-channel helper.
            SingleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 190, 1);
            SingleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 191, 1);
            SingleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 192, 1);

            SingleMCodeAllChannelDecodingProgramming(mCodesTemp, 199);

            // 200, 201, 203 and 204 pass -1 for both sub-arguments, while 202 is registered twice
            // through the double helper with second arguments 0 and 1.
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 200, -1, -1);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 201, -1, -1);
            DoubleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 202, 0, 1);
            DoubleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 202, 1, 1);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 203, -1, -1);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 204, -1, -1);
            SingleMCodeAllChannelDecodingProgramming(mCodesTemp, 205);
            SingleMCodeAllChannelDecodingProgramming(mCodesTemp, 206);
            SingleMCodeAllChannelDecodingProgramming(mCodesTemp, 207);

            // 231 is registered by two different triple helpers with the same second argument 2
            // and third arguments 0 and 1.
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 231, 2, 0, 1);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 231, 2, 1);

            // 241 covers every combination of 0 and 1 in its two sub-arguments.
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 241, 0, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 241, 0, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 241, 1, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 241, 1, 1, 1);

            // 242 is registered with second arguments 1, 10 and 11, each with last argument 1.
            DoubleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 242, 1, 1);
            DoubleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 242, 10, 1);
            DoubleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 242, 11, 1);

            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 251, -1, -1, 1);
            DoubleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 254, -1, 1);


            // 261 has the largest set here, second arguments 0 to 4: group 1 uses the all-channel
            // helper, group 2 passes last argument 4, and groups 0, 3 and 4 pass 1.
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 261, 0, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 261, 0, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 261, 0, 2, 1);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 261, 1, 0);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 261, 1, 1);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 261, 1, 2);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 261, 2, 0, 4);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 261, 2, 1, 4);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 261, 2, 2, 4);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 261, 2, 3, 4);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 261, 3, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 261, 3, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 261, 4, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 261, 4, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 261, 4, 2, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 261, 4, 3, 1);

            // 272 passes last argument 4 for sub 1 and 1 for subs 2 and 3.
            DoubleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 272, 1, 4);
            DoubleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 272, 2, 1);
            DoubleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 272, 3, 1);

            // 500 mixes two-channel entries for sub 41 with the pair 1, 2 and double entries for
            // subs 42 to 44.
            TripleMCodeTwoChannelDecodingProgramming(mCodesTemp, 500, 41, 1, 1, 2);
            TripleMCodeTwoChannelDecodingProgramming(mCodesTemp, 500, 41, 2, 1, 2);
            TripleMCodeTwoChannelDecodingProgramming(mCodesTemp, 500, 41, 3, 1, 2);
            TripleMCodeTwoChannelDecodingProgramming(mCodesTemp, 500, 41, 4, 1, 2);
            DoubleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 500, 42, 1);
            DoubleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 500, 43, 1);
            DoubleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 500, 44, 1);

            // 501 runs through subs 1 to 8 with third arguments 0 and 1 (sub 6 only with 1), subs
            // 20 to 22 with -1, and subs 31 to 33 with 0 and 1.
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 501, 1, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 501, 1, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 501, 2, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 501, 2, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 501, 3, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 501, 3, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 501, 4, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 501, 4, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 501, 5, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 501, 5, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 501, 6, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 501, 7, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 501, 7, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 501, 8, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 501, 8, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 501, 20, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 501, 21, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 501, 22, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 501, 31, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 501, 31, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 501, 32, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 501, 32, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 501, 33, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 501, 33, 1, 1);

            // 502 uses the one-channel helper for sub 1 with third arguments 0 and 1.
            TripleMCodeOneChannelDecodingProgramming(mCodesTemp, 502, 1, 0, 1);
            TripleMCodeOneChannelDecodingProgramming(mCodesTemp, 502, 1, 1, 1);

            // 531 and 532 share subs 1 and 11 to 16 with third arguments 0 and 1; 532 also
            // registers sub 21 with third arguments 1 to 4.
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 531, 1, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 531, 1, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 531, 11, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 531, 11, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 531, 12, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 531, 12, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 531, 13, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 531, 13, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 531, 14, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 531, 14, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 531, 15, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 531, 15, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 531, 16, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 531, 16, 1, 1);

            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 532, 1, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 532, 1, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 532, 11, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 532, 11, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 532, 12, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 532, 12, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 532, 13, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 532, 13, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 532, 14, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 532, 14, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 532, 15, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 532, 15, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 532, 16, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 532, 16, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 532, 21, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 532, 21, 2, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 532, 21, 3, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 532, 21, 4, 1);

            // 701 to 706 repeat one pattern: sub 1 with 0 and 1, subs 2 and 3 with -1, subs 4 and
            // 5 with 0 and 1.
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 701, 1, 0);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 701, 1, 1);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 701, 2, -1);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 701, 3, -1);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 701, 4, 0);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 701, 4, 1);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 701, 5, 0);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 701, 5, 1);

            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 702, 1, 0);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 702, 1, 1);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 702, 2, -1);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 702, 3, -1);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 702, 4, 0);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 702, 4, 1);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 702, 5, 0);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 702, 5, 1);

            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 703, 1, 0);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 703, 1, 1);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 703, 2, -1);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 703, 3, -1);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 703, 4, 0);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 703, 4, 1);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 703, 5, 0);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 703, 5, 1);

            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 704, 1, 0);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 704, 1, 1);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 704, 2, -1);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 704, 3, -1);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 704, 4, 0);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 704, 4, 1);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 704, 5, 0);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 704, 5, 1);
            // 704 alone adds sub 9 with third arguments 1 to 6.
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 704, 9, 1);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 704, 9, 2);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 704, 9, 3);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 704, 9, 4);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 704, 9, 5);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 704, 9, 6);

            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 705, 1, 0);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 705, 1, 1);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 705, 2, -1);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 705, 3, -1);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 705, 4, 0);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 705, 4, 1);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 705, 5, 0);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 705, 5, 1);

            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 706, 1, 0);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 706, 1, 1);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 706, 2, -1);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 706, 3, -1);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 706, 4, 0);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 706, 4, 1);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 706, 5, 0);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 706, 5, 1);

            // 711 uses the two-channel helper with the pair 1, 2 for every sub except 17, which
            // goes through the double all-channel helper.
            TripleMCodeTwoChannelDecodingProgramming(mCodesTemp, 711, 1, 0, 1, 2);
            TripleMCodeTwoChannelDecodingProgramming(mCodesTemp, 711, 1, 1, 1, 2);
            TripleMCodeTwoChannelDecodingProgramming(mCodesTemp, 711, 2, -1, 1, 2);
            TripleMCodeTwoChannelDecodingProgramming(mCodesTemp, 711, 5, 0, 1, 2);
            TripleMCodeTwoChannelDecodingProgramming(mCodesTemp, 711, 5, 1, 1, 2);
            TripleMCodeTwoChannelDecodingProgramming(mCodesTemp, 711, 11, -1, 1, 2);
            TripleMCodeTwoChannelDecodingProgramming(mCodesTemp, 711, 12, -1, 1, 2);
            TripleMCodeTwoChannelDecodingProgramming(mCodesTemp, 711, 13, -1, 1, 2);
            TripleMCodeTwoChannelDecodingProgramming(mCodesTemp, 711, 14, -1, 1, 2);
            TripleMCodeTwoChannelDecodingProgramming(mCodesTemp, 711, 15, -1, 1, 2);
            TripleMCodeTwoChannelDecodingProgramming(mCodesTemp, 711, 16, -1, 1, 2);
            DoubleMCodeAllChannelDecodingProgramming(mCodesTemp, 711, 17);
            TripleMCodeTwoChannelDecodingProgramming(mCodesTemp, 711, 18, 0, 1, 2);
            TripleMCodeTwoChannelDecodingProgramming(mCodesTemp, 711, 18, 1, 1, 2);
            TripleMCodeTwoChannelDecodingProgramming(mCodesTemp, 711, 20, -1, 1, 2);
            TripleMCodeTwoChannelDecodingProgramming(mCodesTemp, 711, 21, -1, 1, 2);
            TripleMCodeTwoChannelDecodingProgramming(mCodesTemp, 711, 22, -1, 1, 2);

            // 721 to 724 share subs 1 and 2 with -1, sub 3 through the double helper and sub 4
            // with 0 and 1; 722 also adds sub 5.
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 721, 1, -1);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 721, 2, -1);
            DoubleMCodeAllChannelDecodingProgramming(mCodesTemp, 721, 3);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 721, 4, 0);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 721, 4, 1);

            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 722, 1, -1);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 722, 2, -1);
            DoubleMCodeAllChannelDecodingProgramming(mCodesTemp, 722, 3);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 722, 4, 0);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 722, 4, 1);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 722, 5, 0);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 722, 5, 1);

            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 723, 1, -1);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 723, 2, -1);
            DoubleMCodeAllChannelDecodingProgramming(mCodesTemp, 723, 3);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 723, 4, 0);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 723, 4, 1);

            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 724, 1, -1);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 724, 2, -1);
            DoubleMCodeAllChannelDecodingProgramming(mCodesTemp, 724, 3);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 724, 4, 0);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 724, 4, 1);

            // 741 to 744 each register sub 1 with third arguments 0 and 1 and last argument 1.
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 741, 1, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 741, 1, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 742, 1, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 742, 1, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 743, 1, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 743, 1, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 744, 1, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 744, 1, 1, 1);

            // 751 uses the two-channel helper with the pair 1, 3.
            TripleMCodeTwoChannelDecodingProgramming(mCodesTemp, 751, 1, 0, 1, 3);
            TripleMCodeTwoChannelDecodingProgramming(mCodesTemp, 751, 1, 1, 1, 3);

            // 801 to 803 share one pattern: subs 1 and 2 through the double helper, sub 3 with 0
            // and 1.
            DoubleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 801, 1, 1);
            DoubleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 801, 2, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 801, 3, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 801, 3, 1, 1);

            DoubleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 802, 1, 1);
            DoubleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 802, 2, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 802, 3, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 802, 3, 1, 1);

            DoubleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 803, 1, 1);
            DoubleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 803, 2, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 803, 3, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 803, 3, 1, 1);

            // 811 uses the two-channel helper with the pair 1, 4 for subs 1, 2 and 21.
            TripleMCodeTwoChannelDecodingProgramming(mCodesTemp, 811, 1, 0, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(mCodesTemp, 811, 1, 1, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(mCodesTemp, 811, 2, 0, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(mCodesTemp, 811, 2, 1, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(mCodesTemp, 811, 21, 0, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(mCodesTemp, 811, 21, 1, 1, 4);

            // 819 passes -1 for both sub-arguments.
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 819, -1, -1, 1);


            // 831 and 832 use the pair 1, 4; 832 covers subs 1 to 7 with third arguments 0 and 1.
            TripleMCodeTwoChannelDecodingProgramming(mCodesTemp, 831, 1, 0, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(mCodesTemp, 831, 1, 1, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(mCodesTemp, 832, 1, 0, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(mCodesTemp, 832, 1, 1, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(mCodesTemp, 832, 2, 0, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(mCodesTemp, 832, 2, 1, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(mCodesTemp, 832, 3, 0, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(mCodesTemp, 832, 3, 1, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(mCodesTemp, 832, 4, 0, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(mCodesTemp, 832, 4, 1, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(mCodesTemp, 832, 5, 0, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(mCodesTemp, 832, 5, 1, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(mCodesTemp, 832, 6, 0, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(mCodesTemp, 832, 6, 1, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(mCodesTemp, 832, 7, 0, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(mCodesTemp, 832, 7, 1, 1, 4);

            // 841 registers subs 1 and 3 with 0 and 1 and subs 2 and 4 with -1, all with the pair
            // 1, 4.
            TripleMCodeTwoChannelDecodingProgramming(mCodesTemp, 841, 1, 0, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(mCodesTemp, 841, 1, 1, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(mCodesTemp, 841, 2, -1, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(mCodesTemp, 841, 3, 1, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(mCodesTemp, 841, 3, 0, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(mCodesTemp, 841, 4, -1, 1, 4);

            // 851 uses the one-channel helper with 1 for subs 1, 2 and 10.
            TripleMCodeOneChannelDecodingProgramming(mCodesTemp, 851, 1, 0, 1);
            TripleMCodeOneChannelDecodingProgramming(mCodesTemp, 851, 1, 1, 1);
            TripleMCodeOneChannelDecodingProgramming(mCodesTemp, 851, 2, 0, 1);
            TripleMCodeOneChannelDecodingProgramming(mCodesTemp, 851, 2, 1, 1);
            TripleMCodeOneChannelDecodingProgramming(mCodesTemp, 851, 10, -1, 1);

            // 890 to 893 use last argument 1, and 899 is registered for all channels.
            SingleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 890, 1);
            SingleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 891, 1);
            SingleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 892, 1);
            SingleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 893, 1);

            SingleMCodeAllChannelDecodingProgramming(mCodesTemp, 899);

            // 901 to 904 register the same sub list: 1, 2, 10, 20, 61 and 62 with 0 and 1; 3, 5,
            // 11, 12, 13, 15, 21, 22, 23 and 25 with -1; and 4 through the double helper.
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 901, 1, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 901, 1, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 901, 2, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 901, 2, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 901, 3, -1, 1);
            DoubleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 901, 4, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 901, 5, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 901, 10, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 901, 10, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 901, 11, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 901, 12, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 901, 13, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 901, 15, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 901, 20, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 901, 20, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 901, 21, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 901, 22, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 901, 23, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 901, 25, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 901, 61, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 901, 61, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 901, 62, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 901, 62, 1, 1);

            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 902, 1, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 902, 1, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 902, 2, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 902, 2, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 902, 3, -1, 1);
            DoubleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 902, 4, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 902, 5, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 902, 10, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 902, 10, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 902, 11, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 902, 12, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 902, 13, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 902, 15, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 902, 20, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 902, 20, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 902, 21, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 902, 22, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 902, 23, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 902, 25, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 902, 61, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 902, 61, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 902, 62, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 902, 62, 1, 1);

            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 903, 1, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 903, 1, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 903, 2, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 903, 2, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 903, 3, -1, 1);
            DoubleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 903, 4, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 903, 5, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 903, 10, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 903, 10, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 903, 11, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 903, 12, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 903, 13, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 903, 15, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 903, 20, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 903, 20, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 903, 21, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 903, 22, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 903, 23, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 903, 25, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 903, 61, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 903, 61, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 903, 62, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 903, 62, 1, 1);

            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 904, 1, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 904, 1, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 904, 2, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 904, 2, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 904, 3, -1, 1);
            DoubleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 904, 4, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 904, 5, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 904, 10, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 904, 10, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 904, 11, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 904, 12, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 904, 13, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 904, 15, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 904, 20, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 904, 20, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 904, 21, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 904, 22, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 904, 23, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 904, 25, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 904, 61, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 904, 61, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 904, 62, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodesTemp, 904, 62, 1, 1);

            // 1702 closes the table with sub 1 and third arguments 0 and 1.
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 1702, 1, 0);
            TripleMCodeAllChannelDecodingProgramming(mCodesTemp, 1702, 1, 1);
            // Returns the new dictionary; only the MCodes property caches it.
            return mCodesTemp;
        }

        public override double DefaultWorkingDiameterCAxis => 0.0;

        /// <summary>
        /// A default coordinate-change object, created once and cached.
        /// </summary>
        public override ChangeSystemCoordinate ChangeSystemCoordinate => m_ChangeSystemCoordinate ?? (m_ChangeSystemCoordinate = new ChangeSystemCoordinate());

        public override double SamplingTime => 0.1;

        public override double SamplingLength => 1;

        public override bool IsDiameterNC => false;

        public override double ToolCallTime => 0.0;

        /// <summary>
        /// ThreadingTable is true and EndCycleStopMCode is 0 for this machine.
        /// </summary>
        public override bool ThreadingTable => true;
        public override int EndCycleStopMCode => 0;

        /// <summary>
        /// Five axes by usual name: X1 and Y1 from path 1, Z3 from path 3, and X4 and Z4 from path
        /// 4. A new list is created on every read, so a caller that edits it changes nothing for
        /// later readers.
        /// </summary>
        public override IList<string> ACBPlusFunctionPossibleAxes => new List<string>
        {
                 "X1",
                 "Y1",
                 "Z3",
                 "X4",
                 "Z4"
        };
        /// <summary>
        /// Gives, per channel and tool system, the steps in which axes are positioned, each step
        /// naming axis directions. Matched against the Direction values in Axes, channel 1 goes
        /// Left, Up, Right, i.e. Y1, Z1, X1; channel 2 moves Z2 (Up) before X2 (Right); channel 3
        /// moves Y3 (Right) before Z3 (Left). Channel 4 has two entries: tool system 4 goes Y4, X4,
        /// Z4 and tool system 5 goes Z4, Y4, X4.
        /// </summary>
        public override List<AxesPositionOrder> AxesPositionOrders
        {
            get
            {
                // Built once and cached. Every step here lists one direction, and channel 4 is the
                // only channel that appears twice, so a lookup by channel alone finds two entries
                // for it.
                return m_AxesPositionOrders ?? (m_AxesPositionOrders = new List<AxesPositionOrder>()
                {
                    // BB11
                    new AxesPositionOrder() { Channel = 1, ToolSystemIdentifier = 1, AxesOrderPositionings = new List<SimultaneousAxesPositionning>()
                    {
                        new SimultaneousAxesPositionning() { SimultaneousAxisDirections = new List<EnumAxisDirection>() { EnumAxisDirection.Left } },
                        new SimultaneousAxesPositionning() { SimultaneousAxisDirections = new List<EnumAxisDirection>() { EnumAxisDirection.Up } },
                        new SimultaneousAxesPositionning() { SimultaneousAxisDirections = new List<EnumAxisDirection>() { EnumAxisDirection.Right } }
                    }},
                    // BB21
                    new AxesPositionOrder() { Channel = 2, ToolSystemIdentifier = 2, AxesOrderPositionings = new List<SimultaneousAxesPositionning>()
                    {
                        new SimultaneousAxesPositionning() { SimultaneousAxisDirections = new List<EnumAxisDirection>() { EnumAxisDirection.Up } },
                        new SimultaneousAxesPositionning() { SimultaneousAxisDirections = new List<EnumAxisDirection>() { EnumAxisDirection.Right } }
                    }},
                    // ST11
                    new AxesPositionOrder() { Channel = 3, ToolSystemIdentifier = 3, AxesOrderPositionings = new List<SimultaneousAxesPositionning>()
                    {
                        new SimultaneousAxesPositionning() { SimultaneousAxisDirections = new List<EnumAxisDirection>() { EnumAxisDirection.Right } },
                        new SimultaneousAxesPositionning() { SimultaneousAxisDirections = new List<EnumAxisDirection>() { EnumAxisDirection.Left } }
                    }},
                    // ST51
                    new AxesPositionOrder() { Channel = 4, ToolSystemIdentifier = 4, AxesOrderPositionings = new List<SimultaneousAxesPositionning>()
                    {
                        new SimultaneousAxesPositionning() { SimultaneousAxisDirections = new List<EnumAxisDirection>() { EnumAxisDirection.Up } },
                        new SimultaneousAxesPositionning() { SimultaneousAxisDirections = new List<EnumAxisDirection>() { EnumAxisDirection.Right } },
                        new SimultaneousAxesPositionning() { SimultaneousAxisDirections = new List<EnumAxisDirection>() { EnumAxisDirection.Left } }
                    }},
                    // ST71
                    new AxesPositionOrder() { Channel = 4, ToolSystemIdentifier = 5, AxesOrderPositionings = new List<SimultaneousAxesPositionning>()
                    {
                        new SimultaneousAxesPositionning() { SimultaneousAxisDirections = new List<EnumAxisDirection>() { EnumAxisDirection.Left } },
                        new SimultaneousAxesPositionning() { SimultaneousAxisDirections = new List<EnumAxisDirection>() { EnumAxisDirection.Up } },
                        new SimultaneousAxesPositionning() { SimultaneousAxisDirections = new List<EnumAxisDirection>() { EnumAxisDirection.Right } }
                    }}
                });
            }
        }

    }
}

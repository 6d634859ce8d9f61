/*
 * Describes one multi-path lathe to the rest of the program as an IMachine export: its axes,
 * spindles, channels, tool systems, tool positions, drawing rectangles, presetter formulas,
 * synchronization codes, parameters and a set of fixed numeric limits. Every collection property
 * except ACBPlusFunctionPossibleAxes builds its content on first read and stores it in a field
 * inherited from MachineBase. Later reads therefore return that same object, and any change made
 * to it stays visible, such as an axis rewritten by the bush-type rule. The entries refer to each
 * other by name or number: axes and spindles name each other, channels name a material spindle,
 * positions name a tool system, and tool systems name presetter formulas by number. Scalar
 * properties return constants, while Language builds a new object on every read.
 */
using Obnotec.ISIS.ISOAnalyzer.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO32_10;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.ArticleRules;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.EvoDECO32_10;

namespace TISIS.Machines.EvoDeco32ISO_10
{
    /// <summary>
    /// The Export attribute lets a composition container from System.ComponentModel.Composition
    /// discover this class as an IMachine, and the container creates it through the public
    /// parameterless constructor below, so that constructor has to remain available.
    /// </summary>
    [Export(typeof(IMachine))]
    public class EvoDeco32ISO_10 : MachineBase
    {
        /// <summary>
        /// The constructor does no work. All state lives in inherited fields that the properties
        /// fill on first read, so a new instance costs nothing until one of them is used.
        /// </summary>
        public EvoDeco32ISO_10()
        {
        }

        /// <summary>
        /// Created on the first read and kept in the inherited m_ArticleRules field. The
        /// null-coalescing assignment means every later read gets that same rules object rather
        /// than a new one.
        /// </summary>
        public override ArticleRulesBase ArticleRules
        {
            get
            {
                return m_ArticleRules ?? (m_ArticleRules = new EvoDECO32_10ArticleRules());
            }
        }

        /// <summary>
        /// Sixteen axes over path numbers 1 to 4: four on path 1 (X1, Y1, Z1, C1), three on path 2
        /// (X2, Y2, C2), four on path 3 (X3, Z3, C3, P3) and five on path 4 (X4, Y4, Z4, P4, C4).
        /// The list is built once and cached, so the Axis objects handed out here are the ones that
        /// the bush-type rule and any other caller modify in place. All linear axes share the rapid
        /// feed value 20000; all rotary axes share 5760000 and have both limits at 0.
        /// </summary>
        public override IList<Axis> Axes
        {
            // Two reference values are written as sums. Z3 uses 250 + 157.5, which is 407.5 and
            // equals both its SecondReferenceMachine and its LimitPositionMax. Z4 uses 125 + 210,
            // which is 335 and again equals both. Z1 differs: its reference 400 is its upper limit
            // and its second reference 140 is its lower limit, the same two figures that
            // BushTypeRule writes. X3 and X4 also start at fixed points inside their ranges, -100
            // (the lower limit) and 270.
            get
            {
                // Within each path the linear axes come first, then the rotary ones. Rotary axes
                // tie to spindles through AssociateSpindleName: C1 to CH1, C2 to CH2, C3 to CH3,
                // C4 to CH4 and P4 to Tool, each matching the AssociateRotaryAxisName set on that
                // spindle; P3 names no spindle. C1 and P4 are the only programmable rotary axes.
                // C1, P3 and P4 have the incremental name J1 and direction A, while C2, C3 and C4
                // have an empty incremental name and direction InverseA.
                return m_Axes ?? (m_Axes = new List<Axis>()
                {
                    // Path 1
                    new Axis()
                    {
                        // For X1 the reference position equals the upper limit, 167.5, and the
                        // usable range runs from 117.5 to 167.5, a width of 50. X2 repeats these
                        // figures on path 2. Every X axis here has IsDiameterAxis set. The X axes
                        // of all four paths share the Name XC and the IncrementalName U1, and the
                        // Y and Z axes likewise share YC/V1 and ZC/W1, so code that must pick one
                        // axis has to tell them apart by UsualName, TableName or PathNumber.
                        Type = EnumAxisType.Linear,
                        IsProgrammable = true,
                        UsualName = "X1",
                        TableName = "X1",
                        Name = "XC",
                        ReferenceProgram = 20,
                        ReferenceMachine = 167.5,
                        SecondReferenceMachine = 167.5,
                        LimitPositionMin = 117.5,
                        LimitPositionMax = 167.5,
                        RapidFeedSpeed = 20000,
                        IsDiameterAxis = true,
                        PathNumber = 1,
                        IncrementalName = "U1",
                        Direction = EnumAxisDirection.X
                    },
                    new Axis()
                    {
                        Type = EnumAxisType.Linear,
                        IsProgrammable = true,
                        UsualName = "Y1",
                        TableName = "Y1",
                        Name = "YC",
                        ReferenceProgram = 0,
                        ReferenceMachine = 0,
                        SecondReferenceMachine = 0,
                        LimitPositionMin = -5,
                        LimitPositionMax = 185,
                        RapidFeedSpeed = 20000,
                        IsDiameterAxis = false,
                        PathNumber = 1,
                        IncrementalName = "V1",
                        Direction = EnumAxisDirection.Y
                    },
                    new Axis()
                    {
                        Type = EnumAxisType.Linear,
                        IsProgrammable = true,
                        UsualName = "Z1",
                        TableName = "Z1",
                        Name = "ZC",
                        ReferenceProgram = 0,
                        ReferenceMachine = 400,
                        SecondReferenceMachine = 140,
                        LimitPositionMin = 140,
                        LimitPositionMax = 400,
                        RapidFeedSpeed = 20000,
                        IsDiameterAxis = false,
                        PathNumber = 1,
                        IncrementalName = "W1",
                        Direction = EnumAxisDirection.Z
                    },
                    new Axis()
                    {
                        Type = EnumAxisType.RotaryAxis,
                        IsProgrammable = true,
                        UsualName = "C1",
                        TableName = "C1",
                        Name = "CC",
                        ReferenceProgram = 0,
                        ReferenceMachine = 0,
                        SecondReferenceMachine = 0,
                        LimitPositionMin = 0,
                        LimitPositionMax =0,
                        RapidFeedSpeed = 5760000,
                        IsDiameterAxis = false,
                        PathNumber = 1,
                        AssociateSpindleName = "CH1",
                        IncrementalName = "J1",
                        Direction = EnumAxisDirection.A
                    },
                    //Path 2
                    new Axis()
                    {
                        Type = EnumAxisType.Linear,
                        IsProgrammable = true,
                        UsualName = "X2",
                        TableName = "X2",
                        Name = "XC",
                        ReferenceProgram = 20,
                        ReferenceMachine = 167.5,
                        SecondReferenceMachine = 167.5,
                        LimitPositionMin = 117.5,
                        LimitPositionMax = 167.5,
                        RapidFeedSpeed = 20000,
                        IsDiameterAxis = true,
                        PathNumber = 2,
                        IncrementalName = "U1",
                        Direction = EnumAxisDirection.X
                    },
                    new Axis()
                    {
                        Type = EnumAxisType.Linear,
                        IsProgrammable = true,
                        UsualName = "Y2",
                        TableName = "Y2",
                        Name = "YC",
                        ReferenceProgram = 0,
                        ReferenceMachine = 0,
                        SecondReferenceMachine = 0,
                        LimitPositionMin = -5,
                        LimitPositionMax = 185,
                        RapidFeedSpeed = 20000,
                        IsDiameterAxis = false,
                        PathNumber = 2,
                        IncrementalName = "V1",
                        Direction = EnumAxisDirection.Y
                    },
                    new Axis()
                    {
                        Type = EnumAxisType.RotaryAxis,
                        IsProgrammable = false,
                        UsualName = "C2",
                        TableName = "C2",
                        Name = "CC",
                        ReferenceProgram = 0,
                        ReferenceMachine = 0,
                        SecondReferenceMachine = 0,
                        LimitPositionMin = 0,
                        LimitPositionMax =0,
                        RapidFeedSpeed = 5760000,
                        IsDiameterAxis = false,
                        PathNumber = 2,
                        IncrementalName = "",
                        AssociateSpindleName = "CH2",
                        Direction = EnumAxisDirection.InverseA
                    },
                    //Path 3
                    new Axis()
                    {
                        Type = EnumAxisType.Linear,
                        IsProgrammable = true,
                        UsualName = "X3",
                        TableName = "X3",
                        Name = "XC",
                        ReferenceProgram = 0,
                        ReferenceMachine = -100,
                        SecondReferenceMachine = -100,
                        LimitPositionMin = -100,
                        LimitPositionMax = 136,
                        RapidFeedSpeed = 20000,
                        IsDiameterAxis = true,
                        PathNumber = 3,
                        IncrementalName = "U1",
                        Direction = EnumAxisDirection.X
                    },
                    new Axis()
                    {
                        Type = EnumAxisType.Linear,
                        IsProgrammable = true,
                        UsualName = "Z3",
                        TableName = "Z3",
                        Name = "ZC",
                        ReferenceProgram = 0,
                        ReferenceMachine = 250 + 157.5,
                        SecondReferenceMachine = 407.5,
                        LimitPositionMin = 202.5,
                        LimitPositionMax = 407.5,
                        RapidFeedSpeed = 20000,
                        IsDiameterAxis = false,
                        PathNumber = 3,
                        IncrementalName = "W1",
                        Direction = EnumAxisDirection.Z
                    },
                    new Axis()
                    {
                        Type = EnumAxisType.RotaryAxis,
                        IsProgrammable = false,
                        UsualName = "C3",
                        TableName = "C3",
                        Name = "CC",
                        ReferenceProgram = 0,
                        ReferenceMachine = 0,
                        SecondReferenceMachine = 0,
                        LimitPositionMin = 0,
                        LimitPositionMax = 0,
                        RapidFeedSpeed = 5760000,
                        IsDiameterAxis = false,
                        PathNumber = 3,
                        AssociateSpindleName = "CH3",
                        IncrementalName = "",
                        Direction = EnumAxisDirection.InverseA
                    },
                    new Axis()
                    {
                        Type = EnumAxisType.RotaryAxis,
                        IsProgrammable = false,
                        UsualName = "P3",
                        TableName = "P3",
                        Name = "CC",
                        ReferenceProgram = 0,
                        ReferenceMachine = 0,
                        SecondReferenceMachine = 0,
                        LimitPositionMin = 0,
                        LimitPositionMax = 0,
                        RapidFeedSpeed = 5760000,
                        IsDiameterAxis = false,
                        PathNumber = 3,
                        IncrementalName = "J1",
                        Direction = EnumAxisDirection.A
                    },
                    //Path 4
                    new Axis()
                    {
                        Type = EnumAxisType.Linear,
                        IsProgrammable = true,
                        UsualName = "X4",
                        TableName = "X4",
                        Name = "XC",
                        ReferenceProgram = 0,
                        ReferenceMachine = 270,
                        SecondReferenceMachine = 270,
                        LimitPositionMin = 0,
                        LimitPositionMax = 315,
                        RapidFeedSpeed = 20000,
                        IsDiameterAxis = true,
                        PathNumber = 4,
                        IncrementalName = "U1",
                        Direction = EnumAxisDirection.X
                    },
                    new Axis()
                    {
                        Type = EnumAxisType.Linear,
                        IsProgrammable = true,
                        UsualName = "Y4",
                        TableName = "Y4",
                        Name = "YC",
                        ReferenceProgram = 0,
                        ReferenceMachine = 0,
                        SecondReferenceMachine = 0,
                        LimitPositionMin = -1,
                        LimitPositionMax = 136,
                        RapidFeedSpeed = 20000,
                        IsDiameterAxis = false,
                        PathNumber = 4,
                        IncrementalName = "V1",
                        Direction = EnumAxisDirection.Y
                    },
                    new Axis()
                    {
                        Type = EnumAxisType.Linear,
                        IsProgrammable = true,
                        UsualName = "Z4",
                        TableName = "Z4",
                        Name = "ZC",
                        ReferenceProgram = 0,
                        ReferenceMachine = 125 + 210,
                        SecondReferenceMachine = 335,
                        LimitPositionMin = 20,
                        LimitPositionMax = 335,
                        RapidFeedSpeed = 20000,
                        IsDiameterAxis = false,
                        PathNumber = 4,
                        IncrementalName = "W1",
                        Direction = EnumAxisDirection.Z
                    },
                    new Axis()
                    {
                        Type = EnumAxisType.RotaryAxis,
                        IsProgrammable = true,
                        UsualName = "P4",
                        TableName = "P4",
                        Name = "CC",
                        ReferenceProgram = 0,
                        ReferenceMachine = 0,
                        SecondReferenceMachine = 0,
                        LimitPositionMin = 0,
                        LimitPositionMax = 0,
                        RapidFeedSpeed = 5760000,
                        IsDiameterAxis = false,
                        PathNumber = 4,
                        IncrementalName = "J1",
                        AssociateSpindleName = "Tool",
                        Direction = EnumAxisDirection.A
                    },
                    new Axis()
                    {
                        Type = EnumAxisType.RotaryAxis,
                        IsProgrammable = false,
                        UsualName = "C4",
                        TableName = "C4",
                        Name = "CC",
                        ReferenceProgram = 0,
                        ReferenceMachine = 0,
                        SecondReferenceMachine = 0,
                        LimitPositionMin = 0,
                        LimitPositionMax = 0,
                        RapidFeedSpeed = 5760000,
                        IsDiameterAxis = false,
                        PathNumber = 4,
                        AssociateSpindleName = "CH4",
                        IncrementalName = "",
                        Direction = EnumAxisDirection.InverseA
                    }
                });
            }
        }

        /// <summary>
        /// The feature-management object is built on the first read and then shared. Language
        /// passes this property into each language object it creates, so all of them receive a
        /// reference to this one cached instance.
        /// </summary>
        public override Obnotec.TISIS.ISOAnalyzer.Data.Features.FeaturesManagementBase FeatureManagement
        {
            get
            {
                return m_FeatureManagement ?? (m_FeatureManagement = new FeaturesManagementEvoDECO32_10());
            }
        }

        /// <summary>
        /// Fixed at true for this machine, as is DefaultMachine further down.
        /// </summary>
        public override bool IsExistingMachine
        {
            get { return true; }
        }
        /// <summary>
        /// Unlike the cached properties, Language builds a new language object on every read,
        /// passing 4 and the cached FeatureManagement. The 4 equals the number of path numbers, 1
        /// to 4, used by the axes, the channels and the synchronized codes. Callers that read it
        /// repeatedly get distinct objects that share one feature-management instance.
        /// </summary>
        public override Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.ILanguage Language
        {
            get
            {
                return new EvoDECO32ISO_10(4, FeatureManagement);
            }
        }

        /// <summary>
        /// Returns one fixed member of the license option enum.
        /// </summary>
        public override Obnotec.TISIS.Common.License.EnumLicenseOptions LicenseOption
        {
            get { return Obnotec.TISIS.Common.License.EnumLicenseOptions.EvoDeco32_10; }
        }

        /// <summary>
        /// Twenty-one drawing rectangles. PATH1 to PATH5 sit at X 140 with height 118, each Y being
        /// the previous one plus 118 (24, 142, 260, 378, 496). P1 to P5 sit at X 220 with height
        /// 116 (73, 189, 305, 421, 537). The four PATH3 entries stack downward by 194 from Y 37.
        /// The PATH4 and PATH5 entries run sideways instead, leftward by 119 from X 376 and by 150
        /// from X 313.
        /// </summary>
        public override IList<Location> Locations
        {
            get
            {
                // Each rectangle reappears as the XCorner, YCorner, Width and Height of one entry
                // in Positions. For example, PATH1 (140, 24, 500 by 118) matches position 11, and
                // PATH4_DRILL (376, 40, 119 by 410) matches position 41. Tool system 1 uses the
                // PATH1 to PATH5 rectangles and tool system 2 uses P1 to P5, so moving a rectangle
                // in one list without the other leaves the two no longer matching.
                return m_Locations ?? (m_Locations = new List<Location>()
                {
                    new Location() { LocationReference = "PATH1", LocationDescription = "Main spindle", LocationDrawX = 140, LocationDrawY = 24, WidthRectangle = 500, HeightRectangle = 118 },
                    new Location() { LocationReference = "PATH2", LocationDescription = "Sub spindle", LocationDrawX = 140, LocationDrawY = 142, WidthRectangle = 500, HeightRectangle = 118 },
                    new Location() { LocationReference = "PATH3", LocationDescription = "Pickup spindle", LocationDrawX = 140, LocationDrawY = 260, WidthRectangle = 500, HeightRectangle = 118 },
                    new Location() { LocationReference = "PATH4", LocationDescription = "Upper back spindle", LocationDrawX = 140, LocationDrawY = 378, WidthRectangle = 500, HeightRectangle = 118 },
                    new Location() { LocationReference = "PATH5", LocationDescription = "Bottom spindle", LocationDrawX = 140, LocationDrawY = 496, WidthRectangle = 500, HeightRectangle = 118 },

                    new Location() { LocationReference = "P1", LocationDescription = "Workspace 1 crossside", LocationDrawX = 220, LocationDrawY = 73, WidthRectangle = 500, HeightRectangle = 116 },
                    new Location() { LocationReference = "P2", LocationDescription = "Workspace 2 crossside 315", LocationDrawX = 220, LocationDrawY = 189, WidthRectangle = 500, HeightRectangle = 116 },
                    new Location() { LocationReference = "P3", LocationDescription = "Workspace 3 crossside", LocationDrawX = 220, LocationDrawY = 305, WidthRectangle = 500, HeightRectangle = 116 },
                    new Location() { LocationReference = "P4", LocationDescription = "Workspace 4 crossside 315", LocationDrawX = 220, LocationDrawY = 421, WidthRectangle = 500, HeightRectangle = 116 },
                    new Location() { LocationReference = "P5", LocationDescription = "Workspace 5 crossside", LocationDrawX = 220, LocationDrawY = 537, WidthRectangle = 500, HeightRectangle = 116 },

                    new Location() { LocationReference = "PATH3_KNURL", LocationDescription = "Knurl", LocationDrawX = 40, LocationDrawY = 37, WidthRectangle = 710, HeightRectangle = 194 },
                    new Location() { LocationReference = "PATH3_MILL", LocationDescription = "Rotational milling AB", LocationDrawX = 40, LocationDrawY = 231, WidthRectangle = 710, HeightRectangle = 194 },
                    new Location() { LocationReference = "PATH3_DRILL", LocationDescription = "Rotational Drill AB", LocationDrawX = 40, LocationDrawY = 425, WidthRectangle = 710, HeightRectangle = 194 },
                    new Location() { LocationReference = "PATH3_REAR_TURNING", LocationDescription = "Rotational Rear Turning AB", LocationDrawX = 40, LocationDrawY = 619, WidthRectangle = 710, HeightRectangle = 194 },
                    new Location() { LocationReference = "PATH4_DRILL", LocationDescription = "Rotational Drill UBS", LocationDrawX = 376, LocationDrawY = 40, WidthRectangle = 119, HeightRectangle = 410 },
                    new Location() { LocationReference = "PATH4_TURR_TURNING", LocationDescription = "Rotational Turret Turning UPS", LocationDrawX = 257, LocationDrawY = 40, WidthRectangle = 119, HeightRectangle = 410 },
                    new Location() { LocationReference = "PATH4_PARTING", LocationDescription = "Rotational Parting UPS", LocationDrawX = 138, LocationDrawY = 40, WidthRectangle = 119, HeightRectangle = 410 },
                    new Location() { LocationReference = "PATH4_MILL", LocationDescription = "Rotational Mill UPS", LocationDrawX = 19, LocationDrawY = 40, WidthRectangle = 119, HeightRectangle = 410 },

                    new Location() { LocationReference = "PATH5_SPINDL_1", LocationDescription = "Rotational Mill OPS", LocationDrawX = 313, LocationDrawY = 30, WidthRectangle = 150, HeightRectangle = 470 },
                    new Location() { LocationReference = "PATH5_SPINDL_2", LocationDescription = "Rotational Mill IPS", LocationDrawX = 163, LocationDrawY = 30, WidthRectangle = 150, HeightRectangle = 470 },
                    new Location() { LocationReference = "PATH5_SPINDL_3", LocationDescription = "Rotational Mill UPS", LocationDrawX = 13, LocationDrawY = 30, WidthRectangle = 150, HeightRectangle = 470 }
                });
            }
        }

        /// <summary>
        /// Two functionalities are switched on, ACBPlus and AutoTuning, and the dictionary is
        /// created once and then shared. Any functionality type not listed here is absent from the
        /// dictionary rather than stored with the value false.
        /// </summary>
        public override IDictionary<EnumFunctionalitiesType, bool> MachineFunctionalities
        {
            get
            {
                return m_MachineFunctionalities ?? (m_MachineFunctionalities = new Dictionary<EnumFunctionalitiesType, bool>()
                {
                    {EnumFunctionalitiesType.ACBPlus, true},
                    {EnumFunctionalitiesType.AutoTuning, true}
                });
            }
        }

        /// <summary>
        /// Four key/value pairs, all stored as strings even where they look numeric, such as
        /// SynchroNumberRun with the text 0. FamilyType holds in text the same family that
        /// MachineFamily returns as an enum member, so the two should be kept together.
        /// </summary>
        public override IList<MachineParameter> MachineParameters
        {
            get
            {
                return m_MachineParameters ?? (m_MachineParameters = new List<MachineParameter>()
                {
                    new MachineParameter() { Key = "SynchroNumberRun", Value = "0" },
                    new MachineParameter() { Key = "FamilyType", Value = "DECO" },
                    new MachineParameter() { Key = "AutoIndexModType", Value = "iMH08-13" },
                    new MachineParameter() { Key = "MachineReference", Value = "EvoDECO32_10" }
                });
            }
        }

        /// <summary>
        /// Twenty-one positions grouped by ToolSystemIdentifier 1 to 5, each numbered as identifier
        /// times ten plus its index, so tool system 3 owns positions 31 to 34. In tool systems 1
        /// and 2, MachineCoordinateY rises by 45 per position (0, 45, 90, 135, 180). Tool system 3
        /// steps MachineCoordinateX by 90, from 0 to 270. Tool system 4 keeps X at 490 and Z at
        /// -67.5 while Y rises by 45. Tool system 5 keeps X at 865 and Z at 80, with Y at 22.5,
        /// 67.5 and 112.5.
        /// </summary>
        public override IList<Position> Positions
        {
            get
            {
                // For tool systems 4 and 5, DisplayPosition runs opposite to Number. Position 41
                // has DisplayPosition 4 and the largest XCorner, 376, while position 44 has
                // DisplayPosition 1 and XCorner 19. Ordering those entries by DisplayPosition
                // therefore gives increasing XCorner; the same holds for 51 to 53.
                return m_Positions ?? (m_Positions = new List<Position>()
                {
                    new Position() { ToolSystemIdentifier = 1, Number = 11, Description = "TS1 PATH1 X+", DisplayPosition = 1, Height = 118, Width = 500, YCorner = 24, XCorner = 140, MachineCoordinateX = 0, MachineCoordinateY = 0, MachineCoordinateZ = 0 },
                    new Position() { ToolSystemIdentifier = 1, Number = 12, Description = "TS1 PATH1 TOP", DisplayPosition = 2, Height = 118, Width = 500, YCorner = 142, XCorner = 140, MachineCoordinateX = 0, MachineCoordinateY = 45, MachineCoordinateZ = 0 },
                    new Position() { ToolSystemIdentifier = 1, Number = 13, Description = "TS1 PATH1 X-", DisplayPosition = 3, Height = 118, Width = 500, YCorner = 260, XCorner = 140, MachineCoordinateX = 0, MachineCoordinateY = 90, MachineCoordinateZ = 0 },
                    new Position() { ToolSystemIdentifier = 1, Number = 14, Description = "TS1 PATH1 BOTTOM", DisplayPosition = 4, Height = 118, Width = 500, YCorner = 378, XCorner = 140, MachineCoordinateX = 0, MachineCoordinateY = 135, MachineCoordinateZ = 0 },
                    new Position() { ToolSystemIdentifier = 1, Number = 15, Description = "TS1 PATH1 Z-60", DisplayPosition = 5, Height = 118, Width = 500, YCorner = 496, XCorner = 140, MachineCoordinateX = 0, MachineCoordinateY = 180, MachineCoordinateZ = 0 },

                    new Position() { ToolSystemIdentifier = 2, Number = 21, Description = "TS2 PATH2 X+", DisplayPosition = 1, Height = 116, Width = 500, YCorner = 73, XCorner = 220, MachineCoordinateX = 0, MachineCoordinateY = 0, MachineCoordinateZ = 0 },
                    new Position() { ToolSystemIdentifier = 2, Number = 22, Description = "TS2 PATH2 TOP", DisplayPosition = 2, Height = 116, Width = 500, YCorner = 189, XCorner = 220, MachineCoordinateX = 0, MachineCoordinateY = 45, MachineCoordinateZ = 0 },
                    new Position() { ToolSystemIdentifier = 2, Number = 23, Description = "TS2 PATH2 X-", DisplayPosition = 3, Height = 116, Width = 500, YCorner = 305, XCorner = 220, MachineCoordinateX = 0, MachineCoordinateY = 90, MachineCoordinateZ = 0 },
                    new Position() { ToolSystemIdentifier = 2, Number = 24, Description = "TS2 PATH2 BOTTOM", DisplayPosition = 4, Height = 116, Width = 500, YCorner = 421, XCorner = 220, MachineCoordinateX = 0, MachineCoordinateY = 135, MachineCoordinateZ = 0 },
                    new Position() { ToolSystemIdentifier = 2, Number = 25, Description = "TS2 PATH2 Z-60", DisplayPosition = 5, Height = 116, Width = 500, YCorner = 537, XCorner = 220, MachineCoordinateX = 0, MachineCoordinateY = 180, MachineCoordinateZ = 0 },

                    new Position() { ToolSystemIdentifier = 3, Number = 31, Description = "TS3 PATH3 KNURL", DisplayPosition = 1, Height = 194, Width = 710, YCorner = 37, XCorner = 40, MachineCoordinateX = 0, MachineCoordinateY = 0, MachineCoordinateZ = 0 },
                    new Position() { ToolSystemIdentifier = 3, Number = 32, Description = "TS3 PATH3 MILLING", DisplayPosition = 2, Height = 194, Width = 710, YCorner = 231, XCorner = 40, MachineCoordinateX = 90, MachineCoordinateY = 0, MachineCoordinateZ = 0 },
                    new Position() { ToolSystemIdentifier = 3, Number = 33, Description = "TS3 PATH3 DRILLING", DisplayPosition = 3, Height = 194, Width = 710, YCorner = 425, XCorner = 40, MachineCoordinateX = 180, MachineCoordinateY = 0, MachineCoordinateZ = 0 },
                    new Position() { ToolSystemIdentifier = 3, Number = 34, Description = "TS3 PATH3 REAR TURNING", DisplayPosition = 4, Height = 194, Width = 710, YCorner = 619, XCorner = 40, MachineCoordinateX = 270, MachineCoordinateY = 0, MachineCoordinateZ = 0 },

                    new Position() { ToolSystemIdentifier = 4, Number = 41, Description = "TS4 PATH4 DRILL X0 Z0", DisplayPosition = 4, Height = 410, Width = 119, YCorner = 40, XCorner = 376, MachineCoordinateX = 490, MachineCoordinateY = 0,MachineCoordinateZ = -67.5 },
                    new Position() { ToolSystemIdentifier = 4, Number = 42, Description = "TS4 PATH4 TURNINING", DisplayPosition = 3, Height = 410, Width = 119, YCorner = 40, XCorner = 257, MachineCoordinateX = 490, MachineCoordinateY = 45, MachineCoordinateZ = -67.5},
                    new Position() { ToolSystemIdentifier = 4, Number = 43, Description = "TS4 PATH4 PARTING", DisplayPosition = 2, Height = 410, Width = 119, YCorner = 40, XCorner = 138, MachineCoordinateX = 490, MachineCoordinateY = 90, MachineCoordinateZ = -67.5},
                    new Position() { ToolSystemIdentifier = 4, Number = 44, Description = "TS4 PATH4 MILLING", DisplayPosition = 1, Height = 410, Width = 119, YCorner = 40, XCorner = 19, MachineCoordinateX = 490, MachineCoordinateY = 135, MachineCoordinateZ = -67.5},

                    new Position() { ToolSystemIdentifier = 5, Number = 51, Description = "TS5 PATH5 OPS MILL", DisplayPosition = 3, Height = 470, Width = 150, YCorner = 30, XCorner = 313, MachineCoordinateX = 865, MachineCoordinateY = 22.5, MachineCoordinateZ = 80 },
                    new Position() { ToolSystemIdentifier = 5, Number = 52, Description = "TS5 PATH5 IPS MILL", DisplayPosition = 2, Height = 470, Width = 150, YCorner = 30, XCorner = 163, MachineCoordinateX = 865, MachineCoordinateY = 67.5, MachineCoordinateZ = 80 },
                    new Position() { ToolSystemIdentifier = 5, Number = 53, Description = "TS5 PATH5 UPS MILL", DisplayPosition = 1, Height = 470, Width = 150, YCorner = 30, XCorner = 13, MachineCoordinateX = 865, MachineCoordinateY = 112.5, MachineCoordinateZ = 80 }
                });
            }
        }

        /// <summary>
        /// Six formulas numbered 0 to 5, each held as text whose terms carry a {0} placeholder. The
        /// text is not evaluated here. Number 0 has the label Empty, an empty inverse and the
        /// formula Uempty = 0. The ToolSystems entries pick formulas through their default X, Y and
        /// Z formula numbers, and every number they use, from 0 to 5, has an entry here.
        /// </summary>
        public override IList<PresetterFormula> PresetterFormulas
        {
            get
            {
                // Formulas 1 and 3 have identical forward text. Formula 4 differs from them only
                // in its last term, XR-DeltaX instead of OR-DeltaX. Formula 2 adds a cosine term
                // in Angle and W, and formula 5 is the only one written in Z terms. Each entry
                // pairs the forward Formula with an InverseFormula string, and most of those hold
                // several expressions separated by semicolons.
                return m_PresetterFormulas ?? (m_PresetterFormulas = new List<PresetterFormula>()
                {
                    //Formulario 0
                    new PresetterFormula() { Number = 0,
                                            Formula = "Uempty = 0",
                                            InverseFormula = "",
                                            Label = "Empty",
                                            Description = "" },
                    //Formulario 1
                    new PresetterFormula() { Number = 1,
                                            Formula = "U|(n1-1).T{0}.X| + 2*|(n2-1).PS{0}.X| + 10 + OR-DeltaX",
                                            InverseFormula = "T{0}.X = 0.5 * (U - 2*|(n2-1).PS{0}.X| - 10 - OR-DeltaX +|(n1-1).T{0}.X|) ; OR-DeltaX = U - 2*|(n2-1).PS{0}.X|-10-|(n1-1).T{0}.X| ;T{0}.X=(U-2*|(n2-1).PS{0}.X|-10-OR-DeltaX)/2 and PS{0}.X = |80-(n1-1).T{0}.X-10-OR-DeltaX/2)/(n2-1)|; if(n2==1){PS{0}.X}else{abs(((n1-1)*T{0}.X)+(OR-DeltaX/2)+10+(80))/((n2-1)*2)};",
                                            Label = "",
                                            Description = "" },
                    //Formulario 2                                        
                    new PresetterFormula() { Number = 2,
                                            Formula = "U|(n1-1).T{0}.X| + 2*|(n2-1).PS{0}.X| + cos((Angle*2)-30)*(W+OR-DeltaW)+10",
                                            InverseFormula = "T{0}.X = (U - 2*|(n2-1).PS{0}.X| - cos((Angle*2) - 30) * (W + OR - DeltaW) - 10 +|(n2-1)*T{0}.X|) ;OR-DeltaX=U-2*|(n2-1).PS{0}.X| - (cos((Angle*2) - 30) *(W+OR-DeltaW)) - 10 - |(n1 - 1).T{0}.X|;OR - DeltaW = 100 * (Angle - 15);(((n2-1)*T{0}.X)-(U-2*|(n2-1).PS{0}.X|-10-cos((Angle*2)-30) * (W+OR-DeltaW))) - (n1-1)*(tan(30)*W), OR - DeltaW = if(Angle==30d){abs(2*tan(30)*(n2*T{0}.X) - U - 2 * |(n2-1).PS{0}.X|-10)}else{if(Angle==45d){abs((2/cos(2*45-30))*(n2*T{0}.X) - U - 2 * |(n2-1).PS{0}.X|-10)}else{float Angle = 30d; (n1-1)*(tan(30))*W}}",
                                            Label = "",
                                            Description = "" },
                    //Formulario 3                                        
                    new PresetterFormula() { Number = 3,
                                            Formula = "U|(n1-1).T{0}.X| + 2*|(n2-1).PS{0}.X| + 10 + OR-DeltaX",
                                            InverseFormula = "T{0}.X = (U - 2*|(n2-1).PS{0}.X| - 10 - OR-DeltaX - (n1-1)*T{0}.X|), ;OR-DeltaX=-(U-2*|(n2-1).PS{0}.X|-10) - (|(n1-1)*T{0}.X|)",
                                            Label = "",
                                            Description = "" },
                    //Formulario 4                                        
                    new PresetterFormula() { Number = 4,
                                            Formula = "U|(n1-1).T{0}.X| + 2*|(n2-1).PS{0}.X| + 10 + XR-DeltaX",
                                            InverseFormula = "PS{0}.X = (U - 2*|(n2-1).PS{0}.X| + |(n1 - 1).T{0}.X| + XR - DeltaX + 10)/2 ; XR - DeltaX = U - 2 * |(n2-1).PS{0}.X| - |(n1-1).T{0}.X| - 10; if(n2==1){PS{0}.X} else{abs((((n1-1)*T{0}.X) + ((200- n1*T{0}.X-10-XR-DeltaX))) / ((2*n2)-2))}",
                                            Label = "",
                                            Description = "" },
                    // Formulario 5                                         
                    new PresetterFormula() { Number = 5,
                                            Formula = "Z0 + (n1-1).T{0}.Z + 2*(n2-1).PS{0}.Z + OR-DeltaZ",
                                            InverseFormula = "T{0}.Z = (Z-0-2*(n2-1).PS{0}.Z-OR-DeltaZ)/(n1-1) ; OR-DeltaZ=Z-0-2*(n2-1).PS{0}.Z-(n1-1).T{0}.Z ; PS{0}.Z=(Z0+(n1-1).T{0}.Z+OR-DeltaZ)/(2*(n2-1)) ",
                                            Label = "",
                                            Description = "" }
                    });
            }
        }

        /// <summary>
        /// Six spindles. CH1 (number 1, path 1) and Tool (number 4, path 4) are material spindles;
        /// CH11, CH2, CH3 and CH4 are tool spindles. Most spindle numbers are path times ten plus
        /// one (11, 21, 31, 41), while CH1 and Tool use the plain numbers 1 and 4 that the Channels
        /// entries give as LastSpindleNumber. Each speed range is symmetric, with the minimum being
        /// the negated maximum: 8000 for CH1, CH2, CH4 and Tool, 5500 for CH11 and 6000 for CH3.
        /// </summary>
        public override IList<Spindle> Spindles
        {
            get
            {
                return m_Spindles ?? (m_Spindles = new List<Spindle>()
                {
                    new Spindle()
                    {
                        // CH1 names rotary axis C1, and C1 names CH1 back as its
                        // AssociateSpindleName, so renaming either side alone leaves the two
                        // strings no longer matching. CH11 is the only spindle without an
                        // associated rotary axis.
                        UsualName = "CH1",
                        Name = "CH1",
                        SpindleTableName="CH1",
                        MinimumRotationSpeed = -8000,
                        MaximumRotationSpeed = 8000,
                        Number = 1,
                        PathNumber = 1,
                        AssociateRotaryAxisName = "C1",
                        SpindleType = EnumSpindleType.Material
                    },
                    new Spindle()
                    {
                        UsualName = "CH11",
                        Name = "CH11",
                        SpindleTableName="CH11",
                        MinimumRotationSpeed = -5500,
                        MaximumRotationSpeed = 5500,
                        Number = 11,
                        PathNumber = 1,
                        SpindleType = EnumSpindleType.Tool
                    },
                    new Spindle()
                    {
                        UsualName = "CH2",
                        Name = "CH2",
                        SpindleTableName="CH2",
                        MinimumRotationSpeed = -8000,
                        MaximumRotationSpeed = 8000,
                        Number = 21,
                        PathNumber = 2,
                        AssociateRotaryAxisName = "C2",
                        SpindleType = EnumSpindleType.Tool
                    },
                    new Spindle()
                    {
                        UsualName = "CH3",
                        Name = "CH3",
                        SpindleTableName="CH3",
                        MinimumRotationSpeed = -6000,
                        MaximumRotationSpeed = 6000,
                        Number = 31,
                        PathNumber = 3,
                        AssociateRotaryAxisName = "C3",
                        SpindleType = EnumSpindleType.Tool
                    },
                    new Spindle()
                    {
                        UsualName = "CH4",
                        Name = "CH4",
                        SpindleTableName="CH4",
                        MinimumRotationSpeed = -8000,
                        MaximumRotationSpeed = 8000,
                        Number = 41,
                        PathNumber = 4,
                        AssociateRotaryAxisName = "C4",
                        SpindleType = EnumSpindleType.Tool
                    },
                    new Spindle()
                    {
                        UsualName = "Tool",
                        Name = "Tool",
                        SpindleTableName="Tool",
                        MinimumRotationSpeed = -8000,
                        MaximumRotationSpeed = 8000,
                        Number = 4,
                        PathNumber = 4,
                        AssociateRotaryAxisName = "P4",
                        SpindleType = EnumSpindleType.Material
                    }
                });
            }
        }

        /// <summary>
        /// Two groups are built on first read, each holding one code for every path from 1 to 4.
        /// Group 0 uses SYN{0} with CanRenumber false, and group 1 uses SYNWithWait{0} with
        /// CanRenumber true. Both have SameCode and SynchroStepEnd set and the Standard type. This
        /// property uses an explicit null test instead of the one-line null-coalescing form because
        /// the groups need several statements between creation and storage.
        /// </summary>
        public override IList<ISOTextEditor.Data.SynchronizedGroup> SynchronizedGroups
        {
            get
            {
                if (m_SynchronizedGroups == null)
                {
                    // The field is assigned before any group is added, and that order matters
                    // because the Add calls below go through the SynchronizedGroups property
                    // itself. With the field already non-null, that nested read returns this same
                    // list instead of entering the build block again and recursing.
                    m_SynchronizedGroups = new List<ISOTextEditor.Data.SynchronizedGroup>();

                    //Synchro 0
                    ISOTextEditor.Data.SynchronizedGroup sc0 = new ISOTextEditor.Data.SynchronizedGroup()
                    {
                        CanRenumber = false,
                        SameCode = true,
                        SynchronizedType = ISOTextEditor.Data.EnumSynchronizedCodeType.Standard,
                        SynchroStepEnd = true
                    };
                    // All four paths receive identical code text, each with a {0} placeholder left
                    // in it.
                    sc0.SynchronizedCodes = new System.Collections.ObjectModel.ObservableCollection<ISOTextEditor.Data.SynchronizedCode>()
                    {
                        new ISOTextEditor.Data.SynchronizedCode() { PathNumber = 1, Code = "SYN{0}" },
                        new ISOTextEditor.Data.SynchronizedCode() { PathNumber = 2, Code = "SYN{0}" },
                        new ISOTextEditor.Data.SynchronizedCode() { PathNumber = 3, Code = "SYN{0}" },
                        new ISOTextEditor.Data.SynchronizedCode() { PathNumber = 4, Code = "SYN{0}" }
                    };

                    SynchronizedGroups.Add(sc0);

                    //Synchro 1
                    sc0 = new ISOTextEditor.Data.SynchronizedGroup()
                    {
                        CanRenumber = true,
                        SameCode = true,
                        SynchronizedType = ISOTextEditor.Data.EnumSynchronizedCodeType.Standard,
                        SynchroStepEnd = true
                    };
                    // The local variable sc0 is reused for the second group. The first group has
                    // already been added to the list, so pointing sc0 at a new object does not
                    // change or remove it.
                    sc0.SynchronizedCodes = new System.Collections.ObjectModel.ObservableCollection<ISOTextEditor.Data.SynchronizedCode>()
                    {
                        new ISOTextEditor.Data.SynchronizedCode() { PathNumber = 1, Code = "SYNWithWait{0}" },
                        new ISOTextEditor.Data.SynchronizedCode() { PathNumber = 2, Code = "SYNWithWait{0}" },
                        new ISOTextEditor.Data.SynchronizedCode() { PathNumber = 3, Code = "SYNWithWait{0}" },
                        new ISOTextEditor.Data.SynchronizedCode() { PathNumber = 4, Code = "SYNWithWait{0}" }
                    };

                    SynchronizedGroups.Add(sc0);
                }

                // Later reads skip the block and return the stored list, so both groups are
                // created only once per machine instance.
                return m_SynchronizedGroups;
            }
        }

        /// <summary>
        /// Five lathe tool systems with identifiers 1 to 5, which the Positions entries name
        /// through ToolSystemIdentifier. Identifiers 4 and 5 both carry PathNumber 4 and share
        /// DisplayGroup 4, where 5 has DisplayPosition 1 and 4 has DisplayPosition 2. Identifiers 1
        /// to 3 each have their own group and path. All five use the same image, given as a WPF
        /// pack URI to a resource inside another assembly.
        /// </summary>
        public override IList<ToolSystem> ToolSystems
        {
            get
            {
                // Default presetter formula numbers, in the order X/Y/Z, are 1/0/0, 1/2/0, 0/0/3,
                // 5/2/3 and 4/2/2 for identifiers 1 to 5. The number 0 selects the Empty formula.
                // Tool system 4 is the only one whose X default is formula 5, the formula written
                // in Z terms.
                return m_ToolSystems ?? (m_ToolSystems = new List<ToolSystem>()
                {
                    new ToolSystem() { Identifier = 1, Type = EnumToolSystemType.Lathe, DisplayGroup = 1, DisplayPosition = 1, ImagePath = @"pack://application:,,,/ISIS.ISOAnalyzer.Data.Definitions;component/MachinesIcons/EvodecoEvoTurn.png", Description = "PATH1 TOOL IN MAIN SPINDLE", PathNumber = 1, DefaultPresetterXFormulaNumber = 1, DefaultPresetterYFormulaNumber = 0, DefaultPresetterZFormulaNumber = 0 },
                    new ToolSystem() { Identifier = 2, Type = EnumToolSystemType.Lathe, DisplayGroup = 2, DisplayPosition = 1, ImagePath = @"pack://application:,,,/ISIS.ISOAnalyzer.Data.Definitions;component/MachinesIcons/EvodecoEvoTurn.png", Description = "PATH2 TOOL IN SUB SPINDLE", PathNumber = 2, DefaultPresetterXFormulaNumber = 1, DefaultPresetterYFormulaNumber = 2, DefaultPresetterZFormulaNumber = 0 },
                    new ToolSystem() { Identifier = 3, Type = EnumToolSystemType.Lathe, DisplayGroup = 3, DisplayPosition = 1, ImagePath = @"pack://application:,,,/ISIS.ISOAnalyzer.Data.Definitions;component/MachinesIcons/EvodecoEvoTurn.png", Description = "PATH3 TOOL ROTATIONAL", PathNumber = 3, DefaultPresetterXFormulaNumber = 0, DefaultPresetterYFormulaNumber = 0, DefaultPresetterZFormulaNumber = 3 },
                    new ToolSystem() { Identifier = 4, Type = EnumToolSystemType.Lathe, DisplayGroup = 4, DisplayPosition = 2, ImagePath = @"pack://application:,,,/ISIS.ISOAnalyzer.Data.Definitions;component/MachinesIcons/EvodecoEvoTurn.png", Description = "PATH4 TOOL ROTATIONAL TURRET", PathNumber = 4, DefaultPresetterXFormulaNumber = 5, DefaultPresetterYFormulaNumber = 2, DefaultPresetterZFormulaNumber = 3 },
                    new ToolSystem() { Identifier = 5, Type = EnumToolSystemType.Lathe, DisplayGroup = 4, DisplayPosition = 1, ImagePath = @"pack://application:,,,/ISIS.ISOAnalyzer.Data.Definitions;component/MachinesIcons/EvodecoEvoTurn.png", Description = "PATH5 TOOL ROTATIONAL", PathNumber = 4, DefaultPresetterXFormulaNumber = 4, DefaultPresetterYFormulaNumber = 2, DefaultPresetterZFormulaNumber = 2 }
                });
            }
        }

        /// <summary>
        /// This and the next identity properties map the machine onto enum members of separate
        /// libraries, each returning the member that matches this machine.
        /// </summary>
        public override Obnotec.DNCLib.EnumMachineType DncLibMachineType
        {
            get
            {
                return Obnotec.DNCLib.EnumMachineType.EVODECO32ISO_10;
            }
        }

        public override MachineBackend.Common.Enums.EnumMachineTemplates EnumMachineTemplate
        {
            get
            {
                return MachineBackend.Common.Enums.EnumMachineTemplates.EVODECO32ISO_10;
            }
        }

        public override SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType TRIMachineType
        {
            get
            {
                return SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.EVODECO32ISO_10;
            }
        }

        /// <summary>
        /// Returns None, while MachineSubtype below returns the specific member for this machine.
        /// </summary>
        public override Obnotec.DNCLib.EnumMachineSubtype ParentMachineSubtype
        {
            get
            {
                return Obnotec.DNCLib.EnumMachineSubtype.None;
            }
        }

        public override Obnotec.DNCLib.EnumMachineSubtype MachineSubtype
        {
            get
            {
                return Obnotec.DNCLib.EnumMachineSubtype.EvoDeco32ISO_10;
            }
        }

        /// <summary>
        /// Fixed at true for this machine.
        /// </summary>
        public override bool MustDeactivatedNe9
        {
            get
            {
                return true;
            }
        }

        public override bool DefaultMachine
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Returns the enum form of the family that the FamilyType machine parameter holds as text.
        /// </summary>
        public override Obnotec.TISIS.Common.Model.EnumMachineFamily MachineFamily
        {
            get
            {
                return Obnotec.TISIS.Common.Model.EnumMachineFamily.DECO;
            }
        }


        /// <summary>
        /// Both integer identifiers here return 0 for this machine.
        /// </summary>
        public override int MastercamId
        {
            get { return 0; }
        }

        public override int MastercamBusinessFamilyLicense
        {
            get { return 0; }
        }

        /// <summary>
        /// Returns the constant 0.008.
        /// </summary>
        public override double TableSamplingTime
        {
            get { return 0.008; }
        }

        /// <summary>
        /// The value 2500 is also returned by SuperExactStopAcceleration, through the property
        /// below.
        /// </summary>
        public override double Acceleration
        {
            get
            {
                return 2500;
            }
        }

        /// <summary>
        /// Returns the Acceleration property rather than a constant of its own, so a change to
        /// Acceleration in this class changes both values.
        /// </summary>
        public override double SuperExactStopAcceleration
        {
            get
            {
                return Acceleration;
            }
        }

        /// <summary>
        /// The maximum angular acceleration is 1000 and the maximum angular speed is 100, both
        /// constants.
        /// </summary>
        public override double MaxAngularAcceleration
        {
            get
            {
                return 1000;
            }
        }

        public override double MaxAngularSpeed
        {
            get
            {
                return 100;
            }
        }

        /// <summary>
        /// The chord tolerance and the general tolerance for continuous mode are both 0.010, and
        /// the maximal angle below is 175.
        /// </summary>
        public override double ChordToleranceContinuousMode
        {
            get
            {
                return 0.010;
            }
        }

        public override double ToleranceContinuousMode
        {
            get
            {
                return 0.010;
            }
        }

        public override double MaximalAngleContinuousMode
        {
            get
            {
                return 175;
            }
        }

        /// <summary>
        /// Uses the Standard member of the post-processor enum.
        /// </summary>
        public override Obnotec.TISIS.Database.EnumPostProcessor PostProcessor
        {
            get
            {
                return Obnotec.TISIS.Database.EnumPostProcessor.Standard;
            }
        }

        /// <summary>
        /// Four channels numbered 1 to 4. Channels 1 to 3 all name CH1 as their material spindle,
        /// with LastSpindleNumber 1, which is the Number of CH1 in Spindles. Channel 4 names the
        /// Tool spindle with LastSpindleNumber 4, which is again that spindle's Number. The names
        /// here are the same strings as the spindle names, so renaming a spindle has to be repeated
        /// in this list.
        /// </summary>
        public override IList<Channel> Channels
        {
            get
            {
                return m_Channels ?? (m_Channels = new List<Channel>()
                {
                    new Channel()
                    {
                        ChannelNumber=1,
                        MaterialSpindleName="CH1",
                        LastSpindleNumber=1
                    },
                    new Channel()
                    {
                        ChannelNumber=2,
                        MaterialSpindleName="CH1",
                        LastSpindleNumber=1
                    },
                    new Channel()
                    {
                        ChannelNumber=3,
                        MaterialSpindleName="CH1",
                        LastSpindleNumber=1
                    },
                    new Channel()
                    {
                        ChannelNumber=4,
                        MaterialSpindleName = "Tool",
                        LastSpindleNumber = 4
                    }
                });
            }
        }

        /// <summary>
        /// Filled on first read by the inherited InitializeMCodes and stored in m_MCodes. The
        /// dictionary is keyed by long, each key mapping to a list of MCodeChannel entries, and
        /// later reads return the same dictionary.
        /// </summary>
        public override IDictionary<long, List<Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture.MCodeChannel>> MCodes
        {
            get
            {
                return m_MCodes ?? (m_MCodes = InitializeMCodes());
            }
        }

        /// <summary>
        /// Return the list of all the machine variables with their values
        /// </summary>
        public override IDictionary<int, double> MachineVariables
        {
            get
            {
                // Built by the inherited InitMachineVariables only on the first read; every later
                // read returns that same dictionary, including any changes callers made to it.
                return m_MachineVariables ?? (m_MachineVariables = InitMachineVariables());
            }
        }

        /// <summary>
        /// One geometry per channel, from 1 to 4, with every origin at zero on all three
        /// coordinates. The Channel values match the ChannelNumber values in Channels.
        /// </summary>
        public override IList<ToolsReferencePointGeometry> ToolsReferencePointGeometries
        {
            get
            {
                return m_ToolsReferencePointGeometries ?? (m_ToolsReferencePointGeometries = new List<ToolsReferencePointGeometry>()
                {
                    // Tools Position from ToolsReferencePoint
                    new ToolsReferencePointGeometry()
                    {
                        OriginX = 0,
                        OriginY = 0,
                        OriginZ = 0,
                        Channel = 1
                    },
                    new ToolsReferencePointGeometry()
                    {
                        OriginX = 0,
                        OriginY = 0,
                        OriginZ = 0,
                        Channel = 2
                    },
                    new ToolsReferencePointGeometry()
                    {
                        OriginX = 0,
                        OriginY = 0,
                        OriginZ = 0,
                        Channel = 3
                    },
                    new ToolsReferencePointGeometry()
                    {
                        OriginX = 0,
                        OriginY = 0,
                        OriginZ = 0,
                        Channel = 4
                    }
                });
            }
        }

        /// <summary>
        /// Returns null rather than an empty string.
        /// </summary>
        public override string MachineTreeFileName
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Extends the rule table supplied by the base class with one entry, IsBushTypeStandard,
        /// which is handled by BushTypeRule. Each rule receives a list of numbers and a list of
        /// objects to change. The base dictionary is extended in place and returned, so every rule
        /// the base supplies stays in the table.
        /// </summary>
        protected override IDictionary<string, Action<List<double>, List<object>>> InitMachineConfigurationRules()
        {
            IDictionary<string, Action<List<double>, List<object>>> dic = base.InitMachineConfigurationRules();

            // The key must not already be present in the base table, because IDictionary.Add
            // throws ArgumentException on a duplicate key instead of overwriting the entry.
            dic.Add("IsBushTypeStandard", BushTypeRule);

            return dic;
        }

        /// <summary>
        /// Handles the IsBushTypeStandard rule. The first number picks a type and the first object
        /// must be the Axis to change; any further elements of either list are ignored. For types
        /// 0, 1, 2, 4, 5 and 100 the axis gets reference 400, second reference 140 and limits 139.5
        /// to 400.5, half a unit wider on each side than the 140 to 400 range declared for Z1. Any
        /// other type returns without touching the axis.
        /// </summary>
        protected void BushTypeRule(List<double> _Value, List<object> _ValueToModified)
        {
            // An empty list throws a plain Exception before any indexing, so the caller sees this
            // message rather than ArgumentOutOfRangeException. A null list would instead fail on
            // Count with NullReferenceException.
            if (_Value.Count == 0 || _ValueToModified.Count == 0) throw new Exception("One parameters are missing");

            // The explicit cast truncates toward zero. For example, 1.9 becomes 1 and -0.7 becomes
            // 0, and both then match a branch below.
            int type = (int)_Value[0];
            // The as operator yields null both for an object of another type and for a null entry,
            // and both cases reach the exception on the next line.
            Axis axis = _ValueToModified[0] as Axis;
            if (axis == null) throw new Exception("Axis are not find");

            // The branches are separate if statements rather than else-if, but each compares
            // against a different constant, so at most one of them runs for a given type.
            if (type == 0)
            {
                // These writes go straight into the Axis instance passed in. If that instance came
                // from the cached Axes list, the new values appear in every later read of Axes.
                axis.ReferenceMachine = 400; // mm
                axis.SecondReferenceMachine = 140;
                axis.LimitPositionMax = 400.5;
                axis.LimitPositionMin = 139.5;
            }

            // Type 1 writes the same four values as type 0.
            if (type == 1)
            {
                axis.ReferenceMachine = 400; // mm
                axis.SecondReferenceMachine = 140;
                axis.LimitPositionMax = 400.5;
                axis.LimitPositionMin = 139.5;
            }
            // Type 2 writes the same four values again.
            if (type == 2)
            {
                axis.ReferenceMachine = 400; // mm
                axis.SecondReferenceMachine = 140;
                axis.LimitPositionMax = 400.5;
                axis.LimitPositionMin = 139.5;
            }
            // Type 3 has no branch. For example, 3.4 truncates to 3 and leaves the axis unchanged,
            // while 4.2 truncates to 4 and lands here.
            if (type == 4)
            {
                axis.ReferenceMachine = 400; // mm
                axis.SecondReferenceMachine = 140;
                axis.LimitPositionMax = 400.5;
                axis.LimitPositionMin = 139.5;
            }
            // Type 5 writes the same four values as the branches above.
            if (type == 5)
            {
                axis.ReferenceMachine = 400; // mm
                axis.SecondReferenceMachine = 140;
                axis.LimitPositionMax = 400.5;
                axis.LimitPositionMin = 139.5;
            }
            // Type 100 is the last accepted value; any number from 6 to 99, or above 100, has no
            // branch and changes nothing.
            if (type == 100)
            {
                axis.ReferenceMachine = 400; // mm
                axis.SecondReferenceMachine = 140;
                axis.LimitPositionMax = 400.5;
                axis.LimitPositionMin = 139.5;
            }

        }

        /// <summary>
        /// Returns 0 for the default working diameter.
        /// </summary>
        public override double DefaultWorkingDiameterCAxis
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns the constant 0.14.
        /// </summary>
        public override double ToolCallTime
        {
            get
            {
                return 0.14;
            }
        }

        /// <summary>
        /// Returns a newly built list on each read, so a caller may change what it receives without
        /// affecting other callers or later reads. The five entries are UsualName values from Axes:
        /// X1 and Z1 of path 1, Z3 of path 3, and X4 and Z4 of path 4; no path 2 axis appears.
        /// </summary>
        public override IList<string> ACBPlusFunctionPossibleAxes
        {
            get
            {
                return new List<string>()
                {
                    "X1","Z1","Z3", "X4", "Z4"
                };
            }
        }
    }
}

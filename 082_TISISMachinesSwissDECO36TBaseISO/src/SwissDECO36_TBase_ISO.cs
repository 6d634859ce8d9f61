/*
 * Supplies the fixed configuration of one machine model with a single twelve-station turret, and
 * exports it through MEF as an IMachine so a composition container can discover it. Every answer
 * is a constant or an object built here, and most collection properties create their content on
 * first read and keep it in inherited fields, so later reads return the same instance. The turret
 * data is cross-linked by numbers and strings: tool system 2 owns positions 21 to 32, axis B2
 * offers twelve indexed angles, and spindle C1 and the tool system both name B2. Machine variables
 * and M-code tables come from overridden factory methods that the cached properties call.
 */
#region NameSpaces

using TISIS.MachineBackend.Common.Enums;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture;
using ISOTextEditor.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDECO36_9;
using Obnotec.TISIS.Common.License;
using Obnotec.TISIS.Common.Model;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.ArticleRules;
using Obnotec.TISIS.Database.CoordinateChangeData;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDECO;
using Axis = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis;
using DncLibMachineType = Obnotec.DNCLib.EnumMachineType;
using DncLibMachineSubtype = Obnotec.DNCLib.EnumMachineSubtype;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
#endregion

namespace TISIS.Machines.SwissDECO36_TBase_ISO
{
    /// <summary>
    /// The MEF Export attribute publishes this class under the IMachine contract, so a container
    /// resolving IMachine exports can pick it up alongside other machine classes without a direct
    /// reference.
    /// </summary>
    [Export(typeof (Obnotec.TISIS.Database.IMachine))]
    public class SwissDECO36_TBase_ISO : MachineBase
    {
        /// <summary>
        /// The constructor does nothing; all configuration is produced lazily by the property
        /// getters below, so creating an instance is cheap and nothing is allocated until a
        /// property is read.
        /// </summary>
        public SwissDECO36_TBase_ISO()
        {
           
        }
        #region Properties
        #region Ancestors
        /// <summary>
        /// Creates the article rules object on the first read and keeps it in the inherited field,
        /// so every later read returns that same instance rather than a new one.
        /// </summary>
        public override ArticleRulesBase ArticleRules => m_ArticleRules ?? ( m_ArticleRules = new SwissDECO36_ArticleRules() );
        /// <summary>
        /// Builds the six axes once and caches the list, so changes made to the returned list or
        /// its axes persist for this instance. Other members refer to these axes only by string:
        /// spindle C1 and the tool system name "B2", and every position names "Y" as its geometry
        /// axis, so renaming an axis here means updating those strings too. Only Y and Z are
        /// programmable. The list order is C2, Y, Z, C1, B2, C3, with path numbers 1, 2, 2, 2, 2,
        /// 3.
        /// </summary>
        public override IList<Axis> Axes => m_Axes ?? ( m_Axes = new List<Axis>
            {
                new Axis
                    {
                        // First axis, C2, is a non-programmable spindle axis on path 1. Like the
                        // other spindle axes C1 and C3, its minimum and maximum limits are both 0,
                        // and it uses the shared acceleration values 2100 and 100 that every axis
                        // in this list repeats. Its rapid feed of 2160000 equals C1's, while C3
                        // uses 3600000. For comparison, the Y slide allows -25.4 to 34.4, a span
                        // of 59.8, and Z allows 29.6 to 780.4 with both references at 150, inside
                        // that range. B2 is restricted to twelve angles 30 apart; 12 × 30 gives
                        // its period of 360.
                        Type = EnumAxisType.SpindleAxis,
                        IsProgrammable = false,
                        Direction = EnumAxisDirection.BothDirections,
                        UsualName = "C2",
                        TableName = "C2",
                        Name = "Spindel C2",
                        Acceleration = 2100,
                        SuperExactStopAcceleration = 100,
                        ReferenceProgram = 0.0,
                        SecondReferenceMachine = 0,
                        ReferenceMachine = 0.0,
                        LimitPositionMin = 0,
                        LimitPositionMax = 0,
                        RapidFeedSpeed = 2160000.0,
                        IsDiameterAxis = false,
                        PathNumber = 1,
                        IncrementalName = "",
                        AssociateSpindleName = "Secondary spindle",
                        Power = 20,
                        AxisRepresentation = new AxisRepresentation
                            {
                                IsVertical = false,
                                IsReverse = false,
                                IsFirstReference = true,
                                RepresentationType = EnumAxisRepresentationType.C
                            }
                    },
                new Axis
                    {
                        Type = EnumAxisType.ToolHolder,
                        IsProgrammable = true,
                        Direction = EnumAxisDirection.VerticalOrth,
                        UsualName = "Y",
                        TableName = "Y",
                        Name = "Schlitten Y",
                        Acceleration = 2100,
                        SuperExactStopAcceleration = 100,
                        ReferenceProgram = 0.0,
                        ReferenceMachine = 0.0,
                        SecondReferenceMachine = 0.0,
                        LimitPositionMin = -25.4,
                        LimitPositionMax = 34.4,
                        RapidFeedSpeed = 30000.0,
                        IsDiameterAxis = false,
                        PathNumber = 2,
                        IncrementalName = "Iy",
                        AssociateSpindleName = "",
                        AxisRepresentation = new AxisRepresentation
                            {
                                IsVertical = true,
                                IsReverse = false,
                                IsFirstReference = true,
                                RepresentationType = EnumAxisRepresentationType.Normal
                            }
                    },
                new Axis
                    {
                        Type = EnumAxisType.ToolHolder,
                        IsProgrammable = true,
                        Direction = EnumAxisDirection.FromHeadstockOrth,
                        UsualName = "Z",
                        TableName = "Z",
                        Name = "Schlitten Z",
                        Acceleration = 2100,
                        SuperExactStopAcceleration = 100,
                        ReferenceProgram = 150.0,
                        ReferenceMachine = 150.0,
                        SecondReferenceMachine = 30,
                        LimitPositionMin = 29.6,
                        LimitPositionMax = 780.4,
                        RapidFeedSpeed = 35000.0,
                        IsDiameterAxis = false,
                        PathNumber = 2,
                        IncrementalName = "Iz",
                        AssociateSpindleName = "",
                        AxisRepresentation = new AxisRepresentation
                            {
                                IsVertical = false,
                                IsReverse = true,
                                IsFirstReference = true,
                                RepresentationType = EnumAxisRepresentationType.Normal
                            }
                    },
                new Axis
                    {
                        Type = EnumAxisType.SpindleAxis,
                        IsProgrammable = false,
                        Direction = EnumAxisDirection.BothDirections,
                        UsualName = "C1",
                        TableName = "C1",
                        Name = "Spindel C2",
                        Acceleration = 2100,
                        SuperExactStopAcceleration = 100,
                        ReferenceProgram = 0.0,
                        ReferenceMachine = 0.0,
                        SecondReferenceMachine = 0.0,
                        LimitPositionMin = 0,
                        LimitPositionMax = 0,
                        RapidFeedSpeed = 2160000,
                        IsDiameterAxis = false,
                        PathNumber = 2,
                        IncrementalName = "",
                        AssociateSpindleName = "C1",
                        Power = 20,
                        AxisRepresentation = new AxisRepresentation
                            {
                                IsVertical = false,
                                IsReverse = false,
                                IsFirstReference = true,
                                RepresentationType = EnumAxisRepresentationType.C
                            }
                    },
                new Axis
                    {
                        Type = EnumAxisType.RotaryUpperAxisTool,
                        IsProgrammable = false,
                        Direction = EnumAxisDirection.MainCs,
                        UsualName = "B2",
                        TableName = "B2",
                        Name = "Rundtisch B2",
                        Acceleration = 2100,
                        SuperExactStopAcceleration = 100,
                        ReferenceProgram = 0.0,
                        ReferenceMachine = 0.0,
                        SecondReferenceMachine = 0,
                        LimitPositionMin = 0,
                        LimitPositionMax = 0,
                        RapidFeedSpeed = 18000.0,
                        IsDiameterAxis = false,
                        PathNumber = 2,
                        IncrementalName = "Ib2",
                        ValueType = EnumAxisValueType.AbsoluteValues,
                        AllowedPositions = new Dictionary<double, string>
                            {
                                { 0, "Winkelposition 0.0 Grad" },
                                { 30, "Winkelposition 30.0 Grad" },
                                { 60, "Winkelposition 60.0 Grad" },
                                { 90, "Winkelposition 90.0 Grad" },
                                { 120, "Winkelposition 120.0 Grad" },
                                { 150, "Winkelposition 150.0 Grad" },
                                { 180, "Winkelposition 180.0 Grad" },
                                { 210, "Winkelposition 210.0 Grad" },
                                { 240, "Winkelposition 240.0 Grad" },
                                { 270, "Winkelposition 270.0 Grad" },
                                { 300, "Winkelposition 300.0 Grad" },
                                { 330, "Winkelposition 330.0 Grad" }
                            },
                        AllowedPositionsPeriod = 360,
                        Power = 20,
                        AxisRepresentation = new AxisRepresentation
                            {
                                IsVertical = false,
                                IsReverse = false,
                                IsFirstReference = true,
                                RepresentationType = EnumAxisRepresentationType.BAxis
                            },
                        HasResourceGraph = false,
                        IncrementalTable = true
                    },
                new Axis
                    {
                        Type = EnumAxisType.SpindleAxis,
                        IsProgrammable = false,
                        Direction = EnumAxisDirection.BothDirections,
                        UsualName = "C3",
                        TableName = "C3",
                        Name = "Spindel C2",
                        Acceleration = 2100,
                        SuperExactStopAcceleration = 100,
                        ReferenceProgram = 0.0,
                        ReferenceMachine = 0.0,
                        SecondReferenceMachine = 0,
                        LimitPositionMin = 0,
                        LimitPositionMax = 0,
                        RapidFeedSpeed = 3600000,
                        IsDiameterAxis = false,
                        PathNumber = 3,
                        IncrementalName = "",
                        AssociateSpindleName = "",
                        Power = 20,
                        AxisRepresentation = new AxisRepresentation
                            {
                                IsVertical = false,
                                IsReverse = false,
                                IsFirstReference = true,
                                RepresentationType = EnumAxisRepresentationType.C
                            }
                    }
            });
        /// <summary>
        /// Cached like the other collections; this same instance is handed to the language object
        /// below, so reading Language also forces this feature manager to be created.
        /// </summary>
        public override FeaturesManagementBase FeatureManagement => m_FeatureManagement ?? ( m_FeatureManagement = new Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDECO.FeaturesManagementSwissDECO() );
        /// <summary>
        /// Fixed flag returned to the base framework; this class never changes it.
        /// </summary>
        public override bool IsExistingMachine => false;
        /// <summary>
        /// Unlike the cached properties, each read constructs a new language object, passing the
        /// literal 3 and the shared FeatureManagement instance, so callers holding two results get
        /// two distinct objects that share one feature manager.
        /// </summary>
        public override ILanguage Language => new SwissDECO36_9( 3, FeatureManagement );
        /// <summary>
        /// Fixed licence tier reported for this model.
        /// </summary>
        public override EnumLicenseOptions LicenseOption => EnumLicenseOptions.BusinessLicense;
        /// <summary>
        /// Twelve screen locations with references 100 to 2300 in steps of 200, each drawn as a 290
        /// by 100 rectangle. Their corners run round a ring: Y goes 292, 401, 511, 616 down and
        /// then back up through 511, 401, 292, 183, 73, -33 and returns via 73 and 183, so Raum 10
        /// sits partly above the origin with a negative Y.
        /// </summary>
        public override IList<Location> Locations => m_Locations ?? ( m_Locations = new List<Location>
            {
                new Location
                    {
                        // This first location's corner (715, 292) is the same as the corner of
                        // turret position 21. The next two locations also match positions 22 and
                        // 23, but later ones do not: location 700 starts at X 351 while position
                        // 24 starts at X 420.
                        LocationReference = "100",
                        LocationDescription = "Raum 1",
                        LocationDrawX = 715,
                        LocationDrawY = 292,
                        WidthRectangle = 290,
                        HeightRectangle = 100
                    },
                new Location
                    {
                        LocationReference = "300",
                        LocationDescription = "Raum 2",
                        LocationDrawX = 690,
                        LocationDrawY = 401,
                        WidthRectangle = 290,
                        HeightRectangle = 100
                    },
                new Location
                    {
                        LocationReference = "500",
                        LocationDescription = "Raum 3",
                        LocationDrawX = 615,
                        LocationDrawY = 511,
                        WidthRectangle = 290,
                        HeightRectangle = 100
                    },
                new Location
                    {
                        LocationReference = "700",
                        LocationDescription = "Raum 4",
                        LocationDrawX = 351,
                        LocationDrawY = 616,
                        WidthRectangle = 290,
                        HeightRectangle = 100
                    },
                new Location
                    {
                        LocationReference = "900",
                        LocationDescription = "Raum 5",
                        LocationDrawX = 80,
                        LocationDrawY = 511,
                        WidthRectangle = 290,
                        HeightRectangle = 100
                    },
                new Location
                    {
                        LocationReference = "1100",
                        LocationDescription = "Raum 6",
                        LocationDrawX = 10,
                        LocationDrawY = 401,
                        WidthRectangle = 290,
                        HeightRectangle = 100
                    },
                new Location
                    {
                        LocationReference = "1300",
                        LocationDescription = "Raum 7",
                        LocationDrawX = 0,
                        LocationDrawY = 292,
                        WidthRectangle = 290,
                        HeightRectangle = 100
                    },
                new Location
                    {
                        LocationReference = "1500",
                        LocationDescription = "Raum 8",
                        LocationDrawX = 10,
                        LocationDrawY = 183,
                        WidthRectangle = 290,
                        HeightRectangle = 100
                    },
                new Location
                    {
                        LocationReference = "1700",
                        LocationDescription = "Raum 9",
                        LocationDrawX = 80,
                        LocationDrawY = 73,
                        WidthRectangle = 290,
                        HeightRectangle = 100
                    },
                new Location
                    {
                        LocationReference = "1900",
                        LocationDescription = "Raum 10",
                        LocationDrawX = 351,
                        LocationDrawY = -33,
                        WidthRectangle = 290,
                        HeightRectangle = 100
                    },
                new Location
                    {
                        LocationReference = "2100",
                        LocationDescription = "Raum 11",
                        LocationDrawX = 615,
                        LocationDrawY = 73,
                        WidthRectangle = 290,
                        HeightRectangle = 100
                    },
                new Location
                    {
                        LocationReference = "2300",
                        LocationDescription = "Raum 12",
                        LocationDrawX = 690,
                        LocationDrawY = 183,
                        WidthRectangle = 290,
                        HeightRectangle = 100
                    }
            });

        /// <summary>
        /// Starts as an empty dictionary; it is cached, so entries a caller adds stay in place for
        /// the life of this instance.
        /// </summary>
        public override IDictionary<EnumFunctionalitiesType, bool> MachineFunctionalities => m_MachineFunctionalities ?? ( m_MachineFunctionalities = new Dictionary<EnumFunctionalitiesType, bool>() );
        /// <summary>
        /// Same empty-then-cached pattern: no machine parameters are defined for this model, but
        /// the returned list is kept and can be filled later.
        /// </summary>
        public override IList<MachineParameter> MachineParameters => m_MachineParameters ?? ( m_MachineParameters = new List<MachineParameter>() );
        /// <summary>
        /// Twelve turret positions, numbered 21 to 32 with display order 1 to 12, which matches the
        /// tool system's FirstPosition 21 and NumberPosition 12 (21 + 12 − 1 = 32). Every position
        /// uses width 162 and height 100, narrower than the 290-wide locations, and each Y corner
        /// repeats the Y of the location in the same place in its list.
        /// </summary>
        public override IList<Position> Positions => m_Positions ?? ( m_Positions = new List<Position>
            {
                new Position
                    {
                        // ToolSystemIdentifier 2 links each position to the only tool system
                        // below, whose Identifier is 2. All twelve positions share machine
                        // coordinates (320, 0, 0) and set ModifyGeometry with "Y", which must
                        // match the UsualName of an entry in Axes.
                        ToolSystemIdentifier = 2,
                        Number = 21,
                        Description = "Revolver Wzkp vorne",
                        DisplayPosition = 1,
                        Height = 100,
                        Width = 162,
                        YCorner = 292,
                        XCorner = 715,
                        MachineCoordinateX = 320,
                        MachineCoordinateY = 0.0,
                        MachineCoordinateZ = 0.0,
                        ModifyGeometry = true,
                        AxisToModifyGeometry = "Y",
                    },
                new Position
                    {
                        ToolSystemIdentifier = 2,
                        Number = 22,
                        Description = "Revolver Wzkp hinten",
                        DisplayPosition = 2,
                        Height = 100,
                        Width = 162,
                        YCorner = 401,
                        XCorner = 690,
                        MachineCoordinateX = 320,
                        MachineCoordinateY = 0.0,
                        MachineCoordinateZ = 0.0,
                        ModifyGeometry = true,
                        AxisToModifyGeometry = "Y"
                    },
                new Position
                    {
                        ToolSystemIdentifier = 2,
                        Number = 23,
                        Description = "Revolver unten hinten rechts",
                        DisplayPosition = 3,
                        Height = 100,
                        Width = 162,
                        YCorner = 511,
                        XCorner = 615,
                        MachineCoordinateX = 320,
                        MachineCoordinateY = 0.0,
                        MachineCoordinateZ = 0.0,
                        ModifyGeometry = true,
                        AxisToModifyGeometry = "Y"
                    },
                new Position
                    {
                        ToolSystemIdentifier = 2,
                        Number = 24,
                        Description = "Revolver unten rechts horizontal 1.Reihe",
                        DisplayPosition = 4,
                        Height = 100,
                        Width = 162,
                        YCorner = 616,
                        XCorner = 420,
                        MachineCoordinateX = 320,
                        MachineCoordinateY = 0.0,
                        MachineCoordinateZ = 0.0,
                        ModifyGeometry = true,
                        AxisToModifyGeometry = "Y"
                    },
                new Position
                    {
                        ToolSystemIdentifier = 2,
                        Number = 25,
                        Description = "Revolver unten links horizontal 1.Reihe",
                        DisplayPosition = 5,
                        Height = 100,
                        Width = 162,
                        YCorner = 511,
                        XCorner = 208,
                        MachineCoordinateX = 320,
                        MachineCoordinateY = 0.0,
                        MachineCoordinateZ = 0.0,
                        ModifyGeometry = true,
                        AxisToModifyGeometry = "Y"
                    },
                new Position
                    {
                        ToolSystemIdentifier = 2,
                        Number = 26,
                        Description = "Revolver unten links hinten",
                        DisplayPosition = 6,
                        Height = 100,
                        Width = 162,
                        YCorner = 401,
                        XCorner = 138,
                        MachineCoordinateX = 320,
                        MachineCoordinateY = 0.0,
                        MachineCoordinateZ = 0.0,
                        ModifyGeometry = true,
                        AxisToModifyGeometry = "Y"
                    },
                new Position
                    {
                        ToolSystemIdentifier = 2,
                        Number = 27,
                        Description = "Revolver Wzkp hinten links",
                        DisplayPosition = 7,
                        Height = 100,
                        Width = 162,
                        YCorner = 292,
                        XCorner = 128,
                        MachineCoordinateX = 320,
                        MachineCoordinateY = 0.0,
                        MachineCoordinateZ = 0.0,
                        ModifyGeometry = true,
                        AxisToModifyGeometry = "Y"
                    },
                new Position
                    {
                        ToolSystemIdentifier = 2,
                        Number = 28,
                        Description = "Revolver oben hinten links",
                        DisplayPosition = 8,
                        Height = 100,
                        Width = 162,
                        YCorner = 183,
                        XCorner = 138,
                        MachineCoordinateX = 320,
                        MachineCoordinateY = 0.0,
                        MachineCoordinateZ = 0.0,
                        ModifyGeometry = true,
                        AxisToModifyGeometry = "Y"
                    },
                new Position
                    {
                        ToolSystemIdentifier = 2,
                        Number = 29,
                        Description = "Revolver oben links horizontal 1.reihe",
                        DisplayPosition = 9,
                        Height = 100,
                        Width = 162,
                        YCorner = 73,
                        XCorner = 208,
                        MachineCoordinateX = 320,
                        MachineCoordinateY = 0.0,
                        MachineCoordinateZ = 0.0,
                        ModifyGeometry = true,
                        AxisToModifyGeometry = "Y"
                    },
                new Position
                    {
                        ToolSystemIdentifier = 2,
                        Number = 30,
                        Description = "Revolver oben rechts horiztontal 1.Reihe",
                        DisplayPosition = 10,
                        Height = 100,
                        Width = 162,
                        YCorner = -33,
                        XCorner = 420,
                        MachineCoordinateX = 320,
                        MachineCoordinateY = 0.0,
                        MachineCoordinateZ = 0.0,
                        ModifyGeometry = true,
                        AxisToModifyGeometry = "Y"
                    },
                new Position
                    {
                        ToolSystemIdentifier = 2,
                        Number = 31,
                        Description = "Revolver oben rechts hinten",
                        DisplayPosition = 11,
                        Height = 100,
                        Width = 162,
                        YCorner = 73,
                        XCorner = 615,
                        MachineCoordinateX = 320,
                        MachineCoordinateY = 0.0,
                        MachineCoordinateZ = 0.0,
                        ModifyGeometry = true,
                        AxisToModifyGeometry = "Y"
                    },
                new Position
                    {
                        ToolSystemIdentifier = 2,
                        Number = 32,
                        Description = "Revolver oben rechts hinten",
                        DisplayPosition = 12,
                        Height = 100,
                        Width = 162,
                        YCorner = 183,
                        XCorner = 690,
                        MachineCoordinateX = 320,
                        MachineCoordinateY = 0.0,
                        MachineCoordinateZ = 0.0,
                        ModifyGeometry = true,
                        AxisToModifyGeometry = "Y"
                    }
            });
        /// <summary>
        /// No presetter formulas are defined; the tool system's default X, Y and Z formula numbers
        /// are all 0.
        /// </summary>
        public override IList<PresetterFormula> PresetterFormulas => m_PresetterFormulas ?? ( m_PresetterFormulas = new List<PresetterFormula>() );
        /// <summary>
        /// A single spindle, cached on first read like the other collections.
        /// </summary>
        public override IList<Spindle> Spindles => m_Spindles ?? ( m_Spindles = new List<Spindle>
            {
                new Spindle
                    {
                        // Spindle C1 runs on path 2, the same path as the tool system, and is tied
                        // to rotary axis B2 by name. Its speed range of -6000 to 6000 is
                        // symmetric, so a full reversal spans 12000. The duration function is a
                        // method group bound to this instance, so the spindle keeps a reference
                        // back to this machine object.
                        UsualName = "C1",
                        Name = "C1",
                        SpindleTableName = "C1",
                        MinimumRotationSpeed = -6000,
                        MaximumRotationSpeed = 6000,
                        PathNumber = 2,
                        Number = 21,
                        AssociateRotaryAxisName = "B2",
                        SpindleSpeedingDurationFunction = SpindleTurretToolDuration,
                        SpindleType = EnumSpindleType.ObnotecACN
                    }
            });
        /// <summary>
        /// No synchronized groups; an empty list is cached so callers always receive a non-null
        /// collection.
        /// </summary>
        public override IList<SynchronizedGroup> SynchronizedGroups => m_SynchronizedGroups ?? ( m_SynchronizedGroups = new List<SynchronizedGroup>() );
        /// <summary>
        /// The one tool system, built once and cached like the other lists.
        /// </summary>
        public override IList<ToolSystem> ToolSystems => m_ToolSystems ?? ( m_ToolSystems = new List<ToolSystem>
            {
                new ToolSystem
                    {
                        // Identifier 2 is the value every position uses as ToolSystemIdentifier.
                        // The turret flag, together with RotaryAxisUsualNameTurret "B2", links it
                        // to the indexed B2 axis, and FirstPosition 21 with NumberPosition 12
                        // covers exactly positions 21 to 32. Its path number 2 matches the Y and Z
                        // slides and spindle C1.
                        Identifier = 2,
                        Type = EnumToolSystemType.M,
                        DisplayGroup = 2,
                        DisplayPosition = 1,
                        ImagePath = "Training_Turning_Type2",
                        Description = "Revolver hinten (Support B)",
                        PathNumber = 2,
                        DefaultPresetterXFormulaNumber = 0,
                        DefaultPresetterYFormulaNumber = 0,
                        DefaultPresetterZFormulaNumber = 0,
                        Turret=true,
                        RotaryAxisUsualNameTurret="B2",
                        FirstPosition=21,
                        NumberPosition=12
                    }
            });

        #endregion
        /// <summary>
        /// Fixed identifiers that map this class to its machine type in the DNC library, its
        /// machine family and its Mastercam licence values, all constants.
        /// </summary>
        public override DncLibMachineType DncLibMachineType => DncLibMachineType.SwissDECO36_9_ISO;
        public override bool DefaultMachine => true;
        public override EnumMachineFamily MachineFamily => EnumMachineFamily.SwissDECO;
        public override int MastercamId => 0;
        public override int MastercamBusinessFamilyLicense => 0;
        /// <summary>
        /// Sampling interval of 8.0E-3, that is 0.008, used for the tables.
        /// </summary>
        public override double TableSamplingTime => 8.0E-3;
        /// <summary>
        /// The machine-wide acceleration 2100 and super exact stop acceleration 100 are the same
        /// values every axis in Axes sets individually.
        /// </summary>
        public override double Acceleration => 2100.0;
        public override double SuperExactStopAcceleration => 100.0;
        public override double MaxAngularAcceleration => 1000.0;
        public override double MaxAngularSpeed => 100.0;
        /// <summary>
        /// Both tolerances are 0.01 and the maximal angle is 175; these three values apply to
        /// continuous mode.
        /// </summary>
        public override double ChordToleranceContinuousMode => 0.01;
        public override double ToleranceContinuousMode => 0.01;
        public override double MaximalAngleContinuousMode => 175;
        public override EnumPostProcessor PostProcessor => EnumPostProcessor.ObnotecLanguage;
        /// <summary>
        /// Channels, M-codes, machine variables and reference-point geometries all use the same
        /// lazy cache; the M-code and variable tables are filled by the factory methods below only
        /// on their first read.
        /// </summary>
        public override IList<Channel> Channels => m_Channels ?? (m_Channels =new List<Channel>());
        public override IDictionary<long, List<MCodeChannel>> MCodes => m_MCodes ?? ( m_MCodes = InitializeMCodes() );
        public override IDictionary<int, double> MachineVariables => m_MachineVariables ?? ( m_MachineVariables = InitMachineVariables() );
        public override IList<ToolsReferencePointGeometry> ToolsReferencePointGeometries => m_ToolsReferencePointGeometries ?? ( m_ToolsReferencePointGeometries = new List<ToolsReferencePointGeometry>() );
        /// <summary>
        /// Returns null, so no machine tree file is named for this model.
        /// </summary>
        public override string MachineTreeFileName => null;
        /// <summary>
        /// Adds five model-specific variables on top of whatever the base method returns.
        /// Dictionary.Add throws ArgumentException on a duplicate key, so if the base table ever
        /// contains 810, 843, 850, 854 or 857, this method fails rather than overwriting that
        /// entry.
        /// </summary>
        protected override Dictionary<int, double> InitMachineVariables()
        {
            // The base table is taken first so the model-specific keys extend it instead of
            // replacing it.
            var _MachineVariable = base.InitMachineVariables();
            // Keys and values are stored exactly as written, for example key 810 maps to -29 and
            // key 850 to 316.5.
            _MachineVariable.Add( 810, -29 );
            _MachineVariable.Add( 843, 73 );
            _MachineVariable.Add( 850, 316.5 );
            _MachineVariable.Add( 854, 34 );
            _MachineVariable.Add( 857, 780 );
            return _MachineVariable;
        }

        /// <summary>
        /// Builds a new dictionary on every call; the MCodes property calls it once and caches the
        /// result, so calling this method directly does not change the cached table.
        /// </summary>
        public override IDictionary<long, List<MCodeChannel>> InitializeMCodes()
        {
            // A fresh table that the six helper calls below fill in place.
            var _MCodes = new Dictionary<long, List<MCodeChannel>>();
            // Every call passes 752 and 2 as the outer arguments. The two middle arguments form
            // the pairs (1,0), (1,1), (2,0), (2,1), then (5,-1) and (6,-1), and the helper adds
            // the resulting entries to the shared table.
            TripleMCodeOneChannelDecodingProgramming( _MCodes, 752, 1,0, 2 );
            TripleMCodeOneChannelDecodingProgramming( _MCodes, 752, 1,1, 2 );
            TripleMCodeOneChannelDecodingProgramming( _MCodes, 752, 2,0, 2 );
            TripleMCodeOneChannelDecodingProgramming( _MCodes, 752, 2,1, 2 );
            TripleMCodeOneChannelDecodingProgramming( _MCodes, 752, 5, -1, 2 );
            TripleMCodeOneChannelDecodingProgramming( _MCodes, 752, 6, -1, 2 );
            return _MCodes;
        }
        /// <summary>
        /// Remaining constants: C-axis working diameter 0, template and service machine type
        /// identifiers, no parent subtype, its own subtype, and a limit of 50 wear entries per
        /// channel.
        /// </summary>
        public override double DefaultWorkingDiameterCAxis => 0.0;
        public override EnumMachineTemplates EnumMachineTemplate => EnumMachineTemplates.SWISSDECO36_T_ISO;
        public override SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType TRIMachineType => SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.SWISSDECO36_T_ISO;
        public override DncLibMachineSubtype ParentMachineSubtype => DncLibMachineSubtype.None;
        public override DncLibMachineSubtype MachineSubtype => DncLibMachineSubtype.SwissDECO36_TBase_ISO;
        public override int MaximumWearNumberByChannel => 50;
        /// <summary>
        /// A default coordinate-change object is created on first read and cached.
        /// </summary>
        public override ChangeSystemCoordinate ChangeSystemCoordinate => m_ChangeSystemCoordinate ?? ( m_ChangeSystemCoordinate = new ChangeSystemCoordinate() );
        /// <summary>
        /// A tool call adds no time, and the threading table is enabled for this model.
        /// </summary>
        public override double ToolCallTime => 0; 
        public override bool ThreadingTable => true;
        #endregion

        #region Function

        /// <summary>
        /// Duration function assigned to spindle C1: the speed change divided by 12000. Taking the
        /// absolute value makes speeding up and slowing down symmetric.
        /// </summary>
        protected double SpindleTurretToolDuration(double _StartSpeed, double _EndSpeed)
        {
            // For example, 0 to 6000 gives 6000 / 12000 = 0.5, and a full reversal from -6000 to
            // 6000 gives 12000 / 12000 = 1.0. Equal start and end speeds give 0.
            return Math.Abs(_EndSpeed - _StartSpeed) / 12000;
        }


        #endregion
    }
}

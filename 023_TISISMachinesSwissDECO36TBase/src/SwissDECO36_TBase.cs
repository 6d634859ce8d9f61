/*
 * Defines one machine configuration and exports it as an IMachine, made up of property overrides
 * that return fixed constants or build and cache lists describing axes, one tool spindle, a
 * twelve-station turret and its screen layout, M codes and machine variables. Most collection
 * properties build their data on first read and store it in an m_ field, so later reads return
 * that same instance; Language is the one property that builds a new object on every read. Several
 * values are linked by number: tool system 2 owns positions 21 to 32, its turret turns on the B
 * axis with twelve stops 30 degrees apart, and spindle C2A (number 21) is paired with axis Ys on
 * path 2. PartVariableRules reads MachineVariables, which runs InitMachineVariables, so the first
 * read of either fills the variable table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.ArticleRules;
using ISOTextEditor.Data;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using Obnotec.TISIS.Database.EventRules;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.Database.PartVariableRules;
using Obnotec.DNCLib;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDECO;
using Obnotec.TISIS.Database.CoordinateChangeData;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDECO36_9;
using System.Windows.Media.Media3D;
using Obnotec.TISIS.Common.License;
using Obnotec.TISIS.Common.Model;

namespace TISIS.Machines.SwissDECO36_TBase
{
    /// <summary>
    /// The Export attribute lets a MEF container discover this class under the IMachine contract
    /// and create it through the parameterless constructor.
    /// </summary>
    [Export(typeof (IMachine))]
    // ReSharper disable once InconsistentNaming
    public class SwissDECO36_TBase : MachinePtoBase
    {
        #region constructor
        /// <summary>
        /// The constructor is empty because the property getters produce all the data lazily, so
        /// building the object does no work and fills none of the cached fields.
        /// </summary>
        public SwissDECO36_TBase()
        {
        }
        #endregion

        #region Machine properties
        #region Article rules

        public override ArticleRulesBase ArticleRules
        {
            get
            {
                // Built on first read and cached, so every later read returns the same rules
                // object.
                return m_ArticleRules ?? (m_ArticleRules = new SwissDECO36_ArticleRules());
            }
        }
        #endregion
        #region Part variable rules
        public override PartVariableRulesBase PartVariableRules
        {
            get
            {
                // Passing MachineVariables here runs InitMachineVariables if the table has not
                // been read yet, so the rules get the table with the five entries added in that
                // method.
                return m_PartVariableRules ?? (m_PartVariableRules = new SwissDECO_T_PartVariableRules(MachineVariables));
            }
        }
        #endregion
        public override EventRulesBase EventRules
        {
            get
            {
                // Follows the same lazy pattern: the first read creates the event rules and later
                // reads reuse them.
                return m_EventRules ?? (m_EventRules = new SwissDecoEventRules());
            }
        }
        #region Axes
        public override IList<Axis> Axes
        {
            get
            {
                // The cached list itself is returned, so edits a caller makes to it or to its Axis
                // objects last for this machine object's lifetime. X runs on path 1 with spindle
                // name C1A, and Ys and B run on path 2. B is a discrete rotary axis whose
                // AllowedPositions holds twelve stops at 0, 30 and so on up to 330, with period
                // 360. That gives one stop per turret station of tool system 2, whose
                // RotaryAxisUsualNameTurret points at B.
                return m_Axes ?? (m_Axes = new List<Axis>
                {
                    new Axis
                    {
                        // All three axes use acceleration 2100 and super-exact-stop acceleration
                        // 100. These match the machine-wide Acceleration and
                        // SuperExactStopAcceleration values returned further down.
                        Type = EnumAxisType.Linear,
                        IsProgrammable = false,
                        Direction = EnumAxisDirection.X,
                        UsualName = "X",
                        TableName = "X",
                        Name = "X Axis",
                        Acceleration = 2100,
                        SuperExactStopAcceleration = 100,
                        ReferenceProgram = 0,
                        SecondReferenceMachine = 0,
                        ReferenceMachine = 0,
                        LimitPositionMin = 0,
                        LimitPositionMax = 0,
                        RapidFeedSpeed = 2160000,
                        IsDiameterAxis = false,
                        PathNumber=1,
                        IncrementalName = "",
                        AssociateSpindleName = "C1A",
                        Power = 20,
                        AxisRepresentation = new AxisRepresentation
                        {
                            IsVertical = false,
                            IsReverse = false,
                            IsFirstReference = true,
                            RepresentationType = EnumAxisRepresentationType.Draw
                        }
                    },
                     new Axis
                    {
                        Type = EnumAxisType.Linear,
                        IsProgrammable = false,
                        Direction = EnumAxisDirection.X,
                        UsualName = "Ys",
                        TableName = "Ys",
                        Name = "X Axis",
                        Acceleration = 2100,
                        SuperExactStopAcceleration = 100,
                        ReferenceProgram = 0,
                        ReferenceMachine = 0,
                        SecondReferenceMachine = 0,
                        LimitPositionMin = 0,
                        LimitPositionMax = 0,
                        RapidFeedSpeed = 2160000,
                        IsDiameterAxis = false,
                        PathNumber =2,
                        IncrementalName = "",
                        AssociateSpindleName = "C2A",
                        Power = 20,
                        AxisRepresentation = new AxisRepresentation
                        {
                            IsVertical = false,
                            IsReverse = false,
                            IsFirstReference = true,
                            RepresentationType = EnumAxisRepresentationType.Draw
                        }
                    },
                    new Axis
                    {
                        Type = EnumAxisType.RotaryAxis,
                        IsProgrammable = false,
                        Direction = EnumAxisDirection.X|  EnumAxisDirection.C,
                        UsualName = "B",
                        TableName = "B",
                        Name = "B Axis",
                        Acceleration = 2100,
                        SuperExactStopAcceleration =100,
                        ReferenceProgram = 0,
                        ReferenceMachine = 0,
                        SecondReferenceMachine = 0,
                        LimitPositionMin = 0,
                        LimitPositionMax = 0,
                        RapidFeedSpeed = 18000,
                        IsDiameterAxis = false,
                        PathNumber=2,
                        IncrementalName = "Xual:A:WB",
                        ValueType =EnumAxisValueType.Discrete,
                        AllowedPositions=new Dictionary<double, string>{{0,"CARRE"}, {30, "-D1"}, {60, "-60"},{90,"CWB"} , {120, "120"}, {150, "150"}, {180,"HEXA"},{210, "210"}, {240, "240"},{270,"DNWB"},{300,"300"}, {330, "-D26"} },
                        AllowedPositionsPeriod=360,
                        Power =20,
                        AxisRepresentation = new AxisRepresentation
                        {
                            IsVertical = false,
                            IsReverse = false,
                            IsFirstReference = true,
                            RepresentationType = EnumAxisRepresentationType.Service
                        },
                        HasResourceGraph = false,
                        IncrementalTable = true
                    }
                });
            }
        }
        #endregion
        #region Feature management
        public override FeaturesManagementBase FeatureManagement
        {
            get
            {
                // Cached on first read; Language passes this same instance into every language
                // object it creates.
                return m_FeatureManagement ?? (m_FeatureManagement = new FeaturesManagementSwissDECO());
            }
        }
        #endregion
        public override bool IsExistingMachine
        {
            get
            {
                // Constant false for this configuration.
                return false;
            }
        }
        #region language
        public override ILanguage Language
        {
            get
            {
                // Not cached: every read builds a new SwissDECO36_9 from 3 and FeatureManagement.
                // Reading it therefore also forces FeatureManagement to be built, and callers that
                // need one language object throughout should keep the reference they got.
                return new SwissDECO36_9(3, FeatureManagement);
            }
        }
        #endregion
        #region Locations
        public override IList<Location> Locations
        {
            get
            {
                // Twelve locations, AXE_1 to AXE_12, each with a 290 by 100 drawing rectangle.
                // Their descriptions run in the same order as positions 21 to 32 below, and
                // several share that position's corner. For example, AXE_1 and position 21 both
                // sit at (715, 292).
                return m_Locations ?? (m_Locations = new List<Location>
                {
                     new Location
                     {
                         LocationReference = "AXE_1", LocationDescription = "The Post Op. M20 axial synchron. ",
                         LocationDrawX = 715, LocationDrawY = 292, WidthRectangle = 290, HeightRectangle = 100
                     },
                        new Location
                        {
                            LocationReference = "AXE_2", LocationDescription = "The Ctr-Post Op. M20 axial sync. ",
                            LocationDrawX = 690, LocationDrawY = 401, WidthRectangle = 290, HeightRectangle = 100
                        },
                        new Location
                        {
                            LocationReference = "AXE_3", LocationDescription = "Centr&Cont. bilat. axial H25 proc.",
                            LocationDrawX = 615, LocationDrawY = 511, WidthRectangle = 290, HeightRectangle = 100
                        },
                        new Location
                        {
                            LocationReference = "AXE_4", LocationDescription = "Centr&Cont. bilat. radial H25 proc.",
                            LocationDrawX =351, LocationDrawY = 616, WidthRectangle = 290, HeightRectangle = 100
                        },
                        new Location
                        {
                            LocationReference = "AXE_5", LocationDescription = "Fixes Radial Z30 processing. ",
                            LocationDrawX = 80, LocationDrawY = 511, WidthRectangle = 290, HeightRectangle = 100
                        },
                     new Location
                        {
                            LocationReference = "AXE_6", LocationDescription = "Ctre-Fixes Radial FZ30 processing",
                            LocationDrawX = 10 , LocationDrawY = 401, WidthRectangle = 290, HeightRectangle = 100
                        },
                        new Location
                        {
                            LocationReference = "AXE_7", LocationDescription = "Fixes Axial Z30 processing.  ",
                            LocationDrawX = 0, LocationDrawY = 292, WidthRectangle = 290, HeightRectangle = 100
                        },
                        new Location
                        {
                            LocationReference = "AXE_8", LocationDescription = "Ctre-Fixes Axial FZ30 processg",
                           LocationDrawX = 10, LocationDrawY = 183 , WidthRectangle = 290, HeightRectangle = 100
                        },
                     new Location
                        {
                            LocationReference = "AXE_9", LocationDescription = "Centr&Cont. bilat.axial Z30proc.",
                            LocationDrawX = 80, LocationDrawY = 73, WidthRectangle = 290, HeightRectangle = 100
                        },
                     new Location
                        {
                            LocationReference = "AXE_10", LocationDescription = "Centr&Cont. bilat.radialFZ30pro",
                            LocationDrawX = 351, LocationDrawY = -33, WidthRectangle = 290, HeightRectangle = 100
                        },
                        new Location
                        {
                            LocationReference = "AXE_11", LocationDescription = "Centr&Cont. bilat.axialFZ30proc",
                            LocationDrawX = 615, LocationDrawY = 73, WidthRectangle = 290, HeightRectangle = 100
                        },
                        new Location
                        {
                            LocationReference = "AXE_12", LocationDescription = "The Ctr-Pre Op. M20 axial synch",
                            LocationDrawX = 690, LocationDrawY = 183, WidthRectangle = 290, HeightRectangle = 100
                        }
                });
            }
        }
        #endregion
        public override IDictionary<EnumFunctionalitiesType, bool> MachineFunctionalities
        {
            get
            {
                // Starts empty, so no functionality is flagged for this machine unless a caller
                // adds entries to the cached dictionary.
                return m_MachineFunctionalities ?? (m_MachineFunctionalities = new Dictionary<EnumFunctionalitiesType, bool>());
            }
        }
        #region machine parameters
        public override IList<MachineParameter> MachineParameters
        {
            get
            {
                // An empty list, cached on first read; this machine defines no machine parameters
                // of its own.
                return m_MachineParameters ?? (m_MachineParameters = new List<MachineParameter>());
            }
        }
        #endregion
        #region Positions
        public override IList<Position> Positions
        {
            get
            {
                // Twelve turret stations numbered 21 to 32, all with ToolSystemIdentifier 2 and
                // DisplayPosition 1 to 12 in the same order. Each has machine coordinates (320, 0,
                // 0) and ModifyGeometry on axis X. The first number and the count agree with
                // FirstPosition 21 and NumberPosition 12 of tool system 2.
                return m_Positions ?? (m_Positions = new List<Position>
                       {
                            new Position
                           {
                               // Stations are 162 wide here, against 290 for the matching
                               // Location. The corners do not always agree: station 24 has XCorner
                               // 420, while AXE_4 has LocationDrawX 351.
                               ToolSystemIdentifier = 2, Number = 21, Description = "The Post Op. M20 axial synchron.",
                               DisplayPosition = 1, Height = 100, Width = 162, YCorner = 292, XCorner = 715,
                               MachineCoordinateX=320,MachineCoordinateY=0,MachineCoordinateZ=0,
                              ModifyGeometry=true,AxisToModifyGeometry="X"
                           },
                            new Position
                           {
                               ToolSystemIdentifier = 2, Number = 22,
                               Description = "The Ctr-Post Op. M20 axial sync.", DisplayPosition = 2, Height = 100,
                               Width = 162, YCorner = 401, XCorner = 690,            
                           MachineCoordinateX=320,MachineCoordinateY=0,MachineCoordinateZ=0,
                              ModifyGeometry=true,AxisToModifyGeometry="X"
                           },
                            new Position
                           {
                               ToolSystemIdentifier = 2, Number = 23,
                               Description = "Centr&Cont. bilat. axial H25 proc.", DisplayPosition = 3,
                               Height = 100, Width = 162, YCorner = 511, XCorner = 615,
                                 MachineCoordinateX=320,MachineCoordinateY=0,MachineCoordinateZ=0,
                              ModifyGeometry=true,AxisToModifyGeometry="X"
                           },
                            new Position
                           {
                               ToolSystemIdentifier = 2, Number = 24,
                               Description = "Centr&Cont. bilat. radial H25 proc.", DisplayPosition = 4,
                               Height = 100, Width = 162, YCorner = 616, XCorner = 420,
                                 MachineCoordinateX=320,MachineCoordinateY=0,MachineCoordinateZ=0,
                              ModifyGeometry=true,AxisToModifyGeometry="X"
                           },
                            new Position
                           {
                               ToolSystemIdentifier = 2, Number = 25, Description = "Fixes Radial Z30 processing. ",
                               DisplayPosition = 5, Height = 100, Width = 162, YCorner = 511, XCorner = 208,
                                 MachineCoordinateX=320,MachineCoordinateY=0,MachineCoordinateZ=0,
                              ModifyGeometry=true,AxisToModifyGeometry="X"
                           },
                            new Position
                           {
                               ToolSystemIdentifier = 2, Number = 26,
                               Description = "Ctre-Fixes Radial FZ30 processing", DisplayPosition = 6, Height = 100,
                               Width = 162, YCorner = 401, XCorner = 138,
                                 MachineCoordinateX=320,MachineCoordinateY=0,MachineCoordinateZ=0,
                              ModifyGeometry=true,AxisToModifyGeometry="X"
                           },
                            new Position
                           {
                               ToolSystemIdentifier = 2, Number = 27, Description = "Fixes Axial Z30 processing.  ",
                               DisplayPosition = 7, Height = 100, Width = 162, YCorner = 292, XCorner = 128,
                                 MachineCoordinateX=320,MachineCoordinateY=0,MachineCoordinateZ=0,
                              ModifyGeometry=true,AxisToModifyGeometry="X"
                           },
                            new Position
                           {
                               ToolSystemIdentifier = 2, Number = 28,
                               Description = "Ctre-Fixes Axial FZ30 processg", DisplayPosition = 8, Height = 100,
                               Width = 162, YCorner = 183, XCorner = 138,
                                 MachineCoordinateX=320,MachineCoordinateY=0,MachineCoordinateZ=0,
                              ModifyGeometry=true,AxisToModifyGeometry="X"
                           },
                            new Position
                           {
                               ToolSystemIdentifier = 2, Number = 29,
                               Description = "Centr&Cont. bilat.axial Z30proc.", DisplayPosition = 9,
                               Height = 100, Width = 162, YCorner = 73, XCorner = 208,
                                 MachineCoordinateX=320,MachineCoordinateY=0,MachineCoordinateZ=0,
                              ModifyGeometry=true,AxisToModifyGeometry="X"
                           },
                              new Position
                           {
                               ToolSystemIdentifier = 2, Number = 30,
                               Description = "Centr&Cont. bilat.radialFZ30pro", DisplayPosition = 10, Height = 100,
                               Width = 162, YCorner = -33, XCorner = 420,
                                 MachineCoordinateX=320,MachineCoordinateY=0,MachineCoordinateZ=0,
                              ModifyGeometry=true,AxisToModifyGeometry="X"
                           },
                            new Position
                           {
                               ToolSystemIdentifier = 2, Number = 31,
                               Description = "Centr&Cont. bilat.axialFZ30proc", DisplayPosition = 11, Height = 100,
                               Width = 162, YCorner = 73, XCorner = 615,
                                 MachineCoordinateX=320,MachineCoordinateY=0,MachineCoordinateZ=0,
                              ModifyGeometry=true,AxisToModifyGeometry="X"
                           },
                            new Position
                           {
                               ToolSystemIdentifier = 2, Number = 32,
                               Description = "The Ctr-Pre Op. M20 axial synch", DisplayPosition = 12, Height = 100,
                               Width = 162, YCorner = 183, XCorner = 690,
                                 MachineCoordinateX=320,MachineCoordinateY=0,MachineCoordinateZ=0,
                              ModifyGeometry=true,AxisToModifyGeometry="X"
                           }
                       });
            }
        }
        #endregion
        public override IList<PresetterFormula> PresetterFormulas
        {
            get
            {
                // An empty cached list: no presetter formulas are defined, while tool system 2
                // sets its default X, Y and Z formula numbers to 0.
                return m_PresetterFormulas ?? (m_PresetterFormulas = new List<PresetterFormula>());
            }
        }
        #region Spindles
        public override IList<Spindle> Spindles
        {
            get
            {
                // C2A is the only spindle: a tool spindle on path 2 with number 21, bound to axis
                // Ys, which names C2A as its associated spindle in turn. SpindleTurretToolDuration
                // is handed over as a delegate, not called here, and its 12000 divisor matches the
                // spindle's ±12000 speed range.
                return m_Spindles ?? (m_Spindles = new List<Spindle>
                {
                    new Spindle
                    {
                        UsualName = "C2A",
                        Name = "C2A",
                        SpindleTableName = "C2A",
                        MinimumRotationSpeed = -12000,
                        MaximumRotationSpeed = 12000,
                        PathNumber = 2,
                        Number=21,
                        AssociateRotaryAxisName="Ys",
                        SpindleSpeedingDurationFunction=SpindleTurretToolDuration,
                        SpindleType=EnumSpindleType.Tool
                    }
                });
            }
        }
        #endregion #synchronized group
        public override IList<SynchronizedGroup> SynchronizedGroups
        {
            get
            {
                // Empty: no synchronized groups are defined for this machine.
                return m_SynchronizedGroups ?? (m_SynchronizedGroups = new List<SynchronizedGroup>());
            }
        }
        #region tool system
        public override IList<ToolSystem> ToolSystems
        {
            get
            {
                // A single tool system with identifier 2, marked as a turret turned by the axis
                // named B. FirstPosition 21 and NumberPosition 12 cover station numbers 21 to 32,
                // the same set the Positions list defines with ToolSystemIdentifier 2.
                return m_ToolSystems ?? (m_ToolSystems = new List<ToolSystem>
                {

                    new ToolSystem
                    {
                        
                        // PathNumber 2 matches axes Ys and B and spindle C2A, which all sit on
                        // path 2.
                        Identifier = 2, Type = EnumToolSystemType.None, DisplayGroup = 2, DisplayPosition = 1,
                        ImagePath = "MachineDrawImages/SwissDECO36_TBase/TS2.png",
                        Description = "Main tool system Spindle 1 B axis", PathNumber = 2,
                        DefaultPresetterXFormulaNumber = 0, DefaultPresetterYFormulaNumber = 0,
                        DefaultPresetterZFormulaNumber=0,Turret=true,RotaryAxisUsualNameTurret="B",
                        FirstPosition=21,NumberPosition=12
                    }
                });
            }
        }
        #endregion
        #endregion
        #region Machine data

        #region DNCLib
        public override EnumMachineType DncLibMachineType
        {
            get
            {
                // Uses the same SwissDECO36_9 name as the language class that Language builds.
                return EnumMachineType.SwissDECO36_9;
            }
        }
        #endregion
        public override bool DefaultMachine
        {
            get
            {
                // Constant true for this configuration.
                return true;
            }
        }
        public override EnumMachineFamily MachineFamily
        {
            get
            {
                // The machine family reported for this configuration.
                return EnumMachineFamily.SwissDECO;
            }
        }

        #region Mastercam identifier
        public override int MastercamId
        {
            get
            {
                // The Mastercam identifier is 0 here.
                return 0;
            }
        }

        public override int MastercamBusinessFamilyLicense
        {
            get
            {
                // The Mastercam business family license is 0 as well.
                return 0;
            }
        }
        #endregion
        #region Physical parameters
        public override double TableSamplingTime
        {
            get
            {
                // The table sampling time is 0.008, separate from the SamplingTime of 0.1 returned
                // near the end of the class.
                return 0.008;
            }
        }
        #region acceleration
        public override double Acceleration
        {
            get
            {
                // Equals the Acceleration set on all three axes.
                return 2100;
            }
        }
        public override double SuperExactStopAcceleration
        {
            get
            {
                // Equals the SuperExactStopAcceleration of 100 set on every axis.
                return 100;
            }
        }

        public override double MaxAngularAcceleration
        {
            get
            {
                // A fixed angular acceleration limit of 1000 for the machine.
                return 1000;
            }
        }
        #endregion
        #region speed
        public override double MaxAngularSpeed
        {
            get
            {
                // A fixed angular speed limit of 100 for the machine.
                return 100;
            }
        }


        #endregion
        #region Precision

        #region Chord tolerance continuous mode
        public override double ChordToleranceContinuousMode
        {
            get
            {
                // The chord tolerance in continuous mode is 0.01, the same value as
                // ToleranceContinuousMode.
                return 0.01;
            }
        }
        #endregion


        
        #region Tolerance continuous mode
        public override double ToleranceContinuousMode
        {
            get
            {
                // The tolerance in continuous mode is 0.01.
                return 0.01;
            }
        }
        #endregion
        #region Maximal angle continuous mode
        public override double MaximalAngleContinuousMode
        {
            get
            {
                // The maximal angle in continuous mode is 175.
                return 175;
            }
        }
        #endregion
        #endregion
        #endregion
        #region Post processor
        public override EnumPostProcessor PostProcessor
        {
            get
            {
                // Output is produced through the PtoOutput post processor.
                return EnumPostProcessor.PtoOutput;
            }
        }
        #endregion
        public override IList<Channel> Channels
        {
            get
            {
                // An empty cached list: no channels are defined.
                return m_Channels ?? (m_Channels = new List<Channel>());
            }
        }

        #region Mcodes
        public override IDictionary<long, List<MCodeChannel>> MCodes
        {
            get
            {
                // The first read calls InitializeMCodes and caches the result. Calling
                // InitializeMCodes directly builds a separate, uncached dictionary each time.
                return m_MCodes ?? (m_MCodes = InitializeMCodes());
            }
        }

        public override IDictionary<int, double> MachineVariables
        {
            get
            {
                // The first read calls InitMachineVariables and caches the table. The first read
                // of PartVariableRules also triggers this.
                return m_MachineVariables ?? (m_MachineVariables = InitMachineVariables());
            }
        }
        #endregion
        #region tools reference point geometry
        public override IList<ToolsReferencePointGeometry> ToolsReferencePointGeometries
        {
            get
            {
                // An empty cached list: no tool reference point geometries are defined.
                return m_ToolsReferencePointGeometries ??
                       (m_ToolsReferencePointGeometries = new List<ToolsReferencePointGeometry>());
            }
        }

        #endregion
        public override string MachineTreeFileName
        {
            get
            {
                // Returns null, not a file name.
                return null;
            }
        }
        #endregion
        /// <summary>
        /// Builds on the base table and adds five fixed entries. Dictionary.Add throws
        /// ArgumentException on a duplicate key, so if the base table already holds 810, 843, 850,
        /// 854 or 857, this method throws instead of overwriting the value.
        /// </summary>
        protected override Dictionary<int, double> InitMachineVariables()
        {
            // The base table is taken first so that the five additions sit on top of whatever it
            // already contains.
            Dictionary<int, double> machineVariables = base.InitMachineVariables();
            machineVariables.Add(810, -29);
            machineVariables.Add(843, 73);
            machineVariables.Add(850, 316.5);
            machineVariables.Add(854, 34);
            machineVariables.Add(857, 780);
            // The table returned here is what MachineVariables caches and passes to the part
            // variable rules.
            return machineVariables;
        }
        #region initialize mcodes
        public override IDictionary<long, List<MCodeChannel>> InitializeMCodes()
        {
            // Builds a new dictionary on each call, which the helper fills in place. Every call
            // passes 752 first and 2 last, with the pairs (1,0), (1,1), (2,0), (2,1), (5,-1) and
            // (6,-1) in between.
            IDictionary<long, List<MCodeChannel>> mCodes = new Dictionary<long, List<MCodeChannel>>();
            // Spindle 1  B axis 
            TripleMCodeOneChannelDecodingProgramming(mCodes, 752, 1, 0, 2);
            TripleMCodeOneChannelDecodingProgramming(mCodes, 752, 1, 1, 2);
            TripleMCodeOneChannelDecodingProgramming(mCodes, 752, 2, 0, 2);
            TripleMCodeOneChannelDecodingProgramming(mCodes, 752, 2, 1, 2);
            TripleMCodeOneChannelDecodingProgramming(mCodes, 752, 5, -1, 2);
            TripleMCodeOneChannelDecodingProgramming(mCodes, 752, 6, -1, 2);
            // The filled dictionary goes back to MCodes, which keeps it as the cached set.
            return mCodes;
        }
        #endregion
        #region DefaultWorkingDiameterCAxis
        public override double DefaultWorkingDiameterCAxis
        {
            get
            {
                // The default working diameter for the C axis is 0.
                return 0;
            }
        }
        #endregion
        public override TISIS.MachineBackend.Common.Enums.EnumMachineTemplates EnumMachineTemplate
        {
            get
            {
                // The template is SWISSDECO36_T.
                return TISIS.MachineBackend.Common.Enums.EnumMachineTemplates.SWISSDECO36_T;
            }
        }
        public override SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType TRIMachineType
        {
            get
            {
                // The TRI machine type uses the same SWISSDECO36_T name as the template above.
                return SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.SWISSDECO36_T;
            }
        }


		public override EnumMachineSubtype ParentMachineSubtype
		{
			// Has no parent subtype.
			get { return EnumMachineSubtype.None; }
		}

        public override EnumMachineSubtype MachineSubtype
        {
            // The subtype that identifies this configuration.
            get { return EnumMachineSubtype.SwissDECO36_TBase; }
        }
        public override int MaximumWearNumberByChannel
        {
            get
            {
                // Allows up to 50 wear numbers per channel.
                return 50;
            }
        }

        public override EnumLicenseOptions LicenseOption
        {
            get
            {
                // This configuration is tied to the SwissDECO_T license option.
                return EnumLicenseOptions.SwissDECO_T;
            }
        }
        public override ChangeSystemCoordinate ChangeSystemCoordinate
        {
            get
            {
                // Matrix3D's 16-argument constructor takes M11 to M14, M21 to M24, M31 to M34,
                // then OffsetX, OffsetY, OffsetZ and M44, so only the second row differs from
                // identity. Under Matrix3D's row-vector Transform, a point (x, y, z) becomes (x +
                // y·tan 10°, y / cos 10°, z). For y = 10, that adds about 1.763 to x and turns y
                // into about 10.154. Writing 10/180.0 keeps the division in floating point;
                // integer 10/180 would be 0 and yield the identity matrix.
                return m_ChangeSystemCoordinate ?? (m_ChangeSystemCoordinate = new ChangeSystemCoordinate
                {
                    Matrix =
                        new Matrix3D(1, 0, 0, 0,
                            Math.Tan(10/180.0*Math.PI),
                            1/Math.Cos(10/180.0*Math.PI), 0,
                            0, 0, 0, 1, 0, 0, 0, 0, 1),
                            AxisNames=new List<string>{"X"}
                });
            }
        }

        /// <summary>
        /// Fixed values: sampling time 0.1 and sampling length 1, IsDiameterNC and ThreadingTable
        /// true, and tool call time 0.
        /// </summary>
        public override double SamplingTime { get { return 0.1; } }
        public override double SamplingLength { get { return 1; } }
        public override bool IsDiameterNC { get { return true; } }
        public override double ToolCallTime { get { return 0; } }
        public override bool ThreadingTable { get { return true; } }
        #region Functions
        /// <summary>
        /// Passed as the spindle's SpindleSpeedingDurationFunction; it scales the size of a speed
        /// change by the spindle's 12000 limit.
        /// </summary>
        protected double SpindleTurretToolDuration(double _StartSpeed,double _EndSpeed )
        {
            // The absolute value makes the direction of the change irrelevant. Going from 0 to
            // 6000 gives 0.5, going from 12000 to -12000 gives 2, and equal speeds give 0.
            return Math.Abs(_EndSpeed - _StartSpeed)/12000;
        }
        #endregion
        /// <summary>
        /// Returns null, not an empty list, so a caller that iterates it without a null check gets
        /// a NullReferenceException.
        /// </summary>
        public override List<AxesPositionOrder> AxesPositionOrders { get { return null; } }
		


	}
}

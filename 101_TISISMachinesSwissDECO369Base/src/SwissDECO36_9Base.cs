/*
 * Describes a two-path machine tool with material spindles to the machine framework. It is an
 * IMachine exported through MEF, whose overrides return fixed tables of axes, spindles, tool
 * systems, positions, drawing locations, channels, M-codes and numbered variables. Most table
 * properties build their list on first read, keep it in an inherited field, and hand that same
 * mutable instance to every later caller. MCodes and MachineVariables defer to InitializeMCodes
 * and InitMachineVariables, and PartVariableRules reads MachineVariables while it is being
 * constructed. The tables refer to each other by name and number: spindle axes S1 and S3 name
 * spindles C1Live and C3, those spindles name S1 and S3 back, and Positions point at tool systems
 * 1 and 6.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using TISIS.MachineBackend.Common.Enums;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.Common.License;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.EventRules;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.Common.Model;
using ISOTextEditor.Data;
using Obnotec.TISIS.Database.ArticleRules;
using Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture;
using Obnotec.TISIS.Database.DBTree;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDECO36_9;
using static SolroTro.ServiceInterface.DataModel.MachineInfos;
using System.Linq;
using System.ComponentModel.Composition;
using Obnotec.TISIS.Database.EventRules.Exant_Artiks;
using Obnotec.TISIS.Database.ToolRules;
using Obnotec.TISIS.Database.PartVariableRules;
using Position = Obnotec.TISIS.Database.Position;
using ToolSystem = Obnotec.TISIS.Database.ToolSystem;
using DncLibMachineType = Obnotec.DNCLib.EnumMachineType;
using DncLibMachineSubtype = Obnotec.DNCLib.EnumMachineSubtype;
using EnumMachineType = SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType;
using Obnotec.TISIS.Database.HardwareConfig;
using TISIS.Machines.SwissDECO36_9.HardwareConfiguration;
using System.Collections.ObjectModel;
using Obnotec.TISIS.Database.CoordinateChangeData;
#endregion
namespace TISIS.Machines.SwissDECO36_9Base
{
    /// <summary>
    /// The Export attribute publishes this class under the IMachine contract. A composition
    /// container that imports IMachine instances finds it without any explicit registration, and
    /// removing or retyping the attribute takes the class out of that discovery.
    /// </summary>
    [Export(typeof(Obnotec.TISIS.Database.IMachine))]
    public class SwissDECO36_9Base : MachinePtoBase
    {
        #region Constructor
        /// <summary>
        /// No table is built here. Each one is created lazily by its property getter, so
        /// constructing an instance is cheap and the first read of each property pays the cost of
        /// building it.
        /// </summary>
        public SwissDECO36_9Base()
            : base()
        {
            
        }
        #endregion

        #region properties
        /// <summary>
        /// The rule objects and tables in this class share one pattern. The getter returns the
        /// inherited backing field when it is non-null; otherwise it creates the object, stores it
        /// and returns it. Every caller therefore shares one instance per machine object.
        /// </summary>
        public override ArticleRulesBase ArticleRules
        {
            // The null-coalescing assignment runs the constructor only on the first read. Later
            // reads return the stored instance, and if anything resets the field to null, the next
            // read builds a fresh one.
            get { return m_ArticleRules ?? (m_ArticleRules = new SwissDECO36_ArticleRules()); }
        }

        /// <summary>
        /// Building these rules reads MachineVariables, so the first access here also runs
        /// InitMachineVariables through that property when the variable table does not exist yet.
        /// </summary>
        public override PartVariableRulesBase PartVariableRules
        {
            // MachineVariables is evaluated before the constructor runs. The rules object
            // therefore receives the variable table already filled with the 800-series entries
            // added by InitMachineVariables, and it receives the shared cached dictionary rather
            // than a copy made here.
            get { return m_PartVariableRules ?? (m_PartVariableRules = new SwissDECO_PartVariableRules(MachineVariables)); }
        }

        /// <summary>
        /// Follows the same lazy, shared-instance pattern as the other rule properties: one
        /// event-rules object per machine instance, created on first read.
        /// </summary>
        public override EventRulesBase EventRules
        {
            get { return m_EventRules ?? (m_EventRules = new SwissDecoEventRules()); }
        }
        /// <summary>
        /// Holds eight axes in two groups. Path 1 has C1, X1, Z1 and spindle axis S1; path 3 has
        /// C3, X3, Z3 and spindle axis S3. The list is built once and then returned as the same
        /// List instance, so additions or edits made by callers are seen by every later reader.
        /// </summary>
        public override IList<Axis> Axes
        {
            get
            {
                // Only the first read builds the list. Afterwards this test is false and the
                // stored list is returned unchanged.
                if (m_Axes == null)
                {
                    // UsualName and TableName carry the C1/X1/Z1/C3/X3/Z3/S1/S3 labels, but Name
                    // repeats across entries: C1Live on both C axes, C1Body on all four X and Z
                    // axes, and CAxis1 on both spindle axes. A lookup by Name therefore finds
                    // several matches. IncrementalName repeats between paths too: I1, I2 and I3 on
                    // both paths, and S1 on both spindle axes.
                    m_Axes = new List<Axis>()
                    {
                        new Axis()
                        {
                            // On several axes the limits sit 0.4 outside the reference values. C1
                            // reference 159 gives a maximum of 159.4, Z1 references 171 and 478
                            // give 170.6 and 478.4, and Z3 reference 884 gives 884.4. Z1 is the
                            // only axis whose ReferenceMachine (478) differs from its
                            // ReferenceProgram and SecondReferenceMachine (171). Z3 alone sets
                            // IsReverse with AxisPositiveDirection -1. Both Z axes use
                            // RapidFeedSpeed 35000 against 30000 on the other linear axes. The
                            // spindle axes have zero limits and 2880000.
                            Type = EnumAxisType.Linear,
                            IsProgrammable = true,
                            Direction = EnumAxisDirection.RIGHT,
                            UsualName = "C1",
                            TableName = "C1",
                            Name = "C1Live",
                            Acceleration = 2100,
                            SuperExactStopAcceleration = 100,
                            ReferenceProgram = 159,
                            SecondReferenceMachine = 159,
                            ReferenceMachine = 159,
                            LimitPositionMin = 98.6,
                            LimitPositionMax = 159.4,
                            RapidFeedSpeed = 30000,
                            IsDiameterAxis = true,
                            PathNumber = 1,
                            IncrementalName = "I1",
                            AssociateSpindleName = "",
                            Power = 20,
                            AxisRepresentation = new AxisRepresentation
                            {
                                IsVertical = false,
                                IsReverse = false,
                                IsFirstReference = true,
                                RepresentationType = EnumAxisRepresentationType.Classic1
                            },
                        },
                         new Axis()
                        {
                            Type = EnumAxisType.Linear,
                            IsProgrammable = true,
                            Direction = EnumAxisDirection.X,
                            UsualName = "X1",
                            TableName = "X1",
                            Name = "C1Body",
                            Acceleration = 2100,
                            SuperExactStopAcceleration = 100,
                            ReferenceProgram = 8,
                            SecondReferenceMachine = 8,
                            ReferenceMachine = 8,
                            LimitPositionMin = -245.4,
                            LimitPositionMax = 15.4,
                            RapidFeedSpeed = 30000,
                            IsDiameterAxis = false,
                            PathNumber = 1,
                            IncrementalName = "I2",
                            AssociateSpindleName = "",
                            Power = 20,
                            AxisRepresentation = new AxisRepresentation
                            {
                                IsVertical = true,
                                IsReverse = false,
                                IsFirstReference = true,
                                RepresentationType = EnumAxisRepresentationType.Classic1
                            },
                        },
                         new Axis()
                        {
                            Type = EnumAxisType.Linear,
                            IsProgrammable = true,
                            Direction = EnumAxisDirection.Z,
                            UsualName = "Z1",
                            TableName = "Z1",
                            Name = "C1Body",
                            Acceleration = 2100,
                            SuperExactStopAcceleration = 100,
                            ReferenceProgram = 171,
                            SecondReferenceMachine = 171,
                            ReferenceMachine = 478,
                            LimitPositionMin = 170.6,
                            LimitPositionMax = 478.4,
                            RapidFeedSpeed = 35000,
                            IsDiameterAxis = false,
                            PathNumber = 1,
                            IncrementalName = "I3",
                            AssociateSpindleName = "",
                            Power = 20,
                            AxisRepresentation = new AxisRepresentation
                            {
                                IsVertical = false,
                                IsReverse = false,
                                IsFirstReference = false,
                                RepresentationType = EnumAxisRepresentationType.Classic1
                            },
                        },
                         new Axis()
                        {
                            Type = EnumAxisType.Linear,
                            IsProgrammable = true,
                            Direction = EnumAxisDirection.RIGHT,
                            UsualName = "C3",
                            TableName = "C3",
                            Name = "C1Live",
                            Acceleration = 2100,
                            SuperExactStopAcceleration = 100,
                            ReferenceProgram = 0,
                            SecondReferenceMachine = 0,
                            ReferenceMachine = 0,
                            LimitPositionMin = -0.4,
                            LimitPositionMax = 220.4,
                            RapidFeedSpeed = 30000,
                            IsDiameterAxis = true,
                            PathNumber = 3,
                            IncrementalName = "I1",
                            AssociateSpindleName = "",
                            Power = 20,
                            AxisRepresentation = new AxisRepresentation
                            {
                                IsVertical = false,
                                IsReverse = false,
                                IsFirstReference = true,
                                RepresentationType = EnumAxisRepresentationType.Classic1
                            },
                        },
                        new Axis()
                        {
                            Type = EnumAxisType.Linear,
                            IsProgrammable = true,
                            Direction = EnumAxisDirection.X,
                            UsualName = "X3",
                            TableName = "X3",
                            Name = "C1Body",
                            Acceleration = 2100,
                            SuperExactStopAcceleration = 100,
                            ReferenceProgram = 0,
                            SecondReferenceMachine = 0,
                            ReferenceMachine = 0,
                            LimitPositionMin = -370.4,
                            LimitPositionMax = 0.4,
                            RapidFeedSpeed = 30000,
                            IsDiameterAxis = false,
                            PathNumber = 3,
                            IncrementalName = "I2",
                            AssociateSpindleName = "",
                            Power = 20,
                            AxisRepresentation = new AxisRepresentation
                            {
                                IsVertical = true,
                                IsReverse = false,
                                IsFirstReference = true,
                                RepresentationType = EnumAxisRepresentationType.Classic1
                            },
                        },
                        new Axis()
                        {
                            Type = EnumAxisType.Linear,
                            IsProgrammable = true,
                            Direction = EnumAxisDirection.Z,
                            UsualName = "Z3",
                            TableName = "Z3",
                            Name = "C1Body",
                            Acceleration = 2100,
                            SuperExactStopAcceleration = 100,
                            ReferenceProgram = 884,
                            SecondReferenceMachine = 884,
                            ReferenceMachine = 884,
                            LimitPositionMin = 33.6,
                            LimitPositionMax = 884.4,
                            RapidFeedSpeed = 35000,
                            IsDiameterAxis = false,
                            PathNumber = 3,
                            IncrementalName = "I3",
                            AssociateSpindleName = "",
                            Power = 20,
                            AxisRepresentation = new AxisRepresentation
                            {
                                IsVertical = false,
                                IsReverse = true,
                                IsFirstReference = true,
                                RepresentationType = EnumAxisRepresentationType.Classic1
                            },
                            AxisPositiveDirection = -1
                        },
                        new Axis()
                        {
                            Type = EnumAxisType.SpindleAxis,
                            IsProgrammable = true,
                            Direction = EnumAxisDirection.NoDirection,
                            UsualName = "S1",
                            TableName = "S1",
                            Name = "CAxis1",
                            Acceleration = 2100,
                            SuperExactStopAcceleration = 100,
                            ReferenceProgram = 0,
                            SecondReferenceMachine = 0,
                            ReferenceMachine = 0,
                            LimitPositionMin = 0,
                            LimitPositionMax = 0,
                            RapidFeedSpeed = 2880000,
                            IsDiameterAxis = false,
                            PathNumber = 1,
                            IncrementalName = "S1",
                            AssociateSpindleName = "C1Live",
                            Power = 20,
                            AxisRepresentation = new AxisRepresentation
                            {
                                IsVertical = false,
                                IsReverse = false,
                                IsFirstReference = true,
                                RepresentationType = EnumAxisRepresentationType.Classic2
                            },
                        },
                        new Axis()
                        {
                            Type = EnumAxisType.SpindleAxis,
                            IsProgrammable = true,
                            Direction = EnumAxisDirection.NoDirection,
                            UsualName = "S3",
                            TableName = "S3",
                            Name = "CAxis1",
                            Acceleration = 2100,
                            SuperExactStopAcceleration = 100,
                            ReferenceProgram = 0,
                            SecondReferenceMachine = 0,
                            ReferenceMachine = 0,
                            LimitPositionMin = 0,
                            LimitPositionMax = 0,
                            RapidFeedSpeed = 2880000,
                            IsDiameterAxis = false,
                            PathNumber = 3,
                            IncrementalName = "S1",
                            AssociateSpindleName = "C3",
                            Power = 20,
                            AxisRepresentation = new AxisRepresentation
                            {
                                IsVertical = false,
                                IsReverse = false,
                                IsFirstReference = true,
                                RepresentationType = EnumAxisRepresentationType.Classic2
                            },
                        },
                    };
                }
                // Every read after the first one returns this same list object.
                return m_Axes;
            }
        }
        /// <summary>
        /// Built once and shared. The Language getter passes this same instance into every language
        /// object it creates, so all of those objects work from one feature-management object.
        /// </summary>
        public override FeaturesManagementBase FeatureManagement
        {
            get
            {
                return m_FeatureManagement ?? (m_FeatureManagement = new Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDECO.FeaturesManagementSwissDECO());
            }
        }

        /// <summary>
        /// Constant overrides like this one are evaluated on every read and keep no state; the
        /// value comes straight from the literal.
        /// </summary>
        public override bool IsExistingMachine { get { return false; } }

        /// <summary>
        /// Unlike the cached properties, this getter constructs a new language object on every
        /// read. Two reads yield two different instances that share only the FeatureManagement
        /// object. A caller that keeps state on the language object must keep the instance it got
        /// rather than reading the property again.
        /// </summary>
        public override ILanguage Language
        {
            get { return new Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDECO36_9.SwissDECO36_9(3, FeatureManagement); }
        }

        /// <summary>
        /// Ties this machine to its own license option value, returned unchanged on every read.
        /// </summary>
        public override EnumLicenseOptions LicenseOption { get { return EnumLicenseOptions.SwissDeco36_9; } }

        /// <summary>
        /// Holds twenty-one drawing rectangles keyed by LocationReference, and their corners line
        /// up with Positions. The six 300-by-115 boxes at X 162 share corners with tool-system 1
        /// positions 11 to 16, and LBODY_1 matches position 41 exactly. The columns at X 600, 780,
        /// 970 and 1180 match positions 51-54, 61-64, 65-68 and 71-72. The 162-wide boxes are 150
        /// high here but 120 in Positions, so only the corners coincide, and they are kept in step
        /// by hand.
        /// </summary>
        public override IList<Location> Locations
        {
            get
            {
                // The list is created once and returned on later reads. Each LocationDescription
                // is stored with its leading and trailing spaces exactly as written, and the
                // amount of padding differs from entry to entry.
                return m_Locations ?? (m_Locations = new List<Location>
                {
                    new Location{LocationReference = "LSRF", LocationDescription = " Door front ", LocationDrawX = 162, LocationDrawY = 610, WidthRectangle = 300, HeightRectangle = 115},
                    new Location{LocationReference = "LSRP", LocationDescription = "  Door Back ", LocationDrawX = 162, LocationDrawY = 495, WidthRectangle = 300, HeightRectangle = 115},
                    new Location{LocationReference = "LSLF", LocationDescription = " Left Emergency Stop ", LocationDrawX = 162, LocationDrawY = 380, WidthRectangle = 300, HeightRectangle = 115},
                    new Location{LocationReference = "LSLR", LocationDescription = " Right Emergency Stop ", LocationDrawX = 162, LocationDrawY = 265, WidthRectangle = 300, HeightRectangle = 115},
                    new Location{LocationReference = "LSO1", LocationDescription = "  Safety Option 1 ", LocationDrawX = 162, LocationDrawY = 150, WidthRectangle = 300, HeightRectangle = 115},
                    new Location{LocationReference = "LSO2", LocationDescription = "  Safety Option 2 ", LocationDrawX = 162, LocationDrawY = 35, WidthRectangle = 300, HeightRectangle = 115},
                    new Location{LocationReference = "LBODY_1", LocationDescription = "  Body 1 ", LocationDrawX = 60, LocationDrawY = 420, WidthRectangle = 370, HeightRectangle = 570},
                    new Location{LocationReference = "LGUIDE1", LocationDescription = " Guide 1 ", LocationDrawX = 600, LocationDrawY = 215, WidthRectangle = 162, HeightRectangle = 150},
                    new Location{LocationReference = "LTOOLS2", LocationDescription = "  Tools 2 ", LocationDrawX = 600, LocationDrawY = 410, WidthRectangle = 162, HeightRectangle = 150},
                    new Location{LocationReference = "LTOOLS3", LocationDescription = "  Tools 3 ", LocationDrawX = 600, LocationDrawY = 605, WidthRectangle = 162, HeightRectangle = 150},
                    new Location{LocationReference = "LTOOLS4", LocationDescription = "  Tools 4 ", LocationDrawX = 600, LocationDrawY = 800, WidthRectangle = 162, HeightRectangle = 150},
                    new Location{LocationReference = "LBUSH5", LocationDescription = "   Bushing5 ", LocationDrawX = 780, LocationDrawY = 75, WidthRectangle = 162, HeightRectangle = 150},
                    new Location{LocationReference = "LTOOLS6", LocationDescription = "  Tools 6 ", LocationDrawX = 780, LocationDrawY = 270, WidthRectangle = 162, HeightRectangle = 150},
                    new Location{LocationReference = "LTOOLS7", LocationDescription = "  Tools 7 ", LocationDrawX = 780, LocationDrawY = 465, WidthRectangle = 162, HeightRectangle = 150},
                    new Location{LocationReference = "LTOOLS8", LocationDescription = "  Tools 8 ", LocationDrawX = 780, LocationDrawY = 660, WidthRectangle = 162, HeightRectangle = 150},
                    new Location{LocationReference = "LBUSH9", LocationDescription = " Bushing9 ", LocationDrawX = 970, LocationDrawY = 75, WidthRectangle = 162, HeightRectangle = 150},
                    new Location{LocationReference = "LTOOLS10", LocationDescription = " Tools 10 ", LocationDrawX = 970, LocationDrawY = 270, WidthRectangle = 162, HeightRectangle = 150},
                    new Location{LocationReference = "LTOOLS11", LocationDescription = " Tools 11 ", LocationDrawX = 970, LocationDrawY = 465, WidthRectangle = 162, HeightRectangle = 150},
                    new Location{LocationReference = "LTOOLS12", LocationDescription = " Tools 12 ", LocationDrawX = 970, LocationDrawY = 660, WidthRectangle = 162, HeightRectangle = 150},
                    new Location{LocationReference = "LOTOOLS_1", LocationDescription = "Top Tools 1 ", LocationDrawX = 1180, LocationDrawY = 170, WidthRectangle = 240, HeightRectangle = 320},
                    new Location{LocationReference = "LOTOOLS_2", LocationDescription = "Top Tools 2 ", LocationDrawX = 1180, LocationDrawY = 495, WidthRectangle = 240, HeightRectangle = 320},

                });
            }
        }

        /// <summary>
        /// Only two functionality flags are present, both set to true. Any other
        /// EnumFunctionalitiesType value is absent from the dictionary, so reading it through the
        /// indexer throws KeyNotFoundException, while TryGetValue returns false.
        /// </summary>
        public override IDictionary<EnumFunctionalitiesType, bool> MachineFunctionalities
        {
            get
            {
                return m_MachineFunctionalities ?? (m_MachineFunctionalities = new Dictionary<EnumFunctionalitiesType, bool>()
                {
                { EnumFunctionalitiesType.TiltingTable, true},
                { EnumFunctionalitiesType.ClampingArm, true}
                });
            }
        }
        /// <summary>
        /// Holds four key/value settings stored as strings, which consumers parse themselves.
        /// PossibleLoaderTypes packs four alternatives into one value separated by semicolons, so
        /// adding a loader type means extending that string rather than adding another parameter.
        /// </summary>
        public override IList<MachineParameter> MachineParameters
        {
            get
            {
                return m_MachineParameters ?? (m_MachineParameters = new List<MachineParameter>()
                {
                    new MachineParameter()
                    {
                        // Keys must match the names consumers look up. Values such as 04_00 are
                        // kept as text, so their leading zeros survive.
                        Key = "SoftCncNumber",
                        Value = "1",
                    },
                    new MachineParameter()
                    {
                        Key = "HardwareProfile",
                        Value = "04_00",
                    },
                    new MachineParameter()
                    {
                        Key = "PossibleLoaderTypes",
                        Value = "Exant;CES_Autoalu_Tagesproduktion;Artiks;None",
                    },
                    new MachineParameter()
                    {
                        Key = "M3FCustomMacroDetectionMode",
                        Value = "WITH_AXIS_MOVE",
                    },
                });
            }
        }
        /// <summary>
        /// Holds twenty-one tool positions: six for tool system 1 (numbers 11 to 16) and fifteen
        /// for tool system 6 (41, 51-54, 61-68 and 71-72). Number is distinct for every entry,
        /// while Description repeats (there are several Position_1 entries), so Description alone
        /// cannot tell entries apart.
        /// </summary>
        public override IList<Position> Positions
        {
            get
            {
                //LOWER TOOL SYSTEM 1, PATH 1
                return m_Positions ?? (m_Positions = new List<Position>()
                {
                    new Position()
                    {
                        // Tool-system 1 positions step by -48 along MachineCoordinateY: 11 at 0,
                        // 12 at -48, down to 16 at -240, which is 5 times -48, while
                        // DisplayPosition counts down from 6 to 1. In tool system 6, positions
                        // 51-54 and 61-64 step by -59.4 (for example -164 to -223.4). Positions
                        // 65-68 reuse the Y values of 61-64 but sit at X 477 instead of 358.2.
                        // Positions 71-72 step by -96, from -179.8 to -275.8.
                        ToolSystemIdentifier = 1,
                        Number = 11,
                        Description = "Position_1",
                        DisplayPosition = 6,
                        Height = 115,
                        Width = 300,
                        YCorner = 610,
                        XCorner = 162,
                        MachineCoordinateX = 0, // C1, C3
                        MachineCoordinateY = 0, // Z real Axis
                        MachineCoordinateZ = 0, // X real Axis
                    },
                    new Position()
                    {
                        ToolSystemIdentifier = 1,
                        Number = 12,
                        Description = "Position_2",
                        DisplayPosition = 5,
                        Height = 115,
                        Width = 300,
                        YCorner = 495,
                        XCorner = 162,
                        MachineCoordinateX = 0, // C1, C3
                        MachineCoordinateY = -48, // Z real Axis
                        MachineCoordinateZ = 0, // X real Axis
                    },
                    new Position()
                    {
                        ToolSystemIdentifier = 1,
                        Number = 13,
                        Description = "Position_3",
                        DisplayPosition = 4,
                        Height = 115,
                        Width = 300,
                        YCorner = 380,
                        XCorner = 162,
                        MachineCoordinateX = 0, // C1, C3
                        MachineCoordinateY = -96, // Z real Axis
                        MachineCoordinateZ = 0, // X real Axis
                    },
                    new Position()
                    {
                        ToolSystemIdentifier = 1,
                        Number = 14,
                        Description = "Position_4",
                        DisplayPosition = 3,
                        Height = 115,
                        Width = 300,
                        YCorner = 265,
                        XCorner = 162,
                        MachineCoordinateX = 0, // C1, C3
                        MachineCoordinateY = -144, // Z real Axis
                        MachineCoordinateZ = 0, // X real Axis
                    },
                    new Position()
                    {
                        ToolSystemIdentifier = 1,
                        Number = 15,
                        Description = "Position_5",
                        DisplayPosition = 2,
                        Height = 115,
                        Width = 300,
                        YCorner = 150,
                        XCorner = 162,
                        MachineCoordinateX = 0, // C1, C3
                        MachineCoordinateY = -192, // Z real Axis
                        MachineCoordinateZ = 0, // X real Axis
                    },
                    new Position()
                    {
                        ToolSystemIdentifier = 1,
                        Number = 16,
                        Description = "Position_6",
                        DisplayPosition = 1,
                        Height = 115,
                        Width = 300,
                        YCorner = 35,
                        XCorner = 162,
                        MachineCoordinateX = 0, // C1, C3
                        MachineCoordinateY = -240, // Z real Axis
                        MachineCoordinateZ = 0, // X real Axis
                    },

                    //UPPER TOOL SYSTEM 6, PATH 3
                    new Position()
                    {
                        ToolSystemIdentifier = 6,
                        Number = 41,
                        Description = "Position_1",
                        DisplayPosition = 1,
                        Height = 570,
                        Width = 370,
                        YCorner = 420,
                        XCorner = 60,
                        MachineCoordinateX = 74.6, // C3-C1
                        MachineCoordinateY = -333, // Z Axis
                        MachineCoordinateZ = 685, // X Axis
                    },
                    new Position()
                    {
                        ToolSystemIdentifier = 6,
                        Number = 51,
                        Description = "Position_1",
                        DisplayPosition = 2,
                        Height = 120,
                        Width = 162,
                        YCorner = 215,
                        XCorner = 600,
                        MachineCoordinateX = 253.4,    // C3
                        MachineCoordinateY = -164, // Z Axis
                        MachineCoordinateZ = 617, // X Axis
                    },
                    new Position()
                    {
                        ToolSystemIdentifier = 6,
                        Number = 52,
                        Description = "Position_2",
                        DisplayPosition = 3,
                        Height = 120,
                        Width = 162,
                        YCorner = 410,
                        XCorner = 600,
                        MachineCoordinateX = 253.4, // C3
                        MachineCoordinateY = -223.4, // Z Axis
                        MachineCoordinateZ = 617, // X Axis
                    },
                    new Position()
                    {
                        ToolSystemIdentifier = 6,
                        Number = 53,
                        Description = "Position_3",
                        DisplayPosition = 4,
                        Height = 120,
                        Width = 162,
                        YCorner = 605,
                        XCorner = 600,
                        MachineCoordinateX = 253.4, // C3
                        MachineCoordinateY = -282.8, // Z Axis
                        MachineCoordinateZ = 617, // X Axis
                    },
                    new Position()
                    {
                        ToolSystemIdentifier = 6,
                        Number = 54,
                        Description = "Position_4",
                        DisplayPosition = 5,
                        Height = 120,
                        Width = 162,
                        YCorner = 800,
                        XCorner = 600,
                        MachineCoordinateX = 253.4, // C3
                        MachineCoordinateY = -342.2, // Z Axis
                        MachineCoordinateZ = 617, // X Axis
                    },
                    new Position()
                    {
                        ToolSystemIdentifier = 6,
                        Number = 61,
                        Description = "Position_1",
                        DisplayPosition = 6,
                        Height = 120,
                        Width = 162,
                        YCorner = 75,
                        XCorner = 780,
                        MachineCoordinateX = 358.2, // C3
                        MachineCoordinateY = -119.6, // Z Axis
                        MachineCoordinateZ = 617, // X Axis
                    },
                    new Position()
                    {
                        ToolSystemIdentifier = 6,
                        Number = 62,
                        Description = "Position_2",
                        DisplayPosition = 7,
                        Height = 120,
                        Width = 162,
                        YCorner = 270,
                        XCorner = 780,
                        MachineCoordinateX = 358.2, // C3
                        MachineCoordinateY = -179, // Z Axis
                        MachineCoordinateZ = 617, // X Axis
                    },
                    new Position()
                    {
                        ToolSystemIdentifier = 6,
                        Number = 63,
                        Description = "Position_3",
                        DisplayPosition = 8,
                        Height = 120,
                        Width = 162,
                        YCorner = 465,
                        XCorner = 780,
                        MachineCoordinateX = 358.2, // C3
                        MachineCoordinateY = -238.4, // Z Axis
                        MachineCoordinateZ = 617, // X Axis
                    },
                    new Position()
                    {
                        ToolSystemIdentifier = 6,
                        Number = 64,
                        Description = "Position_4",
                        DisplayPosition = 9,
                        Height = 120,
                        Width = 162,
                        YCorner = 660,
                        XCorner = 780,
                        MachineCoordinateX = 358.2, // C3
                        MachineCoordinateY = -297.8, // Z Axis
                        MachineCoordinateZ = 617, // X Axis
                    },
                    new Position()
                    {
                        ToolSystemIdentifier = 6,
                        Number = 65,
                        Description = "Position_5",
                        DisplayPosition = 10,
                        Height = 120,
                        Width = 162,
                        YCorner = 75,
                        XCorner = 970,
                        MachineCoordinateX = 477, // C3
                        MachineCoordinateY = -119.6, // Z Axis
                        MachineCoordinateZ = 617, // X Axis
                    },
                    new Position()
                    {
                        ToolSystemIdentifier = 6,
                        Number = 66,
                        Description = "Position_6",
                        DisplayPosition = 11,
                        Height = 120,
                        Width = 162,
                        YCorner = 270,
                        XCorner = 970,
                        MachineCoordinateX = 477, // C3
                        MachineCoordinateY = -179, // Z Axis
                        MachineCoordinateZ = 617, // X Axis
                    },
                    new Position()
                    {
                        ToolSystemIdentifier = 6,
                        Number = 67,
                        Description = "Position_7",
                        DisplayPosition = 12,
                        Height = 120,
                        Width = 162,
                        YCorner = 465,
                        XCorner = 970,
                        MachineCoordinateX = 477, // C3
                        MachineCoordinateY = -238.4, // Z Axis
                        MachineCoordinateZ = 617, // X Axis
                    },
                    new Position()
                    {
                        ToolSystemIdentifier = 6,
                        Number = 68,
                        Description = "Position_8",
                        DisplayPosition = 13,
                        Height = 120,
                        Width = 162,
                        YCorner = 660,
                        XCorner = 970,
                        MachineCoordinateX = 477, // C3
                        MachineCoordinateY = -297.8, // Z Axis
                        MachineCoordinateZ = 617, // X Axis
                    },
                    new Position()
                    {
                        ToolSystemIdentifier = 6,
                        Number = 71,
                        Description = "Position_1",
                        DisplayPosition = 14,
                        Height = 320,
                        Width = 240,
                        YCorner = 170,
                        XCorner = 1180,
                        MachineCoordinateX = 551, // C3
                        MachineCoordinateY = -179.8, // Z Axis
                        MachineCoordinateZ = 607, // X Axis
                    },
                    new Position()
                    {
                        ToolSystemIdentifier = 6,
                        Number = 72,
                        Description = "Position_2",
                        DisplayPosition = 15,
                        Height = 320,
                        Width = 240,
                        YCorner = 495,
                        XCorner = 1180,
                        MachineCoordinateX = 551, // C3
                        MachineCoordinateY = -275.8, // Z Axis
                        MachineCoordinateZ = 607, // X Axis
                    },

                });
            }
        }

        /// <summary>
        /// Returns an empty list created once. Callers that add formulas add them to the shared
        /// instance. Both tool systems set every default presetter formula number to 0, and no
        /// formula is defined here.
        /// </summary>
        public override IList<PresetterFormula> PresetterFormulas
        {
            get
            {
                return m_PresetterFormulas ?? (m_PresetterFormulas = new List<PresetterFormula>());
            }
        }
        /// <summary>
        /// Holds four material spindles, two per path. Path 1 has C1Live (number 1) and
        /// Subspindle_F (number 11); path 3 has C3 (number 4) and Subspindle_R (number 41). Only
        /// C1Live and C3 receive SpindleSpeedingDurationFunction; the two sub-spindles leave that
        /// member unassigned in this initializer.
        /// </summary>
        public override IList<Spindle> Spindles
        {
            get
            {
                return m_Spindles ??
                       (m_Spindles = new List<Spindle>
                       {
                           new Spindle
                           {
                               // C1Live and C3 are the names that spindle axes S1 and S3 give as
                               // AssociateSpindleName, and these spindles name S1 and S3 back
                               // through AssociateRotaryAxisName. Channels also use C1Live and C3
                               // as MaterialSpindleName, so renaming a spindle means updating all
                               // three places. Speed limits are symmetric around zero, matching
                               // the signed speeds that SpindleSpeedingDuration handles.
                               UsualName = "C1Live",
                               Name = "C1Live",
                               SpindleTableName = "C1Live",
                               MinimumRotationSpeed = -8000,
                               MaximumRotationSpeed = 8000,
                               PathNumber = 1,
                               Number = 1,
                               AssociateRotaryAxisName = "S1",
                               SpindleSpeedingDurationFunction = SpindleSpeedingDuration,
                               SpindleType = EnumSpindleType.Material,
                            },
                           new Spindle
                           {
                               UsualName = "Subspindle_F",
                               Name = "Subspindle_F",
                               SpindleTableName = "Subspindle_F",
                               MinimumRotationSpeed = -6000,
                               MaximumRotationSpeed = 6000,
                               PathNumber = 1,
                               Number = 11,
                               AssociateRotaryAxisName = "HA",
                               SpindleType = EnumSpindleType.Material
                           },
                           new Spindle
                           {
                               UsualName = "C3",
                               Name = "C3",
                               SpindleTableName = "C3",
                               MinimumRotationSpeed = -8000,
                               MaximumRotationSpeed = 8000,
                               PathNumber = 3,
                               Number = 4,
                               AssociateRotaryAxisName= "S3",
                               SpindleSpeedingDurationFunction = SpindleSpeedingDuration,
                               SpindleType = EnumSpindleType.Material
                           },
                           new Spindle
                           {
                               UsualName = "Subspindle_R",
                               Name = "Subspindle_R",
                               SpindleTableName = "Subspindle_R",
                               MinimumRotationSpeed = -10000,
                               MaximumRotationSpeed = 10000,
                               PathNumber = 3,
                               Number = 41,
                               AssociateRotaryAxisName = "HA4",
                               SpindleType = EnumSpindleType.Material
                           },
                       });
            }
        }
       

        /// <summary>
        /// Defines a single synchronization group in which code 400 is shared by paths 1, 2 and 3.
        /// The group is synchronized as a block, renumbering is allowed and SynchroStepEnd is set.
        /// </summary>
        public override IList<SynchronizedGroup> SynchronizedGroups
        {
            get
            {
                if (m_SynchronizedGroups == null)
                {
                    // The field is assigned before the Add below, and that order matters. The Add
                    // goes through the SynchronizedGroups property itself, which re-enters this
                    // getter, finds the field non-null and returns the new list. Without this
                    // assignment first, the getter would call itself without end.
                    m_SynchronizedGroups = new List<SynchronizedGroup>();
                    // The group is fully built before it is added, so the cached list never holds
                    // a partly initialized group.
                    var l_SynGgroup = new SynchronizedGroup
                    {
                        CanRenumber = true,
                        SameCode = true,
                        SynchronizedType = EnumSynchronizedCodeType.Block,
                        SynchroStepEnd = true,
                        SynchronizedCodes = new System.Collections.ObjectModel.ObservableCollection<SynchronizedCode>()
                        {
                            new SynchronizedCode()
                            {
                                // There is one entry per path number 1, 2 and 3, and each carries
                                // the same code string "400", which agrees with SameCode being
                                // true on the group.
                                PathNumber = 1,
                                Code = "400",
                            },
                            new SynchronizedCode()
                            {
                                PathNumber = 2,
                                Code = "400",
                            },
                            new SynchronizedCode()
                            {
                                PathNumber = 3,
                                Code = "400",
                            },
                        },
                    };
                    // Goes through the property getter, which now returns m_SynchronizedGroups, so
                    // the group lands in the cached list.
                    SynchronizedGroups.Add(l_SynGgroup);
                }
                // On later reads the null test is false and this returns the one-group list built
                // the first time.
                return m_SynchronizedGroups;
            }
        }
        /// <summary>
        /// Defines two tool systems, identifiers 1 and 6, which are the values Positions uses as
        /// ToolSystemIdentifier. Identifier 1 runs on path 1 and identifier 6 on path 3, the same
        /// paths as the two axis groups. DisplayGroup repeats each identifier.
        /// </summary>
        public override IList<ToolSystem> ToolSystems
        {
            get
            {
                return m_ToolSystems ??
                       (m_ToolSystems = new List<ToolSystem>
                       {
                           new ToolSystem
                           {
                               // ImagePath holds a bare file name that is resolved wherever it is
                               // displayed. All three default presetter formula numbers are 0, and
                               // PresetterFormulas holds no formulas.
                               Identifier = 1,
                               Type = EnumToolSystemType.Lower,
                               DisplayGroup = 1,
                               DisplayPosition = 1,
                               ImagePath = "3936_9_LowerSystem.png",
                               Description = "System-Secondary",
                               PathNumber = 1,
                               DefaultPresetterXFormulaNumber = 0,
                               DefaultPresetterYFormulaNumber = 0,
                               DefaultPresetterZFormulaNumber = 0,
                           },

                                  new ToolSystem
                               {
                               Identifier = 6,
                               Type = EnumToolSystemType.Lower,
                               DisplayGroup = 6,
                               DisplayPosition = 1,
                               ImagePath = "3936_9_UpperSystem.png",
                               Description = "System-Main",
                               PathNumber = 3,
                               DefaultPresetterXFormulaNumber = 0,
                               DefaultPresetterYFormulaNumber = 0,
                               DefaultPresetterZFormulaNumber = 0,
                               }
                           });
            }
        }
        /// <summary>
        /// Identifies the machine to the DNC library; it is read together with MachineSubtype and
        /// ParentMachineSubtype, defined further down.
        /// </summary>
        public override DncLibMachineType DncLibMachineType
        {
            get
            {
                return DncLibMachineType.SwissDECO36_9;
            }
        }
        /// <summary>
        /// Marks this machine as a default machine; the value is fixed.
        /// </summary>
        public override bool DefaultMachine { get { return true; } }
        /// <summary>
        /// Family value, fixed for every instance.
        /// </summary>
        public override EnumMachineFamily MachineFamily { get { return EnumMachineFamily.SwissDECO; } }
       
        /// <summary>
        /// Both of these integer identifiers are fixed at 0.
        /// </summary>
        public override int MastercamId { get { return 0; } }
        public override int MastercamBusinessFamilyLicense
        {
            get { return 0; }
        }
        /// <summary>
        /// A fixed value, separate from SamplingTime (0.1) and SamplingLength (1) defined further
        /// down, which are independent overrides.
        /// </summary>
        public override double TableSamplingTime { get { return 0.008; } }
        
        /// <summary>
        /// The values 2100 and 100 equal the Acceleration and SuperExactStopAcceleration given to
        /// every axis in Axes. Nothing links the two places, so changing a value here does not
        /// carry over to the axis entries, and the reverse holds too.
        /// </summary>
        public override double Acceleration { get { return 2100; } }
        public override double SuperExactStopAcceleration { get { return 100; } }
        /// <summary>
        /// The angular limits are fixed constants with no counterpart among the axis entries.
        /// </summary>
        public override double MaxAngularAcceleration { get { return 1000; } }
        public override double MaxAngularSpeed { get { return 100; } }

        /// <summary>
        /// The three continuous-mode settings are fixed: 0.01 for the chord tolerance, 0.01 for the
        /// tolerance and 175 for the maximal angle.
        /// </summary>
        public override double ChordToleranceContinuousMode { get { return 0.01; } }
        public override double ToleranceContinuousMode { get { return 0.01; } }
        public override double MaximalAngleContinuousMode { get { return 175; } }

        /// <summary>
        /// Selects the post-processor by enum value; the value is constant for this machine.
        /// </summary>
        public override EnumPostProcessor PostProcessor
        {
            get
            {
                return EnumPostProcessor.PtoOutput;
            }
        }
       
        /// <summary>
        /// Defines three channels. Channels 1 and 2 both use C1Live as material spindle and differ
        /// only in LastSpindleNumber, 1 and 21. Channel 3 uses C3 with 4, which is C3's spindle
        /// Number, just as channel 1's value 1 equals C1Live's Number.
        /// </summary>
        public override IList<Channel> Channels
        {
            get
            {
                return m_Channels ??
                       (m_Channels = new List<Channel>
                       {
                           new Channel
                           {
                               // ChannelNumber runs from 1 to 3. ToolsReferencePointGeometries
                               // also has one entry for each of these channel numbers.
                               ChannelNumber = 1,
                               MaterialSpindleName = "C1Live",
                               LastSpindleNumber = 1,
                           },
                           new Channel
                           {
                               ChannelNumber = 2,
                               MaterialSpindleName = "C1Live",
                               LastSpindleNumber = 21,
                               
                           },
                           new Channel
                           {
                               ChannelNumber = 3,
                               MaterialSpindleName = "C3",
                               LastSpindleNumber= 4,
                           }
                       });
            }
        }
        /// <summary>
        /// The dictionary is built once by InitializeMCodes and then shared. InitializeMCodes
        /// builds a fresh dictionary on every direct call, so calling it directly does not change
        /// this cached copy.
        /// </summary>
        public override IDictionary<long, List<MCodeChannel>> MCodes
        {
            get
            {
                return m_MCodes ?? (m_MCodes = InitializeMCodes());
            }
        }

        /// <summary>
        /// Built once by InitMachineVariables and then shared. PartVariableRules receives this same
        /// dictionary, so entries edited through either reference are seen through the other.
        /// </summary>
        public override IDictionary<int, double> MachineVariables
        {
            get { return m_MachineVariables ?? (m_MachineVariables = InitMachineVariables()); }
        }
        /// <summary>
        /// Holds one reference-point geometry for each channel 1 to 3, every one with its origin at
        /// (0, 0, 0). The list is created once and shared.
        /// </summary>
        public override IList<ToolsReferencePointGeometry> ToolsReferencePointGeometries
        {
            get
            {
                return m_ToolsReferencePointGeometries ?? (m_ToolsReferencePointGeometries = new List<ToolsReferencePointGeometry>()
                {
                    new ToolsReferencePointGeometry()
                    {
                        OriginX = 0,
                        OriginY = 0,
                        OriginZ = 0,
                        Channel = 1,
                    },
                    new ToolsReferencePointGeometry()
                    {
                        OriginX = 0,
                        OriginY = 0,
                        OriginZ = 0,
                        Channel = 2,
                    },
                    new ToolsReferencePointGeometry()
                    {
                        OriginX = 0,
                        OriginY = 0,
                        OriginZ = 0,
                        Channel = 3,
                    },
                });
            }
        }
        /// <summary>
        /// Returns null rather than a file name, so any caller that opens the tree file has to test
        /// for null first.
        /// </summary>
        public override string MachineTreeFileName
        {
            get { return null; }
        }
        /// <summary>
        /// Defines a single collision check over axes Z1, Z3 and X3, with Error set to false. The
        /// list is built once and shared.
        /// </summary>
        public override List<CollisionCheck> CollisionChecks
        {
            get
            {
                return m_CollisionChecks ?? (m_CollisionChecks = new List<CollisionCheck>()
                {
                    new CollisionCheck()
                    {
                        // The formula reads axis values under the names listed in Axes and is true
                        // only when all three terms hold. Example: X3 = -100, Z3 = 200 and Z1 =
                        // -240 give -100 < 1922, 200 - (-100) = 300 < 340 and -240 < -235, so it
                        // returns true. With Z3 = 250 the middle term becomes 350 and the result
                        // is false. The && operator stops at the first term that fails.
                        Name = "C1X1-C3X3",
                        Axes = new List<string>()
                        {
                            "Z1",
                            "Z3",
                            "X3",
                        },
                        Error = false,
                        Formula = c => c["X3"] < 1922 && c["Z3"] - c["X3"] < 340 && c["Z1"] < -235,
                    },

                });
            }
        }
        #endregion


        #region Methods

        /// <summary>
        /// Builds the M-code decoding table by calling inherited registration helpers in sequence;
        /// each call adds entries for one code and parameter combination to the dictionary. The
        /// helper names state how many values are matched (Single, Double, Triple) and on which
        /// channels (all channels, one channel, or two named channels). The two statements that
        /// rewrite the M10 and M11 entries depend on running right after those codes are
        /// registered. Each call returns a new dictionary; MCodes caches the first one.
        /// </summary>
        public override IDictionary<long, List<MCodeChannel>> InitializeMCodes()
        {
            // Keyed by long. The M10 and M11 rewrites below look up code 10 under key 1000000000
            // and code 11 under key 1100000000.
            var l_Codes = new Dictionary<long, List<MCodeChannel>>();
            // Codes 0 and 1 are registered on all channels with no parameters.
            SingleMCodeAllChannelDecodingProgramming(l_Codes, 0);  // StopFeature
            SingleMCodeAllChannelDecodingProgramming(l_Codes, 1); // StopFeature 
            
            // Codes 8 and 9 follow the same all-channel registration with no parameters.
            SingleMCodeAllChannelDecodingProgramming(l_Codes, 8); /* Vents and cooling on */
            SingleMCodeAllChannelDecodingProgramming(l_Codes, 9); /* Vents and cooling off */

              //IMPORTANT : ENSURE EMERGENCY EXIT SUPPORT (ON F51.2 ALL BIG) WITH THIS MACHINE

            SingleMCodeAllChannelDecodingProgramming(l_Codes, 10); // UnlockFeature M10
                                                                    //get the function of m10 and change the number from 
                                                                    // 101, to 110
            l_Codes[1000000000].FirstOrDefault(mcodechannel => mcodechannel.MCodeDecodingChannel == 3).DecodingMCode.Number = 110;    // StopFeature
            // M11 repeats the M10 pattern just above. The code is first registered on all
            // channels; then the stored entry whose MCodeDecodingChannel is 3 has its
            // DecodingMCode number changed, which for M10 becomes 110.
            SingleMCodeAllChannelDecodingProgramming(l_Codes, 11); // RelockFeature M11
            // The lookup expects code 11 to be stored under key 1100000000. If that key is absent,
            // the indexer throws KeyNotFoundException. If no entry has MCodeDecodingChannel 3,
            // FirstOrDefault returns null and the Number assignment throws NullReferenceException.
            // Other entries in the list keep the number the helper gave them.
            l_Codes[1100000000].FirstOrDefault(mcodechannel => mcodechannel.MCodeDecodingChannel == 3).DecodingMCode.Number = 111;    // StopFeature           

            //Movements
            SingleMCodeAllChannelOneDecodingProgramming(l_Codes, 20, 1); // IndexingWithWaiting // IndexFeature M20 C1 axis go to zero position
            // M20 and M32 to M37 go through the all-channel-one helper with a trailing 1. M52
            // below uses the one-channel helper, also with 1.
            SingleMCodeAllChannelOneDecodingProgramming(l_Codes, 32, 1); // IndexingTImedWithoutWaiting // IndexNoWaitCallFeature  M32 C1 axis go to zero position
            SingleMCodeAllChannelOneDecodingProgramming(l_Codes, 33, 1); // IndexingTImedWithoutWaiting // IndexNoWaitCallFeature  M33 C1 axis go to zero position

            SingleMCodeAllChannelOneDecodingProgramming(l_Codes, 34, 1); // IndexingTImedWithoutWaiting // IndexNoWaitCallFeature  M34 C1 axis go to zero position
            SingleMCodeAllChannelOneDecodingProgramming(l_Codes, 35, 1); // IndexingTImedWithoutWaiting // IndexNoWaitCallFeature  M35 C1 axis go to zero position

            SingleMCodeAllChannelOneDecodingProgramming(l_Codes, 36, 1); // IndexingTImedWithoutWaiting // IndexNoWaitCallFeature  M36 C1 axis go to zero position

            SingleMCodeAllChannelOneDecodingProgramming(l_Codes, 37, 1); // IndexingTImedWithoutWaiting // IndexNoWaitCallFeature  M37 C1 axis go to zero position

            // M52 is the only code in this group registered through the one-channel form rather
            // than the all-channel-one form.
            SingleMCodeOneChannelDecodingProgramming(l_Codes, 52, 1); // IndexingTImedWithoutWaiting // IndexNoWaitCallFeature  M52 C1 axis go to zero position

            // M60 is registered on channels 1 and 2. Most later two-channel registrations pair
            // channels 1 and 3 instead.
            SingleMCodeTwoChannelDecodingProgramming(l_Codes, 60, 1, 2); // M60 Spindle chuck 1 clamping // *Clutch + delta axis 1
            #region no m codes
            //M61 not available    
            #endregion

            SingleMCodeAllChannelOneDecodingProgramming(l_Codes, 82, 1); // NoIndexingFeature
            // M82 and M83 use the same all-channel-one form with a trailing 1 as M20.
            SingleMCodeAllChannelOneDecodingProgramming(l_Codes, 83, 1); // AllowAxisBrake

            // M84 to M86 are registered on channels 1 and 3 only.
            SingleMCodeTwoChannelDecodingProgramming(l_Codes, 84, 1, 3); // M84 C3 axis go to zero position
            SingleMCodeTwoChannelDecodingProgramming(l_Codes, 85, 1, 3); // M85 C3 axis go to zero position
            SingleMCodeTwoChannelDecodingProgramming(l_Codes, 86, 1, 3); // M86 C3 axis go to zero position

            //" modes if axis not exist  there is nothing to translate"
            SingleMCodeAllChannelDecodingProgramming(l_Codes, 99);  // PMCCall 


            //MAIN SPINDLE (//PW  PM)

            //M150 spindle C1 forward
            //M151 spindle C1 backward
            //M160 spindle c1 0-127 rpm full power
            //M161 spindle c1 128-325 rpm full power
            //M162 spindle c1 962-2560 rpm full 
            //M163 spindle c1 2560-7000 rpm full
            //M164 spindle c1 5000 - 8000 rpm full power
            //M165 spindle c1 10-99 rpm 125-200 oz-in
            //M166 spindle c1 100-127 rpm 250-300 oz-in
            //M167 spindle c1 128-325 rpm 475-800 oz-in
            //M168 spindle c1 326-962 rpm 1000-2500 oz-in
            //M169 spindle c1 963-2560 rpm 1800-5000 oz-in
            //M179 spindle c1 2561-7000 rpm 3650-8000 oz-in
            //M180 spindle c1 5000 - 8000 rpm 4300-10000oz-in

            //SUB SPINDLE

            //M181 c3 127 rpm 475-800 oz-in
            //M182 c3 128-325 rpm 1200 oz-in
            //M183 c3 326-962 rpm 2500 oz-in
            //M184 c3 963 rpm-2560rpm 5000 oz-in
            //M185 c3 2560-7000rpm 8000 oz-in
            //M186 c3 rpm 5000-8000 10000 oz-in
            //M187 c3 10-99rpm 200 oz-in
            //MM188 c3 100-127 rpm 300 oz-in
            //M189 c3 128 -325 rpm 800 oz-in

            //M190 Lock AZ module "axis pendulaire"
            //M191 Turn Az
            //M192 AZ module lock "axe pendulaire"
            //M199 PMC routine call (

            SingleMCodeAllChannelDecodingProgramming(l_Codes, 150);  // TurningSpindle1

            // M150 and M151 are registered on all channels with no parameters.
            SingleMCodeAllChannelDecodingProgramming(l_Codes, 151);  // TurningSpindle1

            // M160 to M169 and M179 to M189, twenty-one codes in all, are each registered on
            // channels 1 and 3 only. Codes 170 to 178 are not registered in this block.
            SingleMCodeTwoChannelDecodingProgramming(l_Codes, 160, 1, 3);  // TurningSpindle1   (c1 chuck opening) OZ // LEFT EQUAL RIGHT + CLUTCH
            SingleMCodeTwoChannelDecodingProgramming(l_Codes, 161, 1, 3);  // TurningSpindle1   (c1 chuck closing) CZ // LEFT EQUAL RIGHT + CLUTCH			
            SingleMCodeTwoChannelDecodingProgramming(l_Codes, 162, 1, 3);  // TurningSpindle1   (c1 chuck opening) IZ // LEFT EQUAL RIGHT + CLUTCH
            SingleMCodeTwoChannelDecodingProgramming(l_Codes, 163, 1, 3);  // TurningSpindle1   (c1 chuck closing) JZ // LEFT EQUAL RIGHT + CLUTCH
            SingleMCodeTwoChannelDecodingProgramming(l_Codes, 164, 1, 3);  // TurningSpindle1   (C1 chuck opening M 164) BZ // LEFT EQUAL RIGHT + CLUTCH
            SingleMCodeTwoChannelDecodingProgramming(l_Codes, 165, 1, 3);  // TurningSpindle1   (C1 chuck closing M 165) AZ // LEFT EQUAL RIGHT + CLUTCH
            SingleMCodeTwoChannelDecodingProgramming(l_Codes, 166, 1, 3);  // TurningSpindle1   (C1 chuck opening M166) HZ // LEFT EQUAL RIGHT + CLUTCH
            SingleMCodeTwoChannelDecodingProgramming(l_Codes, 167, 1, 3);  // TurningSpindle1   (C1 chuck closing M167) GZ  // LEFT EQUAL RIGHT + CLUTCH
            SingleMCodeTwoChannelDecodingProgramming(l_Codes, 168, 1, 3);  // TurningSpindle1   (C1 chuck opening M168) YZ // LEFT EQUAL RIGHT + CLUTCH
            SingleMCodeTwoChannelDecodingProgramming(l_Codes, 169, 1, 3);  // TurningSpindle1   (C1 chuck closing M169) XZ // LEFT EQUAL RIGHT + CLUTCH
            SingleMCodeTwoChannelDecodingProgramming(l_Codes, 179, 1, 3);  // TurningSpindle1   (C1 chuck opening M179) TZ // LEFT EQUAL RIGHT + CLUTCH
            SingleMCodeTwoChannelDecodingProgramming(l_Codes, 180, 1, 3);  // TurningSpindle1   (C1 chuck closing M180) SZ // LEFT EQUAL RIGHT + CLUTCH			
            SingleMCodeTwoChannelDecodingProgramming(l_Codes, 181, 1, 3);  // TurningSpindle1   (C3 chuck opening M181) BZ // LEFT EQUAL RIGHT + CLUTCH
            SingleMCodeTwoChannelDecodingProgramming(l_Codes, 182, 1, 3);  // TurningSpindle1   (C3 chuck closing M182) AZ // LEFT EQUAL RIGHT + CLUTCH
            SingleMCodeTwoChannelDecodingProgramming(l_Codes, 183, 1, 3);  // TurningSpindle1   (C3 chuck opening 183)  HZ // LEFT EQUAL RIGHT + CLUTCH			
            SingleMCodeTwoChannelDecodingProgramming(l_Codes, 184, 1, 3);  // TurningSpindle1   (C3 chuck closing M184) GZ // LEFT EQUAL RIGHT + CLUTCH
            SingleMCodeTwoChannelDecodingProgramming(l_Codes, 185, 1, 3);  // TurningSpindle1   (C3 chuck opening M185) YZ // LEFT EQUAL RIGHT + CLUTCH
            SingleMCodeTwoChannelDecodingProgramming(l_Codes, 186, 1, 3);  // TurningSpindle1   (C3 chuck closing M186) XZ // LEFT EQUAL RIGHT + CLUTCH 
            SingleMCodeTwoChannelDecodingProgramming(l_Codes, 187, 1, 3);  // TurningSpindle1   (C3 chuck opening M187) IZ // LEFT EQUAL RIGHT + CLUTCH
            SingleMCodeTwoChannelDecodingProgramming(l_Codes, 188, 1, 3);  // TurningSpindle1   (C3 chuck closing M188) JZ // LEFT EQUAL RIGHT + CLUTCH
            SingleMCodeTwoChannelDecodingProgramming(l_Codes, 189, 1, 3);  // TurningSpindle1   (C3 chuck opening 189) ZZ // LEFT EQUAL RIGHT + CLUTCH             

            // M190 to M192 use the all-channel-one form with a trailing 1.
            SingleMCodeAllChannelOneDecodingProgramming(l_Codes, 190, 1);
            SingleMCodeAllChannelOneDecodingProgramming(l_Codes, 191, 1);  // 8 parameter
            SingleMCodeAllChannelOneDecodingProgramming(l_Codes, 192, 1);
                        
            // M199 uses the same helper as M99 above and M899 further down.
            SingleMCodeAllChannelDecodingProgramming(l_Codes, 199);  // PMCCall 

            // M200 and M201 are registered with -1 in both parameter slots.
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 200, -1, -1);  // + => PosToNeg / - => NegToPos  // KeepToolFeature
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 201, -1, -1);  // + => PosToNeg / - => NegToPos  // KeepToolFeature

           
            // M202 is registered twice, once with first parameter 0 and once with 1, both with a
            // trailing 1. Each call adds its own combination.
            DoubleMCodeAllChannelOneDecodingProgramming(l_Codes, 202, 0, 1); // UnlockFeature M202 p0 = 0 => Channel 1, p1 = 1, On the tool system 1  
            DoubleMCodeAllChannelOneDecodingProgramming(l_Codes, 202, 1, 1); // UnlockFeature M202 p0 = 1 => Channel 2, p1 = 1, On the tool system 1  

            // M203 and M204 use -1 in both slots, like M200.
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 203, -1, -1);  //StopIfErrorFeature : P = 1 stop if error, P = 0 no stop, nothing, p has no real effect
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 204, -1, -1);  //StopIfInterruptionFeature : P = 1 stop if error, P = 0 no stop, nothing, p has no real effect
            // M205 to M207 take no parameters and are registered on all channels.
            SingleMCodeAllChannelDecodingProgramming(l_Codes, 205);   // CallCycleFeature
            SingleMCodeAllChannelDecodingProgramming(l_Codes, 206);  // OffsetLiftLoaderFeature
            SingleMCodeAllChannelDecodingProgramming(l_Codes, 207);  // NewOffsetLiftLoaderFeature
                                                                     //Spindles functions, 
                                                                     //
                                                                     // M231, M232, M233, M234 open , close c1 ,c3 close, c3 -> p0 =0  => upper spindle   
                                                                     //                                                   p0 =1  => lower spindle
                                                                     // 
                                                                     // P0 = 0 Pneumatic
                                                                     // P0 = 1 PW
                                                                     // PW for opening definition and auto adjusted to 
                                                                     // slowness control setting for closing 
                                                                     //If this movement is requested without diode control the acknowledgement reception, 
                                                                     //it is impossible to run the following block in the program.
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 231, 2, 0, 1); // LockSpindleFeature p0 = 2 upper spindle "secondary channel" open1 upper spindle 185
            // M231 mixes two helpers for one code: parameters (2, 0) use the all-channel-one form
            // in the statement just above, while (2, 1) uses the plain all-channel form here.
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 231, 2, 1); // LockSpindleFeature //p0 = 2 upper spindle "secondary channel" open2 upper spindle c1 iz

            // M241 covers all four combinations of first and second parameter 0 or 1, each with a
            // trailing 1.
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 241, 0, 0, 1); // UnlockSpindleFeature p0 = 0 => Secondary Channel / primary Unlock //  pw  182
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 241, 0, 1, 1); // UnlockSpindleFeature p0 = 0 => secondary channel, p1 = 1 =>"upper spindle" pw 181
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 241, 1, 0, 1); // UnlockSpindleFeature p0 = 1 => Primary Channel, p1 = 0 => Primary Unlock
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 241, 1, 1, 1); // UnlockSpindleFeature p0 = 1 => Primary Channel, p1 = 0 => Primary Unlock

            // M242 is registered for first parameters 1, 10 and 11, each with a trailing 1.
            DoubleMCodeAllChannelOneDecodingProgramming(l_Codes, 242, 1, 1); // LockSpindleFeature  p1= 1 lock spindle upper and lower
            DoubleMCodeAllChannelOneDecodingProgramming(l_Codes, 242, 10, 1); // LockSpindleFeature  p1= 1 lock spindle upper and lower
            DoubleMCodeAllChannelOneDecodingProgramming(l_Codes, 242, 11, 1); // LockSpindleFeature  p1= 1 lock spindle upper and lower 

            // M251 uses -1 in both slots with a trailing 1.
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 251, -1, -1, 1); // PrepareAndParkSpindleFeature , 


            // M254 has first parameter -1 and a trailing 1.
            DoubleMCodeAllChannelOneDecodingProgramming(l_Codes, 254, -1, 1); // MainSpindlePositioningFeature
                                                                              // after 87 conventional error




            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 261, 0, 0, 1); // SharedSpindleFeature  ( C1 is same as C3 )// appliquer le m60
            // M261 has the most branches here: fourteen combinations across first parameters 0 to
            // 4. Groups 0, 3 and 4 use the all-channel-one helper with a trailing 1, while groups
            // 1 and 2 use the plain all-channel helper.
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 261, 0, 1, 1); // SharedSpindleFeature  ( C1 is same as C3 ) // appliquer le m61
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 261, 0, 2, 1); // SharedSpindleFeature  ( C1 is same as C3 ) // appliquer le m231 0 2

            // First parameter 1 takes second values 0, 1 and 2 through the plain all-channel
            // helper.
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 261, 1, 0); // UnsharedSpindleFeature( C1 not same as C3 )// Nouveau m60
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 261, 1, 1); // UnsharedSpindleFeature( C1 not same as C3 )// Nouveau m61
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 261, 1, 2); // UnsharedSpindleFeature( C1 not same as C3 ) // Nouveau m231 1 2             


            // First parameter 2 takes second values 2 and 3 only.
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 261, 2, 2); // SubSpindleOrderFeature // img 3.103 m231 0 3
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 261, 2, 3); // SubSpindleOrderFeature // img 3.104 m231 0 1 

            // First parameter 3 takes second values 0 and 1; first parameter 4, next, takes 0 to
            // 3.
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 261, 3, 0, 1); // SubSpindleOrderFeature // m 160 
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 261, 3, 1, 1); // SubSpindleOrderFeature // m 161

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 261, 4, 0, 1); // UpperSpindleOrderFeature // m 179
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 261, 4, 1, 1); // UpperSpindleOrderFeature //  m 180 
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 261, 4, 2, 1); // UpperSpindleOrderFeature
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 261, 4, 3, 1); // UpperSpindleOrderFeature

            // M272 takes first parameters 1, 2 and 3 with trailing values 3, 1 and 1. The 3 here
            // is the only trailing value other than 1 among the two-value all-channel-one
            // registrations.
            DoubleMCodeAllChannelOneDecodingProgramming(l_Codes, 272, 1, 3); // MainSpindleReferencingFeature
            DoubleMCodeAllChannelOneDecodingProgramming(l_Codes, 272, 2, 1); // SubSpindleReferencingFeature
            DoubleMCodeAllChannelOneDecodingProgramming(l_Codes, 272, 3, 1); // UpperSpindleReferencingFeature

            //PARTS
            // ENSURE THAT THE M43 INTERFERRE WITH SETSPINDLE 
            //PARTS
            //PARAMETERS
            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 500, 41, 1, 1, 2); // MainSpindleChuckFeature
            // M500 with first parameter 41 and second parameter 1 to 4 is registered on channels 1
            // and 2. With first parameters 42 to 44 it uses the two-value all-channel-one helper,
            // so the same code goes through two helpers depending on its first parameter.
            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 500, 41, 2, 1, 2); // MainSpindleChuckFeature
            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 500, 41, 3, 1, 2); // MainSpindleChuckFeature
            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 500, 41, 4, 1, 2); // MainSpindleChuckFeature


            // First parameters 42, 43 and 44 match a single parameter value, each with a trailing
            // 1.
            DoubleMCodeAllChannelOneDecodingProgramming(l_Codes, 500, 42, 1); // SecondarySpindleChuck open 1 close 1   // outcome OK
            DoubleMCodeAllChannelOneDecodingProgramming(l_Codes, 500, 43, 1); // UpperSpindleChuck
            DoubleMCodeAllChannelOneDecodingProgramming(l_Codes, 500, 44, 1); // UpperSpindleChuck
            // M501 combinations: first parameters 1 to 5, 7 and 8 with second 0 and 1; 6 only with
            // 1; 20 to 22 with -1; and 31 to 33 with 0 and 1. Every M501 call has a trailing 1.
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 501, 1, 0, 1); // BlowingFeature       // M76 M501
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 501, 1, 1, 1); // BlowingFeature
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 501, 2, 0, 1); // BlowingFeature  
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 501, 2, 1, 1); // BlowingFeature 
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 501, 3, 0, 1); // BlowingFeature  
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 501, 3, 1, 1); // BlowingFeature 
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 501, 4, 0, 1); // BlowingFeature  
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 501, 4, 1, 1); // BlowingFeature 
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 501, 5, 0, 1); // BlowingFeature  
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 501, 5, 1, 1); // BlowingFeature 
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 501, 6, 1, 1); // BlowingFeature 
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 501, 7, 0, 1); // BlowingFeature        // M75107  == M107  // M76 
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 501, 7, 1, 1); // BlowingFeature        // M75107  == M107
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 501, 8, 0, 1); // BlowingFeature        // M75108  == M108 
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 501, 8, 1, 1); // BlowingFeature        // M75108  == M108  // M76 
            // First parameters 20, 21 and 22 are registered with -1 as the second parameter,
            // rather than separate 0 and 1 entries.
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 501, 20, -1, 1); // BlowingFeature //--  m900 10 +  m900 11 "appres"
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 501, 21, -1, 1); // BlowingFeature //--  m900 21 +  m900 12   "avant"
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 501, 22, -1, 1); // BlowingFeature



            // First parameters 31, 32 and 33 go back to the paired second values 0 and 1.
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 501, 31, 0, 1); // BlowingFeature

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 501, 31, 1, 1); // BlowingFeature

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 501, 32, 0, 1); // BlowingFeature

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 501, 32, 1, 1); // BlowingFeature


            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 501, 33, 0, 1); // BlowingFeature

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 501, 33, 1, 1); // BlowingFeature




            // M502 uses the one-channel helper with first parameter 1 and second parameter 0 or 1.
            TripleMCodeOneChannelDecodingProgramming(l_Codes, 502, 1, 0, 1); // SubSpindleRingFeature

            TripleMCodeOneChannelDecodingProgramming(l_Codes, 502, 1, 1, 1); // SubSpindleRingFeature

            // M531 takes first parameters 1 and 11 to 16, each with second parameters 0 and 1 and
            // a trailing 1.
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 531, 1, 0, 1); // MachiningMode1BarPartsFeature OK m801
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 531, 1, 1, 1); // MachiningMode1BarPartsFeature OK m802

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 531, 11, 0, 1); // MachiningMode2BarPartsFeature
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 531, 11, 1, 1); // MachiningMode2BarPartsFeature
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 531, 12, 0, 1); // MachiningMode2SubSpindleFeature //M802
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 531, 12, 1, 1); // MachiningMode2SubSpindleFeature //M802

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 531, 13, 0, 1); // MachiningMode2UpperSpindleFeature //M803
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 531, 13, 1, 1); // MachiningMode2UpperSpindleFeature //M803


            //Three mode 2 machine macros
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 531, 14, 0, 1); // MachiningMode2LowerTransfertFeature
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 531, 14, 1, 1); // MachiningMode2LowerTransfertFeature


            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 531, 15, 0, 1); // MachiningMode2PreparedLowerTransfertFeature
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 531, 15, 1, 1); // MachiningMode2PreparedLowerTransfertFeature

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 531, 16, 0, 1); // MachiningMode2PartRecuperationFeature
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 531, 16, 1, 1); // MachiningMode2PartRecuperationFeature

            //Three mode 3 machine macros

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 532, 1, 0, 1); // MachiningMode3BarPartsFeature
            // M532 takes first parameters 1 and 11 to 16 with second 0 and 1, then first parameter
            // 21 with second 1 to 4.
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 532, 1, 1, 1); // MachiningMode3BarPartsFeature
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 532, 11, 0, 1); // MachiningMode3BarPartsFeature
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 532, 11, 1, 1); // MachiningMode3BarPartsFeature
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 532, 12, 0, 1); // MachiningMode3UpperTransfertFeature //M803
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 532, 12, 1, 1); // MachiningMode3UpperTransfertFeature //M803

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 532, 13, 0, 1); // MachiningMode3PartsFeedingFeature//M803 M89
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 532, 13, 1, 1); // MachiningMode3PartsFeedingFeature//M803



            // the following section is keep for legacy
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 532, 14, 0, 1); // MachiningMode3PartsFeedingFeature//MM803
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 532, 14, 1, 1); // MachiningMode3PartsFeedingFeature//MM803
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 532, 15, 0, 1); // MachiningMode3PartsFeedingFeature//MM803
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 532, 15, 1, 1); // MachiningMode3PartsFeedingFeature//MM803
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 532, 16, 0, 1); // MachiningMode3PartsFeedingFeature//MM803
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 532, 16, 1, 1); // MachiningMode3PartsFeedingFeature//MM803

            // Only first parameter 21 of M532 takes second values 1 to 4 instead of 0 and 1.
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 532, 21, 1, 1); // MachiningMode3PartsFeedingFeature//MM803
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 532, 21, 2, 1); // MachiningMode3PartsFeedingFeature//MM803
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 532, 21, 3, 1); // MachiningMode3PartsFeedingFeature//MM803
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 532, 21, 4, 1); // MachiningMode3PartsFeedingFeature//MM803




            // M701, M702 and M703 each register the same eight combinations: (1,0), (1,1), (2,-1),
            // (3,-1), (4,0), (4,1), (5,0) and (5,1). M704, M705 and M706 repeat this set, and M704
            // adds more.
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 701, 1, 0);           // SetSpindleIndexingUnitFeature 

            TripleMCodeAllChannelDecodingProgramming(l_Codes, 701, 1, 1); // SetSpindleIndexingUnitFeature
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 701, 2, -1); // SetSpindleIndexingUnitFeature
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 701, 3, -1); // SetSpindleIndexingUnitFeature
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 701, 4, 0); // SetSpindleIndexingUnitFeature
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 701, 4, 1); // SetSpindleIndexingUnitFeature
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 701, 5, 0); // SetSpindleIndexingUnitFeature
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 701, 5, 1); // SetSpindleIndexingUnitFeature
            // M702 repeats the eight combinations of M701.
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 702, 1, 0); // EnableGuideFromSystemFeature
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 702, 1, 1); // EnableGuideFromSystemFeature
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 702, 2, -1); // EnableGuideFromSystemFeature
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 702, 3, -1); // EnableGuideFromSystemFeature
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 702, 4, 0); // EnableGuideFromSystemFeature
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 702, 4, 1); // EnableGuideFromSystemFeature
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 702, 5, 0); // EnableGuideFromSystemFeature
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 702, 5, 1); // EnableGuideFromSystemFeature
            // M703 repeats the same eight combinations.
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 703, 1, 0); // SetSpindleIndexingUnitWithoutParameterFrom1To12Feature
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 703, 1, 1); // SetSpindleIndexingUnitWithoutParameterFrom1To12Feature
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 703, 2, -1); // SetSpindleIndexingUnitWithoutParameterFrom1To12Feature
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 703, 3, -1); // SetSpindleIndexingUnitWithoutParameterFrom1To12Feature
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 703, 4, 0); // SetSpindleIndexingUnitWithoutParameterFrom1To12Feature
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 703, 4, 1); // SetSpindleIndexingUnitWithoutParameterFrom1To12Feature
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 703, 5, 0); // SetSpindleIndexingUnitWithoutParameterFrom1To12Feature
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 703, 5, 1); // SetSpindleIndexingUnitWithoutParameterFrom1To12Feature
            // M704 has the shared eight combinations plus first parameter 9 with second 1 to 6.
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 704, 1, 0); // LockGuideFeature
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 704, 1, 1); // LockGuideFeature

                       
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 704, 2, -1); // LockGuideFeature
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 704, 3, -1); // LockGuideFeature
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 704, 4, 0); // LockGuideFeature
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 704, 4, 1); // LockGuideFeature
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 704, 5, 0); // LockGuideFeature
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 704, 5, 1); // LockGuideFeature
            // First parameter 9 is used only by M704 in this range, with second values 1 to 6.
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 704, 9, 1); // LockGuideFeature   // LockGuideFeature  p1 = 1 (upper systeam close) p2= 2 (lower systeam close)
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 704, 9, 2); // LockGuideFeature   // LockGuideFeature  p1 = 1 (upper systeam close) p2= 2 (lower systeam close)
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 704, 9, 3); // LockGuideFeature   // LockGuideFeature  p1 = 1 (upper systeam close) p2= 2 (lower systeam close)
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 704, 9, 4); // LockGuideFeature   // LockGuideFeature  p1 = 1 (upper systeam close) p2= 2 (lower systeam close)
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 704, 9, 5); // LockGuideFeature   // LockGuideFeature  p1 = 1 (upper systeam close) p2= 2 (lower systeam close)
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 704, 9, 6); // LockGuideFeature   // LockGuideFeature  p1 = 1 (upper systeam close) p2= 2 (lower systeam close)


            // M705 and M706 each repeat the eight-combination set.
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 705, 1, 0); // WaitSpindlePositionFeature
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 705, 1, 1); // WaitSpindlePositionFeature
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 705, 2, -1); // WaitSpindlePositionFeature
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 705, 3, -1); // WaitSpindlePositionFeature
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 705, 4, 0); // WaitSpindlePositionFeature
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 705, 4, 1); // WaitSpindlePositionFeature
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 705, 5, 0); // WaitSpindlePositionFeature
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 705, 5, 1); // WaitSpindlePositionFeature
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 706, 1, 0); // WaitGuidePositionFeature
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 706, 1, 1); // WaitGuidePositionFeature

            TripleMCodeAllChannelDecodingProgramming(l_Codes, 706, 2, -1); // WaitGuidePositionFeature
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 706, 3, -1); // WaitGuidePositionFeature
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 706, 4, 0); // WaitGuidePositionFeature
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 706, 4, 1); // WaitGuidePositionFeature
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 706, 5, 0); // WaitGuidePositionFeature
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 706, 5, 1); // WaitGuidePositionFeature





            // M711 is registered on channels 1 and 2 for every combination except first parameter
            // 17, which is registered on all channels.
            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 711, 1, 0, 1, 2); //  ArmCoolingFeature OK m609 2 OHHH ILS SONT VRM OFF SUR SM X

            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 711, 1, 1, 1, 2); //  ArmCoolingFeature OK m609 3 m609 2
                                                                                // Quele est la diff OK (pas end M610)

            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 711, 2, -1, 1, 2); //   ArmCoolingFeature
            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 711, 5, 0, 1, 2); //  ArmCoolingFeature OK 609 5 m609 6
            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 711, 5, 1, 1, 2); // ArmCoolingFeature OK 609 5 m609 7 m609 6
            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 711, 11, -1, 1, 2); //ArmCoolingFeature 
            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 711, 12, -1, 1, 2); //  ArmCoolingFeature
            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 711, 13, -1, 1, 2); //  ArmCoolingFeature
            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 711, 14, -1, 1, 2); //  ArmCoolingFeature
            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 711, 15, -1, 1, 2); //  ArmCoolingFeature
            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 711, 16, -1, 1, 2); //  ArmCoolingFeature
            // This is the only M711 entry without a second parameter, and the only one registered
            // on all channels rather than on channels 1 and 2.
            DoubleMCodeAllChannelDecodingProgramming(l_Codes, 711, 17); //  ArmCoolingFeature

            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 711, 18, 0, 1, 2); //  ArmCoolingFeature
            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 711, 18, 1, 1, 2); //  ArmCoolingFeature
            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 711, 20, -1, 1, 2); //  ArmCoolingFeature



            // EOT BRISEE M 711 23 WITH !
            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 711, 21, -1, 1, 2); //  ArmCoolingFeature
            // zero motion for argument above 21 ,
            // display a line of comment  comment with the m value "M711 <argument> "
            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 711, 22, -1, 1, 2); // ArmCoolingFeature

            // M721 to M724 share one pattern: (1,-1), (2,-1), a two-value entry for 3, then (4,0)
            // and (4,1).
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 721, 1, -1); // ArmIndexingFeature      70 37 01 10 goto 46.88
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 721, 2, -1); // ArmIndexingFeature  
                                                                           // img 3.146  p-1 et p1

            DoubleMCodeAllChannelDecodingProgramming(l_Codes, 721, 3); // ArmIndexingFeature     70 037 188 p-1 m71 p1  db  
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 721, 4, 0); // ArmIndexingFeature
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 721, 4, 1); // ArmIndexingFeature

            // M722 repeats the M721 pattern.
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 722, 1, -1); // ArmIndexingFromMasterFeature
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 722, 2, -1); // ArmIndexingFromMasterFeature
            DoubleMCodeAllChannelDecodingProgramming(l_Codes, 722, 3); // ArmIndexingFromMasterFeature
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 722, 4, 0); // ArmIndexingFromMasterFeature
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 722, 4, 1); // ArmIndexingFromMasterFeature
            // M723 and M724 repeat the same pattern.
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 723, 1, -1); // WaitArmPositionFeature
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 723, 2, -1); // WaitArmPositionFeature
            DoubleMCodeAllChannelDecodingProgramming(l_Codes, 723, 3); // WaitArmPositionFeature
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 723, 4, 0); // WaitArmPositionFeature
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 723, 4, 1); // WaitArmPositionFeature
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 724, 1, -1); // WaitArmPositionFromMasterFeature
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 724, 2, -1); // WaitArmPositionFromMasterFeature
            DoubleMCodeAllChannelDecodingProgramming(l_Codes, 724, 3); // WaitArmPositionFromMasterFeature
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 724, 4, 0); // WaitArmPositionFromMasterFeature
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 724, 4, 1); // WaitArmPositionFromMasterFeature
            // M741 to M744 each take first parameter 1 with second 0 and 1, through the
            // all-channel-one helper.
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 741, 1, 0, 1); // CounterspindleFeature
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 741, 1, 1, 1); // CounterspindleFeature
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 742, 1, 0, 1); // SubSpindleSectorFeature
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 742, 1, 1, 1); // SubSpindleSectorFeature
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 743, 1, 0, 1); // AzFeature
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 743, 1, 1, 1); // AzFeature
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 744, 1, 0, 1); // AzUpperSpindleFeature
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 744, 1, 1, 1); // AzUpperSpindleFeature


            // M751 is registered on channels 1 and 3 with first parameter 1 and second 0 or 1.
            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 751, 1, 0, 1, 3); // LowerDeltaToolFeature
            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 751, 1, 1, 1, 3); // LowerDeltaToolFeature

            // M801, M802 and M803 share one pattern: two-value entries for 1 and 2, then 3 with
            // second 0 and 1.
            DoubleMCodeAllChannelOneDecodingProgramming(l_Codes, 801, 1, 1); // OppositeMountPartFeature  not ok 
            DoubleMCodeAllChannelOneDecodingProgramming(l_Codes, 801, 2, 1); // OppositeMountPartFeature
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 801, 3, 0, 1); // OppositeMountPartFeature//checked ok
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 801, 3, 1, 1); // OppositeMountPartFeature//checked ok

            // M802 repeats the M801 pattern.
            DoubleMCodeAllChannelOneDecodingProgramming(l_Codes, 802, 1, 1); // OppositeMountBackAppFeature
            DoubleMCodeAllChannelOneDecodingProgramming(l_Codes, 802, 2, 1); // OppositeMountBackAppFeature
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 802, 3, 0, 1); // // OppositeMountBackAppFeature//checked ok
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 802, 3, 1, 1); // // OppositeMountBackAppFeature//checked ok

            // M803 repeats the M801 pattern.
            DoubleMCodeAllChannelOneDecodingProgramming(l_Codes, 803, 1, 1); // OppositeMountBackIntFeature
            DoubleMCodeAllChannelOneDecodingProgramming(l_Codes, 803, 2, 1); // OppositeMountBackIntFeature
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 803, 3, 0, 1); // OppositeMountBackIntFeature//checked ok
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 803, 3, 1, 1); // OppositeMountBackIntFeature//checked ok

            // M811 is registered on channels 1 and 3 for first parameters 1, 2, 21, 22 and 31,
            // each with second 0 and 1.
            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 811, 1, 0, 1, 3); // OppositeMountInitalisaton//seemsto work OK // 
            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 811, 1, 1, 1, 3); // m811 1 0 m 811 2
            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 811, 2, 0, 1, 3); // m811 2 0 m 811 3


            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 811, 2, 1, 1, 3); // m811 2 1 m811 4       /m811 3    toolsystem 1
            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 811, 21, 0, 1, 3); // m811 21 0(fast return) m 811 2 + m536 1 + gui disable   +    M101  + si MMODE 2 
                                                                                 // M635 u=fu099.02 1 WU superexact + m536 3 + m536 2 + m536 4 
            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 811, 21, 1, 1, 3); // m811 21 1(fast return) =ONLY m5361 
            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 811, 22, 0, 1, 3); // m811 22 0(fast return)  =ONLY m5361 +m800 1 + m536 2 +            
            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 811, 22, 1, 1, 3); // m811 22 1(fast return) = only m5361
            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 811, 31, 0, 1, 3); // m811 31 0 (fast return)  =ONLY m5361 +m536 1 + m536 2  + m536 3  long return
            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 811, 31, 1, 1, 3); // m811 31 1 (fast return) =ONLY  m5361

            // M816 has the single combination (1, 1), registered on channels 1 and 3.
            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 816, 1, 1, 1, 3); // Opposite mount  left
                                                                                // m5361
                                                                                // m536 2
                                                                                // m536 3
                                                                                // m536 4
                                                                                // m800  
                                                                                // m818   


            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 819, -1, -1, 1); // PartProtectionFeature



            // M821 takes first parameters 1 to 9 with second 0 and 1, then 21 to 28 with -1, all
            // with a trailing 1.
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 821, 1, 0, 1); // TailStockMove1Feature
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 821, 1, 1, 1); // TailStockMove1Feature

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 821, 2, 0, 1); // TailStockMove2Feature
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 821, 2, 1, 1); // TailStockMove2Feature

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 821, 3, 0, 1); // TailStockMove3Feature
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 821, 3, 1, 1); // TailStockMove3Feature

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 821, 4, 0, 1); // TailStockMove4Feature
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 821, 4, 1, 1); // TailStockMove4Feature

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 821, 5, 0, 1); // TailStockMove5Feature
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 821, 5, 1, 1); // TailStockMove5Feature

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 821, 6, 0, 1); // TailStockMove6Feature
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 821, 6, 1, 1); // TailStockMove6Feature

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 821, 7, 0, 1); // TailStockMove7Feature
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 821, 7, 1, 1); // TailStockMove7Feature


            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 821, 8, 0, 1); // TailStockMove8Feature
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 821, 8, 1, 1); // TailStockMove8Feature


            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 821, 9, 0, 1); // TailStockMove9Feature
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 821, 9, 1, 1); // TailStockMove9Feature
            // First parameters 21 to 28 of M821 each have a single -1 entry.
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 821, 21, -1, 1); // XNeutralPositionFeature
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 821, 22, -1, 1); // XNeutralPositionFeature
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 821, 23, -1, 1); // XNeutralPositionFeature
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 821, 24, -1, 1); // XNeutralPositionFeature

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 821, 25, -1, 1); // XNeutralPositionFeature
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 821, 26, -1, 1); // XNeutralPositionFeature
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 821, 27, -1, 1); // XNeutralPositionFeature
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 821, 28, -1, 1); // XNeutralPositionFeature
            // M831 with (1, 0/1) and M832 with first parameters 1 to 8 and second 0 or 1 are
            // registered on channels 1 and 3, and so are the M841 entries that follow.
            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 831, 1, 0, 1, 3); // UpperTailStockFeature
            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 831, 1, 1, 1, 3); // UpperTailStockFeature


            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 832, 1, 0, 1, 3); // UpperTailStockMove1Feature
            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 832, 1, 1, 1, 3); // UpperTailStockMove1Feature
            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 832, 2, 0, 1, 3); // UpperTailStockMove2Feature
            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 832, 2, 1, 1, 3); // UpperTailStockMove2Feature
            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 832, 3, 0, 1, 3); // UpperTailStockMove3Feature
            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 832, 3, 1, 1, 3); // UpperTailStockMove3Feature
            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 832, 4, 0, 1, 3); // UpperTailStockMove4Feature
            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 832, 4, 1, 1, 3); // UpperTailStockMove4Feature

            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 832, 5, 0, 1, 3); // UpperTailStockMove5Feature
            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 832, 5, 1, 1, 3); // UpperTailStockMove5Feature
            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 832, 6, 0, 1, 3); // UpperTailStockMove6Feature
            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 832, 6, 1, 1, 3); // UpperTailStockMove6Feature
            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 832, 7, 0, 1, 3); // UpperTailStockMove7Feature
            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 832, 7, 1, 1, 3); // UpperTailStockMove7Feature
            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 832, 8, 0, 1, 3); // UpperTailStockMove8Feature
            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 832, 8, 1, 1, 3); // UpperTailStockMove8Feature
            // M841 registers (1,1), (2,-1), (3,1), (3,0) and (4,-1) on channels 1 and 3.
            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 841, 1, 1, 1, 3); // UpperLiftLoaderFeature
            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 841, 2, -1, 1, 3); // UpperLiftLoaderFeature
            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 841, 3, 1, 1, 3); // UpperLiftLoaderFeature
            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 841, 3, 0, 1, 3); // UpperLiftLoaderFeature
            TripleMCodeTwoChannelDecodingProgramming(l_Codes, 841, 4, -1, 1, 3); // UpperLiftLoaderFeature


            // M851 and M854 use the one-channel helper with a trailing 1.
            TripleMCodeOneChannelDecodingProgramming(l_Codes, 851, 1, 0, 1); // StockBarFeature (without bufffer)
            TripleMCodeOneChannelDecodingProgramming(l_Codes, 851, 1, 1, 1); // StockBarFeature (without bufffer)
            TripleMCodeOneChannelDecodingProgramming(l_Codes, 851, 2, 0, 1); // StockBarFeature (with buffer)
            TripleMCodeOneChannelDecodingProgramming(l_Codes, 851, 2, 1, 1); // StockBarFeature (with buffer)

            // First parameter 10 with -1 is the only M851 combination outside groups 1 and 2.
            TripleMCodeOneChannelDecodingProgramming(l_Codes, 851, 10, -1, 1); // Avancie // // StockBarFeature (without bufffer)

            TripleMCodeOneChannelDecodingProgramming(l_Codes, 854, 10, -1, 1); // Avancie//.WU pris en compte, micro mot M866 // // StockBarFeature (without bufffer)
                                                                               // le m854 n'est pas sur subspindle
            SingleMCodeAllChannelOneDecodingProgramming(l_Codes, 890, 1); // ShortCutMacroFeature // checkdone
            // M890 to M897 are registered with a trailing 1. M899, next after them, takes no extra
            // argument.
            SingleMCodeAllChannelOneDecodingProgramming(l_Codes, 891, 1); // ShortCutMacroFeature

            SingleMCodeAllChannelOneDecodingProgramming(l_Codes, 892, 1); // ShortCutMacroFeature
            SingleMCodeAllChannelOneDecodingProgramming(l_Codes, 893, 1); // ShortCutMacroFeature
            SingleMCodeAllChannelOneDecodingProgramming(l_Codes, 894, 1); // ShortCutMacroFeature
            SingleMCodeAllChannelOneDecodingProgramming(l_Codes, 895, 1); // ShortCutMacroFeature
            SingleMCodeAllChannelOneDecodingProgramming(l_Codes, 896, 1); // ShortCutMacroFeature

            SingleMCodeAllChannelOneDecodingProgramming(l_Codes, 897, 1); // ShortCutMacroFeature
            // M899 goes through the same helper as M99 and M199.
            SingleMCodeAllChannelDecodingProgramming(l_Codes, 899); // PMCCallFeature


            //macro    generalfanuc
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 901, 1, 1, 1);// MachiningCycle1Feature m20 m2 m5 ok
            // M901, M902, M903 and M904 each register the same 23 combinations in the same order.
            // A change to one block needs the same change in the other three to keep them
            // identical.
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 901, 1, 0, 1); // periodic occilation  non
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 901, 2, 1, 1);// MachiningCycle2Feature m21 m2 m5 ok
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 901, 2, 0, 1); // periodic occilation  non

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 901, 3, -1, 1);// MachiningCycle3Feature ok m32 m4 ok
                                                                                //no positioning
            DoubleMCodeAllChannelOneDecodingProgramming(l_Codes, 901, 4, 1);// MachiningCycle4Feature nonm20 m900 

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 901, 5, -1, 1);// MachiningCycle5Feature  ok m36 
                                                                                //FirstMovementRedefinition
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 901, 10, 0, 1); // PreCutofPositionnning1Feature non
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 901, 10, 1, 1); // PreCutofPositionnning1Feature non




            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 901, 11, -1, 1); // PreCutofPositionnning2Feature non

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 901, 12, -1, 1); // PreCutofPositionnning3Feature non

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 901, 13, -1, 1); // PreCutofPositionnning3Feature non  

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 901, 15, -1, 1); // PreCutofPositionnning3Feature  (27.57)nonATTENTION ON S4

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 901, 20, 0, 1); // ThreadingFeature   m35   SI P0 =0 non c'est le P0!!!!!!! 26.22%
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 901, 20, 1, 1); // ThreadingFeature no zero motion only axis 2 move  // (si p == 0 rapide apprach) si == 1 lent

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 901, 21, -1, 1); //  non 27.57

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 901, 22, -1, 1); //   non 27.57

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 901, 23, -1, 1); //   non 27.57

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 901, 25, -1, 1); //   warning syncro OK a reverrifier // con le M25, ilest nécessaire de faire attention si le broche secondairc /reprise n'a pas fait un habillage de la piece
            // penser a un m25 spindle 2
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 901, 61, 0, 1); // non ok
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 901, 61, 1, 1); // adjust contrerond length non ok
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 901, 62, 0, 1); // not ok
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 901, 62, 1, 1); // not ok; 



            //calling zero = succes 

            //magenta = error 
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 902, 1, 1, 1);// MachiningCycle1Feature m20 m2 m5 ok
            // M902 repeats the 23 combinations of M901.
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 902, 1, 0, 1); // periodic occilation  non
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 902, 2, 1, 1);// MachiningCycle2Feature m21 m2 m5 ok
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 902, 2, 0, 1); // periodic occilation  non

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 902, 3, -1, 1);// MachiningCycle3Feature ok m32 m4 ok
                                                                                //no positioning
            DoubleMCodeAllChannelOneDecodingProgramming(l_Codes, 902, 4, 1);// MachiningCycle4Feature nonm20 m900 
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 902, 5, -1, 1);// MachiningCycle5Feature  ok m36 
                                                                                //FirstMovementRedefinition
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 902, 10, 0, 1); // PreCutofPositionnning1Feature non
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 902, 10, 1, 1); // PreCutofPositionnning1Feature non

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 902, 11, -1, 1); // PreCutofPositionnning2Feature non

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 902, 12, -1, 1); // PreCutofPositionnning3Feature non

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 902, 13, -1, 1); // PreCutofPositionnning3Feature non

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 902, 15, -1, 1); // PreCutofPositionnning3Feature non

            // c'est le P0!!!!!!! absolu
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 902, 20, 0, 1); // ThreadingFeature  M35  SI P0 =0 non c'est le P0!!!!!!! 26.22%
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 902, 20, 1, 1); // ThreadingFeature  no zero motion only axis 2 move  // (si p == 0 rapide approche) si == 1 lent

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 902, 21, -1, 1); //  non 27.57

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 902, 22, -1, 1); //   non 27.57

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 902, 23, -1, 1); //   non 27.57

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 902, 25, -1, 1); //   warning syncro OK a reverrifier // con le M25, ilest nécessaire de faire attention si le broche secondairc /reprise n'a pas fait un habillage de la piece
            // penser a un m25 spindle 2
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 902, 61, 0, 1); // non ok
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 902, 61, 1, 1); // adjust contrerond length non ok
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 902, 62, 0, 1); // not ok
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 902, 62, 1, 1); // not ok; 

            // M903 repeats the 23 combinations of M901.
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 903, 1, 1, 1);// MachiningCycle1Feature m20 m2 m5 ok
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 903, 1, 0, 1); // periodic occilation  non
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 903, 2, 1, 1);// MachiningCycle2Feature m21 m2 m5 ok
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 903, 2, 0, 1); // periodic occilation  non

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 903, 3, -1, 1);// MachiningCycle3Feature ok m32 m4 ok
                                                                                //no positioning
            DoubleMCodeAllChannelOneDecodingProgramming(l_Codes, 903, 4, 1);// MachiningCycle4Feature nonm20 m900 
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 903, 5, -1, 1);// MachiningCycle5Feature  ok m36 
                                                                                //FirstMovementRedefinition
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 903, 10, 0, 1); // PreCutofPositionnning1Feature non
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 903, 10, 1, 1); // PreCutofPositionnning1Feature non

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 903, 11, -1, 1); // PreCutofPositionnning2Feature non

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 903, 12, -1, 1); // PreCutofPositionnning3Feature non

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 903, 13, -1, 1); // PreCutofPositionnning3Feature non

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 903, 15, -1, 1); // PreCutofPositionnning3Feature non

            // c'est le P0!!!!!!! absolu
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 903, 20, 0, 1); // ThreadingFeature  M35  SI P0 =0 non c'est le P0!!!!!!! 26.22%
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 903, 20, 1, 1); // ThreadingFeature  no zero motion only axis 2 move  // (si p == 0 rapide approche) si == 1 lent

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 903, 21, -1, 1); //  non 27.57

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 903, 22, -1, 1); //   non 27.57

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 903, 23, -1, 1); //   non 27.57

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 903, 25, -1, 1); //   warning syncro OK a reverrifier // con le M25, ilest nécessaire de faire attention si le broche secondairc /reprise n'a pas fait un habillage de la piece
            // penser a un m25 spindle 2
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 903, 61, 0, 1); // non ok
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 903, 61, 1, 1); // adjust contrerond length non ok
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 903, 62, 0, 1); // not ok
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 903, 62, 1, 1); // not ok; 

            // M904 repeats the 23 combinations of M901.
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 904, 1, 1, 1);// MachiningCycle1Feature m20 m2 m5 ok
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 904, 1, 0, 1); // periodic occilation  non
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 904, 2, 1, 1);// MachiningCycle2Feature m21 m2 m5 ok
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 904, 2, 0, 1); // periodic occilation  non

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 904, 3, -1, 1);// MachiningCycle3Feature ok m32 m4 ok
                                                                                //no positioning
            DoubleMCodeAllChannelOneDecodingProgramming(l_Codes, 904, 4, 1);// MachiningCycle4Feature nonm20 m900 
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 904, 5, -1, 1);// MachiningCycle5Feature  ok m36 
                                                                                //FirstMovementRedefinition
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 904, 10, 0, 1); // PreCutofPositionnning1Feature non
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 904, 10, 1, 1); // PreCutofPositionnning1Feature non

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 904, 11, -1, 1); // PreCutofPositionnning2Feature non

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 904, 12, -1, 1); // PreCutofPositionnning3Feature non

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 904, 13, -1, 1); // PreCutofPositionnning3Feature non

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 904, 15, -1, 1); // PreCutofPositionnning3Feature non

            // c'est le P0!!!!!!! absolu
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 904, 20, 0, 1); // ThreadingFeature  M35  SI P0 =0 non c'est le P0!!!!!!! 26.22%
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 904, 20, 1, 1); // ThreadingFeature  no zero motion only axis 2 move  // (si p == 0 rapide approche) si == 1 lent

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 904, 21, -1, 1); //  non 27.57

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 904, 22, -1, 1); //   non 27.57

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 904, 23, -1, 1); //   non 27.57

            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 904, 25, -1, 1); //   warning syncro OK a reverrifier // con le M25, ilest nécessaire de faire attention si le broche secondairc /reprise n'a pas fait un habillage de la piece
            // penser a un m25 spindle 2
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 904, 61, 0, 1); // non ok
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 904, 61, 1, 1); // adjust contrerond length non ok
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 904, 62, 0, 1); // not ok
            TripleMCodeAllChannelOneDecodingProgramming(l_Codes, 904, 62, 1, 1); // not ok; 

            //g code 
            //M1702 *p0, 
            //M1702 *p1, //UNVERIFIED SUCCESS
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 1702, 1, 0);
            // M1702 is registered with (1, 1) here, after (1, 0) in the statement just above.
            TripleMCodeAllChannelDecodingProgramming(l_Codes, 1702, 1, 1);
            // Returns the filled dictionary; MCodes stores it on its first read.
            return l_Codes;

        }

        /// <summary>
        /// Starts from the base class variable table and adds this machine's entries, with keys
        /// from 800 to 904. The numbering has gaps: 807, 808, 812 and several others are not set
        /// here.
        /// </summary>
        protected override Dictionary<int, double> InitMachineVariables()
        {
            // Dictionary.Add throws ArgumentException when a key is already present. If the base
            // table held any of the keys added below, this method would throw rather than
            // overwrite the value.
            var r_MachineVariable = base.InitMachineVariables();
            // Integer literals such as 1 or 40 convert to double on insertion; every value is
            // stored exactly as written.
            r_MachineVariable.Add( 800,	0.5);
            r_MachineVariable.Add( 801,	0.5 );
            r_MachineVariable.Add( 802,	0.5 );
            r_MachineVariable.Add( 803,	0.5 );
            r_MachineVariable.Add( 804,	1 );
            r_MachineVariable.Add( 805,	0.5 );
            r_MachineVariable.Add( 806,	40 );
            // Keys 809 and 811 hold 171, the same number as Z1's ReferenceProgram. Nothing links
            // them, so editing one leaves the other unchanged.
            r_MachineVariable.Add( 809,	171 );
            r_MachineVariable.Add( 810,	-29 );
            r_MachineVariable.Add( 811,	171 );
            r_MachineVariable.Add( 813,	0.5 );
            r_MachineVariable.Add( 814,	-1 );
            r_MachineVariable.Add( 815,	0.5 );
            r_MachineVariable.Add( 816,	0.5 );
            r_MachineVariable.Add( 817,	300);
            r_MachineVariable.Add( 818,	-25.5);
            r_MachineVariable.Add( 820,	-29);
            r_MachineVariable.Add( 821,	2 );
            r_MachineVariable.Add( 822,	400 );
            r_MachineVariable.Add( 823,	0 );
            r_MachineVariable.Add( 824,	0 );
            r_MachineVariable.Add( 825,	0 );
            r_MachineVariable.Add( 826,	0 );
            r_MachineVariable.Add( 827,	0 );
            r_MachineVariable.Add( 828,	97 );
            r_MachineVariable.Add( 829,	0 );
            r_MachineVariable.Add( 830,	0 );
            r_MachineVariable.Add( 831,	25.4 );
            r_MachineVariable.Add( 832,	3.28084 );
            r_MachineVariable.Add( 833,	1 );
            r_MachineVariable.Add( 834,	1 );
            r_MachineVariable.Add( 835,	1 );
            r_MachineVariable.Add( 836,	2 );
            r_MachineVariable.Add( 838,	-1 );
            // Keys 842 and 844 hold 478, the value of Z1's ReferenceMachine. The two are not
            // linked in code.
            r_MachineVariable.Add( 842,	478 );
            r_MachineVariable.Add( 843,	73 );
            r_MachineVariable.Add( 844,	478 );
            r_MachineVariable.Add( 846,	0.5 );
            r_MachineVariable.Add( 847,	25 );
            r_MachineVariable.Add( 848,	0 );
            // Key 849 holds 159, the value of C1's three reference settings. The two are not
            // linked in code.
            r_MachineVariable.Add( 849,	159 );
            r_MachineVariable.Add( 851,	220);
            r_MachineVariable.Add( 853,	8 );
            r_MachineVariable.Add( 855,	0);
            r_MachineVariable.Add( 858,	883 );
            r_MachineVariable.Add( 860,	1220 );
            r_MachineVariable.Add( 861,	1344 );
            r_MachineVariable.Add( 862,	65 );
            r_MachineVariable.Add( 863,	100 );
            r_MachineVariable.Add( 864,	3565 );
            r_MachineVariable.Add( 865,	4565 );
            r_MachineVariable.Add( 866,	30 );
            r_MachineVariable.Add( 868,	1.5 );
            r_MachineVariable.Add( 869,	5);
            r_MachineVariable.Add( 870,	1 );
            r_MachineVariable.Add( 871, 10 );
            r_MachineVariable.Add( 872,	0.2 );
            r_MachineVariable.Add( 873,	3 );
            r_MachineVariable.Add( 874,	3);
            r_MachineVariable.Add( 875,	0 );
            r_MachineVariable.Add( 880,	26);
            r_MachineVariable.Add( 881,	42 );
            r_MachineVariable.Add( 882,	400 );
            r_MachineVariable.Add( 883,	10);
            r_MachineVariable.Add( 884,	4 );
            r_MachineVariable.Add( 885, 0);
            r_MachineVariable.Add( 886,	0.1);
            // Keys 900 to 904 are the last group added before the table is returned.
            r_MachineVariable.Add( 900, 0);
            r_MachineVariable.Add( 901, 0);
            r_MachineVariable.Add( 902, 3);
            r_MachineVariable.Add( 903,	3.5);
            // Returns the base table with all of the entries above added to it; MachineVariables
            // caches that dictionary.
            r_MachineVariable.Add(904,0);
            return r_MachineVariable;
        }
        /// <summary>
        /// Fixed at 0 for this machine.
        /// </summary>
        public override double DefaultWorkingDiameterCAxis
        {
            get
            {
                return 0;
            }
        }
        /// <summary>
        /// Template value from the backend enum; constant.
        /// </summary>
        public override TISIS.MachineBackend.Common.Enums.EnumMachineTemplates EnumMachineTemplate
        {
            get
            {
                return TISIS.MachineBackend.Common.Enums.EnumMachineTemplates.SWISSDECO36_G;
            }
        }
        /// <summary>
        /// Uses the enum aliased to the service-interface EnumMachineType at the top of the file,
        /// not the DNC library enum.
        /// </summary>
        public override EnumMachineType TRIMachineType
        {
            get
            {
                return EnumMachineType.SWISSDECO36_G;
            }
        }
        /// <summary>
        /// No parent subtype is declared; the machine's own subtype comes next.
        /// </summary>
        public override DncLibMachineSubtype ParentMachineSubtype
        {
            get
            {
                return DncLibMachineSubtype.None;
            }
        }
        /// <summary>
        /// Paired with DncLibMachineType above to identify this base variant to the DNC library.
        /// </summary>
        public override DncLibMachineSubtype MachineSubtype
        {
            get
            {
                return DncLibMachineSubtype.SwissDECO36_9Base;
            }
        }
        /// <summary>
        /// Created lazily on first read and then shared, with no settings applied here.
        /// </summary>
        public override ChangeSystemCoordinate ChangeSystemCoordinate
        {
            get { return m_ChangeSystemCoordinate ?? (m_ChangeSystemCoordinate = new ChangeSystemCoordinate()); }
        }
        /// <summary>
        /// SamplingTime and SamplingLength are fixed constants, separate from TableSamplingTime
        /// above.
        /// </summary>
        public override double SamplingTime { get { return 0.1; } }
        public override double SamplingLength { get { return 1; } }
        /// <summary>
        /// Fixed true; the C1 and C3 axes are also marked with IsDiameterAxis.
        /// </summary>
        public override bool IsDiameterNC { get { return true; } }
        /// <summary>
        /// Fixed at 0.
        /// </summary>
        public override double ToolCallTime
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Fixed true for this machine.
        /// </summary>
        public override bool ThreadingTable { get { return true; } }
        /// <summary>
        /// Gives the time to change spindle speed from _StartSpeed to _EndSpeed. The signed speed
        /// range is split into five bands, each with its own third argument to the inherited
        /// PlageDurationSpindleSpeeding: 1200 beyond 7000 in either direction, 1800 for magnitudes
        /// between 5500 and 7000, and 4000 between -5500 and 5500. The outer test picks the start
        /// band, the inner chain picks the end band, and the result sums one call per band crossed.
        /// Each segment may run downward, and C1Live and C3 use this method as their speed-change
        /// function.
        /// </summary>
        protected double SpindleSpeedingDuration(double _StartSpeed, double _EndSpeed)
        {
            // Band edges come from the <= tests: -7000 belongs to the outermost negative band,
            // -5500 to the next, 5500 to the middle band and 7000 to the positive 1800 band.
            // Example: 0 to 6500 gives PlageDurationSpindleSpeeding(0, 5500, 4000) plus
            // PlageDurationSpindleSpeeding(5500, 6500, 1800). From 8000 to 0, the final group
            // gives (8000, 7000, 1200) plus (7000, 5500, 1800) plus (5500, 0, 4000). Each inner
            // chain ends in a bare else, which makes the next else bind to the outer start test.
            if (_StartSpeed <= -7000)
                if (_EndSpeed <= -7000)
                    return PlageDurationSpindleSpeeding(_StartSpeed, _EndSpeed, 1200);
                else if (_EndSpeed <= -5500)
                    return PlageDurationSpindleSpeeding(_StartSpeed, -7000, 1200) + PlageDurationSpindleSpeeding(-7000, _EndSpeed, 1800);
                else if (_EndSpeed <= 5500)
                    return PlageDurationSpindleSpeeding(_StartSpeed, -7000, 1200) + PlageDurationSpindleSpeeding(-7000, -5500, 1800) + PlageDurationSpindleSpeeding(-5500, _EndSpeed, 4000);
                else if (_EndSpeed <= 7000)
                    return PlageDurationSpindleSpeeding(_StartSpeed, -7000, 1200) + PlageDurationSpindleSpeeding(-7000, -5500, 1800) + PlageDurationSpindleSpeeding(-5500, 5500, 4000) + PlageDurationSpindleSpeeding(5500, _EndSpeed, 4000);
                else
                    return PlageDurationSpindleSpeeding(_StartSpeed, -7000, 1200) + PlageDurationSpindleSpeeding(-7000, -5500, 1800) + PlageDurationSpindleSpeeding(-5500, 5500, 4000) + PlageDurationSpindleSpeeding(5500, 7000, 1800) + PlageDurationSpindleSpeeding(7000, _EndSpeed, 1200);
            else if (_StartSpeed <= -5500)
                if (_EndSpeed <= -7000)
                    return PlageDurationSpindleSpeeding(_StartSpeed, -7000, 1800) + PlageDurationSpindleSpeeding(-7000, _EndSpeed, 1200);
                else if (_EndSpeed <= -5500)
                    return PlageDurationSpindleSpeeding(_StartSpeed, _EndSpeed, 1800);
                else if (_EndSpeed <= 5500)
                    return PlageDurationSpindleSpeeding(_StartSpeed, -5500, 1800) + PlageDurationSpindleSpeeding(-5500, _EndSpeed, 4000);
                else if (_EndSpeed <= 7000)
                    return PlageDurationSpindleSpeeding(_StartSpeed, -5500, 1800) + PlageDurationSpindleSpeeding(-5500, 5500, 4000) + PlageDurationSpindleSpeeding(5500, _EndSpeed, 4000);
                else
                    return PlageDurationSpindleSpeeding(_StartSpeed, -5500, 1800) + PlageDurationSpindleSpeeding(-5500, 5500, 4000) + PlageDurationSpindleSpeeding(5500, 7000, 1800) + PlageDurationSpindleSpeeding(7000, _EndSpeed, 1200);
            else if (_StartSpeed <= 5500)
                if (_EndSpeed <= -7000)
                    return PlageDurationSpindleSpeeding(_StartSpeed, -5500, 4000) + PlageDurationSpindleSpeeding(-5500, -7000, 1800) + PlageDurationSpindleSpeeding(-7000, _EndSpeed, 1200);
                else if (_EndSpeed <= -5500)
                    return PlageDurationSpindleSpeeding(_StartSpeed, -5500, 4000) + PlageDurationSpindleSpeeding(-5500, _EndSpeed, 1800);
                else if (_EndSpeed <= 5500)
                    return PlageDurationSpindleSpeeding(_StartSpeed, _EndSpeed, 4000);
                else if (_EndSpeed <= 7000)
                    return PlageDurationSpindleSpeeding(_StartSpeed, 5500, 4000) + PlageDurationSpindleSpeeding(5500, _EndSpeed, 1800);
                else
                    return PlageDurationSpindleSpeeding(_StartSpeed, 5500, 4000) + PlageDurationSpindleSpeeding(5500, 7000, 1800) + PlageDurationSpindleSpeeding(7000, _EndSpeed, 1200);
            else if (_StartSpeed <= 7000)
                if (_EndSpeed <= -7000)
                    return PlageDurationSpindleSpeeding(_StartSpeed, 5500, 1800) + PlageDurationSpindleSpeeding(5500, -5500, 4000) + PlageDurationSpindleSpeeding(-5500, -7000, 1800) + PlageDurationSpindleSpeeding(-7000, _EndSpeed, 1200);
                else if (_EndSpeed <= -5500)
                    return PlageDurationSpindleSpeeding(_StartSpeed, 5500, 1800) + PlageDurationSpindleSpeeding(5500, -5500, 4000) + PlageDurationSpindleSpeeding(-5500, _EndSpeed, 1800);
                else if (_EndSpeed <= 5500)
                    return PlageDurationSpindleSpeeding(_StartSpeed, 5500, 1800) + PlageDurationSpindleSpeeding(5500, _EndSpeed, 4000);
                else if (_EndSpeed <= 7000)
                    return PlageDurationSpindleSpeeding(_StartSpeed, _EndSpeed, 1800);
                else
                    return PlageDurationSpindleSpeeding(_StartSpeed, 7000, 1800) + PlageDurationSpindleSpeeding(7000, _EndSpeed, 1200);

            else if (_EndSpeed <= -7000)
                return PlageDurationSpindleSpeeding(_StartSpeed, 7000, 1200) + PlageDurationSpindleSpeeding(7000, 5500, 1800) + PlageDurationSpindleSpeeding(5500, -5500, 4000) + PlageDurationSpindleSpeeding(-5500, -7000, 1800) + PlageDurationSpindleSpeeding(-7000, _EndSpeed, 1200);
            else if (_EndSpeed <= -5500)
                return PlageDurationSpindleSpeeding(_StartSpeed, 7000, 1200) + PlageDurationSpindleSpeeding(7000, 5500, 1800) + PlageDurationSpindleSpeeding(5500, -5500, 4000) + PlageDurationSpindleSpeeding(-5500, _EndSpeed, 1800);
            else if (_EndSpeed <= 5500)
                return PlageDurationSpindleSpeeding(_StartSpeed, 7000, 1200) + PlageDurationSpindleSpeeding(7000, 5500, 1800) + PlageDurationSpindleSpeeding(5500, _EndSpeed, 4000);
            else if (_EndSpeed <= 7000)
                return PlageDurationSpindleSpeeding(_StartSpeed, 7000, 1200) + PlageDurationSpindleSpeeding(7000, _EndSpeed, 1800);
            else
                return PlageDurationSpindleSpeeding(_StartSpeed, _EndSpeed, 1200);
        }
        /// <summary>
        /// Returns null rather than a list, so callers must test for null before enumerating.
        /// </summary>
        public override List<AxesPositionOrder> AxesPositionOrders
        {
            get
            {
                return null;
            }
        }
        #endregion
    }
}

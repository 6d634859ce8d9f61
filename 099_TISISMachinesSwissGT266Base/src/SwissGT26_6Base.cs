/*
 * Describes one two-path lathe to the host application and is exported through MEF as an IMachine
 * built on MachineBase. Most collection properties follow one pattern: on the first read they fill
 * a backing field with hard-coded entries, and while that field stays set they return the same
 * instance, so changes made by callers stay with this machine object. The lists refer to each
 * other by name and number. Axes and spindles name each other, positions and tool systems share
 * identifiers, channels name spindles, and axes, spindles, tool systems and synchronized codes
 * carry a path number of 1 or 2. Scalar properties return constants, and Language is built anew on
 * each read around the cached FeatureManagement.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using ISOTextEditor.Data;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture;
using Obnotec.TISIS.Common.License;
using Obnotec.TISIS.Common.Model;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.ArticleRules;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissGT26_6;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissGT26_6;
using TISIS.MachineBackend.Common.Enums;
using static SolroTro.ServiceInterface.DataModel.MachineInfos;
using Axis = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis;
using EnumAxisDirection = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisDirection;
using EnumAxisType = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisType;
using EnumSpindleType = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.EnumSpindleType;
using EnumMachineType = SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType;
using ToolSystem = Obnotec.TISIS.Database.ToolSystem;

namespace TISIS.Machines.SwissGT26_6Base
{
    /// <summary>
    /// MEF finds this class through the Export attribute and supplies it under the IMachine
    /// contract, which needs the public parameterless constructor below. That constructor does
    /// nothing beyond the base call, so no machine data exists until a property getter is read for
    /// the first time.
    /// </summary>
    [Export(typeof(IMachine))]
    public class SwissGT26_6Base : MachineBase
    {

        #region attributes

        #endregion

        #region constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public SwissGT26_6Base()
            : base()
        {
        }

        #endregion

        #region properties

        /// <summary>
        /// Règles sur les fichiers de réglage
        /// </summary>
        public override ArticleRulesBase ArticleRules
        {
            // Creates a GT26_6ArticleRules on the first read and stores it in m_ArticleRules.
            // While that field stays set, later reads return the same rules object, so state kept
            // inside it lasts across reads.
            get
            {
                if (m_ArticleRules == null)
                {
                    m_ArticleRules = new GT26_6ArticleRules();
                }
                return m_ArticleRules;
            }
        }

        /// <summary>
        /// Axes de la machine
        /// </summary>
        public override IList<Axis> Axes
        {
            // Builds eight axis definitions on the first read. There are six linear axes, X, Y and
            // Z for path 1 and again for path 2, and two rotary axes, B1 on path 1 and B2 on path
            // 2. PathNumber ties each axis to a channel, and UsualName and TableName hold the same
            // text in every entry.
            get
            {
                // Only a null field starts the build, so a list that callers have already edited
                // is never rebuilt here, and their edits stay in place.
                if (m_Axes == null)
                {
                    // The rotary axes are cross-linked with Spindles by name. B1 names SPA1 in
                    // AssociateSpindleName, and SPA1 names B1 in AssociateRotaryAxisName; B2 and
                    // SPT1 are linked the same way. Renaming either side means renaming the other.
                    // Both rotary axes have a rapid speed of 3600000, which is 360 times the 10000
                    // maximum rotation speed of SPA1 and SPT1, while every linear axis uses 20000.
                    m_Axes = new List<Axis>()
                    {
                        new Axis()
                        {
                            // ReferenceMachine and SecondReferenceMachine fall inside each axis's
                            // LimitPositionMin and LimitPositionMax. For example, Z1's 349 and 119
                            // lie within 118.5 to 349.5, half a unit from each end, and Y2's -50
                            // lies within -50.5 to 0.5. ReferenceProgram is not held to these
                            // limits: X1 uses 20 against a minimum of 51.5. Only X1 and X2 set
                            // IsDiameterAxis to true.
                            Type = EnumAxisType.Linear,
                            UsualName = "X1",
                            IsProgrammable = true,
                            TableName = "X1",
                            Name = "X axe 1",
                            ReferenceProgram = 20,
                            ReferenceMachine = 112,
                            SecondReferenceMachine = 112,
                            LimitPositionMin = 51.5,
                            LimitPositionMax = 172.5,
                            RapidFeedSpeed = 20000,
                            Direction = EnumAxisDirection.X,
                            IsDiameterAxis = true,
                            PathNumber = 1,
                            IncrementalName = "U1"
                        },
                        new Axis()
                        {
                            Type = EnumAxisType.Linear,
                            UsualName = "Y1",
                            IsProgrammable = true,
                            TableName = "Y1",
                            Name = "Y axe 1",
                            ReferenceProgram = 32,
                            ReferenceMachine = 32,
                            SecondReferenceMachine = 32,
                            LimitPositionMin = -266.5,
                            LimitPositionMax = 33,
                            RapidFeedSpeed = 20000,
                            Direction = EnumAxisDirection.Y,
                            IsDiameterAxis = false,
                            PathNumber = 1,
                            IncrementalName = "V1"
                        },
                        new Axis()
                        {
                            Type = EnumAxisType.Linear,
                            UsualName = "Z1",
                            IsProgrammable = true,
                            TableName = "Z1",
                            Name = "Z axe 1",
                            ReferenceProgram = 0,
                            ReferenceMachine = 349,
                            SecondReferenceMachine = 119.0,
                            LimitPositionMin = 118.5,
                            LimitPositionMax = 349.5,
                            RapidFeedSpeed = 20000,
                            Direction = EnumAxisDirection.Z,
                            IsDiameterAxis = false,
                            PathNumber = 1,
                            IncrementalName = "W1"
                        },
                        new Axis()
                        {
                            Type = EnumAxisType.Linear,
                            UsualName = "X2",
                            IsProgrammable = true,
                            TableName = "X2",
                            Name = "X axe 1",
                            ReferenceProgram = -0.5,
                            ReferenceMachine = 0,
                            SecondReferenceMachine = 0,
                            LimitPositionMin = -0.5,
                            LimitPositionMax = 390,
                            RapidFeedSpeed = 20000,
                            Direction = EnumAxisDirection.X,
                            IsDiameterAxis = true,
                            PathNumber = 2,
                            IncrementalName = "U1"
                        },
                        new Axis()
                        {
                            Type = EnumAxisType.Linear,
                            UsualName = "Y2",
                            IsProgrammable = true,
                            TableName = "Y2",
                            Name = "Y axe 1",
                            ReferenceProgram = 0,
                            ReferenceMachine = -50,
                            SecondReferenceMachine = -50,
                            LimitPositionMin = -50.5,
                            LimitPositionMax = 0.5,
                            RapidFeedSpeed = 20000,
                            Direction = EnumAxisDirection.Y,
                            IsDiameterAxis = false,
                            PathNumber = 2,
                            IncrementalName = "V1"
                        },
                        new Axis()
                        {
                            Type = EnumAxisType.Linear,
                            UsualName = "Z2",
                            IsProgrammable = true,
                            TableName = "Z2",
                            Name = "Z axe 1",
                            ReferenceProgram = 0,
                            ReferenceMachine = 349,
                            SecondReferenceMachine = 349,
                            LimitPositionMin = 37.5,
                            LimitPositionMax = 349.5,
                            RapidFeedSpeed = 20000,
                            Direction = EnumAxisDirection.Z,
                            IsDiameterAxis = false,
                            PathNumber = 2,
                            IncrementalName = "W1"
                        },
                        new Axis()
                        {
                            Type = EnumAxisType.RotaryAxis,
                            UsualName = "B1",
                            IsProgrammable = true,
                            TableName = "B1",
                            Name = "Broche outil 1",
                            ReferenceProgram = 0,
                            ReferenceMachine = 0,
                            SecondReferenceMachine = 0,
                            LimitPositionMin = 0,
                            LimitPositionMax = 0,
                            RapidFeedSpeed = 3600000,
                            Direction = EnumAxisDirection.B,
                            IsDiameterAxis = false,
                            PathNumber = 1,
                            IncrementalName = "HB1",
                            AssociateSpindleName = "SPA1"
                        },
                        new Axis()
                        {
                            Type = EnumAxisType.RotaryAxis,
                            UsualName = "B2",
                            IsProgrammable = true,
                            TableName = "B2",
                            Name = "Broche outil 1",
                            ReferenceProgram = 0,
                            ReferenceMachine = 0,
                            SecondReferenceMachine = 0,
                            LimitPositionMin = 0,
                            LimitPositionMax = 0,
                            RapidFeedSpeed = 3600000,//must be larger than all rotation speed to do not send G11 - SRA to machine
                            Direction = EnumAxisDirection.B,
                            IsDiameterAxis = false,
                            PathNumber = 2,
                            IncrementalName = "HB1",
                            AssociateSpindleName = "SPT1"
                        }
                    };
                }
                // Incremental names are repeated across paths. X1 and X2 both use U1, Y1 and Y2
                // use V1, Z1 and Z2 use W1, and B1 and B2 use HB1. Code that looks up an axis by
                // incremental name alone therefore also needs the path number to pick a single
                // axis.
                return m_Axes;
            }
        }

        /// <summary>
        /// Fonctionnalités de la machine
        /// </summary>
        public override IDictionary<EnumFunctionalitiesType, bool> MachineFunctionalities
        {
            // Declares two functionalities, SecondDrillTap and MeasureXElement, both set to true.
            // The dictionary is created once and then returned as the same instance.
            get {

                // The dictionary is built only when the field is null, so entries that callers add
                // or change stay in place.
                if(this.m_MachineFunctionalities == null)
                {
                    this.m_MachineFunctionalities = new Dictionary<EnumFunctionalitiesType, bool>
                                                    {
                        { EnumFunctionalitiesType.SecondDrillTap, true },
                        { EnumFunctionalitiesType.MeasureXElement , true } ,
                    };
                }                     

                return this.m_MachineFunctionalities;
            }
        }

        /// <summary>
        /// Liste des paramètres de la machine
        /// </summary>
        public override IList<MachineParameter> MachineParameters
        {
            // Holds four key and value pairs, both stored as strings, so readers must parse a
            // value to use it as a number.
            get {
                if (m_MachineParameters == null)
                {
                    // The number after the # matches a spindle Number in Spindles for several
                    // keys, and the value matches that spindle's MaximumRotationSpeed.
                    // SpindleMaxSpeed#1 and SPA1 both give 10000, #4 and SPT1 both give 10000, and
                    // #51 and SPT2 both give 6000. A change to a spindle limit therefore also
                    // needs its parameter changed to stay consistent.
                    this.m_MachineParameters = new List<MachineParameter>
                    {
                        new MachineParameter() { Key = "SpindleMaxSpeed#1", Value = "10000"},
                        new MachineParameter() { Key = "SpindleMaxSpeed#2", Value = "6000"},
                         new MachineParameter() { Key = "SpindleMaxSpeed#51", Value = "6000"},
                        new MachineParameter() { Key = "SpindleMaxSpeed#4", Value = "10000"},
                    };
                }
                return this.m_MachineParameters;
            }
        }

        #region V1.3.6

        /// <summary>
        /// Liste des positions de la machine
        /// </summary>
        public override IList<Position> Positions
        {
            // Defines sixteen tool positions grouped by ToolSystemIdentifier 1, 2, 5 and 6, the
            // same values as Identifier in ToolSystems. The tens digit of each Number equals its
            // tool system identifier. Positions 11 to 16 are in system 1, 21 and 22 in system 2,
            // 51 to 58 in system 5, and 61 in system 6.
            get {
                if (m_Positions == null)
                {
                    // MachineCoordinateY steps by -38 within systems 1 and 2. Position 12 is at
                    // -38, 13 at -76 and 14 at -114, and position 16 is at -190, five steps from
                    // position 11. In system 5, MachineCoordinateX rises by 76 (474, 550, 626,
                    // 702) along each row of four. The upper row sits at Y 0, Z 204 and the lower
                    // row at Y -22, Z 191.
                    this.m_Positions = new List<Position>
                    {
                       new Position() { ToolSystemIdentifier = 1, Number = 11, Description = "pos 11", DisplayPosition = 5, Height=220, Width=330, YCorner=720, XCorner=20, MachineCoordinateX=0, MachineCoordinateY=0, MachineCoordinateZ=0 },
                       new Position() { ToolSystemIdentifier = 1, Number = 12, Description = "pos 12", DisplayPosition = 4, Height=110, Width=330, YCorner=610, XCorner=20, MachineCoordinateX=0, MachineCoordinateY=-38, MachineCoordinateZ=0 },
                       new Position() { ToolSystemIdentifier = 1, Number = 13, Description = "pos 13", DisplayPosition = 3, Height=110, Width=330, YCorner=500, XCorner=20, MachineCoordinateX=0, MachineCoordinateY=-76, MachineCoordinateZ=0 },
                       new Position() { ToolSystemIdentifier = 1, Number = 14, Description = "pos 14", DisplayPosition = 2, Height=110, Width=330, YCorner=390, XCorner=20, MachineCoordinateX=0, MachineCoordinateY=-114, MachineCoordinateZ=0 },
                       new Position() { ToolSystemIdentifier = 1, Number = 16, Description = "pos 16", DisplayPosition = 1, Height=230, Width=330, YCorner=50, XCorner=20, MachineCoordinateX=0, MachineCoordinateY=-190, MachineCoordinateZ=0 },
                       new Position() { ToolSystemIdentifier = 2, Number = 21, Description = "pos 21", DisplayPosition = 13, Height=245, Width=330, YCorner=720, XCorner=410, MachineCoordinateX=0, MachineCoordinateY=0, MachineCoordinateZ=0 },
                       new Position() { ToolSystemIdentifier = 2, Number = 22, Description = "pos 22", DisplayPosition = 12, Height=100, Width=330, YCorner=620, XCorner=410, MachineCoordinateX=0, MachineCoordinateY=-38, MachineCoordinateZ=0 },
                       new Position() { ToolSystemIdentifier = 5, Number = 51, Description = "pos 51", DisplayPosition = 8, Height=300, Width=160, YCorner=340, XCorner=600, MachineCoordinateX=474, MachineCoordinateY=0, MachineCoordinateZ=204  },
                       new Position() { ToolSystemIdentifier = 5, Number = 52, Description = "pos 52", DisplayPosition = 7, Height=300, Width=160, YCorner=340, XCorner=440, MachineCoordinateX=550, MachineCoordinateY=0, MachineCoordinateZ=204 },
                       new Position() { ToolSystemIdentifier = 5, Number = 53, Description = "pos 53", DisplayPosition = 6, Height=300, Width=160, YCorner=340, XCorner=280, MachineCoordinateX=626, MachineCoordinateY=0, MachineCoordinateZ=204 },
                       new Position() { ToolSystemIdentifier = 5, Number = 54, Description = "pos 54", DisplayPosition = 5, Height=300, Width=160, YCorner=340, XCorner=120, MachineCoordinateX=702, MachineCoordinateY=0, MachineCoordinateZ=204 },
                       new Position() { ToolSystemIdentifier = 5, Number = 55, Description = "pos 55", DisplayPosition = 4, Height=300, Width=160, YCorner=40, XCorner=600, MachineCoordinateX=474, MachineCoordinateY=-22, MachineCoordinateZ=191 },
                       new Position() { ToolSystemIdentifier = 5, Number = 56, Description = "pos 56", DisplayPosition = 3, Height=300, Width=160, YCorner=40, XCorner=440, MachineCoordinateX=550, MachineCoordinateY=-22, MachineCoordinateZ=191 },
                       new Position() { ToolSystemIdentifier = 5, Number = 57, Description = "pos 57", DisplayPosition = 2, Height=300, Width=160, YCorner=40, XCorner=280, MachineCoordinateX=626, MachineCoordinateY=-22, MachineCoordinateZ=191 },
                       new Position() { ToolSystemIdentifier = 5, Number = 58, Description = "pos 58", DisplayPosition = 1, Height=300, Width=160, YCorner=40, XCorner=120, MachineCoordinateX=702, MachineCoordinateY=-22, MachineCoordinateZ=191 },
                       new Position() { ToolSystemIdentifier = 6, Number = 61, Description = "pos 61", DisplayPosition = 1, Height=300, Width=320, YCorner=60, XCorner=80, MachineCoordinateX=262, MachineCoordinateY=0, MachineCoordinateZ=-308   },
     

                    };
                }
                // XCorner, YCorner, Width and Height are drawing rectangles that reappear in
                // Locations. For example, position 51 and F51 are both at 600, 340 with size 160
                // by 300. Within a tool system, DisplayPosition runs opposite to Number: position
                // 11 is shown at 5 and position 16 at 1, and position 51 at 8 and position 58 at
                // 1.
                return this.m_Positions;
            }
        }

        /// <summary>
        /// Liste des formules du presetter  
        /// </summary>
        public override IList<PresetterFormula> PresetterFormulas
        {
            // No presetter formulas are defined for this machine. The first read creates an empty
            // list, so callers get an empty, writable list instead of null.
            get {
                if (m_PresetterFormulas == null)
                {
                    m_PresetterFormulas = new List<PresetterFormula>();
                }
                return this.m_PresetterFormulas;
            }
        }

        /// <summary>
        /// Liste des broches
        /// </summary>
        public override IList<Spindle> Spindles
        {
            // Defines four spindles, two per path: a main spindle limited to plus or minus 10000
            // and an auxiliary spindle limited to plus or minus 6000. Channels.LastSpindleNumber
            // refers to these Number values: 1 is SPA1 on channel 1 and 4 is SPT1 on channel 2.
            get {
                if (m_Spindles == null)
                {
                    m_Spindles = new List<Spindle>
                    {
                        new Spindle()
                        {
                            // For every spindle here, MinimumRotationSpeed is the negative of
                            // MaximumRotationSpeed. Only the main spindles, SPA1 and SPT1, set
                            // AssociateRotaryAxisName. The auxiliary spindles SPA2 (Number 11) and
                            // SPT2 (Number 51) are not linked to any axis.
                            UsualName= "SPA1",
                            Name ="SPA1",
                            SpindleTableName =  "SPA1",
                            MinimumRotationSpeed = -10000,
                            MaximumRotationSpeed = 10000,
                            Number = 1,
                            PathNumber = 1,
                            AssociateRotaryAxisName = "B1",
                            SpindleType = EnumSpindleType.Main
                        },
                        new Spindle()
                        {
                            UsualName= "SPA2",
                            Name ="SPA2",
                            SpindleTableName =  "SPA2",
                            MinimumRotationSpeed = -6000,
                            MaximumRotationSpeed = 6000,
                            Number = 11,
                            PathNumber = 1,
                            SpindleType = EnumSpindleType.Auxiliary
                        },
                        new Spindle()
                        {
                            UsualName= "SPT1",
                            Name ="SPT1",
                            SpindleTableName =  "SPT1",
                            MinimumRotationSpeed = -10000,
                            MaximumRotationSpeed = 10000,
                            Number = 4,
                            PathNumber = 2,
                            AssociateRotaryAxisName = "B2",
                            SpindleType = EnumSpindleType.Main
                        },
                        new Spindle()
                        {
                            UsualName= "SPT2",
                            Name ="SPT2",
                            SpindleTableName =  "SPT2",
                            MinimumRotationSpeed = -6000,
                            MaximumRotationSpeed = 6000,
                            Number = 51,
                            PathNumber = 2,
                            SpindleType = EnumSpindleType.Auxiliary
                        }
                    };
                }
                return this.m_Spindles;
            }
        }

        /// <summary>
        /// Defines two groups of codes that are kept in line across both paths. Each code appears
        /// once with PathNumber 1 and once with PathNumber 2, and both groups set SameCode,
        /// SynchroStepEnd and the Group type.
        /// </summary>
        public override IList<SynchronizedGroup> SynchronizedGroups
        {
            get
            {
                if (m_SynchronizedGroups == null)
                {
                    // The field must be assigned before the Add calls below, because those calls
                    // go through the SynchronizedGroups property. If the field were still null,
                    // the getter would enter this branch again and recurse with no end.
                    m_SynchronizedGroups = new List<SynchronizedGroup>();

                    // The first group holds G101, G140 and G160 and sets CanRenumber to false. The
                    // second group holds only G170 and sets CanRenumber to true. The two groups
                    // differ only in their codes and in that flag.
                    var group = new SynchronizedGroup()
                    {
                        CanRenumber = false,
                        SameCode = true,
                        SynchronizedType = EnumSynchronizedCodeType.Group,
                        SynchroStepEnd = true
                    };
                    // Entries come in pairs, each code for path 1 followed by the same code for
                    // path 2. A new code should be added to both paths to keep the pattern the
                    // group relies on.
                    group.SynchronizedCodes = new System.Collections.ObjectModel.ObservableCollection<SynchronizedCode>()
                    {
                         new SynchronizedCode()
                        {
                            PathNumber = 1, Code = "G101"
                        },

                        new SynchronizedCode()
                        {
                            PathNumber = 2, Code = "G101"
                        },

                         new SynchronizedCode()
                        {
                            PathNumber = 1, Code = "G140"
                        },

                         new SynchronizedCode()
                        {
                            PathNumber = 2, Code = "G140"
                        },

                         new SynchronizedCode()
                        {
                            PathNumber = 1, Code = "G160"
                        },

                         new SynchronizedCode()
                        {
                            PathNumber = 2, Code = "G160"
                        }
                    };
                    // Adds the first group through the property getter, which now returns the
                    // field assigned above instead of building the list again.
                    this.SynchronizedGroups.Add(group);

                    // The same local variable is reused for the second group. The first group's
                    // reference is already stored in the list, so this reassignment does not
                    // change that entry.
                    group = new SynchronizedGroup()
                    {
                        CanRenumber = true,
                        SameCode = true,
                        SynchronizedType = EnumSynchronizedCodeType.Group,
                        SynchroStepEnd = true
                    };
                    group.SynchronizedCodes = new System.Collections.ObjectModel.ObservableCollection<SynchronizedCode>()
                    {
                          new SynchronizedCode()
                        {
                            PathNumber = 1, Code = "G170"
                        },

                          new SynchronizedCode()
                        {
                            PathNumber = 2, Code = "G170"
                        }
                    };
                    // Adds the second group after the first, so the list order is the G101 group
                    // followed by the G170 group.
                    this.SynchronizedGroups.Add(group);

                }
                return m_SynchronizedGroups;
            }
        }

        /// <summary>
        /// Liste des systèmes d'outils
        /// </summary>
        public override IList<ToolSystem> ToolSystems
        {
            // Defines four tool systems with Identifier 1, 2, 5 and 6, the values that Positions
            // uses in ToolSystemIdentifier. Systems 1 and 2 are on path 1 and systems 5 and 6 on
            // path 2. Each has its own DisplayGroup (1, 2, 4 and 5) with DisplayPosition 1, and
            // all share one generic image path and Type None.
            get
            {
                if (m_ToolSystems == null)
                {
                    m_ToolSystems = new List<ToolSystem>
                    {
                        new ToolSystem()
                        {
                            Identifier = 1,
                            Type = EnumToolSystemType.None,
                            DisplayGroup = 1,
                            DisplayPosition = 1,
                            ImagePath = "Images/ToolSystem/tool_system_swiss_generic.png",
                            Description ="Left turning tools front",
                            PathNumber = 1
                        },
                        new ToolSystem()
                        {
                            Identifier = 2,
                            Type = EnumToolSystemType.None,
                            DisplayGroup = 2,
                            DisplayPosition = 1,
                            ImagePath = "Images/ToolSystem/tool_system_swiss_generic.png",
                            Description ="Left turning tools back",
                            PathNumber = 1
                        },
                        new ToolSystem()
                        {
                            Identifier =5,
                            Type = EnumToolSystemType.None,
                            DisplayGroup = 4,
                            DisplayPosition = 1,
                            ImagePath = "Images/ToolSystem/tool_system_swiss_generic.png",
                            Description ="Right turning tools front",
                            PathNumber = 2
                        },
                        new ToolSystem()
                        {
                            Identifier = 6,
                            Type = EnumToolSystemType.None,
                            DisplayGroup = 5,
                            DisplayPosition = 1,
                            ImagePath = "Images/ToolSystem/tool_system_swiss_generic.png",
                            Description ="Right turning tools back",
                            PathNumber = 2
                        },
                    };
                }
                return m_ToolSystems;
            }
        }

        #endregion

        #endregion


        #region V1.3.3

        /// <summary>
        /// Indique s'il s'agit d'une machine existante
        /// </summary>
        public override bool IsExistingMachine
        {
            // Returns a constant false; nothing in this class changes it.
            get { return false; }
        }

        /// <summary>
        /// Numéro du type de la broche dans TISIS-Fr
        /// </summary>
        public override Obnotec.DNCLib.EnumMachineType DncLibMachineType
        {
            // This property and the next two return the same integer, each cast to a different
            // enum type. A C# cast from an integer to an enum does not check that the value is a
            // defined member, so the three properties agree only because they all use the same
            // literal.
            get { return (Obnotec.DNCLib.EnumMachineType)4110021; }
        }

        /// <summary>
        ///  Numéro du type de la broche dans TISIS-Fr
        /// </summary>
        public override EnumMachineTemplates EnumMachineTemplate
        {
            // Same literal as DncLibMachineType, cast to EnumMachineTemplates.
            get { return (EnumMachineTemplates)4110021; }
        }

        /// <summary>
        /// Numéro du type de la broche dans SolroTro
        /// </summary>
        public override EnumMachineType TRIMachineType
        {
            // Same literal again, cast to the EnumMachineType imported through the static using
            // and the alias at the top of the file.
            get { return (EnumMachineType)4110021; }
        }

        /// <summary>
        /// Numéro du type de la broche "composée" dans TISIS-Fr
        /// </summary>
        public override EnumMachineSubtype ParentMachineSubtype
        {
            // Returns None for the parent subtype, while MachineSubtype below names this machine's
            // own subtype.
            get { return EnumMachineSubtype.None; }
        }

        /// <summary>
        /// Numéro du type de la broche dans TISIS-Fr
        /// </summary>
        public override EnumMachineSubtype MachineSubtype
        {
            // The subtype shares its name with the LicenseOption value further down; each comes
            // from its own enum type.
            get { return EnumMachineSubtype.SwissGT26_6Base; }
        }

        /// <summary>
        ///  Indique si la broche est celle par defaut
        /// </summary>
        public override bool DefaultMachine
        {
            get
            {
                // Returns a constant false, so this machine is not marked as the default one.
                return false;
            }
        }

        /// <summary>
        /// Famille de machine
        /// </summary>
        public override EnumMachineFamily MachineFamily
        {
            // Places the machine in the SwissGT family.
            get { return EnumMachineFamily.SwissGT; }
        }

        /// <summary>
        /// Identifiant de la machine Mastercam
        /// </summary>
        public override int MastercamId
        {
            // Returns 0 as the identifier.
            get { return 0; }
        }

        /// <summary>
        /// identifiant de la licence Mastercam Business Family
        /// </summary>
        public override int MastercamBusinessFamilyLicense
        {
            // Returns 0 here as well.
            get { return 0; }
        }

        /// <summary>
        /// Temps d'échantillonage de la table des mouvements (en ms)
        /// </summary>
        public override double TableSamplingTime
        {
            // The 8d makes this a floating-point division. An integer 8/1000 would give 0, whereas
            // this returns 0.008.
            get { return 8d / 1000; }
        }

        /// <summary>
        /// Accélération maximale commune (en mm/s²)
        /// </summary>
        public override double Acceleration
        {
            // Common maximum acceleration of 2500, which SuperExactStopAcceleration also returns.
            get { return 2500d; }
        }

        /// <summary>
        /// Accélération maximale commune (en mm/s²)
        /// </summary>
        public override double SuperExactStopAcceleration
        {
            // Reads Acceleration instead of repeating the literal, so both properties return 2500
            // and a change to Acceleration also changes this value.
            get { return this.Acceleration; }
        }

        /// <summary>
        /// Accélération angulaire maximale (en °/s²) (en mm/s2)
        /// </summary>
        public override double MaxAngularAcceleration
        {
            // With a maximum angular acceleration of 1000 and the maximum angular speed of 100
            // below, that speed is reached in 100 / 1000 = 0.1 s from rest.
            get { return 1000d; }
        }

        /// <summary>
        /// Vitesse angulaire maximale (en °/s) (en mm/s)
        /// </summary>
        public override double MaxAngularSpeed
        {
            // Returns a constant 100 for the maximum angular speed.
            get { return 100d; }
        }

        /// <summary>
        /// Corde minimale de tolérance du signal carré en G1 (en mm)
        /// </summary>
        public override double ChordToleranceContinuousMode
        {
            // The minimum chord and the tolerance on the next property are both 0.01.
            get { return 0.01d; }
        }

        /// <summary>
        /// Tolérance du signal carré en G1 (en mm)
        /// </summary>
        public override double ToleranceContinuousMode
        {
            // Returns the same 0.01 as the chord tolerance above.
            get { return 0.01d; }
        }

        /// <summary>
        /// Angle max de raccord en mode G1 (en °)
        /// </summary>
        public override double MaximalAngleContinuousMode
        {
            // Maximum connection angle of 175 degrees in continuous mode.
            get { return 175d; }
        }

        public override EnumPostProcessor PostProcessor
        {
            // Selects the IsoOutput value of EnumPostProcessor.
            get { return EnumPostProcessor.IsoOutput; }
        }


        #endregion

        #region V1.3.6 2

        /// <summary>
        /// Liste des caneux
        /// </summary>
        public override IList<Channel> Channels
        {
            // Defines two channels that point at the main spindle of the matching path. Channel 1
            // uses LastSpindleNumber 1 and SPA1, and channel 2 uses LastSpindleNumber 4 and SPT1.
            // These Number values and names must stay in step with Spindles.
            get
            {
                if (m_Channels == null)
                {
                    m_Channels = new List<Channel>
                    {
                        new Channel() { ChannelNumber=1, LastSpindleNumber=1,MaterialSpindleName = "SPA1"},
                        new Channel() { ChannelNumber=2, LastSpindleNumber=4,MaterialSpindleName = "SPT1"},
                    };
                }
                return this.m_Channels;
            }
        }

        /// <summary>
        /// Liste des codes M
        /// </summary>
        public override IDictionary<long, List<MCodeChannel>> MCodes
        {
            get
            {
                // The ?? operator returns the cached dictionary. Only when the field is null does
                // it call InitializeMCodes, store the result in m_MCodes and return it, so
                // initialization runs once while the field stays set.
                return this.m_MCodes ?? (m_MCodes = InitializeMCodes());

            }
        }

        /// <summary>
        /// Liste des variables de la machine
        /// </summary>
        public override IDictionary<int, double> MachineVariables
        {
            get
            {
                if (m_MachineVariables == null)
                {
                    // InitMachineVariables supplies the dictionary on the first read. Later reads
                    // return the cached instance and do not call the method again.
                    m_MachineVariables = this.InitMachineVariables();
                }
                return m_MachineVariables;
            }
        }

        /// <summary>
        /// Liste des origines des systèmes de coordonnées
        /// </summary>
        public override IList<ToolsReferencePointGeometry> ToolsReferencePointGeometries
        {
            // Holds one reference-point geometry per channel, 1 and 2, both with origin 0, 0, 0.
            get
            {
                if (this.m_ToolsReferencePointGeometries == null)
                {
                    this.m_ToolsReferencePointGeometries = new List<ToolsReferencePointGeometry>()
                    {
                        new ToolsReferencePointGeometry() { OriginX = 0, OriginY = 0, OriginZ = 0, Channel=1},
                        new ToolsReferencePointGeometry() { OriginX = 0, OriginY = 0, OriginZ = 0, Channel=2}
                    };
                }
                return this.m_ToolsReferencePointGeometries;
            }
        }

        /// <summary>
        /// Chemin et nom du fichier pour la construction de l'arbre du presetter
        /// </summary>
        public override string MachineTreeFileName
        {
            // Returns null, so no presetter tree file name is given for this machine.
            get { return null; }
        }

        /// <summary>
        /// Diametre de travail par défaut appliqué sur l'axe C
        /// </summary>
        public override double DefaultWorkingDiameterCAxis
        {
            get {
                // Returns 0 as the default working diameter for the C axis; no axis named C
                // appears in Axes.
                return 0;
            }
        }
        #endregion

        #region V1.3.7.6

        /// <summary>
        /// Temps d'appel d'un outil le plus couramment utilisé
        /// </summary>
        public override double ToolCallTime
        {
            // Returns a constant 0.14 as the call time of the most commonly used tool.
            get { return 0.14; }
        }

        /// <summary>
        /// Indique si la matière arrive côté droit de la machine
        /// </summary>
        public override bool IsRightToLeftMaterial
        {
            // Returns false, so material is not treated as arriving from the right side of the
            // machine.
            get { return false; }
        }
        #endregion

        #region V3.5.14.1

        /// <summary>
        /// Language is managed throw features management class instead of a ILanguage handling feature
        /// </summary>
        public override ILanguage Language => new SwissGt26_6ISO(2, FeatureManagement);


        /// <summary>
        /// Features management
        /// </summary>
        public override FeaturesManagementBase FeatureManagement { get => m_FeatureManagement ?? (m_FeatureManagement = new FeaturesManagementSwissGT26_6()); }


        #endregion

        #region handling FMS in machine setting
        /// <summary>
        /// Expression-bodied property that returns the license option named after this machine's
        /// subtype.
        /// </summary>
        public override EnumLicenseOptions LicenseOption => EnumLicenseOptions.SwissGT26_6Base;
        #endregion
        #region version 3.9

        /// <summary>
        /// Emplacements de la machine
        /// </summary>
        public override IList<Location> Locations
        {
            // Defines eighteen locations. V11 to V17, V21 and V22 are turning-tool locations, F51
            // to F58 are right holders, and F61 is the subspindle chuck.
            get {
                if (m_Locations == null)
                {
                    // Many draw rectangles repeat those in Positions: V11 matches position 11 at
                    // 20, 720 with 330 by 220, V12 matches position 12, and F51 to F58 match
                    // positions 51 to 58. When a rectangle is moved in one list, the matching
                    // entry in the other list needs the same change.
                    this.m_Locations = new List<Location>
                    {
                        new Location(){ LocationReference="V11", LocationDescription="Front left turning tool 1",LocationDrawX = 20, LocationDrawY = 720, WidthRectangle = 330, HeightRectangle = 220},
                        new Location(){ LocationReference="V12", LocationDescription="Front left turning tool 2",LocationDrawX = 20, LocationDrawY = 610, WidthRectangle = 330, HeightRectangle = 110},
                        new Location(){ LocationReference="V13", LocationDescription="Front left turning tool 3",LocationDrawX = 0, LocationDrawY = 0, WidthRectangle = 0, HeightRectangle = 0},
                        new Location(){ LocationReference="V14", LocationDescription="Front left turning tool 4",LocationDrawX = 20, LocationDrawY = 500, WidthRectangle = 330, HeightRectangle = 110},
                        new Location(){ LocationReference="V15", LocationDescription="Front left turning tool 5",LocationDrawX = 20, LocationDrawY = 390, WidthRectangle = 330, HeightRectangle = 110},
                        new Location(){ LocationReference="V16", LocationDescription="Front left turning tool 6",LocationDrawX = 20, LocationDrawY = 280, WidthRectangle = 330, HeightRectangle = 110},
                        new Location(){ LocationReference="V17", LocationDescription="Front left turning tool 7",LocationDrawX = 20, LocationDrawY = 50, WidthRectangle = 330, HeightRectangle = 230},

                        new Location(){ LocationReference="V21", LocationDescription="Front right turning tool 1",LocationDrawX = 410, LocationDrawY = 720, WidthRectangle = 330, HeightRectangle = 245},
                        new Location(){ LocationReference="V22", LocationDescription="Front right turning tool 2",LocationDrawX = 410, LocationDrawY = 620, WidthRectangle = 330, HeightRectangle = 100},

                        new Location(){ LocationReference="F51", LocationDescription="Right holder 1",LocationDrawX = 600, LocationDrawY = 340, WidthRectangle = 160, HeightRectangle = 300},
                        new Location(){ LocationReference="F52", LocationDescription="Right holder 2",LocationDrawX = 440, LocationDrawY = 340,WidthRectangle = 160, HeightRectangle = 300},
                        new Location(){ LocationReference="F53", LocationDescription="Right holder 3",LocationDrawX = 280, LocationDrawY = 340, WidthRectangle = 160, HeightRectangle = 300},
                        new Location(){ LocationReference="F54", LocationDescription="Right holder 4",LocationDrawX = 120, LocationDrawY = 340, WidthRectangle = 160, HeightRectangle = 300},

                        new Location(){ LocationReference="F55", LocationDescription="Right holder 5",LocationDrawX = 600, LocationDrawY = 40, WidthRectangle = 160, HeightRectangle = 300},
                        new Location(){ LocationReference="F56", LocationDescription="Right holder 6",LocationDrawX = 440, LocationDrawY = 40, WidthRectangle = 160, HeightRectangle = 300},
                        new Location(){ LocationReference="F57", LocationDescription="Right holder 7",LocationDrawX = 280, LocationDrawY = 40, WidthRectangle = 160, HeightRectangle = 300},
                        new Location(){ LocationReference="F58", LocationDescription="Right holder 8",LocationDrawX = 120, LocationDrawY = 40, WidthRectangle = 160, HeightRectangle = 300},

                        new Location(){ LocationReference="F61", LocationDescription="Subspindle chuck",LocationDrawX = 80, LocationDrawY = 60, WidthRectangle = 320, HeightRectangle = 300},
                    };
                }
                return this.m_Locations;
            }
        }


        #endregion

        }
    }

/*
 * Describes one machine model as a plug-in exported through MEF under the IMachine contract: its
 * axes, spindle, tool system and tool positions, synchronization M-codes, coordinate change
 * matrix, language, configuration rule and a set of fixed motion constants. Most collection and
 * object properties build their content on first read and store it in a backing field inherited
 * from MachineBase, so every later read returns the same instance and edits made by callers
 * persist. Language and ACBPlusFunctionPossibleAxes instead build a new object on every read. The
 * tool system, positions, spindle and axes refer to each other only through matching identifiers,
 * names and path numbers, so changing one value means updating its partners.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDECO;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDECO36_9;
using Obnotec.TISIS.Common.License;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.ArticleRules;
using Obnotec.TISIS.Database.Model;
using ISOTextEditor.Data;
using Obnotec.TISIS.Common.Model;
using MachineVariableCollection = System.Collections.Generic.Dictionary<int, double>;
using System.Windows.Media.Media3D;
using System.Collections.ObjectModel;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using System;
using Axis = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis;
using TISIS.MachineBackend.Common.Enums;
using Obnotec.DNCLib;

namespace TISIS.Machines.SwissDECO36_9G_ISO
{
    /// <summary>
    /// The MEF Export attribute publishes the class under the IMachine contract, so a composition
    /// container that imports IMachine can find it and create it through the parameterless
    /// constructor.
    /// </summary>
    [Export(typeof(IMachine))]
    public class SwissDECO36_9G_ISO : MachineBase
    {
        /// <summary>
        /// Does no work; every list and object is built lazily by the property that first reads it,
        /// so creating an instance is cheap.
        /// </summary>
        public SwissDECO36_9G_ISO()
        {
        }

        public override ArticleRulesBase ArticleRules
        {
            get
            {
                // Built on the first read and reused afterwards, so one SwissDECO36_ArticleRules
                // object serves this machine instance for its whole life.
                return this.m_ArticleRules ?? (this.m_ArticleRules = new SwissDECO36_ArticleRules());
            }
        }

        public override IList<Axis> Axes
        {
            get
            {
                // Six axes are built once: the programmable linear axes X2, Z2 and B2, all on path
                // 2, and the non-programmable spindle axes C1, C2 and C3 on paths 1, 2 and 3. For
                // each linear axis the limits sit 0.4 outside its reference values, for example X2
                // runs from 98.6 to 174.4 around references 174, and Z2 reaches 15.4 and -245.4.
                // Each spindle axis names its spindle in AssociateSpindleName, and C2 pairs with
                // spindle S2 in Spindles, which names C2 back.
                return this.m_Axes ?? (this.m_Axes = new List<Axis>
                {
                    new Axis
                    {
                        // Spindle axes keep zero references and zero limits; only C1 and C3 set
                        // Power and IsFirstReference, while C2 leaves both at their defaults.
                        Type = EnumAxisType.SpindleAxis,
                        IsProgrammable = false,
                        UsualName  = "C1",
                        TableName = "C1",
                        Name = "CS1",
                        Acceleration = 2100.0,
                        SuperExactStopAcceleration = 100.0,
                        ReferenceProgram = 0,
                        SecondReferenceMachine = 0,
                        ReferenceMachine = 0,
                        LimitPositionMin = 0,
                        LimitPositionMax = 0,
                        RapidFeedSpeed = 2160000,
                        Direction = EnumAxisDirection.Circular,
                        IsDiameterAxis = false,
                        PathNumber = 1,
                        IncrementalName = "",
                        AssociateSpindleName = "S1",
                        Power = 20,
                        AxisRepresentation = new AxisRepresentation { IsVertical = false, IsReverse = false, IsFirstReference = true, RepresentationType = EnumAxisRepresentationType.RotaryAxis},
                    },
                    new Axis
                    {
                        Type = EnumAxisType.Linear,
                        IsProgrammable = true,
                        UsualName = "X2",
                        TableName = "X2",
                        Name = "XA2",
                        Acceleration = 2100.0,
                        SuperExactStopAcceleration = 100.0,
                        ReferenceProgram = 174,
                        SecondReferenceMachine = 174,
                        ReferenceMachine = 174,
                        LimitPositionMin = 98.6,
                        LimitPositionMax = 174.4,
                        RapidFeedSpeed = 30000,
                        Direction = EnumAxisDirection.Direct,
                        IsDiameterAxis = true,
                        PathNumber = 2,
                        IncrementalName = "IX2",
                        AssociateSpindleName = "",
                        AxisRepresentation = new AxisRepresentation { IsVertical = false, IsReverse = true, RepresentationType = EnumAxisRepresentationType.DirectAxis },
                    },
                    new Axis
                    {
                        Type = EnumAxisType.Linear,
                        IsProgrammable = true,
                        UsualName = "Z2",
                        TableName = "Z2",
                        Name ="ZA2",
                        Acceleration = 2100.0,
                        SuperExactStopAcceleration = 100.0,
                        ReferenceProgram = 8,
                        SecondReferenceMachine = 0,
                        ReferenceMachine = 8,
                        LimitPositionMin = -245.4,
                        LimitPositionMax = 15.4,
                        RapidFeedSpeed = 30000,
                        Direction = EnumAxisDirection.Reverse,
                        IsDiameterAxis = false,
                        PathNumber = 2,
                        IncrementalName = "IZ2",
                        AssociateSpindleName = "",
                        AxisRepresentation = new AxisRepresentation { IsVertical = true, IsReverse = false, RepresentationType = EnumAxisRepresentationType.DirectAxis },
                    },
                    new Axis
                    {
                        Type = EnumAxisType.Linear,
                        IsProgrammable = true,
                        UsualName = "B2",
                        TableName = "B2",
                        Name="BA2",
                        Acceleration = 2100.0,
                        SuperExactStopAcceleration = 100.0,
                        ReferenceProgram = 0,
                        SecondReferenceMachine = 0,
                        ReferenceMachine = 0,
                        LimitPositionMin = -0.4,
                        LimitPositionMax = 220.4,
                        RapidFeedSpeed = 35000,
                        Direction = EnumAxisDirection.Side,
                        IsDiameterAxis = false,
                        PathNumber = 2,
                        IncrementalName = "IB2",
                        AssociateSpindleName = "",
                        AxisRepresentation = new AxisRepresentation {IsVertical = false, IsReverse = true, RepresentationType = EnumAxisRepresentationType.DirectAxis },
                    },
                    new Axis
                    {
                        Type = EnumAxisType.SpindleAxis,
                        IsProgrammable = false,
                        UsualName = "C2",
                        TableName = "C2",
                        Name = "CS1",
                        Acceleration = 2100.0,
                        SuperExactStopAcceleration = 100.0,
                        ReferenceProgram = 0,
                        SecondReferenceMachine = 0,
                        ReferenceMachine = 0,
                        LimitPositionMin = 0,
                        LimitPositionMax = 0,
                        RapidFeedSpeed = 2160000,
                        Direction = EnumAxisDirection.Circular,
                        IsDiameterAxis = false,
                        PathNumber = 2,
                        IncrementalName = "",
                        AssociateSpindleName = "S2",
                        AxisRepresentation = new AxisRepresentation { IsVertical = false, IsReverse = false, RepresentationType = EnumAxisRepresentationType.RotaryAxis},
                    },
                    new Axis
                    {
                        Type = EnumAxisType.SpindleAxis,
                        IsProgrammable = false,
                        UsualName = "C3",
                        TableName = "C3",
                        Name = "CS1",
                        Acceleration = 2100.0,
                        SuperExactStopAcceleration = 100.0,
                        ReferenceProgram = 0,
                        SecondReferenceMachine = 0,
                        ReferenceMachine = 0,
                        LimitPositionMin = 0,
                        LimitPositionMax = 0,
                        RapidFeedSpeed = 3600000,
                        Direction = EnumAxisDirection.Circular,
                        IsDiameterAxis = false,
                        PathNumber = 3,
                        IncrementalName = "",
                        AssociateSpindleName = "S3",
                        Power = 20,
                        AxisRepresentation = new AxisRepresentation { IsVertical = false, IsReverse = false, IsFirstReference = true, RepresentationType = EnumAxisRepresentationType.RotaryAxis},
                    },
                });
            }
        }

        public override Obnotec.TISIS.Database.CoordinateChangeData.ChangeSystemCoordinate ChangeSystemCoordinate
        {
            get
            {
                // The matrix is built once, for the axis name XA1 only. Matrix3D transforms row
                // vectors, so a point (x, y, z) becomes (x + y·tan a, y / cos a, z) with a =
                // 0.17453292519943295 rad: the point (0, 1, 0) maps to about (0.1763, 1.0154, 0),
                // and x and z pass through unchanged.
                return this.m_ChangeSystemCoordinate ?? (this.m_ChangeSystemCoordinate = new Obnotec.TISIS.Database.CoordinateChangeData.ChangeSystemCoordinate
                {
                    Matrix = new Matrix3D(1.0, 0.0, 0.0, 0,
                                          System.Math.Tan(0.17453292519943295), 1.0 / System.Math.Cos(0.17453292519943295), 0.0, 0,
                                          0, 0, 1, 0,
                                          0, 0, 0, 1),
                    AxisNames = new List<string> { "XA1" },
                });
            }
        }

        public override FeaturesManagementBase FeatureManagement
        {
            get
            {
                // Created once and shared with every language object built by Language, so feature
                // state is the same whichever language instance uses it.
                return m_FeatureManagement ?? (m_FeatureManagement = new FeaturesManagementSwissDECO());
            }
        }

        public override bool IsExistingMachine
        {
            get
            {
                // Fixed true for this class.
                return true;
            }
        }

        public override ILanguage Language
        {
            get
            {
                // Unlike the cached properties, each read builds a fresh language object, passing
                // 3 and the cached FeatureManagement, so callers should keep the instance they get
                // rather than read the property repeatedly.
                return new SwissDeco36_9G_ISO(3, FeatureManagement);
            }
        }

        public override EnumLicenseOptions LicenseOption
        {
            get
            {
                // Names the license option checked for this machine.
                return EnumLicenseOptions.SwissDECO9GISOAnalyzer;
            }
        }

        public override IList<Location> Locations
        {
            get
            {
                // Six labelled rectangles, all at X 95 with width 300 and height 110, stacked by
                // LocationDrawY from 45 to 595 in steps of 110, so they form a gapless column.
                // They use the same rectangles as the Positions entries: Position 21 and the first
                // Location both sit at Y 595.
                return this.m_Locations ?? (this.m_Locations = new List<Location>
                {
                    new Location { LocationReference = "2 QUENOUILLE", LocationDescription = "BBQuen_2Br_D", LocationDrawX = 95, LocationDrawY = 595, WidthRectangle = 300, HeightRectangle = 110 },
                    new Location { LocationReference = "1 QUENOUILLE", LocationDescription = "BBQuen_2Br_G", LocationDrawX = 95, LocationDrawY = 485, WidthRectangle = 300, HeightRectangle = 110 },
                    new Location { LocationReference = "2 BROCHE", LocationDescription = "XABrocheE_2Br_Inf", LocationDrawX = 95, LocationDrawY = 375, WidthRectangle = 300, HeightRectangle = 110 },
                    new Location { LocationReference = "1 BROCHE", LocationDescription = "XABrocheE_2Br_Sup", LocationDrawX = 95, LocationDrawY = 265, WidthRectangle = 300, HeightRectangle = 110 },
                    new Location { LocationReference = "2 LUNETTE", LocationDescription = "XALunette_2Br_Inf", LocationDrawX = 95, LocationDrawY = 155, WidthRectangle = 300, HeightRectangle = 110 },
                    new Location { LocationReference = "1 LUNETTE", LocationDescription = "XALunette_2Br_Sup", LocationDrawX = 95, LocationDrawY = 45, WidthRectangle = 300, HeightRectangle = 110 },
                });
            }
        }

        public override IDictionary<EnumFunctionalitiesType, bool> MachineFunctionalities
        {
            get
            {
                // Starts empty; a caller may fill it, and the content stays because the same
                // dictionary is returned on later reads.
                return m_MachineFunctionalities ?? (m_MachineFunctionalities = new Dictionary<EnumFunctionalitiesType, bool>());
            }
        }

        public override IList<MachineParameter> MachineParameters
        {
            get
            {
                // Starts empty and is kept across reads, like MachineFunctionalities.
                return m_MachineParameters ?? (m_MachineParameters = new List<MachineParameter>());
            }
        }

        public override IList<Position> Positions
        {
            get
            {
                // Six positions, numbered 21 to 26, all on tool system 2 and all drawn in the same
                // column as Locations. The values follow fixed steps from Number: DisplayPosition
                // = 27 − Number, YCorner = 595 − 110 × (Number − 21) and MachineCoordinateY = −48
                // × (Number − 21). For position 23 this gives DisplayPosition 4, YCorner 375 and
                // MachineCoordinateY −96.
                return this.m_Positions ?? (this.m_Positions = new List<Position>
                {
                    new Position
                    {
                        // ToolSystemIdentifier 2 links these positions to the single ToolSystem
                        // with Identifier 2, which runs on path 2.
                        ToolSystemIdentifier = 2,
                        Number= 21,
                        Description = "21",
                        DisplayPosition = 6,
                        Height = 110,
                        Width = 300,
                        YCorner = 595,
                        XCorner = 95,
                        MachineCoordinateX = 0,
                        MachineCoordinateY = 0,
                        MachineCoordinateZ = 0,
                    },
                    new Position
                    {
                        ToolSystemIdentifier = 2,
                        Number= 22,
                        Description = "22",
                        DisplayPosition = 5,
                        Height = 110,
                        Width = 300,
                        YCorner = 485,
                        XCorner = 95,
                        MachineCoordinateX = 0,
                        MachineCoordinateY = -48,
                        MachineCoordinateZ = 0,
                    },
                    new Position
                    {
                        ToolSystemIdentifier = 2,
                        Number= 23,
                        Description = "23",
                        DisplayPosition = 4,
                        Height = 110,
                        Width = 300,
                        YCorner = 375,
                        XCorner = 95,
                        MachineCoordinateX = 0,
                        MachineCoordinateY = -96,
                        MachineCoordinateZ = 0,
                    },
                    new Position
                    {
                        ToolSystemIdentifier = 2,
                        Number= 24,
                        Description = "24",
                        DisplayPosition = 3,
                        Height = 110,
                        Width = 300,
                        YCorner = 265,
                        XCorner = 95,
                        MachineCoordinateX = 0,
                        MachineCoordinateY = -144,
                        MachineCoordinateZ = 0,
                    },
                    new Position
                    {
                        ToolSystemIdentifier = 2,
                        Number= 25,
                        Description = "25",
                        DisplayPosition = 2,
                        Height = 110,
                        Width = 300,
                        YCorner = 155,
                        XCorner = 95,
                        MachineCoordinateX = 0,
                        MachineCoordinateY = -192,
                        MachineCoordinateZ = 0,
                    },
                    new Position
                    {
                        ToolSystemIdentifier = 2,
                        Number= 26,
                        Description = "26",
                        DisplayPosition = 1,
                        Height = 110,
                        Width = 300,
                        YCorner = 45,
                        XCorner = 95,
                        MachineCoordinateX = 0,
                        MachineCoordinateY = -240,
                        MachineCoordinateZ = 0,
                    },
                });
            }
        }

        public override IList<PresetterFormula> PresetterFormulas
        {
            get
            {
                // No presetter formulas; the tool system's default formula numbers are all 0.
                return m_PresetterFormulas ?? (m_PresetterFormulas = new List<PresetterFormula>());
            }
        }

        public override IList<Spindle> Spindles
        {
            get
            {
                // Only one spindle, S2, on path 2, with a speed range symmetric around zero (−6000
                // to 6000) and rotary axis C2, which names S2 back as its spindle.
                return this.m_Spindles ?? (this.m_Spindles = new List<Spindle>
                {
                    new Spindle
                    {
                        UsualName="S2",
                        Name="S2",
                        SpindleTableName = "S2",
                        MinimumRotationSpeed = -6000,
                        MaximumRotationSpeed = 6000,
                        PathNumber = 2,
                        Number = 21,
                        AssociateRotaryAxisName = "C2",
                        SpindleType = EnumSpindleType.Material,
                    },
                });
            }
        }

        public override IList<SynchronizedGroup> SynchronizedGroups
        {
            get
            {
                // Built only once; on later reads the stored list is returned as it stands,
                // including any groups callers added.
                if (m_SynchronizedGroups == null)
                {
                    // The field has to be set before the Add calls below, because they go through
                    // the SynchronizedGroups property: with the field already non-null the getter
                    // returns the list at once, whereas without this line it would re-enter this
                    // block endlessly.
                    m_SynchronizedGroups = new List<SynchronizedGroup>();
                    SynchronizedGroup group;
                    // M400 synchronizes all three paths with the same code; every group in this
                    // list sets CanRenumber false and SynchroStepEnd true.
                    group= new SynchronizedGroup
                    {
                        CanRenumber = false,
                        SameCode = true,
                        SynchronizedType = EnumSynchronizedCodeType.Synchronization,
                        SynchroStepEnd = true,
                        SynchronizedCodes = new ObservableCollection<SynchronizedCode>
                        {
                            new SynchronizedCode{PathNumber = 1, Code = "M400"},
                            new SynchronizedCode{PathNumber = 2, Code = "M400"},
                            new SynchronizedCode{PathNumber = 3, Code = "M400"}
                        }
                    };
                    SynchronizedGroups.Add(group);
                    // M241 also spans all three paths but is typed Pause, and it is the only group
                    // here with SameCode false, even though each path gets the same code string.
                    group = new SynchronizedGroup
                    {
                        CanRenumber = false,
                        SameCode = false,
                        SynchronizedType = EnumSynchronizedCodeType.Pause,
                        SynchroStepEnd = true,
                        SynchronizedCodes = new ObservableCollection<SynchronizedCode>
                        {
                            new SynchronizedCode{PathNumber = 1, Code = "M241"},
                            new SynchronizedCode{PathNumber = 2, Code = "M241"},
                            new SynchronizedCode{PathNumber = 3, Code = "M241"}
                        }
                    };
                    SynchronizedGroups.Add(group);
                    // The remaining six groups work in pairs of two paths: M600 and M601 join
                    // paths 1 and 3, M800 and M801 join paths 2 and 3, and M888 and M889 join
                    // paths 1 and 2. In each pair the first code is typed SynchroHelp and the
                    // second SynchroCoordinationInProgram.
                    group = new SynchronizedGroup
                    {
                        CanRenumber = false,
                        SameCode = true,
                        SynchronizedType = EnumSynchronizedCodeType.SynchroHelp,
                        SynchroStepEnd = true,
                        SynchronizedCodes = new ObservableCollection<SynchronizedCode>
                        {
                            new SynchronizedCode{PathNumber = 1, Code = "M600"},
                            new SynchronizedCode{PathNumber = 3, Code = "M600"}
                        }
                    };
                    SynchronizedGroups.Add(group);
                    group = new SynchronizedGroup
                    {
                        CanRenumber = false,
                        SameCode = true,
                        SynchronizedType = EnumSynchronizedCodeType.SynchroCoordinationInProgram,
                        SynchroStepEnd = true,
                        SynchronizedCodes = new ObservableCollection<SynchronizedCode>
                        {
                            new SynchronizedCode{PathNumber = 1, Code = "M601"},
                            new SynchronizedCode{PathNumber = 3, Code = "M601"}
                        }
                    };
                    SynchronizedGroups.Add(group);
                    group = new SynchronizedGroup
                    {
                        CanRenumber = false,
                        SameCode = true,
                        SynchronizedType = EnumSynchronizedCodeType.SynchroHelp,
                        SynchroStepEnd = true,
                        SynchronizedCodes = new ObservableCollection<SynchronizedCode>
                        {
                            new SynchronizedCode{PathNumber = 2, Code = "M800"},
                            new SynchronizedCode{PathNumber = 3, Code = "M800"}

                        }
                    };
                    SynchronizedGroups.Add(group);
                    group = new SynchronizedGroup
                    {
                        CanRenumber = false,
                        SameCode = true,
                        SynchronizedType = EnumSynchronizedCodeType.SynchroCoordinationInProgram,
                        SynchroStepEnd = true,
                        SynchronizedCodes = new ObservableCollection<SynchronizedCode>
                        {
                            new SynchronizedCode{PathNumber = 2, Code = "M801"},
                            new SynchronizedCode{PathNumber = 3, Code = "M801"}
                        }
                    };
                    SynchronizedGroups.Add(group);
                    group = new SynchronizedGroup
                    {
                        CanRenumber = false,
                        SameCode = true,
                        SynchronizedType = EnumSynchronizedCodeType.SynchroHelp,
                        SynchroStepEnd = true,
                        SynchronizedCodes = new ObservableCollection<SynchronizedCode>
                        {
                            new SynchronizedCode{PathNumber = 1, Code = "M888"},
                            new SynchronizedCode{PathNumber = 2, Code = "M888"},
                        }
                    };
                    SynchronizedGroups.Add(group);
                    group = new SynchronizedGroup
                    {
                        CanRenumber = false,
                        SameCode = true,
                        SynchronizedType = EnumSynchronizedCodeType.SynchroCoordinationInProgram,
                        SynchroStepEnd = true,
                        SynchronizedCodes = new ObservableCollection<SynchronizedCode>
                        {
                            new SynchronizedCode{PathNumber = 1, Code = "M889"},
                            new SynchronizedCode{PathNumber = 2, Code = "M889"}
                        }
                    };
                    SynchronizedGroups.Add(group);
                }
                // Returns the list built above or on an earlier read.
                return m_SynchronizedGroups;
            }
        }

        public override IList<ToolSystem> ToolSystems
        {
            get
            {
                // One linear tool system, identifier 2 on path 2, referenced by every entry in
                // Positions; all three default presetter formula numbers are 0, matching the empty
                // PresetterFormulas list.
                return this.m_ToolSystems ?? (this.m_ToolSystems = new List<ToolSystem>
                {
                    new ToolSystem
                    {
                        Identifier = 2,
                        Type = EnumToolSystemType.LinearTool,
                        DisplayGroup= 2,
                        DisplayPosition = 1,
                        ImagePath = "Image/Broche_2_1.png",
                        Description = "Broche_2_1",
                        PathNumber = 2,
                        DefaultPresetterXFormulaNumber = 0,
                        DefaultPresetterYFormulaNumber = 0,
                        DefaultPresetterZFormulaNumber = 0
                    },
                });
            }
        }

        public override EnumMachineType DncLibMachineType
        {
            // DncLibMachineType, EnumMachineTemplate, TRIMachineType and MachineSubtype each map
            // this class to its value in a separate enumeration used by another library or
            // service; keeping them consistent matters when adding a sibling machine.
            get { return EnumMachineType.SwissDECO36_9_ISO; }
        }

        public override bool DefaultMachine
        {
            // Fixed true for this class.
            get { return true; }
        }
		
		public override EnumMachineFamily MachineFamily
        {
            get { return EnumMachineFamily.SwissDECO; }
        }

        public override int MastercamId
        {
            // Both Mastercam values are 0 for this machine, although PostProcessor reports
            // Mastercam.
            get { return 0; }
        }

        public override int MastercamBusinessFamilyLicense
        {
            get { return 0; }
        }

        /// <summary>
        /// Fixed motion constants. Acceleration and SuperExactStopAcceleration below repeat the
        /// 2100 and 100 set on every axis in Axes, so changing one set without the other makes
        /// machine-level and axis-level values disagree.
        /// </summary>
        public override double TableSamplingTime
        {
            get { return 0.008; }
        }

        public override double Acceleration
        {
            get { return 2100; }
        }

        public override double SuperExactStopAcceleration
        {
            get { return 100; }
        }

        public override double ChordToleranceContinuousMode
        {
            // The chord and path tolerances for continuous mode are both 0.01, and
            // MaximalAngleContinuousMode is 175.0.
            get { return 0.01; }
        }

        public override double ToleranceContinuousMode
        {
            get { return 0.01; }
        }

        public override double MaximalAngleContinuousMode
        {
            get { return 175.0; }
        }

        public override bool MustDeactivatedNe9
        {
            get
            {
                // Fixed true for this class.
                return true;
            }
        }

        public override EnumPostProcessor PostProcessor
        {
            get { return EnumPostProcessor.Mastercam; }
        }

        #region Channels and MCode

        public override IList<Channel> Channels
        {
            get
            {
                // Starts empty and is kept across reads.
                return m_Channels ?? (m_Channels = new List<Channel>());
            }
        }

        public override IDictionary<long, List<MCodeChannel>> MCodes
        {
            get
            {
                // Caches whatever InitializeMCodes returns on the first read; with the override
                // below that is an empty dictionary, so no M-code is mapped to a channel unless a
                // caller adds one.
                return m_MCodes ?? (m_MCodes = InitializeMCodes());
            }
        }

        #endregion Channels and MCode

        public override IDictionary<long, List<MCodeChannel>> InitializeMCodes()
        {
            // Returns a new empty dictionary on each call; only the MCodes property caches it.
            return new Dictionary<long, List<MCodeChannel>>();
        }

        public override IDictionary<int, double> MachineVariables
        {
            get
            {
                // Filled on the first read from the inherited InitMachineVariables and then
                // reused.
                return m_MachineVariables ?? (m_MachineVariables = InitMachineVariables());
            }
        }

        public override double DefaultWorkingDiameterCAxis
        {
            // Fixed values: a default working diameter of 0.0 for the C axis and a tool call time
            // of 0.14.
            get { return 0.0; }
        }

        public override double ToolCallTime
        {
            get { return 0.14; }
        }

        public override IList<ToolsReferencePointGeometry> ToolsReferencePointGeometries
        {
            get
            {
                // Starts empty and is kept across reads.
                return m_ToolsReferencePointGeometries ?? (m_ToolsReferencePointGeometries = new List<ToolsReferencePointGeometry>());


            }
        }

        public override string MachineTreeFileName
        {
            get
            {
                // Returns null, so callers that read a tree file name must handle its absence.
                return null;
            }
        }

        public override double MaxAngularAcceleration
        {
            // Fixed limits for angular motion: acceleration 1000.0 and speed 100.0.
            get { return 1000.0; }
        }

        public override double MaxAngularSpeed
        {
            get { return 100.0; }
        }

        public override EnumMachineTemplates EnumMachineTemplate
        {
            get
            {
                return EnumMachineTemplates.SWISSDECO36_G_ISO;
            }
        }

        public override SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType TRIMachineType
        {
            get
            {
                return SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.SWISSDECO36_G_ISO;
            }
        }

        public override EnumMachineSubtype ParentMachineSubtype
        {
            get
            {
                // Reports no parent subtype; MachineSubtype below gives this class's own subtype.
                return EnumMachineSubtype.None;
            }
        }

        public override EnumMachineSubtype MachineSubtype
        {
            get
            {
                return EnumMachineSubtype.SwissDECO36_9G_ISO;
            }
        }

        protected override IDictionary<string, Action<List<double>, List<object>>> InitMachineConfigurationRules()
        {
            // Starts from the base rules and adds one entry; IDictionary.Add throws
            // ArgumentException if the base has already registered the key "BushType1", instead of
            // silently replacing it.
            IDictionary<string, Action<List<double>, List<object>>> BaseDictionnary = base.InitMachineConfigurationRules();
            BaseDictionnary.Add("BushType1", new Action<List<double>, List<object>>(BushTypeRule));
            return BaseDictionnary;
        }

        protected void BushTypeRule(List<double> _Value, List<object> _ValueToModified)
        {
            // Both lists must hold at least one element; only the first element of each is read,
            // and any others are ignored. A null list fails earlier, on Count, with a
            // NullReferenceException instead of this message.
            if (_Value.Count == 0 || _ValueToModified.Count == 0)
            {
                throw new Exception("For this rule, the two lists must not be null and must both contain 1 element");
            }

            // The first number selects the case below by exact double equality, so a value such as
            // 2.0000001 matches no case.
            double argValue = _Value.ElementAt(0);
            // The as cast yields null for any other type instead of throwing, which the check
            // below turns into its own exception.
            Axis argValueToModified = _ValueToModified.ElementAt(0) as Axis;
            if (argValueToModified == null)
            {
                throw new Exception("Wrong element type present in the second list, must be an Axis.");
            }

            // Every case keeps LimitPositionMax = ReferenceMachine + 0.4 and LimitPositionMin =
            // SecondReferenceMachine − 0.4, the same 0.4 margin the linear axes use in Axes.
            // Values 2.0 and 4.0 give identical results: references 478 and 171 and limits 170.6
            // to 478.4.
            if (argValue == 2.0)
            {
                argValueToModified.ReferenceMachine = 478;
                argValueToModified.SecondReferenceMachine = 171;
                argValueToModified.LimitPositionMax = 478.4;
                argValueToModified.LimitPositionMin = 170.6;
                return;
            }

            // Either 3.0 or 3.1 gives references 73 and −29, so an axis passed with _Value {3.1}
            // ends with limits −29.4 to 73.4.
            if (argValue == 3.0 || argValue == 3.1)
            {
                argValueToModified.ReferenceMachine = 73;
                argValueToModified.SecondReferenceMachine = -29;
                argValueToModified.LimitPositionMax = 73.4;
                argValueToModified.LimitPositionMin = -29.4;
                return;
            }

            if (argValue == 4.0)
            {
                argValueToModified.ReferenceMachine = 478;
                argValueToModified.SecondReferenceMachine = 171;
                argValueToModified.LimitPositionMax = 478.4;
                argValueToModified.LimitPositionMin = 170.6;
                return;
            }

            // 100.0 combines the upper values of case 2.0 with the lower values of case 3.0,
            // giving the widest range: −29.4 to 478.4. Any value matching none of these cases
            // returns without touching the axis.
            if (argValue == 100.0)
            {
                argValueToModified.ReferenceMachine = 478;
                argValueToModified.SecondReferenceMachine = -29;
                argValueToModified.LimitPositionMax = 478.4;
                argValueToModified.LimitPositionMin = -29.4;
                return;
            }

        }

        public override bool HasMachx
        {
            // Fixed true for this class.
            get { return true; }
        }

        /// <summary>
        /// Machine ACB+ 
        /// </summary>
        public override IList<string> ACBPlusFunctionPossibleAxes
        {
            get
            {
                // A new list is built on every read, so a caller can change the returned list
                // without affecting later reads.
                return new List<string>
                {
                    "XA1",
                    "XA2",
                    "X2",
                    "B2",
                    "ZA1",
                    "ZA2",
                };
            }
        }
    }
}

/*
 * Describes one two-path Swiss-type machine to the rest of the program as a set of MachineBase
 * overrides: axes, spindles, channels, tool systems, magazine locations and positions,
 * synchronized codes, motion constants and type identifiers. Most collections are built on first
 * read into a backing field and the same instance is returned afterwards, so changes made by
 * callers last for the life of the machine object. The lists refer to one another by matching
 * values: spindles and C axes name each other, channels name their material spindle, positions
 * point to tool systems by identifier and repeat the location rectangles. The one configuration
 * rule added here, keyed "SB", rewrites the references and limits of an Axis handed to it, chosen
 * by a numeric bush type.
 */
namespace TISIS.Machines.SwissDT13_5
{
    #region Using directives ----------------------------------------------------

    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;

    using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
    using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDT13_5;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13_5;
    using Obnotec.TISIS.Common;
    using Obnotec.TISIS.Common.License;
    using Obnotec.TISIS.Common.Model;
    using Obnotec.TISIS.Database;
    using Obnotec.TISIS.Database.ArticleRules;
    using Obnotec.TISIS.Database.Model;
    using Obnotec.TISIS.ISOAnalyzer.Data.Features;

    using ISOTextEditor.Data;

    using TISIS.MachineBackend.Common.Enums;

    using static SolroTro.ServiceInterface.DataModel.MachineInfos;

    #endregion

    /// <summary>
    /// Exported under the IMachine contract, so a composition container that imports IMachine
    /// instances picks up this class without any explicit registration elsewhere.
    /// </summary>
    [Export(typeof(IMachine))]
    public class SwissDT13_5 : MachineBase
    {
        #region Constructors and destructor

        /// <summary>
        /// The container builds the export through this parameterless constructor. All state is
        /// created lazily by the property getters rather than here.
        /// </summary>
        public SwissDT13_5()
        {
        }

        #endregion

        #region Propriétés

        /// <summary>
        /// The rules object is created on the first read and then reused, so every caller shares
        /// one DT13_5ArticleRules instance.
        /// </summary>
        public override ArticleRulesBase ArticleRules => m_ArticleRules ?? (m_ArticleRules = new DT13_5ArticleRules());

        /// <summary>
        /// Seven axes split across two paths: X, Y, Z1 and C1 on path 1, and X, Z2 and C2 on path
        /// 2. The UsualName together with PathNumber separates the two X entries.
        /// </summary>
        public override IList<Axis> Axes
        {
            get
            {
                // The list is built only when the backing field is null. After that, edits to an
                // axis, including those made by the "SB" rule below, change this same cached
                // instance.
                return m_Axes ?? (m_Axes = new List<Axis>
                {
                    new Axis
                    {
                        // IsDiameterAxis marks X as programmed in diameter. IncrementalName is the
                        // address letter for incremental moves on this axis (U for X, V for Y, W
                        // for Z, H for C), and the same letters are reused on the second path.
                        UsualName = "X", 
                        TableName = "X", Name = "XP1", 
                        Type = EnumAxisType.Linear,
                        ReferenceProgram = 20d, ReferenceMachine = 140d, SecondReferenceMachine = 140d,
                        LimitPositionMin = 52d, LimitPositionMax = 141d, RapidFeedSpeed = 20000d, 
                        Direction = EnumAxisDirection.X, IsDiameterAxis = true, 
                        IsProgrammable = true, PathNumber = 1, IncrementalName = "U"
                    },
                    new Axis
                    {
                        UsualName = "Y", TableName = "Y", Name = "YP1", 
                        Type = EnumAxisType.Linear,
                        ReferenceProgram = 0d, ReferenceMachine = 25d, SecondReferenceMachine = 25d, 
                        LimitPositionMin = -13d, LimitPositionMax = 195d, RapidFeedSpeed = 20000d, 
                        Direction = EnumAxisDirection.Y, IsDiameterAxis = false, 
                        IsProgrammable = true, PathNumber = 1, IncrementalName = "V"
                    },
                    new Axis
                    {
                        UsualName = "Z1", TableName = "Z1", Name = "Z1P1", 
                        Type = EnumAxisType.Linear,
                        ReferenceProgram = 0d, ReferenceMachine = 325d, SecondReferenceMachine = 140d, 
                        LimitPositionMin = 139.5, LimitPositionMax = 325.5, RapidFeedSpeed = 20000d, 
                        Direction = EnumAxisDirection.Z, IsDiameterAxis = false, 
                        IsProgrammable = true, PathNumber = 1, IncrementalName = "W"
                    },
                    new Axis
                    {
                        UsualName = "X", TableName = "X", Name = "XP1", 
                        Type = EnumAxisType.Linear,
                        ReferenceProgram = 20d, ReferenceMachine = 0d, SecondReferenceMachine = 0d, 
                        LimitPositionMin = -0.5, LimitPositionMax = 261.5, RapidFeedSpeed = 20000d, 
                        Direction = EnumAxisDirection.X, IsDiameterAxis = true, 
                        IsProgrammable = true, PathNumber = 2, IncrementalName = "U"
                    },
                    new Axis
                    {
                        UsualName = "Z2", TableName = "Z2", Name = "Z1P1", 
                        Type = EnumAxisType.Linear,
                        ReferenceProgram = 0d, ReferenceMachine = 303d, SecondReferenceMachine = 303d, 
                        LimitPositionMin = 29d, LimitPositionMax = 303.5, RapidFeedSpeed = 20000d, 
                        Direction = EnumAxisDirection.Z, IsDiameterAxis = false, 
                        IsProgrammable = true, PathNumber = 2, IncrementalName = "W"
                    },
                    new Axis
                    {
                        UsualName = "C1", TableName = "C1", Name = "C1P1", 
                        Type = EnumAxisType.RotaryAxis, 
                        Direction = EnumAxisDirection.C,
                        ReferenceProgram = 0d, ReferenceMachine = 0d, SecondReferenceMachine = 0d, 
                        LimitPositionMin = 0, LimitPositionMax = 0, RapidFeedSpeed = 2880000d, 
                        IsDiameterAxis = false, IsProgrammable = true, PathNumber = 1,
                        IncrementalName = "H", AssociateSpindleName = "S1"
                    },
                    new Axis
                    {
                        UsualName = "C2", TableName = "C2", Name = "C1P1", 
                        Type = EnumAxisType.RotaryAxis, 
                        Direction = EnumAxisDirection.C,
                        ReferenceProgram = 0d, ReferenceMachine = 0d, SecondReferenceMachine = 0d, 
                        LimitPositionMin = 0, LimitPositionMax = 0, RapidFeedSpeed = 2880000d, 
                        IsDiameterAxis = false, IsProgrammable = true, PathNumber = 2,
                        IncrementalName = "H", AssociateSpindleName = "S4"
                    },
                });
            }
        }
        
        /// <summary>
        /// Cached like the other members. Language below passes this same instance in, so the
        /// language and the machine share one features object.
        /// </summary>
        public override FeaturesManagementBase FeatureManagement => m_FeatureManagement ?? (m_FeatureManagement = new FeaturesManagementSwissDT13_5());

        /// <summary>
        /// This model is always reported as an existing machine.
        /// </summary>
        public override bool IsExistingMachine => true;

        /// <summary>
        /// Unlike most members, this getter caches nothing, so every read builds a new
        /// SwissDT13_5ISO. It still wraps the one cached FeatureManagement instance.
        /// </summary>
        public override ILanguage Language => new SwissDT13_5ISO(2,FeatureManagement);

        /// <summary>
        /// The machine is tied to the MachineModule4 license option.
        /// </summary>
        public override EnumLicenseOptions LicenseOption => EnumLicenseOptions.MachineModule4;

        /// <summary>
        /// Eleven drawing rectangles for the magazines. MG1 to MG7 are 156 by 320 and step right by
        /// their width from X 88 (88, 244, 400 … 1024), so neighbours touch edge to edge. MG8 to
        /// MG11 are 252 by 520 and step left by 252 from X 853 (853, 601, 349, 97).
        /// </summary>
        public override IList<Location> Locations
        {
            get
            {
                return m_Locations ?? (m_Locations = new List<Location>
                {
                    // Magasin primaire : X 88 Y 80 W 156 H 320
                    new Location
                    {
                        LocationReference = "MG1", LocationDescription = "Magasin 1",
                        LocationDrawX = 88, LocationDrawY = 80, WidthRectangle = 156, HeightRectangle = 320
                    },
                    // Magasin primaire : X 244 Y 80 W 156 H 320
                    new Location { LocationReference = "MG2", LocationDescription = "Magasin 2",LocationDrawX = 244, LocationDrawY = 80, WidthRectangle = 156, HeightRectangle = 320 },
                    new Location { LocationReference = "MG3", LocationDescription = "Magasin 3",LocationDrawX = 400, LocationDrawY = 80, WidthRectangle = 156, HeightRectangle = 320 },
                    new Location { LocationReference = "MG4", LocationDescription = "Magasin 4",LocationDrawX = 556, LocationDrawY = 80, WidthRectangle = 156, HeightRectangle = 320 },
                    new Location { LocationReference = "MG5", LocationDescription = "Magasin 5",LocationDrawX = 712, LocationDrawY = 80, WidthRectangle = 156, HeightRectangle = 320 },
                    new Location { LocationReference = "MG6", LocationDescription = "Magasin 6",LocationDrawX = 868, LocationDrawY = 80, WidthRectangle = 156, HeightRectangle = 320 },
                    new Location { LocationReference = "MG7", LocationDescription = "Magasin 7",LocationDrawX = 1024, LocationDrawY = 80, WidthRectangle = 156, HeightRectangle = 320 },
                    new Location { LocationReference = "MG8", LocationDescription = "Magasin 8",LocationDrawX = 853, LocationDrawY = 80, WidthRectangle = 252, HeightRectangle = 520 },
                    new Location { LocationReference = "MG9", LocationDescription = "Magasin 9",LocationDrawX = 601, LocationDrawY = 80, WidthRectangle = 252, HeightRectangle = 520 },
                    new Location { LocationReference = "MG10", LocationDescription = "Magasin 10", LocationDrawX = 349, LocationDrawY = 80, WidthRectangle = 252, HeightRectangle = 520 },
                    new Location { LocationReference = "MG11", LocationDescription = "Magasin 11", LocationDrawX = 97, LocationDrawY = 80, WidthRectangle = 252, HeightRectangle = 520 }
                });
            }
        }

        /// <summary>
        /// Two functionalities are switched on. A functionality absent from this dictionary has no
        /// entry at all rather than a false value.
        /// </summary>
        public override IDictionary<EnumFunctionalitiesType, bool> MachineFunctionalities
        {
            get
            {
                return m_MachineFunctionalities ?? (m_MachineFunctionalities = new Dictionary<EnumFunctionalitiesType, bool>
                {
                    { EnumFunctionalitiesType.HardnessTesting, true },
                    { EnumFunctionalitiesType.OpenPoleMagazine, true }
                });
            }
        }

        /// <summary>
        /// Four switches stored as key and string-value pairs, each "false" by default. Values are
        /// text, so readers must parse them.
        /// </summary>
        public override IList<MachineParameter> MachineParameters
        {
            get
            {
                return m_MachineParameters ?? (m_MachineParameters = new List<MachineParameter>
                {
                    new MachineParameter
                    {
                        Key = "MAIN_SPINDLE_SENSE_ROTATION_CHANGE",
                        Value = "false"
                    },
                    new MachineParameter
                    {
                        Key = "SUB_SPINDLE_SENSE_ROTATION_CHANGE",
                        Value = "false"
                    },
                    new MachineParameter
                    {
                        Key = "VDI_SENSE_ROTATION_CHANGE",
                        Value = "false"
                    },
                    new MachineParameter
                    {
                        Key = "C_AXIS_INVERSION",
                        Value = "false"
                    }
                });
            }
        }

        /// <summary>
        /// One Position per magazine location, with the same corner and size as the matching
        /// Location entry. Changing a rectangle in Locations therefore means changing it here too.
        /// </summary>
        public override IList<Position> Positions
        {
            get
            {
                // Number is built as the tool system identifier followed by the slot index: 11 to
                // 17 for tool system 1 and 51 to 54 for tool system 5. DisplayPosition restarts at
                // 1 for each tool system.
                return m_Positions ?? (m_Positions = new List<Position>
                {
                    // Magasin 1 sur le taillant 1
                    new Position
                    {
                        // In the first group only MachineCoordinateY changes, in steps of 38 from
                        // -38 at MG1 through 0 at MG2 to 190 at MG7. In the second group X steps
                        // by 76 (200, 276, 352, 428), while Y stays at 0 and Z at 175.
                        ToolSystemIdentifier = 1, Number = 11, Description = "Position MG1/1", DisplayPosition = 1,
                        Height = 320, Width = 156, YCorner = 80, XCorner = 88,
                        MachineCoordinateX = 0, MachineCoordinateY = -38, MachineCoordinateZ = 0
                    },
                    new Position
                    {
                        ToolSystemIdentifier = 1, Number = 12, Description = "Position MG2/1", DisplayPosition = 2,
                        Height = 320, Width = 156, YCorner = 80, XCorner = 244,
                        MachineCoordinateX = 0, MachineCoordinateY = 0, MachineCoordinateZ = 0
                    },
                    new Position
                    {
                        ToolSystemIdentifier = 1, Number = 13, Description = "Position MG3/1", DisplayPosition = 3,
                        Height = 320, Width = 156, YCorner = 80, XCorner = 400,
                        MachineCoordinateX = 0, MachineCoordinateY = 38, MachineCoordinateZ = 0
                    },
                    new Position
                    {
                        ToolSystemIdentifier = 1, Number = 14, Description = "Position MG4/1", DisplayPosition = 4,
                        Height = 320, Width = 156, YCorner = 80, XCorner = 556,
                        MachineCoordinateX = 0, MachineCoordinateY = 76, MachineCoordinateZ = 0
                    },
                    new Position
                    {
                        ToolSystemIdentifier = 1, Number = 15, Description = "Position MG5/1", DisplayPosition =5,
                        Height = 320, Width = 156, YCorner = 80, XCorner = 712,
                        MachineCoordinateX = 0, MachineCoordinateY = 114, MachineCoordinateZ = 0
                    },
                    new Position
                    {
                        ToolSystemIdentifier = 1, Number = 16, Description = "Position MG6/1", DisplayPosition = 6,
                        Height = 320, Width = 156, YCorner = 80, XCorner = 868,
                        MachineCoordinateX = 0, MachineCoordinateY = 152, MachineCoordinateZ = 0
                    },
                    new Position
                    {
                        ToolSystemIdentifier = 1, Number = 17, Description = "Position MG7/1", DisplayPosition = 7,
                        Height = 320, Width = 156, YCorner = 80, XCorner = 1024,
                        MachineCoordinateX = 0, MachineCoordinateY = 190, MachineCoordinateZ = 0
                    },
                    // Magasin secondaire sur le taillant 5
                    new Position
                    {
                        ToolSystemIdentifier = 5, Number = 51, Description = "Position MG8/5", DisplayPosition = 1,
                        Height = 520, Width = 252, YCorner = 80, XCorner = 853,
                        MachineCoordinateX = 200, MachineCoordinateY = 0, MachineCoordinateZ = 175
                    },
                    new Position
                    {
                        ToolSystemIdentifier = 5, Number = 52, Description = "Position MG9/5", DisplayPosition = 2,
                        Height = 520, Width = 252, YCorner = 80, XCorner = 601,
                        MachineCoordinateX = 276, MachineCoordinateY = 0, MachineCoordinateZ = 175
                    },
                    new Position
                    {
                        ToolSystemIdentifier = 5, Number = 53, Description = "Position MG10/5", DisplayPosition = 3,
                        Height = 520, Width = 252, YCorner = 80, XCorner = 349,
                        MachineCoordinateX = 352, MachineCoordinateY = 0, MachineCoordinateZ = 175
                    },
                    new Position
                    {
                        ToolSystemIdentifier = 5, Number = 54, Description = "Position MG11/5",DisplayPosition = 4,
                        Height = 520, Width = 252, YCorner = 80, XCorner = 97,
                        MachineCoordinateX = 428, MachineCoordinateY = 0, MachineCoordinateZ = 175
                    }
                });
            }
        }

        /// <summary>
        /// No presetter formulas exist for this machine. An empty list is cached so that callers
        /// get a non-null collection they can add to.
        /// </summary>
        public override IList<PresetterFormula> PresetterFormulas
        {
            get { return m_PresetterFormulas ?? (m_PresetterFormulas = new List<PresetterFormula>()); }
        }

        /// <summary>
        /// Two material spindles and two others. S1 (path 1) pairs with axis C1 and S4 (path 2)
        /// pairs with C2, matching AssociateSpindleName on those axes. S11 and S51 carry no
        /// associated axis.
        /// </summary>
        public override IList<Spindle> Spindles
        {
            get
            {
                return m_Spindles ?? (m_Spindles = new List<Spindle>
                {
                    new Spindle
                    {
                        // The speed range is symmetric around zero, at ±15000 for the material
                        // spindles and ±10000 for S11 and S51.
                        UsualName = "S1", Name = "S1",
                        SpindleTableName = "S1", MinimumRotationSpeed = -15000, MaximumRotationSpeed = 15000,
                        Number = 1,
                        PathNumber = 1, AssociateRotaryAxisName = "C1", SpindleType = EnumSpindleType.Material
                    },
                    new Spindle {
                        UsualName = "S4", Name = "S4",
                        SpindleTableName = "S4", MinimumRotationSpeed = -15000, MaximumRotationSpeed = 15000,
                        Number = 4,
                        PathNumber = 2, AssociateRotaryAxisName = "C2", SpindleType = EnumSpindleType.Material
                    },

                    new Spindle
                    {
                        UsualName = "S11", Name = "S11",
                        SpindleTableName = "S11", MinimumRotationSpeed = -10000, MaximumRotationSpeed = 10000,
                        Number = 11,
                        PathNumber = 1, SpindleType = EnumSpindleType.None
                    },
                    new Spindle {
                        UsualName = "S51", Name = "S51",
                        SpindleTableName = "S51", MinimumRotationSpeed = -10000, MaximumRotationSpeed = 10000,
                        Number = 51,
                        PathNumber = 2, SpindleType = EnumSpindleType.None
                    },
                });
            }
        }
        
        /// <summary>
        /// Two global groups of codes that both paths must reach together. Each code is listed once
        /// per path, so a code appears exactly twice in its group.
        /// </summary>
        public override IList<SynchronizedGroup> SynchronizedGroups
        {
            get 
            {
                // Unlike the other getters, this one builds the groups in a block rather than in a
                // single expression.
                if (m_SynchronizedGroups == null)
                {
                    // The field has to be assigned before the Add calls below. Those calls go back
                    // through this property, and they return this list only because the field is
                    // already non-null.
                    m_SynchronizedGroups = new List<SynchronizedGroup>();

                    // First group: M99, M00 and M30, with CanRenumber false. SameCode requires
                    // both paths to use the identical code.
                    var synchronizedGroup = new SynchronizedGroup
                    {
                        CanRenumber = false,
                        SameCode = true,
                        SynchronizedType = EnumSynchronizedCodeType.GLOBAL,
                        SynchroStepEnd = true
                    };

                    synchronizedGroup.SynchronizedCodes = new System.Collections.ObjectModel.ObservableCollection<SynchronizedCode>
                    {
                        new SynchronizedCode{ PathNumber = 1, Code = "M99" },
                        new SynchronizedCode{ PathNumber = 2, Code = "M99" },
                        new SynchronizedCode{ PathNumber = 1, Code = "M00" },
                        new SynchronizedCode{ PathNumber = 2, Code = "M00" },
                        new SynchronizedCode{ PathNumber = 1, Code = "M30" },
                        new SynchronizedCode{ PathNumber = 2, Code = "M30" }
                    };

                    // Reads the property, which returns the list just stored in the backing field,
                    // and appends to it.
                    SynchronizedGroups.Add(synchronizedGroup);

                    // Second group: G04 on both paths. It differs from the first only in allowing
                    // renumbering.
                    synchronizedGroup = new SynchronizedGroup
                    {
                        CanRenumber = true,
                        SameCode = true,
                        SynchronizedType = EnumSynchronizedCodeType.GLOBAL,
                        SynchroStepEnd = true
                    };

                    synchronizedGroup.SynchronizedCodes = new System.Collections.ObjectModel.ObservableCollection<SynchronizedCode>
                    {
                        new SynchronizedCode{ PathNumber = 1, Code = "G04" },
                        new SynchronizedCode{ PathNumber = 2, Code = "G04" }
                    };

                    SynchronizedGroups.Add(synchronizedGroup);
                }

                // Later reads skip the block and return the cached list, including any groups
                // callers have added.
                return m_SynchronizedGroups;
            }
        }

        /// <summary>
        /// Two tool systems with identifiers 1 and 5, one per path. The identifiers are the values
        /// that Positions uses in ToolSystemIdentifier, so the two must change together.
        /// </summary>
        public override IList<ToolSystem> ToolSystems
        {
            get
            {
                return m_ToolSystems ?? (m_ToolSystems = new List<ToolSystem>
                {
                    new ToolSystem
                    {
                        // DisplayGroup puts each tool system in its own group, with the system at
                        // position 1 within that group.
                        Identifier = 1,
                        Type = EnumToolSystemType.XY_LEFT_RH,
                        DisplayGroup = 1, DisplayPosition = 1,
                        ImagePath = "ToolSystems/XY_LEFT_RH.png",
                        Description = "Système chanfreinage DT13 en face d' (tête 1)", PathNumber = 1
                    },
                    new ToolSystem
                    {
                        Identifier = 5,
                        Type = EnumToolSystemType.XY_LEFT_RH,
                        DisplayGroup = 2, DisplayPosition = 1,
                        ImagePath = "ToolSystems/XY_LEFT_RH.png",
                        Description = "Système chanfreinage DT13 en face de (tête 2)", PathNumber = 2
                    },
                });
            }
        }
        #endregion

        #region MachineBase imlementation

        /// <summary>
        /// The next members are fixed type identifiers. They map this class to the matching entries
        /// of the machine-type enumerations used by the DNC library and the rest of the program.
        /// </summary>
        public override Obnotec.DNCLib.EnumMachineType DncLibMachineType => Obnotec.DNCLib.EnumMachineType.SWISSDT13_5;

        public override EnumMachineTemplates EnumMachineTemplate => EnumMachineTemplates.DT13_5;

        public override EnumMachineType TRIMachineType => EnumMachineType.DT13_5;

        public override Obnotec.DNCLib.EnumMachineSubtype ParentMachineSubtype => Obnotec.DNCLib.EnumMachineSubtype.None;

        public override Obnotec.DNCLib.EnumMachineSubtype MachineSubtype => Obnotec.DNCLib.EnumMachineSubtype.SwissDT13_5;

        /// <summary>
        /// Reported as the default machine.
        /// </summary>
        public override bool DefaultMachine => true;

        public override EnumMachineFamily MachineFamily => EnumMachineFamily.SwissDT;

        /// <summary>
        /// Both integer identifiers below are zero for this model.
        /// </summary>
        public override int MastercamId => 0;

        public override int MastercamBusinessFamilyLicense => 0;

        /// <summary>
        /// Constants used for motion and timing. They are returned as plain literals, with no
        /// conversion done here.
        /// </summary>
        public override double TableSamplingTime => 0.008d;

        public override double Acceleration => 2500;

        /// <summary>
        /// Reuses Acceleration, so changing that value also changes the super exact stop
        /// acceleration.
        /// </summary>
        public override double SuperExactStopAcceleration => Acceleration;

        public override double MaxAngularAcceleration => 1000;

        public override double MaxAngularSpeed => 100;

        /// <summary>
        /// Continuous-mode chord tolerance, general tolerance and maximal angle, in that order.
        /// </summary>
        public override double ChordToleranceContinuousMode => 0.01;

        public override double ToleranceContinuousMode => 0.01;

        public override double MaximalAngleContinuousMode => 175;

        /// <summary>
        /// No post-processor is selected.
        /// </summary>
        public override EnumPostProcessor PostProcessor => EnumPostProcessor.None;

        /// <summary>
        /// One channel per path. Each names its material spindle and the last spindle number, which
        /// match S1 (number 1) and S4 (number 4) in Spindles.
        /// </summary>
        public override IList<Channel> Channels
        {
            get
            {
                return m_Channels ?? (m_Channels = new List<Channel>()
                {
                    new Channel
                    {
                        ChannelNumber = 1, MaterialSpindleName = "S1", LastSpindleNumber = 1
                    }, 
                    new Channel
                    {
                        ChannelNumber = 2, MaterialSpindleName = "S4", LastSpindleNumber = 4
                    }
                });
            }
        }

        /// <summary>
        /// Keyed by a long, with a list of channels per entry. The dictionary is built once by
        /// InitializeMCodes on first read and then cached.
        /// </summary>
        public override IDictionary<long, List<Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture.MCodeChannel>> MCodes
        {
            get { return m_MCodes ?? (m_MCodes = InitializeMCodes()); }
        }

        /// <summary>
        /// Built once by InitMachineVariables on first read and then cached, keyed by integer
        /// variable number.
        /// </summary>
        public override IDictionary<int, double> MachineVariables
        {
            get { return m_MachineVariables ?? (m_MachineVariables = InitMachineVariables()); }
        }

        /// <summary>
        /// One reference point per channel, both at the origin 0, 0, 0.
        /// </summary>
        public override IList<ToolsReferencePointGeometry> ToolsReferencePointGeometries
        {
            get
            {
                return m_ToolsReferencePointGeometries ?? (m_ToolsReferencePointGeometries = new List<ToolsReferencePointGeometry>
                {
                    new ToolsReferencePointGeometry
                    {
                        OriginX = 0d, OriginY = 0d, OriginZ = 0d, Channel = 1
                    },
                    new ToolsReferencePointGeometry
                    {
                        OriginX = 0d, OriginY = 0d, OriginZ = 0d, Channel = 2
                    }
                });
            }
        }

        /// <summary>
        /// This machine has no tree file name.
        /// </summary>
        public override string MachineTreeFileName => null;

        /// <summary>
        /// Starts from the rules supplied by the base class and adds the "SB" rule. Under the
        /// IDictionary contract, Add throws if that key is already present, rather than replacing
        /// it.
        /// </summary>
        protected override IDictionary<string, Action<List<double>, List<object>>> InitMachineConfigurationRules()
        {
            IDictionary<string, Action<List<double>, List<object>>> returValue = base.InitMachineConfigurationRules();

            returValue.Add("SB", BushTypeRule);

            return returValue;
        }

        /// <summary>
        /// Reads only the first element of each list: _Value[0] is the bush type, and
        /// _ValueToModified[0] must be an Axis. Any further elements are ignored.
        /// </summary>
        protected void BushTypeRule(List<double> _Value, List<object> _ValueToModified)
        {
            // Either list being empty is treated as a launch error. Checking here avoids an index
            // exception on the two reads below.
            if (_Value.Count == 0 || _ValueToModified.Count == 0)
                throw new Exception("Erreur dans le lancement de la règle de configuration machine pour le type de lunette pivotante");

            var bushType = _Value[0];
            // The cast with "as" yields null for any object that is not an Axis, and that case is
            // rejected right after.
            var xP1 = _ValueToModified[0] as Axis;
            if (xP1 == null)
                throw new Exception("La caractéristique modifiée par la règle n'est pas du type correct");
            // Each branch sets LimitPositionMax to ReferenceMachine + 0.5 and LimitPositionMin to
            // SecondReferenceMachine − 0.5. For example, type 0 gives 325 and 48 as references and
            // 325.5 and 47.5 as limits. Bush types not listed leave the axis unchanged, and no
            // exception is raised.
            if (bushType == 0) // Avance
            {
                xP1.ReferenceMachine = 325.0;
                xP1.SecondReferenceMachine = 48.0;
                xP1.LimitPositionMax = 325.5;
                xP1.LimitPositionMin = 47.5;
            }
            else if (bushType == 2) // Recule
            {
                // These values are the same as the defaults given to the axis named Z1 in Axes.
                xP1.ReferenceMachine = 325.0;
                xP1.SecondReferenceMachine = 140.0;
                xP1.LimitPositionMax = 325.5;
                xP1.LimitPositionMin = 139.5;
            }
            else if (bushType == 3 || bushType == 3.1) // Pivotante
            {
                xP1.ReferenceMachine = 10.0;
                xP1.SecondReferenceMachine = -20.0;
                xP1.LimitPositionMax = 10.5;
                xP1.LimitPositionMin = -20.5;
            }
            else if (bushType == 100) // Sans lunette
            {
                xP1.ReferenceMachine = 325.0;
                xP1.SecondReferenceMachine = -20.0;
                xP1.LimitPositionMax = 325.5;
                xP1.LimitPositionMin = -20.5;
            }
        }

        /// <summary>
        /// A C-axis default working diameter of zero.
        /// </summary>
        public override double DefaultWorkingDiameterCAxis => 0d;

        /// <summary>
        /// Fixed time for a tool call.
        /// </summary>
        public override double ToolCallTime => 0.14d;

        /// <summary>
        /// The material is not treated as right to left.
        /// </summary>
        public override bool IsRightToLeftMaterial => false;

        /// <summary>
        /// Lists axis usual names in the order they appear in Axes: X and Z1 for path 1, then X and
        /// Z2 for path 2. A new list is built on every read, so additions to it are not kept.
        /// </summary>
        public override IList<string> ACBPlusFunctionPossibleAxes => new List<string> { "X", "Z1", "X", "Z2", };
        #endregion
    }
}

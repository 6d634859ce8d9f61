/*
 * Describes one two-path Swiss-type lathe to the rest of the program. It is exported as an
 * IMachine and overrides MachineBase to supply axes, spindles, tool positions, drawing locations,
 * tool systems, channels, synchronized codes and motion constants. Most list and dictionary
 * properties build their data on first read into an inherited field and return that same instance
 * afterwards, so changes made by callers persist. The constructor reads Spindles, which triggers
 * that lazy build, and then may append an extra spindle. The base configuration rules gain one
 * entry, CH1_0, which rewrites an axis's reference and limit values from a numeric setting.
 */
using System;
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
using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissNano7;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissNano7;
using TISIS.ExtendedOption;
using TISIS.ExtendedOption.Data;
using TISIS.MachineBackend.Common.Enums;
using Axis = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis;
using Spindle = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle;
using System.Resources;

namespace TISIS.Machines.SwissNano7
{
    /// <summary>
    /// The MEF Export attribute publishes this class under the IMachine contract, so a composition
    /// container that imports IMachine picks it up without any direct reference to this type.
    /// </summary>
    [Export(typeof(IMachine))]
    public class SwissNano7 : MachineBase
    {
        #region Constructor

        /// <summary>
        /// Runs after the MachineBase constructor. The only work here depends on a licensed
        /// extended option, so the spindle count differs between installations: four without the
        /// option and five with it.
        /// </summary>
        public SwissNano7()
        {
            // When the option is off, nothing is added and Spindles keeps only the four entries
            // from its lazy initializer.
            if (OptionManager.InstanceOf.IsOptionActivated(EnumExtendedOption.S31_SWISSNANO7))
            {
                // Reading Spindles first builds and caches the four default spindles, and SP100 is
                // appended to that cached list. It therefore sits at index 4, after SP41. Unlike
                // the other spindles it sets no AssociateRotaryAxisName, so no entry in Axes
                // refers to it.
                Spindles.Add(new Spindle()
                {
                    UsualName = "SP100",
                    Name = "SP100",
                    SpindleTableName = "SP100",
                    MinimumRotationSpeed = -6000,
                    MaximumRotationSpeed = 6000,
                    Number = 31,
                    PathNumber = 2,
                    SpindleType = EnumSpindleType.MainSpindleTransferWithCounterSpindle
                });
            }
        }

        #endregion

        #region MachineBase implementation

        /// <summary>
        /// Created on first read and cached in m_ArticleRules, so every caller shares one rules
        /// instance.
        /// </summary>
        public override ArticleRulesBase ArticleRules => m_ArticleRules ?? (m_ArticleRules = new SwissNano7ArticleRules());

        /// <summary>
        /// Lists ten axes: linear Z, X and Y for path 1 and path 2, two main rotary axes, and two
        /// collector axes. Each rotary entry names its spindle in AssociateSpindleName, and each
        /// spindle in Spindles names the axis back (C3/SP1, C2/SP2, C9/SP11, C10/SP41). Both sides
        /// must be edited together.
        /// </summary>
        public override IList<Axis> Axes
        {
            get
            {
                // The path-2 linear axes reuse the path-1 Name and IncrementalName values (Z1/U1,
                // X1/W1, Y1/V1), and UsualName and TableName carry the distinct Z2, X2 and Y2. The
                // same holds for C2 and C10, whose Name is C3 and C9. The entry that BushTypeRule
                // receives is chosen outside this class, but its rule value 2 reproduces Y1's
                // references 193 and 140.
                return m_Axes ?? (m_Axes = new List<Axis>()
                {
                    //Main axis
                    new Axis() {Type = EnumAxisType.Linear, IsProgrammable = true,
                        UsualName = "Z1", TableName = "Z1", Name = "Z1",
                        ReferenceMachine = 153.5, SecondReferenceMachine = 153.5, ReferenceProgram = 0,
                        LimitPositionMin = 122.3, LimitPositionMax = 153.7, RapidFeedSpeed = 20000,
                        IsDiameterAxis = true,
                        Direction = EnumAxisDirection.IsoToTAxis,
                        PathNumber = 1, IncrementalName = "U1"},
                    new Axis() {Type = EnumAxisType.Linear, IsProgrammable = true,
                        UsualName = "X1", TableName = "X1", Name = "X1",
                        ReferenceMachine = 23, SecondReferenceMachine = 23, ReferenceProgram = 0,
                        LimitPositionMin = -136.2, LimitPositionMax = 24.2, RapidFeedSpeed = 20000,
                        IsDiameterAxis = false,
                        Direction = EnumAxisDirection.WToIsoAxis,
                        PathNumber = 1, IncrementalName = "W1"},
                    new Axis() {Type = EnumAxisType.Linear, IsProgrammable = true,
                        UsualName = "Y1", TableName = "Y1", Name = "Y1",
                        ReferenceMachine = 193, SecondReferenceMachine = 140, ReferenceProgram = 0,
                        LimitPositionMin = 140, LimitPositionMax = 193, RapidFeedSpeed = 20000,
                        IsDiameterAxis = false,
                        Direction = EnumAxisDirection.FlatAxis,
                        PathNumber = 1, IncrementalName = "V1"},

                    //Second axis
                    new Axis() {Type = EnumAxisType.Linear, IsProgrammable = true,
                        UsualName = "Z2", TableName = "Z2", Name = "Z1",
                        ReferenceMachine = 45, SecondReferenceMachine = 45, ReferenceProgram = 0,
                        LimitPositionMin = -1.2, LimitPositionMax = 51.2, RapidFeedSpeed = 20000,
                        IsDiameterAxis = true,
                        Direction = EnumAxisDirection.IsoToTAxis,
                        PathNumber = 2, IncrementalName = "U1"},
                    new Axis() {Type = EnumAxisType.Linear, IsProgrammable = true,
                        UsualName = "X2", TableName = "X2", Name = "X1",
                        ReferenceMachine = 158, SecondReferenceMachine = 158, ReferenceProgram = 0,
                        LimitPositionMin = -1.2, LimitPositionMax = 159.2, RapidFeedSpeed = 20000,
                        IsDiameterAxis = false,
                        Direction = EnumAxisDirection.WToIsoAxis,
                        PathNumber = 2, IncrementalName = "W1"},
                    new Axis() {Type = EnumAxisType.Linear, IsProgrammable = true,
                        UsualName = "Y2", TableName = "Y2", Name = "Y1",
                        ReferenceMachine = 88, SecondReferenceMachine = 88, ReferenceProgram = 0,
                        LimitPositionMin = 17.8, LimitPositionMax = 88.2, RapidFeedSpeed = 20000,
                        IsDiameterAxis = false,
                        Direction = EnumAxisDirection.FlatAxis,
                        PathNumber = 2, IncrementalName = "V1"},

                    //Main rotary axes
                    new Axis() {Type = EnumAxisType.SpindleAxis, IsProgrammable = true,
                        UsualName = "C3", TableName = "C3", Name = "C3",
                        ReferenceMachine = 0, SecondReferenceMachine = 0, ReferenceProgram = 0,
                        LimitPositionMin = 0, LimitPositionMax = 0, RapidFeedSpeed = 5760000,
                        IsDiameterAxis = false,
                        Direction = EnumAxisDirection.SpindleAxis,
                        PathNumber = 1, IncrementalName = "", AssociateSpindleName = "SP1"},
                    new Axis() {Type = EnumAxisType.SpindleAxis, IsProgrammable = true,
                        UsualName = "C2", TableName = "C2", Name = "C3",
                        ReferenceMachine = 0, SecondReferenceMachine = 0, ReferenceProgram = 0,
                        LimitPositionMin = 0, LimitPositionMax = 0, RapidFeedSpeed = 5760000,
                        IsDiameterAxis = false,
                        Direction = EnumAxisDirection.SpindleAxis,
                        PathNumber = 2, IncrementalName = "", AssociateSpindleName = "SP2"},

                    //Collector
                    new Axis() {Type = EnumAxisType.SpindleAxis, IsProgrammable = true,
                        UsualName = "C9", TableName = "C9", Name = "C9",
                        ReferenceMachine = 0.0, SecondReferenceMachine = 0.0, ReferenceProgram = 0.0,
                        LimitPositionMin = 0.0, LimitPositionMax = 0.0, RapidFeedSpeed = 3600000,
                        IsDiameterAxis = false,
                        Direction = EnumAxisDirection.RotationAxis,
                        PathNumber = 1, IncrementalName = "", AssociateSpindleName = "SP11"},
                    new Axis() {Type = EnumAxisType.SpindleAxis, IsProgrammable = true,
                        UsualName = "C10", TableName = "C10", Name = "C9",
                        ReferenceMachine = 0.0, SecondReferenceMachine = 0.0, ReferenceProgram = 0.0,
                        LimitPositionMin = 0.0, LimitPositionMax = 0.0, RapidFeedSpeed = 3600000,
                        IsDiameterAxis = false,
                        Direction = EnumAxisDirection.RotationAxis,
                        PathNumber = 2, IncrementalName = "", AssociateSpindleName = "SP41"},
                });
            }
        }

        /// <summary>
        /// Cached on first read. The same instance is also passed into each Language object created
        /// below.
        /// </summary>
        public override FeaturesManagementBase FeatureManagement
        {
            get { return m_FeatureManagement ?? (m_FeatureManagement = new FeaturesManagementSwissNano7()); }
        }

        /// <summary>
        /// Hard-wired to true for this machine.
        /// </summary>
        public override bool IsExistingMachine => true;

        /// <summary>
        /// Not cached: each read creates a new language object for 2 paths, built on the shared
        /// FeatureManagement instance.
        /// </summary>
        public override ILanguage Language => new SwissNano7ISO(2,FeatureManagement);

        /// <summary>
        /// The license option checked for this machine type. It is separate from the extended
        /// option tested in the constructor.
        /// </summary>
        public override EnumLicenseOptions LicenseOption => EnumLicenseOptions.Machine_SwissNano7;

        /// <summary>
        /// Drawing rectangles for the machine layout. Each entry uses the same XCorner/YCorner,
        /// width and height as one entry in Positions (MAIN8 matches position 11 at 500,900 with
        /// 380x260; LOCATION1 matches position 31 at 60,350 with 410x190). Editing one list without
        /// the other lets the two drift apart.
        /// </summary>
        public override IList<Location> Locations
        {
            get
            {
                return m_Locations ?? (m_Locations = new List<Location>
                {
                    new Location() {LocationReference = "MAIN8", LocationDescription = "Main spindle", LocationDrawX = 500, LocationDrawY = 900, WidthRectangle = 380, HeightRectangle = 260},
                    new Location() {LocationReference = "EXT81", LocationDescription = "Lower extra section", LocationDrawX = 500, LocationDrawY = 800, WidthRectangle = 380, HeightRectangle = 100},
                    new Location() {LocationReference = "EXT82", LocationDescription = "Extra section 2", LocationDrawX = 500, LocationDrawY = 700, WidthRectangle = 380, HeightRectangle = 100},
                    new Location() {LocationReference = "EXT83", LocationDescription = "Extra section 3", LocationDrawX = 500, LocationDrawY = 600, WidthRectangle = 380, HeightRectangle = 100},
                    new Location() {LocationReference = "EXT84", LocationDescription = "Extra section 4", LocationDrawX = 500, LocationDrawY = 500, WidthRectangle = 380, HeightRectangle = 100},
                    new Location() {LocationReference = "EXT85", LocationDescription = "Extra section 5", LocationDrawX = 500, LocationDrawY = 400, WidthRectangle = 380, HeightRectangle = 100},
                    new Location() {LocationReference = "EXT86", LocationDescription = "Extra section 6", LocationDrawX = 500, LocationDrawY = 300, WidthRectangle = 380, HeightRectangle = 100},
                    new Location() {LocationReference = "LOCATION1", LocationDescription = "Back collector", LocationDrawX = 60, LocationDrawY = 350, WidthRectangle = 410, HeightRectangle = 190},
                    new Location() {LocationReference = "LOCATION2", LocationDescription = "Front collector", LocationDrawX = 200, LocationDrawY = 310, WidthRectangle = 300, HeightRectangle = 210},
                    new Location() {LocationReference = "REAR", LocationDescription = "Rear guides", LocationDrawX = 200, LocationDrawY = 100, WidthRectangle = 300, HeightRectangle = 210},
                });
            }
        }

        /// <summary>
        /// Three flags: values on F and continuous path are enabled, and ASCII conversion is
        /// disabled. Keys missing from this dictionary are simply absent, with no default entry.
        /// </summary>
        public override IDictionary<EnumFunctionalitiesType, bool> MachineFunctionalities
        {
            get
            {
                return m_MachineFunctionalities ?? (m_MachineFunctionalities = new Dictionary<EnumFunctionalitiesType, bool>()
                {
                    { EnumFunctionalitiesType.ValueOnF, true },
                    { EnumFunctionalitiesType.ContinuousPath, true },
                    { EnumFunctionalitiesType.ASCIIConversion, false }
                });
            }
        }

        /// <summary>
        /// Four parameters, all stored as the string "False" rather than a bool, so consumers must
        /// parse the text.
        /// </summary>
        public override IList<MachineParameter> MachineParameters
        {
            get
            {
                return m_MachineParameters ?? (m_MachineParameters = new List<MachineParameter>
                {
                    new MachineParameter()
                    {
                        // Keys are matched as plain strings elsewhere, so renaming one detaches it
                        // from whatever reads it.
                        Key = "MachineMinimalToolHolderPositionZ",
                        Value = @"False"
                    },
                    new MachineParameter()
                    {
                        Key = "ZeroSpindleState",
                        Value = @"False"
                    },  new MachineParameter()
                    {
                        Key = "DisplayC4",
                        Value = @"False"
                    },  new MachineParameter()
                    {
                        Key = "DisplayC6",
                        Value = @"False"
                    }
                });
            }
        }

        /// <summary>
        /// Ten tool positions. ToolSystemIdentifier links each one to an entry in ToolSystems: 1
        /// for the seven main-spindle sections, 2 for the back collector, and 3 for the front
        /// collector and rear guides. Number is the position number, and the Machine coordinates
        /// place it relative to the others.
        /// </summary>
        public override IList<Position> Positions
        {
            get
            {
                return m_Positions ?? (m_Positions = new List<Position>
                {
                    new Position()
                    {
                        // Within tool system 1, DisplayPosition runs from 7 down to 1 as YCorner
                        // drops from 900 to 300 in steps of 100. The topmost drawn section
                        // therefore has the highest display slot.
                        ToolSystemIdentifier = 1, Height = 260, Width= 380, YCorner = 900, XCorner = 500,DisplayPosition = 7,
                        Number = 11, Description = @"Main spindle", MachineCoordinateX = 0.0, MachineCoordinateY = 0.0, MachineCoordinateZ = 0.0
                    },
                    new Position()
                    {
                        ToolSystemIdentifier = 1, Height = 100, Width= 380, YCorner = 800, XCorner = 500,DisplayPosition = 6,
                        Number = 12, Description = @"Lower extra section", MachineCoordinateX = 0.0, MachineCoordinateY = -50.5, MachineCoordinateZ = 0.0
                    },
                    new Position()
                    {
                        ToolSystemIdentifier = 1, Height = 100, Width= 380, YCorner = 700, XCorner = 500,DisplayPosition = 5,
                        Number = 13, Description = @"Extra section 2", MachineCoordinateX = 41.0, MachineCoordinateY = -67.5, MachineCoordinateZ = 0.0
                    },
                    new Position()
                    {
                        ToolSystemIdentifier = 1, Height = 100, Width= 380, YCorner = 600, XCorner = 500,DisplayPosition = 4,
                        Number = 14, Description = @"Extra section 3", MachineCoordinateX = 41.0, MachineCoordinateY = -95.5, MachineCoordinateZ = 0.0
                    },
                    new Position()
                    {
                        ToolSystemIdentifier = 1, Height = 100, Width= 380, YCorner = 500, XCorner = 500,DisplayPosition = 3,
                        Number = 15, Description = @"Extra section 4", MachineCoordinateX = 0.0, MachineCoordinateY = -102.5, MachineCoordinateZ = 0.0
                    },
                    new Position()
                    {
                        ToolSystemIdentifier = 1, Height = 100, Width= 380, YCorner = 400, XCorner = 500,DisplayPosition = 2,
                        Number = 16, Description = @"Extra section 5", MachineCoordinateX = 41.0, MachineCoordinateY = -123.5, MachineCoordinateZ = 0.0
                    },
                    new Position()
                    {
                        ToolSystemIdentifier = 1, Height = 100, Width= 380, YCorner = 300, XCorner = 500,DisplayPosition = 1,
                        Number = 17, Description = @"Extra section 6", MachineCoordinateX = 0.0, MachineCoordinateY = -134.5, MachineCoordinateZ = 0.0
                    },
                    new Position()
                    {
                        ToolSystemIdentifier = 2, Height = 190, Width= 410, YCorner = 350, XCorner = 60,DisplayPosition = 1,
                        Number = 31, Description = @"Back collector", MachineCoordinateX = -96.0, MachineCoordinateY = 107.5, MachineCoordinateZ = -29.0
                    },
                    new Position()
                    {
                        ToolSystemIdentifier = 3, Height = 210, Width= 300, YCorner = 310, XCorner = 200,DisplayPosition = 2,
                        Number = 41, Description = @"Front collector", MachineCoordinateX = 13.0, MachineCoordinateY = 89, MachineCoordinateZ = -60.0
                    },
                    new Position()
                    {
                        ToolSystemIdentifier = 3, Height = 210, Width= 300, YCorner = 100, XCorner = 200,DisplayPosition = 1,
                        Number = 42, Description = @"Rear guides", MachineCoordinateX = 13.0, MachineCoordinateY = 129.0, MachineCoordinateZ = -60.0
                    },
                });
            }
        }

        /// <summary>
        /// Cached, but always empty here, so no presetter formula applies to this machine.
        /// </summary>
        public override IList<PresetterFormula> PresetterFormulas => m_PresetterFormulas ?? (m_PresetterFormulas = new List<PresetterFormula>() { });

        /// <summary>
        /// Four spindles, two per path. Number is used by Channels: channel 2 reports
        /// LastSpindleNumber 4, which is SP2's Number. SP11 and SP41 are marked as transfer
        /// spindles with a counter spindle, as is SP100 when the constructor adds it.
        /// </summary>
        public override IList<Spindle> Spindles
        {
            get
            {
                return m_Spindles ?? (m_Spindles = new List<Spindle>()
                {
                    new Spindle()
                    {
                        // The speed range is symmetric (here -15000 to 15000), so a negative speed
                        // is a valid reverse rotation within the limit.
                        UsualName = "SP1", Name = "SP1", SpindleTableName = "SP1",
                        MinimumRotationSpeed = -15000, MaximumRotationSpeed = 15000,
                        Number = 1, PathNumber = 1, AssociateRotaryAxisName = "C3"
                    },
                    new Spindle()
                    {
                        UsualName = "SP2", Name = "SP2", SpindleTableName = "SP2",
                        MinimumRotationSpeed = -16000, MaximumRotationSpeed = 16000,
                        Number = 4, PathNumber = 2, AssociateRotaryAxisName = "C2"
                    },
                    new Spindle()
                    {
                        UsualName = "SP11", Name = "SP11", SpindleTableName = "SP11",
                        MinimumRotationSpeed = -10000, MaximumRotationSpeed = 10000,
                        Number = 11, PathNumber = 1, AssociateRotaryAxisName = "C9",
                        SpindleType = EnumSpindleType.MainSpindleTransferWithCounterSpindle
                    },
                    new Spindle()
                    {
                        UsualName = "SP41", Name = "SP41", SpindleTableName = "SP41",
                        MinimumRotationSpeed = -10000, MaximumRotationSpeed = 10000,
                        Number = 41, PathNumber = 2, AssociateRotaryAxisName = "C10",
                        SpindleType = EnumSpindleType.MainSpindleTransferWithCounterSpindle
                    }
                });
            }
        }

        /// <summary>
        /// Builds the groups of codes that must line up across both paths, once, on first read.
        /// </summary>
        public override IList<ISOTextEditor.Data.SynchronizedGroup> SynchronizedGroups
        {
            get
            {
                // Only the first read builds; later reads return the cached list with any changes
                // callers made.
                if (m_SynchronizedGroups == null)
                {
                    // The field must be assigned before the Add calls below. Those go through this
                    // same property, and with the field still null they would re-enter this branch
                    // and rebuild the list every time.
                    m_SynchronizedGroups = new List<SynchronizedGroup>();
                    // First group: the same code on both paths, with renumbering disallowed and
                    // each synchronization closing a step.
                    SynchronizedGroup NormalGroup = new SynchronizedGroup()
                    {
                        CanRenumber = false,
                        SameCode = true,
                        SynchronizedType = EnumSynchronizedCodeType.Regular,
                        SynchroStepEnd = true
                    };

                    // Each code is listed once per path. The pairs G75, G76 and G81 on paths 1 and
                    // 2 make up the whole group.
                    NormalGroup.SynchronizedCodes = new System.Collections.ObjectModel.ObservableCollection<SynchronizedCode>
                    {
                        new SynchronizedCode{PathNumber = 1, Code = "G75"},
                        new SynchronizedCode{PathNumber = 2, Code = "G75"},
                        new SynchronizedCode{PathNumber = 1, Code = "G76" },
                        new SynchronizedCode{PathNumber = 2, Code = "G76" },
                        new SynchronizedCode{PathNumber = 1, Code = "G81" },
                        new SynchronizedCode{PathNumber = 2, Code = "G81" }
                    };

                    // Goes through the property getter, which now returns the field assigned
                    // above, so the group lands in the cached list.
                    SynchronizedGroups.Add(NormalGroup);

                    // The variable is reused for a second, separate group. It differs from the
                    // first only in allowing renumbering.
                    NormalGroup = new SynchronizedGroup()
                    {
                        CanRenumber = true,
                        SameCode = true,
                        SynchronizedType = EnumSynchronizedCodeType.Regular,
                        SynchroStepEnd = true
                    };

                    // M00 on both paths forms the second group.
                    NormalGroup.SynchronizedCodes = new System.Collections.ObjectModel.ObservableCollection<SynchronizedCode>
                    {
                        new SynchronizedCode{PathNumber = 1, Code = "M00"},
                        new SynchronizedCode{PathNumber = 2, Code = "M00"}
                    };
                    // After this line the cached list holds two groups: the G-code group at index
                    // 0 and the M00 group at index 1.
                    SynchronizedGroups.Add(NormalGroup);

                }

                // Returned as the same list on every call, so additions or removals by callers
                // persist.
                return m_SynchronizedGroups;
            }
        }

        /// <summary>
        /// Three fixed tool systems. Identifier is the key that Positions.ToolSystemIdentifier
        /// refers to.
        /// </summary>
        public override IList<ToolSystem> ToolSystems
        {
            get
            {
                return m_ToolSystems ?? (m_ToolSystems = new List<ToolSystem>
                {
                    new ToolSystem()
                    {
                        // Systems 2 and 3 share DisplayGroup 2 and the same image, and
                        // DisplayPosition orders them within that group (3 first, then 2). System
                        // 1 is alone in group 1.
                        Identifier = 1, Type = EnumToolSystemType.Fixed,
                        DisplayGroup = 1, DisplayPosition = 1,
                        ImagePath = @"./MECH1.jpg",
                        Description = @"Main spindle toolsettings", PathNumber = 1
                    },
                    new ToolSystem()
                    {
                        Identifier = 2, Type = EnumToolSystemType.Fixed,
                        DisplayGroup = 2, DisplayPosition = 2,
                        ImagePath = @"./MECH2.jpg",
                        Description = @"Second main spindle toolsettings", PathNumber = 2
                    },
                    new ToolSystem()
                    {
                        Identifier = 3, Type = EnumToolSystemType.Fixed,
                        DisplayGroup = 2, DisplayPosition = 1,
                        ImagePath = @"./MECH2.jpg",
                        Description = @"Second main spindle guides", PathNumber = 2
                    }
                });
            }
        }

        /// <summary>
        /// Identity values that map this machine onto the enums of other libraries. They do not
        /// affect the geometry above.
        /// </summary>
        public override EnumMachineType DncLibMachineType => EnumMachineType.SWISSNANO7;
        public override EnumMachineTemplates EnumMachineTemplate => EnumMachineTemplates.SwissNano7;
        public override SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType TRIMachineType => SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.SwissNano7;
        public override Obnotec.DNCLib.EnumMachineSubtype ParentMachineSubtype => Obnotec.DNCLib.EnumMachineSubtype.None;
        public override Obnotec.DNCLib.EnumMachineSubtype MachineSubtype => Obnotec.DNCLib.EnumMachineSubtype.SwissNano7;
        /// <summary>
        /// Flags this definition as the default one, alongside a parent subtype of None.
        /// </summary>
        public override bool DefaultMachine => true;

        public override EnumMachineFamily MachineFamily => EnumMachineFamily.SwissType;
        public override int MastercamId => 0;

        public override int MastercamBusinessFamilyLicense => 0;

        /// <summary>
        /// A sampling period of 0.008. Nothing in this class reads it.
        /// </summary>
        public override double TableSamplingTime => 0.008;

        /// <summary>
        /// Linear acceleration, returned as a constant on every read.
        /// </summary>
        public override double Acceleration => 3000.0;
        /// <summary>
        /// Reads Acceleration, so it always returns 3000.0 unless that override changes.
        /// </summary>
        public override double SuperExactStopAcceleration => Acceleration;
        public override double MaxAngularAcceleration => 1000.0;
        public override double MaxAngularSpeed => 100.0;
        public override double ChordToleranceContinuousMode => 0.01;
        public override double ToleranceContinuousMode => 0.01;
        /// <summary>
        /// Paired with the two 0.01 tolerances above. All three are constants used for
        /// continuous-path settings.
        /// </summary>
        public override double MaximalAngleContinuousMode => 175.0;
        public override EnumPostProcessor PostProcessor => EnumPostProcessor.NG5;

        /// <summary>
        /// One channel per path. MaterialSpindleName names the spindle holding the bar stock, and
        /// LastSpindleNumber matches that spindle's Number (SP1 is 1, SP2 is 4).
        /// </summary>
        public override IList<Channel> Channels
        {
            get
            {
                return m_Channels ?? (m_Channels = new List<Channel>()
                {
                    new Channel
                    {
                        // ChannelNumber lines up with the PathNumber values used on axes and
                        // spindles.
                        ChannelNumber = 1,
                        MaterialSpindleName = "SP1",
                        LastSpindleNumber = 1,
                    },
                    new Channel
                    {
                        ChannelNumber = 2,
                        MaterialSpindleName = "SP2",
                        LastSpindleNumber = 4
                    }
                });
            }
        }


        /// <summary>
        /// Built once by the inherited InitializeMCodes and cached. The dictionary is keyed by a
        /// long code, with one list of per-channel entries per key.
        /// </summary>
        public override IDictionary<long, List<MCodeChannel>> MCodes
        {
            get { return m_MCodes ?? (m_MCodes = InitializeMCodes()); }
        }

        /// <summary>
        /// Built once by the inherited InitMachineVariables and cached. It maps variable numbers to
        /// values.
        /// </summary>
        public override IDictionary<int, double> MachineVariables
        {
            get { return (m_MachineVariables ?? (m_MachineVariables = InitMachineVariables())); }
        }

        /// <summary>
        /// Extends the base rule table instead of replacing it, so every rule from MachineBase
        /// stays available.
        /// </summary>
        protected override IDictionary<string, Action<List<double>, List<object>>> InitMachineConfigurationRules()
        {
            // The base rules come first. Dictionary.Add throws if the base already holds a CH1_0
            // key, so that key must stay unique.
            var rules = base.InitMachineConfigurationRules();
            (rules).Add("CH1_0", BushTypeRule);
            return rules;
        }

        /// <summary>
        /// Rewrites one axis's two reference positions and its limits from a setting value.
        /// _Value[0] selects the case and _ValueToModified[0] must be the Axis to change. Extra
        /// elements in either list are ignored.
        /// </summary>
        protected void BushTypeRule(List<double> _Value, List<object> _ValueToModified)
        {
            // Both lists need at least one element, because the code below reads index 0 of each.
            if (_Value.Count == 0 || _ValueToModified.Count == 0)
            {
                throw new Exception("Value or valuesToModification empty, error in rules");
            }

            // Only the first value is used.
            double value = _Value[0];

            // The as cast yields null for any object that is not an Axis, and that case is handled
            // just below.
            Axis axis = (_ValueToModified[0] as Axis);
            if (axis == null)
            {
                throw new Exception("Error in Movement rule : object is not an axis");
            }

            // Uses exact double comparison. A value such as 2.0000001 matches no branch, and the
            // axis is then left unchanged with no error. Value 0 gives references 101 and 48 and
            // limits 47.5 to 101.5.
            if (value == 0)
            {
                axis.ReferenceMachine = 101;
                axis.SecondReferenceMachine = 48;
                axis.LimitPositionMax = 101.5;
                axis.LimitPositionMin = 47.5;
            } else if (value == 2)
            {
                // Value 2 gives the same references as Y1's defaults, 193 and 140, but its limits
                // are 0.5 wider on each side: 139.5 to 193.5 instead of 140 to 193.
                axis.ReferenceMachine = 193;
                axis.SecondReferenceMachine = 140;
                axis.LimitPositionMax = 193.5;
                axis.LimitPositionMin = 139.5;
            } else if (value == 3 || value == 3.1)
            {
                // Both 3 and 3.1 land here. The result is references 4 and -16.5 with limits -17
                // to 4.5, each limit 0.5 beyond its reference.
                axis.ReferenceMachine = 4;
                axis.SecondReferenceMachine = -16.5;
                axis.LimitPositionMax = 4.5;
                axis.LimitPositionMin = -17;
            } else if (value == 100) {
                // Value 100 spans the widest range: references 212 and -17.5 with limits -18 to
                // 212.5. Any other value matches no case and changes nothing.
                axis.ReferenceMachine = 212;
                axis.SecondReferenceMachine = -17.5;
                axis.LimitPositionMax = 212.5;
                axis.LimitPositionMin = -18;
            }

        }


        /// <summary>
        /// A default C-axis working diameter of zero.
        /// </summary>
        public override double DefaultWorkingDiameterCAxis => 0;
        public override double ToolCallTime => 0.14;
        public override bool IsRightToLeftMaterial => false;
        /// <summary>
        /// Not cached: each read returns a new empty list, so anything a caller adds is lost on the
        /// next read.
        /// </summary>
        public override IList<ToolsReferencePointGeometry> ToolsReferencePointGeometries => new List<ToolsReferencePointGeometry>();
        public override string MachineTreeFileName => null;
        /// <summary>
        /// Also rebuilt on every read. It names the path-1 and path-2 Z and Y axes by their
        /// UsualName values, Z2 and Y2, rather than by their Name values, which repeat Z1 and Y1.
        /// </summary>
        public override IList<string> ACBPlusFunctionPossibleAxes => new List<string>() { "Z1", "Y1", "Z2", "Y2" };

        #endregion
    }
}

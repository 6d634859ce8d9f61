/*
 * Defines one two-path machine configuration: its linear, rotary and spindle axes, spindles,
 * channels, tool systems, tool positions, drawing locations, synchronized M-code groups and motion
 * constants. The class is exported to MEF as an IMachine. Most collection properties build their
 * data on first read, store it in a backing field and return that same instance afterwards, so
 * edits to the returned objects persist for the machine object's lifetime. Language and
 * ACBPlusFunctionPossibleAxes are the exceptions and are rebuilt on every read. Path numbers 1 and
 * 2 tie axes, spindles, channels and tool systems together, position ToolSystemIdentifier values
 * match tool system Identifiers, and spindle and axis names refer to each other. The added
 * configuration rule, BushTypeRule, rewrites the references and travel limits of an Axis according
 * to a numeric selector.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.Common;
using Obnotec.TISIS.Common.License;
using Obnotec.TISIS.Common.Model;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.ArticleRules;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDT13_HP;
using Obnotec.TISIS.ISOAnalyzer.Data.Operations;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13HP_ISO_C;
using ISOTextEditor.Data;

namespace TISIS.Machines.SwissDT13_5_HP_ISO_C
{
    /// <summary>
    /// Exported under the IMachine contract, so a MEF container that imports IMachine parts finds
    /// this class without explicit registration; MEF creates it through the public parameterless
    /// constructor below.
    /// </summary>
    [Export(typeof(IMachine))]
    public class SwissDT13_5_HP_ISO_C : MachineBase
    {
        #region Constructor
        /// <summary>
        /// Sets nothing. All values come from the override properties, and most of those build
        /// their data lazily on first read.
        /// </summary>
        public SwissDT13_5_HP_ISO_C()
        {
        }
        #endregion

        #region Override
        public override ArticleRulesBase ArticleRules
        {
            // Created by the null-coalescing assignment on first read and reused afterwards, so
            // every caller shares one rules object.
            get { return m_ArticleRules ?? (m_ArticleRules = new DT_13_5_HP_ArticleRules()); }
        }

        public override IList<Axis> Axes
        {
            get
            {
                // The list is built only once. Later reads return the same instance, so changes to
                // an Axis object's fields remain visible to every later reader, including changes
                // made by BushTypeRule when it is given one of these axes.
                if (m_Axes == null)
                {
                    // There are eight axes. Path 1 has X1, Z1, Y1, C1 and spindle axis S1; path 2
                    // has Z2, X2 and spindle axis S2. X1 and X2 share Name "_X", Z1 and Z2 share
                    // "_Z", and the path-2 axes reuse the path-1 IncrementalName values W1 and U1,
                    // so UsualName, TableName and PathNumber are what tell the paths apart. For
                    // example, X1's limits sit half a unit outside its two reference values: 139.5
                    // is 140 − 0.5 and 350.5 is 350 + 0.5. Z2 runs from −0.5 to 328.5 around
                    // reference 0.
                    List<Axis> axes = new List<Axis> {
                   new Axis()
                    {
                        // These X1 values equal what BushTypeRule sets for selector 2: reference
                        // 350, second reference 140, and limits 139.5 to 350.5. Applying selector
                        // 2 therefore puts this axis back to its initial state.
                        Type = EnumAxisType.Linear,
                        IsProgrammable = true,
                        Direction=EnumAxisDirection.Back,
                        UsualName="X1",
                        TableName="X1",
                        Name ="_X",
                        ReferenceProgram=0,
                        ReferenceMachine=350,
                        SecondReferenceMachine=140,
                        LimitPositionMin=139.5,
                        LimitPositionMax=350.5,
                        RapidFeedSpeed=20000,
                        IsDiameterAxis=false,
                        PathNumber=1,
                        IncrementalName="W1"
                    },
                   new Axis()
                    {
                        Type = EnumAxisType.Linear,
                        IsProgrammable = true,
                        Direction=EnumAxisDirection.Front,
                        UsualName="Z1",
                        TableName="Z1",
                        Name ="_Z",
                        ReferenceProgram=0,
                        ReferenceMachine=158,
                        SecondReferenceMachine=158,
                        LimitPositionMin=52,
                        LimitPositionMax=158.5,
                        RapidFeedSpeed=20000,
                        IsDiameterAxis=true,
                        PathNumber=1,
                        IncrementalName="U1"
                    },
                    new Axis()
                    {
                        Type = EnumAxisType.Linear,
                        IsProgrammable = true,
                        Direction=EnumAxisDirection.Left,
                        UsualName="Y1",
                        TableName="Y1",
                        Name ="_Y",
                        ReferenceProgram=0,
                        ReferenceMachine=-89,
                        SecondReferenceMachine=-89,
                        LimitPositionMin=-90.5,
                        LimitPositionMax=241.5,
                        RapidFeedSpeed=20000,
                        IsDiameterAxis=false,
                        PathNumber=1,
                        IncrementalName="V1"
                    },
                    new Axis()
                    {
                        Type = EnumAxisType.Linear,
                        IsProgrammable = true,
                        Direction=EnumAxisDirection.Front,
                        UsualName="Z2",
                        TableName="Z2",
                        Name ="_Z",
                        ReferenceProgram=0,
                        ReferenceMachine=0,
                        SecondReferenceMachine=0,
                        LimitPositionMin=-0.5,
                        LimitPositionMax=328.5,
                        RapidFeedSpeed=20000,
                        IsDiameterAxis=true,
                        PathNumber=2,
                        IncrementalName="U1"
                    },
                   new Axis()
                    {
                        Type = EnumAxisType.Linear,
                        IsProgrammable = true,
                        Direction=EnumAxisDirection.Back,
                        UsualName="X2",
                        TableName="X2",
                        Name ="_X",
                        ReferenceProgram=0,
                        ReferenceMachine=301,
                        SecondReferenceMachine=301,
                        LimitPositionMin=33.5,
                        LimitPositionMax=301.5,
                        RapidFeedSpeed=20000,
                        IsDiameterAxis=false,
                        PathNumber=2,
                        IncrementalName="W1"
                    },
                    new Axis()
                    {
                        Type = EnumAxisType.RotaryAxis,
                        IsProgrammable = true,
                       Direction=EnumAxisDirection.Up,
                        UsualName="C1",
                        TableName="C1",
                        Name="_C",
                        ReferenceProgram=90,
                        ReferenceMachine=90,
                        SecondReferenceMachine=90,
                        LimitPositionMin=-45.2,
                        LimitPositionMax=90.2,
                        RapidFeedSpeed=12600,
                        IsDiameterAxis=false,
                        PathNumber=1,
                        IncrementalName="",
                        RotaryAxisDirection= new List<double> { 1, 0, 0 }
                    },
                     new Axis()
                    {
                        Type = EnumAxisType.SpindleAxis,
                        IsProgrammable = true,
                        Direction=EnumAxisDirection.Clockwise,
                        UsualName="S1",
                        TableName="S1",
                        Name="_S",
                        ReferenceProgram=0,
                        ReferenceMachine=0,
                        SecondReferenceMachine=0,
                        LimitPositionMin=0,
                        LimitPositionMax=0,
                        RapidFeedSpeed=2880000,
                        IsDiameterAxis=false,
                        PathNumber=1,
                        IncrementalName="",
                        AssociateSpindleName="S1"
                    },
                    new Axis()
                    {
                        Type = EnumAxisType.SpindleAxis,
                        IsProgrammable = true,
                        Direction=EnumAxisDirection.Clockwise,
                        UsualName="S2",
                        TableName="S2",
                        Name="_S",
                        ReferenceProgram=0,
                        ReferenceMachine=0,
                        SecondReferenceMachine=0,
                        LimitPositionMin=0,
                        LimitPositionMax=0,
                        RapidFeedSpeed=2880000,
                        IsDiameterAxis=false,
                        PathNumber=2,
                        IncrementalName="",
                        AssociateSpindleName="S2"
                    },

                };
                    // Caching the list here means the initializer above runs once per machine
                    // object rather than once per read.
                    m_Axes = axes;
                }
                return m_Axes;
            }
        }

        public override FeaturesManagementBase FeatureManagement
        {
            // Cached like ArticleRules. The Language property passes this same instance to every
            // language object it creates, so feature state is shared between them.
            get { return m_FeatureManagement ?? (m_FeatureManagement = new FeaturesManagementSwissDT13_HP()); }
        }

        public override bool IsExistingMachine
        {
            // A constant true, not computed from any other setting.
            get { return true; }
        }

        public override Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.ILanguage Language
        {
            // Unlike most properties here, a new language object is constructed on every read. Two
            // reads therefore give distinct instances, although each one is built on the single
            // cached FeatureManagement. The first constructor argument is a fixed 2.
            get { return new SwissDT13HP_ISO_C(2, FeatureManagement); }
        }

        public override EnumLicenseOptions LicenseOption
        {
            // Fixed license option for this machine; it does not depend on any runtime setting.
            get { return EnumLicenseOptions.DT13; }
        }

        public override IList<Location> Locations
        {
            get
            {
                // Built once and then shared, like Axes.
                if (m_Locations == null)
                {
                    // There are 24 drawing slots keyed by string references. References 11 to 16
                    // are 116 wide and placed end to end: 26, 142, 258, 374, 490, 606. References
                    // 17 and 21 are 58-wide halves at 722 and 780, which together cover the same
                    // 722 to 838 span as reference 19, and reference 24 continues at 838. Entries
                    // with all-zero geometry (18, 20, 22, 23, 25, 31 and 40) carry a reference and
                    // description but no drawn area.
                    List<Location> locations = new List<Location>
                    {
                        new Location {LocationReference = "11", LocationDescription = "Emplacement pour outil 1", LocationDrawX = 26, LocationDrawY = 20, WidthRectangle = 116, HeightRectangle = 300},
                        new Location {LocationReference = "12", LocationDescription = "Emplacement pour outil 2", LocationDrawX = 142, LocationDrawY = 20, WidthRectangle = 116, HeightRectangle = 300},
                        new Location {LocationReference = "13", LocationDescription = "Emplacement pour outil 3", LocationDrawX = 258, LocationDrawY = 20, WidthRectangle = 116, HeightRectangle = 300},
                        new Location {LocationReference = "14", LocationDescription = "Emplacement pour outil 4", LocationDrawX = 374, LocationDrawY = 20, WidthRectangle = 116, HeightRectangle = 300},
                        new Location {LocationReference = "15", LocationDescription = "Emplacement pour outil 5", LocationDrawX = 490, LocationDrawY = 20, WidthRectangle = 116, HeightRectangle = 300},
                        new Location {LocationReference = "16", LocationDescription = "Emplacement pour outil 6", LocationDrawX = 606, LocationDrawY = 20, WidthRectangle = 116, HeightRectangle = 300},
                        new Location {LocationReference = "17", LocationDescription = "Emplacement pour outil 7", LocationDrawX = 722, LocationDrawY = 20, WidthRectangle = 58, HeightRectangle = 300},
                        new Location {LocationReference = "18", LocationDescription = "Emplacement pour outil 8", LocationDrawX = 0, LocationDrawY = 0, WidthRectangle = 0, HeightRectangle = 0},
                        new Location {LocationReference = "19", LocationDescription = "Emplacement pour outil 9", LocationDrawX = 722, LocationDrawY = 20, WidthRectangle = 116, HeightRectangle = 300},
                        new Location {LocationReference = "20", LocationDescription = "Emplacement pour outil 10", LocationDrawX = 0, LocationDrawY = 0, WidthRectangle = 0, HeightRectangle = 0},
                        new Location {LocationReference = "21", LocationDescription = "Emplacement pour outil 11", LocationDrawX = 780, LocationDrawY = 20, WidthRectangle = 58, HeightRectangle = 300},
                        new Location {LocationReference = "22", LocationDescription = "Emplacement pour outil 12", LocationDrawX = 0, LocationDrawY = 0, WidthRectangle = 0, HeightRectangle = 0},
                        new Location {LocationReference = "23", LocationDescription = "Emplacement pour outil 13", LocationDrawX = 0, LocationDrawY = 0, WidthRectangle = 0, HeightRectangle = 0},
                        new Location {LocationReference = "24", LocationDescription = "Emplacement pour outil 14", LocationDrawX = 838, LocationDrawY = 20, WidthRectangle = 116, HeightRectangle = 300},
                        new Location {LocationReference = "25", LocationDescription = "Emplacement pour outil 15", LocationDrawX = 0, LocationDrawY = 0, WidthRectangle = 0, HeightRectangle = 0},
                        new Location {LocationReference = "26", LocationDescription = "Emplacement pour outil 16", LocationDrawX = 954, LocationDrawY = 20, WidthRectangle = 116, HeightRectangle = 300},
                        new Location {LocationReference = "30", LocationDescription = "VDI30 Emplacement pour outil tournant", LocationDrawX = 1070, LocationDrawY = 20, WidthRectangle = 130, HeightRectangle = 500},
                        new Location {LocationReference = "31", LocationDescription = "Emplacement des outils derrieres", LocationDrawX = 0, LocationDrawY = 0, WidthRectangle = 0, HeightRectangle = 0},
                        new Location {LocationReference = "32", LocationDescription = "Emplacement des outils derri\u00e8res 1.2", LocationDrawX = 840, LocationDrawY = 1040, WidthRectangle = 440, HeightRectangle = 150},
                        new Location {LocationReference = "40", LocationDescription = "Emplacement d'\u00e9bavureur 1", LocationDrawX = 0, LocationDrawY = 0, WidthRectangle = 0, HeightRectangle = 0},
                        new Location {LocationReference = "41", LocationDescription = "Emplacement d'\u00e9bavureur 2", LocationDrawX = 910, LocationDrawY = 80, WidthRectangle = 280, HeightRectangle = 600},
                        new Location {LocationReference = "42", LocationDescription = "Emplacement d'\u00e9bavureur 3", LocationDrawX = 630, LocationDrawY = 80, WidthRectangle = 280, HeightRectangle = 600},
                        new Location {LocationReference = "43", LocationDescription = "Emplacement d'\u00e9bavureur 4", LocationDrawX = 350, LocationDrawY = 80, WidthRectangle = 280, HeightRectangle = 600},
                        new Location {LocationReference = "44", LocationDescription = "Emplacement d'\u00e9bavureur 5", LocationDrawX = 70, LocationDrawY = 80, WidthRectangle = 280, HeightRectangle = 600}
                    };
                    // From here on, reads return this list instance, so additions or edits by
                    // callers are kept.
                    m_Locations = locations;
                }
                return m_Locations;
            }
        }

        public override IDictionary<EnumFunctionalitiesType, bool> MachineFunctionalities
        {
            get
            {
                if (m_MachineFunctionalities == null)
                {
                    // Starts empty. Callers get a cached, writable dictionary, so entries they add
                    // survive later reads.
                    m_MachineFunctionalities = new Dictionary<EnumFunctionalitiesType, bool>();
                }
                return m_MachineFunctionalities;
            }
        }

        public override IList<MachineParameter> MachineParameters
        {
            get
            {
                if (m_MachineParameters == null)
                {
                    // Four string key/value pairs. ArcFactor1 and ArcFactor2 each have a matching
                    // "…Description" key. The "spindle 4" in ArcFactor2's description matches the
                    // Number of spindle S2 in Spindles. The values are stored as strings, so
                    // numeric use requires parsing them.
                    List<MachineParameter> machineParameters = new List<MachineParameter>
                    {
                        new MachineParameter{ Key = "ArcFactor1",Value="20000" },
                        new MachineParameter{ Key = "ArcFactor1Description",  Value="Rotary axis 1"},
                        new MachineParameter{ Key = "ArcFactor2",  Value="8000"},
                        new MachineParameter{ Key = "ArcFactor2Description",  Value=" Rotary axis 1 for spindle 4"}
                    };
                    m_MachineParameters = machineParameters;
                }
                return m_MachineParameters;
            }
        }

        public override IList<Position> Positions
        {
            get
            {
                if (m_Positions == null)
                {
                    // There are fifteen positions. Tool system 1 holds numbers 11 to 19 and 30
                    // with DisplayPosition 1 to 10. Tool system 3 holds 31. Tool system 5 holds 51
                    // to 54, where DisplayPosition restarts at 1, so that ordering is meaningful
                    // only within one tool system. Machine Y for 11 to 19 is 0 at position 13, −38
                    // and −76 going down, 46 at 14, then +38 per step up to 236 at 19. Tool system
                    // 5 steps by 76 in machine X (328, 404, 480, 556), while its drawing XCorner
                    // falls (910, 630, 350, 70). These drawing rectangles are set independently of
                    // Locations, so position 18 is drawn at 838 while location "18" has zero size.
                    List<Position> positions = new List<Position>
                    {
                        new Position {ToolSystemIdentifier=1, Number = 11, Description = "Emplacement pour outil 1", DisplayPosition = 1,
                            Height = 300, Width = 116, YCorner = 20, XCorner = 26, MachineCoordinateX = 0 , MachineCoordinateY = -76, MachineCoordinateZ = 0},
                        new Position {ToolSystemIdentifier=1, Number = 12, Description = "Emplacement pour outil 2", DisplayPosition = 2,
                            Height = 300, Width = 116, YCorner = 20, XCorner = 142, MachineCoordinateX = 0 , MachineCoordinateY = -38, MachineCoordinateZ = 0},
                        new Position {ToolSystemIdentifier=1, Number = 13, Description = "Emplacement pour outil 3", DisplayPosition = 3,
                            Height = 300, Width = 116, YCorner = 20, XCorner = 258, MachineCoordinateX = 0 , MachineCoordinateY = 0, MachineCoordinateZ = 0},
                        new Position {ToolSystemIdentifier=1, Number = 14, Description = "Emplacement pour outil 4", DisplayPosition = 4,
                            Height = 300, Width = 116, YCorner = 20, XCorner = 374, MachineCoordinateX = 0 , MachineCoordinateY = 46, MachineCoordinateZ = 0},
                        new Position {ToolSystemIdentifier=1,Number = 15, Description = "Emplacement pour outil 5", DisplayPosition = 5,
                            Height = 300, Width = 116, YCorner = 20, XCorner = 490, MachineCoordinateX = 0 , MachineCoordinateY = 84, MachineCoordinateZ = 0},
                        new Position {ToolSystemIdentifier=1,Number = 16, Description = "Emplacement pour outil 6", DisplayPosition = 6,
                        Height = 300, Width = 116, YCorner = 20, XCorner = 606, MachineCoordinateX = 0 , MachineCoordinateY = 122, MachineCoordinateZ = 0},
                        new Position {ToolSystemIdentifier=1, Number = 17, Description = "Emplacement pour outil 7", DisplayPosition = 7,
                        Height = 300, Width = 116, YCorner = 20, XCorner = 722, MachineCoordinateX = 0 , MachineCoordinateY = 160, MachineCoordinateZ = 0},
                        new Position {ToolSystemIdentifier=1, Number = 18, Description = "Emplacement pour outil 8", DisplayPosition = 8,
                        Height = 300, Width = 116, YCorner = 20, XCorner = 838, MachineCoordinateX = 0 , MachineCoordinateY = 198, MachineCoordinateZ = 0},
                        new Position {ToolSystemIdentifier=1, Number = 19, Description = "Emplacement pour outil 9", DisplayPosition = 9,
                        Height = 300, Width = 116, YCorner = 20, XCorner = 954, MachineCoordinateX = 0 , MachineCoordinateY = 236, MachineCoordinateZ = 0},
                        new Position {ToolSystemIdentifier=1, Number = 30, Description = "VDI30 Emplacement pour outil tournant", DisplayPosition = 10,
                        Height = 500, Width = 130, YCorner = 20, XCorner = 1070, MachineCoordinateX = -378 , MachineCoordinateY = 258, MachineCoordinateZ = 0},
                        new Position {ToolSystemIdentifier=3,Number = 31, Description = "Emplacement des outils derri\u00e8res 1.2", DisplayPosition = 11,
                        Height = 150, Width = 440, YCorner = 1040, XCorner = 840, MachineCoordinateX = 270 , MachineCoordinateY = 211, MachineCoordinateZ = -91.8},
                        new Position {ToolSystemIdentifier=5,Number = 51, Description = "Emplacement d'\u00e9bavureur 1", DisplayPosition = 1,
                        Height = 600, Width = 280, YCorner = 80, XCorner = 910, MachineCoordinateX = 328 , MachineCoordinateY = 0, MachineCoordinateZ = 175},
                        new Position {ToolSystemIdentifier=5,Number = 52, Description = "Emplacement d'\u00e9bavureur 2", DisplayPosition = 2,
                        Height = 600, Width = 280, YCorner = 80, XCorner = 630, MachineCoordinateX = 404 , MachineCoordinateY = 0, MachineCoordinateZ = 175},
                        new Position {ToolSystemIdentifier=5,Number = 53, Description = "Emplacement d'\u00e9bavureur 3", DisplayPosition = 3,
                        Height = 600, Width = 280, YCorner = 80, XCorner = 350, MachineCoordinateX = 480 , MachineCoordinateY = 0, MachineCoordinateZ = 175},
                        new Position {ToolSystemIdentifier=5,Number = 54, Description = "Emplacement d'\u00e9bavureur 4", DisplayPosition = 4,
                        Height = 600, Width = 280, YCorner = 80, XCorner = 70, MachineCoordinateX = 556 , MachineCoordinateY = 0, MachineCoordinateZ = 175},
                    };

                    // Cached after the first build, so later reads see the same Position objects.
                    m_Positions = positions;
                }
                return m_Positions;
            }
        }

        public override IList<PresetterFormula> PresetterFormulas
        {
            get
            {
                if (m_PresetterFormulas == null)
                {
                    // Starts empty and stays cached, so formulas added by callers are kept across
                    // reads.
                    m_PresetterFormulas = new List<PresetterFormula>();
                }
                return m_PresetterFormulas;
            }
        }

        public override IList<Spindle> Spindles
        {
            get
            {
                if (m_Spindles == null)
                {
                    // There are four spindles, all of type Material. S1 (Number 1, path 1) and S2
                    // (Number 4, path 2) point to the spindle axes S1 and S2 through
                    // AssociateRotaryAxisName, mirroring the AssociateSpindleName set on those
                    // axes. S11 and S51 have no associated axis. Speed ranges are symmetric around
                    // zero: S1 and S2 run ±15000, S11 ±9000 and S51 ±7200. The Numbers 1 and 4
                    // reappear as LastSpindleNumber in Channels.
                    List<Spindle> spindles = new List<Spindle>
                    {
                        new Spindle{   UsualName="S1",
                                       Name="S1",
                                       SpindleTableName="S1",
                                       MinimumRotationSpeed=-15000,
                                       MaximumRotationSpeed=15000,
                                       Number=1,
                                       PathNumber=1,
                                       AssociateRotaryAxisName="S1",
                                       SpindleType=EnumSpindleType.Material
                        },
                        new Spindle{   UsualName="S2",
                                       Name="S2",
                                       SpindleTableName="S2",
                                       MinimumRotationSpeed=-15000,
                                       MaximumRotationSpeed=15000,
                                        Number=4,
                                       PathNumber=2,
                                       AssociateRotaryAxisName="S2",
                                       SpindleType=EnumSpindleType.Material
                        },
                        new Spindle{   UsualName="S11",
                                       Name="S11",
                                       SpindleTableName="S11",
                                       MinimumRotationSpeed=-9000,
                                       MaximumRotationSpeed=9000,
                                        Number=11,
                                       PathNumber=1,
                                       SpindleType=EnumSpindleType.Material
                        },
                        new Spindle{   UsualName="S51",
                                       Name="S51",
                                       SpindleTableName="S51",
                                       MinimumRotationSpeed=-7200,
                                       MaximumRotationSpeed=7200,
                                        Number=51,
                                       PathNumber=2,
                                       SpindleType=EnumSpindleType.Material
                        }
                    };
                    // Cached so that the spindle objects are shared by every reader.
                    m_Spindles = spindles;
                }
                return m_Spindles;
            }
        }

        public override IList<SynchronizedGroup> SynchronizedGroups
        {
            get
            {
                if (m_SynchronizedGroups == null)
                {
                    // The backing field must be set before the Add calls below, because those
                    // calls go through the SynchronizedGroups property itself. With the field
                    // already non-null, the re-entered getter returns it at once. If the field
                    // were assigned later, each read would re-enter this branch without end.
                    m_SynchronizedGroups = new List<SynchronizedGroup>();
                    // The first group lists M120, M320 and M409 once for each path, with
                    // renumbering disabled. SameCode is true and the type is BeforeAll.
                    SynchronizedGroup syncGroup = new SynchronizedGroup
                    {
                        CanRenumber = false,
                        SameCode = true,
                        SynchronizedType = EnumSynchronizedCodeType.BeforeAll,
                        SynchroStepEnd = true
                    };
                    // Paths 1 and 2 each get every code, so the codes come in pairs and the list
                    // order interleaves the two paths.
                    syncGroup.SynchronizedCodes = new ObservableCollection<SynchronizedCode>
                    {
                        new SynchronizedCode { PathNumber = 1, Code = "M120" },
                        new SynchronizedCode { PathNumber = 2, Code = "M120" },
                        new SynchronizedCode { PathNumber = 1, Code = "M320" },
                        new SynchronizedCode { PathNumber = 2, Code = "M320" },
                        new SynchronizedCode { PathNumber = 1, Code = "M409" },
                        new SynchronizedCode { PathNumber = 2, Code = "M409" }
                    };
                    // This goes into m_SynchronizedGroups through the property, which by now
                    // returns the field set above.
                    SynchronizedGroups.Add(syncGroup);

                    // The second group differs from the first only in CanRenumber being true, and
                    // it holds M510 for both paths. The syncGroup variable is reused; the first
                    // group object is already in the list, so reassigning the variable leaves it
                    // untouched.
                    syncGroup = new SynchronizedGroup
                    {
                        CanRenumber = true,
                        SameCode = true,
                        SynchronizedType = EnumSynchronizedCodeType.BeforeAll,
                        SynchroStepEnd = true
                    };
                    syncGroup.SynchronizedCodes = new ObservableCollection<SynchronizedCode>
                    {
                        new SynchronizedCode { PathNumber = 1, Code = "M510" },
                        new SynchronizedCode {  PathNumber = 2, Code = "M510" }
                    };
                    // The cached list now holds exactly two groups, and later reads return it
                    // without rebuilding.
                    SynchronizedGroups.Add(syncGroup);
                }
                return m_SynchronizedGroups;
            }
        }

        public override IList<ToolSystem> ToolSystems
        {
            get
            {
                if (m_ToolSystems == null)
                {
                    // Tool systems with Identifiers 1, 3 and 5, matching the ToolSystemIdentifier
                    // values used in Positions. Systems 1 and 3 are on path 1; 3 is the Back type
                    // and has AlwaysVisible set to false. System 5 is a Base system on path 2 that
                    // reuses the image file of system 1. DisplayGroup 1 to 3 gives each system its
                    // own group, each at DisplayPosition 1.
                    List<ToolSystem> toolSystems = new List<ToolSystem>
                    {
                        new ToolSystem
                        {
                           Identifier=1,
                           Type = EnumToolSystemType.Base,
                           DisplayGroup=1,
                           DisplayPosition=1,
                           ImagePath="Images\\Equiper\\ToolSystemViewVisualizer\\tour_std.xml",
                           Description="Porte-outil principal",
                           PathNumber=1
                        },
                        new ToolSystem
                        {
                           Identifier=3,
                           Type = EnumToolSystemType.Back,
                           DisplayGroup=2,
                           DisplayPosition=1,
                           ImagePath="Images\\Equiper\\ToolSystemViewVisualizer\\tour_std_derriere.xml",
                           Description="Porte-outil derrière principal",
                           PathNumber=1,
                           AlwaysVisible = false
                        },
                        new ToolSystem
                        {
                           Identifier=5,
                           Type = EnumToolSystemType.Base,
                           DisplayGroup=3,
                           DisplayPosition=1,
                           ImagePath="Images\\Equiper\\ToolSystemViewVisualizer\\tour_std.xml",
                           Description="Porte-outil principal (opération 2)",
                           PathNumber=2
                        }
                    };
                    // Cached like the other collections, so Identifier lookups always see the same
                    // objects.
                    m_ToolSystems = toolSystems;
                }
                return m_ToolSystems;
            }
        }

        public override Obnotec.DNCLib.EnumMachineType DncLibMachineType
        {
            // Fixed machine-type value for the DNC library, independent of the other settings
            // here.
            get { return Obnotec.DNCLib.EnumMachineType.SWISSDT13_HP; }
        }

        public override bool DefaultMachine
        {
            // A constant true, like IsExistingMachine.
            get { return true; }
        }

        public override EnumMachineFamily MachineFamily
        {
            get { return EnumMachineFamily.SwissDT; }
        }

        public override int MastercamId
        {
            get { return 0; }
        }

        public override int MastercamBusinessFamilyLicense
        {
            get { return 0; }
        }

        public override double TableSamplingTime
        {
            // A fixed constant of 0.008, not derived from any other value in this class.
            get { return 0.008d; }
        }

        public override double Acceleration
        {
            get { return 2500; }
        }

        public override double SuperExactStopAcceleration
        {
            // Derived from Acceleration rather than stored, so both return 2500 and changing
            // Acceleration changes this value too.
            get { return Acceleration; }
        }

        public override double MaxAngularAcceleration
        {
            // MaxAngularAcceleration (1000) and MaxAngularSpeed (100) are independent constants,
            // not computed from the linear Acceleration.
            get { return 1000; }
        }

        public override double MaxAngularSpeed
        {
            get { return 100; }
        }

        public override double ChordToleranceContinuousMode
        {
            // The chord tolerance and the general tolerance below both equal 0.01 but are separate
            // constants, so they can be changed independently.
            get { return 0.01; }
        }

        public override double ToleranceContinuousMode
        {
            get { return 0.01; }
        }

        public override double MaximalAngleContinuousMode
        {
            // Fixed angle of 175 for continuous mode, set next to the two 0.01 tolerances above.
            get { return 175; }
        }

        public override EnumPostProcessor PostProcessor
        {
            get { return EnumPostProcessor.Vms; }
        }

        public override IList<Channel> Channels
        {
            get
            {
                if (m_Channels == null)
                {
                    // There is one channel per path. ChannelNumber matches the path number used
                    // elsewhere, and MaterialSpindleName names spindle S1 or S2. LastSpindleNumber
                    // holds that spindle's Number: 1 for S1 and 4 for S2.
                    List<Channel> channels = new List<Channel>
                    {
                        new Channel{
                            ChannelNumber=1,
                            MaterialSpindleName="S1",
                            LastSpindleNumber=1
                        },
                        new Channel{
                            ChannelNumber=2,
                            MaterialSpindleName="S2",
                            LastSpindleNumber=4
                        }
                    };
                    // Cached after the first build, so the channel objects are shared by every
                    // reader.
                    m_Channels = channels;
                }
                return m_Channels;
            }
        }

        public override IDictionary<long, List<Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture.MCodeChannel>> MCodes
        {
            get
            {
                if (m_MCodes == null)
                {
                    // InitializeMCodes runs only on the first read; afterwards the same dictionary
                    // is returned, so later changes to it are seen by every reader.
                    m_MCodes = InitializeMCodes();
                }
                return m_MCodes;
            }
        }

        public override IDictionary<int, double> MachineVariables
        {
            get
            {
                if (m_MachineVariables == null)
                {
                    // InitMachineVariables is called once, on first read, and its dictionary is
                    // cached in the same way as the M-codes.
                    m_MachineVariables = InitMachineVariables();
                }
                return m_MachineVariables;
            }
        }

        public override IList<ToolsReferencePointGeometry> ToolsReferencePointGeometries
        {
            get
            {
                if (m_ToolsReferencePointGeometries == null)
                {
                    // There is one reference point per channel (1 and 2), both with a zero origin
                    // on every axis.
                    List<ToolsReferencePointGeometry> lToolsReferencePointGeometry = new List<ToolsReferencePointGeometry> {
                        new ToolsReferencePointGeometry()
                        {
                            OriginX=0,
                            OriginY=0,
                            OriginZ=0,
                            Channel=1
                        },
                        new ToolsReferencePointGeometry()
                        {
                            OriginX=0,
                            OriginY=0,
                            OriginZ=0,
                            Channel=2
                        },  };
                    // Cached, so a later read returns these same two objects.
                    m_ToolsReferencePointGeometries = lToolsReferencePointGeometry;

                }
                return m_ToolsReferencePointGeometries;
            }
        }

        public override string MachineTreeFileName
        {
            get
            {
                // No machine tree file name is supplied; every read returns null.
                return null;
            }
        }

        protected override IDictionary<string, Action<List<double>, List<object>>> InitMachineConfigurationRules()
        {
            // Starts from the base class's rule table and adds one entry. Add does not overwrite:
            // with a standard dictionary, a key that is already present makes it throw.
            IDictionary<string, Action<List<double>, List<object>>> baseDico = base.InitMachineConfigurationRules();
            // Maps the configuration key "NOUVEAU AUTOMATE" to BushTypeRule, so that rule is
            // invoked with the values for that key.
            baseDico.Add("NOUVEAU AUTOMATE", BushTypeRule);
            return baseDico;
        }

        /// <summary>
        /// Reads a selector from _Value[0] and rewrites the reference and limit fields of the Axis
        /// in _ValueToModified[0]; any further list items are ignored. In every handled case the
        /// limits are the references widened by 0.5: max is ReferenceMachine + 0.5 and min is
        /// SecondReferenceMachine − 0.5. Any other selector, such as 1, leaves the axis unchanged
        /// and raises no error.
        /// </summary>
        protected void BushTypeRule(List<double> _Value, List<object> _ValueToModified)
        {
            // Both lists need at least one element, or the indexing below would fail; a plain
            // Exception with a message is thrown instead. Null lists are not checked here, and
            // reading Count on null throws NullReferenceException.
            if (_Value.Count == 0 || _ValueToModified.Count == 0)
            {
                throw new Exception("La méthode BushTypeRule doit contenir au moins une valeur dans _Value et une dans _ValueToModified");
            }
            double valuenewBush = _Value[0];
            // The as cast gives null for a null element or for any object that is not an Axis, and
            // the next check turns that into an exception.
            Axis xAxis = _ValueToModified[0] as Axis;
            if (xAxis == null)
            {
                throw new Exception("_ValueToModified[0] doit être de type Axis");
            }
            // Doubles are compared exactly, so a selector such as 2.0000001 matches no case and
            // the axis is left as it was.
            if (valuenewBush == 0)
            {
                // Selector 0 uses references 350 and 48, which gives limits 47.5 to 350.5.
                xAxis.ReferenceMachine = 350;
                xAxis.SecondReferenceMachine = 48;
                xAxis.LimitPositionMax = 350.500;
                xAxis.LimitPositionMin = 47.500;
            }
            else if (valuenewBush == 2)
            {
                // Selector 2 reproduces X1's initial values from Axes: references 350 and 140,
                // limits 139.5 to 350.5.
                xAxis.ReferenceMachine = 350;
                xAxis.SecondReferenceMachine = 140;
                xAxis.LimitPositionMax = 350.500;
                xAxis.LimitPositionMin = 139.500;
            }
            else if (valuenewBush == 3 || valuenewBush == 3.1)
            {
                // Selectors 3 and 3.1 share this case: references 10 and −18 give limits −18.5 to
                // 10.5. The 3.1 match is also exact, so only that literal value hits it.
                xAxis.ReferenceMachine = 10;
                xAxis.SecondReferenceMachine = -18;
                xAxis.LimitPositionMax = 10.500;
                xAxis.LimitPositionMin = -18.5;
            }
            else if (valuenewBush == 100)
            {
                // Selector 100 combines the upper reference 350 of selectors 0 and 2 with the
                // lower reference −18 of selector 3, giving the widest range, −18.5 to 350.5.
                xAxis.ReferenceMachine = 350;
                xAxis.SecondReferenceMachine = -18;
                xAxis.LimitPositionMax = 350.500;
                xAxis.LimitPositionMin = -18.500;
            }
        }

        public override double DefaultWorkingDiameterCAxis
        {
            // A fixed default of 0, not derived from any axis or spindle value.
            get { return 0; }
        }

        public override double ToolCallTime
        {
            // Fixed at 0.14, independent of the other constants here.
            get { return 0.14; }
        }

        public override MachineBackend.Common.Enums.EnumMachineTemplates EnumMachineTemplate
        {
            get { return MachineBackend.Common.Enums.EnumMachineTemplates.DT13_HP; }
        }

        public override SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType TRIMachineType
        {
            get { return SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.DT13_HP; }
        }

        public override Obnotec.DNCLib.EnumMachineSubtype ParentMachineSubtype
        {
            get
            {
                return Obnotec.DNCLib.EnumMachineSubtype.None;
            }
        }

        public override Obnotec.DNCLib.EnumMachineSubtype MachineSubtype
        {
            get { return Obnotec.DNCLib.EnumMachineSubtype.SwissDT13_HP; }
        }

        public override IList<string> ACBPlusFunctionPossibleAxes
        {
            get
            {
                // A new list is built on every read, so a caller that modifies it does not affect
                // later reads. The entries are the UsualName values of the four X and Z linear
                // axes on both paths; Y1 is not included.
                IList<string> ACBPlusFunctionPossibleAxes = new List<string>()
                {
                    "Z1","X1","Z2","X2"
                };
                return ACBPlusFunctionPossibleAxes;
            }
        }
        #endregion
    }
}

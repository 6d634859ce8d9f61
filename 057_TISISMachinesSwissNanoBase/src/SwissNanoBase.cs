/*
 * Defines one machine model as a set of fixed configuration values, exposed as overrides of
 * MachineBase and exported through MEF as an IMachine. Most collection properties build their data
 * on the first read and store it in a base-class field, so each later read returns that same
 * mutable instance. The tables are cross-linked. Spindle and rotary-axis names point at each
 * other, and channels name their material spindle and its number. Magazine positions refer to tool
 * systems by identifier, and the Locations and Positions rectangles share one drawing coordinate
 * space. A change to one table usually needs the matching change in the others.
 */
namespace TISIS.Machines.SwissNanoBase
{
    using global::TISIS.MachineBackend.Common.Enums;
    using Obnotec.DNCLib;
    using Obnotec.TISIS.Common.License;
    using Obnotec.TISIS.Common.Model;
    using Obnotec.TISIS.Database;
    using Obnotec.TISIS.Database.ArticleRules;
    using Obnotec.TISIS.Database.Model;
    using Obnotec.TISIS.ISOAnalyzer.Data.Features;
    using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissNano;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissNano;
    using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
    using ISOTextEditor.Data;
    using Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture;
    using static SolroTro.ServiceInterface.DataModel.MachineInfos;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel.Composition;
    using Obnotec.TISIS.Database.Const;

    /// <summary>
    /// MEF's Export attribute registers this class under the IMachine contract, so a part that
    /// imports IMachine, alone or as a collection, can receive an instance of it without
    /// referencing this type directly.
    /// </summary>
    [Export(typeof(IMachine))]
    public class SwissNanoBase : MachineBase
    {
        #region Constructor

        /// <summary>
        /// Does nothing beyond calling the base constructor; no machine data is built here, because
        /// each table below is created on its first read.
        /// </summary>
        public SwissNanoBase()
                  : base()
        {
        }

        #endregion

        #region Properties
        /// <summary>
        /// Règles de la machine
        /// </summary>
        public override ArticleRulesBase ArticleRules
        {
            // Created on first access and kept in m_ArticleRules; later reads return the same
            // SwissNanoArticleRules instance instead of building a new one.
            get { return m_ArticleRules ?? (m_ArticleRules = new SwissNanoArticleRules()); }
        }
        /// <summary>
        /// Axes de la machine
        /// </summary>
        public override IList<Axis> Axes
        {
            // Eight axes split over two paths: X, Y, Z and the spindle axes C4 and B on path 1,
            // and X2, Z2 and the spindle axis C5 on path 2. Each spindle axis names its spindle
            // through AssociateSpindleName, and the matching entry in Spindles names the axis back
            // through AssociateRotaryAxisName (C4 with S4, C5 with S5, B with SO). Renaming one
            // side therefore means renaming the other.
            get
            {
                // The list is built once and cached in m_Axes; because the same list is returned
                // on each read, any change a caller makes to it stays visible to every later
                // reader.
                return m_Axes ?? (m_Axes = new List<Axis>
                {
                    new Axis
                    {
                        // Each linear axis keeps its reference positions inside its limit range.
                        // The first X axis references 144.5 within 123.3 to 144.7, and the first Z
                        // axis uses its two limits directly, 78 as ReferenceMachine and 48 as
                        // SecondReferenceMachine. The two X axes are the only diameter axes. The
                        // spindle axes carry zero limits and references, and the B axis has an
                        // empty IncrementalName while the others use a resource string.
                        Type = EnumAxisType.Linear,
                        IsProgrammable = true,
                        Direction = EnumAxisDirection.X,
                        UsualName = Properties.Resources.AxisX,
                        TableName = Properties.Resources.AxisX,
                        Name = Properties.Resources.AxisXName,
                        ReferenceMachine = 144.5,
                        SecondReferenceMachine = 144.5,
                        ReferenceProgram = 20,
                        LimitPositionMin = 123.3,
                        LimitPositionMax = 144.7,
                        RapidFeedSpeed = 20000,
                        IsDiameterAxis = true,
                        PathNumber = 1,
                        IncrementalName = Properties.Resources.IncrementXMinus
                    },
                    new Axis
                    {
                        Type = EnumAxisType.Linear,
                        IsProgrammable = true,
                        Direction = EnumAxisDirection.Y,
                        UsualName = Properties.Resources.AxisY,
                        TableName = Properties.Resources.AxisY,
                        Name = Properties.Resources.AxisYName,
                        ReferenceMachine = 23,
                        SecondReferenceMachine = 23,
                        ReferenceProgram = 0,
                        LimitPositionMin = -83.2,
                        LimitPositionMax = 24.2,
                        RapidFeedSpeed = 20000,
                        IsDiameterAxis = false,
                        PathNumber = 1,
                        IncrementalName = Properties.Resources.IncrementYPlus
                    },
                    new Axis
                    {
                        Type = EnumAxisType.Linear,
                        IsProgrammable = true,
                        Direction = EnumAxisDirection.Z,
                        UsualName = Properties.Resources.AxisZ,
                        TableName = Properties.Resources.AxisZ,
                        Name = Properties.Resources.AxisZName,
                        ReferenceMachine = 78,
                        SecondReferenceMachine = 48,
                        ReferenceProgram = 0,
                        LimitPositionMin = 48,
                        LimitPositionMax = 78,
                        RapidFeedSpeed = 20000,
                        IsDiameterAxis = false,
                        PathNumber = 1,
                        IncrementalName = Properties.Resources.IncrementZPeriode
                    },
                    new Axis
                    {
                        Type = EnumAxisType.Linear,
                        IsProgrammable = true,
                        Direction = EnumAxisDirection.X,
                        UsualName = Properties.Resources.AxisX2,
                        TableName = Properties.Resources.AxisX2,
                        Name = Properties.Resources.AxisXName,
                        ReferenceMachine = 20,
                        SecondReferenceMachine = 20,
                        ReferenceProgram = 10,
                        LimitPositionMin = -1.2,
                        LimitPositionMax = 20.2,
                        RapidFeedSpeed = 20000,
                        IsDiameterAxis = true,
                        PathNumber = 2,
                        IncrementalName = Properties.Resources.IncrementXMinus
                    },
                    new Axis
                    {
                        Type = EnumAxisType.Linear,
                        IsProgrammable = true,
                        Direction = EnumAxisDirection.Z,
                        UsualName = Properties.Resources.AxisZ2,
                        TableName = Properties.Resources.AxisZ2,
                        Name = Properties.Resources.AxisZName,
                        ReferenceMachine = 68,
                        SecondReferenceMachine = 68,
                        ReferenceProgram = 0,
                        LimitPositionMin = 17.8,
                        LimitPositionMax = 68.2,
                        RapidFeedSpeed = 20000,
                        IsDiameterAxis = false,
                        PathNumber = 2,
                        IncrementalName = Properties.Resources.IncrementZPeriode
                    },
                    new Axis
                    {
                        Type = EnumAxisType.SpindleAxis,
                        IsProgrammable = true,
                        Direction = EnumAxisDirection.C,
                        UsualName = Properties.Resources.AxisC4,
                        TableName = Properties.Resources.AxisC4,
                        Name = Properties.Resources.AxisCName,
                        ReferenceMachine = 0,
                        SecondReferenceMachine = 0,
                        ReferenceProgram = 0,
                        LimitPositionMin = 0,
                        LimitPositionMax = 0,
                        RapidFeedSpeed = 5.76E6,
                        IsDiameterAxis = false,
                        PathNumber = 1,
                        IncrementalName = Properties.Resources.IncrementCPlus,
                        AssociateSpindleName = Properties.Resources.SpindleS4
                    },
                    new Axis
                    {
                        Type = EnumAxisType.SpindleAxis,
                        IsProgrammable = true,
                        Direction = EnumAxisDirection.C,
                        UsualName = Properties.Resources.AxisC5,
                        TableName = Properties.Resources.AxisC5,
                        Name = Properties.Resources.AxisCName,
                        ReferenceMachine = 0,
                        SecondReferenceMachine = 0,
                        ReferenceProgram = 0,
                        LimitPositionMin = 0,
                        LimitPositionMax = 0,
                        RapidFeedSpeed = 5.76E6,
                        IsDiameterAxis = false,
                        PathNumber = 2,
                        IncrementalName = Properties.Resources.IncrementCPlus,
                        AssociateSpindleName = Properties.Resources.SpindleS5
                    },
                    new Axis
                    {
                        Type = EnumAxisType.SpindleAxis,
                        IsProgrammable = true,
                        Direction = EnumAxisDirection.B,
                        UsualName = Properties.Resources.AxisB,
                        TableName = Properties.Resources.AxisB,
                        Name = Properties.Resources.AxisBName,
                        ReferenceMachine = 0,
                        SecondReferenceMachine = 0,
                        ReferenceProgram = 0,
                        LimitPositionMin = 0,
                        LimitPositionMax = 0,
                        RapidFeedSpeed = 2.88E6,
                        IsDiameterAxis = false,
                        PathNumber = 1,
                        IncrementalName = string.Empty,
                        AssociateSpindleName = Properties.Resources.SpindleSO
                    }
                });
            }
        }
        /// <summary>
        /// Fonctionnalités du logiciel
        /// </summary>
        public override FeaturesManagementBase FeatureManagement
        {
            // Feature set for this machine, shared with Language, which passes it into each
            // language object it builds.
            get
            {
                // Created once and cached in m_FeatureManagement, so Language and any other reader
                // work with the same FeaturesManagementSwissNano instance.
                return m_FeatureManagement ?? (m_FeatureManagement = new FeaturesManagementSwissNano());
            }
        }
        /// <summary>
        /// Retourne si la machine est une machine existante
        /// </summary>
        public override bool IsExistingMachine
        {
            // Fixed to false for this machine class.
            get { return false; }
        }

        /// <summary>
        /// Langage de la machine
        /// </summary>
        public override ILanguage Language
        {
            // Unlike most properties in this class, nothing is cached here: every read constructs
            // a new SwissNanoISO object.
            get
            {
                // The literal 2 is passed as it stands, together with FeatureManagement. Reading
                // FeatureManagement here creates the feature object if it does not exist yet, so
                // it does not matter which of these two properties is read first.
                return new SwissNanoISO(2, FeatureManagement);
            }
        }

        /// <summary>
        /// Gestion de la licence
        /// </summary>
        public override EnumLicenseOptions LicenseOption
        {
            // Ties this machine to the SwissNano license option.
            get { return EnumLicenseOptions.SwissNano; }
        }

        /// <summary>
        /// Emplacement des composants
        /// </summary>
        public override IList<Location> Locations
        {
            // Named drawing rectangles for the machine layout. A column at X 440 with width 380
            // holds the spindle, tool and material zones. Columns at X 165 and X 260 with width
            // 410 hold the BX, BY, BZ and the AX, AZ zones.
            get
            {
                // Built once and cached in m_Locations. Several references (LocationYBP,
                // LocationYBPS, LocationYCP, LocationYCPS, LocationPropBroAxeGB) are kept with the
                // not-available label and a zero-size rectangle at 0,0 rather than left out, so a
                // lookup by those strings still finds an entry. The LocationProp entries with
                // height 1 are thin bands at Y 471 and Y 639, next to the 470 and 640 edges of the
                // stacked zones.
                return m_Locations ?? (m_Locations = new List<Location>
                {
                    new Location
                    {
                        // In the X 440 column each rectangle ends where the one below it starts.
                        // For example, LocationBroche3 at 782 plus height 71 reaches 853, the top
                        // of LocationBroche4, which runs to 925. LocationMateriel spans 350 to
                        // 470, and LocationOutil starts at 470. The reference strings act as
                        // literal keys, so a lookup by them has to use exactly the same text.
                        LocationReference = "LocationBroche4",
                        LocationDescription = Properties.Resources.SpindleMaterialChannel1,
                        LocationDrawX = 440,
                        LocationDrawY = 853,
                        WidthRectangle = 380,
                        HeightRectangle = 72
                    },
                    new Location
                    {
                        LocationReference = "LocationBroche3",
                        LocationDescription = Properties.Resources.SpindleP3,
                        LocationDrawX = 440,
                        LocationDrawY = 782,
                        WidthRectangle = 380,
                        HeightRectangle = 71
                    },
                    new Location
                    {
                        LocationReference = "LocationBroche2",
                        LocationDescription = Properties.Resources.SpindleP2,
                        LocationDrawX = 440,
                        LocationDrawY = 711,
                        WidthRectangle = 380,
                        HeightRectangle = 71
                    },
                    new Location
                    {
                        LocationReference = "LocationBroche1",
                        LocationDescription = Properties.Resources.SpindleP1,
                        LocationDrawX = 440,
                        LocationDrawY = 640,
                        WidthRectangle = 380,
                        HeightRectangle = 71
                    },
                    new Location
                    {
                        LocationReference = "LocationBroche0",
                        LocationDescription = Properties.Resources.SpindleS0,
                        LocationDrawX = 440,
                        LocationDrawY = 555,
                        WidthRectangle = 380,
                        HeightRectangle = 85
                    },
                    new Location
                    {
                        LocationReference = "LocationOutil",
                        LocationDescription = Properties.Resources.SpindleToolsChannel1,
                        LocationDrawX = 440,
                        LocationDrawY = 470,
                        WidthRectangle = 380,
                        HeightRectangle = 84
                    },
                    new Location
                    {
                        LocationReference = "LocationMateriel",
                        LocationDescription = Properties.Resources.SpindleMaterialChannel2,
                        LocationDrawX = 440,
                        LocationDrawY = 350,
                        WidthRectangle = 380,
                        HeightRectangle = 120
                    },
                    new Location
                    {
                        LocationReference = "LocationBrocheBZ",
                        LocationDescription = Properties.Resources.SpindleSBZ,
                        LocationDrawX = 165,
                        LocationDrawY = 635,
                        WidthRectangle = 410,
                        HeightRectangle = 70
                    },
                    new Location
                    {
                        LocationReference = "LocationBrocheBY",
                        LocationDescription = Properties.Resources.SpindleSBY,
                        LocationDrawX = 165,
                        LocationDrawY = 565,
                        WidthRectangle = 410,
                        HeightRectangle = 70
                    },
                    new Location
                    {
                        LocationReference = "LocationBrocheBX",
                        LocationDescription = Properties.Resources.SpindleSBX,
                        LocationDrawX = 165,
                        LocationDrawY = 495,
                        WidthRectangle = 410,
                        HeightRectangle = 70
                    },
                    new Location
                    {
                        LocationReference = "LocationBrocheAZ",
                        LocationDescription = Properties.Resources.SpindleSAZ,
                        LocationDrawX = 260,
                        LocationDrawY = 135,
                        WidthRectangle = 410,
                        HeightRectangle = 125
                    },
                    new Location
                    {
                        LocationReference = "LocationBrocheAX",
                        LocationDescription = Properties.Resources.SpindleSAX,
                        LocationDrawX = 260,
                        LocationDrawY = 10,
                        WidthRectangle = 410,
                        HeightRectangle = 125
                    },
                    new Location
                    {
                        LocationReference = "LocationYBP",
                        LocationDescription = Properties.Resources.NotAvailableLocationLabel,
                        LocationDrawX = 0,
                        LocationDrawY = 0,
                        WidthRectangle = 0,
                        HeightRectangle = 0
                    },
                    new Location
                    {
                        LocationReference = "LocationYBPS",
                        LocationDescription = Properties.Resources.NotAvailableLocationLabel,
                        LocationDrawX = 0,
                        LocationDrawY = 0,
                        WidthRectangle = 0,
                        HeightRectangle = 0
                    },
                    new Location
                    {
                        LocationReference = "LocationYCP",
                        LocationDescription = Properties.Resources.NotAvailableLocationLabel,
                        LocationDrawX = 0,
                        LocationDrawY = 0,
                        WidthRectangle = 0,
                        HeightRectangle = 0
                    },
                    new Location
                    {
                        LocationReference = "LocationYCPS",
                        LocationDescription = Properties.Resources.NotAvailableLocationLabel,
                        LocationDrawX = 0,
                        LocationDrawY = 0,
                        WidthRectangle = 0,
                        HeightRectangle = 0
                    },
                    new Location
                    {
                        LocationReference = "LocationPropMaterielAxeGC5",
                        LocationDescription = Properties.Resources.SpindleMaterialProgramChannel2,
                        LocationDrawX = 440,
                        LocationDrawY = 471,
                        WidthRectangle = 380,
                        HeightRectangle = 1
                    },
                    new Location
                    {
                        LocationReference = "LocationPropBroAxeGB",
                        LocationDescription = Properties.Resources.NotAvailableLocationLabel,
                        LocationDrawX = 0,
                        LocationDrawY = 0,
                        WidthRectangle = 0,
                        HeightRectangle = 0
                    },
                    new Location
                    {
                        LocationReference = "LocationPropOutilAxeGC4",
                        LocationDescription = Properties.Resources.SpindleToolProgramChannel1,
                        LocationDrawX = 440,
                        LocationDrawY = 639,
                        WidthRectangle = 380,
                        HeightRectangle = 1
                    }
                });
            }
        }
        /// <summary>
        /// Fonctionnalités machine
        /// </summary>
        public override IDictionary<EnumFunctionalitiesType, bool> MachineFunctionalities
        {
            // Switches on three machine functionalities.
            get
            {
                // Cached in m_MachineFunctionalities. Only the three listed keys are present, each
                // mapped to true. Reading any other key through the dictionary indexer throws
                // KeyNotFoundException, while TryGetValue returns false for it.
                return m_MachineFunctionalities ?? (m_MachineFunctionalities = new Dictionary<EnumFunctionalitiesType, bool>
                {
                    { EnumFunctionalitiesType.CottercutPositionning, true },
                    { EnumFunctionalitiesType.CottercutManual, true },
                    { EnumFunctionalitiesType.ProductEjection, true }
                });
            }
        }
        /// <summary>
        /// Liste des paramètres machine
        /// </summary>
        public override IList<MachineParameter> MachineParameters
        {
            // Machine parameters keyed by axis, one entry for each of the four AllAxes members
            // named below.
            get
            {
                // Built once and cached in m_MachineParameters.
                return m_MachineParameters ?? (m_MachineParameters = new List<MachineParameter>
                {
                    new MachineParameter
                    {
                        // Keys come from AllAxes enum members through ToString, so each key is the
                        // member name itself, such as C4 or C5. Renaming an enum member therefore
                        // changes the stored key.
                        Key = AllAxes.C4.ToString(),
                        Value =  Properties.Resources.MachineParameterC4Machine
                    },
                    new MachineParameter
                    {
                        Key = AllAxes.C5.ToString(),
                        Value =  Properties.Resources.MachineParameterC5Machine
                    },
                    new MachineParameter
                    {
                        Key = AllAxes.B.ToString(),
                        Value =  Properties.Resources.MachineParameterBMachine
                    },
                    new MachineParameter
                    {
                        Key = AllAxes.BO.ToString(),
                        Value =  Properties.Resources.MachineParameterBOMachine
                    }
                });
            }
        }
        /// <summary>
        /// Liste des positions du magasin machine
        /// </summary>
        public override IList<Position> Positions
        {
            // Magazine positions that group the Locations rectangles into larger zones and tie
            // each zone to a tool system. Number 0 spans Y 640 to 925 over LocationBroche1 to
            // LocationBroche4, and Number 1 spans 470 to 640 over LocationOutil and
            // LocationBroche0. Number 2 matches LocationMateriel at 350 to 470. Number 3 at X 165
            // spans 495 to 705 over BX, BY and BZ, and Number 4 at X 260 spans 10 to 260 over AX
            // and AZ.
            get
            {
                // Cached in m_Positions once built, so later reads return the same list.
                return m_Positions ?? (m_Positions = new List<Position>
                {
                    new Position
                    {
                        // ToolSystemIdentifier has to match an Identifier in ToolSystems:
                        // positions 0 to 2 use system 1, position 3 system 2 and position 4 system
                        // 3. DisplayPosition values are distinct within each system: 3, 2 and 1
                        // for the three system-1 positions, and 1 for the single positions of
                        // systems 2 and 3. Only positions 1 to 4 carry non-zero machine
                        // coordinates, for example -50.5 in Y for position 1 and -96, 107.5, -29
                        // for position 3.
                        ToolSystemIdentifier = 1,
                        Height = 285,
                        Width = 380,
                        YCorner = 640,
                        XCorner = 440,
                        DisplayPosition = 3,
                        Number = 0,
                        Description = Properties.Resources.PositionScrapTitle,
                        MachineCoordinateX = 0.0,
                        MachineCoordinateY = 0.0,
                        MachineCoordinateZ = 0.0
                    },
                    new Position
                    {
                        ToolSystemIdentifier = 1,
                        Height = 170,
                        Width = 380,
                        YCorner = 470,
                        XCorner = 440,
                        DisplayPosition = 2,
                        Number = 1,
                        Description = Properties.Resources.PositionToolTitle,
                        MachineCoordinateX = 0.0,
                        MachineCoordinateY = -50.5,
                        MachineCoordinateZ = 0.0
                    },
                    new Position
                    {
                        ToolSystemIdentifier = 1,
                        Height = 120,
                        Width = 380,
                        YCorner = 350,
                        XCorner = 440,
                        DisplayPosition = 1,
                        Number = 2,
                        Description = Properties.Resources.PositionMaterialTitle,
                        MachineCoordinateX = 0.0,
                        MachineCoordinateY = -82.5,
                        MachineCoordinateZ = 0.0
                    },
                    new Position
                    {
                        ToolSystemIdentifier = 2,
                        Height = 210,
                        Width = 410,
                        YCorner = 495,
                        XCorner = 165,
                        DisplayPosition = 1,
                        Number = 3,
                        Description = Properties.Resources.PositionSawTitle,
                        MachineCoordinateX = -96,
                        MachineCoordinateY = 107.5,
                        MachineCoordinateZ = -29
                    },
                    new Position
                    {
                        ToolSystemIdentifier = 3,
                        Height = 250,
                        Width = 410,
                        YCorner = 10,
                        XCorner = 260,
                        DisplayPosition = 1,
                        Number = 4,
                        Description = Properties.Resources.PositionCutTitle,
                        MachineCoordinateX = -37,
                        MachineCoordinateY = 76,
                        MachineCoordinateZ = -35
                      }
                });
            }
        }
        /// <summary>
        /// Liste des formules de correction d'outils calculées par le presetter
        /// </summary>
        public override IList<PresetterFormula> PresetterFormulas
        {
            // No presetter formulas are defined for this machine.
            get
            {
                // An empty list is created on first read and cached, so a caller that adds to it
                // changes what every later read returns.
                return m_PresetterFormulas
                  ?? (m_PresetterFormulas = new List<PresetterFormula>());
            }
        }

        /// <summary>
        /// Broches de la machine
        /// </summary>
        public override IList<Spindle> Spindles
        {
            // Three spindles, two on path 1 and one on path 2.
            get
            {
                // Built once and cached in m_Spindles. The Number values 1 and 4 of S4 and S5 are
                // the LastSpindleNumber values of channels 1 and 2 in Channels. Each spindle's
                // PathNumber equals the PathNumber of its associated rotary axis in Axes, so these
                // fields have to change together.
                return m_Spindles ?? (m_Spindles = new List<Spindle>
                {
                    new Spindle
                    {
                        // S4 and S5 turn from -16000 to 16000 as continuous rotary spindles. SO,
                        // number 11, is limited to -8000 to 8000 and is indexable. The trailing
                        // TableInfo and WorkingTable remarks sort each field under one of those
                        // two names.
                        UsualName = Properties.Resources.SpindleS4,
                        Name = Properties.Resources.SpindleS4, // TableInfo
                        SpindleTableName = Properties.Resources.SpindleS4, // TableInfo
                        MinimumRotationSpeed = -16000.0, // TableInfo
                        MaximumRotationSpeed = 16000.0, // TableInfo
                        Number = 1, // TableInfo
                        PathNumber = 1, // WorkingTable
                        AssociateRotaryAxisName = Properties.Resources.AxisC4, // WorkingTable
                        SpindleType = EnumSpindleType.CONTINUOUS_ROTARY // WorkingTable
                    },
                    new Spindle
                    {
                        UsualName = Properties.Resources.SpindleS5,
                        Name = Properties.Resources.SpindleS5, // TableInfo
                        SpindleTableName = Properties.Resources.SpindleS5, // TableInfo
                        MinimumRotationSpeed = -16000.0, // TableInfo
                        MaximumRotationSpeed = 16000.0, // TableInfo
                        Number = 4, // TableInfo
                        PathNumber = 2, // WorkingTable
                        AssociateRotaryAxisName = Properties.Resources.AxisC5, // WorkingTable
                        SpindleType = EnumSpindleType.CONTINUOUS_ROTARY // WorkingTable
                    },
                    new Spindle
                    {
                        UsualName = Properties.Resources.SpindleSO,
                        Name = Properties.Resources.SpindleSO, // TableInfo
                        SpindleTableName = Properties.Resources.SpindleSO, // TableInfo
                        MinimumRotationSpeed = -8000.0, // TableInfo
                        MaximumRotationSpeed = 8000.0, // TableInfo
                        Number = 11, // TableInfo
                        PathNumber = 1, // WorkingTable
                        AssociateRotaryAxisName = Properties.Resources.AxisB, // WorkingTable
                        SpindleType = EnumSpindleType.INDEXABLE // WorkingTable
                    }
                });
            }
        }

        /// <summary>
        /// Groupes synchronisés
        /// </summary>
        public override IList<SynchronizedGroup> SynchronizedGroups
        {
            // Two synchronized groups of type C, each listing every code once for path 1 and once
            // for path 2, with SameCode set. The first group has CanRenumber false and holds C4,
            // #2581 and #2624; the second has CanRenumber true and holds only #3285.
            get
            {
                // Built lazily with an explicit null check instead of the ?? form used elsewhere,
                // because the groups are assembled over several statements.
                if (m_SynchronizedGroups == null)
                {
                    // The field has to be assigned first. The Add calls below go through the
                    // SynchronizedGroups property, which now finds a non-null field and returns
                    // this list. With the steps in the other order, the getter would call itself
                    // again and recurse until the stack overflows.
                    m_SynchronizedGroups = new List<SynchronizedGroup>();
                    // The same variable is reused for the second group after the first one has
                    // been added.
                    var synchronizedG = new SynchronizedGroup
                    {
                        CanRenumber = false,
                        SameCode = true,
                        SynchronizedType = EnumSynchronizedCodeType.C,
                        SynchroStepEnd = true
                    };
                    // Codes are paired per path: each of the three codes appears for path 1 and
                    // for path 2, giving six entries.
                    synchronizedG.SynchronizedCodes = new ObservableCollection<SynchronizedCode>
                    {
                        new SynchronizedCode { PathNumber = 1, Code = "C4" },
                        new SynchronizedCode { PathNumber = 2, Code = "C4" },

                        new SynchronizedCode { PathNumber = 1, Code = "#2581" },
                        new SynchronizedCode { PathNumber = 2, Code = "#2581" },

                        new SynchronizedCode { PathNumber = 1, Code = "#2624" },
                        new SynchronizedCode { PathNumber = 2, Code = "#2624" }
                    };
                    // Goes through the property getter, which returns m_SynchronizedGroups because
                    // the field was set above.
                    SynchronizedGroups.Add(synchronizedG);

                    // The second group differs from the first only in CanRenumber, which is true
                    // here.
                    synchronizedG = new SynchronizedGroup
                    {
                        CanRenumber = true,
                        SameCode = true,
                        SynchronizedType = EnumSynchronizedCodeType.C,
                        SynchroStepEnd = true
                    };
                    // One code, #3285, listed for both paths.
                    synchronizedG.SynchronizedCodes = new ObservableCollection<SynchronizedCode>
                    {
                        new SynchronizedCode { PathNumber = 1, Code = "#3285" },
                        new SynchronizedCode { PathNumber = 2, Code = "#3285" }
                    };
                    // Adds the second group, after which the list holds two groups.
                    SynchronizedGroups.Add(synchronizedG);
                }
                // On later reads the null check is skipped and the same two-group list is
                // returned.
                return m_SynchronizedGroups;
            }
        }

        /// <summary>
        /// Systèmes outils de la machine
        /// </summary>
        public override IList<ToolSystem> ToolSystems
        {
            // Three turret tool systems: system 1 belongs to path 1, and systems 2 and 3 to path
            // 2.
            get
            {
                // Built once and cached in m_ToolSystems. Identifier is the value that Positions
                // refer to through ToolSystemIdentifier.
                return m_ToolSystems ?? (m_ToolSystems = new List<ToolSystem>
                {
                    new ToolSystem
                    {
                        // DisplayGroup 1 holds system 1 alone. Group 2 holds system 3 at display
                        // position 1 and system 2 at display position 2. Systems 2 and 3 share the
                        // same icon file, and the icon paths are relative as written.
                        Identifier = 1, Type = EnumToolSystemType.TURRET, DisplayGroup = 1, DisplayPosition = 1,
                        ImagePath = @"Icons\tourelle_systeme_outil1.gif",
                        Description = Properties.Resources.ToolSystem1Label,
                        PathNumber = 1
                    },
                    new ToolSystem
                    {
                        Identifier = 2, Type = EnumToolSystemType.TURRET, DisplayGroup = 2, DisplayPosition = 2,
                        ImagePath = @"Icons\tourelle_systeme_outil0.gif",
                        Description = Properties.Resources.ToolSystem2Label,
                        PathNumber = 2
                    },
                    new ToolSystem
                    {
                        Identifier = 3, Type = EnumToolSystemType.TURRET, DisplayGroup = 2, DisplayPosition = 1,
                        ImagePath = @"Icons\tourelle_systeme_outil0.gif",
                        Description = Properties.Resources.ToolSystem3Label,
                        PathNumber = 2
                    }
                });
            }
        }
        #endregion

        #region DNC Library properties implementation

        /// <summary>
        /// Type de machine DNC
        /// </summary>
        public override Obnotec.DNCLib.EnumMachineType DncLibMachineType
        {
            // Written fully qualified: with both Obnotec.DNCLib and the static import of
            // MachineInfos in scope, an unqualified EnumMachineType would be ambiguous.
            get { return Obnotec.DNCLib.EnumMachineType.SWISSNANO; }
        }

        #endregion

        #region ObnotecMachineBackend properties implementation

        /// <summary>
        /// Renvoi le code numérique identifiant le modèle de la machine
        /// </summary>
        public override EnumMachineTemplates EnumMachineTemplate
        {
            // Template identifier reported for this machine model.
            get { return EnumMachineTemplates.SwissNano; }
        }
        /// <summary>
        /// Renvoi le code du type de la machine pour la RI
        /// </summary>
        public override SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType TRIMachineType
        {
            // Fully qualified for the same reason as DncLibMachineType: MachineInfos also declares
            // an EnumMachineType.
            get { return SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.SwissNano; }
        }

        /// <summary>
        /// Renvoi le code du type de la machine parente
        /// </summary>
        public override EnumMachineSubtype ParentMachineSubtype
        {
            // Reports None as the parent subtype.
            get { return EnumMachineSubtype.None; }
        }

        /// <summary>
        /// Renvoi le code du type de la machine
        /// </summary>
        public override EnumMachineSubtype MachineSubtype
        {
            // Subtype reported for this class itself.
            get { return EnumMachineSubtype.SwissNanoBase; }
        }

        /// <summary>
        /// Machine par défaut
        /// </summary>
        public override bool DefaultMachine
        {
            // Not flagged as the default machine; the getter returns the constant false.
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Famille de machine pour MetaLean
        /// </summary>
        public override EnumMachineFamily MachineFamily
        {
            // Reports the SwissNano machine family.
            get { return EnumMachineFamily.SwissNano; }
        }

        /// <summary>
        /// MastercamId
        /// </summary>
        public override int MastercamId
        {
            // Returns 0 as the Mastercam identifier.
            get { return 0; }
        }

        /// <summary>
        /// MastercamBusinessFamilyLicense
        /// </summary>
        public override int MastercamBusinessFamilyLicense
        {
            // Returns 0 for the Mastercam business family license as well.
            get { return 0; }
        }
        #endregion

        #region Machine technical values

        /// <summary>
        /// [technique] temps d'échantillonnage de la table de mouvements
        /// </summary>
        public override double TableSamplingTime { get { return 0.008; } }
        /// <summary>
        /// [technique] paramètre d'accélération (en mm/s2) utilisé pour construire la table de mouvements petite vitesse en continu
        /// </summary>
        public override double Acceleration { get { return 2500; } }
        /// <summary>
        /// [technique] paramètre d'accélération (en mm/s2) utilisé pour construire la table de mouvements petite vitesse en arrêt précis
        /// </summary>
        public override double SuperExactStopAcceleration { get { return Acceleration; } }
        /// <summary>
        /// [technique] accélération angulaire maximale de l'axe de la broche en mode axe numérique
        /// </summary>
        public override double MaxAngularAcceleration { get { return 1000; } }
        /// <summary>
        /// [technique] vitesse angulaire maximale de l'axe de la broche en mode axe numérique
        /// </summary>
        public override double MaxAngularSpeed { get { return 100; } }
        /// <summary>
        /// [technique] corde de tolérance en continu
        /// </summary>
        public override double ChordToleranceContinuousMode { get { return 0.01; } }
        /// <summary>
        /// [technique] tolérance en continu
        /// </summary>
        public override double ToleranceContinuousMode { get { return 0.01; } }
        /// <summary>
        /// [technique] maximal angle allowed before we do an exact stop in continuous mode
        /// </summary>
        public override double MaximalAngleContinuousMode { get { return 175; } }

        /// <summary>
        /// [technique] Type of post processor
        /// </summary>
        public override EnumPostProcessor PostProcessor
        {
            // Selects the lathe post processor for this machine.
            get
            {
                return EnumPostProcessor.LATHE;
            }
        }

        #endregion

        #region Framework properties implementation

        /// <summary>
        /// Matériaux gerées par le canal dans l'ordre ou l'assignation est repercutée (EndFeed, HeadStock, ...)
        /// </summary>
        public override IList<Channel> Channels
        {
            // Two channels, each naming the spindle that holds its material and the number of its
            // last spindle.
            get
            {
                // Cached in m_Channels. Channel 1 pairs with spindle S4 (Number 1) and channel 2
                // with S5 (Number 4), matching the Spindles table.
                return m_Channels ?? (m_Channels = new List<Channel>
                {
                    new Channel {
                        // ChannelNumber values 1 and 2 line up with the PathNumber values used
                        // across the axes, spindles and tool systems.
                        ChannelNumber = 1,
                        MaterialSpindleName = Properties.Resources.SpindleS4,
                        LastSpindleNumber = 1
                    },
                    new Channel {
                        ChannelNumber = 2,
                        MaterialSpindleName = Properties.Resources.SpindleS5,
                        LastSpindleNumber = 4
                    }
                });
            }
        }
        /// <summary>
        /// Codes M de la machine
        /// </summary>
        public override IDictionary<long, List<MCodeChannel>> MCodes
        {
            // M codes grouped by key, filled by InitializeMCodes.
            get
            {
                // InitializeMCodes runs only on the first read; its result is cached in m_MCodes
                // and returned on every read after that.
                return m_MCodes ?? (m_MCodes = InitializeMCodes());
            }
        }
        /// <summary>
        /// Dictionaire des valeurs variables machine
        /// Les clés peuvent également correspondre a des valeurs système (table 10)
        /// Doivent contenir la liste des macro-variables relatives a la machine
        /// </summary>
        public override IDictionary<int, double> MachineVariables
        {
            // Macro and system variable values for the machine.
            get
            {
                // InitMachineVariables is called once, on the first read, and the dictionary it
                // returns is kept in m_MachineVariables.
                return m_MachineVariables ?? (m_MachineVariables = InitMachineVariables());
            }
        }

        /// <summary>
        /// Liste des décalages d'origine de la machine
        /// </summary>
        public override IList<ToolsReferencePointGeometry> ToolsReferencePointGeometries
        {
            // One reference point geometry for each of the two channels.
            get
            {
                // Cached in m_ToolsReferencePointGeometries once built.
                return m_ToolsReferencePointGeometries ?? (m_ToolsReferencePointGeometries = new List<ToolsReferencePointGeometry>
                {
                    new ToolsReferencePointGeometry
                    {
                        // Both channels start with every origin coordinate at zero; the Channel
                        // field, 1 or 2, is the only difference between the two entries.
                        OriginX = 0,
                        OriginY = 0,
                        OriginZ = 0,
                        Channel = 1
                    },
                    new ToolsReferencePointGeometry
                    {
                        OriginX = 0,
                        OriginY = 0,
                        OriginZ = 0,
                        Channel = 2
                    }
                });
            }
        }

        /// <summary>
        /// Nom du fichier d'arbre des éléments de la machine
        /// </summary>
        public override string MachineTreeFileName
        {
            // Returns null, so this machine names no tree file.
            get { return null; }
        }

        /// <summary>
        /// Diamètre de travail par défaut pour l'axe C (en mm)
        /// </summary>
        public override double DefaultWorkingDiameterCAxis
        {
            // The default working diameter for the C axis is zero.
            get { return 0.00; }
        }

        /// <summary>
        /// Fixed tool call time for this machine, with no summary of its own.
        /// </summary>
        public override double ToolCallTime
        {
            // Returned as the literal 0.14 on every read.
            get { return 0.14; }
        }
        /// <summary>
        ///     Le matériel dans le canal machine reviennent vers la gauche après le stop matériel
        /// </summary>
        public override bool IsRightToLeftMaterial
        {
            // Returns false, so material in this machine is not treated as moving right to left.
            get { return false; }
        }

        #endregion
    }

}

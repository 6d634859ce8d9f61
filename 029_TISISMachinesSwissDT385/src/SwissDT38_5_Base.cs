/*
 * Supplies the fixed configuration of one machine through MachineBase overrides: axes, spindles,
 * channels, tool systems, tool positions and their on-screen locations, parameters, synchronized
 * ISO codes and motion constants. MEF finds the class through its IMachine export and builds it
 * with the parameterless constructor, which does no work. Most list and dictionary properties
 * build their contents on first read and store them in inherited fields. Later reads then return
 * that same object, so any change a caller makes to it lasts for the life of the instance. Scalar
 * properties return constants, and Language builds a new object on every call.
 */
using System.Collections.Generic;
using Obnotec.TISIS.Database;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using System.Collections.ObjectModel;
using ISOTextEditor.Data;
using Obnotec.TISIS.Database.ArticleRules;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using Obnotec.TISIS.Common.License;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDT38_5;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using System.ComponentModel.Composition;
using Obnotec.TISIS.Common.Model;
using Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture;
using TISIS.MachineBackend.Common.Enums;
using Obnotec.DNCLib;

namespace TISIS.Machines.SwissDT38_5
{
    /// <summary>
    /// The export is under the IMachine contract type rather than the class type, so a MEF
    /// container that imports IMachine can discover and create this machine alongside any other
    /// exported machines.
    /// </summary>
    [Export(typeof(Obnotec.TISIS.Database.IMachine))]
    public class SwissDT38_5_Base : MachineBase
    {
        #region Constructor

        /// <summary>
        /// Nothing is built here. Every collection is created by its getter on first read, so
        /// constructing the object for composition allocates none of the configuration lists.
        /// </summary>
        public SwissDT38_5_Base()
        {
        }
        #endregion

        #region Methods

        #endregion
        #region IMachine Members

        public override ArticleRulesBase ArticleRules
        {
            // The parentheses make the assignment the right-hand operand of ??. The first read
            // creates the rules object and stores it in the inherited field, and every later read
            // returns that stored object.
            get { return m_ArticleRules ?? (m_ArticleRules = new DT_38_ArticleRules()); }
        }

        /// <summary>
        /// Les axes de la machine
        /// </summary>
        public override IList<Axis> Axes
        {
            get
            {
                // Twelve axes: X, Y and Z in three groups, then rotary B1, B2 and C1. Only the X
                // axes set IsDiameterAxis. Path 2 holds just X2, Y2 and Z2, and every other axis
                // is on path 1. For the u axes, UsualName and TableName differ: uX5 is stored as
                // X3, uY5 as Y3 and uZ5 as Z3. B1 and B2 name spindles MSP01 and MSP03, which name
                // B1 and B2 back in Spindles, so rename both sides together. C1 alone has an empty
                // IncrementalName, a RotaryAxisDirection list and a lower RapidFeedSpeed.
                return m_Axes = m_Axes ?? new List<Axis>() {

                    new Axis{Type = EnumAxisType.Linear, UsualName="X1", TableName="X1", Name="MINT01", IsProgrammable=true, ReferenceProgram=1000, ReferenceMachine=3000, SecondReferenceMachine=6000.0, LimitPositionMin=0.0, LimitPositionMax=71.07, RapidFeedSpeed=40000.0, IsDiameterAxis=true, PathNumber=1,Direction = EnumAxisDirection.Positive, IncrementalName="XD1"},
                    new Axis{Type = EnumAxisType.Linear, UsualName="X2", TableName="X2", Name="MINT02", IsProgrammable=true, ReferenceProgram=1000, ReferenceMachine=3000, SecondReferenceMachine=6000.0, LimitPositionMin=0.0, LimitPositionMax=70.0, RapidFeedSpeed=40000.0, IsDiameterAxis=true, PathNumber=2,Direction = EnumAxisDirection.Positive, IncrementalName="XD2"},
                    new Axis{Type = EnumAxisType.Linear, UsualName="uX5", TableName="X3", Name="MINT03", IsProgrammable=true, ReferenceProgram=1000, ReferenceMachine=3000, SecondReferenceMachine=6000.0, LimitPositionMin=0.0, LimitPositionMax=50.0, RapidFeedSpeed=40000.0, IsDiameterAxis=true, PathNumber=1,Direction = EnumAxisDirection.Positive, IncrementalName="uXD5"},

                    new Axis{Type = EnumAxisType.Linear, UsualName="Y1"   , TableName="Y1"      , Name="MINT04", IsProgrammable=true, ReferenceProgram=1000, ReferenceMachine=3000, SecondReferenceMachine=6000.0, LimitPositionMin=-20.0, LimitPositionMax=20.0, RapidFeedSpeed=40000.0, IsDiameterAxis=false, PathNumber=1, IncrementalName="Y1"},
                    new Axis{Type = EnumAxisType.Linear, UsualName="Y2"   , TableName="Y2"      , Name="MINT05", IsProgrammable=true, ReferenceProgram=1000, ReferenceMachine=3000, SecondReferenceMachine=6000.0, LimitPositionMin=-8.46, LimitPositionMax=14.446, RapidFeedSpeed=40000.0, IsDiameterAxis=false, PathNumber=2, IncrementalName="Y2"},
                    new Axis{Type = EnumAxisType.Linear, UsualName="uY5"   , TableName="Y3"      , Name="MINT06", IsProgrammable=true, ReferenceProgram=1000, ReferenceMachine=3000, SecondReferenceMachine=6000.0, LimitPositionMin=-5.0, LimitPositionMax=5.0, RapidFeedSpeed=40000.0, IsDiameterAxis=false, PathNumber=1, IncrementalName="uY5"},

                    new Axis{Type = EnumAxisType.Linear, UsualName="Z1"   , TableName="Z1"      , Name="MINT07", IsProgrammable=true, ReferenceProgram=1000, ReferenceMachine=3000, SecondReferenceMachine=6000.0, LimitPositionMin=-2910.41, LimitPositionMax=0.0, RapidFeedSpeed=40000.0, IsDiameterAxis=false, PathNumber=1, IncrementalName="Z1"},
                    new Axis{Type = EnumAxisType.Linear, UsualName="Z2"   , TableName="Z2"      , Name="MINT08", IsProgrammable=true, ReferenceProgram=1000, ReferenceMachine=3000, SecondReferenceMachine=6000.0, LimitPositionMin=-2938.95, LimitPositionMax=0.0, RapidFeedSpeed=40000.0, IsDiameterAxis=false, PathNumber=2, IncrementalName="Z2"},
                    new Axis{Type = EnumAxisType.Linear, UsualName="uZ5"  , TableName="Z3"     , Name="MINT09", IsProgrammable=true, ReferenceProgram=1000, ReferenceMachine=3000, SecondReferenceMachine=6000.0, LimitPositionMin=-244.210, LimitPositionMax=0.0, RapidFeedSpeed=40000.0, IsDiameterAxis=false, PathNumber=1, IncrementalName="uZD5"},

                    new Axis{Type = EnumAxisType.RotaryAxis, UsualName="B1"      , TableName="B1", Name="MINT10", IsProgrammable=true, ReferenceProgram=1000, ReferenceMachine=3000, SecondReferenceMachine=6000.0, LimitPositionMin=0.0, LimitPositionMax=180.0, RapidFeedSpeed=40000.0, IsDiameterAxis=false, PathNumber=1, IncrementalName="B1", AssociateSpindleName="MSP01"},
                    new Axis{Type = EnumAxisType.RotaryAxis, UsualName="B2"      , TableName="B2", Name="MINT11", IsProgrammable=true, ReferenceProgram=1000, ReferenceMachine=3000, SecondReferenceMachine=6000.0, LimitPositionMin=0.0, LimitPositionMax=180.0, RapidFeedSpeed=40000.0, IsDiameterAxis=false, PathNumber=1, IncrementalName="B2", AssociateSpindleName="MSP03"},
                    new Axis{Type = EnumAxisType.RotaryAxis, UsualName="C1"      , TableName="C1", Name="MINT12", IsProgrammable=true, ReferenceProgram=1000, ReferenceMachine=3000, SecondReferenceMachine=6000.0, LimitPositionMin=-12870.0, LimitPositionMax=12870.0, RapidFeedSpeed=8000.0, IsDiameterAxis=false, PathNumber=1, IncrementalName="", RotaryAxisDirection = new List<double>(){1000,3000,6000}},
                };
            }
        }

        /// <summary>
        /// Gestion des fonctionnalit√©s de la machine.
        /// </summary>
        public override FeaturesManagementBase FeatureManagement
        {
            // Cached like ArticleRules. Because Language passes this property to each language
            // object it creates, all of those objects share this one feature manager instance.
            get { return m_FeatureManagement ?? (m_FeatureManagement = new FeaturesManagementSwissDT38_5()); }
        }

        /// <summary>
        /// Cette machine existe pour de vrai
        /// </summary>
        public override bool IsExistingMachine
        {
            // A constant, so every instance of this class reports true whatever its other
            // settings.
            get { return true; }
        }

        /// <summary>
        /// Le langage associ√© √† la machine.
        /// </summary>
        public override ILanguage Language
        {
            get
            {
                // Not cached: each read builds a new ISO_C language object, so two reads return
                // different instances. Both receive the same cached FeatureManagement, and reading
                // it here creates it if nothing has read it yet.
                return new Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT38_5_ISO_C.SwissDT38_5ISO_C(EnumISOLanguage.ISO_C, FeatureManagement);
            }
        }

        /// <summary>
        /// Type de licence de la machine.
        /// </summary>
        public override EnumLicenseOptions LicenseOption
        {
            get { return EnumLicenseOptions.SwissTypeC; }
        }

        /// <summary>
        /// Location des outils dans l'interface graphique.
        /// </summary>
        public override IList<Location> Locations
        {
            get
            {
                // Twenty-six drawing slots: four OP slots, eighteen rear slots from T1-30 to
                // T18-200, and four front slots from T21-18 to T24-33. The OP slots, T1-30, T2-40
                // and the front slots use 36 by 32 rectangles. From T3-50 onward the rear slots
                // are 36 by 25 and stacked in pairs at Y 23 and 48. Each pair shares one X,
                // stepping by 50 from 86 to 436. The front slots form two columns at X -164 and
                // -114, in rows 167 and 207.
                return m_Locations = m_Locations ?? new List<Location>() {
                    new Location{LocationReference="OP1", LocationDescription="0.Op.Main spindle", LocationDrawX=-214, LocationDrawY=47, WidthRectangle=36, HeightRectangle=32},
                    new Location{LocationReference="OP2", LocationDescription="O102 2 Spindle", LocationDrawX=-164, LocationDrawY=47, WidthRectangle=36, HeightRectangle=32},
                    new Location{LocationReference="OP3", LocationDescription="O103 3 Spindle", LocationDrawX=-114, LocationDrawY=47, WidthRectangle=36, HeightRectangle=32},
                    new Location{LocationReference="OP4S", LocationDescription="O104 1 Sub-spindle", LocationDrawX=-54, LocationDrawY=47, WidthRectangle=36, HeightRectangle=32},
                    new Location{LocationReference="T1-30", LocationDescription="Back-side rear upp", LocationDrawX=-14, LocationDrawY=47, WidthRectangle=36, HeightRectangle=32},
                    new Location{LocationReference="T2-40", LocationDescription="Back-side rear low", LocationDrawX=36, LocationDrawY=47, WidthRectangle=36, HeightRectangle=32},
                    new Location{LocationReference="T3-50", LocationDescription="Back-side rear t1", LocationDrawX=86, LocationDrawY=23, WidthRectangle=36, HeightRectangle=25},
                    new Location{LocationReference="T4-60", LocationDescription=" Back-side rear t2", LocationDrawX=86, LocationDrawY=48, WidthRectangle=36, HeightRectangle=25},
                    new Location{LocationReference="T5-70", LocationDescription="Back-side rear t3", LocationDrawX=136, LocationDrawY=23, WidthRectangle=36, HeightRectangle=25},
                    new Location{LocationReference="T6-80", LocationDescription="Back-side rear t4", LocationDrawX=136, LocationDrawY=48, WidthRectangle=36, HeightRectangle=25},
                    new Location{LocationReference="T7-90", LocationDescription="Back-side rear t5", LocationDrawX=186, LocationDrawY=23, WidthRectangle=36, HeightRectangle=25},
                    new Location{LocationReference="T8-100", LocationDescription="Back-side rear t6", LocationDrawX=186, LocationDrawY=48, WidthRectangle=36, HeightRectangle=25},
                    new Location{LocationReference="T9-110", LocationDescription="Back-side rear t7", LocationDrawX=236, LocationDrawY=23, WidthRectangle=36, HeightRectangle=25},
                    new Location{LocationReference="T10-120", LocationDescription="Back-side rear t8", LocationDrawX=236, LocationDrawY=48, WidthRectangle=36, HeightRectangle=25},
                    new Location{LocationReference="T11-130", LocationDescription="Back-side rear t9", LocationDrawX=286, LocationDrawY=23, WidthRectangle=36, HeightRectangle=25},
                    new Location{LocationReference="T12-140", LocationDescription="Back-side rear t10", LocationDrawX=286, LocationDrawY=48, WidthRectangle=36, HeightRectangle=25},
                    new Location{LocationReference="T13-150", LocationDescription="Back-side rear t11", LocationDrawX=336, LocationDrawY=23, WidthRectangle=36, HeightRectangle=25},
                    new Location{LocationReference="T14-160", LocationDescription="Back-side rear t12", LocationDrawX=336, LocationDrawY=48, WidthRectangle=36, HeightRectangle=25},
                    new Location{LocationReference="T15-170", LocationDescription="Back-side rear t13", LocationDrawX=386, LocationDrawY=23, WidthRectangle=36, HeightRectangle=25},
                    new Location{LocationReference="T16-180", LocationDescription="Back-side rear t14", LocationDrawX=386, LocationDrawY=48, WidthRectangle=36, HeightRectangle=25},
                    new Location{LocationReference="T17-190", LocationDescription="Back-side rear t15", LocationDrawX=436, LocationDrawY=23, WidthRectangle=36, HeightRectangle=25},
                    new Location{LocationReference="T18-200", LocationDescription="Back-side rear t16", LocationDrawX=436, LocationDrawY=48, WidthRectangle=36, HeightRectangle=25},
                    new Location{LocationReference="T21-18", LocationDescription="Upper front spindle t1", LocationDrawX=-164, LocationDrawY=167, WidthRectangle=36, HeightRectangle=32},
                    new Location{LocationReference="T22-23", LocationDescription="Lower front spindle t2", LocationDrawX=-164, LocationDrawY=207, WidthRectangle=36, HeightRectangle=32},
                    new Location{LocationReference="T23-28", LocationDescription="Main front spindle t3", LocationDrawX=-114, LocationDrawY=167, WidthRectangle=36, HeightRectangle=32},
                    new Location{LocationReference="T24-33", LocationDescription="GuideBush front spindle t4", LocationDrawX=-114, LocationDrawY=207, WidthRectangle=36, HeightRectangle=32},
                };
            }
        }

        /// <summary>
        /// Les diff√©rentes fonctionnalit√©es de la machine (contournement de la plupart des protections anti-collisions, etc...)
        /// </summary>
        public override IDictionary<EnumFunctionalitiesType, bool> MachineFunctionalities
        {
            get
            {
                // Two entries, Offsets and Wear, and both are enabled. A functionality type that
                // is not listed is not a key at all, so reading it through the dictionary indexer
                // throws KeyNotFoundException instead of returning false.
                return m_MachineFunctionalities = m_MachineFunctionalities ?? new Dictionary<EnumFunctionalitiesType, bool>()
                {
                    { EnumFunctionalitiesType.Offsets,    true},
                    { EnumFunctionalitiesType.Wear,  true}
                };
            }
        }
        /// <summary>
        /// Param√®tres de la machine.
        /// </summary>
        public override IList<MachineParameter> MachineParameters
        {
            get
            {
                // Only the first read fills the list. Later reads skip this block and return the
                // same list, including any entries a caller has added or removed since.
                if (m_MachineParameters == null)
                {
                    // The four entries are added in this fixed order. Every value is text, even
                    // the ones that read as a boolean or a number, so consumers receive strings.
                    m_MachineParameters = new List<MachineParameter>();
                    m_MachineParameters.Add(new MachineParameter() { Key = "ExportSpindleManagementWithReferenceProgram", Value = "true" });
                    m_MachineParameters.Add(new MachineParameter() { Key = "NumberOfGuideBushes", Value = "1" });
                    m_MachineParameters.Add(new MachineParameter() { Key = "AssociateZAndMCoolant", Value = "true" });
                    m_MachineParameters.Add(new MachineParameter() { Key = "MaximumDisplayedPositionIndex", Value = "6000" });
                }
                return m_MachineParameters;
            }
        }

        /// <summary>
        /// Positions existantes sur la tourelle
        /// </summary>
        public override IList<Position> Positions
        {
            get
            {
                // Sixteen positions, all on tool system 1, with Number equal to DisplayPosition
                // from 1 to 16. Descriptions repeat Location descriptions, including the leading
                // space in " Back-side rear t2". From position 3 on, entries come in pairs that
                // share XCorner. Their MachineCoordinateX runs 172, 174, 222, 224 and so on up to
                // 474, and MachineCoordinateZ alternates between about 75 and 50.
                return m_Positions = m_Positions ?? new List<Position>() {

                    // Tourelle arri√®re droite
                    new Position{ ToolSystemIdentifier=1, Number=1, Description="0.Op.Main spindle", DisplayPosition=1, Height=20, Width=24, YCorner=24, XCorner=30, MachineCoordinateX = 0.001, MachineCoordinateY = 10.0001, MachineCoordinateZ = 40.0},

                    // Tourelle arri√®re gauche
                    new Position{ ToolSystemIdentifier=1, Number=2, Description="O102 2 Spindle", DisplayPosition=2, Height=20, Width=24, YCorner=24, XCorner=30, MachineCoordinateX=120.0, MachineCoordinateY=20.0001, MachineCoordinateZ=50.0},

                    // Slitte arri√®re 
                    new Position{ ToolSystemIdentifier=1, Number=3, Description="O103 3 Spindle", DisplayPosition=3, Height=4, Width=24, YCorner=0, XCorner=30, MachineCoordinateX=172.0, MachineCoordinateY=20.0001, MachineCoordinateZ=76.0},
                    new Position{ ToolSystemIdentifier=1, Number=4, Description="O104 1 Sub-spindle", DisplayPosition=4, Height=4, Width=24, YCorner=30, XCorner=30, MachineCoordinateX=174.0, MachineCoordinateY=20.0001, MachineCoordinateZ=50.0},
                    new Position{ ToolSystemIdentifier=1, Number=5, Description="Back-side rear upp", DisplayPosition=5, Height=4, Width=24, YCorner=24, XCorner=90, MachineCoordinateX=222.0, MachineCoordinateY=20.0001, MachineCoordinateZ=75.0},
                    new Position{ ToolSystemIdentifier=1, Number=6, Description="Back-side rear low", DisplayPosition=6, Height=4, Width=24, YCorner=34, XCorner=90, MachineCoordinateX=224.0, MachineCoordinateY=20.0001, MachineCoordinateZ=50.0},
                    new Position{ ToolSystemIdentifier=1, Number=7, Description=" Back-side rear t2", DisplayPosition=7, Height=4, Width=24, YCorner=24, XCorner=150, MachineCoordinateX=272.0, MachineCoordinateY=20.0001, MachineCoordinateZ=74.0},
                    new Position{ ToolSystemIdentifier=1, Number=8, Description="Back-side rear t5", DisplayPosition=8, Height=4, Width=24, YCorner=33, XCorner=150, MachineCoordinateX=274.0, MachineCoordinateY=20.0001, MachineCoordinateZ=50.0},
                    new Position{ ToolSystemIdentifier=1, Number=9, Description="Back-side rear t10", DisplayPosition=9, Height=4, Width=24, YCorner=24, XCorner=210, MachineCoordinateX=322.0, MachineCoordinateY=20.0001, MachineCoordinateZ=75.0},
                    new Position{ ToolSystemIdentifier=1, Number=10, Description="Back-side rear t12", DisplayPosition=10, Height=4, Width=24, YCorner=32, XCorner=210, MachineCoordinateX=324.0, MachineCoordinateY=20.0001, MachineCoordinateZ=50.0},
                    new Position{ ToolSystemIdentifier=1, Number=11, Description="Back-side rear t13", DisplayPosition=11, Height=4, Width=24, YCorner=24, XCorner=270, MachineCoordinateX=372.0, MachineCoordinateY=20.0001, MachineCoordinateZ=76.0},
                    new Position{ ToolSystemIdentifier=1, Number=12, Description="Back-side rear t15", DisplayPosition=12, Height=4, Width=24, YCorner=31, XCorner=270, MachineCoordinateX=374.0, MachineCoordinateY=20.0001, MachineCoordinateZ=50.0},
                    new Position{ ToolSystemIdentifier=1, Number=13, Description="Upper front spindle t1", DisplayPosition=13, Height=4, Width=24, YCorner=24, XCorner=330, MachineCoordinateX=422.0, MachineCoordinateY=20.0001, MachineCoordinateZ=76.0},
                    new Position{ ToolSystemIdentifier=1, Number=14, Description="Lower front spindle t2", DisplayPosition=14, Height=4, Width=24, YCorner=30, XCorner=330, MachineCoordinateX=424.0, MachineCoordinateY=20.0001, MachineCoordinateZ=50.0},
                    new Position{ ToolSystemIdentifier=1, Number=15, Description="Main front spindle t3", DisplayPosition=15, Height=4, Width=24, YCorner=24, XCorner=390, MachineCoordinateX=472.0, MachineCoordinateY=20.0001, MachineCoordinateZ=76.0},
                    new Position{ ToolSystemIdentifier=1, Number=16, Description="GuideBush front spindle t4", DisplayPosition=16, Height=4, Width=24, YCorner=29, XCorner=390, MachineCoordinateX=474.0, MachineCoordinateY=20.0001, MachineCoordinateZ=50.0}
                };
            }
        }

        /// <summary>
        /// Contient les formules √† √©valuer pour connaitre la position d'un outil lors d'une demande de pr√©r√©glage.
        /// </summary>
        public override IList<PresetterFormula> PresetterFormulas
        {
            // Starts empty and is cached, so formulas a caller adds stay on this instance; none
            // are supplied here.
            get { return m_PresetterFormulas = m_PresetterFormulas ?? new List<PresetterFormula>(); }
        }

        public override IList<Spindle> Spindles
        {
            get
            {
                // Four material spindles, each with speed limits of 5 and 9000. In list order
                // their Numbers are 1, 4, 2, 3, so a spindle's index in the list is not its
                // Number. GB01 is the only spindle on path 2. Only MSP01 and MSP03 name a rotary
                // axis, matching the AssociateSpindleName of B1 and B2 in Axes.
                return m_Spindles = m_Spindles ?? new List<Spindle>() {
                    new Spindle { UsualName="MSP01", Name="MSP01", SpindleTableName="MSP01", MinimumRotationSpeed=5, MaximumRotationSpeed=9000, Number=1, PathNumber=1, AssociateRotaryAxisName="B1", SpindleType= EnumSpindleType.Material},
                    new Spindle { UsualName="MSP03", Name="MSP03", SpindleTableName="MSP03", MinimumRotationSpeed=5, MaximumRotationSpeed=9000, Number=4, PathNumber=1, AssociateRotaryAxisName="B2", SpindleType= EnumSpindleType.Material},
                    new Spindle { UsualName="GB01", Name="GB01", SpindleTableName="GB01", MinimumRotationSpeed=5, MaximumRotationSpeed=9000, Number=2, PathNumber=2, SpindleType= EnumSpindleType.Material},  //int1 pour GB
                    new Spindle { UsualName="MSP02", Name="MSP02", SpindleTableName="MSP02", MinimumRotationSpeed=5, MaximumRotationSpeed=9000, Number=3, PathNumber=1, SpindleType= EnumSpindleType.Material},
                };
            }
        }

        //ISO SYNTAXE CONTROLE
        public override IList<ISOTextEditor.Data.SynchronizedGroup> SynchronizedGroups
        {
            get
            {
                // The field has to be assigned before the Add calls below, because those calls
                // read the SynchronizedGroups property again. If the field were still null, the
                // getter would re-enter this branch and recurse without end.
                if (m_SynchronizedGroups == null)
                {
                    m_SynchronizedGroups = new List<SynchronizedGroup>();
                    // The first group allows renumbering, marks the step end, and uses the
                    // Synchronized type with SameCode off.
                    var tmpGroup = new ISOTextEditor.Data.SynchronizedGroup()
                    {
                        CanRenumber = true,
                        SameCode = false,
                        SynchronizedType = EnumSynchronizedCodeType.Synchronized,
                        SynchroStepEnd = true

                    };
                    // Each code appears once for path 1 and once for path 2, so the six entries
                    // cover the three codes N, M99 and M98 on both paths.
                    tmpGroup.SynchronizedCodes = new ObservableCollection<SynchronizedCode> {
                    new SynchronizedCode{PathNumber = 1, Code="N"},
                    new SynchronizedCode{PathNumber = 2, Code="N"},
                    new SynchronizedCode{PathNumber = 1, Code="M99"},
                    new SynchronizedCode{PathNumber = 2, Code="M99"},
                    new SynchronizedCode{PathNumber = 1, Code="M98"},
                    new SynchronizedCode{PathNumber = 2, Code="M98"},
                    };
                    // This goes through the property, which now returns the field set above, so
                    // the group is added to m_SynchronizedGroups.
                    SynchronizedGroups.Add(tmpGroup);

                    //2. Syntaxe de controle
                    tmpGroup = new ISOTextEditor.Data.SynchronizedGroup()
                    {
                        CanRenumber=true,
                        SameCode=false,
                        SynchronizedType=EnumSynchronizedCodeType.Synchronized,
                        SynchroStepEnd=true
                    };
                    // END is listed once for each of paths 1 and 2.
                    tmpGroup.SynchronizedCodes = new ObservableCollection<SynchronizedCode> {
                    new SynchronizedCode{PathNumber = 1, Code="END"},
                    new SynchronizedCode{PathNumber = 2, Code="END"}
                    };
                    // Same path as the first Add: the property returns the already-assigned field,
                    // so the group ends up second in the list.
                    SynchronizedGroups.Add(tmpGroup);

                }
                return m_SynchronizedGroups;
            }
        }

        public override IList<ToolSystem> ToolSystems
        {
            // Three tool systems. Identifier 1 is a revolver on path 1, 2 is a rail on path 2
            // marked AlwaysVisible, and 3 is a counter-spindle slider on path 2. Systems 2 and 3
            // share DisplayGroup 2 and are ordered within it by DisplayPosition 1 and 2. Every
            // entry in Positions refers to identifier 1 only. The descriptions of systems 2 and 3
            // end with a space.
            get { return m_ToolSystems = m_ToolSystems ?? new List<ToolSystem>() { new ToolSystem(){Identifier=1,Type=EnumToolSystemType.Revolver,DisplayGroup=1,DisplayPosition=1,ImagePath="1/2",Description="Backside turret",PathNumber=1},
                                                                                   new ToolSystem() { Identifier=2,Type=EnumToolSystemType.Rail,DisplayGroup=2,DisplayPosition=1,ImagePath="2",Description="Frontside turret ", PathNumber=2 ,AlwaysVisible=true},
                                                                                   new ToolSystem(){Identifier=3,Type=EnumToolSystemType.CounterSpindleSlider,DisplayGroup=2,DisplayPosition=2,ImagePath="SP02",Description="Sub and Opposite ", PathNumber=2}};
            }
        }

        /// <summary>
        /// A fixed enum value from the DNC library, independent of any other setting of this class.
        /// </summary>
        public override Obnotec.DNCLib.EnumMachineType DncLibMachineType { get { return Obnotec.DNCLib.EnumMachineType.SWISSDT38; } }

        public override bool DefaultMachine
        {
            get { return true; }
        }

        /// <summary>
        /// Type de machine : D32, D38, E20, E32
        /// </summary>
        public override EnumMachineFamily MachineFamily { get { return EnumMachineFamily.SwissDT; } }

        public override int MastercamId { get { return 13; } }

        public override int MastercamBusinessFamilyLicense { get { return 16010; } }

        /// <summary>
        /// A constant read by other code. Nothing here uses it.
        /// </summary>
        public override double TableSamplingTime { get { return 0.05; } }

        public override double Acceleration { get { return 3000; } }

        /// <summary>
        /// Returns whatever Acceleration returns, which is 3000 here. A derived class that
        /// overrides Acceleration changes this value too unless it also overrides this property.
        /// </summary>
        public override double SuperExactStopAcceleration { get { return Acceleration; } }

        public override double MaxAngularAcceleration { get { return 6000; } }

        /// <summary>
        /// Like the other motion constants here, a fixed value with no computation behind it.
        /// </summary>
        public override double MaxAngularSpeed { get { return 0.7; } }

        /// <summary>
        /// The three continuous-mode limits that follow are plain constants: 0.002, 0.06 and 10.
        /// </summary>
        public override double ChordToleranceContinuousMode { get { return 0.002; } }

        public override double ToleranceContinuousMode { get { return 0.06; } }

        public override double MaximalAngleContinuousMode { get { return 10; } }

        public override EnumPostProcessor PostProcessor
        {
            get
            {
                return EnumPostProcessor.IsoOutput; //autre par defaut
            }
        }

        public override IList<Channel> Channels
        {
            get
            {
                // Two channels, each naming its material spindle by the Name used in Spindles:
                // channel 1 uses MSP01 and channel 2 uses MSP03. Renaming a spindle requires
                // changing the matching string here.
                return m_Channels = m_Channels ?? new List<Channel>() {
                    new Channel { ChannelNumber = 1, MaterialSpindleName = "MSP01", LastSpindleNumber=1},
                    new Channel { ChannelNumber = 2, MaterialSpindleName = "MSP03", LastSpindleNumber=3}
                };
            }
        }

        /// <summary>
        /// An empty list created and cached on first read, so geometries a caller adds persist on
        /// this instance.
        /// </summary>
        public override IList<ToolsReferencePointGeometry> ToolsReferencePointGeometries { get { return m_ToolsReferencePointGeometries = m_ToolsReferencePointGeometries ?? new List<ToolsReferencePointGeometry>(); } }

        /// <summary>
        /// Filled by InitializeMCodes on first read and then stored. If that call returned null,
        /// null would be stored and the initializer would run again on the next read.
        /// </summary>
        public override IDictionary<long, List<MCodeChannel>> MCodes { get { return m_MCodes = m_MCodes ?? InitializeMCodes(); } }

        /// <summary>
        /// Same pattern as MCodes: InitMachineVariables runs on the first read, and a non-null
        /// result is reused afterwards.
        /// </summary>
        public override IDictionary<int, double> MachineVariables { get { return m_MachineVariables = m_MachineVariables ?? InitMachineVariables(); } }

        public override string MachineTreeFileName
        {
            // Always null for this machine, so any caller that uses the name must handle null.
            get { return null; }
        }

        public override double DefaultWorkingDiameterCAxis
        {
            // Constant 30, the same for every instance.
            get { return 30; }
        }

        public override double ToolCallTime
        {
            // Constant 0.6, returned unchanged for every instance.
            get { return 0.6; }
        }
        /// <summary>
        /// Get the template to use when generating machine/cycle files
        /// </summary>
        public override EnumMachineTemplates EnumMachineTemplate { get { return EnumMachineTemplates.DT38; } }

        /// <summary>
        /// Renvoie le type de machine pour le remote vide machine d√©pendant
        /// </summary>
        public override SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType TRIMachineType { get { return SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.DT38_5; } }

        /// <summary>
        /// None: the base machine derives from no other.
        /// </summary>
        public override EnumMachineSubtype ParentMachineSubtype
        {
            get { return EnumMachineSubtype.None; }
        }

        /// <summary>
        /// The subtype of this base machine.
        /// </summary>
        public override EnumMachineSubtype MachineSubtype { get { return EnumMachineSubtype.SwissDT38_5_Base; } }
        #endregion
    }
}

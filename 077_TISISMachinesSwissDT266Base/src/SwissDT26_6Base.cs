/*
 * Describes one two-path machine as a fixed set of configuration values and offers it to MEF
 * composition under the IMachine contract. Each list or dictionary property builds its data on
 * first read, stores it in an inherited field and returns that same instance afterwards. Edits a
 * caller makes to a returned collection therefore last as long as this object does. Language is
 * the exception: every read builds a new language object around the cached FeatureManagement. The
 * data is cross-linked by name and number: C1 and C2 name spindles S44 and S54, which name them
 * back, channels 1 and 2 name the same spindles, and each Position names a ToolSystem identifier.
 */
using ISOTextEditor.Data;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture;
using Obnotec.TISIS.Common.License;
using Obnotec.TISIS.Common.Model;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.ArticleRules;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDT26_6TW;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26_6;
using TISIS.MachineBackend.Common.Enums;

namespace TISIS.Machines.SwissDT26_6Base
{
    /// <summary>
    /// MEF finds this class through the Export attribute and creates it with the public
    /// parameterless constructor, because no other constructor is marked for importing. A container
    /// that imports IMachine, or a collection of IMachine, can then receive an instance. Removing
    /// either the attribute or that constructor would stop this attributed export from producing an
    /// instance. The constructor body is empty and only calls MachineBase, so no machine data is
    /// set during construction. Every value comes from the overridden members below, most of them
    /// built lazily on first access.
    /// </summary>
    [Export(typeof(IMachine))]
    /// <summary>
    /// SwissDT26_6Base
    /// </summary>
    public class SwissDT26_6Base : MachineBase
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        public SwissDT26_6Base()
            : base()
        {
        }

        /// <summary>
        /// Obtient les approches outils 
        /// </summary>
        public override ArticleRulesBase ArticleRules => m_ArticleRules ?? (m_ArticleRules = new DT26_5ArticleRules());

        /// <summary>
        /// List ddes axes
        /// </summary>
        public override IList<Axis> Axes
        {
            // The three rotary axes at the end of the list differ from the linear ones. C1 and C2
            // both have LimitPositionMin and LimitPositionMax set to 0 and a RapidFeedSpeed of
            // 2880000.0. Each names its spindle through AssociateSpindleName: S44 on path 1 and
            // S54 on path 2, the Names of the two Material spindles in Spindles, which point back
            // to C1 and C2. B1 has limits of -45.2 to 90.2 with all three references at 90, a
            // RapidFeedSpeed of 7*60*30, which the compiler folds to 12600, and a
            // RotaryAxisDirection vector of {1,0,0}.
            get
            {
                // The null-coalescing assignment builds the seven axes only while m_Axes is still
                // null and keeps them in that inherited field, so every later read returns the
                // same list object without rebuilding it. If m_Axes is ever cleared, the next read
                // rebuilds this default set and the changes made to the old list are lost. The
                // list order is Z1, X1, Z2, X2, C1, C2, B1. Code that picks an axis by index
                // rather than by UsualName or TableName depends on that order, so inserting an
                // axis shifts every later index.
                return m_Axes ??
                       (m_Axes = new List<Axis>()
                       {
                           new Axis()
                               {
                                   // Axes on both paths share the short Name values Z, X and C, so
                                   // Name alone does not pick out one axis. Z1 and Z2 differ only
                                   // in UsualName, TableName, PathNumber and their numeric
                                   // settings. Z1 sits on path 1 with travel from 52 to 158.5 and
                                   // a machine reference of 158, which is 0.5 inside the upper
                                   // limit. On both paths the Z axes carry IncrementalName w and
                                   // IsDiameterAxis true, while the X axes carry u and
                                   // IsDiameterAxis false.
                                   Type = EnumAxisType.Linear,
                                   IsProgrammable = true,
                                   Direction = EnumAxisDirection.Z,
                                   UsualName = "Z1",
                                   TableName = "Z1",
                                   Name = "Z",
                                   ReferenceProgram = 30,
                                   ReferenceMachine = 158,
                                   SecondReferenceMachine = 158,
                                   LimitPositionMin = 52,
                                   LimitPositionMax = 158.5,
                                   RapidFeedSpeed = 20000.0,
                                   IsDiameterAxis=true, 
                                   PathNumber=1,
                                   IncrementalName="w"
                               },
                            new Axis()
                            {
                                Type = EnumAxisType.Linear,
                                IsProgrammable = true,
                                Direction = EnumAxisDirection.X,
                                UsualName = "X1",
                                TableName = "X1",
                                Name = "X",
                                ReferenceProgram = 0,
                                ReferenceMachine = -89,
                                SecondReferenceMachine = -89,
                                LimitPositionMin = -90.5,
                                LimitPositionMax = 241.5,
                                RapidFeedSpeed = 20000.0, 
                                IsDiameterAxis=false,
                                PathNumber=1,
                                IncrementalName="u"
                                
                            },
                            new Axis()
                            {
                                Type = EnumAxisType.Linear,
                                IsProgrammable = true,
                                Direction = EnumAxisDirection.Z,
                                UsualName = "Z2",
                                TableName = "Z2",
                                Name = "Z",
                                ReferenceProgram = 20,
                                ReferenceMachine = 0,
                                SecondReferenceMachine = 0,
                                LimitPositionMin = -0.5,
                                LimitPositionMax = 328.5,
                                RapidFeedSpeed = 20000.0,
                                IsDiameterAxis=true, 
                                PathNumber=2,
                                IncrementalName="w"

                            },
                             
                            new Axis()
                            {
                                Type = EnumAxisType.Linear,
                                IsProgrammable = true,
                                Direction = EnumAxisDirection.X,
                                UsualName = "X2",
                                TableName = "X2",
                                Name = "X",
                                ReferenceProgram = 0,
                                ReferenceMachine = 0,
                                SecondReferenceMachine = 0,
                                LimitPositionMin = -0.5,
                                LimitPositionMax = 60.5,
                                RapidFeedSpeed = 20000.0, 
                                IsDiameterAxis=false,
                                PathNumber=2, 
                                IncrementalName="u"
                                
                            },

                            new Axis()
                            {
                                Type = EnumAxisType.RotaryAxis,
                                IsProgrammable = true,
                                Direction = EnumAxisDirection.C,
                                UsualName = "C1",
                                TableName = "C1",
                                Name = "C",
                                ReferenceProgram = 0,
                                ReferenceMachine = 0,
                                SecondReferenceMachine = 0,
                                LimitPositionMin = 0,
                                LimitPositionMax = 0,
                                RapidFeedSpeed = 2880000.0,
                                IsDiameterAxis=false,
                                PathNumber=1,
                                IncrementalName="a",
                                AssociateSpindleName="S44"
                            },
                            new Axis()
                            {
                                Type = EnumAxisType.RotaryAxis,
                                IsProgrammable = true,
                                Direction = EnumAxisDirection.C,
                                UsualName = "C2",
                                TableName = "C2",
                                Name = "C",
                                ReferenceProgram = 0,
                                ReferenceMachine = 0,
                                SecondReferenceMachine = 0,
                                LimitPositionMin = 0,
                                LimitPositionMax = 0,
                                RapidFeedSpeed = 2880000.0,
                                IsDiameterAxis=false,
                                PathNumber=2, 
                                IncrementalName="a",
                                AssociateSpindleName="S54"
                            },    
                            new Axis()
                            {
                                Type = EnumAxisType.RotaryAxis,
                                IsProgrammable = true,
                                Direction = EnumAxisDirection.B,
                                UsualName = "B1",
                                TableName = "B1",
                                Name = "B",
                                ReferenceProgram = 90,
                                ReferenceMachine = 90,
                                SecondReferenceMachine =90,
                                LimitPositionMin =-45.2,
                                LimitPositionMax =90.2,
                                RapidFeedSpeed = 7*60*30,
                                IsDiameterAxis=false, 
                                PathNumber=1,
                                IncrementalName="",
                                RotaryAxisDirection=new List<double>{1,0,0},
                            }
                       });
            }
        }

        /// <summary>
        /// Obtient la feature management de la machine
        /// </summary>
        public override FeaturesManagementBase FeatureManagement => m_FeatureManagement ?? (m_FeatureManagement = new FeaturesManagementSwissDT26_6TW());
        /// <summary>
        /// Obtient si c'est une machine existante
        /// </summary>
        public override bool IsExistingMachine => false;

        /// <summary>
        /// Obtient le langage pour cette machine
        /// </summary>
        public override ILanguage Language => new SwissDT26_6TWISO(2, FeatureManagement);

        /// <summary>
        /// Obtient l'option de licence associé
        /// </summary>
        public override EnumLicenseOptions LicenseOption => EnumLicenseOptions.Profils;

        /// <summary>
        /// Obtient les positions des emplacements de cette machine
        /// </summary>
        public override IList<Location> Locations
        {
            // Besides the Poste row, two groups of station rectangles follow. The OUTDH entries
            // and POSTEREGLAGE sit at Y 340 with a size of 160 by 160. The GZRASDH entries sit at
            // Y 40 with a size of 160 by 300. In both groups X steps by 160 between 600 and 120,
            // so the four rectangles of a group lie side by side without overlap. Poste 29 at
            // 840,1040, sized 440 by 150, and BARCOD at 900,590, sized 120 by 320, stand apart
            // from these groups. BARCOD is the only entry whose description is empty.
            get
            {
                // Builds the drawing locations once and caches them in m_Locations, like the other
                // list properties. Each entry pairs a LocationReference key with a rectangle given
                // by LocationDrawX, LocationDrawY, WidthRectangle and HeightRectangle. In the row
                // that starts at Poste 11, most rectangles are 116 wide and advance by 116, so X
                // runs 26, 142, 258, 374, 490, 606, 722. Poste 18, 20, 22, 23, 25, 28 and 30 have
                // a zero-sized rectangle at 0,0, which gives them no area on the drawing.
                return m_Locations ?? (m_Locations = new List<Location>
                                                         {
                                                             
                                                             new Location 
                                                                 {
                                                                     // Several rectangles here repeat the drawing values
                                                                     // of a matching Position entry. Poste 11 at 26,20,
                                                                     // sized 116 by 300, matches Position number 11 with
                                                                     // XCorner 26, YCorner 20, Width 116 and Height 300.
                                                                     // POSTEREGLAGE at 600,340, sized 160 by 160, matches
                                                                     // Position 51 in the same way. The numbers are
                                                                     // written separately in the two lists rather than
                                                                     // derived from one another, so editing a rectangle
                                                                     // in one list does not change the other.
                                                                     LocationReference = "Poste 11",
                                                                     LocationDescription="INTERMEDIAIRE PALPEUR",
                                                                     LocationDrawX = 26,
                                                                     LocationDrawY = 20,
                                                                     WidthRectangle = 116,
                                                                     HeightRectangle = 300
                                                                 },
                                                              new Location 
                                                                 {
                                                                     LocationReference = "Poste 12",
                                                                     LocationDescription="ROULEAU LUNETTE",
                                                                     LocationDrawX = 142,
                                                                     LocationDrawY =    20,
                                                                     WidthRectangle = 116,
                                                                     HeightRectangle = 300
                                                                 },
                                                                         new Location 
                                                                 {
                                                                     LocationReference = "Poste 13",
                                                                     LocationDescription="INTERMEDIAIRE VIDE",
                                                                     LocationDrawX = 258,
                                                                     LocationDrawY = 20,
                                                                     WidthRectangle = 116,
                                                                     HeightRectangle = 300
                                                                 },
                                                                              new Location 
                                                                 {
                                                                     LocationReference = "Poste 14",
                                                                     LocationDescription="CIR INT",
                                                                     LocationDrawX = 374,
                                                                     LocationDrawY = 20,
                                                                     WidthRectangle = 116,
                                                                     HeightRectangle = 300
                                                                 },
                                                                                new Location 
                                                                 {
                                                                     LocationReference = "Poste 15",
                                                                     LocationDescription="INTERMEDIAIRE VIDE",
                                                                     LocationDrawX = 490,
                                                                     LocationDrawY = 20,
                                                                     WidthRectangle = 116,
                                                                     HeightRectangle = 300
                                                                 },
                                                                            new Location 
                                                                 {
                                                                     LocationReference = "Poste 16",
                                                                     LocationDescription="CIR INT",
                                                                     LocationDrawX = 606,
                                                                     LocationDrawY = 20,
                                                                     WidthRectangle = 116,
                                                                     HeightRectangle = 300
                                                                 },
                                                                          new Location 
                                                                 {
                                                                     LocationReference = "Poste 17",
                                                                     LocationDescription="INTERMEDIAIRE VIDE",
                                                                     LocationDrawX = 722,
                                                                     LocationDrawY = 20,
                                                                     WidthRectangle = 58,
                                                                     HeightRectangle = 300
                                                                 },
                                                                          new Location 
                                                                 {
                                                                     LocationReference = "Poste 18",
                                                                     LocationDescription="INTERMEDIAIRE GD VIDE",
                                                                     LocationDrawX = 0,
                                                                     LocationDrawY = 0,
                                                                     WidthRectangle = 0,
                                                                     HeightRectangle = 0
                                                                 },
                                                                          new Location 
                                                                 {
                                                                     LocationReference = "Poste 19",
                                                                     LocationDescription="INTERMEDIAIRE VIDE",
                                                                     LocationDrawX = 722,
                                                                     LocationDrawY = 20,
                                                                     WidthRectangle = 116,
                                                                     HeightRectangle = 300
                                                                 },
                                                                           new Location 
                                                                 {
                                                                     LocationReference = "Poste 20",
                                                                     LocationDescription="CIR INT GD VIDE",
                                                                     LocationDrawX = 0,
                                                                     LocationDrawY = 0,
                                                                     WidthRectangle = 0,
                                                                     HeightRectangle = 0
                                                                 },
                                                                           new Location 
                                                                 {
                                                                     LocationReference = "Poste 21",
                                                                     LocationDescription="INTERMEDIAIRE VIDE",
                                                                     LocationDrawX = 780,
                                                                     LocationDrawY = 20,
                                                                     WidthRectangle = 58,
                                                                     HeightRectangle = 300
                                                                 },
                                                                 
                                                                           new Location 
                                                                 {
                                                                     LocationReference = "Poste 22",
                                                                     LocationDescription="INTERMEDIAIRE VIDE",
                                                                     LocationDrawX = 0,
                                                                     LocationDrawY = 0,
                                                                     WidthRectangle = 0,
                                                                     HeightRectangle = 0
                                                                 },
                                                                           new Location 
                                                                 {
                                                                     LocationReference = "Poste 23",
                                                                     LocationDescription="INTERMEDIAIRE VIDE",
                                                                     LocationDrawX = 0,
                                                                     LocationDrawY = 0,
                                                                     WidthRectangle = 0,
                                                                     HeightRectangle = 0
                                                                 },
                                                                           new Location 
                                                                 {
                                                                     LocationReference = "Poste 24",
                                                                     LocationDescription="INTERMEDIAIRE VIDE",
                                                                     LocationDrawX = 838,
                                                                     LocationDrawY = 20,
                                                                     WidthRectangle = 116,
                                                                     HeightRectangle = 300
                                                                 },
                                                                           new Location 
                                                                 {
                                                                     LocationReference = "Poste 25",
                                                                     LocationDescription="INTERMEDIAIRE GD VIDE",
                                                                     LocationDrawX = 0,
                                                                     LocationDrawY = 0,
                                                                     WidthRectangle = 0,
                                                                     HeightRectangle = 0
                                                                 },
                                                                           new Location 
                                                                 {
                                                                     LocationReference = "Poste 26",
                                                                     LocationDescription="INTERMEDIAIRE VIDE",
                                                                     LocationDrawX = 954,
                                                                     LocationDrawY = 20,
                                                                     WidthRectangle = 116,
                                                                     HeightRectangle = 300
                                                                 },
                                                                           new Location 
                                                                 {
                                                                     LocationReference = "Poste 27",
                                                                     LocationDescription="INTERMEDIAIRE VIDE",
                                                                     LocationDrawX = 1070,
                                                                     LocationDrawY = 20,
                                                                     WidthRectangle = 130,
                                                                     HeightRectangle = 500
                                                                 },
                                                                            new Location 
                                                                 {
                                                                     LocationReference = "Poste 28",
                                                                     LocationDescription="INTERMEDIAIRE GD VIDE",
                                                                     LocationDrawX = 0,
                                                                     LocationDrawY = 0,
                                                                     WidthRectangle = 0,
                                                                     HeightRectangle = 0
                                                                 },
                                                                            new Location 
                                                                 {
                                                                     LocationReference = "Poste 29",
                                                                     LocationDescription="INTERMEDIAIRE SUPPORT",
                                                                     LocationDrawX = 840,
                                                                     LocationDrawY = 1040,
                                                                     WidthRectangle = 440,
                                                                     HeightRectangle = 150
                                                                 },
                                             
                                                                            new Location 
                                                                 {
                                                                     LocationReference = "Poste 30",
                                                                     LocationDescription="INTERMEDIAIRE GD VIDE",
                                                                     LocationDrawX = 0,
                                                                     LocationDrawY = 0,
                                                                     WidthRectangle = 0,
                                                                     HeightRectangle = 0
                                                                 },
                                                                            new Location 
                                                                 {
                                                                     LocationReference = "POSTEREGLAGE",
                                                                     LocationDescription="INTERMEDIAIRE PUREMENT PERCAGE",
                                                                     LocationDrawX = 600,
                                                                     LocationDrawY = 340,
                                                                     WidthRectangle = 160,
                                                                     HeightRectangle = 160
                                                                 },
                                                                            new Location 
                                                                 {
                                                                     LocationReference = "POSTE544OUTDH",
                                                                     LocationDescription="INTERMEDIAIRE TARAUD TRI",
                                                                     LocationDrawX = 440,
                                                                     LocationDrawY = 340,
                                                                     WidthRectangle = 160,
                                                                     HeightRectangle = 160
                                                                 },
                                                                            new Location 
                                                                 {
                                                                     LocationReference = "POSTE534OUTDH",
                                                                     LocationDescription="INTERMEDIAIRE FRAISAGE",
                                                                     LocationDrawX = 280,
                                                                     LocationDrawY = 340,
                                                                     WidthRectangle = 160,
                                                                     HeightRectangle = 160
                                                                 },
                                                                            new Location 
                                                                 {
                                                                     LocationReference = "POSTE524OUTDH",
                                                                     LocationDescription="INTERMEDIAIRE PERCAGE POLYGONAL",
                                                                     LocationDrawX = 120,
                                                                     LocationDrawY = 340,
                                                                     WidthRectangle = 160,
                                                                     HeightRectangle = 160
                                                                 },
                                             
                                                                            new Location 
                                                                 {
                                                                     LocationReference = "POSTE544GZRASDH",
                                                                     LocationDescription="PERCAGE 90~0°",
                                                                     LocationDrawX = 600,
                                                                     LocationDrawY = 40,
                                                                     WidthRectangle = 160,
                                                                     HeightRectangle = 300
                                                                 },
                                                                                new Location 
                                                                 {
                                                                     LocationReference = "POSTE534GZRASDH",
                                                                     LocationDescription="TARAUDAGE 90~0°",
                                                                     LocationDrawX = 440,
                                                                     LocationDrawY = 40,
                                                                     WidthRectangle = 160,
                                                                     HeightRectangle = 300
                                                                 },
                                                                              new Location 
                                                                 {
                                                                     LocationReference = "POSTE524GZRASDH",
                                                                     LocationDescription="ROULEAU PUMPAGE 90~0°",
                                                                     LocationDrawX = 280,
                                                                     LocationDrawY = 40,
                                                                     WidthRectangle = 160,
                                                                     HeightRectangle = 300
                                                                 },
                                                                              new Location 
                                                                 {
                                                                     LocationReference = "POSTE514GZRASDH",
                                                                     LocationDescription="ROULEAU PUMPAGE 90~0°",
                                                                     LocationDrawX = 120,
                                                                     LocationDrawY = 40,
                                                                     WidthRectangle = 160,
                                                                     HeightRectangle = 300
                                                                 },
                                                                              new Location 
                                                                 {
                                                                     LocationReference = "BARCOD",
                                                                     LocationDescription="",
                                                                     LocationDrawX = 900,
                                                                     LocationDrawY = 590,
                                                                     WidthRectangle = 120,
                                                                     HeightRectangle = 320
                                                                 }
                                                                                 
                                                         });
            }
        }

        /// <summary>
        /// Obtient les fonctions disponibles
        /// </summary>
        public override IDictionary<EnumFunctionalitiesType, bool> MachineFunctionalities
        {
            // The map is returned as the same Dictionary instance on every read. Adding a key or
            // changing a value through it changes the functionality set of this machine object for
            // all later readers, until the field is cleared and the default map below is built
            // again.
            get
            {
                // Builds the functionality map once and caches it in m_MachineFunctionalities.
                // Only two keys are present, LocalCompensation and SubOffsetOrigins, and both are
                // mapped to true. Reading any other EnumFunctionalitiesType through the indexer
                // throws KeyNotFoundException, since the object is a Dictionary. Code that asks
                // about keys outside these two has to use TryGetValue or ContainsKey, and a
                // missing key is different from a key stored with false.
                return m_MachineFunctionalities ?? (m_MachineFunctionalities = new Dictionary<EnumFunctionalitiesType, bool>
                                                                                   {
                                                                                       { EnumFunctionalitiesType.LocalCompensation, true},
                                                                                       {EnumFunctionalitiesType.SubOffsetOrigins, true}
                                                                                   });
            }
        }

        /// <summary>
        /// Donne les machines des parametres
        /// </summary>
        public override IList<MachineParameter> MachineParameters
        {
            // Parameters are a list of Key and Value pairs rather than a dictionary, so nothing
            // stops the same Key from being added twice. Code that looks up a key sees whichever
            // match its search returns first. A search with FirstOrDefault, for example, returns
            // the first of any duplicates, and returns null when the key is absent.
            get
            {
                // Builds the four parameters once and caches them in m_MachineParameters. Every
                // Value is a string, including the numeric-looking "3800", so a reader that needs
                // a number must parse Value itself and handle text that does not parse. The two
                // ADDIN keys share the value Desactivate, and PartsAvailable holds Parts1. These
                // are literal strings, so an exact-match comparison elsewhere would fail after any
                // change of spelling or case here.
                return m_MachineParameters ?? (m_MachineParameters = new List<MachineParameter>
                                                                     {
                                                                         new MachineParameter{Key="Memory",Value="3800"},
                                                                         new MachineParameter{Key="PartsAvailable",Value="Parts1"},
                                                                        new MachineParameter{Key="UGVADDIN",Value="Desactivate"},
                                                                         new MachineParameter{Key="GVADDIN",Value="Desactivate"}
                                                                     });
            }
        }

        /// <summary>
        /// Obtient les positions d'outils de la machine
        /// </summary>
        public override IList<Position> Positions
        {
            // The tool-system 5 stations form two rows that share machine X values. Numbers 51 to
            // 54 sit at X 332, 408, 484 and 560 with Y 0 and Z 184, and numbers 55 to 58 repeat
            // those four X values with Y 22 and Z 175. Number 31, on system 3, is at 270, 211,
            // -91.8. Number 61, on system 6, is at 95, -25.5, -143.5. Unlike the system-1
            // stations, all three of these groups have nonzero X and Z.
            get
            {
                // Builds the tool positions once and caches them in m_Positions. Each entry is
                // tied to a tool system through ToolSystemIdentifier, whose values 1, 3, 5 and 6
                // match the Identifiers in ToolSystems. Numbers 11 to 19 and 30 belong to system
                // 1, 31 to system 3, 51 to 58 to system 5, and 61 to system 6. DisplayPosition
                // runs 1 to 10 in system 1, is 11 for the single system-3 entry, and restarts at 1
                // in systems 5 and 6. It repeats across the list, so Number, which does not, is
                // the value that tells entries apart.
                return m_Positions ?? (m_Positions = new List<Position>
                                                         {
                                                             new Position {
                                                                              // For stations 11 to 19, the machine Y coordinates
                                                                              // are -76, -38, 0, 46, 84, 122, 160, 198 and 236,
                                                                              // with X and Z at 0. Number 30 moves to X -378, Y
                                                                              // 258. XCorner follows the 116-wide layout: 26 for
                                                                              // number 11, then 142, 258 and onward up to 954 for
                                                                              // number 19. Number 30 sits at 1070 with width 130
                                                                              // and height 500. The literal -0 on number 30 is the
                                                                              // integer zero, so the stored double is plain 0.
                                                                              ToolSystemIdentifier=1, Number=11, 
                                                                              Description = "INTERMEDIAIRE PALPEUR", 
                                                                              DisplayPosition=1, Height=300, Width=116, YCorner=20, XCorner=26, 
                                                                              MachineCoordinateX =0,
                                                                              MachineCoordinateY =-76,
                                                                              MachineCoordinateZ =0
                                                                          },
                                                            new Position {
                                                                             ToolSystemIdentifier=1,Number=12, 
                                                                             Description = "ROULEAU LUNETTE", 
                                                                             DisplayPosition=2, Height=300, Width=116, YCorner=20, XCorner=142,
                                                                             MachineCoordinateX =0,
                                                                              MachineCoordinateY =-38,
                                                                              MachineCoordinateZ =0
                                                                          },
                                                              new Position {
                                                                               ToolSystemIdentifier=1,Number=13, 
                                                                               Description = "INTERMEDIAIRE VIDE", 
                                                                               DisplayPosition=3, Height=300, Width=116, YCorner=20, XCorner=258,
                                                                               MachineCoordinateX =0,
                                                                              MachineCoordinateY =0,
                                                                              MachineCoordinateZ =0
                                                                          },
                                                              new Position {
                                                                               ToolSystemIdentifier=1,Number=14, 
                                                                               Description = "INTERMEDIAIRE CIR INT", 
                                                                               DisplayPosition=4, Height=300, Width=116, YCorner=20, XCorner=374,
                                                                               MachineCoordinateX =0,
                                                                              MachineCoordinateY =46,
                                                                              MachineCoordinateZ =0
                                                                          },
                                                             new Position { ToolSystemIdentifier=1,Number=15, 
                                                                             Description = "INTERMEDIAIRE VIDE", 
                                                                             DisplayPosition=5, Height=300, Width=116, YCorner=20, XCorner=490,
                                                                             MachineCoordinateX =0,
                                                                              MachineCoordinateY =84,
                                                                              MachineCoordinateZ =0
                                                                         },
                                                             new Position { ToolSystemIdentifier=1,Number=16, 
                                                                             Description = "INTERMEDIAIRE CIR INT", 
                                                                             DisplayPosition=6, Height=300, Width=116, YCorner=20, XCorner=606,
                                                                             MachineCoordinateX =0,
                                                                              MachineCoordinateY =122,
                                                                              MachineCoordinateZ =0
                                                                         },
                                                              new Position { ToolSystemIdentifier=1,Number=17,
                                                                             Description = "INTERMEDIAIRE VIDE",   
                                                                             DisplayPosition=7, Height=300, Width=116, YCorner=20, XCorner=722,
                                                                             MachineCoordinateX =0,
                                                                              MachineCoordinateY =160,
                                                                              MachineCoordinateZ =0
                                                                         },     
                                                                 new Position { ToolSystemIdentifier=1,Number=18,  
                                                                             Description = "INTERMEDIAIRE VIDE", 
                                                                             DisplayPosition=8, Height=300, Width=116, YCorner=20, XCorner=838,
                                                                             MachineCoordinateX =0,
                                                                              MachineCoordinateY =198,
                                                                              MachineCoordinateZ =0
                                                                         },
                                                             new Position { ToolSystemIdentifier=1,Number=19,   
                                                                             Description = "INTERMEDIAIRE VIDE", 
                                                                             DisplayPosition=9, Height=300, Width=116, YCorner=20, XCorner=954,
                                                                             MachineCoordinateX =0,
                                                                              MachineCoordinateY =236,
                                                                              MachineCoordinateZ =0
                                                                         },
                                                             new Position { ToolSystemIdentifier=1,Number=30,  
                                                                             Description = "INTERMEDIAIRE VIDE", 
                                                                             DisplayPosition=10, Height=500, Width=130, YCorner=20, XCorner=1070,
                                                                             MachineCoordinateX =-378,
                                                                              MachineCoordinateY =258,
                                                                              MachineCoordinateZ =-0
                                                                         },
                                                                new Position { ToolSystemIdentifier=3,Number=31, 
                                                                             Description = "INTERMEDIAIRE SUPPORT", 
                                                                             DisplayPosition=11, Height=150, Width=440, YCorner=1040, XCorner=840,
                                                                             MachineCoordinateX =270.000,
                                                                              MachineCoordinateY =211.000,
                                                                              MachineCoordinateZ =-91.800
                                                                         },
                                                             new Position { ToolSystemIdentifier=5,Number=51, 
                                                                             Description = "POSTEREGLAGE ", 
                                                                             DisplayPosition=1, Height=160, Width=160, YCorner=340, XCorner=600,
                                                                             MachineCoordinateX =332.000,
                                                                              MachineCoordinateY =0,
                                                                              MachineCoordinateZ =184
                                                                         },
                                                             new Position { ToolSystemIdentifier=5,Number=52, 
                                                                             Description = "POSTE544OUTDH ", 
                                                                             DisplayPosition=2, Height=160, Width=160, YCorner=340, XCorner=440,
                                                                             MachineCoordinateX =408.000,
                                                                              MachineCoordinateY =0,
                                                                              MachineCoordinateZ =184
                                                                         },
                                                              new Position { ToolSystemIdentifier=5,Number=53, 
                                                                             Description = "POSTE534OUTDH ", 
                                                                             DisplayPosition=3, Height=160, Width=160, YCorner=340, XCorner=280,
                                                                             MachineCoordinateX =484.000,
                                                                              MachineCoordinateY =0,
                                                                              MachineCoordinateZ =184
                                                                         },
                                                              new Position { ToolSystemIdentifier=5,Number=54, 
                                                                             Description = "POSTE524OUTDH ", 
                                                                             DisplayPosition=4, Height=160, Width=160, YCorner=340, XCorner=120,
                                                                             MachineCoordinateX =560.000,
                                                                              MachineCoordinateY =0,
                                                                              MachineCoordinateZ =184
                                                                         },
                                                              new Position { ToolSystemIdentifier=5,Number=55, 
                                                                             Description = "POSTE544GZRASDH ", 
                                                                             DisplayPosition=5, Height=300, Width=160, YCorner=40, XCorner=600,
                                                                             MachineCoordinateX =332.000,
                                                                              MachineCoordinateY =22,
                                                                              MachineCoordinateZ =175
                                                                         },
                                                              new Position { ToolSystemIdentifier=5,Number=56, 
                                                                             Description = "POSTE534GZRASDH ", 
                                                                             DisplayPosition=6, Height=300, Width=160, YCorner=40, XCorner=440,
                                                                             MachineCoordinateX =408.000,
                                                                              MachineCoordinateY =22,
                                                                              MachineCoordinateZ =175
                                                                         },
                                                              new Position { ToolSystemIdentifier=5,Number=57, 
                                                                             Description = "POSTE524GZRASDH ", 
                                                                             DisplayPosition=7, Height=300, Width=160, YCorner=40, XCorner=280,
                                                                             MachineCoordinateX =484.000,
                                                                              MachineCoordinateY =22,
                                                                              MachineCoordinateZ =175
                                                                         },
                                                              new Position { ToolSystemIdentifier=5,Number=58, 
                                                                             Description = "POSTE514GZRASDH ", 
                                                                             DisplayPosition=8, Height=300, Width=160, YCorner=40, XCorner=120,
                                                                             MachineCoordinateX =560.000,
                                                                              MachineCoordinateY =22,
                                                                              MachineCoordinateZ =175
                                                                         },
                                                              new Position { ToolSystemIdentifier=6,Number=61,  
                                                                             Description = "BARCOD ", 
                                                                             DisplayPosition=1, Height=320, Width=120, YCorner=590, XCorner=900,
                                                                             MachineCoordinateX =95.000,
                                                                              MachineCoordinateY =-25.5,
                                                                              MachineCoordinateZ =-143.5
                                                                         }
                                                         });
            }
        }

        /// <summary>
        /// Obtient les formules de préréglage
        /// </summary>
        public override IList<PresetterFormula> PresetterFormulas => m_PresetterFormulas ?? (m_PresetterFormulas = new List<PresetterFormula>());

        /// <summary>
        /// Obtient les broches de cette machine
        /// </summary>
        public override IList<Spindle> Spindles
        {
            // For each spindle, Name, UsualName and SpindleTableName hold the same string, just as
            // each axis repeats its UsualName in TableName. Renaming a spindle therefore means
            // changing all three fields, together with the AssociateSpindleName in Axes and the
            // MaterialSpindleName in Channels that refer to it. The Tool spindles OUT11 and OUT51
            // use Numbers 11 and 51, the same numbers as the first Position of tool systems 1 and
            // 5.
            get
            {
                // Builds four spindles once and caches them in m_Spindles. The two Material
                // spindles are S44 on path 1 with Number 1 and S54 on path 2 with Number 4. They
                // are linked by AssociateRotaryAxisName to C1 and C2, and those axes name them
                // back. The two Tool spindles, OUT11 on path 1 and OUT51 on path 2, have no
                // associated axis. Speed ranges are symmetric around zero, so -9500 lies within
                // S44's range of -10000 to 10000 but outside S54's range of -8000 to 8000.
                return m_Spindles ??
                       (m_Spindles = new List<Spindle>
                                         {
                                             new Spindle(
                                                 ) { UsualName = "S44", Name = "S44",SpindleTableName="S44", MinimumRotationSpeed = -10000.0, MaximumRotationSpeed = 10000.0, Number = 1,PathNumber=1,
                                                       AssociateRotaryAxisName ="C1", SpindleType=EnumSpindleType.Material},
                                             new Spindle(
                                                 ) { UsualName = "S54", Name = "S54",SpindleTableName="S54", MinimumRotationSpeed = -8000.0, MaximumRotationSpeed = 8000.0, Number =4,PathNumber=2,
                                                       AssociateRotaryAxisName ="C2", SpindleType=EnumSpindleType.Material},                                             

                                             new Spindle(
                                                 ) { UsualName = "OUT11", Name = "OUT11",SpindleTableName="OUT11", MinimumRotationSpeed = -9000.0, MaximumRotationSpeed = 9000.0, Number =11,PathNumber=1,
                                                        SpindleType=EnumSpindleType.Tool,},
                                             new Spindle(
                                                 ) { UsualName = "OUT51", Name = "OUT51",SpindleTableName="OUT51", MinimumRotationSpeed = -7200.0, MaximumRotationSpeed = 7200.0, Number =51,PathNumber=2,
                                                        SpindleType=EnumSpindleType.Tool,},            
                                         });
            }
        }

        /// <summary>
        /// Obtient les groupes synchronisaes
        /// </summary>
        public override IList<SynchronizedGroup> SynchronizedGroups
        {
            // Unlike the other list properties, this getter uses an explicit null check instead of
            // the ?? pattern. The groups are built in several steps, and each one is added through
            // the property itself, which a single expression could not do.
            get
            {
                // The whole block runs only while m_SynchronizedGroups is null. Later reads skip
                // it and return the cached list, including any groups callers have added or
                // removed since.
                if (m_SynchronizedGroups == null)
                {
                    // The field must be assigned before either Add call. The Add calls below read
                    // this same property, which sees a non-null field and returns the list that is
                    // being filled. If the assignment came after them, each read would enter this
                    // branch again and recurse until the stack overflowed.
                    m_SynchronizedGroups = new List<SynchronizedGroup>();
                    // The first group is set with CanRenumber false, SameCode true,
                    // SynchronizedType G and SynchroStepEnd true. The second group below uses the
                    // same settings except for CanRenumber, so CanRenumber is the only flag that
                    // tells the two groups apart.
                    var tempGroup = new SynchronizedGroup { CanRenumber = false, SameCode = true, SynchronizedType = EnumSynchronizedCodeType.G, SynchroStepEnd = true };

                    // Each code is listed once for path 1 and once for path 2, giving six entries
                    // for the three codes 91, 348 and 704. SameCode is true on this group. The
                    // collection is an ObservableCollection, so a listener attached to it is
                    // notified when codes are added or removed later.
                    tempGroup.SynchronizedCodes = new ObservableCollection<SynchronizedCode>
                                                      {
                                                            new SynchronizedCode{PathNumber=1,Code="91"},
                                                            new SynchronizedCode{PathNumber=2,Code="91"},
                                                            new SynchronizedCode{PathNumber=1,Code="348"},
                                                            new SynchronizedCode{PathNumber=2,Code="348"},
                                                            new SynchronizedCode{PathNumber=1,Code="704"},
                                                            new SynchronizedCode{PathNumber=2,Code="704"}
                                                       };
                    // The Add goes through the property getter, which returns m_SynchronizedGroups
                    // now that the field is set. The group therefore lands in the cached list, at
                    // index 0.
                    this.SynchronizedGroups.Add(tempGroup);

                    // Reusing tempGroup for a new object leaves the first group unchanged, because
                    // the list already holds a reference to it. The new group differs only in
                    // CanRenumber, which is true here.
                    tempGroup = new SynchronizedGroup { CanRenumber = true, SameCode = true, SynchronizedType = EnumSynchronizedCodeType.G, SynchroStepEnd = true };
                    // This group holds a single code, 1000, listed once for each of the two paths,
                    // so it has two entries.
                    tempGroup.SynchronizedCodes = new ObservableCollection<SynchronizedCode>
                                                      {
                                                          new SynchronizedCode{PathNumber=1,Code="1000"},
                                                          new SynchronizedCode{PathNumber=2,Code="1000"}
                                                      };
                    // Adds the second group at index 1. It goes through the getter in the same way
                    // as the first Add, so it lands in the cached list rather than in a new one.
                    this.SynchronizedGroups.Add(tempGroup);
                }

                // The result holds two groups in a fixed order: first the non-renumberable group
                // with codes 91, 348 and 704, then the renumberable group with code 1000. The same
                // list instance is returned on every later call.
                return m_SynchronizedGroups;
            }
        }

        /// <summary>
        /// Obtient les systemes d'outils 
        /// </summary>
        public override IList<ToolSystem> ToolSystems
        {
            // ImagePath values are relative paths under HUD. Systems 5 and 6 share one image, so
            // the ImagePath alone does not identify a system. Descriptions are stored as literal
            // French text, and system 6's description contains escaped quotes around the word
            // Expert.
            get
            {
                // Builds the four tool systems once and caches them in m_ToolSystems. Identifiers
                // 1, 3, 5 and 6 are the values Position.ToolSystemIdentifier refers to. Each
                // system has its own DisplayGroup, numbered 1 to 4, at DisplayPosition 1. Systems
                // 1 and 3 belong to path 1, and systems 5 and 6 to path 2. System 3 is the only
                // Intermediate type, the other three being Turning, and it is the only one that
                // sets AlwaysVisible, which it sets to false.
                return m_ToolSystems ?? (m_ToolSystems = new List<ToolSystem>
                                                             {
                                                                 new ToolSystem { Identifier = 1, Type = EnumToolSystemType.Turning, DisplayGroup = 1, DisplayPosition = 1, ImagePath = "HUD/MDI_TourelleDT.png", Description = "Outils Tourelle Dessus 1",PathNumber=1},
                                                                 new ToolSystem { Identifier = 3, Type = EnumToolSystemType.Intermediate, DisplayGroup = 2, DisplayPosition = 1, ImagePath = "HUD/MDI_ToolsIntermediate.png",  Description = "Outils Intermédiaire", PathNumber = 1,AlwaysVisible=false},
                                                                 new ToolSystem { Identifier = 5, Type = EnumToolSystemType.Turning, DisplayGroup = 3, DisplayPosition = 1, ImagePath = "HUD/MDI_ToolsCountershaft.png", Description = "Outils Tourelle Dessus 2", PathNumber = 2 },
                                                                 new ToolSystem { Identifier = 6, Type = EnumToolSystemType.Turning, DisplayGroup = 4, DisplayPosition = 1, ImagePath = "HUD/MDI_ToolsCountershaft.png", Description = "Outils Tourelle Dessus 2 Tête de Broche : Machine définie comme la machine standard, reportez-vous à la documentation de TISIS pour passer en mode \"Expert\" afin de configurer ces paramètres sur une machine personnalisée.", PathNumber = 2 },
                                                  
                                                             });
            }
        }

        /// <summary>
        /// Gives the DNC library's machine type for this machine, SWISSDT26_6TW. Three separate
        /// enums each name this machine in their own scheme: this one, EnumMachineTemplate with
        /// DT26SCE_6TW, and TRIMachineType with DT26CE_6TW. Changing one of them does not change
        /// the others.
        /// </summary>
        public override EnumMachineType DncLibMachineType
        {
            get
            {
                // No field stands behind this value, unlike the cached collections. Each read
                // returns the constant directly, so it cannot be changed through the instance.
                return EnumMachineType.SWISSDT26_6TW;
            }
        }

        /// <summary>
        /// L'autorisation machine +nouveau à partir de rien+
        /// </summary>
        public override bool DefaultMachine { get { return false; } }

        /// <summary>
        /// La famille de machine associé
        /// </summary>
        public override EnumMachineFamily MachineFamily { get { return EnumMachineFamily.SwissDT; } }
        /// <summary>
        /// L'identifiant de cette machine dans la base mastercam
        /// </summary>
        public override int MastercamId { get { return 0; } }

        /// <summary>
        /// Obtient l'identifiant de l'option machine associé dans la base mastercam
        /// </summary>
        public override int MastercamBusinessFamilyLicense { get { return 0; } }

        /// <summary>
        /// Donne le temps d'échantillonage de la machine
        /// </summary>
        public override double TableSamplingTime => 0.008;

        /// <summary>
        /// Acceleration is a constant 2500.0. SuperExactStopAcceleration reads this property
        /// instead of repeating the number. Through virtual dispatch, a subclass that overrides
        /// Acceleration therefore changes both values, while a subclass that overrides only
        /// SuperExactStopAcceleration leaves Acceleration at 2500.0. The angular limits,
        /// MaxAngularAcceleration at 1000.0 and MaxAngularSpeed at 100.0, are separate constants
        /// and do not follow Acceleration.
        /// </summary>
        public override double Acceleration => 2500.0;

        /// <summary>
        /// Donne l'acceleration pour les super exact stop
        /// </summary>
        public override double SuperExactStopAcceleration => Acceleration;

        /// <summary>
        /// Donne l'acceleration angulaire
        /// </summary>
        public override double MaxAngularAcceleration => 1000.0;

        /// <summary>
        /// Donne la vitesse angulaire
        /// </summary>
        public override double MaxAngularSpeed { get { return 100.0; } }

        /// <summary>
        /// Donne la tolerance des cordes en mode continu
        /// </summary>
        public override double ChordToleranceContinuousMode => 0.01;

        /// <summary>
        /// Donne la tolerance du trajet avec le mode continu
        /// </summary>
        public override double ToleranceContinuousMode => 0.01;

        /// <summary>
        /// Donne l'angle maximal autorisé pour le mode continu
        /// </summary>
        public override double MaximalAngleContinuousMode => 175.0;

        /// <summary>
        /// Obtient le post processeur de cette machine
        /// </summary>
        public override EnumPostProcessor PostProcessor => EnumPostProcessor.IsoOutput;

        /// <summary>
        /// Donne la liste des canaux
        /// </summary>
        public override IList<Channel> Channels
        {
            // Channel numbers match the PathNumber values used by the axes and spindles. Channel 1
            // goes with path 1 and spindle S44, and channel 2 goes with path 2 and spindle S54.
            get
            {
                // Builds the two channels once and caches them in m_Channels. Each channel refers
                // to its Material spindle only by name through MaterialSpindleName, so the strings
                // must equal the spindle Names S44 and S54 for the link to hold. Renaming a
                // spindle without updating the matching channel leaves that channel naming a
                // spindle that no longer exists.
                return m_Channels ?? (m_Channels = new List<Channel>
                                                       {
                                                           new Channel{ ChannelNumber = 1, MaterialSpindleName = "S44"},
                                                           new Channel{ ChannelNumber = 2, MaterialSpindleName = "S54"}                                                           
                                                       });
            }
        }

        /// <summary>
        /// Dictionnaire des "traductions" des requêtes M
        /// </summary>
        public override IDictionary<long, List<MCodeChannel>> MCodes => m_MCodes ?? (m_MCodes = InitializeMCodes());

        /// <summary>
        /// variable de la machine utilisé pour les présenter dans l'editeur.
        /// </summary>
        public override IDictionary<int, double> MachineVariables
        {
            // InitMachineVariables runs only while m_MachineVariables is null, on the same pattern
            // as MCodes with InitializeMCodes. After the first read, the returned dictionary is
            // the cached one. Because ?? tests the field, a null result from the initializer would
            // make the next read call it again.
            get { return m_MachineVariables ?? (m_MachineVariables = InitMachineVariables()); }
        }

        /// <summary>
        /// Obtient les points de référence d'outils
        /// </summary>
        public override IList<ToolsReferencePointGeometry> ToolsReferencePointGeometries
        {
            get
            {
                // The list starts empty and is cached in m_ToolsReferencePointGeometries, in the
                // same way that PresetterFormulas starts as an empty cached list. An entry a
                // caller adds to the returned list stays in it for later reads of this property.
                return m_ToolsReferencePointGeometries ?? (m_ToolsReferencePointGeometries = new List<ToolsReferencePointGeometry>());
            }
        }

        /// <summary>
        /// Returns null rather than a file name or an empty string, so any reader of
        /// MachineTreeFileName has to handle a null reference.
        /// </summary>
        public override string MachineTreeFileName => null;

        /// <summary>
        /// Donne la largeur de travail sur l'axe C par défaut
        /// </summary>
        public override double DefaultWorkingDiameterCAxis => 0;

        /// <summary>
        /// donne le temps d'appel d'un outil
        /// </summary>
        /// <value>The tool call time.</value>
        public override double ToolCallTime => 0.14;

        /// <summary>
        /// The template value DT26SCE_6TW comes from a different enum than DncLibMachineType and
        /// TRIMachineType. Each of the three names this machine in its own scheme, so the three are
        /// set independently.
        /// </summary>
        public override EnumMachineTemplates EnumMachineTemplate => EnumMachineTemplates.DT26SCE_6TW;

        /// <summary>
        /// Machine type reported to the SolroTro service, written with its full name to tell it
        /// apart from the DNC library enum of the same name.
        /// </summary>
        public override SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType TRIMachineType => SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.DT26CE_6TW;

        /// <summary>
        /// The parent subtype is given as None.
        /// </summary>
        public override EnumMachineSubtype ParentMachineSubtype => EnumMachineSubtype.None;

        /// <summary>
        /// The subtype identifies this class as SwissDT26_6Base, while ParentMachineSubtype stays
        /// None. Both are constants with no field behind them.
        /// </summary>
        public override EnumMachineSubtype MachineSubtype => EnumMachineSubtype.SwissDT26_6Base;
    }
}

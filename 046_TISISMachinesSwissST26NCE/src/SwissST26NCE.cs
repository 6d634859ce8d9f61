/*
 * Describes one machine model to the host program as an MEF-exported IMachine. It covers two
 * numbered paths with their axes, material spindles, tool palettes and channels, the G codes that
 * both paths must reach together, and motion constants. Most collection properties build a fixed
 * list on first read, store it in a backing field held by MachineBase, and return that same
 * instance afterwards. The tables refer to each other by name or number (axes and spindles name
 * each other, positions name their tool system, channels name their spindle), so editing one entry
 * often needs a matching edit elsewhere. Only the SynchronizedGroups getter depends on an order of
 * steps.
 */
using ISOTextEditor.Data;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Obnotec.DNCLib;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissST26NCE;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissST26NCE;
using Obnotec.TISIS.Common.License;
using Obnotec.TISIS.Common.Model;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.ArticleRules;
using Obnotec.TISIS.Database.Model;
using EnumMachineTemplates = TISIS.MachineBackend.Common.Enums.EnumMachineTemplates;

namespace TISIS.Machines.SwissST26NCE
{
    /// <summary>
    /// The Export attribute publishes this class to MEF composition under the IMachine contract, so
    /// the container can create it through the public parameterless constructor below.
    /// </summary>
    [Export(typeof(IMachine))]
    public class SwissST26NCE : MachineBase
    {
        #region " +-+ "

        /// <summary>
        /// The constructor is empty because every value is produced lazily by the property getters.
        /// MEF needs a public parameterless constructor to build the export when no importing
        /// constructor is declared, so it must stay even though it does nothing.
        /// </summary>
        public SwissST26NCE()
        {
        }

        #endregion

        #region "  Overridden Properties"

        public override ArticleRulesBase ArticleRules
        {
            // The null-coalescing assignment creates SwissST26ArticleRules only while
            // m_ArticleRules is still null and stores it there, so every later read returns the
            // same rules object.
            get { return m_ArticleRules ?? (m_ArticleRules = new SwissST26ArticleRules()); }
        }

        /// <summary>
        /// Nine axes are defined: four on path 1 (X, Z and Y plus the spindle-linked S1001) and
        /// five on path 2 (X, Z, Y, C and the spindle-linked S2001). Every entry is typed
        /// RotaryAxis, whatever its letter. Name repeats between paths, and both spindle-linked
        /// entries carry SB1001, so an axis is told apart by UsualName or TableName together with
        /// PathNumber rather than by Name.
        /// </summary>
        public override IList<Axis> Axes => m_Axes ?? (m_Axes = new List<Axis>
        {
            new Axis
            {
                // For each X, Y, Z and C entry, ReferenceMachine lies inside the limit range; for
                // XA001, 104 sits between 55 and 104.5, leaving 0.5 of travel above the reference.
                // X2001 on path 2 repeats these values and the IncrementalName XCI exactly, so the
                // two X axes differ only by UsualName, TableName and PathNumber. The
                // spindle-linked entries instead have zero reference and limits and a
                // RapidFeedSpeed of 3600000.
                Type = EnumAxisType.RotaryAxis,
                IsProgrammable = true,
                Direction = EnumAxisDirection.Positive,
                UsualName = "XA001",
                TableName = "XA001",
                Name = "X",
                ReferenceProgram = 0,
                ReferenceMachine = 104,
                LimitPositionMin = 55,
                LimitPositionMax = 104.5,
                RapidFeedSpeed = 20000,
                IsDiameterAxis = true,
                PathNumber = 1,
                IncrementalName = "XCI",

            },
            new Axis
            {
                Type = EnumAxisType.RotaryAxis,
                IsProgrammable = true,
                Direction = EnumAxisDirection.Negative,
                UsualName = "ZB001",
                TableName = "ZB001",
                Name = "Z",
                ReferenceProgram = 0,
                ReferenceMachine = 210,
                LimitPositionMin = -1,
                LimitPositionMax = 211,
                RapidFeedSpeed = 35000,
                IsDiameterAxis = false,
                PathNumber = 1,
                IncrementalName = "ZCI",
            },
            new Axis
            {
                Type = EnumAxisType.RotaryAxis,
                IsProgrammable = true,
                Direction = EnumAxisDirection.XY,
                UsualName = "YC001",
                TableName = "YC001",
                Name = "Y",
                ReferenceProgram = 0,
                ReferenceMachine = 315,
                LimitPositionMin = 94.5,
                LimitPositionMax = 316,
                RapidFeedSpeed = 20000,
                IsDiameterAxis = false,
                PathNumber = 1,
                IncrementalName = "YCI",
            },
            new Axis
            {
                Type = EnumAxisType.RotaryAxis,
                IsProgrammable = true,
                Direction = EnumAxisDirection.Positive,
                UsualName = "X2001",
                TableName = "X2001",
                Name = "X",
                ReferenceProgram = 0,
                ReferenceMachine = 104,
                LimitPositionMin = 55,
                LimitPositionMax = 104.5,
                RapidFeedSpeed = 20000,
                IsDiameterAxis = true,
                PathNumber = 2,
                IncrementalName = "XCI",

            },
            new Axis
            {
                Type = EnumAxisType.RotaryAxis,
                IsProgrammable = true,
                Direction = EnumAxisDirection.Negative,
                UsualName = "Z2001",
                TableName = "Z2001",
                Name = "Z",
                ReferenceProgram = 0,
                ReferenceMachine = 210,
                LimitPositionMin = -1,
                LimitPositionMax = 211,
                RapidFeedSpeed = 35000,
                IsDiameterAxis = false,
                PathNumber = 2,
                IncrementalName = "ZCI",
            },
            new Axis
            {
                Type = EnumAxisType.RotaryAxis,
                IsProgrammable = true,
                Direction = EnumAxisDirection.XY,
                UsualName = "Y2001",
                TableName = "Y2001",
                Name = "Y",
                ReferenceProgram = 0,
                ReferenceMachine = 275,
                LimitPositionMin = 24.5,
                LimitPositionMax = 276,
                RapidFeedSpeed = 20000,
                IsDiameterAxis = false,
                PathNumber = 2,
                IncrementalName = "YCI",
            },
            new Axis
            {
                Type = EnumAxisType.RotaryAxis,
                IsProgrammable = true,
                Direction = EnumAxisDirection.YZX,
                UsualName = "C2001",
                TableName = "C2001",
                Name = "C",
                ReferenceProgram = 0,
                ReferenceMachine = -178,
                LimitPositionMin = -294.5,
                LimitPositionMax = 216.5,
                RapidFeedSpeed = 30000,
                IsDiameterAxis = true,
                PathNumber = 2,
                IncrementalName = "CCI",
            },
            new Axis
            {
                Type = EnumAxisType.RotaryAxis,
                IsProgrammable = true,
                Direction = EnumAxisDirection.ZX,
                UsualName = "S1001",
                TableName = "BL1001",
                Name = "SB1001",
                ReferenceProgram = 0,
                ReferenceMachine = 0,
                LimitPositionMin = 0,
                LimitPositionMax = 0,
                RapidFeedSpeed = 3600000,
                IsDiameterAxis = false,
                PathNumber = 1,
                IncrementalName = "BCI",
                AssociateSpindleName = "BL1001"
            },
            new Axis
            {
                Type = EnumAxisType.RotaryAxis,
                IsProgrammable = true,
                Direction = EnumAxisDirection.ZX,
                UsualName = "S2001",
                TableName = "BL2001",
                Name = "SB1001",
                ReferenceProgram = 0,
                ReferenceMachine = 0,
                LimitPositionMin = 0,
                LimitPositionMax = 0,
                RapidFeedSpeed = 3600000,
                IsDiameterAxis = false,
                PathNumber = 2,
                IncrementalName = "BCI",
                AssociateSpindleName = "BL2001"

            }
        });

        public override FeaturesManagementBase FeatureManagement
        {
            get
            {
                // FeaturesManagementSwissST26NCE is created once and cached in
                // m_FeatureManagement. Language below passes this same instance into every
                // language object it creates, so all of them work with one feature-management
                // object.
                return m_FeatureManagement ?? (m_FeatureManagement = new FeaturesManagementSwissST26NCE());
            }
        }


        /// <summary>
        /// IsExistingMachine is a fixed true. Like most scalar settings here, it is an
        /// expression-bodied property with no backing field, so repeated reads just return the
        /// constant.
        /// </summary>
        public override bool IsExistingMachine => true;

        /// <summary>
        /// Unlike the cached properties, Language builds a new SwissST26NCEISO on every read, so
        /// two reads give two distinct objects. A caller that needs one language object throughout
        /// must keep the reference it got. Each instance receives the literal 2 and the cached
        /// FeatureManagement.
        /// </summary>
        public override ILanguage Language => new SwissST26NCEISO(2, FeatureManagement);

        /// <summary>
        /// LicenseOption is the Swiss option, in line with MachineFamily SwissST declared further
        /// down.
        /// </summary>
        public override EnumLicenseOptions LicenseOption => EnumLicenseOptions.Swiss;

        /// <summary>
        /// Twenty-six rectangles are listed in the same order as Positions and with the same corner
        /// and size values, so the n-th Location and the n-th Position describe the same box; an
        /// edit to one rectangle should be mirrored in the other. Within a column each box starts
        /// where the previous one ends. For example, the upper Ax column at x 750 steps y by its
        /// height 115: 120, 235, 350 and on to 695.
        /// </summary>
        public override IList<Location> Locations => m_Locations ?? (m_Locations = new List<Location>
        {
            new Location
            {
                // LocationDescription carries an embedded carriage return and line feed that split
                // it over two lines. The other columns keep the same tiling rule with their own
                // sizes. Upper FX sits at x 250 from y 480, and lower FX at x 530 from 570, both
                // stepping 115. Lower Ax sits at x 10 from 320, stepping by its height 120.
                // Flasque Goujon sits at x 490 from 230, stepping 130, and Outil Deuxieme Goujon
                // at x 790 from 65, stepping 125.
                LocationReference = "Outils Haut Ax1",
                LocationDescription = "Herramientas \r\nsuperiores Eje superior 1",
                LocationDrawX = 750,
                LocationDrawY = 120,
                WidthRectangle = 330,
                HeightRectangle = 115
            },
            new Location
            {
                LocationReference = "Outils Haut Ax2",
                LocationDescription = "Herramientas \r\nsuperiores Eje superior 2",
                LocationDrawX = 750,
                LocationDrawY = 235,
                WidthRectangle = 330,
                HeightRectangle = 115
            },
            new Location
            {
                LocationReference = "Outils Haut Ax3",
                LocationDescription = "Herramientas \r\nsuperiores Eje superior 3",
                LocationDrawX = 750,
                LocationDrawY = 350,
                WidthRectangle = 330,
                HeightRectangle = 115
            },
            new Location
            {
                LocationReference = "Outils Haut Ax4",
                LocationDescription = "Herramientas \r\nsuperiores Eje superior 4",
                LocationDrawX = 750,
                LocationDrawY = 465,
                WidthRectangle = 330,
                HeightRectangle = 115
            },
            new Location
            {
                LocationReference = "Outils Haut Ax5",
                LocationDescription = "Herramientas \r\nsuperiores Eje superior 5",
                LocationDrawX = 750,
                LocationDrawY = 580,
                WidthRectangle = 330,
                HeightRectangle = 115
            },
            new Location
            {
                LocationReference = "Outils Haut Ax6",
                LocationDescription = "Herramientas \r\nsuperiores Eje superior 6",
                LocationDrawX = 750,
                LocationDrawY = 695,
                WidthRectangle = 330,
                HeightRectangle = 115
            },
            new Location
            {
                LocationReference = "Outils Haut FX1",
                LocationDescription = "Herramientas \r\nsuperiores FX1",
                LocationDrawX = 250,
                LocationDrawY = 480,
                WidthRectangle = 330,
                HeightRectangle = 115
            },
            new Location
            {
                LocationReference = "Outils Haut FX2",
                LocationDescription = "Herramientas \r\nsuperiores FX2",
                LocationDrawX = 250,
                LocationDrawY = 595,
                WidthRectangle = 330,
                HeightRectangle = 115
            },
            new Location
            {
                LocationReference = "Outils Haut FX3",
                LocationDescription = "Herramientas \r\nsuperiores FX3",
                LocationDrawX = 250,
                LocationDrawY = 710,
                WidthRectangle = 330,
                HeightRectangle = 115
            },
            new Location
            {
                LocationReference = "Outils Bas Ax1",
                LocationDescription = "Herramientas \r\ninferiores Eje inférior 1",
                LocationDrawX = 10,
                LocationDrawY = 320,
                WidthRectangle = 330,
                HeightRectangle = 120
            },
            new Location
            {
                LocationReference = "Outils Bas Ax2",
                LocationDescription = "Herramientas \r\ninferiores Eje inférior 2",
                LocationDrawX = 10,
                LocationDrawY = 440,
                WidthRectangle = 330,
                HeightRectangle = 120
            },
            new Location
            {
                LocationReference = "Outils Bas Ax3",
                LocationDescription = "Herramientas \r\ninferiores Eje inférior 3",
                LocationDrawX = 10,
                LocationDrawY = 560,
                WidthRectangle = 330,
                HeightRectangle = 120
            },
            new Location
            {
                LocationReference = "Outils Bas Ax4",
                LocationDescription = "Herramientas \r\ninferiores Eje inférior 4",
                LocationDrawX = 10,
                LocationDrawY = 680,
                WidthRectangle = 330,
                HeightRectangle = 120
            },
            new Location
            {
                LocationReference = "Outils Bas Ax5",
                LocationDescription = "Herramientas \r\ninferiores Eje inférior 5",
                LocationDrawX = 10,
                LocationDrawY = 800,
                WidthRectangle = 330,
                HeightRectangle = 120
            },
            new Location
            {
                LocationReference = "Outils Bas Ax6",
                LocationDescription = "Herramientas \r\ninferiores Eje inférior 6",
                LocationDrawX = 10,
                LocationDrawY = 920,
                WidthRectangle = 330,
                HeightRectangle = 120
            },
            new Location
            {
                LocationReference = "Outils Bas FX1",
                LocationDescription = "Herramientas \r\ninferiores FX1",
                LocationDrawX = 530,
                LocationDrawY = 570,
                WidthRectangle = 330,
                HeightRectangle = 115
            },
            new Location
            {
                LocationReference = "Outils Bas FX2",
                LocationDescription = "Herramientas \r\ninferiores FX2",
                LocationDrawX = 530,
                LocationDrawY = 685,
                WidthRectangle = 330,
                HeightRectangle = 115
            },
            new Location
            {
                LocationReference = "Outils Bas FX3",
                LocationDescription = "Herramientas \r\ninferiores FX3",
                LocationDrawX = 530,
                LocationDrawY = 800,
                WidthRectangle = 330,
                HeightRectangle = 115
            },
            new Location
            {
                LocationReference = "Outils Bas FX4",
                LocationDescription = "Herramientas \r\ninferiores FX4",
                LocationDrawX = 530,
                LocationDrawY = 915,
                WidthRectangle = 330,
                HeightRectangle = 115
            },
            new Location
            {
                LocationReference = "Flasque Goujon 1",
                LocationDescription = "Boquilla con bulón 1",
                LocationDrawX = 490,
                LocationDrawY = 230,
                WidthRectangle = 330,
                HeightRectangle = 130
            },
            new Location
            {
                LocationReference = "Flasque Goujon 2",
                LocationDescription = "Boquilla con bulón 2",
                LocationDrawX = 490,
                LocationDrawY = 360,
                WidthRectangle = 330,
                HeightRectangle = 130
            },
            new Location
            {
                LocationReference = "Flasque Goujon 3",
                LocationDescription = "Boquilla con bulón 3",
                LocationDrawX = 490,
                LocationDrawY = 490,
                WidthRectangle = 330,
                HeightRectangle = 130
            },
            new Location
            {
                LocationReference = "Flasque Goujon 4",
                LocationDescription = "Boquilla con bulón 4",
                LocationDrawX = 490,
                LocationDrawY = 620,
                WidthRectangle = 330,
                HeightRectangle = 130
            },
            new Location
            {
                LocationReference = "Outil Deuxieme Goujon 1",
                LocationDescription = "Herramienta\r\ndel segundo bulón 1",
                LocationDrawX = 790,
                LocationDrawY = 65,
                WidthRectangle = 330,
                HeightRectangle = 125
            },
            new Location
            {
                LocationReference = "Outil Deuxieme Goujon 2",
                LocationDescription = "Herramienta\r\ndel segundo bulón 2",
                LocationDrawX = 790,
                LocationDrawY = 190,
                WidthRectangle = 330,
                HeightRectangle = 125
            },
            new Location
            {
                LocationReference = "Outil Deuxieme Goujon 3",
                LocationDescription = "Herramienta\r\ndel segundo bulón 3",
                LocationDrawX = 790,
                LocationDrawY = 315,
                WidthRectangle = 330,
                HeightRectangle = 125
            }
        });

        /// <summary>
        /// Only two functionality flags are listed, both true, and any other
        /// EnumFunctionalitiesType is simply absent from the dictionary. A plain indexer read of a
        /// missing key on a Dictionary throws KeyNotFoundException, so lookups of other types need
        /// TryGetValue or ContainsKey.
        /// </summary>
        public override IDictionary<EnumFunctionalitiesType, bool> MachineFunctionalities => m_MachineFunctionalities ??
            (m_MachineFunctionalities = new Dictionary<EnumFunctionalitiesType, bool> { { EnumFunctionalitiesType.ToolPalette, true }, { EnumFunctionalitiesType.RightHandedMachine, true } });

        /// <summary>
        /// Parameter values are stored as strings with the unit written in for the three time
        /// values, as in 1s and 1.5s, while the minimal spindle speed is the bare number 15.
        /// </summary>
        public override IList<MachineParameter> MachineParameters => m_MachineParameters ?? (m_MachineParameters = new List<MachineParameter>
        {
            new MachineParameter
            {
                // The three Machine keys and the Electricity.Workplan sampling key come from
                // separate key groups. The clamping and unclamping times are equal at 1.5s.
                Key = MachineBackend.Common.Keys.Machine.SpindleRotationMinimalSpeed,
                Value = "15"
            },
            new MachineParameter
            {
                Key = MachineBackend.Common.Keys.Electricity.Workplan.ElectricitysamplingIntervalKey,
                Value = "1s"
            },
            new MachineParameter
            {
                Key = MachineBackend.Common.Keys.Machine.SpindleClampingTimeKey,
                Value = "1.5s"
            },
            new MachineParameter
            {
                Key = MachineBackend.Common.Keys.Machine.SpindleUnclampingTimeKey,
                Value = "1.5s"
            }
        });

        /// <summary>
        /// Twenty-six tool positions are numbered 0 to 25 without gaps across the whole list and
        /// grouped by ToolSystemIdentifier 1 to 4 (9, 10, 4 and 3 entries), which refers to
        /// Identifier in ToolSystems. DisplayPosition restarts at 1 inside each group, so Number is
        /// the only value unique across the list. XCorner, YCorner, Width and Height repeat the
        /// matching rectangle in Locations.
        /// </summary>
        public override IList<Position> Positions => m_Positions ??
            (m_Positions = new List<Position>
            {
                // Position pour la broche 1

                new Position
                {
                    // In groups 1 and 2 the six Axe positions share MachineCoordinateX 208 and
                    // step MachineCoordinateY by 38: the n-th sits at 38 × (n − 1), so Axe 4 is at
                    // 114. The FX positions reuse those Y values at another X and Z: 548 and −42
                    // for group 1 starting at 114, and 540 and −58 for group 2 starting at 76.
                    // Group 3 steps X by 76 from 360 to 588 at fixed Y −28 and Z −178. Group 4
                    // puts all three at X 0, Y 0, Z 179.
                    ToolSystemIdentifier = 1,
                    Number = 0,
                    Description = "Position pour la broche 1 - Axe 1",
                    DisplayPosition = 1,
                    Height = 115,
                    Width = 330,
                    YCorner = 120,
                    XCorner = 750,
                    MachineCoordinateX =208,
                    MachineCoordinateY = 0,
                    MachineCoordinateZ = 0,
                },
                new Position
                {
                    ToolSystemIdentifier = 1,
                    Number = 1,
                    Description = "Position pour la broche 1 - Axe 2",
                    DisplayPosition = 2,
                    Height = 115,
                    Width = 330,
                    YCorner = 235,
                    XCorner = 750,
                    MachineCoordinateX =208,
                    MachineCoordinateY = 38,
                    MachineCoordinateZ = 0,
                },
                new Position
                {
                    ToolSystemIdentifier = 1,
                    Number = 2,
                    Description = "Position pour la broche 1 - Axe 3",
                    DisplayPosition = 3,
                    Height = 115,
                    Width = 330,
                    YCorner = 350,
                    XCorner = 750,
                    MachineCoordinateX =208,
                    MachineCoordinateY = 76,
                    MachineCoordinateZ = 0,
                },
                new Position
                {
                    ToolSystemIdentifier = 1,
                    Number = 3,
                    Description = "Position pour la broche 1 - Axe 4",
                    DisplayPosition = 4,
                    Height = 115,
                    Width = 330,
                    YCorner = 465,
                    XCorner = 750,
                    MachineCoordinateX =208,
                    MachineCoordinateY = 114,
                    MachineCoordinateZ = 0,
                },

                new Position
                {
                    ToolSystemIdentifier = 1,
                    Number = 4,
                    Description = "Position pour la broche 1 - Axe 5",
                    DisplayPosition = 5,
                    Height = 115,
                    Width = 330,
                    YCorner = 580,
                    XCorner = 750,
                    MachineCoordinateX =208,
                    MachineCoordinateY = 152,
                    MachineCoordinateZ = 0,
                },

                new Position
                {
                    ToolSystemIdentifier = 1,
                    Number = 5,
                    Description = "Position pour la broche 1 - Axe 6",
                    DisplayPosition = 6,
                    Height = 115,
                    Width = 330,
                    YCorner = 695,
                    XCorner = 750,
                    MachineCoordinateX =208 ,
                    MachineCoordinateY = 190,
                    MachineCoordinateZ = 0,
                },

                new Position
                {
                    ToolSystemIdentifier = 1,
                    Number = 6,
                    Description = "Position pour la broche 1 - Axe FX1",
                    DisplayPosition = 7,
                    Height = 115,
                    Width = 330,
                    YCorner = 480,
                    XCorner = 250,
                    MachineCoordinateX =548,
                    MachineCoordinateY = 114,
                    MachineCoordinateZ = -42,
                },

                new Position
                {
                    ToolSystemIdentifier =1,
                    Number = 7,
                    Description = "Position pour la broche 1 - Axe FX2",
                    DisplayPosition = 8,
                    Height =115,
                    Width = 330,
                    YCorner =595,
                    XCorner= 250,
                    MachineCoordinateX =548,
                    MachineCoordinateY = 152,
                    MachineCoordinateZ = -42,
                },
                new Position
                {
                    ToolSystemIdentifier =1,
                    Number =8,
                    Description = "Position pour la broche 1 - Axe FX3",
                    DisplayPosition = 9,
                    Height =115,
                    Width = 330,
                    YCorner =710,
                    XCorner= 250,
                    MachineCoordinateX =548,
                    MachineCoordinateY = 190,
                    MachineCoordinateZ = -42,
                },

                // Position pour la broche 2

                 new Position
                {
                    ToolSystemIdentifier =2,
                    Number = 9,
                    Description = "Position pour la broche 2 - Axe 1",
                    DisplayPosition = 1,
                    Height =120,
                    Width =330,
                    YCorner =320,
                    XCorner = 10,
                    MachineCoordinateX =208,
                    MachineCoordinateY = 0,
                    MachineCoordinateZ = 0,
                },
                new Position
                {
                    ToolSystemIdentifier =2,
                    Number = 10,
                    Description = "Position pour la broche 2 - Axe 2",
                    DisplayPosition = 2,
                    Height =120,
                    Width =330,
                    YCorner =440,
                    XCorner = 10,
                    MachineCoordinateX =208,
                    MachineCoordinateY = 38,
                    MachineCoordinateZ = 0,
                },
                new Position
                {
                    ToolSystemIdentifier =2,
                    Number =11,
                    Description = "Position pour la broche 2 - Axe 3",
                    DisplayPosition = 3,
                    Height =120,
                    Width =330,
                    YCorner =560,
                    XCorner = 10,
                    MachineCoordinateX =208,
                    MachineCoordinateY = 76,
                    MachineCoordinateZ = 0,
                },
                new Position
                {
                    ToolSystemIdentifier =2,
                    Number =12,
                    Description = "Position pour la broche 2 - Axe 4",
                    DisplayPosition = 4,
                    Height =120,
                    Width = 330,
                    YCorner =680,
                    XCorner = 10,
                    MachineCoordinateX =208,
                    MachineCoordinateY = 114,
                    MachineCoordinateZ = 0,
                },
                new Position
                {
                    ToolSystemIdentifier =2,
                    Number = 13,
                    Description = "Position pour la broche 2 - Axe 5",
                    DisplayPosition = 5,
                    Height = 120,
                    Width = 330,
                    YCorner =800,
                    XCorner = 10,
                    MachineCoordinateX =208,
                    MachineCoordinateY = 152,
                    MachineCoordinateZ = 0,
                },
                new Position
                {
                    ToolSystemIdentifier =2,
                    Number =14,
                    Description = "Position pour la broche 2 - Axe 6",
                    DisplayPosition = 6,
                    Height = 120,
                    Width =330,
                    YCorner = 920,
                    XCorner = 10,
                    MachineCoordinateX = 208,
                    MachineCoordinateY = 190,
                    MachineCoordinateZ = 0,
                },

                new Position
                {
                    ToolSystemIdentifier =2,
                    Number = 15,
                    Description = "Position pour la broche 2 - FX1",
                    DisplayPosition = 7,
                    Height = 115,
                    Width = 330,
                    YCorner = 570,
                    XCorner = 530,
                    MachineCoordinateX = 540,
                    MachineCoordinateY = 76,
                    MachineCoordinateZ = -58,
                },
                new Position
                {
                    ToolSystemIdentifier =2,
                    Number =16,
                    Description = "Position pour la broche 2 - FX2",
                    DisplayPosition = 8,
                    Height = 115,
                    Width =330,
                    YCorner = 685,
                    XCorner = 530,
                    MachineCoordinateX = 540,
                    MachineCoordinateY = 114,
                    MachineCoordinateZ = -58,
                },
                new Position
                {
                    ToolSystemIdentifier =2,
                    Number = 17,
                    Description = "Position pour la broche 2 - FX3",
                    DisplayPosition = 9,
                    Height = 115,
                    Width = 330,
                    YCorner = 800,
                    XCorner = 530,
                    MachineCoordinateX = 540,
                    MachineCoordinateY = 152,
                    MachineCoordinateZ = -58,
                },
                new Position
                {
                    ToolSystemIdentifier =2,
                    Number = 18,
                    Description = "Position pour la broche 2 - FX4",
                    DisplayPosition = 10,
                    Height = 115,
                    Width = 330,
                    YCorner = 915,
                    XCorner = 530,
                    MachineCoordinateX = 540,
                    MachineCoordinateY = 190,
                    MachineCoordinateZ = -58,
                },

                // positions pour le 2ème outil

                new Position
                {
                    ToolSystemIdentifier =3,
                    Number =19,
                    Description = "Position pour le 2ème outil - Axe Z",
                    DisplayPosition = 1,
                    Height = 130,
                    Width = 330,
                    YCorner = 230,
                    XCorner = 490,
                    MachineCoordinateX = 360,
                    MachineCoordinateY = -28,
                    MachineCoordinateZ = -178,
                },
                new Position
                {
                    ToolSystemIdentifier =3,
                    Number =20,
                    Description = "Position pour le 2ème outil - Axe X",
                    DisplayPosition = 2,
                    Height = 130,
                    Width = 330,
                    YCorner = 360,
                    XCorner = 490,
                    MachineCoordinateX = 436,
                    MachineCoordinateY = -28,
                    MachineCoordinateZ = -178,
                },
                new Position
                {
                    ToolSystemIdentifier =3,
                    Number =21,
                    Description = "Position pour le 2ème outil - Axe Y",
                    DisplayPosition = 3,
                    Height = 130,
                    Width = 330,
                    YCorner = 490,
                    XCorner = 490,
                    MachineCoordinateX = 512,
                    MachineCoordinateY = -28,
                    MachineCoordinateZ = -178,
                },
                new Position
                {
                    ToolSystemIdentifier =3,
                    Number =22,
                    Description = "Position pour le 2ème outil - Axe inconnu 4",
                    DisplayPosition =4,
                    Height = 130,
                    Width = 330,
                    YCorner =620,
                    XCorner = 490,
                    MachineCoordinateX =588,
                    MachineCoordinateY = -28,
                    MachineCoordinateZ = -178,
                },

                // positions pour le 2ème goujon

                new Position
                {
                    ToolSystemIdentifier =4,
                    Number =23,
                    Description = "Position pour le 2ème goujon - Goujon 1",
                    DisplayPosition = 1,
                    Height = 125,
                    Width = 330,
                    YCorner = 65,
                    XCorner = 790,
                    MachineCoordinateX =0,
                    MachineCoordinateY = 0,
                    MachineCoordinateZ = 179,
                },
                new Position
                {
                    ToolSystemIdentifier =4,
                    Number =24,
                    Description = "Position pour le 2ème goujon - Goujon 2",
                    DisplayPosition = 2,
                    Height = 125,
                    Width = 330,
                    YCorner = 190,
                    XCorner = 790,
                    MachineCoordinateX = 0,
                    MachineCoordinateY = 0,
                    MachineCoordinateZ = 179,
                },
                new Position
                {
                    ToolSystemIdentifier =4,
                    Number =25,
                    Description = "Position pour le 2ème goujon - Goujon 3",
                    DisplayPosition = 3,
                    Height = 125,
                    Width =330,
                    YCorner = 315,
                    XCorner = 790,
                    MachineCoordinateX = 0,
                    MachineCoordinateY = 0,
                    MachineCoordinateZ = 179,
                }
            });
            


        /// <summary>
        /// Formules de Présetage
        /// </summary>
        public override IList<PresetterFormula> PresetterFormulas => m_PresetterFormulas ?? (m_PresetterFormulas = new List<PresetterFormula>());

        /// <summary>
        /// There are four material spindles, two per path, and Number is not the list order: the
        /// values are 1, 11, 4 and 21. BL1001 and BL2001 each name a spindle-linked axis (S1001,
        /// S2001) that names them back in Axes, and they are also the material spindles of channels
        /// 1 and 2. BL3001 and BL4001 have no associated axis. Each speed range is symmetric around
        /// zero: ±10000, ±6000, ±10000 and ±8000.
        /// </summary>
        public override IList<Spindle> Spindles => m_Spindles ?? (m_Spindles = new List<Spindle>
        {
            new Spindle
            {
                // UsualName, Name and SpindleTableName hold the same string in every spindle. The
                // spindle-linked axis puts this string in both its TableName and its
                // AssociateSpindleName, so renaming a spindle means changing those axis fields
                // too.
                UsualName = "BL1001",
                Name = "BL1001",
                SpindleTableName = "BL1001",
                MinimumRotationSpeed = -10000,
                MaximumRotationSpeed = 10000,
                Number = 1,
                PathNumber = 1,
                AssociateRotaryAxisName = "S1001",
                SpindleType = EnumSpindleType.Material
            },
            new Spindle
            {
                UsualName = "BL3001",
                Name = "BL3001",
                SpindleTableName = "BL3001",
                MinimumRotationSpeed = -6000,
                MaximumRotationSpeed = 6000,
                Number = 11,
                PathNumber = 1,
                SpindleType = EnumSpindleType.Material
            },
            new Spindle
            {
                UsualName = "BL2001",
                Name = "BL2001",
                SpindleTableName = "BL2001",
                MinimumRotationSpeed = -10000,
                MaximumRotationSpeed = 10000,
                Number = 4,
                PathNumber = 2,
                AssociateRotaryAxisName = "S2001",
                SpindleType = EnumSpindleType.Material
            },
            new Spindle
            {
                UsualName = "BL4001",
                Name = "BL4001",
                SpindleTableName = "BL4001",
                MinimumRotationSpeed = -8000,
                MaximumRotationSpeed = 8000,
                Number = 21,
                PathNumber = 2,
                SpindleType = EnumSpindleType.Material
            },
        });
        
        /// <summary>
        /// Six groups are defined, each pairing one code on path 1 with one on path 2. Four are
        /// G-code groups (G104, G500, G860, G930) with SameCode true. One is a tool group on T, and
        /// one is a subprogram group whose letter differs by path. Only the G500 group may be
        /// renumbered, and only the G860 and G930 groups leave SynchroStepEnd unset.
        /// </summary>
        public override IList<SynchronizedGroup> SynchronizedGroups
        {
            get
            {
                // This block runs only while the field is null; once it has been filled, every
                // later read skips straight to the return.
                if (m_SynchronizedGroups == null)
                {
                    // The field must be assigned before the Add calls below, because those calls
                    // read SynchronizedGroups again. With the field already set, that nested read
                    // skips this block and returns the same list. Assigning the field after the
                    // adds would make each nested read re-enter the block without end.
                    m_SynchronizedGroups = new List<SynchronizedGroup>();

                    // Every group is built the same way: an ObservableCollection holding one
                    // SynchronizedCode per path, with path 1 first and path 2 second.
                    var _SynchronizedCodeGroup1 = new SynchronizedGroup
                    {
                        CanRenumber = false,
                        SameCode = true,
                        SynchronizedType = EnumSynchronizedCodeType.GCode,
                        SynchroStepEnd = true,
                        SynchronizedCodes = new System.Collections.ObjectModel.ObservableCollection<SynchronizedCode>
                        {
                            new SynchronizedCode
                            {
                                // PathNumber 1 and 2 are the same path numbers used by Axes,
                                // Spindles, Positions' tool systems and Channels.
                                PathNumber = 1,
                                Code = "G104"
                            },
                            new SynchronizedCode
                            {
                                PathNumber = 2,
                                Code = "G104"
                            }
                        }
                    };
                    // Add goes through the property, not the field, which is why the assignment
                    // above has to come first; it appends to the very list instance the getter
                    // will return.
                    SynchronizedGroups.Add(_SynchronizedCodeGroup1);

                    // This is the only group with CanRenumber true; its other settings match the
                    // G104 group.
                    var _SynchronizedCodeGroup2 = new SynchronizedGroup
                    {
                        CanRenumber = true,
                        SameCode = true,
                        SynchronizedType = EnumSynchronizedCodeType.GCode,
                        SynchroStepEnd = true,
                        SynchronizedCodes = new System.Collections.ObjectModel.ObservableCollection<SynchronizedCode>
                        {
                            new SynchronizedCode
                            {
                                PathNumber = 1,
                                Code = "G500"
                            },
                            new SynchronizedCode
                            {
                                PathNumber = 2,
                                Code = "G500"
                            }
                        }
                    };
                    SynchronizedGroups.Add(_SynchronizedCodeGroup2);

                    // The G860 and G930 groups do not set SynchroStepEnd, so it keeps whatever
                    // default SynchronizedGroup gives it. The other four groups set it to true.
                    var _SynchronizedCodeGroup3 = new SynchronizedGroup
                    {
                        CanRenumber = false,
                        SameCode = true,
                        SynchronizedType = EnumSynchronizedCodeType.GCode,
                        SynchronizedCodes = new System.Collections.ObjectModel.ObservableCollection<SynchronizedCode>
                        {
                            new SynchronizedCode
                            {
                                PathNumber = 1,
                                Code = "G860"
                            },
                            new SynchronizedCode
                            {
                                PathNumber = 2,
                                Code = "G860"
                            }
                        }
                    };
                    SynchronizedGroups.Add(_SynchronizedCodeGroup3);

                    var _SynchronizedCodeGroup4 = new SynchronizedGroup
                    {
                        CanRenumber = false,
                        SameCode = true,
                        SynchronizedType = EnumSynchronizedCodeType.GCode,
                        SynchronizedCodes = new System.Collections.ObjectModel.ObservableCollection<SynchronizedCode>
                        {
                            new SynchronizedCode
                            {
                                PathNumber = 1,
                                Code = "G930"
                            },
                            new SynchronizedCode
                            {
                                PathNumber = 2,
                                Code = "G930"
                            }
                        }
                    };
                    SynchronizedGroups.Add(_SynchronizedCodeGroup4);

                    // In the tool group both paths use the letter T, yet SameCode is false, unlike
                    // the four G-code groups. SynchronizedType Tool sets it apart from them as
                    // well.
                    var _SynchronizedCodeGroup5 = new SynchronizedGroup
                    {
                        CanRenumber = false,
                        SameCode = false,
                        SynchronizedType = EnumSynchronizedCodeType.Tool,
                        SynchroStepEnd = true,
                        SynchronizedCodes = new System.Collections.ObjectModel.ObservableCollection<SynchronizedCode>
                        {
                            new SynchronizedCode
                            {
                                // The code is only the letter T, with no tool number after it, on
                                // both paths.
                                PathNumber = 1,
                                Code = "T"
                            },
                            new SynchronizedCode
                            {
                                PathNumber = 2,
                                Code = "T"
                            }
                        }
                    };
                    SynchronizedGroups.Add(_SynchronizedCodeGroup5);

                    // In the subprogram group the call letter differs by path, P on path 1 and L
                    // on path 2, so the two entries are not the same code and SameCode is false.
                    var _SynchronizedCodeGroup6 = new SynchronizedGroup
                    {
                        CanRenumber = false,
                        SameCode = false,
                        SynchronizedType = EnumSynchronizedCodeType.SubProg,
                        SynchroStepEnd = true,
                        SynchronizedCodes = new System.Collections.ObjectModel.ObservableCollection<SynchronizedCode>
                        {
                            new SynchronizedCode
                            {
                                PathNumber = 1,
                                Code = "P"
                            },
                            new SynchronizedCode
                            {
                                PathNumber = 2,
                                Code = "L"
                            }
                        }
                    };
                    SynchronizedGroups.Add(_SynchronizedCodeGroup6);
                }

                // Returns the cached list; every read after the first gets the same six groups, in
                // the order they were added above.
                return m_SynchronizedGroups;
            }
        }

        /// <summary>
        /// Zoom pour l'écran de correcteur
        /// </summary>
        public override IList<ToolSystem> ToolSystems => m_ToolSystems ??
            (m_ToolSystems = new List<ToolSystem>
            {
                new ToolSystem
                {
                    // Identifier 1 to 4 is what Positions reference through ToolSystemIdentifier.
                    // Only system 1 is on path 1; systems 2, 3 and 4 all share path 2 and are told
                    // apart by DisplayGroup 2, 3 and 4, while their DisplayPosition values are 1,
                    // 2 and 3. In each ImagePath the part before the semicolon matches this
                    // class's namespace, and the part after it is a path under
                    // Resources/Img/ToolsPalettes.
                    Identifier = 1,
                    Type = EnumToolSystemType.Turn,
                    DisplayGroup = 1,
                    DisplayPosition = 1,
                    ImagePath = "TISIS.Machines.SwissST26NCE;Resources/Img/ToolsPalettes/SwissBL1001.jpg",
                    Description = "Palette d'outils broche 1",
                    PathNumber = 1
                },
                new ToolSystem
                {
                    Identifier = 2,
                    Type = EnumToolSystemType.Turn,
                    DisplayGroup = 2,
                    DisplayPosition = 1,
                    ImagePath = "TISIS.Machines.SwissST26NCE;Resources/Img/ToolsPalettes/SwissBL2001.jpg",
                    Description = "Palette d'outils broche 2",
                    PathNumber = 2
                },
                new ToolSystem
                {
                    Identifier = 3,
                    Type = EnumToolSystemType.Turn,
                    DisplayGroup = 3,
                    DisplayPosition = 2,
                    ImagePath = "TISIS.Machines.SwissST26NCE;Resources/Img/ToolsPalettes/SwissBL2002.jpg",
                    Description = "Palette d'outils 2ème outil",
                    PathNumber = 2
                },
                new ToolSystem
                {
                    Identifier = 4,
                    Type = EnumToolSystemType.Turn,
                    DisplayGroup = 4,
                    DisplayPosition = 3,
                    ImagePath = "TISIS.Machines.SwissST26NCE;Resources/Img/ToolsPalettes/SwissBL3001.jpg",
                    Description = "Palette d'outils 2ème goujon",
                    PathNumber = 2
                }
            });

        /// <summary>
        /// DncLibMachineType, EnumMachineTemplate and TRIMachineType each select this same machine
        /// model in a separate enum, so a copy of this class for another model needs all three
        /// changed together.
        /// </summary>
        public override EnumMachineType DncLibMachineType => EnumMachineType.SWISSST26_NCE;

        public override EnumMachineTemplates EnumMachineTemplate => EnumMachineTemplates.TEMPLATE_SWISSST26NCE;

        /// <summary>
        /// The return type is written out in full because the simple name EnumMachineType is also
        /// the enum returned by DncLibMachineType above.
        /// </summary>
        public override SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType TRIMachineType => SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.SwissST26_NCE;
        /// <summary>
        ///  Gets the parent machine subtype.
        /// </summary>        
        public override EnumMachineSubtype ParentMachineSubtype => EnumMachineSubtype.None;

        /// <summary>
        /// Gets the machine subtype.
        /// </summary>        
        public override EnumMachineSubtype MachineSubtype => EnumMachineSubtype.SwissST26NCE;

        /// <summary>
        /// Gets whether the current machine is the default one.
        /// </summary>
        /// <remarks>Get whether the current machine is the default one. There could be only one default machine amongst all finally loaded machine definitions.</remarks>
        /// <value>Gets whether the current machine is the default one.</value>
        public override bool DefaultMachine => true;

        /// <summary>
        /// TISIS identifier of the current machine, which should be unique.
        /// </summary>
        public override EnumMachineFamily MachineFamily => EnumMachineFamily.SwissST;

        /// <summary>
        /// Returns null rather than an empty string, so code reading it must handle null.
        /// </summary>
        public override string MachineTreeFileName => null;

        /// <summary>
        /// Gets the type of ISO (ISO 6222 or DIN 66025). Not used for the moment.
        /// </summary>
        /// <value>The type of ISO (ISO 6222 or DIN 66025). Not used for the moment.</value>
        public override EnumIsoType IsoType => EnumIsoType.ISO6222;

        /// <summary>
        /// Gets the identifier of corresponding mastercam machine use for simulation. Provide by Obnotec or not used.
        /// </summary>
        /// <value>The identifier of corresponding mastercam machine use for simulation. Provide by Obnotec or not used.</value>
        public override int MastercamId => 0;

        /// <summary>
        /// Gets the business family license  of the corresponding mastercam machine use for simulation. Provide by Obnotec or not used.
        /// </summary>
        public override int MastercamBusinessFamilyLicense => 0;

        /// <summary>
        /// Gets the table processing step time of the CNC system, that is to say the minimum time to process a block. 
        /// Below this delay there may be disruption for movements. 
        /// Process may appear slow down for very small movements.
        /// <para></para>
        /// Used to optimize the movement when several approximated G1 block are consecutive.
        /// It also have effects on junctions (turnradius) between lines.
        /// </summary>
        public override double TableSamplingTime => 0.008;

        /// <summary>
        /// Acceleration is 2500, and SuperExactStopAcceleration below reads this property instead
        /// of repeating the number, so changing it here changes both.
        /// </summary>
        public override double Acceleration =>  2500;

        /// <summary>
        /// The value comes from Acceleration through virtual dispatch, so both stay equal (2500
        /// here) unless a derived class overrides just one of them.
        /// </summary>
        public override double SuperExactStopAcceleration => Acceleration;

        /// <summary>
        /// Gets the maximum angular acceleration of the machine (cutting time calculation)
        /// </summary>
        public override double MaxAngularAcceleration => 1000.0;

        /// <summary>
        /// Gets the maximum angular speed of the machine (cutting time calculation)
        /// </summary>
        public override double MaxAngularSpeed => 100.0;

        /// <summary>
        /// Gets the chordal dimension for blocks linearization when there is no deceleration ramp. 
        /// (CNC parameter)
        /// </summary>
        public override double ChordToleranceContinuousMode => 0.01;

        /// <summary>
        /// Gets the maximum authorized deviation when linearize blocks when there is no deceleration ramp. 
        /// (CNC parameter)
        /// </summary>
        public override double ToleranceContinuousMode => 0.01;

        /// <summary>
        /// Gets the maximum angle we allow when assembling two successive blocks when there is no deceleration ramp.
        /// </summary>
        public override double MaximalAngleContinuousMode => 175.0;

        /// <summary>
        /// Gets the post-processor
        /// </summary>
        public override EnumPostProcessor PostProcessor => EnumPostProcessor.TOPWORK;

        /// <summary>
        /// Gets the channels.
        /// </summary>
        public override IList<Channel> Channels => m_Channels ?? (m_Channels = new List<Channel>
        {
            new Channel
            {
                // Channel numbers 1 and 2 match the path numbers. Each channel's
                // MaterialSpindleName is the spindle on that path that has an associated axis,
                // BL1001 or BL2001, not BL3001 or BL4001.
                ChannelNumber = 1,
                MaterialSpindleName = "BL1001"

            },
            new Channel
            {
                ChannelNumber = 2,
                MaterialSpindleName = "BL2001"
            }
        });

        /// <summary>
        /// Gets the M commands.
        /// </summary>
        public override IDictionary<long, List<MCodeChannel>> MCodes => m_MCodes ?? (m_MCodes = InitializeMCodes());

        /// <summary>
        /// MachineVariables is filled on first read by InitMachineVariables and then cached in
        /// m_MachineVariables. MCodes just above uses the same pattern with InitializeMCodes.
        /// </summary>
        public override IDictionary<int, double> MachineVariables => m_MachineVariables ?? (m_MachineVariables = InitMachineVariables());

        /// <summary>
        /// Gets the ToolsReferencePointGeometries for this channel
        /// </summary>
        public override IList<ToolsReferencePointGeometry> ToolsReferencePointGeometries => m_ToolsReferencePointGeometries ??
            (m_ToolsReferencePointGeometries = new List<ToolsReferencePointGeometry>
            {
                new ToolsReferencePointGeometry
                {
                    // Both channels put the tool reference point at the origin (0, 0, 0). The
                    // Channel values 1 and 2 match the ChannelNumber entries in Channels.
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
        
        /// <summary>
        /// The default working diameter for the C axis is 0; C2001 on path 2 is the only C axis in
        /// Axes.
        /// </summary>
        public override double DefaultWorkingDiameterCAxis => 0;

        public override bool ControlSoftLimit => false;

        /// <summary>
        /// ToolCallTime is a single fixed value, 0.14, that does not vary by path, tool system or
        /// position in this class.
        /// </summary>
        public override double ToolCallTime => 0.14;

        /// <summary>
        /// IsRightToLeftMaterial is false. This is a separate setting from the RightHandedMachine
        /// flag set true in MachineFunctionalities, and the two are set independently here.
        /// </summary>
        public override bool IsRightToLeftMaterial => false;
        #endregion
    }
}

/*
 * Describes one machine model as data and publishes it through MEF under the IMachine contract.
 * The description covers tool systems, tool positions, drawing areas, axes, spindles, synchronized
 * codes and drawing parameters. Most members build their list once, on first read, and keep it in
 * a base-class field, so later reads return the same instance. Reading either ToolSystems or
 * Positions first builds both lists together and links them to each other.
 * InitializeAxesSpindlesMachineDefinition reads Axes and Spindles and groups them into channels by
 * PathNumber. FeatureManagement and Language build new objects on every read.
 */
using System;
using System.Collections.Generic;

using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.Common.License;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.ArticleRules;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissNano;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissNano;

using ISOTextEditor.Data;

using System.Linq;
using Obnotec.DNCLib;

namespace TISIS.Machines.SwissNano
{
    /// <summary>
    /// MEF discovers this class through the IMachine contract, so a machine list that is assembled
    /// by composition can pick it up without referencing the class directly.
    /// </summary>
    [System.ComponentModel.Composition.Export(typeof(IMachine))]
    public class SwissNano : MachineBase
    {
        #region Constructors

        /// <summary>
        /// Nothing is built here; every list is created lazily by the property that first needs it.
        /// </summary>
        public SwissNano()
        {
        }
        #endregion

        #region Public DNC driver properties
        public override EnumMachineType DncLibMachineType => EnumMachineType.Type_TISIS_NANO_GL_1_6;

        /// <summary>
        /// The same machine type value is reported twice: once through the DNC library enum above
        /// and once through the service interface enum here.
        /// </summary>
        public override SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType TRIMachineType => SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.Type_TISIS_NANO_GL_1_6;

        public override Obnotec.DNCLib.EnumSubMachineType ParentMachineType => Obnotec.DNCLib.EnumSubMachineType.PRIMARY;

        public override Obnotec.DNCLib.EnumSubMachineType MachineType => Obnotec.DNCLib.EnumSubMachineType.SECONDARY;
        #endregion

        #region IMachine implementation

        /// <summary>
        /// Builds both the tool systems and the positions, then attaches to each tool system the
        /// positions that point at it. The tool systems must exist first, because the positions
        /// refer to them by index. The final loop reads the ToolSystems property, and that property
        /// only calls back into this method while m_ToolSystems is null.
        /// </summary>
        protected override void ComputeToolSystemsandPositionsData()
        {
            // Order matters: positions use indexes 0, 1 and 2 into this list. The last two entries
            // share path 2 and display group 2, and only their DisplayPosition tells them apart (2
            // and 1).
            m_ToolSystems = new List<ToolSystem>
            {
                new ToolSystem {DisplayGroup = 1, DisplayPosition = 1, ImagePath = @"Resources\NanoMachineReferenceTool.bmp", Description = Obnotec.TISIS.Common.Language.Static.i.SwissNanoReferenceToolSystemDescriptionText, PathNumber = 1},
                new ToolSystem {DisplayGroup = 2, DisplayPosition = 2, ImagePath = @"Resources\NanoMachineCounterToolA.bmp", Description = Obnotec.TISIS.Common.Language.Static.i.SwissNanoCounterToolla1ToolSystemDescriptionText, PathNumber = 2},
                new ToolSystem {DisplayGroup = 2, DisplayPosition = 1, ImagePath = @"Resources\NanoMachineCounterToolS1.bmp", Description = Obnotec.TISIS.Common.Language.Static.i.SwissNanoCounterToolS1ToolSystemDescriptionText, PathNumber = 2},
            };

            // Corner, width and height are drawing rectangles, and they line up with the Locations
            // areas. For example, Number 0 spans Y 640 to 925, exactly covering C-C (853 to 925),
            // D-D, E-E and F-F (640 to 711). Number 2 spans 350 to 470, matching J-J. Number 4
            // spans 10 to 260 at X 260, covering U-U and Z-Z. The first three positions share tool
            // system 0, and their machine Y steps from 0 to -50.5 to -82.5.
            m_Positions = new List<Position>
            {
                new Position {Height = 285, Width = 380, YCorner = 640, XCorner = 440, DisplayPosition = 3, Number = 0, Description = Obnotec.TISIS.Common.Language.Static.i.SwissNanoPosition1Description, ToolSystem = m_ToolSystems[0], MachineCoordinateX = 0, MachineCoordinateY = 0, MachineCoordinateZ = 0 },
                new Position {Height = 170, Width = 380, YCorner = 470, XCorner = 440, DisplayPosition = 2, Number = 1, Description = Obnotec.TISIS.Common.Language.Static.i.SwissNanoPosition2Description, ToolSystem = m_ToolSystems[0], MachineCoordinateX = 0, MachineCoordinateY = -50.5, MachineCoordinateZ = 0 },
                new Position {Height = 120, Width = 380, YCorner = 350, XCorner = 440, DisplayPosition = 1, Number = 2, Description = Obnotec.TISIS.Common.Language.Static.i.SwissNanoPosition3Description, ToolSystem = m_ToolSystems[0], MachineCoordinateX = 0, MachineCoordinateY = -82.5, MachineCoordinateZ = 0 },
                new Position {Height = 210, Width = 410, YCorner = 495, XCorner = 165, DisplayPosition = 1, Number = 3, Description = Obnotec.TISIS.Common.Language.Static.i.SwissNanoPosition4Description, ToolSystem = m_ToolSystems[1], MachineCoordinateX = -96, MachineCoordinateY = 107.5, MachineCoordinateZ = -29 },
                new Position {Height = 250, Width = 410, YCorner = 10, XCorner = 260, DisplayPosition = 1, Number = 4, Description = Obnotec.TISIS.Common.Language.Static.i.SwissNanoPosition5Description, ToolSystem = m_ToolSystems[2], MachineCoordinateX = -37, MachineCoordinateY = 76, MachineCoordinateZ = -35 },
            };

            // Each pass replaces the tool system's Positions with a new list. Calling this method
            // again therefore rebuilds the links rather than appending to them.
            foreach (var ts in ToolSystems)
            {
                // Matches positions with == on ToolSystem. With the data above, tool system 0
                // receives Numbers 0, 1 and 2, tool system 1 receives Number 3, and tool system 2
                // receives Number 4.
                ts.Positions = new List<Position>(m_Positions.Where(pos => pos.ToolSystem == ts));
            }
        }

        /// <summary>
        /// Created on first read and cached, so every caller shares one rules object.
        /// </summary>
        public override ArticleRulesBase ArticleRules => m_ArticleRules ?? (m_ArticleRules = new SwissNanoArticleRules());

        /// <summary>
        /// Replaces any earlier definition with a new one. It then files every axis and spindle
        /// under a channel whose number is the item's PathNumber, so this machine ends up with
        /// channels 1 and 2.
        /// </summary>
        protected override void InitializeAxesSpindlesMachineDefinition()
        {
            m_MachineDefinition = new MachineDefinition();

            foreach (var axis in this.Axes)
            {
                // A channel is created the first time its path number appears. Any later item with
                // the same path reuses that channel.
                if (!m_MachineDefinition.Channels.ContainsKey(axis.PathNumber))
                {
                    var channelAux = new Channel { ChannelNumber = axis.PathNumber };
                    m_MachineDefinition.Channels.Add(axis.PathNumber, channelAux);
                }

                var channel = m_MachineDefinition.Channels[axis.PathNumber];
                // Axes are keyed by Name within their channel. Xa, Ya, Za and AAxis appear once on
                // each path, so the names repeat only across channels, never inside one.
                channel.Axes.Add(axis.Name, axis);
            }

            // Spindles follow the same grouping as the axes. SpindleA and SpindleG go to channel
            // 1, and SpindleD goes to channel 2.
            foreach (var spindle in this.Spindles)
            {
                if (!m_MachineDefinition.Channels.ContainsKey(spindle.PathNumber))
                {
                    var channelAux = new Channel { ChannelNumber = spindle.PathNumber };
                    m_MachineDefinition.Channels.Add(spindle.PathNumber, channelAux);
                }

                var channel = m_MachineDefinition.Channels[spindle.PathNumber];
                channel.Spindles.Add(spindle.Name, spindle);
            }
        }
        #endregion

        #region Public properties

        /// <summary>
        /// Returns a fresh feature manager on every read, so callers that need one shared instance
        /// have to keep their own reference.
        /// </summary>
        public override FeaturesManagementBase FeatureManagement => new FeaturesManagementSwissNano();

        public override bool IsExistingMachine => true;

        /// <summary>
        /// Reads FeatureManagement, so each new language object gets its own new feature manager.
        /// The constructor argument 2 is passed as is.
        /// </summary>
        public override ILanguage Language => new SwissNanoISO(2, FeatureManagement);

        public override EnumLicenseOptions LicenseOption => EnumLicenseOptions.MachineTisisNano;

        /// <summary>
        /// Drawing areas in the same coordinate space as the Position rectangles. The normal areas
        /// are stacked at X 440 with width 380; for example, J-J runs from 350 to 470 and H-H from
        /// 470 to 554. The turret areas sit at X 165 or 260 with width 410. The invisible areas
        /// have a zero-size rectangle. The list is built once and cached.
        /// </summary>
        public override IList<Location> Locations => m_Locations ?? (m_Locations =
            new List<Location>
            {
               #region Normal areas
                new Location
                {
                    // Each reference pairs with a localized description, and the rectangle places
                    // the area on the machine drawing.
                    LocationReference = "C-C",
                    LocationDescription = Obnotec.TISIS.Common.Language.Static.i.SwissNanoLocationC,
                    LocationDrawX = 440,
                    LocationDrawY = 853,
                    WidthRectangle = 380,
                    HeightRectangle = 72
                },
                new Location
                {
                    LocationReference = "D-D",
                    LocationDescription = Obnotec.TISIS.Common.Language.Static.i.SwissNanoLocationD,
                    LocationDrawX = 440,
                    LocationDrawY = 782,
                    WidthRectangle = 380,
                    HeightRectangle = 71
                },
                new Location
                {
                    LocationReference = "E-E",
                    LocationDescription = Obnotec.TISIS.Common.Language.Static.i.SwissNanoLocationE,
                    LocationDrawX = 440,
                    LocationDrawY = 711,
                    WidthRectangle = 380,
                    HeightRectangle = 71
                },
                new Location
                {
                    LocationReference = "F-F",
                    LocationDescription = Obnotec.TISIS.Common.Language.Static.i.SwissNanoLocationF,
                    LocationDrawX = 440,
                    LocationDrawY = 640,
                    WidthRectangle = 380,
                    HeightRectangle = 71
                },
                new Location
                {
                    LocationReference = "G-G",
                    LocationDescription = Obnotec.TISIS.Common.Language.Static.i.SwissNanoLocationG,
                    LocationDrawX = 440,
                    LocationDrawY = 555,
                    WidthRectangle = 380,
                    HeightRectangle = 85
                },
                new Location
                {
                    LocationReference = "H-H",
                    LocationDescription = Obnotec.TISIS.Common.Language.Static.i.SwissNanoLocationH,
                    LocationDrawX = 440,
                    LocationDrawY = 470,
                    WidthRectangle = 380,
                    HeightRectangle = 84
                },
                new Location
                {
                    LocationReference = "J-J",
                    LocationDescription = Obnotec.TISIS.Common.Language.Static.i.SwissNanoLocationJ,
                    LocationDrawX = 440,
                    LocationDrawY = 350,
                    WidthRectangle = 380,
                    HeightRectangle = 120
                },
                #endregion
                #region Turrets
                new Location
                {
                    LocationReference = "W-W",
                    LocationDescription = Obnotec.TISIS.Common.Language.Static.i.SwissNanoLocationW,
                    LocationDrawX = 165,
                    LocationDrawY = 635,
                    WidthRectangle = 410,
                    HeightRectangle = 70
                },
                new Location
                {
                    LocationReference = "X-X",
                    LocationDescription = Obnotec.TISIS.Common.Language.Static.i.SwissNanoLocationX,
                    LocationDrawX = 165,
                    LocationDrawY = 565,
                    WidthRectangle = 410,
                    HeightRectangle = 70
                },
                new Location
                {
                    LocationReference = "Y-Y",
                    LocationDescription = Obnotec.TISIS.Common.Language.Static.i.SwissNanoLocationY,
                    LocationDrawX = 165,
                    LocationDrawY = 495,
                    WidthRectangle = 410,
                    HeightRectangle = 70
                },
                new Location
                {
                    LocationReference = "Z-Z",
                    LocationDescription = Obnotec.TISIS.Common.Language.Static.i.SwissNanoLocationZ,
                    LocationDrawX = 260,
                    LocationDrawY = 135,
                    WidthRectangle = 410,
                    HeightRectangle = 125
                },
                new Location
                {
                    LocationReference = "U-U",
                    LocationDescription = Obnotec.TISIS.Common.Language.Static.i.SwissNanoLocationU,
                    LocationDrawX = 260,
                    LocationDrawY = 10,
                    WidthRectangle = 410,
                    HeightRectangle = 125
                },
                #endregion
                #region Invisible areas
                new Location
                {
                    LocationReference = "V-V",
                    LocationDescription = Obnotec.TISIS.Common.Language.Static.i.SwissNanoLocationV,
                    LocationDrawX = 0,
                    LocationDrawY = 0,
                    WidthRectangle = 0,
                    HeightRectangle = 0
                },
                new Location
                {
                    LocationReference = "R-R",
                    LocationDescription = Obnotec.TISIS.Common.Language.Static.i.SwissNanoLocationR,
                    LocationDrawX = 0,
                    LocationDrawY = 0,
                    WidthRectangle = 0,
                    HeightRectangle = 0
                },
                new Location
                {
                    LocationReference = "S-S",
                    LocationDescription = Obnotec.TISIS.Common.Language.Static.i.SwissNanoLocationS,
                    LocationDrawX = 0,
                    LocationDrawY = 0,
                    WidthRectangle = 0,
                    HeightRectangle = 0
                },
                new Location
                {
                    LocationReference = "T-T",
                    LocationDescription = Obnotec.TISIS.Common.Language.Static.i.SwissNanoLocationT,
                    LocationDrawX = 0,
                    LocationDrawY = 0,
                    WidthRectangle = 0,
                    HeightRectangle = 0
                },
                #endregion
                #region Special cases for drawing
                new Location
                {
                    LocationReference = CoreDatabaseGlobalConstants.AutomaticSystemToolsStart,
                    LocationDescription = Obnotec.TISIS.Common.Language.Static.i.SwissNanoLocationAutomaticSystemStart,
                    LocationDrawX = 440,
                    LocationDrawY = 471,
                    WidthRectangle = 380,
                    HeightRectangle = 1
                },
                new Location
                {
                    LocationReference = "",
                    LocationDescription = Obnotec.TISIS.Common.Language.Static.i.SwissNanoLocationEndSlide,
                    LocationDrawX = 0,
                    LocationDrawY = 0,
                    WidthRectangle = 0,
                    HeightRectangle = 0
                },
                new Location
                {
                    LocationReference = "",
                    LocationDescription = Obnotec.TISIS.Common.Language.Static.i.SwissNanoLocationEndSlide2,
                    LocationDrawX = 440,
                    LocationDrawY = 639,
                    WidthRectangle = 380,
                    HeightRectangle = 1
                }
                #endregion

            });

        /// <summary>
        /// Only two functionalities are listed, and both are enabled. The dictionary is created
        /// once and cached.
        /// </summary>
        public override IDictionary<EnumFunctionalitiesType, bool> MachineFunctionalities => m_MachineFunctionalities ?? (m_MachineFunctionalities = new Dictionary<EnumFunctionalitiesType, bool>
        {
            {EnumFunctionalitiesType.DualChannel, true },
            {EnumFunctionalitiesType.Spindle, true }
        });

        /// <summary>
        /// Drawing size and offsets are stored as strings under fixed keys. Code that reads them
        /// looks them up by these key names.
        /// </summary>
        public override IList<MachineParameter> MachineParameters => m_MachineParameters ?? (m_MachineParameters = new List<MachineParameter>
        {
            new MachineParameter { Key="GS_Drawing_Width", Value = "630"},
            new MachineParameter { Key="GS_Drawing_Height", Value = "940"},
            new MachineParameter { Key="GS_Drawing_X_Offset", Value = "165"},
            new MachineParameter { Key="GS_Drawing_Y_Offset", Value = "370"}
        });

        /// <summary>
        /// Shares its builder with ToolSystems, so whichever of the two is read first fills both
        /// fields.
        /// </summary>
        public override IList<Position> Positions
        {
            get
            {
                if (m_Positions == null)
                    ComputeToolSystemsandPositionsData();

                return m_Positions;
            }
        }

        /// <summary>
        /// This machine defines no presetter formulas; the empty list is cached like the other
        /// lists.
        /// </summary>
        public override IList<PresetterFormula> PresetterFormulas => m_PresetterFormulas ?? (m_PresetterFormulas = new List<PresetterFormula>());

        /// <summary>
        /// Eight axes in all: three linear axes and one external axis per path. The two paths reuse
        /// the same Name and IncrementalName values and differ only by PathNumber, limits and
        /// references. Only the X axes are diameter axes. The external axes have zero limits and
        /// differ in UsualName (A and A2).
        /// </summary>
        public override IList<Axis> Axes => m_Axes ?? (m_Axes = new List<Axis>
        {
            /*outil 1 secteur 1*/
            new Axis {Type = EnumAxisType.Linear, Direction = EnumAxisDirection.X, UsualName = "X", Name = "Xa", ReferenceMachine = 144.5, ReferenceProgram=20, LimitPositionMin = 246.6, LimitPositionMax = 289.4, RapidFeedSpeed = 20000, IsDiameterAxis=true,PathNumber=1, IncrementalName="XA"},
            new Axis {Type = EnumAxisType.Linear, Direction = EnumAxisDirection.Y, UsualName = "Y", Name = "Ya", ReferenceMachine = 23, ReferenceProgram=0, LimitPositionMin = -83.2, LimitPositionMax = 24.2, RapidFeedSpeed = 20000, PathNumber=1, IncrementalName="YA" },
            new Axis {Type = EnumAxisType.Linear, Direction = EnumAxisDirection.Z, UsualName = "Z", Name = "Za", ReferenceMachine = 0, ReferenceProgram=0, LimitPositionMin = 47.8, LimitPositionMax = 78.2, RapidFeedSpeed = 20000, PathNumber=1, IncrementalName="ZA" },
            /*outil 2 secteur 1*/
            new Axis {Type = EnumAxisType.Linear, Direction = EnumAxisDirection.X, UsualName = "X", Name = "Xa", ReferenceMachine = 20, ReferenceProgram=20, LimitPositionMin = -2.4, LimitPositionMax = 40.4, RapidFeedSpeed = 20000, IsDiameterAxis=true,PathNumber=2, IncrementalName="XA"},
            new Axis {Type = EnumAxisType.Linear, Direction = EnumAxisDirection.Y, UsualName = "Y", Name = "Ya", ReferenceMachine = 105, ReferenceProgram=0, LimitPositionMin = -1.2, LimitPositionMax = 106.2, RapidFeedSpeed = 20000 ,PathNumber=2, IncrementalName="YA"},
            new Axis {Type = EnumAxisType.Linear, Direction = EnumAxisDirection.Z, UsualName = "Z", Name = "Za", ReferenceMachine = 68, ReferenceProgram=0, LimitPositionMin = 17.8, LimitPositionMax = 68.2, RapidFeedSpeed = 20000 ,PathNumber=2, IncrementalName="ZA"},
            /*barreur montant*/
            new Axis {Type = EnumAxisType.External, Direction = EnumAxisDirection.None, UsualName = "A", Name = "AAxis", ReferenceMachine = 0, ReferenceProgram=0, LimitPositionMin = 0, LimitPositionMax = 0, RapidFeedSpeed = 5760000, PathNumber=1, IncrementalName="AAXIS"},
            /*barreur descendant*/
            new Axis {Type = EnumAxisType.External, Direction = EnumAxisDirection.None, UsualName = "A2", Name = "AAxis", ReferenceMachine = 0, ReferenceProgram=0, LimitPositionMin = 0, LimitPositionMax = 0, RapidFeedSpeed = 5760000, PathNumber=2, IncrementalName="AAXIS"},

        });

        /// <summary>
        /// SpindleA (path 1) and SpindleD (path 2) allow -16000 to 16000. SpindleG on path 1 is
        /// limited to -8000 to 8000. A negative minimum allows rotation in both directions.
        /// </summary>
        public override IList<Spindle> Spindles => m_Spindles ?? (m_Spindles = new List<Spindle>
        {
            new Spindle { UsualName = "SpindleA", Name = "SpindleA", MinimumRotationSpeed =-16000, MaximumRotationSpeed = 16000, PathNumber=1 },
            new Spindle { UsualName = "SpindleD", Name = "SpindleD", MinimumRotationSpeed =-16000, MaximumRotationSpeed = 16000, PathNumber=2 },
            new Spindle { UsualName = "SpindleG", Name = "SpindleG", MinimumRotationSpeed =-8000, MaximumRotationSpeed = 8000, PathNumber=1 }
        });

        /// <summary>
        /// Builds two groups that pair the same code on paths 1 and 2.
        /// </summary>
        public override IList<SynchronizedGroup> SynchronizedGroups
        {
            get
            {
                if (m_SynchronizedGroups == null)
                {
                    // The field is assigned before any group is added. The Add calls below go
                    // through this same property, and they see a non-null field instead of
                    // rebuilding the list again and again.
                    m_SynchronizedGroups = new List<SynchronizedGroup>();

                    // Pairs the clamping-program code across both paths. Renumbering is off for
                    // this pair, and SameCode keeps both paths on the identical code.
                    var synGroup = new SynchronizedGroup { CanRenumber = false, SameCode = true, SynchronizedType = EnumSynchronizedCodeType.Auxiliary };
                    synGroup.SynchronizedCodes = new System.Collections.ObjectModel.ObservableCollection<SynchronizedCode>
                    {
                        new SynchronizedCode { PathNumber=1, Code=CoreDatabaseGlobalConstants.ClampingProgramInCode},
                        new SynchronizedCode { PathNumber=2, Code=CoreDatabaseGlobalConstants.ClampingProgramInCode},
                    };
                    // Goes through the property rather than the field. This works only because the
                    // field was set just above.
                    this.SynchronizedGroups.Add(synGroup);

                    // Same pairing for the end-of-sequence code, except that this group may be
                    // renumbered.
                    synGroup = new SynchronizedGroup { CanRenumber = true, SameCode = true, SynchronizedType = EnumSynchronizedCodeType.Auxiliary };
                    synGroup.SynchronizedCodes = new System.Collections.ObjectModel.ObservableCollection<SynchronizedCode>
                    {
                        new SynchronizedCode { PathNumber=1, Code=CoreDatabaseGlobalConstants.EndOfSequenceCode},
                        new SynchronizedCode { PathNumber=2, Code=CoreDatabaseGlobalConstants.EndOfSequenceCode},
                    };
                    this.SynchronizedGroups.Add(synGroup);
                }

                return m_SynchronizedGroups;
            }
        }

        /// <summary>
        /// Same lazy path as Positions. Reading this property first also fills m_Positions and
        /// links each tool system to its positions.
        /// </summary>
        public override IList<ToolSystem> ToolSystems
        {
            get
            {
                if (m_ToolSystems == null)
                    ComputeToolSystemsandPositionsData();

                return m_ToolSystems;
            }
        }

        #endregion
    }
}

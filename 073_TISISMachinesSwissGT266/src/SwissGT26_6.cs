/*
 * Describes one two-path machine to the rest of the application and is exported through MEF as an
 * IMachine. It supplies fixed tables of axes, spindles, drawing locations, tool positions, machine
 * parameters and synchronized M-code groups. Most properties build their list on first read, store
 * it in an inherited m_ field and return that same instance afterwards. Positions and ToolSystems
 * are filled together by ComputeToolSystemsandPositionsData, so reading either one first builds
 * both. InitializeAxesSpindlesMachineDefinition reads Axes and Spindles and sorts them into
 * channels keyed by path number.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using Obnotec.DNCLib;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissGT26_6;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissGT26_6;
using Obnotec.TISIS.Common.License;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.ArticleRules;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using ISOTextEditor.Data;


namespace TISIS.Machines.SwissGT26_6
{
	/// <summary>
	/// The MEF export is declared against the IMachine contract, so a composition container finds
	/// this class through that interface rather than its concrete type.
	/// </summary>
	[Export(typeof(IMachine))]
	public class SwissGT26_6 : MachineBase
	{
		#region Constructor

		/// <summary>
		/// The constructor does no work because every table is built lazily on the first read of
		/// its property.
		/// </summary>
		public SwissGT26_6()
		{
           
		}
		#endregion

		#region Properties

		/// <summary>
		/// The rules object is created on the first read and cached in m_ArticleRules, so later
		/// reads return the same GT26_6ArticleRules instance.
		/// </summary>
		public override ArticleRulesBase ArticleRules => m_ArticleRules ?? (m_ArticleRules = new GT26_6ArticleRules());
		/// <summary>
		/// The getter returns nine axes: five on path 1 (X1, Y1, Z1, AX1, AX2) and four on path 2
		/// (X2, Y2, Z2, AX7).
		/// </summary>
		public override IList<Axis> Axes
		{
			get
			{
				// Name is the key under which InitializeAxesSpindlesMachineDefinition files each
				// axis inside its channel, so X1 and X2 can both use CX1 because they sit on
				// different paths. Keep Name distinct within one PathNumber: AX2 and AX7 share the
				// name AX2 only because they are on paths 1 and 2.
				return m_Axes ?? (m_Axes = new List<Axis>
				{ 
					new Axis { Type = EnumAxisType.Rotary, Direction = EnumAxisDirection.MoveX, UsualName = "X1", Name = "CX1", ReferenceProgram = 20, ReferenceMachine = 112, LimitPositionMin = 103, LimitPositionMax = 345, RapidFeedSpeed = 20000, IsDiameterAxis = true, PathNumber = 1, IncrementalName = "U1" },
					new Axis { Type = EnumAxisType.Rotary, Direction = EnumAxisDirection.MoveY, UsualName = "Y1", Name = "CY1", ReferenceProgram = 32, ReferenceMachine = 32, LimitPositionMin = -266.5, LimitPositionMax = 33, RapidFeedSpeed = 20000, IsDiameterAxis = false, PathNumber = 1, IncrementalName = "V1" },
					new Axis { Type = EnumAxisType.Rotary, Direction = EnumAxisDirection.MoveZ1, UsualName = "Z1", Name = "CZ1", ReferenceProgram = 0,ReferenceMachine = 349, LimitPositionMin = 118, LimitPositionMax = 349.5, RapidFeedSpeed = 20000, IsDiameterAxis = false, PathNumber = 1, IncrementalName = "W1" },
					new Axis { Type = EnumAxisType.Rotary, Direction = EnumAxisDirection.MoveX, UsualName = "X2", Name = "CX1", ReferenceProgram = 0, ReferenceMachine = 0, LimitPositionMin = -1, LimitPositionMax = 780, RapidFeedSpeed = 20000, IsDiameterAxis = true, PathNumber = 2, IncrementalName = "U1" },
					new Axis { Type = EnumAxisType.Rotary, Direction = EnumAxisDirection.MoveY, UsualName = "Y2", Name = "CY1", ReferenceProgram = 0, ReferenceMachine = -50, LimitPositionMin = -50.5, LimitPositionMax = 0.5, RapidFeedSpeed = 20000, IsDiameterAxis = false, PathNumber = 2, IncrementalName = "V1" },
					new Axis { Type = EnumAxisType.Rotary, Direction = EnumAxisDirection.MoveZ1, UsualName = "Z2", Name = "CZ1", ReferenceProgram = 0,ReferenceMachine = 349, LimitPositionMin = 37.5, LimitPositionMax = 349.5, RapidFeedSpeed = 20000, IsDiameterAxis = false, PathNumber = 2, IncrementalName = "W1" },
					new Axis { Type = EnumAxisType.Linear,  Direction = EnumAxisDirection.MoveCheckAlign,UsualName = "AX1",   Name = "AX1", ReferenceProgram = 0,  ReferenceMachine = 0, LimitPositionMin = 0,      LimitPositionMax = 0, RapidFeedSpeed = 3600000, IsDiameterAxis = false, PathNumber = 1, IncrementalName="" },
					new Axis { Type = EnumAxisType.Linear,  Direction = EnumAxisDirection.MoveCheckDepositsigne,UsualName = "AX2",   Name = "AX2", ReferenceProgram = 0,  ReferenceMachine = 0, LimitPositionMin = 0,      LimitPositionMax = 0, RapidFeedSpeed = 3600000, IsDiameterAxis = false, PathNumber = 1, IncrementalName = "IX2" },
					new Axis { Type = EnumAxisType.Linear,  Direction = EnumAxisDirection.MoveCheckDepositsigne,UsualName = "AX7",   Name = "AX2", ReferenceProgram = 0,  ReferenceMachine = 0, LimitPositionMin = 0,      LimitPositionMax = 0, RapidFeedSpeed = 3600000, IsDiameterAxis = false, PathNumber = 2, IncrementalName = "IX2" },
				}
				);
			}
		}
		/// <summary>
		/// Each read creates a new FeaturesManagementSwissGT26_6. Callers that need one shared
		/// instance must keep the value they receive.
		/// </summary>
		public override FeaturesManagementBase FeatureManagement => new FeaturesManagementSwissGT26_6();
		/// <summary>
		/// This is a constant that does not depend on any machine state.
		/// </summary>
		public override bool IsExistingMachine => true;
		/// <summary>
		/// Each read creates a new language object. It also reads FeatureManagement, so every call
		/// produces a new feature manager as well.
		/// </summary>
		public override ILanguage Language => new SwissGt26_6ISO(2, FeatureManagement);
		/// <summary>
		/// The license option ties this machine to its own license flag.
		/// </summary>
		public override EnumLicenseOptions LicenseOption => EnumLicenseOptions.SwissGT26_6;
		/// <summary>
		/// There are 25 drawing locations, grouped by reference prefix: L1x for the X tools,
		/// L2x/L30 for the Y tools, L4x for the Z tools and L51 for the vice.
		/// </summary>
		public override IList<Location> Locations
		{
			get
			{
				// L26 and L28 have zero coordinates and zero size, so their rectangle has no area
				// even though the entry is present. The others use fixed drawing coordinates; for
				// example, the X column sits at LocationDrawX 20 and the Y column at 410.
				return m_Locations ?? (m_Locations = new List<Location>
				{
					new Location { LocationReference = "L11", LocationDescription = "Outil X1", LocationDrawX = 20, LocationDrawY = 720,WidthRectangle = 330, HeightRectangle = 220 },
					new Location { LocationReference = "L12", LocationDescription = "Outil X2", LocationDrawX = 20, LocationDrawY = 610,WidthRectangle = 330, HeightRectangle = 110 },
					new Location { LocationReference = "L13", LocationDescription = "Outil X3", LocationDrawX = 20, LocationDrawY = 500,WidthRectangle = 330, HeightRectangle = 110 },
					new Location { LocationReference = "L14", LocationDescription = "Outil X4", LocationDrawX = 20, LocationDrawY = 390,WidthRectangle = 330, HeightRectangle = 110 },
					new Location { LocationReference = "L15", LocationDescription = "Outil X5", LocationDrawX = 20, LocationDrawY = 280,WidthRectangle = 330, HeightRectangle = 110 },
					new Location { LocationReference = "L16", LocationDescription = "Outil X6", LocationDrawX = 20, LocationDrawY = 50, WidthRectangle = 330, HeightRectangle = 230 },

					new Location { LocationReference = "L21", LocationDescription = "Outil Y1", LocationDrawX = 410, LocationDrawY = 720,WidthRectangle = 330, HeightRectangle = 245 },
					new Location { LocationReference = "L22", LocationDescription = "Outil Y2", LocationDrawX = 410, LocationDrawY = 620,WidthRectangle = 330, HeightRectangle = 100 },
					new Location { LocationReference = "L23", LocationDescription = "Outil Y3", LocationDrawX = 410, LocationDrawY = 520,WidthRectangle = 330, HeightRectangle = 100 },
					new Location { LocationReference = "L24", LocationDescription = "Outil Y4", LocationDrawX = 410, LocationDrawY = 420,WidthRectangle = 330, HeightRectangle = 100 },
					new Location { LocationReference = "L25", LocationDescription = "Outil Y5", LocationDrawX = 410, LocationDrawY = 320,WidthRectangle = 330, HeightRectangle = 100 },
					new Location { LocationReference = "L26", LocationDescription = "Outil Y6", LocationDrawX = 0, LocationDrawY = 0, WidthRectangle = 0, HeightRectangle = 0 },
					new Location { LocationReference = "L27", LocationDescription = "Outil Y7", LocationDrawX = 410, LocationDrawY = 220,WidthRectangle = 330, HeightRectangle = 100 },
					new Location { LocationReference = "L28", LocationDescription = "Outil Y8", LocationDrawX = 0, LocationDrawY = 0, WidthRectangle = 0, HeightRectangle = 0 },
					new Location { LocationReference = "L29", LocationDescription = "Outil Y9", LocationDrawX = 410, LocationDrawY = 120,WidthRectangle = 330, HeightRectangle = 100 },
					new Location { LocationReference = "L30", LocationDescription = "Outil Y10", LocationDrawX = 410, LocationDrawY = 20,WidthRectangle = 330, HeightRectangle = 100 },

					new Location { LocationReference = "L41", LocationDescription = "Outil Z1", LocationDrawX = 600, LocationDrawY = 340,WidthRectangle = 160, HeightRectangle = 300 },
					new Location { LocationReference = "L42", LocationDescription = "Outil Z2", LocationDrawX = 440, LocationDrawY = 340,WidthRectangle = 160, HeightRectangle = 300 },
					new Location { LocationReference = "L43", LocationDescription = "Outil Z3", LocationDrawX = 280, LocationDrawY = 340,WidthRectangle = 160, HeightRectangle = 300 },
					new Location { LocationReference = "L44", LocationDescription = "Outil Z4", LocationDrawX = 120, LocationDrawY = 340,WidthRectangle = 160, HeightRectangle = 300 },
					new Location { LocationReference = "L45", LocationDescription = "Outil Z5", LocationDrawX = 600, LocationDrawY = 40, WidthRectangle = 160, HeightRectangle = 300 },
					new Location { LocationReference = "L46", LocationDescription = "Outil Z6", LocationDrawX = 440, LocationDrawY = 40, WidthRectangle = 160, HeightRectangle = 300 },
					new Location { LocationReference = "L47", LocationDescription = "Outil Z7", LocationDrawX = 280, LocationDrawY = 40, WidthRectangle = 160, HeightRectangle = 300 },
					new Location { LocationReference = "L48", LocationDescription = "Outil Z8", LocationDrawX = 120, LocationDrawY = 40, WidthRectangle = 160, HeightRectangle = 300 },

					new Location { LocationReference = "L51", LocationDescription = "Outil Etau1", LocationDrawX = 80, LocationDrawY = 60, WidthRectangle = 320, HeightRectangle = 300 }
				});
			}
		}
		/// <summary>
		/// The getter returns a dictionary that is built once and cached.
		/// </summary>
		public override IDictionary<EnumFunctionalitiesType, bool> MachineFunctionalities
		{
			get
			{
				// Only DriveSystem and FeedSystem are listed, both true. Any other
				// EnumFunctionalitiesType is absent from the dictionary, not present with the
				// value false.
				return m_MachineFunctionalities ?? (m_MachineFunctionalities = new Dictionary<EnumFunctionalitiesType, bool> {
					{ EnumFunctionalitiesType.DriveSystem, true },
					{ EnumFunctionalitiesType.FeedSystem, true }
				});
			}
		}
		/// <summary>
		/// The getter returns four parameters, built once and cached.
		/// </summary>
		public override IList<MachineParameter> MachineParameters
		{
			get
			{
				// Every parameter is seeded with the string "0". The keys are used exactly as
				// written, including the bracketed index suffixes.
				return m_MachineParameters ?? (m_MachineParameters = new List<MachineParameter>
				{
					new MachineParameter { Key = "mb_GUI_DowelPinChangerOption", Value = "0" },
					new MachineParameter { Key = "P-tag-230", Value = "0" },
					new MachineParameter { Key = "$mm_LNC_SCALE_FACTOR[3]", Value = "0" },
					new MachineParameter { Key = "$mm_LNC_SCALE_FACTOR[4]", Value = "0" }
				});
			}
		}
		/// <summary>
		/// Positions has no initializer of its own and relies on the shared compute method.
		/// </summary>
		public override IList<Position> Positions
		{
			get
			{
				// ComputeToolSystemsandPositionsData assigns both m_ToolSystems and m_Positions.
				// After a read of ToolSystems, this check finds the field already set and does not
				// rebuild it.
				if (m_Positions == null)
					ComputeToolSystemsandPositionsData();

				return m_Positions;
			}
		}
		/// <summary>
		/// No presetter formulas are defined for this machine.
		/// </summary>
		public override IList<PresetterFormula> PresetterFormulas
		{
			// The list starts empty but is cached, so entries that callers add persist across
			// reads.
			get { return m_PresetterFormulas ?? (m_PresetterFormulas = new List<PresetterFormula>()); }
		}
		/// <summary>
		/// The getter returns five spindles: B1, B2 and B3 on path 1, and B7 and B8 on path 2.
		/// </summary>
		public override IList<Spindle> Spindles
		{
			get
			{
				// Each spindle's MinimumRotationSpeed is the negation of its MaximumRotationSpeed,
				// for example -10000 and 10000 for B1 and B7. Name is the channel key used in
				// InitializeAxesSpindlesMachineDefinition.
				return m_Spindles ?? (m_Spindles = new List<Spindle>
				{
					new Spindle { UsualName = "B1", Name = "B1",  MinimumRotationSpeed = -10000, MaximumRotationSpeed = 10000, PathNumber = 1 },
					new Spindle { UsualName = "B2", Name = "B2",  MinimumRotationSpeed = -6000, MaximumRotationSpeed = 6000, PathNumber = 1 },
					new Spindle { UsualName = "B3", Name = "B3",  MinimumRotationSpeed = -6000, MaximumRotationSpeed = 6000 , PathNumber = 1},
					new Spindle { UsualName = "B7", Name = "B7", MinimumRotationSpeed = -10000, MaximumRotationSpeed = 10000, PathNumber = 2 },
					new Spindle { UsualName = "B8", Name = "B8", MinimumRotationSpeed = -6000, MaximumRotationSpeed = 6000, PathNumber = 2 }
				});
			}
		}
		/// <summary>
		/// The getter holds two synchronized groups. Each one pairs the same M code on path 1 and
		/// path 2, and both use the BeforeMoveOrSpindle type.
		/// </summary>
		public override IList<SynchronizedGroup> SynchronizedGroups
		{
			get
			{
				if (m_SynchronizedGroups == null)
				{
					// The field must be assigned before the Add calls below. Those calls go
					// through the SynchronizedGroups property, so the re-entrant get finds the
					// field non-null and returns this list instead of running this block again.
					m_SynchronizedGroups = new List<SynchronizedGroup>();
					// The first group holds M464 on both paths with CanRenumber false.
					var synchronizedGroup = new SynchronizedGroup()
					{
						CanRenumber = false,
						SameCode = true,
						SynchronizedType = EnumSynchronizedCodeType.BeforeMoveOrSpindle
					};
					synchronizedGroup.SynchronizedCodes = new ObservableCollection<SynchronizedCode>()
					{
						new SynchronizedCode(){PathNumber = 1, Code =  "M464"},
						new SynchronizedCode(){PathNumber = 2, Code =  "M464"}
					};
					// This reads the property rather than the field. That is only safe because
					// m_SynchronizedGroups is already set at this point.
					SynchronizedGroups.Add(synchronizedGroup);

					// The same variable is reused for the second group. The first group is already
					// stored in the list, so reassigning the variable does not affect it.
					synchronizedGroup = new SynchronizedGroup()
					{
						CanRenumber = true,
						SameCode = true,
						SynchronizedType = EnumSynchronizedCodeType.BeforeMoveOrSpindle
					};
					// The second group holds M5994 on both paths. Unlike the first group, it
					// allows renumbering.
					synchronizedGroup.SynchronizedCodes = new ObservableCollection<SynchronizedCode>()
					{
						new SynchronizedCode(){PathNumber = 1, Code =  "M5994"},
						new SynchronizedCode(){PathNumber = 2, Code =  "M5994"}
					};
					SynchronizedGroups.Add(synchronizedGroup);
				}
				return m_SynchronizedGroups;
			}
		}
		/// <summary>
		/// ToolSystems shares its lazy build with Positions.
		/// </summary>
		public override IList<ToolSystem> ToolSystems
		{
			get
			{
				// When this getter triggers the build, Positions is filled as well. When Positions
				// has already been read, this check skips a second build.
				if (m_ToolSystems == null)
					ComputeToolSystemsandPositionsData();

				return m_ToolSystems;
			}
		}

		/// <summary>
		/// The DNC library and the SolroTro service each have their own EnumMachineType, so the
		/// same machine is mapped once for each.
		/// </summary>
		public override EnumMachineType DncLibMachineType => EnumMachineType.SwissGT26_6;
		public override SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType TRIMachineType => SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.SwissGT26_6;
		/// <summary>
		/// This machine reports no parent machine type.
		/// </summary>
		public override EnumSubMachineType ParentMachineType
		{
			get { return EnumSubMachineType.qNone; }
		}
		/// <summary>
		/// The machine's sub-type is qGT26.
		/// </summary>
		public override EnumSubMachineType MachineType
		{
			get { return EnumSubMachineType.qGT26; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// The method replaces both m_ToolSystems and m_Positions on every call. It creates four
		/// tool systems, two per path, and then 22 positions that point at them by list index: [0]
		/// and [1] are path 1, [2] and [3] are path 2. Reordering the tool-system list silently
		/// moves every position to a different system. Position Number values are identifiers, not
		/// indices, and they skip values such as 15. Within each system DisplayPosition counts
		/// down, so, for example, position 11 shows at 5 and position 16 at 1.
		/// </summary>
		protected override void ComputeToolSystemsandPositionsData()
		{
			// Paramétrage des systèmes d'outillage
			m_ToolSystems = new List<ToolSystem>
			{ 
				new ToolSystem { DisplayGroup = 1, DisplayPosition = 1, ImagePath = "Swiss/SwissGT26_6/ToolSystem1.png", Description = "Vis latérale pas à gauche", PathNumber = 1 },
				new ToolSystem { DisplayGroup = 2, DisplayPosition = 2, ImagePath = "Swiss/SwissGT26_6/ToolSystem2.png", Description = "Vis latérale pas à porte à faux", PathNumber = 1 },
					
				new ToolSystem { DisplayGroup = 3, DisplayPosition = 1, ImagePath = "Swiss/SwissGT26_6/ToolSystem3.png", Description = "Contre broche pas à gauche", PathNumber = 2 },
				new ToolSystem { DisplayGroup = 4, DisplayPosition = 2, ImagePath = "Swiss/SwissGT26_6/ToolSystem4.png", Description = "Contre broche pas à porte à faux", PathNumber = 2 }
			};
			// Paramétrage des positions des outils
			m_Positions = new List<Position>
			{ 
				new Position { Number = 11, Description = "Position outil 11 prise de pièce", ToolSystem = m_ToolSystems[0], DisplayPosition = 5, Height = 220, Width = 330, YCorner = 720, XCorner = 20, MachineCoordinateX = -448, MachineCoordinateY = 0, MachineCoordinateZ = 0 },
				new Position { Number = 12, Description = "Position outil 12 prise de pièce", ToolSystem = m_ToolSystems[0], DisplayPosition = 4, Height = 110, Width = 330, YCorner = 610, XCorner = 20, MachineCoordinateX = -448, MachineCoordinateY = -38, MachineCoordinateZ = 0 },
				new Position { Number = 13, Description = "Position outil 13 prise de pièce", ToolSystem = m_ToolSystems[0], DisplayPosition = 3, Height = 110, Width = 330, YCorner = 500, XCorner = 20, MachineCoordinateX = -448, MachineCoordinateY = -76, MachineCoordinateZ = 0 },
				new Position { Number = 14, Description = "Position outil 14 prise de pièce", ToolSystem = m_ToolSystems[0], DisplayPosition = 2, Height = 110, Width = 330, YCorner = 390, XCorner = 20, MachineCoordinateX = -448, MachineCoordinateY = -114, MachineCoordinateZ = 0 },
				new Position { Number = 16, Description = "Position outil 16 pince de prise de pièce", ToolSystem = m_ToolSystems[0], DisplayPosition = 1, Height = 230, Width = 330, YCorner = 50, XCorner = 20, MachineCoordinateX = -448, MachineCoordinateY = -190, MachineCoordinateZ = 0 },
					
				new Position { Number = 21, Description = "Position outil 21 huilles outil Y1", ToolSystem = m_ToolSystems[1], DisplayPosition = 8, Height = 245, Width = 330, YCorner = 720, XCorner = 410, MachineCoordinateX = 0, MachineCoordinateY = 0, MachineCoordinateZ = 0 },
				new Position { Number = 22, Description = "Position outil 22 huilles outil Y2", ToolSystem = m_ToolSystems[1], DisplayPosition = 7, Height = 100, Width = 330, YCorner = 620, XCorner = 410, MachineCoordinateX = 0, MachineCoordinateY = -38, MachineCoordinateZ = 0 },
				new Position { Number = 23, Description = "Position outil 23 huilles outil Y3", ToolSystem = m_ToolSystems[1], DisplayPosition = 6, Height = 100, Width = 330, YCorner = 520, XCorner = 410, MachineCoordinateX = 0, MachineCoordinateY = -76, MachineCoordinateZ = 0 },
				new Position { Number = 24, Description = "Position outil 24 huilles outil Y4", ToolSystem = m_ToolSystems[1], DisplayPosition = 5, Height = 100, Width = 330, YCorner = 420, XCorner = 410, MachineCoordinateX = 0, MachineCoordinateY = -114, MachineCoordinateZ = 0 },
				new Position { Number = 25, Description = "Position outil 25 huilles outil Y5", ToolSystem = m_ToolSystems[1], DisplayPosition = 4, Height = 100, Width = 330, YCorner = 320, XCorner = 410, MachineCoordinateX = 0, MachineCoordinateY = -152, MachineCoordinateZ = 0 },
				new Position { Number = 26, Description = "Position outil 26 huilles outil Y6", ToolSystem = m_ToolSystems[1], DisplayPosition = 3, Height = 100, Width = 330, YCorner = 220, XCorner = 410, MachineCoordinateX = 0, MachineCoordinateY = -190, MachineCoordinateZ = 0 },
				new Position { Number = 27, Description = "Position outil 27 huilles outil Y7", ToolSystem = m_ToolSystems[1], DisplayPosition = 2, Height = 100, Width = 330, YCorner = 120, XCorner = 410, MachineCoordinateX = 0, MachineCoordinateY = -228, MachineCoordinateZ = 0 },
				new Position { Number = 28, Description = "Position outil 28 huilles outil Y8", ToolSystem = m_ToolSystems[1], DisplayPosition = 1, Height = 100, Width = 330, YCorner = 20, XCorner = 410, MachineCoordinateX = 0, MachineCoordinateY = -266, MachineCoordinateZ = 0 },
	
				new Position { Number = 51, Description = "Position outil 51 huilles outil Z1", ToolSystem = m_ToolSystems[2], DisplayPosition = 8, Height = 300, Width = 160, YCorner = 340, XCorner = 600, MachineCoordinateX = 474, MachineCoordinateY = 0, MachineCoordinateZ = 204 },
				new Position { Number = 52, Description = "Position outil 52 huilles outil Z2", ToolSystem = m_ToolSystems[2], DisplayPosition = 7, Height = 300, Width = 160, YCorner = 340, XCorner = 440, MachineCoordinateX = 550, MachineCoordinateY = 0, MachineCoordinateZ = 204 },
				new Position { Number = 53, Description = "Position outil 53 huilles outil Z3", ToolSystem = m_ToolSystems[2], DisplayPosition = 6, Height = 300, Width = 160, YCorner = 340, XCorner = 280, MachineCoordinateX = 626, MachineCoordinateY = 0, MachineCoordinateZ = 204 },
				new Position { Number = 54, Description = "Position outil 54 huilles outil Z4", ToolSystem = m_ToolSystems[2], DisplayPosition = 5, Height = 300, Width = 160, YCorner = 340, XCorner = 120, MachineCoordinateX = 702, MachineCoordinateY = 0, MachineCoordinateZ = 204 },
				new Position { Number = 55, Description = "Position outil 55 huilles outil Z5", ToolSystem = m_ToolSystems[2], DisplayPosition = 4, Height = 300, Width = 160, YCorner = 40, XCorner = 600, MachineCoordinateX = 474, MachineCoordinateY = -22, MachineCoordinateZ = 191 },
				new Position { Number = 56, Description = "Position outil 56 huilles outil Z6", ToolSystem = m_ToolSystems[2], DisplayPosition = 3, Height = 300, Width = 160, YCorner = 40, XCorner = 440, MachineCoordinateX = 550, MachineCoordinateY = -22, MachineCoordinateZ = 191 },
				new Position { Number = 57, Description = "Position outil 57 huilles outil Z7", ToolSystem = m_ToolSystems[2], DisplayPosition = 2, Height = 300, Width = 160, YCorner = 40, XCorner = 280, MachineCoordinateX = 626, MachineCoordinateY = -22, MachineCoordinateZ = 191 },
				new Position { Number = 58, Description = "Position outil 58 huilles outil Z8", ToolSystem = m_ToolSystems[2], DisplayPosition = 1, Height = 300, Width = 160, YCorner = 40, XCorner = 120, MachineCoordinateX = 702, MachineCoordinateY = -22, MachineCoordinateZ = 191 },
					
				new Position { Number = 61, Description = "Position outil 61 Etau odualit", ToolSystem = m_ToolSystems[3], DisplayPosition = 1, Height = 300, Width = 320, YCorner = 60, XCorner = 80, MachineCoordinateX = 262, MachineCoordinateY = 0, MachineCoordinateZ = -308 }
			};
				
			// Reading ToolSystems here does not recurse, because m_ToolSystems was assigned above.
			// Each tool system receives a new list holding only the positions whose ToolSystem
			// matches it. For example, ToolSystems[2] gets positions 51 to 58 (eight entries) and
			// ToolSystems[3] gets only position 61.
			foreach (var toolSystem in ToolSystems)
				toolSystem.Positions = new List<Position>(m_Positions.Where(position => position.ToolSystem == toolSystem));
		}
		/// <summary>
		/// The method starts from a new MachineDefinition each time, so earlier channels are
		/// discarded. Axes are placed first and spindles second, with channels created on demand
		/// from PathNumber. Traced with the current tables, channel 1 ends with axes CX1, CY1, CZ1,
		/// AX1 and AX2 and spindles B1, B2 and B3. Channel 2 ends with axes CX1, CY1, CZ1 and AX2
		/// and spindles B7 and B8.
		/// </summary>
		protected override void InitializeAxesSpindlesMachineDefinition()
		{
			m_MachineDefinition = new MachineDefinition();

			// Construction des axes
			foreach (var axis in Axes)
			{
				Channel channel;
				// A channel is created only the first time its path number appears. Later axes on
				// the same path reuse that channel.
				if (!m_MachineDefinition.Channels.ContainsKey(axis.PathNumber))
				{
					channel = new Channel { ChannelNumber = axis.PathNumber };
					m_MachineDefinition.Channels.Add(axis.PathNumber, channel);
				}
				// This lookup runs for both the new and the existing case, so the code below
				// always works on the channel stored in the dictionary.
				channel = m_MachineDefinition.Channels[axis.PathNumber];
				// Axes are keyed by Name, not UsualName, which is why X1 and X2 both appear as CX1
				// in their own channels.
				channel.Axes.Add(axis.Name, axis);
			}

			// Construction des broches
			foreach (var spindle in Spindles)
			{
				Channel channel;
				// Because the axis loop has already run, channels 1 and 2 normally exist here. A
				// spindle on a path with no axes would still get its own new channel.
				if (!m_MachineDefinition.Channels.ContainsKey(spindle.PathNumber))
				{
					channel = new Channel { ChannelNumber = spindle.PathNumber };
					m_MachineDefinition.Channels.Add(spindle.PathNumber, channel);
				}
				channel = m_MachineDefinition.Channels[spindle.PathNumber];
				// Spindles share the channel object with that path's axes but sit in a separate
				// collection keyed by Name.
				channel.Spindles.Add(spindle.Name, spindle);
			}
		}
		#endregion
	}
}

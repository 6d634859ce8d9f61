/*
 * Describes a two-path Swiss-type lathe to the rest of the program: the class subclasses
 * MachineBase and is exported through MEF as an IMachine, and apart from an empty constructor
 * every member is a read-only property. Collection properties build their list or dictionary on
 * first read, keep it in an m_ field and return that same instance afterwards, so edits to a
 * returned list persist. Language is the exception and builds a new object on every read. The
 * tables link through shared values: axis, spindle and channel names join paths 1 and 2, positions
 * reach tool systems through ToolSystemIdentifier, and collision formulas read axis values by
 * UsualName.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissGt32_6;
using Obnotec.TISIS.Common.License;
using Obnotec.TISIS.Common.Model;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.ArticleRules;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissGT32_6;
using static SolroTro.ServiceInterface.DataModel.MachineInfos;
using TISIS.MachineBackend.Common.Enums;
using SolroTro.ServiceInterface.DataModel;
using ISOTextEditor.Data;

namespace TISIS.Machines.SwissGT32_6Base
{
	/// <summary>
	/// Classe de la machine SwissGT32_6
	/// </summary>
	[Export(typeof(IMachine))]
	public class SwissGT32_6Base : MachineBase
	{

		#region Méthodes

		/// <summary>
		/// Constructeur de la machine GT32_6
		/// </summary>
		public SwissGT32_6Base()
		{
		}

		#endregion

		#region Propriétés

		/// <summary>
		/// Obtient les contrôles
		/// </summary>
		public override ArticleRulesBase ArticleRules
		{
			// The rules object is created on the first read and cached in m_ArticleRules, so every
			// later caller shares one GT32_6ArticleRules instance.
			get { return m_ArticleRules ?? (m_ArticleRules = new GT32_6ArticleRules()); }
		}

		/// <summary>
		/// Obtient la liste des axes
		/// </summary>
		public override IList<Axis> Axes
		{
			// Eight axes are built once and cached: X1, Y1 and Z1 plus spindle axis S1 on path 1,
			// and C1, Y2 and Z2 plus spindle axis S2 on path 2.
			get
			{
				return m_Axes ?? (m_Axes = new List<Axis>()
				{
					new Axis()
					{
						// UsualName is the key that the collision formulas further down use to
						// look up axis values, so renaming C1, Y2 or Z2 here also requires
						// changing those formulas.
						UsualName = "X1",
						TableName = "X1",
						Name = "X",
						Type = EnumAxisType.Linear,
						IsProgrammable = true,
						ReferenceProgram = 32,
						ReferenceMachine = 124,
						SecondReferenceMachine = 124,
						LimitPositionMin = 56.5,
						LimitPositionMax = 167.5,
						RapidFeedSpeed = 20000,
						IsDiameterAxis = true,
						Direction = EnumAxisDirection.X,
						PathNumber = 1,
                        IncrementalName = "U1"
                    },
					new Axis()
					{
						UsualName = "Y1",
						TableName = "Y1",
						Name = "Y",
						Type = EnumAxisType.Linear,
						IsProgrammable = true,
						ReferenceProgram = 32,
						ReferenceMachine = 32,
						SecondReferenceMachine = 32,
						LimitPositionMin = -266.5,
						LimitPositionMax = 33,
						RapidFeedSpeed = 20000,
						IsDiameterAxis = false,
						Direction = EnumAxisDirection.Y,
						PathNumber = 1,
                        IncrementalName = "V1"
                    },
					new Axis()
					{
						UsualName = "Z1",
						TableName = "Z1",
						Name = "Z",
						Type = EnumAxisType.Linear,
						IsProgrammable = true,
						ReferenceProgram = 0,
						ReferenceMachine = 349,
						SecondReferenceMachine = 149,
						LimitPositionMin = 148.5,
						LimitPositionMax = 349.5,
						RapidFeedSpeed = 20000,
						IsDiameterAxis = false,
						Direction = EnumAxisDirection.Z,
						PathNumber = 1,
                        IncrementalName = "W1"
                    },
					new Axis()
					{
						UsualName = "C1",
						TableName = "C1",
						Name = "X",
						Type = EnumAxisType.Linear,
						IsProgrammable = true,
						ReferenceProgram = 0,
						ReferenceMachine = 0,
						SecondReferenceMachine = 0,
						LimitPositionMin = -0.5,
						LimitPositionMax = 390,
						RapidFeedSpeed = 20000,
						IsDiameterAxis = true,
						Direction = EnumAxisDirection.X,
						PathNumber = 2,
                        IncrementalName = "U1"
                    },
					new Axis()
					{
						UsualName = "Y2",
						TableName = "Y2",
						Name = "Y",
						Type = EnumAxisType.Linear,
						IsProgrammable = true,
						ReferenceProgram = 0,
						ReferenceMachine = -50,
						SecondReferenceMachine = -50,
						LimitPositionMin = -60.5,
						LimitPositionMax = 0.5,
						RapidFeedSpeed = 20000,
						IsDiameterAxis = false,
						Direction = EnumAxisDirection.Y,
						PathNumber = 2,
                        IncrementalName = "V1"
                    },
					new Axis()
					{
						UsualName = "Z2",
						TableName = "Z2",
						Name = "Z",
						Type = EnumAxisType.Linear,
						IsProgrammable = true,
						ReferenceProgram = 0,
						ReferenceMachine = 349,
						SecondReferenceMachine = 349,
						LimitPositionMin = 37.5,
						LimitPositionMax = 349.5,
						RapidFeedSpeed = 20000,
						IsDiameterAxis = false,
						Direction = EnumAxisDirection.Z,
						PathNumber = 2,
                        IncrementalName = "W1"
                    },
					new Axis()
					{
						UsualName = "S1",
						TableName = "S1",
						Name = "S",
						Type = EnumAxisType.SpindleAxis,
						IsProgrammable = true,
						ReferenceProgram = 0,
						ReferenceMachine = 0,
						SecondReferenceMachine = 0,
						LimitPositionMin = 0,
						LimitPositionMax = 0,
						RapidFeedSpeed = 3600000,
						IsDiameterAxis = false,
						Direction = EnumAxisDirection.NoDirection,
						PathNumber = 1,
						IncrementalName = "U0",
						AssociateSpindleName = "S1"
					},
					new Axis()
					{
						UsualName = "S2",
						TableName = "S2",
						Name = "S",
						Type = EnumAxisType.SpindleAxis,
						IsProgrammable = true,
						ReferenceProgram = 0,
						ReferenceMachine = 0,
						SecondReferenceMachine = 0,
						LimitPositionMin = 0,
						LimitPositionMax = 0,
						RapidFeedSpeed = 3600000,
						IsDiameterAxis = false,
						Direction = EnumAxisDirection.NoDirection,
						PathNumber = 2,
						IncrementalName = "U0",
						AssociateSpindleName = "S4"
					}
				});
			}
		}

		/// <summary>
		/// Obtient l'IFeature
		/// </summary>
		public override FeaturesManagementBase FeatureManagement
		{
			// Created once and cached. Reading Language also reads this property, so the feature
			// manager may be built as a side effect of asking for the language.
			get { return m_FeatureManagement ?? (m_FeatureManagement = new FeaturesManagementSwissGT32_6()); }
		}

		/// <summary>
		/// Obtient une valeur indiquant s'il s'agit d'une machine existante
		/// </summary>
		public override bool IsExistingMachine
		{
			// Hard-coded to false for this machine, whatever the base class might otherwise
			// report.
			get { return false; }
		}

		/// <summary>
		/// Obtient le langage spécifique.
		/// </summary>
		public override ILanguage Language
		{
			// Unlike the other properties, this one is not cached, so each read returns a new
			// SwissGt32_6ISO. It is built with the constant 2 and the shared FeatureManagement
			// instance. Callers that need one stable parser should keep the returned object.
			get { return new SwissGt32_6ISO(2, FeatureManagement); }
		}

		/// <summary>
		/// Obtient l'option du license
		/// </summary>
		public override EnumLicenseOptions LicenseOption
		{
			// Ties this machine to the GT32_6 license option.
			get { return EnumLicenseOptions.GT32_6; }
		}

		/// <summary>
		/// Obtient les locations
		/// </summary>
		public override IList<Location> Locations
		{
			// Seventeen drawing rectangles are cached on first read. Rectangles in the same column
			// share an X and stack without gaps. In chariot 1, BV at Y 610 with height 110 ends at
			// 720, where AV begins, and FV at 50 plus 230 reaches EV at 280.
			get
			{
				return m_Locations ?? (m_Locations = new List<Location>()
				{
					new Location()
					{
						// Each LocationReference is the prefix of a Position description in
						// Positions, for example AV and "AV chariot 1". That shared prefix and the
						// matching rectangle sizes are how the two lists correspond.
						LocationReference = "AV",
						LocationDescription = "AV chariot 1",
						LocationDrawX = 20,
						LocationDrawY = 720,
						WidthRectangle = 330,
						HeightRectangle = 220
					},
					new Location()
					{
						LocationReference = "BV",
						LocationDescription = "BV chariot 1",
						LocationDrawX = 20,
						LocationDrawY = 610,
						WidthRectangle = 330,
						HeightRectangle = 110
					},
					new Location()
					{
						LocationReference = "CV",
						LocationDescription = "CV chariot 1",
						LocationDrawX = 20,
						LocationDrawY = 500,
						WidthRectangle = 330,
						HeightRectangle = 110
					},
					new Location()
					{
						LocationReference = "DV",
						LocationDescription = "DV chariot 1",
						LocationDrawX = 20,
						LocationDrawY = 390,
						WidthRectangle = 330,
						HeightRectangle = 110
					},
					new Location()
					{
						LocationReference = "EV",
						LocationDescription = "EV chariot 1",
						LocationDrawX = 20,
						LocationDrawY = 280,
						WidthRectangle = 330,
						HeightRectangle = 110
					},
					new Location()
					{
						LocationReference = "FV",
						LocationDescription = "FV chariot 1",
						LocationDrawX = 20,
						LocationDrawY = 50,
						WidthRectangle = 330,
						HeightRectangle = 230
					},
					new Location()
					{
						LocationReference = "AR",
						LocationDescription = "AR chariot 2",
						LocationDrawX = 410,
						LocationDrawY = 720,
						WidthRectangle = 330,
						HeightRectangle = 245
					},
					new Location()
					{
						LocationReference = "BR",
						LocationDescription = "BR chariot 2",
						LocationDrawX = 410,
						LocationDrawY = 620,
						WidthRectangle = 330,
						HeightRectangle = 100
					},
					new Location()
					{
						LocationReference = "1A",
						LocationDescription = "1A chariot 5",
						LocationDrawX = 600,
						LocationDrawY = 340,
						WidthRectangle = 160,
						HeightRectangle = 300
					},
					new Location()
					{
						LocationReference = "1C",
						LocationDescription = "1C chariot 5",
						LocationDrawX = 440,
						LocationDrawY = 340,
						WidthRectangle = 160,
						HeightRectangle = 300
					},
					new Location()
					{
						LocationReference = "1D",
						LocationDescription = "1D chariot 5",
						LocationDrawX = 280,
						LocationDrawY = 340,
						WidthRectangle = 160,
						HeightRectangle = 300
					},
					new Location()
					{
						LocationReference = "1E",
						LocationDescription = "1E chariot 5",
						LocationDrawX = 120,
						LocationDrawY = 340,
						WidthRectangle = 160,
						HeightRectangle = 300
					},
					new Location()
					{
						LocationReference = "2A",
						LocationDescription = "2A chariot 5",
						LocationDrawX = 600,
						LocationDrawY = 40,
						WidthRectangle = 160,
						HeightRectangle = 300
					},
					new Location()
					{
						LocationReference = "2C",
						LocationDescription = "2C chariot 5",
						LocationDrawX = 440,
						LocationDrawY = 40,
						WidthRectangle = 160,
						HeightRectangle = 300
					},
					new Location()
					{
						LocationReference = "2D",
						LocationDescription = "2D chariot 5",
						LocationDrawX = 280,
						LocationDrawY = 40,
						WidthRectangle = 160,
						HeightRectangle = 300
					},
					new Location()
					{
						LocationReference = "2E",
						LocationDescription = "2E chariot 5",
						LocationDrawX = 120,
						LocationDrawY = 40,
						WidthRectangle = 160,
						HeightRectangle = 300
					},
					new Location()
					{
						LocationReference = "F1",
						LocationDescription = "F1 chariot 6",
						LocationDrawX = 80,
						LocationDrawY = 60,
						WidthRectangle = 320,
						HeightRectangle = 300
					}
				});
			}
		}

		/// <summary>
		/// Obtient les fonctionnalités des serveurs
		/// </summary>
		public override IDictionary<EnumFunctionalitiesType, bool> MachineFunctionalities
		{
			// Two functionalities are enabled: the production table and tool management. Both are
			// cached in one dictionary on first read.
			get
			{
				return m_MachineFunctionalities ?? (m_MachineFunctionalities = new Dictionary<EnumFunctionalitiesType, bool>()
				{
					[EnumFunctionalitiesType.ET_PRODUCTION_TABLE] = true,
					[EnumFunctionalitiesType.ET_TOOL_MANAGEMENT] = true
				});
			}
		}

		/// <summary>
		/// Obtient la liste des paramètres machine
		/// </summary>
		public override IList<MachineParameter> MachineParameters
		{
			// Four key/value parameters are cached on first read. Their values are fixed Windows
			// file and directory paths.
			get
			{
				return m_MachineParameters ?? (m_MachineParameters = new List<MachineParameter>()
				{
					new MachineParameter()
					{
						// Keys are plain strings, so code that reads these parameters must use
						// exactly these spellings.
						Key = "OUTPUT_DIRECTORY",
						Value = @"D:\Obnotec_MAS_Export\Swiss_GT320"
					},
					new MachineParameter()
					{
						Key = "INPUT_DIRECTORY",
						Value = @"C:\TEMP"
					},
					new MachineParameter()
					{
						Key = "OBNOTEC_PRODUCTION_TABLE",
						Value = @"C:\CPROD1.XML"
					},
					new MachineParameter()
					{
						Key = "OBNOTEC_TOOL_MANAGEMENT",
						Value = @"C:\DOC_INI\GlobalTooling.obj"
					}
				});
			}
		}

		/// <summary>
		/// Obtient la liste des positions
		/// </summary>
		public override IList<Position> Positions
		{
			// Sixteen tool positions are cached on first read. Each Position repeats the drawing
			// rectangle of the Location whose reference starts its Description, and adds machine
			// coordinates.
			get
			{
				return m_Positions ?? (m_Positions = new List<Position>()
				{
					new Position()
					{
						// ToolSystemIdentifier must match an Identifier in ToolSystems (1, 2, 5 or
						// 6), and Number is that identifier times ten plus the slot. In chariot 1,
						// MachineCoordinateY falls 38 per slot, so number 16 gets (16 − 11) × −38
						// = −190.
						ToolSystemIdentifier = 1,
						Number = 11,
						Description = "AV chariot 1",
						DisplayPosition = 5,
						Height = 220,
						Width = 330,
						YCorner = 720,
						XCorner = 20,
						MachineCoordinateX = 0,
						MachineCoordinateY = 0,
						MachineCoordinateZ = 0
					},
					new Position()
					{
						ToolSystemIdentifier = 1,
						Number = 12,
						Description = "BV chariot 1",
						DisplayPosition = 4,
						Height = 110,
						Width = 330,
						YCorner = 610,
						XCorner = 20,
						MachineCoordinateX = 0,
						MachineCoordinateY = -38,
						MachineCoordinateZ = 0
					},
					new Position()
					{
						ToolSystemIdentifier = 1,
						Number = 13,
						Description = "CV chariot 1",
						DisplayPosition = 3,
						Height = 110,
						Width = 330,
						YCorner = 500,
						XCorner = 20,
						MachineCoordinateX = 0,
						MachineCoordinateY = -76,
						MachineCoordinateZ = 0
					},
					new Position()
					{
						ToolSystemIdentifier = 1,
						Number = 14,
						Description = "DV chariot 1",
						DisplayPosition = 2,
						Height = 110,
						Width = 330,
						YCorner = 390,
						XCorner = 20,
						MachineCoordinateX = 0,
						MachineCoordinateY = -114,
						MachineCoordinateZ = 0
					},
					new Position()
					{
						ToolSystemIdentifier = 1,
						Number = 16,
						Description = "FV chariot 1",
						DisplayPosition = 1,
						Height = 230,
						Width = 330,
						YCorner = 50,
						XCorner = 20,
						MachineCoordinateX = 0,
						MachineCoordinateY = -190,
						MachineCoordinateZ = 0
					},

					new Position()
					{
						ToolSystemIdentifier = 2,
						Number = 21,
						Description = "AR chariot 2",
						DisplayPosition = 8,
						Height = 245,
						Width = 330,
						YCorner = 720,
						XCorner = 410,
						MachineCoordinateX = 0,
						MachineCoordinateY = 0,
						MachineCoordinateZ = 0
					},
					new Position()
					{
						ToolSystemIdentifier = 2,
						Number = 22,
						Description = "BR chariot 2",
						DisplayPosition = 7,
						Height = 100,
						Width = 330,
						YCorner = 620,
						XCorner = 410,
						MachineCoordinateX = 0,
						MachineCoordinateY = -38,
						MachineCoordinateZ = 0
					},

					new Position()
					{
						ToolSystemIdentifier = 5,
						Number = 51,
						Description = "1A chariot 5",
						DisplayPosition = 8,
						Height = 300,
						Width = 160,
						YCorner = 340,
						XCorner = 600,
						MachineCoordinateX = 474,
						MachineCoordinateY = 0,
						MachineCoordinateZ = 204
					},
					new Position()
					{
						ToolSystemIdentifier = 5,
						Number = 52,
						Description = "1C chariot 5",
						DisplayPosition = 7,
						Height = 300,
						Width = 160,
						YCorner = 340,
						XCorner = 440,
						MachineCoordinateX = 550,
						MachineCoordinateY = 0,
						MachineCoordinateZ = 204
					},
					new Position()
					{
						ToolSystemIdentifier = 5,
						Number = 53,
						Description = "1D chariot 5",
						DisplayPosition = 6,
						Height = 300,
						Width = 160,
						YCorner = 340,
						XCorner = 280,
						MachineCoordinateX = 626,
						MachineCoordinateY = 0,
						MachineCoordinateZ = 204
					},
					new Position()
					{
						ToolSystemIdentifier = 5,
						Number = 54,
						Description = "1E chariot 5",
						DisplayPosition = 5,
						Height = 300,
						Width = 160,
						YCorner = 340,
						XCorner = 120,
						MachineCoordinateX = 702,
						MachineCoordinateY = 0,
						MachineCoordinateZ = 204
					},
					new Position()
					{
						ToolSystemIdentifier = 5,
						Number = 55,
						Description = "2A chariot 5",
						DisplayPosition = 4,
						Height = 300,
						Width = 160,
						YCorner = 40,
						XCorner = 600,
						MachineCoordinateX = 474,
						MachineCoordinateY = -22,
						MachineCoordinateZ = 191
					},
					new Position()
					{
						ToolSystemIdentifier = 5,
						Number = 56,
						Description = "2C chariot 5",
						DisplayPosition = 3,
						Height = 300,
						Width = 160,
						YCorner = 40,
						XCorner = 440,
						MachineCoordinateX = 550,
						MachineCoordinateY = -22,
						MachineCoordinateZ = 191
					},
					new Position()
					{
						ToolSystemIdentifier = 5,
						Number = 57,
						Description = "2D chariot 5",
						DisplayPosition = 2,
						Height = 300,
						Width = 160,
						YCorner = 40,
						XCorner = 280,
						MachineCoordinateX = 626,
						MachineCoordinateY = -22,
						MachineCoordinateZ = 191
					},
					new Position()
					{
						ToolSystemIdentifier = 5,
						Number = 58,
						Description = "2E chariot 5",
						DisplayPosition = 1,
						Height = 300,
						Width = 160,
						YCorner = 40,
						XCorner = 120,
						MachineCoordinateX = 702,
						MachineCoordinateY = -22,
						MachineCoordinateZ = 191
					},

					new Position()
					{
						ToolSystemIdentifier = 6,
						Number = 61,
						Description = "F1 chariot 6",
						DisplayPosition = 1,
						Height = 300,
						Width = 320,
						YCorner = 60,
						XCorner = 80,
						MachineCoordinateX = 262,
						MachineCoordinateY = 0,
						MachineCoordinateZ = -308
					}
				});
			}
		}

		/// <summary>
		/// Obtient les formules de controle automatique d'épaisseur de pièces.
		/// </summary>
		public override IList<PresetterFormula> PresetterFormulas
		{
			// Returns an empty list that is created once and cached, so this machine has no
			// presetter formulas unless a caller adds some.
			get { return m_PresetterFormulas ?? (m_PresetterFormulas = new List<PresetterFormula>()); }
		}

		/// <summary>
		/// Obtient la liste des broches
		/// </summary>
		public override IList<Spindle> Spindles
		{
			// Four spindles are cached on first read: material spindles S1 and S4 and tool
			// spindles S11 and S51, two per path.
			get
			{
				return m_Spindles ?? (m_Spindles = new List<Spindle>()
				{
					new Spindle()
					{
						// S1 names rotary axis S1 here and S4 names S2, matching
						// AssociateSpindleName on the spindle axes in Axes. The material spindle
						// names also appear in Channels, so all three tables must change together.
						UsualName = "S1",
						Name = "S1",
						SpindleTableName = "S1",
						MinimumRotationSpeed = -10000,
						MaximumRotationSpeed = 10000,
						Number = 1,
						PathNumber = 1,
						AssociateRotaryAxisName = "S1",
						SpindleType = EnumSpindleType.Material
					},
					new Spindle()
					{
						UsualName = "S11",
						Name = "S11",
						SpindleTableName = "S11",
						MinimumRotationSpeed = -6000,
						MaximumRotationSpeed = 6000,
						Number = 11,
						PathNumber = 1,
						SpindleType = EnumSpindleType.Tool
					},
					new Spindle()
					{
						UsualName = "S4",
						Name = "S4",
						SpindleTableName = "S4",
						MinimumRotationSpeed = -10000,
						MaximumRotationSpeed = 10000,
						Number = 4,
						PathNumber = 2,
						AssociateRotaryAxisName = "S2",
						SpindleType = EnumSpindleType.Material
					},
					new Spindle()
					{
						UsualName = "S51",
						Name = "S51",
						SpindleTableName = "S51",
						MinimumRotationSpeed = -6000,
						MaximumRotationSpeed = 6000,
						Number = 51,
						PathNumber = 2,
						SpindleType = EnumSpindleType.Tool
					}
				});
			}
		}

		/// <summary>
		/// Obtient la liste des groupes synchronisés
		/// </summary>
		public override IList<SynchronizedGroup> SynchronizedGroups
		{
			// Builds two synchronized-code groups on first read and caches them.
			get
			{
				if (m_SynchronizedGroups == null)
				{
					// The field must be assigned before the Add calls below, because those calls
					// read this same property. With the field already non-null, that inner read
					// returns it directly; if the order were swapped, each read would re-enter
					// this branch without end.
					m_SynchronizedGroups = new List<SynchronizedGroup>();

					// This group lists G92, G28 and G53 once for each path, with CanRenumber false
					// and SameCode true.
					SynchronizedGroup sgroup = new SynchronizedGroup()
					{
						CanRenumber = false,
						SameCode = true,
						SynchronizedType = EnumSynchronizedCodeType.ESCT_ENDING,
						SynchroStepEnd = true
					};

					sgroup.SynchronizedCodes = new ObservableCollection<SynchronizedCode>()
					{
						new SynchronizedCode() { PathNumber = 1, Code = "G92" },
						new SynchronizedCode() { PathNumber = 2, Code = "G92" },

						new SynchronizedCode() { PathNumber = 1, Code = "G28" },
						new SynchronizedCode() { PathNumber = 2, Code = "G28" },

						new SynchronizedCode() { PathNumber = 1, Code = "G53" },
						new SynchronizedCode() { PathNumber = 2, Code = "G53" }
					};

					// The Add goes through the property, not the field, which only works because
					// the field was set just above.
					SynchronizedGroups.Add(sgroup);

					// The second group has the same flags, except that CanRenumber is true.
					sgroup = new SynchronizedGroup()
					{
						CanRenumber = true,
						SameCode = true,
						SynchronizedType = EnumSynchronizedCodeType.ESCT_ENDING,
						SynchroStepEnd = true
					};

					// This group holds the N code for each of the two paths.
					sgroup.SynchronizedCodes = new ObservableCollection<SynchronizedCode>()
					{
						new SynchronizedCode() { PathNumber = 1, Code = "N" },
						new SynchronizedCode() { PathNumber = 2, Code = "N" }
					};

					SynchronizedGroups.Add(sgroup);
				}
				// Later reads skip the whole block and return the cached list, including any
				// groups callers have added.
				return m_SynchronizedGroups;
			}
		}

		/// <summary>
		/// Obtient la liste des systèmes d'outils
		/// </summary>
		public override IList<ToolSystem> ToolSystems
		{
			// Four tool systems are cached on first read: identifiers 1 and 2 on path 1, and 5 and
			// 6 on path 2. Positions refer to them by Identifier.
			get
			{
				return m_ToolSystems ?? (m_ToolSystems = new List<ToolSystem>()
				{
					new ToolSystem()
					{
						// Identifiers are not consecutive (1, 2, 5, 6), so code should look tool
						// systems up by Identifier rather than by list index.
						Identifier = 1,
						Type = EnumToolSystemType.TST_TOOLHOLDER_8REV,
						DisplayGroup = 1,
						DisplayPosition = 1,
						ImagePath = @"..\TISIS.Machine.SwissGT320\Resources\chariot_1.png",
						Description = "Chariot 1",
						PathNumber = 1
					},
					new ToolSystem()
					{
						Identifier = 2,
						Type = EnumToolSystemType.TST_TOOLHOLDER_8REV,
						DisplayGroup = 2,
						DisplayPosition = 2,
						ImagePath = @"..\TISIS.Machine.SwissGT320\Resources\chariot_2.png",
						Description = "Chariot 2",
						PathNumber = 1
					},
					new ToolSystem()
					{
						Identifier = 5,
						Type = EnumToolSystemType.TST_TOOLHOLDER_8REV,
						DisplayGroup = 4,
						DisplayPosition = 1,
						ImagePath = @"..\TISIS.Machine.SwissGT320\Resources\chariot_5.png",
						Description = "Chariot 5",
						PathNumber = 2
					},
					new ToolSystem()
					{
						Identifier = 6,
						Type = EnumToolSystemType.TST_TOOLHOLDER_8REV,
						DisplayGroup = 5,
						DisplayPosition = 2,
						ImagePath = @"..\TISIS.Machine.SwissGT320\Resources\chariot_6.png",
						Description = "Chariot 6",
						PathNumber = 2
					}
				});
			}
		}

		/// <summary>
		/// Obtient le type de la machine pour le DNCLIB.
		/// </summary>
		public override Obnotec.DNCLib.EnumMachineType DncLibMachineType
		{
			// Machine type reported to DNCLib.
			get { return Obnotec.DNCLib.EnumMachineType.SWISSGT32_6; }
		}

		/// <summary>
		/// Obtient le modèle de machine avec un template pour TISIS.MachineBackend.
		/// </summary>
		public override EnumMachineTemplates EnumMachineTemplate
		{
			// Template value used by TISIS.MachineBackend.
			get { return EnumMachineTemplates.GT32_6; }
		}

		/// <summary>
		/// Obtient le type de machine pour l'API Torno Remote Interface
		/// </summary>
		public override EnumMachineType TRIMachineType
		{
			// Machine type reported to the Torno Remote Interface API.
			get { return EnumMachineType.GT32_6; }
		}

		/// <summary>
		/// Obtient le sous-type de la machine parente pour le DNCLIB.
		/// </summary>
		public override Obnotec.DNCLib.EnumMachineSubtype ParentMachineSubtype
		{
			// Returns None, meaning no parent subtype is reported.
			get { return Obnotec.DNCLib.EnumMachineSubtype.None; }
		}

		/// <summary>
		/// Obtient le sous-type de la machine pour le DNCLIB.
		/// </summary>
		public override Obnotec.DNCLib.EnumMachineSubtype MachineSubtype
		{
			get
			{
				// DNCLib subtype reported for this machine.
				return Obnotec.DNCLib.EnumMachineSubtype.SwissGT32_6Base;
			}
		}

		/// <summary>
		/// Obtient la valeur indiquant s'il s'agit de la machine par défaut.
		/// </summary>
		public override bool DefaultMachine
		{
			// This machine is not reported as the default machine.
			get { return false; }
		}

		/// <summary>
		/// Obtient la famille de la machine
		/// </summary>
		public override EnumMachineFamily MachineFamily
		{
			// Puts the machine in the SwissGT family.
			get { return EnumMachineFamily.SwissGT; }
		}

		/// <summary>
		/// Obtient l'ID de licence de customisation Mastercam (0 si la custom n'existe pas ou n'est pas disponible dans le BusinessFamily de la licence en cours).
		/// </summary>
		public override int MastercamBusinessFamilyLicense
		{
			// Returns 0, which the summary defines as no Mastercam customization being available.
			get { return 0; }
		}

		/// <summary>
		/// Obtient l'identifiant de la machine dans Mastercam.
		/// </summary>
		public override int MastercamId
		{
			// Returns 0 as the Mastercam identifier.
			get { return 0; }
		}

		/// <summary>
		/// Obtient le diamètre de travail par défaut pour la CAxis.
		/// </summary>
		public override double DefaultWorkingDiameterCAxis
		{
			// The default C-axis working diameter is 0.
			get { return 0; }
		}

		/// <summary>
		/// Obtient le temps d'échantillonage d'enregistrement dans la table
		/// </summary>
		public override double TableSamplingTime
		{
			// Sampling time used when recording into the table.
			get { return 0.008; }
		}

		/// <summary>
		/// Obtient l'accélération globale pour un mouvement de travail.
		/// </summary>
		public override double Acceleration
		{
			// Global working acceleration. SuperExactStopAcceleration reads this value.
			get { return 2500; }
		}

		/// <summary>
		/// Obtient l'accélération globale pour les mouvements d'arrêt précis (G09, G61).
		/// </summary>
		public override double SuperExactStopAcceleration
		{
			// Returns Acceleration instead of a separate constant, so changing Acceleration to
			// 3000 would also make exact-stop moves report 3000.
			get { return this.Acceleration; }
		}

		/// <summary>
		/// Obtient l'accélération angulaire globale maximum.
		/// </summary>
		public override double MaxAngularAcceleration
		{
			// Maximum global angular acceleration, 1000.
			get { return 1000; }
		}

		/// <summary>
		/// Obtient la vitesse angulaire globale maximum.
		/// </summary>
		public override double MaxAngularSpeed
		{
			// Maximum global angular speed, 100.
			get { return 100; }
		}

		/// <summary>
		/// Obtient la tolérance des accostages en mode continu.
		/// </summary>
		public override double ChordToleranceContinuousMode
		{
			// Approach tolerance in continuous mode, 0.01.
			get { return 0.01; }
		}

		/// <summary>
		/// Obtient la tolérance de corde G66/G46 par défaut en mode continu en mm 
		/// </summary>
		public override double ToleranceContinuousMode
		{
			// Default G66/G46 chord tolerance in continuous mode, 0.01 mm according to the
			// summary.
			get { return 0.01; }
		}

		/// <summary>
		/// Obtient l'angle max en mode continu
		/// </summary>
		public override double MaximalAngleContinuousMode
		{
			// Maximum angle in continuous mode, 175.
			get { return 175; }
		}

		/// <summary>
		/// Obtient la référence du modèle dans le post-processeur
		/// </summary>
		public override EnumPostProcessor PostProcessor
		{
			// Selects the IsoOutput post-processor model.
			get { return EnumPostProcessor.IsoOutput; }
		}

		/// <summary>
		/// Obtient les canaux
		/// </summary>
		public override IList<Channel> Channels
		{
			// Two channels are cached on first read, one per path.
			get
			{
				return m_Channels ?? (m_Channels = new List<Channel>()
				{
					new Channel()
					{
						// MaterialSpindleName and LastSpindleNumber must match a material
						// spindle's Name and Number in Spindles: channel 1 uses S1 and 1, and
						// channel 2 uses S4 and 4.
						ChannelNumber = 1,
						MaterialSpindleName = "S1",
						LastSpindleNumber = 1
					},
					new Channel()
					{
						ChannelNumber = 2,
						MaterialSpindleName = "S4",
						LastSpindleNumber = 4
					}
				});
			}
		}

		/// <summary>
		/// Obtient la liste des codes M par canal
		/// </summary>
		public override IDictionary<long, List<MCodeChannel>> MCodes
		{
			// The M-code table comes from InitializeMCodes on the first read and is cached in
			// m_MCodes, so later reads do not call it again.
			get { return m_MCodes ?? (m_MCodes = this.InitializeMCodes()); }
		}

		/// <summary>
		/// Obtient une liste de variable machine.
		/// </summary>
		public override IDictionary<int, double> MachineVariables
		{
			// The machine variables come from InitMachineVariables on the first read and are
			// cached in m_MachineVariables.
			get { return m_MachineVariables ?? (m_MachineVariables = this.InitMachineVariables()); }
		}

		/// <summary>
		/// Liste des points de references pièces par canal ISO.
		/// </summary>
		public override IList<ToolsReferencePointGeometry> ToolsReferencePointGeometries
		{
			// One reference point per channel is cached on first read. Both are at the origin (0,
			// 0, 0).
			get
			{
				return m_ToolsReferencePointGeometries ?? (m_ToolsReferencePointGeometries = new List<ToolsReferencePointGeometry>()
				{
					new ToolsReferencePointGeometry()
					{
						OriginX = 0,
						OriginY = 0,
						OriginZ = 0,
						Channel = 1
					},
					new ToolsReferencePointGeometry()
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
		/// Obtient le nom du fichier AML.
		/// </summary>
		public override string MachineTreeFileName
		{
			// Returns null, so there is no AML file name; callers must handle a null name.
			get { return null; }
		}

		/// <summary>
		/// Obtient le temps d'appel d'un outil
		/// </summary>
		public override double ToolCallTime
		{
			// Time counted for one tool call, 0.14.
			get { return 0.14; }
		}

		/// <summary>
		/// Obtient une valeur indiquant si la matière avance de droite à gauche
		/// </summary>
		public override bool IsRightToLeftMaterial
		{
			// Material is not treated as advancing from right to left.
			get { return false; }
		}

		/// <summary>
		/// Obtient la liste des  collisions check
		/// </summary>
		public override System.Collections.Generic.List<CollisionCheck> CollisionChecks
		{
			// Four collision rules are cached on first read. Each Formula receives a lookup of
			// axis values keyed by the UsualName strings listed in Axes. It returns true only when
			// every condition holds at once, and Error = true marks each result as an error.
			get { return m_CollisionChecks ?? (m_CollisionChecks = new List<CollisionCheck>()
			{
				new CollisionCheck()
				{
					// Example: C1 = 200, Y2 = −30 and Z2 = 100 meet all three conditions, so the
					// rule fires. Changing Y2 to −45 fails the Y2 > −40 test, and the rule returns
					// false.
					Name = "Collision_Y2_Cobroche_X2",
					Axes = new List<string>(new [] { "C1", "Y2", "Z2" }),
					Error = true,
					Formula = (dicval) =>
					{
						// All three comparisons are strict, so values exactly at 185, −40 or 214
						// do not trigger the rule.
						if (dicval["C1"] > 185 && dicval["Y2"] > -40 && dicval["Z2"] < 214)
						{
							return true;
						}

						return false;
					}
				},
				new CollisionCheck()
				{
					Name = "Collision_X1_X2",
					Axes = new List<string>(new [] { "C1", "Z2" }),
					Error = true,
					Formula = (dicval) =>
					{
						// Only C1 and Z2 are checked. For example, C1 = 60 with Z2 = 40 fires,
						// while Z2 = 46 does not, because the test is strictly less than.
						if (dicval["C1"] > 52.5 && dicval["Z2"] < 46)
						{
							return true;
						}

						return false;
					}
				},
				new CollisionCheck()
				{
					Name = "Collision_X2_Y1",
					Axes = new List<string>(new [] { "C1", "Y2", "Z2" }),
					Error = true,
					Formula = (dicval) =>
					{
						// C1 can reach at most 390 and Y2 can go down only to −60.5, so this rule
						// can fire only for C1 between 368 and 390 with Y2 between −60.5 and −57,
						// while Z2 is below 289.
						if (dicval["C1"] > 368 && dicval["Y2"] < -57 && dicval["Z2"] < 289)
						{
							return true;
						}

						return false;
					}
				},
				new CollisionCheck()
				{
					Name = "Collision_Y1_Y2",
					Axes = new List<string>(new [] { "C1", "Z2" }),
					Error = true,
					Formula = (dicval) =>
					{
						// This rule fires once C1 passes 383.5, close to C1's 390 limit, while Z2
						// is below 338. For example, C1 = 385 with Z2 = 300 returns true.
						if (dicval["C1"] > 383.5 && dicval["Z2"] < 338)
						{
							return true;
						}

						return false;
					}
				}
			}); }
		}

		#endregion
	}
}

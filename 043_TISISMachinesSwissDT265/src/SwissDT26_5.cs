/*
 * Describes one machine to the analyzer: its axes, spindles, tool systems and positions, drawing
 * locations, synchronized codes, feature flags and licence and type identifiers. The class is
 * exported through MEF as an IMachine and overrides MachineBase members. Most list properties
 * build their list on first read and cache it in a base-class field, so later reads return the
 * same instance. Positions and ToolSystems share one builder, so reading either property fills
 * both. InitializeAxesSpindlesMachineDefinition reads Axes and Spindles and groups them into one
 * channel per path number, keyed by name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.ArticleRules;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDT26_5;
using ISOTextEditor.Data;
using Obnotec.DNCLib;
using SolroTro.ServiceInterface.DataModel.MachineInfos;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26_5;
using Obnotec.TISIS.Common.License;
using Position = Obnotec.TISIS.Database.Position;

namespace TISIS.Machines.SwissDT26_5
{
	/// <summary>
	/// The MEF Export attribute lets a composition container discover this class as an IMachine
	/// without a direct reference; the public parameterless constructor is what the container calls
	/// to create it.
	/// </summary>
	[Export(typeof(IMachine))]
	public class SwissDT26_5 : MachineBase
	{
		public SwissDT26_5()
			: base()
        {
        }

		#region Properties
        /// <summary>
        /// Two groups, each pairing the same code on path 1 and path 2, so the editor can treat the
        /// two occurrences as matching points between the paths.
        /// </summary>
        public override IList<ISOTextEditor.Data.SynchronizedGroup> SynchronizedGroups
        {
            get
            {
                // The field is assigned before the groups are added. The Add calls below go
                // through this same property, and they only work because the second read finds the
                // field already set and returns the list being filled instead of starting over.
                if (m_SynchronizedGroups == null)
                {
                    m_SynchronizedGroups = new List<ISOTextEditor.Data.SynchronizedGroup>();
   
                    ISOTextEditor.Data.SynchronizedGroup synchronizedGroup;

                    // CanRenumber false and SameCode false are set identically on both groups;
                    // only the code in SynchronizedCodes differs between them.
                    synchronizedGroup = new ISOTextEditor.Data.SynchronizedGroup()
                    {
                        CanRenumber = false,
                        SameCode = false,
                        SynchronizedType = ISOTextEditor.Data.EnumSynchronizedCodeType.COUNTER
                    };

                    // Each group holds exactly one code per path, here path 1 and path 2, and no
                    // other path numbers appear in this class.
                    synchronizedGroup.SynchronizedCodes = new System.Collections.ObjectModel.ObservableCollection<ISOTextEditor.Data.SynchronizedCode>()
                    {
                        new ISOTextEditor.Data.SynchronizedCode()
                        {
                            PathNumber = 1,
                            Code = "M0026"
                        },
                        new ISOTextEditor.Data.SynchronizedCode()
                        {
                            PathNumber = 2,
                            Code = "M0026"
                        }
                    };
                    // Same list as m_SynchronizedGroups, reached through the getter, as explained
                    // above.
                    SynchronizedGroups.Add(synchronizedGroup);


                    // Second group, built with the same settings as the first; only the code
                    // differs.
                    synchronizedGroup = new ISOTextEditor.Data.SynchronizedGroup()
                    {
                        CanRenumber = false,
                        SameCode = false,
                        SynchronizedType = ISOTextEditor.Data.EnumSynchronizedCodeType.COUNTER
                    };

                    synchronizedGroup.SynchronizedCodes = new System.Collections.ObjectModel.ObservableCollection<ISOTextEditor.Data.SynchronizedCode>()
                    {
                        new ISOTextEditor.Data.SynchronizedCode()
                        {
                            PathNumber = 1,
                            Code = "G0061"
                        },
                        new ISOTextEditor.Data.SynchronizedCode()
                        {
                            PathNumber = 2,
                            Code = "G0061"
                        }
                    };
                    // After this call the cached list holds two groups, and no later read rebuilds
                    // it.
                    SynchronizedGroups.Add(synchronizedGroup);
                }
                return m_SynchronizedGroups;
            }
        }

		/// <summary>
		/// Thirteen named locations, each with a rectangle given as a top-left corner plus width
		/// and height, in the coordinate space of the image they are drawn on.
		/// </summary>
		public override IList<Location> Locations
		{
			get
			{
				if (m_Locations == null)
				{
					// The last three entries have a zero rectangle. They exist as named choices
					// but have no area to draw.
					m_Locations = new List<Location>
					{
						new Location { LocationReference = "Guide canon", LocationDescription = "Guide canon - pince auxiliaire - Outil non emporté" , LocationDrawX = 45, LocationDrawY = 96, WidthRectangle = 277, HeightRectangle = 120},
						new Location { LocationReference = "Pince broche porte-barre", LocationDescription = "Pince broche porte-barre - Outil non emporté" , LocationDrawX = 452, LocationDrawY = 273, WidthRectangle = 329, HeightRectangle = 67},
						new Location { LocationReference = "Bloc Revolver 0 face canon",LocationDescription = "Bloc Revolver 0 face canon - Outil non emporté" , LocationDrawX = 445, LocationDrawY = 401, WidthRectangle = 613, HeightRectangle = 174},
						new Location { LocationReference = "Bloc Revolver 0 face reprise", LocationDescription = "Bloc Revolver 0 face reprise - Outil non emporté" , LocationDrawX = 391, LocationDrawY = 601, WidthRectangle = 556, HeightRectangle = 126},
						new Location { LocationReference = "Bloc Revolver 1 face canon", LocationDescription = "Bloc Revolver 1 face canon - Outil non emporté" , LocationDrawX = 143, LocationDrawY = 809, WidthRectangle = 336, HeightRectangle = 103},
						new Location { LocationReference = "Bloc Revolver 1 face reprise", LocationDescription = "Bloc Revolver 1 face reprise - Outil non emporté" , LocationDrawX = 359, LocationDrawY = 782, WidthRectangle = 392, HeightRectangle = 130},
						new Location { LocationReference = "Bloc Revolver 2 face canon", LocationDescription = "Bloc Revolver 2 face canon - Outil non emporté" , LocationDrawX = 281, LocationDrawY = 957, WidthRectangle = 252, HeightRectangle = 141},
						new Location { LocationReference = "Bloc Revolver 2 face reprise", LocationDescription = "Bloc Revolver 2 face reprise - Outil non emporté" , LocationDrawX = 497, LocationDrawY = 999, WidthRectangle = 344, HeightRectangle = 193},
						new Location { LocationReference = "Bloc Revolver Y", LocationDescription = "Bloc Revolver Y - Outil non emporté", LocationDrawX = 497, LocationDrawY = 1069, WidthRectangle = 169, HeightRectangle = 130},
						new Location { LocationReference = "Broche Porte-barre", LocationDescription = "Broche Porte-barre - Outil non emporté de 1 à 52", LocationDrawX = 741, LocationDrawY = 21, WidthRectangle = 337, HeightRectangle = 122},
						new Location { LocationReference = "Emplacement 11", LocationDescription = "Emplacement 11", LocationDrawX = 0, LocationDrawY = 0, WidthRectangle = 0, HeightRectangle = 0},
						new Location { LocationReference = "Emplacement 12", LocationDescription = "Emplacement 12", LocationDrawX = 0, LocationDrawY = 0, WidthRectangle = 0, HeightRectangle = 0},
						new Location { LocationReference = "Emplacement 13", LocationDescription = "Emplacement 13", LocationDrawX = 0, LocationDrawY = 0, WidthRectangle = 0, HeightRectangle = 0},
					};
				}
				return m_Locations;
			}
		}

		/// <summary>
		/// Four key/value pairs, built once and cached like the other lists.
		/// </summary>
		public override IList<MachineParameter> MachineParameters
		{
			get
			{
				if (m_MachineParameters == null)
				{
					m_MachineParameters = new List<MachineParameter>
					{
						new MachineParameter { Key = "ParameterKey1", Value = "ParameterValue1" },
						new MachineParameter { Key = "ParameterKey2", Value = "ParameterValue2" },
						new MachineParameter { Key = "ParameterKey3", Value = "ParameterValue3" },
						new MachineParameter { Key = "ParameterKey4", Value = "ParameterValue4" }
					};
				}
				return m_MachineParameters;
			}
		}

		/// <summary>
		/// If the field is null, ComputeToolSystemsandPositionsData fills both m_Positions and
		/// m_ToolSystems. A later ToolSystems read therefore returns the tool systems that the
		/// returned positions already point to.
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
		/// Mirrors Positions. Whichever property is read first triggers the shared builder, which
		/// keeps the two lists consistent with each other.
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

		/// <summary>
		/// Four spindles, two per path: S1 and S2 on path 1, S3 and S4 on path 2. List order is not
		/// path order. Names must stay unique within a path, because
		/// InitializeAxesSpindlesMachineDefinition uses them as dictionary keys.
		/// </summary>
		public override IList<Spindle> Spindles
		{
			get
			{
				if (m_Spindles == null)
				{
					m_Spindles = new List<Spindle>
					{
						new Spindle()
						{
							// All four spindles share the same 0 to 5500 speed range; only the
							// names and the path number differ.
							UsualName="S1",
							Name="S1",
                            MinimumRotationSpeed = 0.0,
						    MaximumRotationSpeed = 5500.0,
                            PathNumber=1
						},
						new Spindle()
						{
							UsualName="S3",
							Name="S3",
                            MinimumRotationSpeed = 0.0,
						    MaximumRotationSpeed = 5500.0,
                            PathNumber=2
						},
						new Spindle()
						{
							UsualName="S2",
							Name="S2",
                            MinimumRotationSpeed = 0.0,
						    MaximumRotationSpeed = 5500.0,
                            PathNumber=1
						},
						new Spindle()
						{
							UsualName="S4",
							Name="S4",
                            MinimumRotationSpeed = 0.0,
						    MaximumRotationSpeed = 5500.0,
                            PathNumber=2
						}
					};
				}
				return m_Spindles;
			}
		}

		public override IList<Axis> Axes
		{
			get
			{
				if (m_Axes == null)
				{
					// Every axis has a 0 to 100 travel and a program reference of 100. Names and
					// incremental names must be unique within a path, because Name becomes a
					// dictionary key in the channel definition. U appears twice, as U1 on path 1
					// and U2 on path 2.
					m_Axes = new List<Axis>
					{
						new Axis()
						{
							// Only X1 and X2 are diameter axes. Each path has one OUTPUT, one
							// INPUT and one INOUT axis, and path 1 axes are POSITIVE while path 2
							// axes are NEGATIVE.
							Type=EnumAxisType.OUTPUT,
							Direction=EnumAxisDirection.POSITIVE,
							UsualName="X1",
							Name="X1",
							ReferenceProgram = 100.0,
							ReferenceMachine = 0.0,
							LimitPositionMin = 0.0,
							LimitPositionMax = 100.0,
							RapidFeedSpeed = 1000.0,
							IsDiameterAxis=true,
							PathNumber=1,
                            IncrementalName="U1"
						},
						new Axis()
						{
							Type=EnumAxisType.INPUT,
							Direction=EnumAxisDirection.NEGATIVE,
							UsualName="Y2",
							Name="Y2",
							ReferenceProgram = 100.0,
							ReferenceMachine = 0.0,
							LimitPositionMin = 0.0,
							LimitPositionMax = 100.0,
							RapidFeedSpeed = 1000.0,
							IsDiameterAxis=false,
							PathNumber=2,
                            IncrementalName="V2"
						},
						new Axis()
						{
							Type=EnumAxisType.INPUT,
							Direction=EnumAxisDirection.POSITIVE,
							UsualName="C1",
							Name="C1",
							ReferenceProgram = 100.0,
							ReferenceMachine = 0.0,
							LimitPositionMin = 0.0,
							LimitPositionMax = 100.0,
							RapidFeedSpeed = 1000.0,
							IsDiameterAxis=false,
							PathNumber=1,
                            IncrementalName="H1"
						},
						new Axis()
						{
							Type=EnumAxisType.OUTPUT,
							Direction=EnumAxisDirection.NEGATIVE,
							UsualName="X2",
							Name="X2",
							ReferenceProgram = 100.0,
							ReferenceMachine = 0.0,
							LimitPositionMin = 0.0,
							LimitPositionMax = 100.0,
							RapidFeedSpeed = 1000.0,
							IsDiameterAxis=true,
							PathNumber=2,
                            IncrementalName="U2"
						},
						new Axis()
						{
							Type=EnumAxisType.INOUT,
							Direction=EnumAxisDirection.POSITIVE,
							UsualName="Y1",
							Name="Y1",
							ReferenceProgram = 100.0,
							ReferenceMachine = 0.0,
							LimitPositionMin = 0.0,
							LimitPositionMax = 100.0,
							RapidFeedSpeed = 1000.0,
							IsDiameterAxis=false,
							PathNumber=1,
                            IncrementalName="V1"
						},
						new Axis()
						{
							Type=EnumAxisType.INOUT,
							Direction=EnumAxisDirection.NEGATIVE,
							UsualName="Z2",
							Name="Z2",
							ReferenceProgram = 100.0,
							ReferenceMachine = 0.0,
							LimitPositionMin = 0.0,
							LimitPositionMax = 100.0,
							RapidFeedSpeed = 1000.0,
							IsDiameterAxis=false,
							PathNumber=2,
                            IncrementalName="W2"
						}
					};
				}
				return m_Axes;
			}
		}

		/// <summary>
		/// Only two functionalities appear in the dictionary, both set to true. Any other
		/// EnumFunctionalitiesType value is absent, not false, so a lookup with the indexer would
		/// throw for it.
		/// </summary>
		public override IDictionary<EnumFunctionalitiesType, bool> MachineFunctionalities
		{
			get
			{
				if (m_MachineFunctionalities == null)
				{
					m_MachineFunctionalities = new Dictionary<EnumFunctionalitiesType, bool>
					{
						{ EnumFunctionalitiesType.MULTIPASSES_MACHINING, true },
						{ EnumFunctionalitiesType.SECOND_SPINDLE_SYNCHRONIZATION, true }
					};
				}
				return m_MachineFunctionalities;
			}
		}

		/// <summary>
		/// Cached empty list. Callers get a non-null list they can iterate or add to.
		/// </summary>
		public override IList<PresetterFormula> PresetterFormulas
		{
			get
			{
				if (m_PresetterFormulas == null)
				{
					m_PresetterFormulas = new List<PresetterFormula>();
				}
				return m_PresetterFormulas;
			}
		}

		/// <summary>
		/// Identifier used on the Obnotec.DNCLib side, kept separate from TRIMachineType and
		/// MachineType because each enum belongs to a different library.
		/// </summary>
		public override Obnotec.DNCLib.EnumMachineType DncLibMachineType 
		{
			get { return Obnotec.DNCLib.EnumMachineType.TISIS_ISOAnalyzer_Plugin_Obnotec_SwissDT26_5; }
		}

        public override SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType TRIMachineType
        {
            get { return SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.Obnotec_SwissDT26_5; }
        }

		/// <summary>
		/// Parent and machine type both return the same SwissDT26_5 value, so this machine is its
		/// own parent in the EnumSubMachineType hierarchy.
		/// </summary>
		public override EnumSubMachineType ParentMachineType
		{
			get { return EnumSubMachineType.SwissDT26_5; }
		}

		public override EnumSubMachineType MachineType { get { return EnumSubMachineType.SwissDT26_5; } }

		/// <summary>
		/// Not cached. Each read creates a new SwissDT26_5ISO, and through FeatureManagement a new
		/// FeaturesManagementSwissDT26_5 as well, so two reads give two separate language objects.
		/// </summary>
		public override ILanguage Language
		{
			get
			{
				return new SwissDT26_5ISO(ManufacturerKey, FeatureManagement); 
			}
		}

		/// <summary>
		/// Built once and cached in m_ArticleRules, unlike Language, so every caller shares the
		/// same rules instance.
		/// </summary>
		public override ArticleRulesBase ArticleRules
		{
			get
			{
				if (m_ArticleRules == null)
				{
					m_ArticleRules = new DT26_5ArticleRules();
				}
				return m_ArticleRules;
			}
		}

		public override EnumLicenseOptions LicenseOption
		{
			get { return EnumLicenseOptions.SwissDT26_5; }
        }

        /// <summary>
        /// Always false for this machine.
        /// </summary>
        public override bool IsExistingMachine
        {
            get { return false; }
        }

        /// <summary>
        /// Returns a new instance on every read, so any state a caller puts on it is not seen
        /// through a later read.
        /// </summary>
        public override FeaturesManagementBase FeatureManagement
        {
            get { return new FeaturesManagementSwissDT26_5(); }
        }
		#endregion

		#region Methods

        /// <summary>
        /// Positions et systèmes d'outils normaux DT26/5
        /// </summary>
        protected override void ComputeToolSystemsandPositionsData()
        {
            // Tool systems are created first because every Position below points to one of them by
            // index. Index 0 is display group 1 on path 1, and index 1 is display group 2 on path
            // 2.
            m_ToolSystems = new System.Collections.Generic.List<ToolSystem>
            {
                 new ToolSystem() { DisplayGroup = 1, DisplayPosition = 0, ImagePath = @"/TISIS;component/Resources/Images/SwissDT26_5/ToolSystem_3_52.jpg", Description=@"Bloc de perçage 1 sur DT26/5", PathNumber=1 },
                 new ToolSystem() { DisplayGroup = 2, DisplayPosition = 4, ImagePath = @"/TISIS;component/Resources/Images/SwissDT26_5/ToolSystem_3_52.jpg", Description=@"Bloc de perçage 2 sur DT26/5", PathNumber=2 },
            };

            // XCorner steps by the 120-pixel width for each display slot, that is (DisplayPosition
            // - 1) * 120; for example, DisplayPosition 3 gives XCorner 240. Position numbers such
            // as 1, 4, 7 and 9 occur under both tool systems, so a number only identifies a slot
            // together with its ToolSystem.
            m_Positions = new System.Collections.Generic.List<Position>
            {
                //Group 1 - Revolver 0 à canon
                new Position() { Number=1, Description=@"Canon Revolver0 Pos 1", ToolSystem=m_ToolSystems[0], DisplayPosition = 1, Height = 120, Width = 120, YCorner = 0, XCorner = 0, MachineCoordinateX = 0.0, MachineCoordinateY = 0.0, MachineCoordinateZ = 0.0 },
                new Position() { Number=4, Description=@"Canon Revolver0 Pos 4", ToolSystem=m_ToolSystems[0], DisplayPosition = 2, Height = 120, Width = 120, YCorner = 0, XCorner = 120, MachineCoordinateX = 0.0, MachineCoordinateY = 0.0, MachineCoordinateZ = 0.0 },
                new Position() { Number=7, Description=@"Canon Revolver0 Pos 7", ToolSystem=m_ToolSystems[0], DisplayPosition = 3, Height = 120, Width = 120, YCorner = 0, XCorner = 240, MachineCoordinateX = 0.0, MachineCoordinateY = 0.0, MachineCoordinateZ = 0.0 },
                new Position() { Number=9, Description=@"Canon Revolver0 Pos 9", ToolSystem=m_ToolSystems[0], DisplayPosition = 4, Height = 120, Width = 120, YCorner = 0, XCorner = 360, MachineCoordinateX = 0.0, MachineCoordinateY = 0.0, MachineCoordinateZ = 0.0 },
                new Position() { Number=12, Description=@"Canon Revolver0 Pos 12", ToolSystem=m_ToolSystems[0], DisplayPosition = 5, Height = 120, Width = 120, YCorner = 0, XCorner = 480, MachineCoordinateX = 0.0, MachineCoordinateY = 0.0, MachineCoordinateZ = 0.0 },
                new Position() { Number=16, Description=@"Canon Revolver0 Pos 16", ToolSystem=m_ToolSystems[0], DisplayPosition = 6, Height = 120, Width = 120, YCorner = 0, XCorner = 600, MachineCoordinateX = 0.0, MachineCoordinateY = 0.0, MachineCoordinateZ = 0.0 },
                new Position() { Number=17, Description=@"Canon Revolver0 Pos 17", ToolSystem=m_ToolSystems[0], DisplayPosition = 7, Height = 120, Width = 120, YCorner = 0, XCorner = 720, MachineCoordinateX = 0.0, MachineCoordinateY = 0.0, MachineCoordinateZ = 0.0 },
                new Position() { Number=18, Description=@"Canon Revolver0 Pos 18", ToolSystem=m_ToolSystems[0], DisplayPosition = 8, Height = 120, Width = 120, YCorner = 0, XCorner = 840, MachineCoordinateX = 0.0, MachineCoordinateY = 0.0, MachineCoordinateZ = 0.0 },
                new Position() { Number=19, Description=@"Canon Revolver0 Pos 19", ToolSystem=m_ToolSystems[0], DisplayPosition = 9, Height = 120, Width = 120, YCorner = 0, XCorner = 960, MachineCoordinateX = 0.0, MachineCoordinateY = 0.0, MachineCoordinateZ = 0.0 },

                //Group 2 - Revolver 0 à reprise
                new Position() { Number=1, Description=@"Reprise Revolver0 Pos 1", ToolSystem=m_ToolSystems[1], DisplayPosition = 1, Height = 120, Width = 120, YCorner = 0, XCorner = 0, MachineCoordinateX = 0.0, MachineCoordinateY = 0.0, MachineCoordinateZ = 0.0 },
                new Position() { Number=4, Description=@"Reprise Revolver0 Pos 4", ToolSystem=m_ToolSystems[1], DisplayPosition = 2, Height = 120, Width = 120, YCorner = 0, XCorner = 120, MachineCoordinateX = 0.0, MachineCoordinateY = 0.0, MachineCoordinateZ = 0.0 },
                new Position() { Number=7, Description=@"Reprise Revolver0 Pos 7", ToolSystem=m_ToolSystems[1], DisplayPosition = 3, Height = 120, Width = 120, YCorner = 0, XCorner = 240, MachineCoordinateX = 0.0, MachineCoordinateY = 0.0, MachineCoordinateZ = 0.0 },
                new Position() { Number=9, Description=@"Reprise Revolver0 Pos 9", ToolSystem=m_ToolSystems[1], DisplayPosition = 4, Height = 120, Width = 120, YCorner = 0, XCorner = 360, MachineCoordinateX = 0.0, MachineCoordinateY = 0.0, MachineCoordinateZ = 0.0 },

            };

            //Creation des relations et des positions attribuées à chaque système d'outil.
            foreach (var toolSystem in ToolSystems)
            {
                // Reading ToolSystems here returns m_ToolSystems, which is already set, so the
                // builder does not run again. ReferenceEquals matches each position to its tool
                // system by identity, which gives the first system its nine positions and the
                // second its four.
                toolSystem.Positions = new List<Position>(from position in m_Positions where ReferenceEquals(position.ToolSystem, toolSystem) select position);
            }
        }

        /// <summary>
        /// Reads Axes and Spindles through their properties, so both lists are built before
        /// grouping. With the lists in this class, channel 1 gets X1, C1, Y1, S1 and S2, and
        /// channel 2 gets Y2, X2, Z2, S3 and S4.
        /// </summary>
        protected override void InitializeAxesSpindlesMachineDefinition()
        {
            // A fresh definition on each call; any channels from an earlier call are discarded,
            // not merged.
            m_MachineDefinition = new MachineDefinition();

            foreach (var item in Axes)
            {
                Channel channel;
                // A channel is created the first time a path number is seen, so channel creation
                // follows the path order of the Axes list, here path 1 then path 2.
                if (!m_MachineDefinition.Channels.ContainsKey((int)item.PathNumber))
                {
                    channel = new Channel() { ChannelNumber = (int)item.PathNumber };

                    m_MachineDefinition.Channels.Add(item.PathNumber, channel);
                }

                // Looked up again after the optional insert, so the axis is added to the same
                // channel whether it existed already or was just created.
                channel = m_MachineDefinition.Channels[item.PathNumber];

                // Dictionary Add throws on a duplicate key, so two axes with the same Name on one
                // path would stop the definition here.
                channel.Axes.Add(item.Name, item);
            }

            // Spindles are added after axes and reuse channels the axes created; a spindle on a
            // path that has no axis would get a new channel.
            foreach (var item in Spindles)
            {
                Channel channel;
                if (!m_MachineDefinition.Channels.ContainsKey(item.PathNumber))
                {
                    channel = new Channel() { ChannelNumber = item.PathNumber };

                    m_MachineDefinition.Channels.Add(item.PathNumber, channel);
                }

                channel = m_MachineDefinition.Channels[item.PathNumber];

                // As with axes, a repeated spindle Name on the same path throws here.
                channel.Spindles.Add(item.Name, item);
            }
        }

		#endregion
	}
}

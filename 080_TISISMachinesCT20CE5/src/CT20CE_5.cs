/*
 * Describes one machine model to the host program: its axes, spindles, tool systems and positions,
 * drawing locations, parameters, synchronized codes, license option and machine-type identifiers.
 * The class is exported to MEF as an IMachine, and most lists are built on first read into
 * inherited fields, so later reads return the same cached instance. Tool systems and positions are
 * built together by one method, whichever getter runs first, and positions point at tool systems
 * by index, so the tool systems must exist first. InitializeAxesSpindlesMachineDefinition then
 * groups the cached axes and spindles into channels keyed by path number.
 */
using ISOTextEditor.Data;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.CT20CE_5;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.CT20CE_5;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.ArticleRules;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using Obnotec.TISIS.Common.License;
using SolroTro.ServiceInterface.DataModel.MachineInfos;

namespace TISIS.Machines.CT20CE_5
{
    /// <summary>
    /// MEF registers the class under the IMachine contract, so a composition container can find and
    /// create it through the parameterless constructor without a direct reference.
    /// </summary>
    [Export(typeof(IMachine))]
	public class CT20CE_5 : MachineBase
	{
		#region constructor

		/// <summary>
		/// Nothing is built here; each property fills its inherited backing field on its first read
		/// instead.
		/// </summary>
		public CT20CE_5()
		{
		}

		#endregion

		#region overriden properties

		public override ArticleRulesBase ArticleRules
		{
			get
			{
				// The ?? assignment builds the rules object once and hands the same instance to
				// every later caller.
				return m_ArticleRules ?? (m_ArticleRules = new CT20_5ArticleRules());
			}
		}

		public override IList<Axis> Axes
		{
			get
			{
				    // Seven axes over two paths: path 1 has Z, Y, X and C1, path 2 has Z, X and
				    // C2. Names repeat across paths (I601, I604, I610) but never within one path,
				    // which matters because InitializeAxesSpindlesMachineDefinition adds each axis
				    // to its path's channel with Name as the key.
				    return m_Axes ?? (m_Axes = new List<Axis>
				    {
				        new Axis
				        {
				            // The Z and X entries appear once per path with the same Name and
				            // IncrementalName but their own reference values and limits; for
				            // example Z spans 234 to 362 on path 1 and -3 to 623 on path 2.
				            Type = EnumAxisType.Translation,
				            Direction = EnumAxisDirection.Positive,
				            UsualName = "Z",
				            Name = "I601",
				            ReferenceMachine = 180,
				            ReferenceProgram = 20,
				            LimitPositionMin = 234,
				            LimitPositionMax = 362,
				            RapidFeedSpeed = 20000,
				            IsDiameterAxis = true,
				            PathNumber = 1,
				            IncrementalName = "#226"
				        },
				        new Axis
				        {
				            Type = EnumAxisType.Translation,
				            Direction = EnumAxisDirection.Inverted,
				            UsualName = "Y",
				            Name = "I602",
				            ReferenceMachine = -6,
				            ReferenceProgram = 0,
				            LimitPositionMin = -7.5,
				            LimitPositionMax = 333.5,
				            RapidFeedSpeed = 20000,
				            IsDiameterAxis = false,
				            PathNumber = 1,
				            IncrementalName = "#227"
				        },
				        new Axis
				        {
				            Type = EnumAxisType.Translation,
				            Direction = EnumAxisDirection.Concurrent,
				            UsualName = "X",
				            Name = "I604",
				            ReferenceMachine = 328,
				            ReferenceProgram = 0,
				            LimitPositionMin = 116.5,
				            LimitPositionMax = 328.5,
				            RapidFeedSpeed = 20000,
				            IsDiameterAxis = false,
				            PathNumber = 1,
				            IncrementalName = "#229"
				        },
				        new Axis
				        {
				            Type = EnumAxisType.Translation,
				            Direction = EnumAxisDirection.Positive,
				            UsualName = "Z",
				            Name = "I601",
				            ReferenceMachine = 0,
				            ReferenceProgram = 20,
				            LimitPositionMin = -3,
				            LimitPositionMax = 623,
				            RapidFeedSpeed = 20000,
				            IsDiameterAxis = true,
				            PathNumber = 2,
				            IncrementalName = "#226"
				        },
				        new Axis
				        {
				            Type = EnumAxisType.Translation,
				            Direction = EnumAxisDirection.Concurrent,
				            UsualName = "X",
				            Name = "I604",
				            ReferenceMachine = 241,
				            ReferenceProgram = 301,
				            LimitPositionMin = 30.5,
				            LimitPositionMax = 242.5,
				            RapidFeedSpeed = 20000,
				            IsDiameterAxis = false,
				            PathNumber = 2,
				            IncrementalName = "#229"
				        },
				        new Axis
				        {
				            Type = EnumAxisType.Rotation,
				            Direction = EnumAxisDirection.CB,
				            UsualName = "C1",
				            Name = "I610",
				            ReferenceMachine = 0,
				            ReferenceProgram = 0,
				            LimitPositionMin = 0,
				            LimitPositionMax = 0,
				            RapidFeedSpeed = 2880000,
				            IsDiameterAxis = false,
				            PathNumber = 1,
				            IncrementalName = "#235"
				        },
				        new Axis
				        {
				            Type = EnumAxisType.Rotation,
				            Direction = EnumAxisDirection.CB,
				            UsualName = "C2",
				            Name = "I610",
				            ReferenceMachine = 0,
				            ReferenceProgram = 0,
				            LimitPositionMin = 0,
				            LimitPositionMax = 0,
				            RapidFeedSpeed = 2880000,
				            IsDiameterAxis = false,
				            PathNumber = 2,
				            IncrementalName = "#235"
				        }
				    });
			}
		}

        /// <summary>
        /// A new features object is created on every read, unlike the cached lists, so two reads
        /// give two different instances.
        /// </summary>
        public override FeaturesManagementBase FeatureManagement
        {
            get { return new FeaturesManagementCT20CE_5(); }
        }

        public override bool IsExistingMachine
        {
            get
            {
                return true;
            }
        }

        public override ILanguage Language
		{
			// Each read builds a new language object and, through FeatureManagement, a new
			// features object as well; keep the returned value if one consistent instance is
			// needed.
			get { return new CT20CE_5_ISO(2, FeatureManagement); }
		}

		public override EnumLicenseOptions LicenseOption
		{
			get { return EnumLicenseOptions.CT20CE_5; }
		}

		public override IList<Location> Locations
		{
			get
			{
				// Twelve drawing rectangles whose coordinates and sizes equal those of the
				// position with the same number; the entry described Z2 uses 480, 260 and 300 by
				// 190 exactly like position 11. A change to one list should be mirrored in the
				// other.
				return m_Locations ??
					   (m_Locations = new List<Location>()
					   {
						   new Location
						   {
                               LocationReference = "NYrWC8mlIuWnGLH93F5uB4nLsMnCUawLBIqdYuxuu5aR7DGflIDUdtQHeel91NcpNBetbHHlH1tjnGMEXIPP201qtPTkHDNE3oKK5",
							   LocationDescription = "Z2", LocationDrawX = 480, LocationDrawY = 260,
							   WidthRectangle = 300, HeightRectangle = 190
						   },
						   new Location
						   {
							   LocationReference = "N8YddCVKAz1Q12Yrsib8CE4a6ZvvKVUg2Os6qdqhTp4aYpYyho7Qq4zo0AKuOyYDrYNcQ6o49DB9vfxsC9C6hqAGX6vvQVyYSd8V2",
							   LocationDescription = "12", LocationDrawX = 395, LocationDrawY = 260,
							   WidthRectangle = 85, HeightRectangle = 190
						   },
						   new Location
						   {
							   LocationReference = "NvIdrTCC9F4769tY4PXqVG5CDdgBgRrbHWpdRH8kK1QZ1xpR5bjBdyIan3EcECHGfPrX4TxFhsGrXTIHp1Zgrxb1rlSGQ0dE4pzk9",
							   LocationDescription = "13", LocationDrawX = 310, LocationDrawY = 260,
							   WidthRectangle = 85, HeightRectangle = 190
						   },
						   new Location
						   {
							   LocationReference = "NWoC8IIdK2vIkb0s6kupAyx4Nx2G605ryS9PF08WfG8vxiV2Fpu5yiVQR3DSepuVlpgDBgFJfEYB17RxeN070RfHGUl2pzMtHn7N3",
							   LocationDescription = "14", LocationDrawX = 225, LocationDrawY = 260,
							   WidthRectangle = 85, HeightRectangle = 190
						   },
						   new Location
						   {
							   LocationReference = "NNatJB2CkFDHBu6hriOFIZv8gqdu9U9Bb5y6rNRotaGwoGiSG6NRljQ4WDvsXgaDP2CgojzNbhShyx3icN4JhWBg21IWNCpl50Bh1",
							   LocationDescription = "15", LocationDrawX = 140, LocationDrawY = 260,
							   WidthRectangle = 85, HeightRectangle = 190
						   },
						   new Location
						   {
							   LocationReference = "NMQ8Np1jRCH77651CGakjlWmrq8AVzhoANRT7u1KBGylOIXJfG0borExXrOlqs80Jgk9RtCC8bb3VFZKoYAgMUnhd5gl9c6AFKyp1",
							   LocationDescription = "16", LocationDrawX = 10, LocationDrawY = 260,
							   WidthRectangle = 130, HeightRectangle = 190
						   },
						   new Location
						   {
							   LocationReference = "NyRAaJHbYYduTL5kk87vqmApRtvtEtpYZNQc9jsyjkqc6i9tMHpUkSthXXEpVTEUU4ESvEMLiLNHReLh9lWsnlq7OxZJrPrrPljG3",
							   LocationDescription = "51", LocationDrawX = 420, LocationDrawY = 100,
							   WidthRectangle = 85, HeightRectangle = 190
						   },
						   new Location
						   {
							   LocationReference = "NZdcoDgYQFdVKfl7Vvwh0VfpiilWmonrdUL04DkwFwqiLG9ztLoHs2FN7ukpu9cwDlYjftsaUYP3OTkgEGQ85yc0yGvEVRg5TyCr5",
							   LocationDescription = "52", LocationDrawX = 505, LocationDrawY = 100,
							   WidthRectangle = 85, HeightRectangle = 190
						   },
						   new Location
						   {
							   LocationReference = "NbTjuDepDm0WISTQrz2Kd3ZlaLreqdyAdHnEhJHVRig6KDCo7clqsefV1VvomsKe3ODowuu2RNNlKfuQha6P2nvjPtn3lKt4BgzY6",
							   LocationDescription = "53", LocationDrawX = 590, LocationDrawY = 100,
							   WidthRectangle = 85, HeightRectangle = 190
						   },
						   new Location
						   {
							   LocationReference = "N55s8TMX2vulS3ifo9hTZwgB3CUtwPifQ5jmS5lDgaEmQVSttCWD4duKmmarxTTkHOdMpvUmIQYRGkblV95vzaIyM6QIXDwxcEYW7",
							   LocationDescription = "54",	LocationDrawX = 675, LocationDrawY = 100,
							   WidthRectangle = 85, HeightRectangle = 190
						   },
						   new Location
						   {
							   LocationReference = "NlZ1MXp0FUYMtU5pJEldxIVBZK1uJ0csMKZilCJCJiWYCsuW2x9KZByzEbfr19zRtYW6H2xNIGdycXVNSaZaq14HLOIl21QI84sI5",
							   LocationDescription = "61", LocationDrawX = 290, LocationDrawY = 110,
							   WidthRectangle = 90, HeightRectangle = 200
						   },
						   new Location
						   {
							   LocationReference = "NcmwZVPY2Ao7UL7WCpaEWismcaa0qOUvLKbVOSnrnV5RL7HF7NK6wikOX21XijnDQ1lpmMJyotQa0Ze8ggZcTkXcShN9BzLKwv1h6",
							   LocationDescription = "62", LocationDrawX = 380, LocationDrawY = 110,
							   WidthRectangle = 90, HeightRectangle = 200
						   }
					   });
			}
		}

		public override IDictionary<EnumFunctionalitiesType, bool> MachineFunctionalities
		{
			get
			{
				// Only the two listed functionalities are present, both switched on, and the
				// dictionary is cached like the other lists.
				return m_MachineFunctionalities ??
					   (m_MachineFunctionalities = new Dictionary<EnumFunctionalitiesType, bool>
					   {
						   {EnumFunctionalitiesType.TooManagement, true},
						   {EnumFunctionalitiesType.ToolLifeManagement, true}
					   });
			}
		}

		public override IList<MachineParameter> MachineParameters
		{
			get
			{
				// Four fixed key/value pairs, built once and then shared by every read, so changes
				// made by a caller persist.
				return m_MachineParameters ??
					   (m_MachineParameters = new List<MachineParameter>
					   {
						   new MachineParameter
						   {
							   Key = "543a2hNnsPqjM9hF0wPLlHmjo0r9WZ0CgAdIoksowb17Simvl5QhNSdiAUMEexxceMS2rvsM2RJOO9KtkGy02nFiL4euDNHhjea21",
							   Value = "N0CzhluoVskByXqc8a77qPyrOtKweOOnPN7EMk6pQ9kHHGabPPpXwFeJMDru6WcuCMD25DNG16hvdZUf1tJqN4pa8U6DS4b48wyD2"
						   },
						   new MachineParameter
						   {
							   Key = "NkUl0RjaxOwBUElWwLqqvMbLAXcPyWAZgX8QWqHXBXedA8hoTDZykz933HDeeucBwwa86Rxhnm7sFaZ5VY57TnALkRBj1GMweTp53",
							   Value = "N4mEAXFykojwQcYC3M67spTgXvuJruYgzFzqYpiIEiclzd0bBo4cLiFVA50MScVKUyDYuVT5YXFjsp2vhwaI7MXEIdelHNleZFIE5"
						   },
						   new MachineParameter
						   {
							   Key = "NHxwCMmQXeYOPpAH9PZu4ykdVzrh3XH3SFseW5wdNGLftAWCBzXODtJWtqFipCZsgdCUKIWiqFHWrGlNwHkqBFSjgMiqUWFD7PpY6",
							   Value = "NpGhAy8fc5qblAQNHWKqLbUPi0GXiDm30oPHgIhekhFlOa28Y6NUtafhB8vtkYxxIeizAPvRdEvWX2mcsiSufv6IKZ5QEkk3VtcT7"
						   },
						   new MachineParameter
						   {
							   Key = "NhhDYKxkckikS6X9pkKjc1SV9CfQzpkuRcYqzcxC3mw7GJ97R90KQ2XI3pHTTwz9j3z7bbv4u8gfmOUsIJ9VCXJZs3Q7PkKyNhEW8",
							   Value = "NMNIipZEgSE0IDbvcjk1eCKwi6MMC5Qc4AomOjQDv8GafVBmjfwPkjAbm9SlnYTAOToKScFBkZqFNkBaAAzD5kRlRdEGVqTGDjc56"
						   }
					   });
			}
		}

		public override IList<Position> Positions
		{
			get
			{
				// Positions and tool systems are filled by the same method, so reading either
				// property first fills both fields; this check only guards m_Positions.
				if (m_Positions == null)
					ComputeToolSystemsandPositionsData();
				return m_Positions;
			}
		}

		public override IList<PresetterFormula> PresetterFormulas
		{
            // Built as an empty list on first read; items a caller adds stay in the cached list
            // for later reads.
            get { return m_PresetterFormulas ?? (m_PresetterFormulas = new List<PresetterFormula>()); }
		}

		public override IList<Spindle> Spindles
		{
			get
			{
				// Four spindles, two per path: S1 and CPY1 on path 1, S2 and CPY2 on path 2, each
				// with the same speed range symmetric around zero.
				return m_Spindles ??
				       (m_Spindles = new List<Spindle>
				       {
					       new Spindle()
					       {
						       UsualName = "S1", Name = "S1", MinimumRotationSpeed = -8000, MaximumRotationSpeed = 8000,
						       PathNumber = 1
					       },
					       new Spindle()
					       {
						       UsualName = "S2", Name = "S2", MinimumRotationSpeed = -8000, MaximumRotationSpeed = 8000,
						       PathNumber = 2
					       },
					       new Spindle()
					       {
						       UsualName = "CPY1", Name = "CPY1", MinimumRotationSpeed = -8000, MaximumRotationSpeed = 8000,
						       PathNumber = 1
					       },
					       new Spindle()
					       {
						       UsualName = "CPY2", Name = "CPY2", MinimumRotationSpeed = -8000, MaximumRotationSpeed = 8000,
						       PathNumber = 2
					       }
				       });

			}
		}

		public override IList<SynchronizedGroup> SynchronizedGroups
		{
			get
			{
				// The field is assigned before any group is added because the Add calls below go
				// through this same property; if the field were still null, that re-entry would
				// start another list and recurse without end.
				if (m_SynchronizedGroups == null)
				{
					m_SynchronizedGroups = new List<SynchronizedGroup>();

					// First group: code 665 on both paths with SameCode true and CanRenumber
					// false.
					var group = new SynchronizedGroup
					{
						CanRenumber = false,
						SameCode = true,
						SynchronizedType = EnumSynchronizedCodeType.Number,
					};
					group.SynchronizedCodes = new ObservableCollection<SynchronizedCode>
					{
						new SynchronizedCode {PathNumber = 1, Code = "665"},
						new SynchronizedCode {PathNumber = 2, Code = "665"}
					};
					SynchronizedGroups.Add(group);

					// The variable is reused for a second, separate object pairing code 959 on
					// both paths; unlike the first group it has CanRenumber true.
					group = new SynchronizedGroup
					{
						CanRenumber = true,
						SameCode = true,
						SynchronizedType = EnumSynchronizedCodeType.Number,
					};
					group.SynchronizedCodes = new ObservableCollection<SynchronizedCode>
					{
						new SynchronizedCode {PathNumber = 1, Code = "959"},
						new SynchronizedCode {PathNumber = 2, Code = "959"}
					};
					SynchronizedGroups.Add(group);
				}

				return m_SynchronizedGroups;
			}
		}

		public override IList<ToolSystem> ToolSystems
		{
			get
			{
				// Shares the initializer with Positions; once it has run both fields are non-null,
				// so later reads of either property skip it.
				if (m_ToolSystems == null)
					ComputeToolSystemsandPositionsData();
				return m_ToolSystems;
			}
		}

	    /// <summary>
	    /// Fully qualified because both Obnotec.DNCLib and the SolroTro machine-info namespace are
	    /// imported and each defines an EnumMachineType; this property and TRIMachineType return
	    /// the matching member of each enum.
	    /// </summary>
	    public override Obnotec.DNCLib.EnumMachineType DncLibMachineType
	    {
	        get { return Obnotec.DNCLib.EnumMachineType.CT20CE_5; }
	    }

	    public override SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType TRIMachineType
	    {
	        get { return SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.CT20CE_5; }
	    }

	    #endregion

		#region overriden methods

	    /// <summary>
	    /// Reports no parent type, while MachineType below reports this model itself.
	    /// </summary>
	    public override EnumSubMachineType ParentMachineType
	    {
	        get { return EnumSubMachineType.None; }
	    }

	    public override EnumSubMachineType MachineType
	    {
	        get { return EnumSubMachineType.CT20CE_5; }
	    }

	    /// <summary>
	    /// Builds the three tool systems, then the twelve positions that index into them, then
	    /// gives each tool system the list of its own positions. The order is required: positions
	    /// read m_ToolSystems[0] to [2], and the final loop reads ToolSystems, which would call
	    /// this method again if m_ToolSystems were still null. Each call replaces both lists with
	    /// new objects.
	    /// </summary>
	    protected override void ComputeToolSystemsandPositionsData()
    	{
    		// Index matters: positions refer to these entries as 0, 1 and 2, so inserting or
    		// reordering a tool system changes which one every position belongs to. Index 0 is on
    		// path 1; indices 1 and 2 are on path 2 as display group 2, positions 1 and 2.
    		m_ToolSystems = new List<ToolSystem>
    		{
    			new ToolSystem
    			{
    				DisplayGroup = 1,
    				DisplayPosition = 1,
    				ImagePath = "NhTa6VXjLUZR0GJUCPOa3nXdoDQ0s1aRvTpHd83DetsU21UEOuTgFdAg5nmhIRxwG28MZRgAjt58cuds679KUDMUC2BBhOjOVdNC5",
    				Description = "N9GqaNCWkp007kqEMHaq0RLLkokyonjSfOKAYUgyxJogK1OtnPTNQquJhAWn0A6V63i21Hk8uXdMYiofqEEVodPJNqxBanwF8vaw5",
    				PathNumber = 1
    			},
    			new ToolSystem
    			{
    				DisplayGroup = 2,
    				DisplayPosition = 1,
    				ImagePath = "NK3bGrHm0q5VLLyA3J942g612UnzgeSUuto3i7JcACVPIY4nd7rpbzTPb1xMIiLwQOmfX4r6bHvzWsIbkxMtRkKcxvdTfVVVTKYG5",
    				Description = "NgNWJmvWlwrrxVDbTRZFH1l2UDAgfqvPMgHwRww4f2lAh0Vocta2Qfy2vwfmVZ4sJWtFhvHPh4fhDjYGi46bfQYvd2HOhZtP7pymh7",
    				PathNumber = 2
    			},
		    	new ToolSystem
    			{
    				DisplayGroup = 2,
    				DisplayPosition = 2,
    				ImagePath = "NglcshtiOTmotAvR0MrjmICJYJOLuNE23RLVUSmelknVYNG8OGmPX1gx7CgCbHXIbeahfPd7P1uElRDw5GF3gyM37Yecuc0wnloB7",
    				Description = "Gantry",
                    PathNumber = 2
    			}
    		};

    		// Rectangles within a tool system sit edge to edge: for index 0, 10+130=140,
    		// 140+85=225, 225+85=310, 310+85=395 and 395+85=480, where position 11 starts with
    		// width 300. In each tool system DisplayPosition counts up from the smallest XCorner,
    		// so position 16 is 1 and position 11 is 6.
    		m_Positions = new List<Position>()
    		{
    			new Position
    			{
    				// Machine coordinates step evenly within a row: positions 12 to 15 differ by
    				// 38 in Y (153, 191, 229, 267), positions 51 to 54 by 72 in X (330, 402, 474,
    				// 546), and 61 and 62 also by 72 in X (124, 196); position 11 stays at zero on
    				// all three.
    				Number = 11,
    				Description = "NiwfMOCyIoaYTnpslCYKHydfs9KQ1oQ0gGSmNulm6t3n9EoKFDe5THXfA0sKqmrzkVpp8LeNSWukxDhcrs9Jdj0Fg7GjkK89eAclB7",
    				ToolSystem = m_ToolSystems[0],
    				DisplayPosition = 6,
    				Height = 190,
    				Width = 300,
    				YCorner = 260,
    				XCorner = 480,
                    MachineCoordinateX = 0,
                    MachineCoordinateY = 0,
                    MachineCoordinateZ = 0
    			},
    			new Position
    			{
    				Number = 12,
    				Description = "NaK6qotznq55xW4OCe8rd7iMcqpg8fuTJTQm4bdtFIKAhg7rnCpolNuLSVXB64CL04iOGrUeETcDz8UmJFlAMLB1Cmj7tYxLrZA30",
    				ToolSystem = m_ToolSystems[0],
    				DisplayPosition = 5,
    				Height = 190,
    				Width = 85,
    				YCorner = 260,
    				XCorner = 395,
                    MachineCoordinateX = 60,
                    MachineCoordinateY = 153,
                    MachineCoordinateZ = 0
    			},
    			new Position
    			{
    				Number = 13,
    				Description = "NHo38K156NLfMfrYmlxNIGwHBQ8z6UWx7LSOTNhggyKHskxaJ3WdfElJu2u2k3OMbHdSqdhpT7io4Fae85yy4n96h8e1QFVyMybq2",
    				ToolSystem = m_ToolSystems[0],
    				DisplayPosition = 4,
    				Height = 190,
    				Width = 85,
    				YCorner = 260,
    				XCorner = 310,
                    MachineCoordinateX = 60,
                    MachineCoordinateY = 191,
                    MachineCoordinateZ = 0
    			},
    			new Position
    			{
    				Number = 14,
    				Description = "N01iCN1sKhy3FJQWL8pCI7Wy949x1n6Yys8mgSGS8tmnhuzd3LgIIXWoIhocaZ73ZcyPG3hslpyG0IPCoSwzsDb883xLRMzbEa4m4",
    
    				ToolSystem = m_ToolSystems[0],
    				DisplayPosition = 3,
    				Height = 190,
    				Width = 85,
    				YCorner = 260,
    				XCorner = 225,
                    MachineCoordinateX = 60,
                    MachineCoordinateY = 229,
                    MachineCoordinateZ = 0
    			},
    			new Position
    			{
    				Number = 15,
    				Description = "N3LDJTE0eeLjkeG7ciw655y4hJJeIZiZ4kVzC22BbrZ9GSP4TMMi0GUzNI7ffnvotZLQ8nT0o8TGgfOZjYujDmbbSdMl94R32lBj3",
    
    				ToolSystem = m_ToolSystems[0],
    				DisplayPosition = 2,
    				Height = 190,
    				Width = 85,
    				YCorner = 260,
    				XCorner = 140,
                    MachineCoordinateX = 60,
                    MachineCoordinateY = 267,
                    MachineCoordinateZ = 0
    			},
    			new Position
    			{
    				Number = 16,
    				Description = "NaJaHX1od8KTBvFLef6IlZwwZBCtqFwpG2iR8vL3l6WHYndARb6zqxTEnmA1UUz3vEYNiSbiY13nNqB4dqMt11SLB6ex4e3PTsq26",
    				ToolSystem = m_ToolSystems[0],
    				DisplayPosition = 1,
    				Height = 190,
    				Width = 130,
    				YCorner = 260,
    				XCorner = 10,
                    MachineCoordinateX = 96,
                    MachineCoordinateY = 319,
                    MachineCoordinateZ = 0
    			},
    			new Position
    			{
    				Number = 51,
    				Description = "N56WHe50a0gViOKUoQNakVlxJFhgMY1SFtkRWBhc3LrViigFz4tVr80UOSyAc3CBK8DQetFUbFo1O0sypkdB7YnKy66bDzCyaJFl3",
    
    				ToolSystem = m_ToolSystems[1],
    				DisplayPosition = 1,
    				Height = 190,
    				Width = 85,
    				YCorner = 100,
    				XCorner = 420,
                    MachineCoordinateX = 330,
                    MachineCoordinateY = 0,
                    MachineCoordinateZ = 98
    			},
    			new Position
    			{
    				Number = 52,
    				Description = "N9D3rWdQThpzU3Ti7TgXQhQuiEy3NF0jhDE4HEJNViROKWXmYYxiYvYFRNHueEQHlK5qHJtP4b28PZpVciDQaj4FJJ0Gnvep2P7g3",
    
                    ToolSystem = m_ToolSystems[1],
    				DisplayPosition = 2,
    				Height = 190,
    				Width = 85,
    				YCorner = 100,
    				XCorner = 505,
                    MachineCoordinateX = 402,
                    MachineCoordinateY = 0,
                    MachineCoordinateZ = 98
    			},
    			new Position
    			{
    				Number = 53,
    				Description = "Ndffvjc0JGe5vMIIesw92NLEiuL3QOdLrscJjlcqgtrdTu1ELo1SDvbqKxkg14uPxyAy9vzdOeBVcNfZX3ry0cmqqGoD0OTBhIv71",
    
                    ToolSystem = m_ToolSystems[1],
    				DisplayPosition = 3,
    				Height = 190,
    				Width = 85,
    				YCorner = 100,
    				XCorner = 590,
                    MachineCoordinateX = 474,
                    MachineCoordinateY = 0,
                    MachineCoordinateZ = 98
    			},
    			new Position
    			{
    				Number = 54,
					Description = "NGuYGIsf2m7Najefga1JRWmNy4Jvu1GwV3CTfQkgGP3wicOT7UYrd628tO90pw1d8tmPqzI9MvLrVMvgcJ0D1IMfV0fj8jLwzTzX3",

    				ToolSystem = m_ToolSystems[1],
    				DisplayPosition = 4,
    				Height = 190,
    				Width = 85,
    				YCorner = 100,
    				XCorner = 675,
                    MachineCoordinateX = 546,
                    MachineCoordinateY = 0,
                    MachineCoordinateZ = 98
    			},
    			new Position
    			{
    				Number = 61,
    				Description = "N1SiqaQV9xZrvbJMeiytKB80xagimD9ZiU7Ng3GwvHAeJEZSHr5fu1H970eBnPiAv4KdP79bEwDsbIoERwEtOGRHfYLi6TFa3k7H3",
    
                    ToolSystem = m_ToolSystems[2],
    				DisplayPosition = 1,
    				Height = 200,
    				Width = 90,
    				YCorner = 110,
    				XCorner = 290,
                    MachineCoordinateX = 124,
                    MachineCoordinateY = 0,
                    MachineCoordinateZ = -89
    			},
    			new Position
    			{
    				Number = 62,
    				Description = "NEtMrvEgXZGtfKALIvFGrGfJY30V0CqcrUgCUg6F4my4Y3oFxBcuCdbNXf708qm2qWDRgxvJq8biiL7M2h1bWbRFH7xxt8DpugTt4",
    
                    ToolSystem = m_ToolSystems[2],
    				DisplayPosition = 2,
    				Height = 200,
    				Width = 90,
    				YCorner = 110,
    				XCorner = 380,
                    MachineCoordinateX = 196,
                    MachineCoordinateY = 0,
                    MachineCoordinateZ = -89
    			}
    		};

		    // Runs after m_ToolSystems is set, so the ToolSystems getter returns it without
		    // re-entering this method. Matching each position's ToolSystem with == gives index 0
		    // six positions (11 to 16), index 1 four (51 to 54) and index 2 two (61 and 62).
		    foreach (var system in ToolSystems)
		    {
                // The filtered sequence is copied into a new list, so later changes to m_Positions
                // do not show up in a tool system's own list.
                system.Positions = new List<Position>(m_Positions.Where(item => item.ToolSystem == system));
            }

    	}

        /// <summary>
        /// Rebuilds the machine definition from scratch, creating one channel per distinct
        /// PathNumber as needed. With the current data, the axes create channel 1 (I601, I602,
        /// I604, I610) and channel 2 (I601, I604, I610); every spindle's path already has a
        /// channel, so the second loop only adds S1 and CPY1 to channel 1 and S2 and CPY2 to
        /// channel 2.
        /// </summary>
        protected override void InitializeAxesSpindlesMachineDefinition()
        {
            m_MachineDefinition = new MachineDefinition();
            foreach (var axis in Axes)
            {
                Channel channel;
                // A channel is added only the first time its path number appears; later axes on
                // that path fall through to the lookup below.
                if (!m_MachineDefinition.Channels.ContainsKey(axis.PathNumber))
                {
                    channel = new Channel {ChannelNumber = axis.PathNumber,};
                    m_MachineDefinition.Channels.Add(axis.PathNumber, channel);
                }

                // Looked up again so the new-channel and existing-channel cases both reach the
                // same stored instance.
                channel = m_MachineDefinition.Channels[axis.PathNumber];
                channel.Axes.Add(axis.Name,axis);
            }

            foreach (var spindle in Spindles)
            {
                Channel channel;
                if (!m_MachineDefinition.Channels.ContainsKey(spindle.PathNumber))
                {
                    channel = new Channel { ChannelNumber = spindle.PathNumber, };
                    m_MachineDefinition.Channels.Add(spindle.PathNumber, channel);
                }

                channel = m_MachineDefinition.Channels[spindle.PathNumber];
                // Spindles are added to their channel with Name as the key, so spindle names must
                // differ within a path; the four defined here do.
                channel.Spindles.Add(spindle.Name, spindle);
            }
        }

        #endregion
	}
}

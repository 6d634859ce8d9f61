/*
 * Describes a two-path turning machine as fixed data that the rest of the program reads through
 * the properties of MachineBase. The data covers axes, spindles, tool locations, parameters,
 * synchronized codes, tool systems and positions. Most list properties build their backing field
 * on the first read and return that same instance afterwards, so item changes made by one caller
 * are seen by all later callers. Positions and ToolSystems share one builder that fills both
 * fields together, so the Position.ToolSystem links always point into the current tool-system
 * list. InitializeAxesSpindlesMachineDefinition reads Axes and Spindles and files them into one
 * channel per PathNumber. Paths 1 and 2 are the only path numbers used anywhere here.
 */
using ISOTextEditor.Data;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.Common.License;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.ArticleRules;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissGT13_6;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissGT13_6;
using Axis = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis;
using Location = Obnotec.TISIS.Database.Model.Location;
using Spindle = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle;

namespace TISIS.Machines.SwissGT13_6
{
    /// <summary>
    /// The MEF Export attribute makes a composition container offer this class wherever an IMachine
    /// is imported, and MEF creates it through the public parameterless constructor below.
    /// </summary>
    [Export(typeof(IMachine))]
    public class SwissGT13_6 : MachineBase
    {
        #region Constructors

        /// <summary>
        /// Nothing is set up here, because every property fills its own data when it is first read.
        /// </summary>
        public SwissGT13_6()
        {
            // Nothing to do.
        }

        #endregion Constructors

        #region Data

        /// <summary>
        /// Eight axes in total: three linear axes (Xs, Ys, Zs) per path, then one rotary axis per
        /// path. Names repeat across paths, and both rotary entries use Name "C1" while their
        /// UsualName values differ, so only PathNumber tells same-named axes apart.
        /// InitializeAxesSpindlesMachineDefinition keys axes by Name inside each path's channel, so
        /// a Name should appear only once per PathNumber.
        /// </summary>
        public override IList<Axis> Axes
        {
            get
            {
                // The list is built only on the first read, and later reads return the same
                // instance. Replacing an entry here therefore changes what every caller sees from
                // then on.
                if (m_Axes == null)
                {
                    // Entries are ordered path 1 X, Y, Z, then path 2 X, Y, Z, then the two rotary
                    // axes. InitializeAxesSpindlesMachineDefinition walks them in this order, so
                    // channel 1 is created before channel 2.
                    m_Axes = new List<Axis>
                    {
                        new Axis
                        {
                            // On both paths only the X axis sets IsDiameterAxis true, while Y and
                            // Z set it false. All six linear axes share RapidFeedSpeed 20000 but
                            // have different limit ranges on each path.
                            Type = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisType.Linear,
                            Direction = EnumAxisDirection.Plus,
                            UsualName = "X-axis",
                            Name = "Xs",
                            ReferenceProgram = 20,
                            ReferenceMachine = 0,
                            LimitPositionMin = 104,
                            LimitPositionMax = 264,
                            RapidFeedSpeed = 20000,
                            IsDiameterAxis = true,
                            PathNumber = 1,
                            IncrementalName = "xs",
                        },

                        new Axis
                        {
                            Type = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisType.Linear,
                            Direction = EnumAxisDirection.Minus,
                            UsualName = "Y-axis",
                            Name = "Ys",
                            ReferenceProgram = 32,
                            ReferenceMachine = 0,
                            LimitPositionMin = -204,
                            LimitPositionMax = 26,
                            RapidFeedSpeed = 20000,
                            IsDiameterAxis = false,
                            PathNumber = 1,
                            IncrementalName = "ys",
                        },

                        new Axis
                        {
                            Type = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisType.Linear,
                            Direction = EnumAxisDirection.Left,
                            UsualName = "Z-axis",
                            Name = "Zs",
                            ReferenceProgram = 0,
                            ReferenceMachine = 348,
                            LimitPositionMin = -20,
                            LimitPositionMax = 325,
                            RapidFeedSpeed = 20000,
                            IsDiameterAxis = false,
                            PathNumber = 1,
                            IncrementalName = "zs",
                        },

                        new Axis
                        {
                            Type = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisType.Linear,
                            Direction = EnumAxisDirection.Plus,
                            UsualName = "X-axis",
                            Name = "Xs",
                            ReferenceProgram = 0,
                            ReferenceMachine = 0,
                            LimitPositionMin = -1,
                            LimitPositionMax = 632,
                            RapidFeedSpeed = 20000,
                            IsDiameterAxis = true,
                            PathNumber = 2,
                            IncrementalName = "xs",
                        },

                        new Axis
                        {
                            Type = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisType.Linear,
                            Direction = EnumAxisDirection.Minus,
                            UsualName = "Y-axis",
                            Name = "Ys",
                            ReferenceProgram = 0,
                            ReferenceMachine = -50,
                            LimitPositionMin = -60,
                            LimitPositionMax = 0,
                            RapidFeedSpeed = 20000,
                            IsDiameterAxis = false,
                            PathNumber = 2,
                            IncrementalName = "ys",
                        },

                        new Axis
                        {
                            Type = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisType.Linear,
                            Direction = EnumAxisDirection.Left,
                            UsualName = "Z-axis",
                            Name = "Zs",
                            ReferenceProgram = 0,
                            ReferenceMachine = 301,
                            LimitPositionMin = 33.5,
                            LimitPositionMax = 301,
                            RapidFeedSpeed = 20000,
                            IsDiameterAxis = false,
                            PathNumber = 2,
                            IncrementalName = "zs",
                        },

                        new Axis
                        {
                            Type = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisType.Rotary,
                            Direction = EnumAxisDirection.Alt,
                            UsualName = "C1-axis",
                            Name = "C1",
                            ReferenceProgram = 0,
                            ReferenceMachine = 0,
                            LimitPositionMin = 0,
                            LimitPositionMax = 0,
                            RapidFeedSpeed = 3600000.0,
                            IsDiameterAxis = false,
                            PathNumber = 1,
                            IncrementalName = "c1",
                        },

                        new Axis
                        {
                            Type = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisType.Rotary,
                            Direction = EnumAxisDirection.Alt,
                            UsualName = "C2-axis",
                            Name = "C1",
                            ReferenceProgram = 0,
                            ReferenceMachine = 0,
                            LimitPositionMin = 0,
                            LimitPositionMax = 0,
                            RapidFeedSpeed = 3600000.0,
                            IsDiameterAxis = false,
                            PathNumber = 2,
                            IncrementalName = "c1",
                        },
                    };
                }

                // Same instance on every read after the first.
                return m_Axes;
            }
        }

        /// <summary>
        /// The ?? operator builds GT13_6ArticleRules on the first read and stores it in the field
        /// in the same expression, so later reads get the stored object.
        /// </summary>
        public override ArticleRulesBase ArticleRules
        {
            get { return m_ArticleRules ?? (m_ArticleRules = new GT13_6ArticleRules()); }
        }

        /// <summary>
        /// Unlike the cached lists, this getter builds a new FeaturesManagementSwissGT13_6 on every
        /// read. Two reads therefore give two distinct objects, and a caller that needs one shared
        /// instance must keep its own reference.
        /// </summary>
        public override FeaturesManagementBase FeatureManagement
        {
            get { return new FeaturesManagementSwissGT13_6(); }
        }

        /// <summary>
        /// This is a constant true, with no state behind it.
        /// </summary>
        public override bool IsExistingMachine
        {
            get { return true; }
        }

        /// <summary>
        /// Each read builds a new SwissGt13_6ISO with the argument 2 and a fresh object from
        /// FeatureManagement. The language instance therefore holds its own feature-management
        /// object, not one obtained by another caller.
        /// </summary>
        public override ILanguage Language
        {
            get { return new SwissGt13_6ISO(2, FeatureManagement); }
        }

        /// <summary>
        /// This is a constant that ties this machine to the SwissGT license option.
        /// </summary>
        public override EnumLicenseOptions LicenseOption
        {
            get { return EnumLicenseOptions.SwissGT; }
        }

        /// <summary>
        /// Twenty drawing locations in three blocks, whose rectangles repeat those of the twenty
        /// Positions in the same order. If one block is edited, the matching Position entries need
        /// the same change. In the first block, five 400x170 rectangles sit at X 140 with Y 780,
        /// 610, 440, 270 and 100, each a step of 170. The second block has seven 350x104 rectangles
        /// at X 200 with Y 712 down to 88 in steps of 104. The third has eight 215x250 rectangles
        /// in two rows, Y 300 and Y 50, at X 775, 560, 345 and 130.
        /// </summary>
        public override IList<Location> Locations
        {
            get
            {
                // Built once and then reused, like Axes.
                if (m_Locations == null)
                {
                    m_Locations = new List<Location>
                    {
                        new Location
                        {
                            // LocationReference is a string that grows by 100 per gang, starting
                            // at 65: Gang 1 gives "65", Gang 2 gives "165", and Gang 20 gives 65 +
                            // 19 * 100 = "1965".
                            LocationReference = "65",
                            LocationDescription = "Gang 1 revolver V2 (P.13)",
                            LocationDrawX = 140,
                            LocationDrawY = 780,
                            WidthRectangle = 400,
                            HeightRectangle = 170,
                        },
                        new Location
                        {
                            LocationReference = "165",
                            LocationDescription = "Gang 2 revolver V3 (P.14)",
                            LocationDrawX = 140,
                            LocationDrawY = 610,
                            WidthRectangle = 400,
                            HeightRectangle = 170,
                        },
                        new Location
                        {
                            LocationReference = "265",
                            LocationDescription = "Gang 3 revolver V4 (P.15)",
                            LocationDrawX = 140,
                            LocationDrawY = 440,
                            WidthRectangle = 400,
                            HeightRectangle = 170,
                        },
                        new Location
                        {
                            LocationReference = "365",
                            LocationDescription = "Gang 4 revolver V5 (P.16)",
                            LocationDrawX = 140,
                            LocationDrawY = 270,
                            WidthRectangle = 400,
                            HeightRectangle = 170,
                        },
                        new Location
                        {
                            LocationReference = "465",
                            LocationDescription = "Gang 5 revolver V6 (P.17)",
                            LocationDrawX = 140,
                            LocationDrawY = 100,
                            WidthRectangle = 400,
                            HeightRectangle = 170,
                        },
                        new Location
                        {
                            LocationReference = "565",
                            LocationDescription = "Gang 6 revolver R3 (P.21)",
                            LocationDrawX = 200,
                            LocationDrawY = 712,
                            WidthRectangle = 350,
                            HeightRectangle = 104,
                        },
                        new Location
                        {
                            LocationReference = "665",
                            LocationDescription = "Gang 7 revolver R4 (P.22)",
                            LocationDrawX = 200,
                            LocationDrawY = 608,
                            WidthRectangle = 350,
                            HeightRectangle = 104,
                        },
                        new Location
                        {
                            LocationReference = "765",
                            LocationDescription = "Gang 8 revolver R5 (P.23)",
                            LocationDrawX = 200,
                            LocationDrawY = 504,
                            WidthRectangle = 350,
                            HeightRectangle = 104,
                        },
                        new Location
                        {
                            LocationReference = "865",
                            LocationDescription = "Gang 9 revolver R6 (P.24)",
                            LocationDrawX = 200,
                            LocationDrawY = 400,
                            WidthRectangle = 350,
                            HeightRectangle = 104,
                        },
                        new Location
                        {
                            LocationReference = "965",
                            LocationDescription = "Gang 10 revolver R7 (P.25)",
                            LocationDrawX = 200,
                            LocationDrawY = 296,
                            WidthRectangle = 350,
                            HeightRectangle = 104,
                        },
                        new Location
                        {
                            LocationReference = "1065",
                            LocationDescription = "Gang 11 revolver R8 (P.26)",
                            LocationDrawX = 200,
                            LocationDrawY = 192,
                            WidthRectangle = 350,
                            HeightRectangle = 104,
                        },
                        new Location
                        {
                            LocationReference = "1165",
                            LocationDescription = "Gang 12 revolver R9 (P.27)",
                            LocationDrawX = 200,
                            LocationDrawY = 88,
                            WidthRectangle = 350,
                            HeightRectangle = 104,
                        },
                        new Location
                        {
                            LocationReference = "1265",
                            LocationDescription = "Gang 13 Pres V1 (P.51)",
                            LocationDrawX = 775,
                            LocationDrawY = 300,
                            WidthRectangle = 215,
                            HeightRectangle = 250,
                        },
                        new Location
                        {
                            LocationReference = "1365",
                            LocationDescription = "Gang 14 Pre V2 (P.52)",
                            LocationDrawX = 560,
                            LocationDrawY = 300,
                            WidthRectangle = 215,
                            HeightRectangle = 250,
                        },
                        new Location
                        {
                            LocationReference = "1465",
                            LocationDescription = "Gang 15 Pres V3 (P.53)",
                            LocationDrawX = 345,
                            LocationDrawY = 300,
                            WidthRectangle = 215,
                            HeightRectangle = 250,
                        },
                        new Location
                        {
                            LocationReference = "1565",
                            LocationDescription = "Gang 16 pres v4 (P.54)",
                            LocationDrawX = 130,
                            LocationDrawY = 300,
                            WidthRectangle = 215,
                            HeightRectangle = 250,
                        },
                        new Location
                        {
                            LocationReference = "1665",
                            LocationDescription = "Gang 17 pres v5 (P.55)",
                            LocationDrawX = 775,
                            LocationDrawY = 50,
                            WidthRectangle = 215,
                            HeightRectangle = 250,
                        },
                        new Location
                        {
                            LocationReference = "1765",
                            LocationDescription = "Gang 18 pres v6 (P.56)",
                            LocationDrawX = 560,
                            LocationDrawY = 50,
                            WidthRectangle = 215,
                            HeightRectangle = 250,
                        },
                        new Location
                        {
                            LocationReference = "1865",
                            LocationDescription = "Gang 19 pres v7 (P.57)",
                            LocationDrawX = 345,
                            LocationDrawY = 50,
                            WidthRectangle = 215,
                            HeightRectangle = 250,
                        },
                        new Location
                        {
                            LocationReference = "1965",
                            LocationDescription = "Gang 20 pres v8 (P.58)",
                            LocationDrawX = 130,
                            LocationDrawY = 50,
                            WidthRectangle = 215,
                            HeightRectangle = 250,
                        },
                    };
                }

                return m_Locations;
            }
        }

        /// <summary>
        /// Only ViewOnly and ViewOnlyNoPII are present, both set to true. Every other
        /// EnumFunctionalitiesType value is absent as a key, so a reader should use TryGetValue or
        /// ContainsKey, because the Dictionary indexer throws KeyNotFoundException for a missing
        /// key.
        /// </summary>
        public override IDictionary<EnumFunctionalitiesType, bool> MachineFunctionalities
        {
            get
            {
                if (m_MachineFunctionalities == null)
                {
                    m_MachineFunctionalities = new Dictionary<EnumFunctionalitiesType, bool>
                    {
                        { EnumFunctionalitiesType.ViewOnly, true },
                        { EnumFunctionalitiesType.ViewOnlyNoPII, true },
                    };
                }

                return m_MachineFunctionalities;
            }
        }

        /// <summary>
        /// Keys and values are all strings, including numbers such as "2" and "4.5", so readers
        /// must parse them. The NbChannels value of "2" agrees with the two path numbers used by
        /// the axes, spindles and tool systems.
        /// </summary>
        public override IList<MachineParameter> MachineParameters
        {
            get
            {
                if (m_MachineParameters == null)
                {
                    m_MachineParameters = new List<MachineParameter>
                    {
                        new MachineParameter
                        {
                            Key = "NbChannels",
                            Value = "2",
                        },
                        new MachineParameter
                        {
                            Key = "Machine%Software%Version",
                            Value = "4.5",
                        },
                        new MachineParameter
                        {
                            Key = "FollowTrace",
                            Value = "InverterData",
                        },
                        new MachineParameter
                        {
                            Key = "AllowEditorMultiline",
                            Value = "1",
                        },
                    };
                }

                return m_MachineParameters;
            }
        }

        /// <summary>
        /// When m_Positions is still null, the shared builder runs and also replaces m_ToolSystems,
        /// which keeps each Position.ToolSystem pointing at an item of the current tool-system
        /// list.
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
        /// This starts as an empty list that is created once. Formulas added by a caller stay in it
        /// for later reads.
        /// </summary>
        public override IList<PresetterFormula> PresetterFormulas
        {
            get
            {
                if (m_PresetterFormulas == null)
                    m_PresetterFormulas = new List<PresetterFormula>();

                return m_PresetterFormulas;
            }
        }

        /// <summary>
        /// Five spindles: S1, S2 and S3 on path 1, and S1 and S2 on path 2. Each speed range runs
        /// from minus to plus the same value, for example S1 from -15000 to 15000. Channels key
        /// spindles by Name, so names repeat only across paths.
        /// </summary>
        public override IList<Spindle> Spindles
        {
            get
            {
                if (m_Spindles == null)
                {
                    m_Spindles = new List<Spindle>
                    {
                        new Spindle
                        {
                            UsualName = "S1",
                            Name = "S1",
                            MinimumRotationSpeed = -15000,
                            MaximumRotationSpeed = 15000,
                            PathNumber = 1,
                        },

                        new Spindle
                        {
                            UsualName = "S2",
                            Name = "S2",
                            MinimumRotationSpeed = -6000,
                            MaximumRotationSpeed = 6000,
                            PathNumber = 1,
                        },

                        new Spindle
                        {
                            UsualName = "S3",
                            Name = "S3",
                            MinimumRotationSpeed = -6000,
                            MaximumRotationSpeed = 6000,
                            PathNumber = 1,
                        },

                        new Spindle
                        {
                            UsualName = "S1",
                            Name = "S1",
                            MinimumRotationSpeed = -15000,
                            MaximumRotationSpeed = 15000,
                            PathNumber = 2,
                        },

                        new Spindle
                        {
                            UsualName = "S2",
                            Name = "S2",
                            MinimumRotationSpeed = -6000,
                            MaximumRotationSpeed = 6000,
                            PathNumber = 2,
                        },
                    };
                }

                return m_Spindles;
            }
        }

        /// <summary>
        /// Two groups, M91 and M97, each pairing the same code on path 1 and path 2 with SameCode
        /// true and type REMARK. The two groups differ only in CanRenumber, which is false for M91
        /// and true for M97.
        /// </summary>
        public override IList<SynchronizedGroup> SynchronizedGroups
        {
            get
            {
                if (m_SynchronizedGroups == null)
                {
                    // The field must be assigned before the Add calls below. Those calls go
                    // through this same property, and they return the field without rebuilding it
                    // only because it is no longer null.
                    m_SynchronizedGroups = new List<SynchronizedGroup>();

                    // M91
                    var _synchronizedGroup = new SynchronizedGroup
                    {
                        CanRenumber = false,
                        SameCode = true,
                        SynchronizedType = EnumSynchronizedCodeType.REMARK,
                    };

                    // Because this is an ObservableCollection, adding or removing codes later
                    // raises CollectionChanged for any listeners.
                    _synchronizedGroup.SynchronizedCodes = new ObservableCollection<SynchronizedCode>
                    {
                        new SynchronizedCode
                        {
                            PathNumber = 1,
                            Code = "M91",
                        },
                        new SynchronizedCode
                        {
                            PathNumber = 2,
                            Code = "M91",
                        },
                    };

                    // This reads the property again instead of the field. It returns the list
                    // assigned above, because the null check now fails.
                    SynchronizedGroups.Add(_synchronizedGroup);

                    // M97
                    _synchronizedGroup = new SynchronizedGroup
                    {
                        CanRenumber = true,
                        SameCode = true,
                        SynchronizedType = EnumSynchronizedCodeType.REMARK,
                    };

                    // This pairs M97 across both paths, in the same shape as the M91 group.
                    _synchronizedGroup.SynchronizedCodes = new ObservableCollection<SynchronizedCode>
                    {
                        new SynchronizedCode
                        {
                            PathNumber = 1,
                            Code = "M97",
                        },
                        new SynchronizedCode
                        {
                            PathNumber = 2,
                            Code = "M97",
                        },
                    };

                    // The second group is added last, so M91 stays at index 0 and M97 at index 1.
                    SynchronizedGroups.Add(_synchronizedGroup);
                }

                return m_SynchronizedGroups;
            }
        }

        /// <summary>
        /// Like Positions, a null field triggers the shared builder, which fills both lists
        /// together.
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
        /// This is a constant from the Obnotec.DNCLib enum.
        /// </summary>
        public override Obnotec.DNCLib.EnumMachineType DncLibMachineType
        {
            get { return Obnotec.DNCLib.EnumMachineType.NCMILLTURN; }
        }

        /// <summary>
        /// This enum type is separate from the one used by DncLibMachineType, although both return
        /// a value named NCMILLTURN.
        /// </summary>
        public override SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType TRIMachineType
        {
            get
            {
                return SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.NCMILLTURN;
            }
        }

        /// <summary>
        /// None means this machine is not declared as a variant of another machine type.
        /// </summary>
        public override EnumSubMachineType ParentMachineType
        {
            get
            {
                return EnumSubMachineType.None;
            }
        }

        /// <summary>
        /// This constant identifies this machine among the EnumSubMachineType values.
        /// </summary>
        public override EnumSubMachineType MachineType
        {
            get
            {
                return EnumSubMachineType.SwissGT13_6;
            }
        }

        /// <summary>
        /// Three tool systems are built, and the positions below refer to them by index: [0] for V2
        /// on path 1, [1] for R3 on path 1 and [2] for V2 on path 2. Reordering this list silently
        /// moves positions to another tool system. Each call replaces both fields with new lists,
        /// so callers still holding the old lists are no longer in sync with the fields.
        /// </summary>
        protected override void ComputeToolSystemsandPositionsData()
        {
            m_ToolSystems = new List<ToolSystem>
                {
                    new ToolSystem { DisplayGroup = 1, DisplayPosition = 1, ImagePath = "v2.png", Description = "V2", PathNumber = 1 },
                    new ToolSystem { DisplayGroup = 2, DisplayPosition = 2, ImagePath = "R3.png", Description = "R3", PathNumber = 1 },
                    new ToolSystem { DisplayGroup = 3, DisplayPosition = 1, ImagePath = "V2.png", Description = "V2", PathNumber = 2 },
                };

            // In each block DisplayPosition counts down, while Width, Height, XCorner and YCorner
            // repeat the Locations rectangles. On path 1 MachineCoordinateY falls by 38 per slot:
            // V2.1 to V2.5 run 0 to -152 at X -368, and R3.1 to R3.7 run 0 to -228 at X 0. On path
            // 2, X steps by 76 (316, 392, 468, 544) along each row. The first row uses Y 0 and Z
            // 180, and the second row uses Y -22 and Z 167.
            m_Positions = new List<Position>
                {
                    new Position { Number = 11, Description = "V2.1", ToolSystem = m_ToolSystems[0], DisplayPosition = 5, Height = 170, Width = 400, YCorner = 780, XCorner = 140, MachineCoordinateX = -368.0,
                        MachineCoordinateY = 0.0, MachineCoordinateZ = 0.0 },
                    new Position { Number = 12, Description = "V2.2", ToolSystem = m_ToolSystems[0], DisplayPosition = 4, Height = 170, Width = 400, YCorner = 610, XCorner = 140, MachineCoordinateX = -368.0,
                        MachineCoordinateY = -38.0, MachineCoordinateZ = 0.0 },
                    new Position { Number = 13, Description = "V2.3", ToolSystem = m_ToolSystems[0], DisplayPosition = 3, Height = 170, Width = 400, YCorner = 440, XCorner = 140, MachineCoordinateX = -368.0,
                        MachineCoordinateY = -76.0, MachineCoordinateZ = 0.0 },
                    new Position { Number = 14, Description = "V2.4", ToolSystem = m_ToolSystems[0], DisplayPosition = 2, Height = 170, Width = 400, YCorner = 270, XCorner = 140, MachineCoordinateX = -368.0,
                        MachineCoordinateY = -114.0, MachineCoordinateZ = 0.0 },
                    new Position { Number = 15, Description = "V2.5", ToolSystem = m_ToolSystems[0], DisplayPosition = 1, Height = 170, Width = 400, YCorner = 100, XCorner = 140, MachineCoordinateX = -368.0,
                        MachineCoordinateY = -152.0, MachineCoordinateZ = 0.0 },

                    new Position { Number = 21, Description = "R3.1",ToolSystem = m_ToolSystems[1], DisplayPosition = 7, Height = 104, Width = 350, YCorner = 712, XCorner = 200, MachineCoordinateX = 0.0,
                        MachineCoordinateY = 0.0, MachineCoordinateZ = 0.0  },
                    new Position { Number = 22, Description = "R3.2",ToolSystem = m_ToolSystems[1], DisplayPosition = 6, Height = 104, Width = 350, YCorner = 608, XCorner = 200, MachineCoordinateX = 0.0,
                        MachineCoordinateY = -38.0, MachineCoordinateZ = 0.0 },
                    new Position { Number = 23, Description = "R3.3",ToolSystem = m_ToolSystems[1], DisplayPosition = 5, Height = 104, Width = 350, YCorner = 504, XCorner = 200, MachineCoordinateX = 0.0,
                        MachineCoordinateY = -76.0, MachineCoordinateZ = 0.0 },
                    new Position { Number = 24, Description = "R3.4",ToolSystem = m_ToolSystems[1], DisplayPosition = 4, Height = 104, Width = 350, YCorner = 400, XCorner = 200, MachineCoordinateX = 0.0,
                        MachineCoordinateY = -114.0, MachineCoordinateZ = 0.0 },
                    new Position { Number = 25, Description = "R3.5",ToolSystem = m_ToolSystems[1], DisplayPosition = 3, Height = 104, Width = 350, YCorner = 296, XCorner = 200, MachineCoordinateX = 0.0,
                        MachineCoordinateY = -152.0, MachineCoordinateZ = 0.0 },
                    new Position { Number = 26, Description = "R3.6",ToolSystem = m_ToolSystems[1], DisplayPosition = 2, Height = 104, Width = 350, YCorner = 192, XCorner = 200, MachineCoordinateX = 0.0,
                        MachineCoordinateY = -190.0, MachineCoordinateZ = 0.0 },
                    new Position { Number = 27, Description = "R3.7",ToolSystem = m_ToolSystems[1], DisplayPosition = 1, Height = 104, Width = 350, YCorner = 88, XCorner = 200, MachineCoordinateX = 0.0,
                        MachineCoordinateY = -228.0, MachineCoordinateZ = 0.0 },

                    new Position { Number = 51, Description = "V2.1", ToolSystem = m_ToolSystems[2], DisplayPosition = 8, Height = 250, Width = 215, YCorner = 300, XCorner = 775, MachineCoordinateX = 316.0,
                        MachineCoordinateY = 0.0, MachineCoordinateZ = 180.0 },
                    new Position { Number = 52, Description = "V2.2", ToolSystem = m_ToolSystems[2], DisplayPosition = 7, Height = 250, Width = 215, YCorner = 300, XCorner = 560, MachineCoordinateX = 392.0,
                        MachineCoordinateY = 0.0, MachineCoordinateZ = 180.0 },
                    new Position { Number = 53, Description = "V2.3", ToolSystem = m_ToolSystems[2], DisplayPosition = 6, Height = 250, Width = 215, YCorner = 300, XCorner = 345, MachineCoordinateX = 468.0,
                        MachineCoordinateY = 0.0, MachineCoordinateZ = 180.0 },
                    new Position { Number = 54, Description = "V2.4", ToolSystem = m_ToolSystems[2], DisplayPosition = 5, Height = 250, Width = 215, YCorner = 300, XCorner = 130, MachineCoordinateX = 544.0,
                        MachineCoordinateY = 0.0, MachineCoordinateZ = 180.0 },
                    new Position { Number = 55, Description = "V2.5", ToolSystem = m_ToolSystems[2], DisplayPosition = 4, Height = 250, Width = 215, YCorner = 50, XCorner = 775, MachineCoordinateX = 316.0,
                        MachineCoordinateY = -22.0, MachineCoordinateZ = 167.0 },
                    new Position { Number = 56, Description = "V2.6", ToolSystem = m_ToolSystems[2], DisplayPosition = 3, Height = 250, Width = 215, YCorner = 50, XCorner = 560, MachineCoordinateX = 392.0,
                        MachineCoordinateY = -22.0, MachineCoordinateZ = 167.0 },
                    new Position { Number = 57, Description = "V2.7", ToolSystem = m_ToolSystems[2], DisplayPosition = 2, Height = 250, Width = 215, YCorner = 50, XCorner = 345, MachineCoordinateX = 468.0,
                        MachineCoordinateY = -22.0, MachineCoordinateZ = 167.0 },
                    new Position { Number = 58, Description = "V2.8", ToolSystem = m_ToolSystems[2], DisplayPosition = 1, Height = 250, Width = 215, YCorner = 50, XCorner = 130, MachineCoordinateX = 544.0,
                        MachineCoordinateY = -22.0, MachineCoordinateZ = 167.0 },
                };

            // m_ToolSystems is already set at this point, so the ToolSystems getter returns it
            // without running this builder again. Each tool system gets a new list of the
            // positions whose ToolSystem matches it by ==, kept in source order. For example,
            // index [1] receives numbers 21 through 27.
            foreach (ToolSystem toolSystem in ToolSystems)
                toolSystem.Positions = new List<Position>(from p in m_Positions where p.ToolSystem == toolSystem select p);
        }

        /// <summary>
        /// Each call builds a new MachineDefinition. Axes and spindles are then filed into channels
        /// keyed by PathNumber, and a channel is created the first time its path number appears.
        /// Tracing the data, axis Xs on path 1 creates channel 1 and the path 2 Xs creates channel
        /// 2. The spindle loop finds both channels already present. Channel 1 ends with Xs, Ys, Zs
        /// and C1 plus S1, S2 and S3, and channel 2 ends with Xs, Ys, Zs and C1 plus S1 and S2.
        /// </summary>
        protected override void InitializeAxesSpindlesMachineDefinition()
        {
            // Initialize Machine channel 
            m_MachineDefinition = new MachineDefinition();

            // Populate channels with axes.
            foreach (Axis _axis in Axes)
            {
                // This is declared outside the if, so both the new-channel and existing-channel
                // cases end at the single lookup below.
                Channel _channel;

                // A missing key means this is the first item seen for this path. Later items on
                // the same path skip creation and reuse the channel.
                if (!m_MachineDefinition.Channels.ContainsKey(_axis.PathNumber))
                {
                    _channel = new Channel
                    {
                        ChannelNumber = _axis.PathNumber,
                    };

                    m_MachineDefinition.Channels.Add(_axis.PathNumber, _channel);
                }

                // The channel is read back from the dictionary after the possible insert, so one
                // line serves both cases.
                _channel = m_MachineDefinition.Channels[_axis.PathNumber];
                // Axes are keyed by Name within the channel, which is why both paths can hold an
                // Xs or a C1.
                _channel.Axes.Add(_axis.Name, _axis);
            }

            // Populate channels with Spindles.
            foreach (Spindle _spindle in Spindles)
            {
                // This works the same way as the axis loop. Any spindle path without axes would
                // get its own new channel here.
                Channel _channel;

                if (!m_MachineDefinition.Channels.ContainsKey(_spindle.PathNumber))
                {
                    _channel = new Channel
                    {
                        ChannelNumber = _spindle.PathNumber,
                    };

                    m_MachineDefinition.Channels.Add(_spindle.PathNumber, _channel);
                }

                _channel = m_MachineDefinition.Channels[_spindle.PathNumber];
                // Spindles are keyed by Name within their channel, so S1 and S2 can exist on both
                // paths.
                _channel.Spindles.Add(_spindle.Name, _spindle);
            }
        }

        #endregion Data
    }
}

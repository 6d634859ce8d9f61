/*
 * Describes one two-path machine to the host program as an IMachine that is discovered through MEF
 * export: its axes, spindles, tool systems with their positions, drawing locations, synchronized
 * M-code groups, parameters, and the fixed enum values that identify it. Most lists are built on
 * first read, cached in an m_ field, and returned as the same instance afterwards. ToolSystems and
 * Positions are the exception: reading either one fills both through
 * ComputeToolSystemsandPositionsData, because positions hold references to tool systems.
 * InitializeAxesSpindlesMachineDefinition reads Axes and Spindles and groups them into channels
 * keyed by PathNumber.
 */
#region using

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using ISOTextEditor.Data;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.ArticleRules;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDT13_5;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13_5;
using Obnotec.TISIS.Common.License;
using Obnotec.DNCLib;

#endregion

namespace TISIS.Machines.SwissDT13_5
{
    /// <summary>
    /// The MEF export under the IMachine contract lets a composition container find and create this
    /// machine through the public parameterless constructor below, without any direct reference to
    /// the class.
    /// </summary>
    [Export(typeof (IMachine))]
    public class SwissDT13_5 
        : MachineBase
    {
        #region Constructors
        /// <summary>
        /// Nothing is initialized here; every list is built lazily by its property getter on first
        /// access.
        /// </summary>
        public SwissDT13_5()
        {
        }
        #endregion Constructors

        #region Public Properties

        public override ArticleRulesBase ArticleRules
        {
            // Created on the first read and cached, so every caller gets the same
            // DT13_5ArticleRules instance.
            get { return m_ArticleRules ?? (m_ArticleRules = new DT13_5ArticleRules()); }
        }

        /// <summary>
        /// Path 1 holds X1, Y1, Z1 and the rotational S1; path 2 holds X2, Z2 and the rotational
        /// S2, seven axes in all.
        /// </summary>
        public override IList<Axis> Axes
        {
            get
            {
                // Built once and cached, so edits made by callers to the returned list or its axes
                // persist for later reads. X1 and X2, Z1 and Z2, and S1 and S2 share a Name but
                // differ in PathNumber; this matters because
                // InitializeAxesSpindlesMachineDefinition keys each channel's axes by Name, so
                // Names must stay distinct within one path.
                return m_Axes ?? (m_Axes = new List<Axis>
                {
                    new Axis
                    {
                        // Only the two X axes set IsDiameterAxis; for the rotational axes both
                        // limits are 0 and RapidFeedSpeed is 288.0*10000.0 = 2,880,000, against
                        // 20000 for the linear axes.
                        Type = EnumAxisType.Linear,
                        Direction = EnumAxisDirection.X,
                        UsualName = "X1",
                        Name = "X-AXIS",
                        ReferenceProgram = 20,
                        ReferenceMachine = 140,
                        LimitPositionMin = 104,
                        LimitPositionMax = 282,
                        RapidFeedSpeed = 20000,
                        IsDiameterAxis = true,
                        PathNumber = 1,
                        IncrementalName = "U"
                    },
                    new Axis
                    {
                        Type =EnumAxisType.Linear,
                        Direction = EnumAxisDirection.Y1,
                        UsualName = "Y1",
                        Name = "Y1-AXIS",
                        ReferenceProgram = 0,
                        ReferenceMachine = 25,
                        LimitPositionMin =  -13,
                        LimitPositionMax = 195.0,
                        RapidFeedSpeed = 20000,
                        IsDiameterAxis = false,
                        PathNumber = 1,
                        IncrementalName = "V"
                    },
                    new Axis
                    {
                        Type =EnumAxisType.Linear,
                        Direction = EnumAxisDirection.Z,
                        UsualName = "Z1",
                        Name = "Z-AXIS",
                        ReferenceProgram = 0,
                        ReferenceMachine = 315,
                        LimitPositionMin = 135.5,
                        LimitPositionMax = 315,
                        RapidFeedSpeed = 20000,
                        IsDiameterAxis = false,
                        PathNumber = 1,
                        IncrementalName = "W"
                    },
                    new Axis
                    {
                        Type =EnumAxisType.Linear,
                        Direction = EnumAxisDirection.X,
                        UsualName = "X2",
                        Name = "X-AXIS",
                        ReferenceProgram = 20,
                        ReferenceMachine = 0,
                        LimitPositionMin = -1,
                        LimitPositionMax = 523,
                        RapidFeedSpeed = 20000,
                        IsDiameterAxis = true,
                        PathNumber = 2,
                        IncrementalName = "U"
                    },
                    new Axis
                    {
                        Type =EnumAxisType.Linear,
                        Direction = EnumAxisDirection.Z,
                        UsualName = "Z2",
                        Name = "Z-AXIS",
                        ReferenceProgram = 0,
                        ReferenceMachine = 303,
                        LimitPositionMin = 33,
                        LimitPositionMax = 303.5,
                        RapidFeedSpeed = 20000,
                        IsDiameterAxis = false,
                        PathNumber = 2,
                        IncrementalName = "W"
                    },
                    new Axis
                    {
                        Type = EnumAxisType.Rotational, 
                        Direction = EnumAxisDirection.C1,
                        UsualName = "S1",
                        Name = "C1-AXIS",
                        ReferenceProgram = 0,
                        ReferenceMachine = 0,
                        LimitPositionMin = 0,
                        LimitPositionMax = 0,
                        RapidFeedSpeed = 288.0*10000.0,
                        IsDiameterAxis = false,
                        PathNumber = 1,
                        IncrementalName = "H"
                    },
                    new Axis
                    {
                        Type = EnumAxisType.Rotational,
                        Direction = EnumAxisDirection.C1,
                        UsualName = "S2",
                        Name = "C1-AXIS",
                        ReferenceProgram = 0,
                        ReferenceMachine = 0,
                        LimitPositionMin = 0,
                        LimitPositionMax = 0,
                        RapidFeedSpeed = 288.0*10000.0,
                        IsDiameterAxis = false,
                        PathNumber = 2,
                        IncrementalName = "H"
                    }
                });
            }
        }


        public override FeaturesManagementBase FeatureManagement
        {
            // Unlike the cached properties, this returns a new FeaturesManagementSwissDT13_5 on
            // every read, so callers must not expect state kept between calls.
            get { return new FeaturesManagementSwissDT13_5(); }
        }

        /// <summary>
        /// A constant true, so the host treats this definition as a machine in use.
        /// </summary>
        public override bool IsExistingMachine
        {
            get { return true; }
        }

        public override ILanguage Language
        {
            // Also built fresh on each read: the literal 2 and a new feature management from the
            // property above go into a new SwissDT13_5ISO, so two reads give two separate language
            // objects.
            get { return new SwissDT13_5ISO(2, FeatureManagement); }
        }

        public override EnumLicenseOptions LicenseOption
        {
            // Ties the availability of this machine to the DevelopingLicense1 option.
            get { return EnumLicenseOptions.DevelopingLicense1; }
        }

        /// <summary>
        /// The eleven drawing rectangles use the same coordinates and sizes as the matching
        /// Positions built in ComputeToolSystemsandPositionsData; changing one set without the
        /// other puts the two drawings out of step.
        /// </summary>
        public override IList<Location> Locations
        {
            get
            {
                // P11 to P17 step right by their 156 width from X 88 (88, 244, 400 … 1024); P51 to
                // P54 step left by their 252 width from 853 (853, 601, 349, 97). All rows share Y
                // 80.
                return m_Locations ?? (m_Locations = new List<Location>
                {
                    new Location
                    {
                        // LocationReference joins the letter P to the position Number it draws,
                        // such as P11 for position 11.
                        LocationReference = "P11",
                        LocationDescription = "Magasin d'outils 11",
                        LocationDrawX = 88,
                        LocationDrawY = 80,
                        WidthRectangle = 156,
                        HeightRectangle = 320
                    },
                    new Location
                    {
                        LocationReference = "P12",
                        LocationDescription = "Magasin d'outils 12",
                        LocationDrawX = 244,
                        LocationDrawY = 80,
                        WidthRectangle = 156,
                        HeightRectangle = 320
                    },
                    new Location
                    {
                        LocationReference = "P13",
                        LocationDescription = "Magasin d'outils 13",
                        LocationDrawX = 400,
                        LocationDrawY = 80,
                        WidthRectangle = 156,
                        HeightRectangle = 320
                    },
                    new Location
                    {
                        LocationReference = "P14",
                        LocationDescription = "Magasin d'outils 14",
                        LocationDrawX = 556,
                        LocationDrawY = 80,
                        WidthRectangle = 156,
                        HeightRectangle = 320
                    },
                    new Location
                    {
                        LocationReference = "P15",
                        LocationDescription = "Magasin d'outils 15",
                        LocationDrawX = 712,
                        LocationDrawY = 80,
                        WidthRectangle = 156,
                        HeightRectangle = 320
                    },
                    new Location
                    {
                        LocationReference = "P16",
                        LocationDescription = "Magasin d'outils 16",
                        LocationDrawX = 868,
                        LocationDrawY = 80,
                        WidthRectangle = 156,
                        HeightRectangle = 320
                    },
                    new Location
                    {
                        LocationReference = "P17",
                        LocationDescription = "Magasin d'outils 17",
                        LocationDrawX = 1024,
                        LocationDrawY = 80,
                        WidthRectangle = 156,
                        HeightRectangle = 320
                    },
                    new Location
                    {
                        LocationReference = "P51",
                        LocationDescription = "Magasin d'outils 51",
                        LocationDrawX = 853,
                        LocationDrawY = 80,
                        WidthRectangle = 252,
                        HeightRectangle = 520
                    },
                    new Location
                    {
                        LocationReference = "P52",
                        LocationDescription = "Magasin d'outils 52",
                        LocationDrawX = 601,
                        LocationDrawY = 80,
                        WidthRectangle = 252,
                        HeightRectangle = 520
                    },
                    new Location
                    {
                        LocationReference = "P53",
                        LocationDescription = "Magasin d'outils 53",
                        LocationDrawX = 349,
                        LocationDrawY = 80,
                        WidthRectangle = 252,
                        HeightRectangle = 520
                    },
                    new Location
                    {
                        LocationReference = "P54",
                        LocationDescription = "Magasin d'outils 54",
                        LocationDrawX = 97,
                        LocationDrawY = 80,
                        WidthRectangle = 252,
                        HeightRectangle = 520
                    }
                });
            }
        }

        public override IDictionary<EnumFunctionalitiesType, bool> MachineFunctionalities
        {
            get
            {
                // Both functionalities are switched on, one for synchronized channels and one for
                // tool systems, which matches the SynchronizedGroups and ToolSystems this machine
                // defines.
                return m_MachineFunctionalities ?? (m_MachineFunctionalities = new Dictionary<EnumFunctionalitiesType, bool>
                {
                    {EnumFunctionalitiesType.TakeIntoAccountSynchronizedChannels, true},
                    {EnumFunctionalitiesType.TakeIntoAccountToolSystems, true}
                });
            }
        }


        public override IList<MachineParameter> MachineParameters
        {
            get
            {
                // Four key/value string pairs, built once and cached; keys are matched as exact
                // strings, so every character of a key counts.
                return m_MachineParameters ?? (m_MachineParameters = new List<MachineParameter>
                {
                    new MachineParameter
                    {
                        // The value here is a text label, while the last parameter holds a number
                        // written as the string "74".
                        Key = "GeometricPrecision",
                        Value = "Format des dimensions XYZ"
                    },
                    new MachineParameter
                    {
                        Key = "CTUCompensation ",
                        Value = "OFF"
                    },
                    new MachineParameter
                    {
                        Key = "LockPanelCompensation",
                        Value = "OFF"
                    }
                    ,new MachineParameter
                    {
                        Key = "ToolCurvatureCompensationFile",
                        Value = "74"
                    }
                });
            }
        }

        /// <summary>
        /// Positions and ToolSystems share one builder, so a read of either property fills both
        /// caches.
        /// </summary>
        public override IList<Position> Positions
        {
            get
            {
                // If ToolSystems was read first, m_Positions is already set and is returned
                // without being rebuilt.
                if (m_Positions == null)
                    ComputeToolSystemsandPositionsData(); //Compute ToolSystem AND Positions
                return m_Positions;
            }
        }

        public override IList<PresetterFormula> PresetterFormulas
        {
            // This machine has no presetter formulas; callers get an empty, cached list they can
            // add to.
            get { return m_PresetterFormulas ?? (m_PresetterFormulas = new List<PresetterFormula>()); }
        }

        public override IList<Spindle> Spindles
        {
            get
            {
                // Four spindles, two per path: S1 and S3 on path 1, S2 and S4 on path 2. S1 and S2
                // range from -15000 to 15000 and S3 and S4 from -6000 to 6000, with the negative
                // minimum allowing the reverse direction.
                return m_Spindles ?? (m_Spindles = new List<Spindle>
                {
                    new Spindle
                    {
                        // Name is the key used by InitializeAxesSpindlesMachineDefinition, so
                        // spindle names must stay distinct within one path.
                        UsualName = "S1",
                        Name = "S1",
                        MinimumRotationSpeed = -15000,
                        MaximumRotationSpeed = 15000,
                        PathNumber = 1
                    },
                    new Spindle
                    {
                        UsualName = "S2",
                        Name = "S2",
                        MinimumRotationSpeed = -15000,
                        MaximumRotationSpeed = 15000,
                        PathNumber = 2
                    },
                    new Spindle
                    {
                        UsualName = "S3",
                        Name = "S3",
                        MinimumRotationSpeed = -6000,
                        MaximumRotationSpeed = 6000,
                        PathNumber = 1
                    },
                    new Spindle
                    {
                        UsualName = "S4",
                        Name = "S4",
                        MinimumRotationSpeed = -6000,
                        MaximumRotationSpeed = 6000,
                        PathNumber = 2
                    }
                });
            }
        }

        /// <summary>
        /// Defines two M-code groups, each issuing the same code on path 1 and path 2 (SameCode
        /// true).
        /// </summary>
        public override IList<SynchronizedGroup> SynchronizedGroups
        {
            get
            {
                if (m_SynchronizedGroups == null)
                {
                    // The field has to be assigned before the Add calls below. They go through
                    // this getter again, which then finds the field set and returns the list;
                    // without this order each Add would re-enter the null branch.
                    m_SynchronizedGroups = new List<SynchronizedGroup>();

                    // M32 group: CanRenumber is false, so its code stays M32.
                    var group = new SynchronizedGroup
                    {
                        CanRenumber = false,
                        SameCode = true,
                        SynchronizedType = EnumSynchronizedCodeType.M
                    };

                    // One entry per path, so both channels carry the same code to be matched
                    // together.
                    group.SynchronizedCodes = new ObservableCollection<SynchronizedCode>
                    {
                        new SynchronizedCode
                        {
                            PathNumber = 1,
                            Code = "M32"
                        },
                        new SynchronizedCode
                        {
                            PathNumber = 2,
                            Code = "M32"
                        }
                    };

                    // Adds through the property, which returns the list assigned above.
                    SynchronizedGroups.Add(group);

                    // M07 group, built the same way but with CanRenumber true.
                    group = new SynchronizedGroup
                    {
                        CanRenumber = true,
                        SameCode = true,
                        SynchronizedType = EnumSynchronizedCodeType.M,
                    };

                    group.SynchronizedCodes = new ObservableCollection<SynchronizedCode>
                    {
                        new SynchronizedCode
                        {
                            PathNumber = 1,
                            Code = "M07"
                        },
                        new SynchronizedCode
                        {
                            PathNumber = 2,
                            Code = "M07"
                        }
                    };

                    // After this the cached list holds exactly the M32 group followed by the M07
                    // group.
                    SynchronizedGroups.Add(group);
                }
                
                // Later reads skip the null branch and return the same list with any changes
                // callers made.
                return m_SynchronizedGroups;
            }
        }

        public override IList<ToolSystem> ToolSystems
        {
            get
            {
                // Same shared builder as Positions; reading either property first gives the same
                // result.
                if (m_ToolSystems == null)
                    ComputeToolSystemsandPositionsData(); //Compute ToolSystem AND Positions
                return m_ToolSystems;
            }
        }

        /// <summary>
        /// Library DNC dependecies
        /// </summary>
        public override Obnotec.DNCLib.EnumMachineType DncLibMachineType
        {
            // Together with TRIMachineType, this maps the machine to the SwissDT13_5 member of
            // each enum.
            get { return Obnotec.DNCLib.EnumMachineType.SwissDT13_5; }
        }
        public override SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType TRIMachineType
        {
            get { return SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.SwissDT13_5; }
        }
        /// <summary>
        /// NotDefined because this machine is not a sub-machine of another type.
        /// </summary>
        public override EnumSubMachineType ParentMachineType
        {
            get { return EnumSubMachineType.NotDefined; }
        }

        public override EnumSubMachineType MachineType
        {
            // Classifies this machine under the SwissDT family.
            get { return EnumSubMachineType.SwissDT; }
        }

        #endregion Public Properties

        #region Protected Methods

        /// <summary>
        /// Rebuilds both lists from scratch and replaces anything cached before, so earlier
        /// Position and ToolSystem objects are not reused.
        /// </summary>
        protected override void ComputeToolSystemsandPositionsData()
        {
            // Index 0 is the path 1 tool system and index 1 the path 2 one; the positions below
            // select their system by these indexes, so reordering this list moves positions to the
            // other system.
            m_ToolSystems = new List<ToolSystem>
            {
                new ToolSystem
                {
                    // Each tool system is its own display group with DisplayPosition 1, and the
                    // two systems use separate images.
                    DisplayGroup = 1,
                    DisplayPosition = 1,
                    ImagePath = "SwissDT13_5.png",
                    Description = "Barillet arrière",
                    PathNumber = 1
                },
                new ToolSystem
                {
                    DisplayGroup = 2,
                    DisplayPosition = 1,
                    ImagePath = "SwissDT13_5_BB.png",
                    Description = "Barillet avant",
                    PathNumber = 2
                }
            };

            // Positions 11 to 17 belong to tool system 0 and positions 51 to 54 to tool system 1;
            // DisplayPosition restarts at 1 inside each system.
            m_Positions = new List<Position>
            {
                new Position
                {
                    // For the path 1 positions MachineCoordinateY steps by 38 from -38 for
                    // position 11 to 190 for position 17, and X and Z stay 0. For positions 51 to
                    // 54, X steps by 76 from 200 to 428 with Z fixed at 175 and Y at 0.
                    Number = 11,
                    Description = "Magasin d'outils 11",
                    ToolSystem = m_ToolSystems[0],
                    DisplayPosition = 1,
                    Height = 320,
                    Width = 156,
                    YCorner = 80.0,
                    XCorner = 88.0,
                    MachineCoordinateX = 0.0,
                    MachineCoordinateY = -38.0,
                    MachineCoordinateZ = 0.0
                },
                new Position
                {
                    Number = 12,
                    Description = "Magasin d'outils 12",
                    ToolSystem = m_ToolSystems[0],
                    DisplayPosition = 2,
                    Height = 320,
                    Width = 156,
                    YCorner = 80.0,
                    XCorner = 244.0,
                    MachineCoordinateX = 0.0,
                    MachineCoordinateY = 0.0,
                    MachineCoordinateZ = 0.0
                },
                new Position
                {
                    Number = 13,
                    Description = "Magasin d'outils 13",
                    ToolSystem = m_ToolSystems[0],
                    DisplayPosition = 3,
                    Height = 320,
                    Width = 156,
                    YCorner = 80.0,
                    XCorner = 400.0,
                    MachineCoordinateX = 0.0,
                    MachineCoordinateY = 38.0,
                    MachineCoordinateZ = 0.0
                },
                new Position
                {
                    Number = 14,
                    Description = "Magasin d'outils 14",
                    ToolSystem = m_ToolSystems[0],
                    DisplayPosition = 4,
                    Height = 320,
                    Width = 156,
                    YCorner = 80.0,
                    XCorner = 556.0,
                    MachineCoordinateX = 0.0,
                    MachineCoordinateY = 76.0,
                    MachineCoordinateZ = 0.0
                },
                new Position
                {
                    Number = 15,
                    Description = "Magasin d'outils 15",
                    ToolSystem = m_ToolSystems[0],
                    DisplayPosition = 5,
                    Height = 320,
                    Width = 156,
                    YCorner = 80.0,
                    XCorner = 712.0,
                    MachineCoordinateX = 0.0,
                    MachineCoordinateY = 114.0,
                    MachineCoordinateZ = 0.0
                },
                new Position
                {
                    Number = 16,
                    Description = "Magasin d'outils 16",
                    ToolSystem = m_ToolSystems[0],
                    DisplayPosition = 6,
                    Height = 320,
                    Width = 156,
                    YCorner = 80.0,
                    XCorner = 868.0,
                    MachineCoordinateX = 0.0,
                    MachineCoordinateY = 152.0,
                    MachineCoordinateZ = 0.0
                },
                new Position
                {
                    Number = 17,
                    Description = "Magasin d'outils 17",
                    ToolSystem = m_ToolSystems[0],
                    DisplayPosition = 7,
                    Height = 320,
                    Width = 156,
                    YCorner = 80.0,
                    XCorner = 1024.0,
                    MachineCoordinateX = 0.0,
                    MachineCoordinateY = 190.0,
                    MachineCoordinateZ = 0.0
                },
                new Position
                {
                    Number = 51,
                    Description = "Magasin d'outils 11",
                    ToolSystem = m_ToolSystems[1],
                    DisplayPosition = 1,
                    Height = 520,
                    Width = 252,
                    YCorner = 80.0,
                    XCorner = 853.0,
                    MachineCoordinateX = 200.0,
                    MachineCoordinateY = 0.0,
                    MachineCoordinateZ = 175.0
                },
                new Position
                {
                    Number = 52,
                    Description = "Magasin d'outils 52",
                    ToolSystem = m_ToolSystems[1],
                    DisplayPosition = 2,
                    Height = 520,
                    Width = 252,
                    YCorner = 80.0,
                    XCorner = 601.0,
                    MachineCoordinateX = 276.0,
                    MachineCoordinateY = 0.0,
                    MachineCoordinateZ = 175.0
                },
                new Position
                {
                    Number = 53,
                    Description = "Magasin d'outils 53",
                    ToolSystem = m_ToolSystems[1],
                    DisplayPosition = 3,
                    Height = 520,
                    Width = 252,
                    YCorner = 80.0,
                    XCorner = 349.0,
                    MachineCoordinateX = 352.0,
                    MachineCoordinateY = 0.0,
                    MachineCoordinateZ = 175.0
                },
                new Position
                {
                    Number = 54,
                    Description = "Magasin d'outils 54",
                    ToolSystem = m_ToolSystems[1],
                    DisplayPosition = 4,
                    Height = 520,
                    Width = 252,
                    YCorner = 80.0,
                    XCorner = 97.0,
                    MachineCoordinateX = 428.0,
                    MachineCoordinateY = 0.0,
                    MachineCoordinateZ = 175.0
                }
            }; //positions initialization

            // Goes through the ToolSystems property, which returns m_ToolSystems without recursing
            // because the field was assigned above; assigning it after this loop would make the
            // getter call this method again.
            foreach (ToolSystem ts in ToolSystems)
            {
                // Each system gets its own new list holding the positions whose ToolSystem is that
                // same object: 7 for system 0 and 4 for system 1, in declaration order.
                ts.Positions = new List<Position>(m_Positions.Where(position => 
                    position.ToolSystem == ts));
            }
        }

        /// <summary>
        /// Builds a new MachineDefinition on every call, replacing the previous one, and fills its
        /// channels from the cached Axes and Spindles.
        /// </summary>
        protected override void InitializeAxesSpindlesMachineDefinition()
        {
            m_MachineDefinition = new MachineDefinition();

            // Reading Axes here builds the axis cache if it is still empty, so this method does
            // not depend on call order.
            foreach (Axis axis in Axes)
            {
                Channel channel;
                // A channel is created the first time its PathNumber appears. With the current
                // axes, X1 creates channel 1 and X2 creates channel 2; later axes reuse those.
                if (!m_MachineDefinition.Channels.ContainsKey(axis.PathNumber))
                {
                    channel = new Channel
                    {
                        ChannelNumber = axis.PathNumber
                    };
                    m_MachineDefinition.Channels.Add(axis.PathNumber, channel);
                }

                // Looked up again so the same line covers both the new channel and an existing
                // one.
                channel = m_MachineDefinition.Channels[axis.PathNumber];
                // Adds the axis under its Name, which is why axis Names must be distinct within a
                // path. Channel 1 ends with four axes and channel 2 with three.
                channel.Axes.Add(axis.Name,axis);
            }

            // Spindles follow the same steps; since the axes have already created both channels,
            // the four spindles only add to them.
            foreach (Spindle spindle in Spindles)
            {
                Channel channel;
                if (!m_MachineDefinition.Channels.ContainsKey(spindle.PathNumber))
                {
                    channel = new Channel
                    {
                        ChannelNumber = spindle.PathNumber
                    };
                    m_MachineDefinition.Channels.Add(spindle.PathNumber, channel);
                }

                channel = m_MachineDefinition.Channels[spindle.PathNumber];
                // Keyed by spindle Name; channel 1 gets S1 and S3, channel 2 gets S2 and S4.
                channel.Spindles.Add(spindle.Name, spindle);
            }
        }

        #endregion
    }
}

/*
 * Describes one machine with two paths as an IMachine plugin, through fixed tables of axes,
 * spindles, tool systems, tool positions, drawing locations, synchronization groups, parameters
 * and type identifiers. Most list properties build their table on first read and cache it in a
 * base-class field, so later reads return that same list object while the field stays set.
 * ToolSystems and Positions share one builder, ComputeToolSystemsandPositionsData, which fills
 * both fields together and links every position to one of four tool systems.
 * InitializeAxesSpindlesMachineDefinition reads the Axes and Spindles tables and groups them by
 * path number into channels of a new MachineDefinition.
 */
using ISOTextEditor.Data;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.Common.License;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.ArticleRules;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissST26;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissST26;

namespace TISIS.Machines.SwissST26
{
    /// <summary>
    /// The MEF Export attribute publishes this class under the IMachine contract, so a composition
    /// container that imports IMachine can discover and create it without a direct reference.
    /// </summary>
    [Export(typeof(IMachine))]
    public class SwissST26 : MachineBase
    {
        public override ArticleRulesBase ArticleRules
        {
            get
            {
                // Created on first read and cached in the base-class field, so every later read
                // shares one SwissST26ArticleRules instance.
                return m_ArticleRules ?? (m_ArticleRules = new SwissST26ArticleRules());
            }
        }

        /// <summary>
        /// Nine axes, kept in this order: X1, Z1, Y1 and S1 carry PathNumber 1, while X2, Z2, Y2,
        /// X3 and S2 carry PathNumber 2. Names C1, C2, C3 and B1 repeat across the two paths and
        /// stay apart only because InitializeAxesSpindlesMachineDefinition files each axis under
        /// its own path's channel.
        /// </summary>
        public override IList<Axis> Axes
        {
            get
            {
                // Only the X axes set IsDiameterAxis. X3 has an empty IncrementalName and is the
                // only C4. Y2's limits (24.5 to 276) differ from Y1's (94.5 to 316). The S axes
                // have both limits at 0.
                return m_Axes ?? (m_Axes =
                    new List<Axis>
                    {
                        new Axis {Type = EnumAxisType.AxisC, Direction = EnumAxisDirection.ZMinus, UsualName = "X1", Name = "C1", ReferenceProgram = 0, ReferenceMachine = 0, LimitPositionMin = 110, LimitPositionMax = 209, RapidFeedSpeed = 20000, IsDiameterAxis = true, PathNumber = 1, IncrementalName = "U1"},
                        new Axis {Type = EnumAxisType.AxisC, Direction = EnumAxisDirection.ZPlus, UsualName = "Z1", Name = "C2", ReferenceProgram = 0, ReferenceMachine = 0, LimitPositionMin = -1, LimitPositionMax = 211, RapidFeedSpeed = 35000, IsDiameterAxis = false, PathNumber = 1, IncrementalName = "W1"},
                        new Axis {Type = EnumAxisType.AxisC, Direction = EnumAxisDirection.ZRight, UsualName = "Y1", Name = "C3", ReferenceProgram = 0, ReferenceMachine = 0, LimitPositionMin = 94.5, LimitPositionMax = 316, RapidFeedSpeed = 20000, IsDiameterAxis = false, PathNumber = 1, IncrementalName = "V1"},
                        new Axis {Type = EnumAxisType.AxisC, Direction = EnumAxisDirection.ZMinus, UsualName = "X2", Name = "C1", ReferenceProgram = 0, ReferenceMachine = 0, LimitPositionMin = 110, LimitPositionMax = 209, RapidFeedSpeed = 20000, IsDiameterAxis = true, PathNumber = 2, IncrementalName = "U1"},
                        new Axis {Type = EnumAxisType.AxisC, Direction = EnumAxisDirection.ZPlus, UsualName = "Z2", Name = "C2", ReferenceProgram = 0, ReferenceMachine = 0, LimitPositionMin = -1, LimitPositionMax = 211, RapidFeedSpeed = 35000, IsDiameterAxis = false, PathNumber = 2, IncrementalName = "W1"},
                        new Axis {Type = EnumAxisType.AxisC, Direction = EnumAxisDirection.ZRight, UsualName = "Y2", Name = "C3", ReferenceProgram = 0, ReferenceMachine = 0, LimitPositionMin = 24.5, LimitPositionMax = 276, RapidFeedSpeed = 20000, IsDiameterAxis = false, PathNumber = 2, IncrementalName = "V1"},
                        new Axis {Type = EnumAxisType.AxisC, Direction = EnumAxisDirection.LeftDirection, UsualName = "X3", Name = "C4", ReferenceProgram = 0, ReferenceMachine = 0, LimitPositionMin = -589, LimitPositionMax = 433, RapidFeedSpeed = 30000, IsDiameterAxis = true, PathNumber = 2, IncrementalName = ""},
                        new Axis {Type = EnumAxisType.AxisB, Direction = EnumAxisDirection.CCW, UsualName = "S1", Name = "B1", ReferenceProgram = 0, ReferenceMachine = 0, LimitPositionMin = 0, LimitPositionMax = 0, RapidFeedSpeed = 3600000, IsDiameterAxis = false, PathNumber = 1, IncrementalName = "M4"},
                        new Axis {Type = EnumAxisType.AxisB, Direction = EnumAxisDirection.CCW, UsualName = "S2", Name = "B1", ReferenceProgram = 0, ReferenceMachine = 0, LimitPositionMin = 0, LimitPositionMax = 0, RapidFeedSpeed = 3600000, IsDiameterAxis = false, PathNumber = 2, IncrementalName = "M4"},
                    });
            }
        }

        /// <summary>
        /// Returns a new FeaturesManagementSwissST26 on every read, with no caching, so two reads
        /// never give the same object.
        /// </summary>
        public override Obnotec.TISIS.ISOAnalyzer.Data.Features.FeaturesManagementBase FeatureManagement
        {
            get
            {
                return new FeaturesManagementSwissST26();
            }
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
            get
            {
                // Builds a fresh SwissST26ISO on every read. It also reads FeatureManagement, so
                // each language object gets its own newly created features manager.
                return new SwissST26ISO(2, FeatureManagement);
            }
        }

        public override EnumLicenseOptions LicenseOption
        {
            get
            {
                return EnumLicenseOptions.SwissST26;
            }
        }

        /// <summary>
        /// Twenty-six drawing rectangles, one for each entry that
        /// ComputeToolSystemsandPositionsData builds, with the same X, Y, width and height as the
        /// matching Position (RH1 is 750, 120, 330, 115 in both). Nothing in this class derives one
        /// table from the other.
        /// </summary>
        public override IList<Location> Locations
        {
            get
            {
                // RH1 to RH6 step down by their height of 115 (Y 120, 235, ... 695). RH1.2 to
                // RH6.2 step by 120 (Y 320 to 920).
                return m_Locations ?? (m_Locations = new List<Location>
                {
                    new Location { LocationReference = "RH1", LocationDescription = "Right Hand Toolholder 1", LocationDrawX = 750, LocationDrawY = 120, WidthRectangle = 330, HeightRectangle = 115 },
                    new Location { LocationReference = "RH2", LocationDescription = "Right Hand Toolholder 2", LocationDrawX = 750, LocationDrawY = 235, WidthRectangle = 330, HeightRectangle = 115 },
                    new Location { LocationReference = "RH3", LocationDescription = "Right Hand Toolholder 3", LocationDrawX = 750, LocationDrawY = 350, WidthRectangle = 330, HeightRectangle = 115 },
                    new Location { LocationReference = "RH4", LocationDescription = "Right Hand Toolholder 4", LocationDrawX = 750, LocationDrawY = 465, WidthRectangle = 330, HeightRectangle = 115 },
                    new Location { LocationReference = "RH5", LocationDescription = "Right Hand Toolholder 5", LocationDrawX = 750, LocationDrawY = 580, WidthRectangle = 330, HeightRectangle = 115 },
                    new Location { LocationReference = "RH6", LocationDescription = "Right Hand Toolholder 6", LocationDrawX = 750, LocationDrawY = 695, WidthRectangle = 330, HeightRectangle = 115 },
                    new Location { LocationReference = "RH7", LocationDescription = "Right Hand Toolholder 7", LocationDrawX = 250, LocationDrawY = 480, WidthRectangle = 330, HeightRectangle = 115 },
                    new Location { LocationReference = "RH8", LocationDescription = "Right Hand Toolholder 8", LocationDrawX = 250, LocationDrawY = 595, WidthRectangle = 330, HeightRectangle = 115 },
                    new Location { LocationReference = "RH9", LocationDescription = "Right Hand Toolholder 9", LocationDrawX = 250, LocationDrawY = 710, WidthRectangle = 330, HeightRectangle = 115 },
                    new Location { LocationReference = "RH1.2", LocationDescription = "Right Hand Toolholder 1.2", LocationDrawX = 10, LocationDrawY = 320, WidthRectangle = 330, HeightRectangle = 120 },
                    new Location { LocationReference = "RH2.2", LocationDescription = "Right Hand Toolholder 2.2", LocationDrawX = 10, LocationDrawY = 440, WidthRectangle = 330, HeightRectangle = 120 },
                    new Location { LocationReference = "RH3.2", LocationDescription = "Right Hand Toolholder 3.2", LocationDrawX = 10, LocationDrawY = 560, WidthRectangle = 330, HeightRectangle = 120 },
                    new Location { LocationReference = "RH4.2", LocationDescription = "Right Hand Toolholder 4.2", LocationDrawX = 10, LocationDrawY = 680, WidthRectangle = 330, HeightRectangle = 120 },
                    new Location { LocationReference = "RH5.2", LocationDescription = "Right Hand Toolholder 5.2", LocationDrawX = 10, LocationDrawY = 800, WidthRectangle = 330, HeightRectangle = 120 },
                    new Location { LocationReference = "RH6.2", LocationDescription = "Right Hand Toolholder 6.2", LocationDrawX = 10, LocationDrawY = 920, WidthRectangle = 330, HeightRectangle = 120 },
                    new Location { LocationReference = "RH7.2", LocationDescription = "Right Hand Toolholder 7.2", LocationDrawX = 530, LocationDrawY = 570, WidthRectangle = 330, HeightRectangle = 115 },
                    new Location { LocationReference = "RH8.2", LocationDescription = "Right Hand Toolholder 8.2", LocationDrawX = 530, LocationDrawY = 685, WidthRectangle = 330, HeightRectangle = 115 },
                    new Location { LocationReference = "RH9.2", LocationDescription = "Right Hand Toolholder 9.2", LocationDrawX = 530, LocationDrawY = 800, WidthRectangle = 330, HeightRectangle = 115 },
                    new Location { LocationReference = "RH10.2", LocationDescription = "Right Hand Toolholder 10.2", LocationDrawX = 530, LocationDrawY = 915, WidthRectangle = 330, HeightRectangle = 115 },
                    new Location { LocationReference = "LHS7.3", LocationDescription = "Left Hand Tool in Slide 7.3", LocationDrawX = 490, LocationDrawY = 230, WidthRectangle = 330, HeightRectangle = 130 },
                    new Location { LocationReference = "LHS8.3", LocationDescription = "Left Hand Tool in Slide 8.3", LocationDrawX = 490, LocationDrawY = 360, WidthRectangle = 330, HeightRectangle = 130 },
                    new Location { LocationReference = "LHS9.3", LocationDescription = "Left Hand Tool in Slide 9.3", LocationDrawX = 490, LocationDrawY = 490, WidthRectangle = 330, HeightRectangle = 130 },
                    new Location { LocationReference = "LHS10.3", LocationDescription = "Left Hand Tool in Slide 10.3", LocationDrawX = 490, LocationDrawY = 620, WidthRectangle = 330, HeightRectangle = 130 },
                    new Location { LocationReference = "DRL11", LocationDescription = "Position of driven tool 11", LocationDrawX = 790, LocationDrawY = 65, WidthRectangle = 330, HeightRectangle = 125 },
                    new Location { LocationReference = "DRL12", LocationDescription = "Position of driven tool 12", LocationDrawX = 790, LocationDrawY = 190, WidthRectangle = 330, HeightRectangle = 125 },
                    new Location { LocationReference = "DRL13", LocationDescription = "Position of driven tool 13", LocationDrawX = 790, LocationDrawY = 315, WidthRectangle = 330, HeightRectangle = 125 },
                });
            }
        }

        public override IDictionary<EnumFunctionalitiesType, bool> MachineFunctionalities
        {
            get
            {
                // Switches on two functionalities, HcSync and Programs. Any functionality type
                // absent from this dictionary is simply not a key here.
                return m_MachineFunctionalities ?? (m_MachineFunctionalities = new Dictionary<EnumFunctionalitiesType, bool>
                    {
                        {EnumFunctionalitiesType.HcSync, true},
                        {EnumFunctionalitiesType.Programs, true},
                    });
            }
        }

        public override IList<MachineParameter> MachineParameters
        {
            get
            {
                // Values are stored as strings, exactly as written, under fixed keys. The cached
                // list is returned to callers as is.
                return m_MachineParameters ?? (m_MachineParameters = new List<MachineParameter>
                {
                    new MachineParameter { Key = "N616AXIS_MACHINE_TYPE", Value = "39" },
                    new MachineParameter { Key = "AUTOSTART", Value = "1" },
                    new MachineParameter { Key = "DNC_MAX_T", Value = "3" },
                    new MachineParameter { Key = "HORIZONTAL_OPERATION", Value = "0" },
                });
            }
        }

        /// <summary>
        /// Positions and ToolSystems are produced by one call. Reading either property first fills
        /// both fields, so the other getter finds its field already set and does not rebuild.
        /// </summary>
        public override IList<Position> Positions
        {
            get
            {
                // Computed with ToolSystems
                if (m_Positions == null)
                {
                    // Also replaces m_ToolSystems with new objects. Positions are only consistent
                    // with the ToolSystems list created in the same call.
                    ComputeToolSystemsandPositionsData();
                }

                return m_Positions;
            }
        }

        public override IList<PresetterFormula> PresetterFormulas
        {
            get
            {
                // No presetter formulas are defined, so callers get an empty list that is cached
                // like the others.
                return m_PresetterFormulas ?? (m_PresetterFormulas = new List<PresetterFormula>());
            }
        }

        public override IList<Spindle> Spindles
        {
            get
            {
                // Each path has a CSS and an LSOP spindle with symmetric speed limits. Only LSOP
                // differs between paths: plus or minus 6000 on path 1 and plus or minus 8000 on
                // path 2.
                return m_Spindles ?? (m_Spindles = new List<Spindle>
                {
                    new Spindle {UsualName = "CSS", Name = "CSS", MinimumRotationSpeed = -10000, MaximumRotationSpeed = 10000, PathNumber = 1},
                    new Spindle {UsualName = "LSOP", Name = "LSOP", MinimumRotationSpeed = -6000, MaximumRotationSpeed = 6000, PathNumber = 1},
                    new Spindle {UsualName = "CSS", Name = "CSS", MinimumRotationSpeed = -10000, MaximumRotationSpeed = 10000, PathNumber = 2},
                    new Spindle {UsualName = "LSOP", Name = "LSOP", MinimumRotationSpeed = -8000, MaximumRotationSpeed = 8000, PathNumber = 2},
                });
            }
        }

        public override IList<SynchronizedGroup> SynchronizedGroups
        {
            get
            {
                // The list is built here rather than with an initializer. The field must be
                // assigned before the Add calls below, which go through this same property getter;
                // with the field still null they would re-enter this branch.
                if (m_SynchronizedGroups == null)
                {
                    m_SynchronizedGroups = new List<SynchronizedGroup>();

                    // Four block-label groups follow, each pairing the same code on path 1 and
                    // path 2 (SameCode true): ENDTOP, LOOP_MAIN, ENDLOOP_MAIN and PARTE.
                    SynchronizedGroup synchronizedGroup = new SynchronizedGroup { CanRenumber = false, SameCode = true, SynchronizedType = EnumSynchronizedCodeType.eBlockLabel };
                    synchronizedGroup.SynchronizedCodes = new System.Collections.ObjectModel.ObservableCollection<SynchronizedCode> { new SynchronizedCode { PathNumber = 1, Code = "ENDTOP" }, new SynchronizedCode { PathNumber = 2, Code = "ENDTOP" } };
                    SynchronizedGroups.Add(synchronizedGroup);

                    // LOOP_MAIN is the only group with CanRenumber set to true.
                    synchronizedGroup = new SynchronizedGroup { CanRenumber = true, SameCode = true, SynchronizedType = EnumSynchronizedCodeType.eBlockLabel };
                    synchronizedGroup.SynchronizedCodes = new System.Collections.ObjectModel.ObservableCollection<SynchronizedCode> { new SynchronizedCode { PathNumber = 1, Code = "LOOP_MAIN" }, new SynchronizedCode { PathNumber = 2, Code = "LOOP_MAIN" } };
                    SynchronizedGroups.Add(synchronizedGroup);

                    synchronizedGroup = new SynchronizedGroup { CanRenumber = false, SameCode = true, SynchronizedType = EnumSynchronizedCodeType.eBlockLabel };
                    synchronizedGroup.SynchronizedCodes = new System.Collections.ObjectModel.ObservableCollection<SynchronizedCode> { new SynchronizedCode { PathNumber = 1, Code = "ENDLOOP_MAIN" }, new SynchronizedCode { PathNumber = 2, Code = "ENDLOOP_MAIN" } };
                    SynchronizedGroups.Add(synchronizedGroup);

                    synchronizedGroup = new SynchronizedGroup { CanRenumber = false, SameCode = true, SynchronizedType = EnumSynchronizedCodeType.eBlockLabel };
                    synchronizedGroup.SynchronizedCodes = new System.Collections.ObjectModel.ObservableCollection<SynchronizedCode> { new SynchronizedCode { PathNumber = 1, Code = "PARTE" }, new SynchronizedCode { PathNumber = 2, Code = "PARTE" } };
                    SynchronizedGroups.Add(synchronizedGroup);

                    // SameCode is false here because the paired codes differ by path: G0 on path 1
                    // with M5 on path 2, grouped as OnlyOneCodePerBlock.
                    synchronizedGroup = new SynchronizedGroup { CanRenumber = false, SameCode = false, SynchronizedType = EnumSynchronizedCodeType.OnlyOneCodePerBlock };
                    synchronizedGroup.SynchronizedCodes = new System.Collections.ObjectModel.ObservableCollection<SynchronizedCode> { new SynchronizedCode { PathNumber = 1, Code = "G0" }, new SynchronizedCode { PathNumber = 2, Code = "M5" } };
                    SynchronizedGroups.Add(synchronizedGroup);

                    // Address-code pairing of different codes per path: M30 on path 1 with M2 on
                    // path 2.
                    synchronizedGroup = new SynchronizedGroup { CanRenumber = false, SameCode = false, SynchronizedType = EnumSynchronizedCodeType.AddressCode };
                    synchronizedGroup.SynchronizedCodes = new System.Collections.ObjectModel.ObservableCollection<SynchronizedCode> { new SynchronizedCode { PathNumber = 1, Code = "M30" }, new SynchronizedCode { PathNumber = 2, Code = "M2" } };
                    SynchronizedGroups.Add(synchronizedGroup);
                }

                // Six groups in total, in the order added. Later reads return this cached list.
                return m_SynchronizedGroups;
            }
        }

        public override IList<ToolSystem> ToolSystems
        {
            get
            {
                if (m_ToolSystems == null)
                {
                    // Shares its builder with Positions. See that getter for the order in which
                    // the two fields get filled.
                    ComputeToolSystemsandPositionsData();
                }

                return m_ToolSystems;
            }
        }

        /// <summary>
        /// Fixed identifier of this machine for the DNCLib library.
        /// </summary>
        public override Obnotec.DNCLib.EnumMachineType DncLibMachineType
        {
            get
            {
                return Obnotec.DNCLib.EnumMachineType.swiss_st26;
            }
        }

        /// <summary>
        /// Fixed identifier of this machine for the SolroTro service data model.
        /// </summary>
        public override SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType TRIMachineType
        {
            get
            {
                return SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.swiss_st26;
            }
        }

        public override Obnotec.DNCLib.EnumSubMachineType ParentMachineType
        {
            get
            {
                // None means this machine is not registered under a parent machine type.
                return Obnotec.DNCLib.EnumSubMachineType.None;
            }
        }

        public override Obnotec.DNCLib.EnumSubMachineType MachineType
        {
            get
            {
                return Obnotec.DNCLib.EnumSubMachineType.Drilling;
            }
        }

        /// <summary>
        /// Rebuilds both tables from scratch on each call. The tool system list must be assigned
        /// first, because positions index into it and the loop at the end reads it through the
        /// ToolSystems property.
        /// </summary>
        protected override void ComputeToolSystemsandPositionsData()
        {
            // Four tool systems: system 1 is on path 1 and systems 2 to 4 are on path 2.
            // DisplayGroup runs 1 to 4, while DisplayPosition is 1, 1, 2, 3.
            m_ToolSystems = new List<ToolSystem>
                {
                    new ToolSystem { DisplayGroup = 1, DisplayPosition = 1, ImagePath = "/Images/ToolSystem/SwissST26/toolSystem1.png", Description = "Tool system 1", PathNumber = 1 },
                    new ToolSystem { DisplayGroup = 2, DisplayPosition = 1, ImagePath = "/Images/ToolSystem/SwissST26/toolSystem2.png", Description = "Tool system 2", PathNumber = 2 },
                    new ToolSystem { DisplayGroup = 3, DisplayPosition = 2, ImagePath = "/Images/ToolSystem/SwissST26/toolSystem3.png", Description = "Tool system 3", PathNumber = 2 },
                    new ToolSystem { DisplayGroup = 4, DisplayPosition = 3, ImagePath = "/Images/ToolSystem/SwissST26/toolSystem4.png", Description = "Tool system 4", PathNumber = 2 },
                };

            // Numbers run 0 to 25 with no gaps, but DisplayPosition restarts at 1 within each tool
            // system. The m_ToolSystems indexes 0 to 3 must stay in step with the list above.
            // Within a row of slots the machine Y coordinate steps by 38: RH1 to RH6 give 0, 38,
            // 76, 114, 152, 190. LHS7.3 to LHS10.3 step X by 76: 360, 436, 512, 588.
            m_Positions = new List<Position>
            {
                new Position { Number = 0, Description = "Position RH1", ToolSystem = m_ToolSystems[0], DisplayPosition = 1, Height = 115, Width = 330, YCorner = 120, XCorner = 750, MachineCoordinateX = 208, MachineCoordinateY = 0, MachineCoordinateZ = 0 },
                new Position { Number = 1, Description = "Position RH2", ToolSystem = m_ToolSystems[0], DisplayPosition = 2, Height = 115, Width = 330, YCorner = 235, XCorner = 750, MachineCoordinateX = 208, MachineCoordinateY = 38, MachineCoordinateZ = 0 },
                new Position { Number = 2, Description = "Position RH3", ToolSystem = m_ToolSystems[0], DisplayPosition = 3, Height = 115, Width = 330, YCorner = 350, XCorner = 750, MachineCoordinateX = 208, MachineCoordinateY = 76, MachineCoordinateZ = 0 },
                new Position { Number = 3, Description = "Position RH4", ToolSystem = m_ToolSystems[0], DisplayPosition = 4, Height = 115, Width = 330, YCorner = 465, XCorner = 750, MachineCoordinateX = 208, MachineCoordinateY = 114, MachineCoordinateZ = 0 },
                new Position { Number = 4, Description = "Position RH5", ToolSystem = m_ToolSystems[0], DisplayPosition = 5, Height = 115, Width = 330, YCorner = 580, XCorner = 750, MachineCoordinateX = 208, MachineCoordinateY = 152, MachineCoordinateZ = 0 },
                new Position { Number = 5, Description = "Position RH6", ToolSystem = m_ToolSystems[0], DisplayPosition = 6, Height = 115, Width = 330, YCorner = 695, XCorner = 750, MachineCoordinateX = 208, MachineCoordinateY = 190, MachineCoordinateZ = 0 },
                new Position { Number = 6, Description = "Position RH7", ToolSystem = m_ToolSystems[0], DisplayPosition = 7, Height = 115, Width = 330, YCorner = 480, XCorner = 250, MachineCoordinateX = 548, MachineCoordinateY = 114, MachineCoordinateZ = 42 },
                new Position { Number = 7, Description = "Position RH8", ToolSystem = m_ToolSystems[0], DisplayPosition = 8, Height = 115, Width = 330, YCorner = 595, XCorner = 250, MachineCoordinateX = 548, MachineCoordinateY = 152, MachineCoordinateZ = 42 },
                new Position { Number = 8, Description = "Position RH9", ToolSystem = m_ToolSystems[0], DisplayPosition = 9, Height = 115, Width = 330, YCorner = 710, XCorner = 250, MachineCoordinateX = 548, MachineCoordinateY = 190, MachineCoordinateZ = 42 },
                new Position { Number = 9, Description = "Position RH1.2", ToolSystem = m_ToolSystems[1], DisplayPosition = 1, Height = 120, Width = 330, YCorner = 320, XCorner = 10, MachineCoordinateX = 208, MachineCoordinateY = 0, MachineCoordinateZ = 0 },
                new Position { Number = 10, Description = "Position RH2.2", ToolSystem = m_ToolSystems[1], DisplayPosition = 2, Height = 120, Width = 330, YCorner = 440, XCorner = 10, MachineCoordinateX = 208, MachineCoordinateY = 38, MachineCoordinateZ = 0 },
                new Position { Number = 11, Description = "Position RH3.2", ToolSystem = m_ToolSystems[1], DisplayPosition = 3, Height = 120, Width = 330, YCorner = 560, XCorner = 10, MachineCoordinateX = 208, MachineCoordinateY = 76, MachineCoordinateZ = 0 },
                new Position { Number = 12, Description = "Position RH4.2", ToolSystem = m_ToolSystems[1], DisplayPosition = 4, Height = 120, Width = 330, YCorner = 680, XCorner = 10, MachineCoordinateX = 208, MachineCoordinateY = 114, MachineCoordinateZ = 0 },
                new Position { Number = 13, Description = "Position RH5.2", ToolSystem = m_ToolSystems[1], DisplayPosition = 5, Height = 120, Width = 330, YCorner = 800, XCorner = 10, MachineCoordinateX = 208, MachineCoordinateY = 152, MachineCoordinateZ = 0 },
                new Position { Number = 14, Description = "Position RH6.2", ToolSystem = m_ToolSystems[1], DisplayPosition = 6, Height = 120, Width = 330, YCorner = 920, XCorner = 10, MachineCoordinateX = 208, MachineCoordinateY = 190, MachineCoordinateZ = 0 },
                new Position { Number = 15, Description = "Position RH7.2", ToolSystem = m_ToolSystems[1], DisplayPosition = 7, Height = 115, Width = 330, YCorner = 570, XCorner = 530, MachineCoordinateX = 540, MachineCoordinateY = 76, MachineCoordinateZ = 58 },
                new Position { Number = 16, Description = "Position RH8.2", ToolSystem = m_ToolSystems[1], DisplayPosition = 8, Height = 115, Width = 330, YCorner = 685, XCorner = 530, MachineCoordinateX = 540, MachineCoordinateY = 114, MachineCoordinateZ = 58 },
                new Position { Number = 17, Description = "Position RH9.2", ToolSystem = m_ToolSystems[1], DisplayPosition = 9, Height = 115, Width = 330, YCorner = 800, XCorner = 530, MachineCoordinateX = 540, MachineCoordinateY = 152, MachineCoordinateZ = 58 },
                new Position { Number = 18, Description = "Position RH10.2", ToolSystem = m_ToolSystems[1], DisplayPosition = 10, Height = 115, Width = 330, YCorner = 915, XCorner = 530, MachineCoordinateX = 540, MachineCoordinateY = 190, MachineCoordinateZ = 58 },
                new Position { Number = 19, Description = "Position LHS7.3", ToolSystem = m_ToolSystems[2], DisplayPosition = 1, Height = 130, Width = 330, YCorner = 230, XCorner = 490, MachineCoordinateX = 360, MachineCoordinateY = -28, MachineCoordinateZ = 178 },
                new Position { Number = 20, Description = "Position LHS8.3", ToolSystem = m_ToolSystems[2], DisplayPosition = 2, Height = 130, Width = 330, YCorner = 360, XCorner = 490, MachineCoordinateX = 436, MachineCoordinateY = -28, MachineCoordinateZ = 178 },
                new Position { Number = 21, Description = "Position LHS9.3", ToolSystem = m_ToolSystems[2], DisplayPosition = 3, Height = 130, Width = 330, YCorner = 490, XCorner = 490, MachineCoordinateX =512, MachineCoordinateY = -28, MachineCoordinateZ = 178 },
                new Position { Number = 22, Description = "Position LHS10.3", ToolSystem = m_ToolSystems[2], DisplayPosition = 4, Height = 130, Width = 330, YCorner = 620, XCorner = 490, MachineCoordinateX =588, MachineCoordinateY = -28, MachineCoordinateZ = 178 },
                new Position { Number = 23, Description = "Position DRL11", ToolSystem = m_ToolSystems[3], DisplayPosition = 1, Height = 125, Width = 330, YCorner = 65, XCorner = 790, MachineCoordinateX = 0, MachineCoordinateY = 0, MachineCoordinateZ = -179 },
                new Position { Number = 24, Description = "Position DRL12", ToolSystem = m_ToolSystems[3], DisplayPosition = 2, Height = 125, Width = 330, YCorner = 190, XCorner = 790, MachineCoordinateX = 0, MachineCoordinateY = 0, MachineCoordinateZ = -179 },
                new Position { Number = 25, Description = "Position DRL13", ToolSystem = m_ToolSystems[3], DisplayPosition = 3, Height = 125, Width = 330, YCorner = 315, XCorner = 790, MachineCoordinateX = 0, MachineCoordinateY = 0, MachineCoordinateZ = -179 },
            };

            // This goes through the ToolSystems property, which returns m_ToolSystems because it
            // was already assigned above; otherwise the getter would call back into this method.
            foreach (ToolSystem toolSystem in ToolSystems)
            {
                // Each tool system gets its own new list of the positions whose ToolSystem is that
                // same entry. Tool system 3 (index 2), for example, receives Numbers 19 to 22, the
                // LHS slots. The order follows m_Positions.
                toolSystem.Positions = new List<Position>(m_Positions.Where(position => position.ToolSystem == toolSystem));
            }
        }

        /// <summary>
        /// Creates a new MachineDefinition on every call and files each axis and spindle into the
        /// channel for its PathNumber. With the current tables, channel 1 holds axes C1, C2, C3 and
        /// B1, and channel 2 holds C1, C2, C3, C4 and B1. Each channel holds spindles CSS and LSOP.
        /// </summary>
        protected override void InitializeAxesSpindlesMachineDefinition()
        {
            m_MachineDefinition = new MachineDefinition();

            foreach (Axis axis in Axes)
            {
                // A channel is created the first time its path number appears. Axes are read
                // first, so here channels 1 and 2 both come from axes, and the spindle loop only
                // finds existing ones.
                if (!m_MachineDefinition.Channels.ContainsKey(axis.PathNumber))
                {
                    Channel channel = new Channel { ChannelNumber = axis.PathNumber };
                    m_MachineDefinition.Channels.Add(axis.PathNumber, channel);
                }

                Channel c = m_MachineDefinition.Channels[axis.PathNumber];
                // Axes are keyed by Name within a channel. Two axes with the same Name and
                // PathNumber would collide on this key.
                c.Axes.Add(axis.Name, axis);
            }

            foreach (Spindle spindle in Spindles)
            {
                // Handles a spindle whose path has no axes by creating its channel here.
                if (!m_MachineDefinition.Channels.ContainsKey(spindle.PathNumber))
                {
                    Channel channel = new Channel { ChannelNumber = spindle.PathNumber };
                    m_MachineDefinition.Channels.Add(spindle.PathNumber, channel);
                }

                Channel c = m_MachineDefinition.Channels[spindle.PathNumber];
                // Spindles are keyed by Name within the channel, so CSS and LSOP can repeat across
                // paths but not within one.
                c.Spindles.Add(spindle.Name, spindle);
            }
        }
    }
}

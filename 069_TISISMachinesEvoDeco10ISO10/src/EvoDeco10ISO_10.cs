/*
 * Describes one multi-path turning machine as a fixed set of axes, spindles, tool systems, tool
 * positions, screen locations, presetter formulas and editor synchronization groups, plus its
 * language, feature-management and article-rule objects. Most list properties build their data on
 * first read, store it in a base-class field and return that same instance afterwards, so a change
 * a caller makes to a returned list is seen by every later reader. Tool systems and positions are
 * built together by one method, which either getter can trigger, because each position points at a
 * tool system and each tool system then receives the positions that point at it. The machine
 * definition is assembled from Axes and Spindles by grouping them into channels by path number,
 * and this data uses path numbers 1 to 4.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.ArticleRules;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using Obnotec.TISIS.Common.License;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO10_10;

namespace TISIS.Machines.EvoDeco10ISO_10
{
    /// <summary>
    /// The MEF Export attribute publishes the class under the IMachine contract, so a composition
    /// container that imports IMachine parts can find and create it through the public
    /// parameterless constructor below.
    /// </summary>
    [Export(typeof(Obnotec.TISIS.Database.IMachine))]
    public class EvoDeco10ISO_10 : Obnotec.TISIS.Database.MachineBase
    {
        /// <summary>
        /// Adds no state of its own, because every getter builds its data lazily. Constructing an
        /// instance is therefore cheap, and nothing is allocated until a member is read.
        /// </summary>
        public EvoDeco10ISO_10() : base() { }


        /// <summary>
        /// Lazily cached in the base-class field m_ArticleRules, so all callers share one
        /// article-rule object.
        /// </summary>
        public override Obnotec.TISIS.Database.ArticleRules.ArticleRulesBase ArticleRules
        {
            get
            {
                // On the first read the field is null, so the assignment inside the conditional
                // creates the rules object, stores it and also yields it as the result. Every
                // later read finds the field set and returns that same instance.
                return (m_ArticleRules == null ? m_ArticleRules = new EvoDECO10_10ArticleRules() : m_ArticleRules);
            }
        }


        /// <summary>
        /// Eighteen axes spread over path numbers 1 to 4. The list is not ordered by path: B4 and
        /// Z2 for path 2 and B5 for path 1 sit near the end. The channel builder groups by
        /// PathNumber, so this order only matters to code that indexes the list directly.
        /// </summary>
        public override IList<Axis> Axes
        {
            get
            {
                // Name repeats across paths (X1, X2, X3 and X4 are all AX1), but within one path
                // each Name appears once. Path 2, for example, has AX1, AX2, AX6, AX9 and AX3,
                // which keeps per-channel keying by Name unique. Only the four X axes set
                // IsDiameterAxis. Every polar axis except B4 has both limits at 0 and a rapid
                // speed of 5760000. B4 has limits 33.5 to 301.0 and a rapid speed of 20000.
                return (m_Axes == null ? m_Axes = new List<Axis>() { new Axis() { Type = EnumAxisType.Axis, Direction = EnumAxisDirection.LEFTRIGHT, UsualName = "X1", Name = "AX1", ReferenceProgram = 20, ReferenceMachine = 78, LimitPositionMin = 52.6, LimitPositionMax = 78.4, RapidFeedSpeed = 20000, IsDiameterAxis = true, PathNumber = 1, IncrementalName="W1"},
                                                                                     new Axis() { Type = EnumAxisType.Axis, Direction =  EnumAxisDirection.UP, UsualName = "Y1", Name = "AX2", ReferenceProgram = 0, ReferenceMachine = 0, LimitPositionMin = -1.4, LimitPositionMax = 90.4, RapidFeedSpeed = 20000, IsDiameterAxis = false, PathNumber = 1, IncrementalName="V1" },
                                                                                     new Axis() { Type = EnumAxisType.Axis, Direction =  EnumAxisDirection.GOAWAY, UsualName = "Z1", Name = "AX3", ReferenceProgram = 0, ReferenceMachine = 81, LimitPositionMin = 80.6, LimitPositionMax = 181.4, RapidFeedSpeed = 20000, IsDiameterAxis = false, PathNumber = 1, IncrementalName="U1" },
                                                                                     new Axis() { Type = EnumAxisType.Axis, Direction = EnumAxisDirection.LEFTRIGHT, UsualName = "X2", Name = "AX1", ReferenceProgram = 20, ReferenceMachine = 78, LimitPositionMin = 52.6, LimitPositionMax = 78.4, RapidFeedSpeed = 20000, IsDiameterAxis = true, PathNumber = 2, IncrementalName="W1"},
                                                                                     new Axis() { Type = EnumAxisType.Axis, Direction =  EnumAxisDirection.UP, UsualName = "Y2", Name = "AX2", ReferenceProgram = 0, ReferenceMachine = 0, LimitPositionMin = -1.4, LimitPositionMax = 90.4, RapidFeedSpeed = 20000, IsDiameterAxis = false, PathNumber = 2, IncrementalName="V1" },
                                                                                     new Axis() { Type = EnumAxisType.Polar, Direction = EnumAxisDirection.TURN, UsualName = "B1", Name = "AX6", ReferenceProgram = 0, ReferenceMachine = 0, LimitPositionMin = 0, LimitPositionMax = 0, RapidFeedSpeed = 5760000, IsDiameterAxis = false, PathNumber = 2, IncrementalName=""},
                                                                                     new Axis() { Type = EnumAxisType.Axis, Direction = EnumAxisDirection.LEFTRIGHT, UsualName = "X3", Name = "AX1", ReferenceProgram = 0, ReferenceMachine = -72, LimitPositionMin = -72.4, LimitPositionMax = 85.4, RapidFeedSpeed = 20000, IsDiameterAxis = true, PathNumber = 3, IncrementalName="W1"},
                                                                                     new Axis() { Type = EnumAxisType.Axis, Direction =  EnumAxisDirection.GOAWAY, UsualName = "Z3", Name = "AX3", ReferenceProgram = 0, ReferenceMachine = 238, LimitPositionMin = 197.6, LimitPositionMax = 238.4, RapidFeedSpeed = 20000, IsDiameterAxis = false, PathNumber = 3, IncrementalName="U1" },
                                                                                     new Axis() { Type = EnumAxisType.Polar, Direction = EnumAxisDirection.PERPviewUP, UsualName = "B3", Name = "AX9", ReferenceProgram = 0, ReferenceMachine = 0, LimitPositionMin = 0, LimitPositionMax = 0, RapidFeedSpeed = 5760000, IsDiameterAxis = false, PathNumber = 3, IncrementalName="U3" },
                                                                                     new Axis() { Type = EnumAxisType.Axis, Direction = EnumAxisDirection.LEFTRIGHT, UsualName = "X4", Name = "AX1", ReferenceProgram = 0, ReferenceMachine = 222, LimitPositionMin = -1.4, LimitPositionMax = 227.4, RapidFeedSpeed = 20000, IsDiameterAxis = true, PathNumber = 4, IncrementalName="W1"},
                                                                                     new Axis() { Type = EnumAxisType.Axis, Direction =  EnumAxisDirection.UP, UsualName = "Y4", Name = "AX2", ReferenceProgram = 0, ReferenceMachine = 0, LimitPositionMin = -1.4, LimitPositionMax = 1.4, RapidFeedSpeed = 20000, IsDiameterAxis = false, PathNumber = 4, IncrementalName="V1" },
                                                                                     new Axis() { Type = EnumAxisType.Axis, Direction =  EnumAxisDirection.GOAWAY, UsualName = "Z4", Name = "AX3", ReferenceProgram = 0, ReferenceMachine = 115, LimitPositionMin = 15.6, LimitPositionMax = 115.4, RapidFeedSpeed = 20000, IsDiameterAxis = false, PathNumber = 4, IncrementalName="U1"},
                                                                                     new Axis() { Type = EnumAxisType.Polar, Direction = EnumAxisDirection.PERPviewUP, UsualName = "B2", Name = "AX9", ReferenceProgram = 0, ReferenceMachine = 0, LimitPositionMin = 0, LimitPositionMax = 0, RapidFeedSpeed = 5760000, IsDiameterAxis = false, PathNumber = 4, IncrementalName="U3"},
                                                                                     new Axis() { Type = EnumAxisType.Polar, Direction = EnumAxisDirection.PERPviewUP, UsualName = "B4", Name = "AX9", ReferenceProgram = 0, ReferenceMachine = 0, LimitPositionMin = 33.5, LimitPositionMax = 301.0, RapidFeedSpeed = 20000, IsDiameterAxis = false, PathNumber = 2, IncrementalName = "U1" },
                                                                                     new Axis() { Type = EnumAxisType.Polar, Direction = EnumAxisDirection.TURN, UsualName = "B6", Name = "AX6", ReferenceProgram = 0, ReferenceMachine = 0, LimitPositionMin = 0, LimitPositionMax = 0, RapidFeedSpeed = 5760000, IsDiameterAxis = false, PathNumber = 3, IncrementalName=""},
                                                                                     new Axis() { Type = EnumAxisType.Polar, Direction = EnumAxisDirection.PERPviewUP, UsualName = "B5", Name = "AX9", ReferenceProgram = 0, ReferenceMachine = 0, LimitPositionMin = 0, LimitPositionMax = 0, RapidFeedSpeed = 5760000, IsDiameterAxis = false, PathNumber = 1, IncrementalName="U3"},
                                                                                     new Axis() { Type = EnumAxisType.Polar, Direction = EnumAxisDirection.TURN, UsualName = "B7", Name = "AX6", ReferenceProgram = 0, ReferenceMachine = 0, LimitPositionMin = 0, LimitPositionMax = 0, RapidFeedSpeed = 5760000, IsDiameterAxis = false, PathNumber = 4, IncrementalName=""},
                                                                                     new Axis() { Type = EnumAxisType.Axis, Direction =  EnumAxisDirection.GOAWAY, UsualName = "Z2", Name = "AX3", ReferenceProgram = 0, ReferenceMachine = 81, LimitPositionMin = 80.6, LimitPositionMax = 181.4, RapidFeedSpeed = 20000, IsDiameterAxis = false, PathNumber = 2, IncrementalName="U1" }
                                                                                    } : m_Axes);
            }
        }

        /// <summary>
        /// Not cached, unlike the list properties: each read constructs a new features-management
        /// object.
        /// </summary>
        public override FeaturesManagementBase FeatureManagement
        {
            get
            {
                // Two reads return two distinct instances, so state set on one object is not
                // visible through a later read of this property.
                return new Obnotec.TISIS.ISOAnalyzer.Data.Features.EvoDECO10_10.FeaturesManagementEvoDECO10_10();
            }
        }

        /// <summary>
        /// Fixed answer with no dependence on any field or configuration.
        /// </summary>
        public override bool IsExistingMachine
        {
            get
            {
                // Always true for this class.
                return true;
            }
        }

        /// <summary>
        /// Builds a new language object on every read instead of caching one.
        /// </summary>
        public override ILanguage Language
        {
            get
            {
                // Reading FeatureManagement here also creates a fresh features-management instance
                // per call. Each language object therefore has its own instance, and two reads of
                // Language share neither object. A caller that needs one consistent language
                // should keep the returned object.
                return new EvoDECO10ISO_10(4, FeatureManagement);
            }
        }


        /// <summary>
        /// Constant value that does not depend on any state of the instance.
        /// </summary>
        public override EnumLicenseOptions LicenseOption
        {
            get
            {
                return EnumLicenseOptions.TISIS_EVODECO6isoXML;
            }
        }

        /// <summary>
        /// Seventeen screen locations, referenced MC_AXCT[0] to MC_AXCT[16], cached in m_Locations
        /// after the first read.
        /// </summary>
        public override IList<Location> Locations
        {
            get
            {
                // The entries form four bands. Five Spindle rows sit at X 190, with Y rising by
                // 115 (183, 298, 413, 528, 643). Five Back Carriage rows sit at X 235, with Y
                // rising by 110. Three Tool Systems rows sit at X 226, with Y rising by 264. The
                // last four sit at X 300, with Y falling 800, 600, 400, 200. Each rectangle
                // repeats the XCorner, YCorner, Width and Height of the position at the same index
                // in ComputeToolSystemsandPositionsData, so geometry changed in one list needs the
                // same change in the other.
                return (m_Locations == null ? m_Locations = new List<Location>() { new Location() {LocationReference =  "MC_AXCT[0]" , LocationDescription = "Spindle 1", LocationDrawX = 190, LocationDrawY = 183, WidthRectangle = 430, HeightRectangle = 115 }, 
                                                                                       new Location() {LocationReference =  "MC_AXCT[1]" , LocationDescription = "Spindle 2", LocationDrawX = 190, LocationDrawY = 298, WidthRectangle = 430, HeightRectangle = 115 }, 
                                                                                       new Location() {LocationReference =  "MC_AXCT[2]" , LocationDescription = "Spindle 3", LocationDrawX = 190, LocationDrawY = 413, WidthRectangle = 430, HeightRectangle = 115 }, 
                                                                                       new Location() {LocationReference =  "MC_AXCT[3]" , LocationDescription = "Spindle 4", LocationDrawX = 190, LocationDrawY = 528, WidthRectangle = 430, HeightRectangle = 115 }, 
                                                                                       new Location() {LocationReference =  "MC_AXCT[4]" , LocationDescription = "Spindle 5", LocationDrawX = 190, LocationDrawY = 643, WidthRectangle = 430, HeightRectangle = 115 }, 
                
                                                                                       new Location() {LocationReference =  "MC_AXCT[5]" , LocationDescription = "Back Carriage 1", LocationDrawX = 235, LocationDrawY = 165, WidthRectangle = 440, HeightRectangle = 110 }, 
                                                                                       new Location() {LocationReference =  "MC_AXCT[6]" , LocationDescription = "Back Carriage 2", LocationDrawX = 235, LocationDrawY = 275, WidthRectangle = 440, HeightRectangle = 110 }, 
                                                                                       new Location() {LocationReference =  "MC_AXCT[7]" , LocationDescription = "Back Carriage 3", LocationDrawX = 235, LocationDrawY = 385, WidthRectangle = 440, HeightRectangle = 110 }, 
                                                                                       new Location() {LocationReference =  "MC_AXCT[8]" , LocationDescription = "Back Carriage 4", LocationDrawX = 235, LocationDrawY = 495, WidthRectangle = 440, HeightRectangle = 110 }, 
                                                                                       new Location() {LocationReference =  "MC_AXCT[9]" , LocationDescription = "Back Carriage 5", LocationDrawX = 235, LocationDrawY = 605, WidthRectangle = 440, HeightRectangle = 110 }, 
                
                                                                                       new Location() {LocationReference =  "MC_AXCT[10]" , LocationDescription = "Tool Systems 1", LocationDrawX = 226, LocationDrawY = 45, WidthRectangle = 720, HeightRectangle = 264 }, 
                                                                                       new Location() {LocationReference =  "MC_AXCT[11]" , LocationDescription = "Tool Systems 2", LocationDrawX = 226, LocationDrawY = 309, WidthRectangle = 720, HeightRectangle = 264 }, 
                                                                                       new Location() {LocationReference =  "MC_AXCT[12]" , LocationDescription = "Tool Systems 3", LocationDrawX = 226, LocationDrawY = 573, WidthRectangle = 720, HeightRectangle = 264 }, 
                
                                                                                       new Location() {LocationReference =  "MC_AXCT[13]" , LocationDescription = "Tool Systems 4", LocationDrawX = 300, LocationDrawY = 800, WidthRectangle = 410, HeightRectangle = 200 }, 
                                                                                       new Location() {LocationReference =  "MC_AXCT[14]" , LocationDescription = "Tool Systems 5", LocationDrawX = 300, LocationDrawY = 600, WidthRectangle = 410, HeightRectangle = 200 }, 
                                                                                       new Location() {LocationReference =  "MC_AXCT[15]" , LocationDescription = "Tool Systems 6", LocationDrawX = 300, LocationDrawY = 400, WidthRectangle = 410, HeightRectangle = 200 }, 
                                                                                       new Location() {LocationReference =  "MC_AXCT[16]" , LocationDescription = "Tool Systems 7", LocationDrawX = 300, LocationDrawY = 200, WidthRectangle = 410, HeightRectangle = 200 }
                                                                                    }: m_Locations);
            }
        }


        /// <summary>
        /// Lazily built and cached in m_MachineFunctionalities, like the other lists.
        /// </summary>
        public override IDictionary<EnumFunctionalitiesType, bool> MachineFunctionalities
        {
            get
            {
                // Only these two keys are present, both set to true. Reading any other key through
                // the Dictionary indexer throws KeyNotFoundException, while TryGetValue returns
                // false for it.
                return (m_MachineFunctionalities == null ? m_MachineFunctionalities = new Dictionary<EnumFunctionalitiesType, bool>() 
                                                                                                  { {EnumFunctionalitiesType.DeactivateToolSystem, true}, 
                                                                                                    {EnumFunctionalitiesType.MultipleProgram, true} 
                                                                                                  }: m_MachineFunctionalities);
            }
        }


        /// <summary>
        /// Machine parameters as string key/value pairs, built once and then cached.
        /// </summary>
        public override IList<MachineParameter> MachineParameters
        {
            get
            {
                // Every value is a string, including the flag whose value is the text "True", so a
                // reader must parse it to get a bool. The two DewSymbol keys map to their own
                // suffix after the prefix, written with a leading underscore.
                return (m_MachineParameters == null ? m_MachineParameters = new List<MachineParameter>() 
                                                                            { 
                                                                                new MachineParameter() { Key = "DewNonFanucBarName", Value = "BarFile" },
                                                                                new MachineParameter() { Key = "DewSymbol_CFG_produBloc_VallieresPath", Value = "_CFG_produBloc_VallieresPath" },
                                                                                new MachineParameter() { Key = "DewSymbol_CFG_produBloc_LocalPath", Value = "_CFG_produBloc_LocalPath" },
                                                                                new MachineParameter() { Key ="bPieceCounterResetedByProgramEnd" , Value="True"}
                                                                            }: m_MachineParameters);
            }          
        }

        /// <summary>
        /// Whichever of Positions or ToolSystems is read first builds both lists through the shared
        /// method. The other property then finds its field already set and returns it without
        /// rebuilding.
        /// </summary>
        public override IList<Position> Positions
        {
            get
            {
                // Only the null check guards the rebuild. If m_Positions is null, the builder runs
                // and also replaces m_ToolSystems, so both fields always come from the same build.
                if (m_Positions == null)
                    ComputeToolSystemsandPositionsData();
                return m_Positions;
            }
        }

        /// <summary>
        /// Presetter formulas, numbered 0 to 3 and cached after the first read.
        /// </summary>
        public override IList<PresetterFormula> PresetterFormulas
        {
            get
            {
                // Each entry stores a forward Formula and an InverseFormula as plain text, and
                // nothing in this class evaluates them. Numbers 0 and 1 differ in the sign before
                // the LN term of Formula. Numbers 2 and 3 differ in the sign before (62). The
                // first two carry the Label "Page 1/2/3" and the last two carry "Page 4".
                return (m_PresetterFormulas == null ? m_PresetterFormulas = new List<PresetterFormula>() { new PresetterFormula() { Number = 0, Formula = "(30) - (59) - (56) + ((67) * LN(1-(58)-(57)))/(55)", InverseFormula=  "(25) + (59) + (56) + LN((1016)/Exp(25+59+56+(67)/(55)) - 1 - EXP((57)/(55)))*(67)/(55)", Label="Page 1/2/3", Description=""},
                                                                                            new PresetterFormula() { Number = 1, Formula = "(30) - (59) - (56) - ((67) * LN(1-(58)-(57)))/(55)", InverseFormula=  "(25) + (59) + (56) + LN(1+EXP((57)/(55))-(1016)/Exp(25+59+56-(67)/(55)))*(67)/(55)", Label="Page 1/2/3", Description=""},
                                                                                            new PresetterFormula() { Number = 2, Formula = "(30) - (59) - (56) - ((67) * LN(1-(63)-(62)))/(55)", InverseFormula =    "(25) + (59) + (56) + LN(1-(1023)/(1016))*(67)/(55)", Label="Page 4", Description=""},
                                                                                            new PresetterFormula() { Number = 3, Formula = "(30) - (59) - (56) - ((67) * LN(1-(63)+(62)))/(55)", InverseFormula =   "(25) + (59) + (56) + LN(1-(1023)/(1016))*(67)/(55)", Label="Page 4", Description=""}
                                                                                           } : m_PresetterFormulas);
            }
        }


        /// <summary>
        /// Spindles, cached in m_Spindles after the first read.
        /// </summary>
        public override IList<Spindle> Spindles
        {
            get
            {
                // Each range is symmetric around zero (S4 runs from -9000 to 9000), so negative
                // speeds fall inside the allowed range. Path 2 gets two spindles, S2 and S5, while
                // paths 1, 3 and 4 get one each. All five Names differ, so keying by Name in the
                // channel builder gives five entries.
                return (m_Spindles == null ? m_Spindles = new List<Spindle>() { new Spindle() { UsualName = "S1", Name = "S1", MinimumRotationSpeed=-14000, MaximumRotationSpeed=14000,PathNumber=1 },
                                                                                 new Spindle() { UsualName = "S2", Name = "S2",MinimumRotationSpeed=-12000, MaximumRotationSpeed=12000, PathNumber=2 },
                                                                                 new Spindle() { UsualName = "S3", Name = "S3",MinimumRotationSpeed=-12000, MaximumRotationSpeed=12000, PathNumber=3 },
                                                                                 new Spindle() { UsualName = "S4", Name = "S4",MinimumRotationSpeed=-9000, MaximumRotationSpeed=9000, PathNumber=4 },
                                                                                 new Spindle() { UsualName = "S5", Name = "S5", MinimumRotationSpeed=-14000, MaximumRotationSpeed=14000, PathNumber=2 },
                                                                                     } : m_Spindles);
            }
        }
        /// <summary>
        /// Three groups, each with one code for every path number 1 to 4, are built on the first
        /// read and cached in m_SynchronizedGroups.
        /// </summary>
        public override System.Collections.Generic.IList<ISOTextEditor.Data.SynchronizedGroup> SynchronizedGroups
        {
            get
            {
                // The build runs only while the field is null, so the groups are created once and
                // later reads return the same list.
                if (m_SynchronizedGroups == null)
                {
                    // The field must be assigned before the Add calls below. Those calls go
                    // through the SynchronizedGroups property, and the getter skips the build only
                    // when the field is non-null. With the field still null, each Add would
                    // re-enter the getter and recurse without end.
                    m_SynchronizedGroups = new System.Collections.Generic.List<ISOTextEditor.Data.SynchronizedGroup>();

                    // First group: the CHUCKOPEN code of type M on all four paths, with SameCode
                    // true and CanRenumber false.
                    ISOTextEditor.Data.SynchronizedGroup synchronizedGroup = new ISOTextEditor.Data.SynchronizedGroup() { CanRenumber= false , 
                                                                                                                           SameCode = true, 
                                                                                                                           SynchronizedType = ISOTextEditor.Data.EnumSynchronizedCodeType.M };
                    // Path numbers 1 to 4 match the paths used by Axes and Spindles, so every path
                    // takes part in the group.
                    synchronizedGroup.SynchronizedCodes = new System.Collections.ObjectModel.ObservableCollection<ISOTextEditor.Data.SynchronizedCode>() { new ISOTextEditor.Data.SynchronizedCode() { PathNumber=1, Code="CHUCKOPEN" } , 
                                                                                                                                                           new ISOTextEditor.Data.SynchronizedCode() { PathNumber=2, Code="CHUCKOPEN" } , 
                                                                                                                                                           new ISOTextEditor.Data.SynchronizedCode() { PathNumber=3, Code="CHUCKOPEN" } , 
                                                                                                                                                           new ISOTextEditor.Data.SynchronizedCode()    { PathNumber=4, Code="CHUCKOPEN" }};

                    // Add keeps a reference to this object. Reassigning the variable with new
                    // below points it at a different object and leaves the stored group unchanged.
                    SynchronizedGroups.Add(synchronizedGroup);


                    // Second group: the same M type and SameCode setting as the first, but
                    // CanRenumber is true.
                    synchronizedGroup = new ISOTextEditor.Data.SynchronizedGroup()
                    {
                        CanRenumber = true,
                        SameCode = true,
                        SynchronizedType = ISOTextEditor.Data.EnumSynchronizedCodeType.M
                    };
                    // CHUCKCLOSE on each of the four paths, in path order.
                    synchronizedGroup.SynchronizedCodes = new System.Collections.ObjectModel.ObservableCollection<ISOTextEditor.Data.SynchronizedCode>() { new ISOTextEditor.Data.SynchronizedCode() { PathNumber=1, Code="CHUCKCLOSE"},
                                                                                                                                                         new ISOTextEditor.Data.SynchronizedCode() { PathNumber=2, Code="CHUCKCLOSE"},
                                                                                                                                                         new ISOTextEditor.Data.SynchronizedCode() { PathNumber=3, Code="CHUCKCLOSE"},
                                                                                                                                                         new ISOTextEditor.Data.SynchronizedCode() { PathNumber=4, Code="CHUCKCLOSE"}
                                                                                                                                                         };
                    // Goes through the property, which now returns the already-assigned field, so
                    // the group lands in the list being built.
                    SynchronizedGroups.Add(synchronizedGroup);
                    
                    // Third group: type Comment instead of M, with both SameCode and CanRenumber
                    // false.
                    synchronizedGroup = new ISOTextEditor.Data.SynchronizedGroup()
                    {
                        CanRenumber = false,
                        SameCode = false,
                        SynchronizedType = ISOTextEditor.Data.EnumSynchronizedCodeType.Comment
                    };
                    // The same COMMENTBEGINSYNCHEND text is listed for all four paths, even though
                    // this group has SameCode false.
                    synchronizedGroup.SynchronizedCodes = new System.Collections.ObjectModel.ObservableCollection<ISOTextEditor.Data.SynchronizedCode>() { new ISOTextEditor.Data.SynchronizedCode() { PathNumber=1, Code="COMMENTBEGINSYNCHEND"},
                                                                                                                                                         new ISOTextEditor.Data.SynchronizedCode() { PathNumber=2, Code="COMMENTBEGINSYNCHEND"},
                                                                                                                                                         new ISOTextEditor.Data.SynchronizedCode() { PathNumber=3, Code="COMMENTBEGINSYNCHEND"},
                                                                                                                                                         new ISOTextEditor.Data.SynchronizedCode() { PathNumber=4, Code="COMMENTBEGINSYNCHEND"}
                                                                                                                                                         };
                    SynchronizedGroups.Add(synchronizedGroup);

                }
                // Returns the cached list, whose three groups are in the order CHUCKOPEN,
                // CHUCKCLOSE, then the comment group.
                return m_SynchronizedGroups;
            }

        }

        /// <summary>
        /// Built together with Positions by the shared method, so the tool systems returned here
        /// already hold their position lists.
        /// </summary>
        public override IList<ToolSystem> ToolSystems
        {
            get
            {
                // A null field means neither Positions nor ToolSystems has been read yet, so this
                // call builds both lists.
                if (m_ToolSystems == null)
                    ComputeToolSystemsandPositionsData();
                return m_ToolSystems;
            }
        }

        /// <summary>
        /// Constant machine-type value from the DNCLib enum.
        /// </summary>
        public override Obnotec.DNCLib.EnumMachineType DncLibMachineType
        {
            get
            {
                // Returns the same member name as TRIMachineType below, but from a separate enum,
                // so changing one does not change the other.
                return Obnotec.DNCLib.EnumMachineType.PR24morePr26cb;
            }
        }

        /// <summary>
        /// Constant machine-type value from the service-interface enum, independent of the DNCLib
        /// value above.
        /// </summary>
        public override SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType TRIMachineType
        {
            get
            {
                return SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.PR24morePr26cb;
            }
        }


        /// <summary>
        /// Fixed value with no dependence on instance state.
        /// </summary>
        public override Obnotec.DNCLib.EnumSubMachineType ParentMachineType
        {
            get
            {
                // Reports the undefined sub-machine type as the parent.
                return Obnotec.DNCLib.EnumSubMachineType.SubMachineType_undefined;
            }
        }

        /// <summary>
        /// Fixed sub-machine type for this machine.
        /// </summary>
        public override Obnotec.DNCLib.EnumSubMachineType MachineType
        {
            get
            {
                return Obnotec.DNCLib.EnumSubMachineType.SubMachineType_645x275;
            }
        }
        /// <summary>
        /// Builds four tool systems, one for each path number 1 to 4, then 17 positions that refer
        /// to them by index, then gives each tool system the list of its own positions. Both fields
        /// are overwritten on every call, so a second call produces new objects that lists already
        /// handed out do not reflect.
        /// </summary>
        protected override void ComputeToolSystemsandPositionsData()
        {
            // The four entries differ only in DisplayGroup and PathNumber. The index order 0 to 3
            // matters, because the positions below pick their tool system by that index.
            m_ToolSystems = new List<ToolSystem>() { new ToolSystem() { DisplayGroup = 1, DisplayPosition=1, ImagePath = "Campano", Description = "Campano tool turret", PathNumber = 1 },
                                                     new ToolSystem() { DisplayGroup = 2, DisplayPosition=1, ImagePath = "Campano", Description = "Campano tool turret", PathNumber = 2 },
                                                     new ToolSystem() { DisplayGroup = 3, DisplayPosition=1, ImagePath = "Campano", Description = "Campano tool turret", PathNumber = 3 },
                                                     new ToolSystem() { DisplayGroup = 4, DisplayPosition=1, ImagePath = "Campano", Description = "Campano tool turret", PathNumber = 4 }
                                                   };


            // Numbers run tool system then slot. Positions 11 to 15 use m_ToolSystems[0], 21 to 25
            // use [1], 31 to 33 use [2] and 41 to 44 use [3]. In the first two systems
            // MachineCoordinateY rises by 30 per slot (0 to 120). The third system steps
            // MachineCoordinateX by 72 (0, 72, 144). The fourth steps X by 60 from 264 to 444 at Z
            // -45, and its DisplayPosition runs from 4 down to 1 as Number rises.
            m_Positions = new List<Position>() {new Position() { Number = 11, Description = "T1", ToolSystem = m_ToolSystems[0], DisplayPosition=1, Height=115, Width=430, YCorner=183, XCorner=190 ,MachineCoordinateX=0 , MachineCoordinateY=0 , MachineCoordinateZ=0 },
                                                new Position() { Number = 12, Description = "T2",  ToolSystem = m_ToolSystems[0] , DisplayPosition=2, Height=115, Width=430, YCorner=298, XCorner=190 ,MachineCoordinateX=0 , MachineCoordinateY=30 , MachineCoordinateZ=0},
                                                new Position() { Number = 13, Description = "T3",  ToolSystem = m_ToolSystems[0] , DisplayPosition=3, Height=115, Width=430, YCorner=413, XCorner=190 ,MachineCoordinateX=0 , MachineCoordinateY=60 , MachineCoordinateZ=0},
                                                new Position() { Number = 14, Description = "T4",  ToolSystem = m_ToolSystems[0] , DisplayPosition=4, Height=115, Width=430, YCorner=528, XCorner=190 ,MachineCoordinateX=0 , MachineCoordinateY=90 , MachineCoordinateZ=0},
                                                new Position() { Number = 15, Description = "T5",  ToolSystem = m_ToolSystems[0] , DisplayPosition=5, Height=115, Width=430, YCorner=643, XCorner=190 ,MachineCoordinateX=0 , MachineCoordinateY=120 , MachineCoordinateZ=0},
                                                new Position() { Number = 21, Description = "T1", ToolSystem = m_ToolSystems[1] , DisplayPosition=1, Height=110, Width=440, YCorner=165, XCorner=235 ,MachineCoordinateX=0 , MachineCoordinateY=0 , MachineCoordinateZ=0},
                                                new Position() { Number = 22, Description = "T2", ToolSystem = m_ToolSystems[1] , DisplayPosition=2, Height=110, Width=440, YCorner=275, XCorner=235 ,MachineCoordinateX=0 , MachineCoordinateY=30 , MachineCoordinateZ=0 },
                                                new Position() { Number = 23, Description = "T3", ToolSystem = m_ToolSystems[1] , DisplayPosition=3, Height=110, Width=440, YCorner=385, XCorner=235 ,MachineCoordinateX=0 , MachineCoordinateY=60 , MachineCoordinateZ=0},
                                                new Position() { Number = 24, Description = "T4", ToolSystem = m_ToolSystems[1] , DisplayPosition=4, Height=110, Width=440, YCorner=495, XCorner=235 ,MachineCoordinateX=0 , MachineCoordinateY=90 , MachineCoordinateZ=0},
                                                new Position() { Number = 25, Description = "T5", ToolSystem = m_ToolSystems[1] , DisplayPosition=5, Height=110, Width=440, YCorner=605, XCorner=235 ,MachineCoordinateX=0 , MachineCoordinateY=120 , MachineCoordinateZ=0},

                                                new Position() { Number = 31, Description = "T1", ToolSystem = m_ToolSystems[2] , DisplayPosition=1, Height=264, Width=720, YCorner=45, XCorner=226 ,MachineCoordinateX=0 , MachineCoordinateY=0 , MachineCoordinateZ=0},
                                                new Position() { Number = 32, Description = "T2", ToolSystem = m_ToolSystems[2] , DisplayPosition=2, Height=264, Width=720, YCorner=309, XCorner=226 ,MachineCoordinateX=72 , MachineCoordinateY=0 , MachineCoordinateZ=0},
                                                new Position() { Number = 33, Description = "T3", ToolSystem = m_ToolSystems[2] , DisplayPosition=3, Height=264, Width=720, YCorner=573, XCorner=226 ,MachineCoordinateX=144 , MachineCoordinateY=0 , MachineCoordinateZ=0},

                                                new Position() { Number = 41, Description = "T1", ToolSystem = m_ToolSystems[3] , DisplayPosition=4, Height=200, Width=410, YCorner=800, XCorner=300 ,MachineCoordinateX=264 , MachineCoordinateY=0 , MachineCoordinateZ=-45},
                                                new Position() { Number = 42, Description = "T2", ToolSystem = m_ToolSystems[3] , DisplayPosition=3, Height=200, Width=410, YCorner=600, XCorner=300 ,MachineCoordinateX=324 , MachineCoordinateY=0 , MachineCoordinateZ=-45},
                                                new Position() { Number = 43, Description = "T3", ToolSystem = m_ToolSystems[3] , DisplayPosition=2, Height=200, Width=410, YCorner=400, XCorner=300 ,MachineCoordinateX=384 , MachineCoordinateY=0 , MachineCoordinateZ=-45},
                                                new Position() { Number = 44, Description = "T4", ToolSystem = m_ToolSystems[3] , DisplayPosition=1, Height=200, Width=410, YCorner=200, XCorner=300 ,MachineCoordinateX=444 , MachineCoordinateY=0 , MachineCoordinateZ=-45}
                                               };
            // Reads the ToolSystems property rather than the field. This works only because
            // m_ToolSystems was assigned above, so the getter returns it; without that assignment,
            // the getter would call this method again and recurse.
            foreach (ToolSystem toolSystem in ToolSystems)
            {
                // The filter uses == to keep the positions given this tool system object above.
                // The third tool system, for example, gets positions 31, 32 and 33. new List
                // copies the query result at this point, so later changes to m_Positions do not
                // reach a tool system's Positions.
                toolSystem.Positions = new List<Position>(from position in m_Positions where position.ToolSystem == toolSystem select position);
            }
        }

        /// <summary>
        /// Replaces m_MachineDefinition with a new instance on each call, then puts every axis and
        /// spindle into a channel keyed by its PathNumber. Reading this.Axes and this.Spindles
        /// builds those lists if they have not been built yet.
        /// </summary>
        protected override void InitializeAxesSpindlesMachineDefinition()
        {
            m_MachineDefinition = new MachineDefinition();
            // Axes come first, so their path numbers create the channels. With this data, axes
            // already cover paths 1 to 4.
            foreach (Axis axis in this.Axes)
            {
                // A channel is created on the first axis with a new path number and reused for
                // later axes on that path, whatever their place in the list.
                if (!m_MachineDefinition.Channels.ContainsKey(axis.PathNumber))
                {
                    Channel myChannel = new Channel() { ChannelNumber = axis.PathNumber };
                    m_MachineDefinition.Channels.Add(axis.PathNumber, myChannel);
                }
                // After the ContainsKey check above, this lookup always finds the channel. For
                // path 2 it collects AX1 (X2), AX2 (Y2), AX6 (B1), AX9 (B4) and AX3 (Z2) in list
                // order.
                Channel currentChannel = m_MachineDefinition.Channels[axis.PathNumber];
                // Keyed by Name, not UsualName. Different channels reuse keys such as AX1, but
                // within one channel each Name appears once in this data.
                currentChannel.Axes.Add(axis.Name, axis);
            }

            // Spindles reuse the channels created by the axes. Every spindle path here (1 to 4)
            // already exists, so this loop creates no new channel with the current lists.
            foreach (Spindle spindle in this.Spindles)
            {
                // Still needed for data where a spindle sits on a path that has no axis; without
                // it, the indexer below would fail on the missing key.
                if (!m_MachineDefinition.Channels.ContainsKey(spindle.PathNumber))
                {
                    Channel myChannel = new Channel() { ChannelNumber = spindle.PathNumber };
                    m_MachineDefinition.Channels.Add(spindle.PathNumber, myChannel);
                }
                // For path 2 this returns the channel that already holds the five path-2 axes,
                // which then receives S2 and later S5.
                Channel currentChannel = m_MachineDefinition.Channels[spindle.PathNumber];
                // Keyed by Name. Here each spindle's Name equals its UsualName, and all five Names
                // differ.
                currentChannel.Spindles.Add(spindle.Name, spindle);
            }
        }
    }

}

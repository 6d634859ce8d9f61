/*
 * Describes one two-path lathe to the analysis code through overrides of MachineBase, and is
 * exported through MEF so that it can be discovered as an IMachine. Most collection properties
 * build their contents on the first read, store them in a base-class field and return that same
 * instance afterwards, so later changes to a returned list stay visible to every caller. Axes,
 * spindles, channels and synchronization codes are linked by resource-name strings and path
 * numbers rather than by object references, so renaming a resource in one place breaks the link.
 * BushTypeRule is registered as a configuration rule and rewrites the reference positions and
 * travel limits of the axis it is handed.
 */
using ISOTextEditor.Data;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDT13_HP_A;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13HP_ISO_A;
using Obnotec.TISIS.Common.License;
using Obnotec.TISIS.Common.Model;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.ArticleRules;
using Obnotec.TISIS.Database.Model;
using TISIS.MachineBackend.Common.Enums;
using static SolroTro.ServiceInterface.DataModel.MachineInfos;

namespace TISIS.Machines.SwissDT13_5_HP_ISO_A
{
    /// <summary>
    /// MEF creates this part through the public parameterless constructor below, so any constructor
    /// added here must keep a parameterless one available.
    /// </summary>
    [Export(typeof(IMachine))]
    public class SwissDT13_5_HP_ISO_A : MachineBase
    {
        #region Constructors

        /// <summary>
        /// Holds no setup, because every property fills its own backing field on first access.
        /// </summary>
        public SwissDT13_5_HP_ISO_A()
        {

        }

        #endregion

        #region Public properties

        public override ArticleRulesBase ArticleRules
        {
            // Created once and kept in m_ArticleRules, so all callers share one rules instance.
            get { return m_ArticleRules ?? (m_ArticleRules = new DT_13_5_HP_ArticleRules()); }
        }

        public override IList<Axis> Axes
        {
            get
            {
                // The list holds eight axes. Path 1 has Z, X, Y, the rotary A axis and C. Path 2
                // has X, Z and C1. The second path's X and Z axes reuse the Name and
                // IncrementalName resources of path 1, so only UsualName, TableName and PathNumber
                // tell them apart. The two C axes name their spindle through AssociateSpindleName,
                // and the spindles below name the C axes back through AssociateRotaryAxisName, so
                // both sides must change together.
                return m_Axes ?? (m_Axes = new List<Axis>
                {
                    new Axis
                    {
                        // These Z1 reference and limit values are only defaults, because
                        // BushTypeRule overwrites all four of them on the axis it receives. Only
                        // the X axes set IsDiameterAxis. The A axis turns about the vector {1, 0,
                        // 0} with limits of -45.2 to 90.2 around a reference of 90. Both C axes
                        // have limits of 0 to 0.
                        Type = EnumAxisType.SpindleAxis,
                        IsProgrammable = true,
                        Direction = EnumAxisDirection.Z,
                        UsualName = Resources.MachineResources.Axis1,
                        TableName = Resources.MachineResources.Axis1,
                        Name = Resources.MachineResources.AxisName1,
                        ReferenceProgram = 0,
                        ReferenceMachine = -350.0,
                        SecondReferenceMachine = -140.0,
                        LimitPositionMin = -350.5,
                        LimitPositionMax = 18.5,
                        RapidFeedSpeed = 20000.0,
                        IsDiameterAxis = false,
                        PathNumber = 1,
                        IncrementalName = Resources.MachineResources.AxisZ1Inc
                    },
                    new Axis
                    {
                        Type = EnumAxisType.SpindleAxis,
                        IsProgrammable = true,
                        Direction = EnumAxisDirection.X,
                        UsualName = Resources.MachineResources.Axis2,
                        TableName = Resources.MachineResources.Axis2,
                        Name = Resources.MachineResources.AxisName2,
                        ReferenceProgram = 0,
                        ReferenceMachine = 158.0,
                        SecondReferenceMachine = 158.0,
                        LimitPositionMin = 52.0,
                        LimitPositionMax = 158.5,
                        RapidFeedSpeed = 20000.0,
                        IsDiameterAxis = true,
                        PathNumber = 1,
                        IncrementalName = Resources.MachineResources.AxisX1Inc
                    },
                    new Axis
                    {
                        Type = EnumAxisType.SpindleAxis,
                        IsProgrammable = true,
                        Direction = EnumAxisDirection.Y,
                        UsualName = Resources.MachineResources.Axis3,
                        TableName = Resources.MachineResources.Axis3,
                        Name = Resources.MachineResources.AxisName3,
                        ReferenceProgram = 0,
                        ReferenceMachine = -89.0,
                        SecondReferenceMachine = -89.0,
                        LimitPositionMin = -90.5,
                        LimitPositionMax = 241.5,
                        RapidFeedSpeed = 20000.0,
                        IsDiameterAxis = false,
                        PathNumber = 1,
                        IncrementalName = Resources.MachineResources.AxisY1Inc
                    },
                    new Axis
                    {
                        Type = EnumAxisType.SpindleAxis,
                        IsProgrammable = true,
                        Direction = EnumAxisDirection.X,
                        UsualName = Resources.MachineResources.Axis5,
                        TableName = Resources.MachineResources.Axis5,
                        Name = Resources.MachineResources.AxisName2,
                        ReferenceProgram = 0,
                        ReferenceMachine = 0,
                        SecondReferenceMachine = 0,
                        LimitPositionMin = -0.5,
                        LimitPositionMax = 328.5,
                        RapidFeedSpeed = 20000.0,
                        IsDiameterAxis = true,
                        PathNumber = 2,
                        IncrementalName = Resources.MachineResources.AxisX1Inc
                    },
                    new Axis
                    {
                        Type = EnumAxisType.SpindleAxis,
                        IsProgrammable = true,
                        Direction = EnumAxisDirection.Z,
                        UsualName = Resources.MachineResources.Axis4,
                        TableName = Resources.MachineResources.Axis4,
                        Name = Resources.MachineResources.AxisName1,
                        ReferenceProgram = 0,
                        ReferenceMachine = -301,
                        SecondReferenceMachine = -301,
                        LimitPositionMin = -301.5,
                        LimitPositionMax = -33.5,
                        RapidFeedSpeed = 20000.0,
                        IsDiameterAxis = false,
                        PathNumber = 2,
                        IncrementalName = Resources.MachineResources.AxisZ1Inc
                    },
                    new Axis
                    {
                        Type = EnumAxisType.RotaryAxis,
                        IsProgrammable = true,
                        Direction = EnumAxisDirection.A,
                        UsualName = Resources.MachineResources.AxisA,
                        TableName = Resources.MachineResources.AxisA,
                        Name = Resources.MachineResources.AxisAName,
                        ReferenceProgram = 90.0,
                        ReferenceMachine = 90.0,
                        SecondReferenceMachine = 90.0,
                        LimitPositionMin = -45.2,
                        LimitPositionMax = 90.2,
                        RapidFeedSpeed = 12600.0,
                        IsDiameterAxis = false,
                        PathNumber = 1,
                        IncrementalName = string.Empty,
                        RotaryAxisDirection = new List<double> { 1, 0, 0 }
                    },
                    new Axis
                    {
                        Type = EnumAxisType.SpindleAxis,
                        IsProgrammable = true,
                        Direction = EnumAxisDirection.C,
                        UsualName = Resources.MachineResources.AxisC,
                        TableName = Resources.MachineResources.AxisC,
                        Name = Resources.MachineResources.AxisCName,
                        ReferenceProgram = 0,
                        ReferenceMachine = 0,
                        SecondReferenceMachine = 0,
                        LimitPositionMin = 0,
                        LimitPositionMax = 0,
                        RapidFeedSpeed = 2880000.0,
                        IsDiameterAxis = false,
                        PathNumber = 1,
                        IncrementalName = Resources.MachineResources.AxisCIncName,
AssociateSpindleName = Resources.MachineResources.Spindle1Name
                    },
new Axis
                    {
                        Type = EnumAxisType.SpindleAxis,
                        IsProgrammable = true,
                        Direction = EnumAxisDirection.C,
                        UsualName = Resources.MachineResources.AxisC1,
                        TableName = Resources.MachineResources.AxisC1,
                        Name = Resources.MachineResources.AxisCName,
                        ReferenceProgram = 0,
                        ReferenceMachine = 0,
                        SecondReferenceMachine = 0,
                        LimitPositionMin = 0,
                        LimitPositionMax = 0,
                        RapidFeedSpeed = 2880000.0,
                        IsDiameterAxis = false,
                        PathNumber = 2,
                        IncrementalName = Resources.MachineResources.AxisCIncName,
                        AssociateSpindleName=Resources.MachineResources.Spindle4Name
                    }
                });
            }
        }

        public override Obnotec.TISIS.ISOAnalyzer.Data.Features.FeaturesManagementBase FeatureManagement
        {
            // Cached in m_FeatureManagement, and Language passes this same instance to every
            // language object it creates.
            get { return m_FeatureManagement ?? (m_FeatureManagement = new FeaturesManagementSwissDT13_HP_A()); }
        }

        public override bool IsExistingMachine
        {
            // A constant true for this machine.
            get { return true; }
        }

        public override ILanguage Language
        {
            get
            {
                // Builds a new language object on every read instead of caching one, but each one
                // shares the cached FeatureManagement.
                return new SwissDT13HP_ISO_A(2, FeatureManagement);
            }
        }

        public override EnumLicenseOptions LicenseOption
        {
            // Ties this machine to the SwissDtHp license option.
            get { return EnumLicenseOptions.SwissDtHp; }
        }

        public override IList<Location> Locations
        {
            // Starts empty and is cached, so locations added by callers persist on this instance.
            get { return m_Locations ?? (m_Locations = new List<Location>()); }
        }

        public override IDictionary<EnumFunctionalitiesType, bool> MachineFunctionalities
        {
            // Starts with no entries, so nothing adds functionality flags for this machine until a
            // caller fills the cached dictionary.
            get { return m_MachineFunctionalities ?? (m_MachineFunctionalities = new Dictionary<EnumFunctionalitiesType, bool>()); }
        }
         
        public override IList<MachineParameter> MachineParameters
        {
            get
            {
                // Four key/default pairs, both sides read from resources. A caller that changes a
                // Value changes the cached list that later reads return.
                return m_MachineParameters ?? (m_MachineParameters = new List<MachineParameter>
                {
                    new MachineParameter{ Key = Resources.MachineResources.DisableAntiCollisionMode, Value = Resources.MachineResources.DefaultDisableAntiCollisionMode},
                    new MachineParameter{ Key = Resources.MachineResources.MaxTurretPositionCode, Value = Resources.MachineResources.DefaultMaxTurretPositionCode},
                    new MachineParameter{Key = Resources.MachineResources.MaxTurretPositionCodeAdditional, Value=Resources.MachineResources.DefaultMaxTurretPositionCodeAdditional},
new MachineParameter{Key = Resources.MachineResources.MaxTurretPositionCode1, Value=Resources.MachineResources.DefaultMaxTurretPositionCode1},

                });
            }
        }

        public override IList<Position> Positions
        {
            // Empty on first read and kept afterwards.
            get { return m_Positions ?? (m_Positions = new List<Position>()); }
        }

        public override IList<PresetterFormula> PresetterFormulas
        {
            // No presetter formulas are defined, and the empty list is cached like the others.
            get { return m_PresetterFormulas ?? (m_PresetterFormulas = new List<PresetterFormula>()); }
        }

        public override IList<Spindle> Spindles
        {
            get
            {
                // Four spindles. Numbers 1 and 4 drive the C and C1 axes on paths 1 and 2. Numbers
                // 11 and 51 have no associated rotary axis. Speed ranges are symmetric, for
                // example -9000 to 9000 for spindle 11. Channels uses numbers 1 and 4 as
                // LastSpindleNumber, so these Number values must stay in step with it.
                return m_Spindles ?? (m_Spindles = new List<Spindle>
                {
                    new Spindle
                    {
                        // Name, UsualName and SpindleTableName all use the same resource, which is
                        // also the value that axis C and channel 1 use to refer to this spindle.
                        UsualName = Resources.MachineResources.Spindle1Name,
                        Name = Resources.MachineResources.Spindle1Name,
                        SpindleTableName = Resources.MachineResources.Spindle1Name,
                        MinimumRotationSpeed = -15000,
                        MaximumRotationSpeed = 15000,
                        Number = 1,
                        PathNumber = 1,
                        AssociateRotaryAxisName = Resources.MachineResources.AxisC,
                        SpindleType=EnumSpindleType.Material
                    },
            new Spindle
            {
                UsualName = Resources.MachineResources.Spindle4Name,
                        Name = Resources.MachineResources.Spindle4Name,
                        SpindleTableName = Resources.MachineResources.Spindle4Name,
                        MinimumRotationSpeed = -15000,
                        MaximumRotationSpeed = 15000,
                        Number = 4,
                        PathNumber = 2,
                        AssociateRotaryAxisName = Resources.MachineResources.AxisC1,
                        SpindleType=EnumSpindleType.Material
            },
new Spindle
                    {
                        UsualName = Resources.MachineResources.SpSC11,
                        Name = Resources.MachineResources.SpSC11,
                        SpindleTableName = Resources.MachineResources.SpSC11,
                        MinimumRotationSpeed = -9000,
                        MaximumRotationSpeed = 9000,
                        Number = 11,
                        PathNumber = 1,
                        SpindleType=EnumSpindleType.Material,
                        
                    },
                    new Spindle
                    {
                        UsualName = Resources.MachineResources.SpSC51,
                        Name = Resources.MachineResources.SpSC51,
                        SpindleTableName = Resources.MachineResources.SpSC51,
                        MinimumRotationSpeed = -7200,
                        MaximumRotationSpeed = 7200,
                        Number = 51,
                        PathNumber = 2,
                        SpindleType=EnumSpindleType.Material
                    },
                    
                });
            }
        }

        public override IList<SynchronizedGroup> SynchronizedGroups
        {
            get
            {
                // Built only when the field is still null, so the two groups are added once.
                if (m_SynchronizedGroups == null)
                {
                    // The field must be set before the Add calls below. Those calls go through the
                    // SynchronizedGroups getter again, which now sees a non-null field and returns
                    // this list instead of starting the build a second time.
                    m_SynchronizedGroups = new List<SynchronizedGroup>();

                    // The first group cannot be renumbered and expects the same code on both
                    // paths, ending a synchronization step.
                    SynchronizedGroup group = new SynchronizedGroup
                    {
                        CanRenumber = false,
                        SameCode = true,
                        SynchronizedType = EnumSynchronizedCodeType.NCode,
                        SynchroStepEnd = true
                    };
                    // Each of the three codes appears once for path 1 and once for path 2, so the
                    // group lists six entries.
                    group.SynchronizedCodes = new ObservableCollection<SynchronizedCode>
                    {
                        new SynchronizedCode {PathNumber = 1, Code = Resources.MachineResources.SynchronizationCode1},
                        new SynchronizedCode {PathNumber = 2, Code = Resources.MachineResources.SynchronizationCode1},
                        new SynchronizedCode {PathNumber = 1, Code = Resources.MachineResources.SynchronizationCode2},
                        new SynchronizedCode {PathNumber = 2, Code = Resources.MachineResources.SynchronizationCode2},
                        new SynchronizedCode {PathNumber = 1, Code = Resources.MachineResources.SynchronizationCode3},
                        new SynchronizedCode {PathNumber = 2, Code = Resources.MachineResources.SynchronizationCode3},
                    };
                    // Reaches the list through the property rather than through
                    // m_SynchronizedGroups, which only works because the field was assigned above.
                    SynchronizedGroups.Add(group);

                    // The second group differs only in allowing renumbering, and holds the C
                    // synchronization code on both paths.
                    group = new SynchronizedGroup
                    {
                        CanRenumber = true,
                        SameCode = true,
                        SynchronizedType = EnumSynchronizedCodeType.NCode,
                        SynchroStepEnd = true
                    };
                    group.SynchronizedCodes = new ObservableCollection<SynchronizedCode>
                    {
                        new SynchronizedCode {PathNumber = 1, Code = Resources.MachineResources.CSynchronizationCode},
                        new SynchronizedCode {PathNumber = 2, Code = Resources.MachineResources.CSynchronizationCode},
                    };
                    SynchronizedGroups.Add(group);
                }
                // Later reads return this same list with its two groups.
                return m_SynchronizedGroups;
            }
        }

        public override IList<ToolSystem> ToolSystems
        {
            get
            {
                // Three tool systems with identifiers 1, 3 and 5. Systems 1 and 3 sit on path 1
                // and system 5 sits on path 2. Each one gets its own display group at position 1.
                // Only the Plain system, identifier 3, sets AlwaysVisible to false.
                return m_ToolSystems ?? (m_ToolSystems = new List<ToolSystem>
                {
                    new ToolSystem
                    {
                        Identifier = 1,
                        Type = EnumToolSystemType.Lathe,
                        DisplayGroup = 1,
                        DisplayPosition = 1,
                        ImagePath = Resources.MachineResources.ImageToolSystem1Path,
                        Description = Resources.MachineResources.ToolSystemDescription1,
                        PathNumber = 1
                    },
                    new ToolSystem
                    {
                        Identifier = 3,
                        Type = EnumToolSystemType.Plain,
                        DisplayGroup = 2,
                        DisplayPosition = 1,
                        ImagePath = Resources.MachineResources.ImageToolSystem3Path,
                        Description = Resources.MachineResources.ToolSystemDescription3,
                        PathNumber = 1,
                        AlwaysVisible = false
                    },
                    new ToolSystem
                    {
                        Identifier = 5,
                        Type = EnumToolSystemType.Lathe,
                        DisplayGroup = 3,
                        DisplayPosition = 1,
                        ImagePath = Resources.MachineResources.ImageToolSystem5Path,
                        Description = Resources.MachineResources.ToolSystemDescription5,
                        PathNumber = 2
                    },
                });
            }
        }

        public override Obnotec.DNCLib.EnumMachineType DncLibMachineType
        {
            // The machine type value reported for this machine.
            get { return Obnotec.DNCLib.EnumMachineType.SWISSDT13_HP_A; }
        }
        public override bool DefaultMachine
        {
            // Fixed to true.
            get { return true; }
        }

        public override EnumMachineFamily MachineFamily
        {
            get { return EnumMachineFamily.SwissDT; }
        }

        public override string MachineTreeFileName
        {
            // Returns null because no tree file is named for this machine.
            get { return null; }
        }

        public override EnumIsoType IsoType
        {
            // This machine uses ISO type A.
            get { return EnumIsoType.IsoTypeA; }
        }

        public override int MastercamId
        {
            // Always 0.
            get { return 0; }
        }

        public override int MastercamBusinessFamilyLicense
        {
            // Always 0, like MastercamId.
            get { return 0; }
        }

        public override double TableSamplingTime
        {
            // A fixed sampling time of 0.008.
            get { return 0.008; }
        }

        public override double Acceleration
        {
            // Also used by SuperExactStopAcceleration, so changing this value changes both.
            get { return 2500; }
        }

        public override double SuperExactStopAcceleration
        {
            // Returns Acceleration instead of its own number, so it reads 2500 unless Acceleration
            // changes.
            get { return Acceleration; }
        }

        public override double MaxAngularAcceleration
        {
            // Fixed at 1000.
            get { return 1000; }
        }

        public override double MaxAngularSpeed
        {
            // Fixed at 100.
            get { return 100; }
        }

        public override double ChordToleranceContinuousMode
        {
            // Uses the same 0.01 value as ToleranceContinuousMode.
            get { return 0.01; }
        }

        public override double ToleranceContinuousMode
        {
            // 0.01, equal to the chord tolerance above.
            get { return 0.01; }
        }

        public override double MaximalAngleContinuousMode
        {
            // The continuous-mode angle limit is fixed at 175.
            get { return 175; }
        }

        public override EnumPostProcessor PostProcessor
        {
            // No post processor is selected.
            get { return EnumPostProcessor.None; }
        }

        public override IList<Channel> Channels
        {
            get
            {
                // Channel 1 maps to spindle 1 and channel 2 to spindle 4, matching the material
                // spindles and their path numbers in Spindles.
                return m_Channels ?? (m_Channels = new List<Channel>
                {
                    new Channel {ChannelNumber = 1, MaterialSpindleName = Resources.MachineResources.Spindle1Name, LastSpindleNumber = 1},
                    new Channel {ChannelNumber = 2, MaterialSpindleName = Resources.MachineResources.Spindle4Name, LastSpindleNumber = 4}
                });
            }
        }

        public override IDictionary<long, List<Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture.MCodeChannel>> MCodes
        {
            // Built once by InitializeMCodes on first read and then served from m_MCodes.
            get { return m_MCodes ?? (m_MCodes = InitializeMCodes()); }
        }

        public override IDictionary<int, double> MachineVariables
        {
            // Filled by InitMachineVariables on first access and cached in m_MachineVariables.
            get { return m_MachineVariables ?? (m_MachineVariables = InitMachineVariables()); }
        }

        public override IList<ToolsReferencePointGeometry> ToolsReferencePointGeometries
        {
            get
            {
                // One reference point per channel, both placed at the origin.
                return m_ToolsReferencePointGeometries ?? (m_ToolsReferencePointGeometries = new List<ToolsReferencePointGeometry>
                {
                    new ToolsReferencePointGeometry { OriginX = 0.0, OriginY = 0.0, OriginZ = 0.0, Channel = 1 },
                    new ToolsReferencePointGeometry { OriginX = 0.0, OriginY = 0.0, OriginZ = 0.0, Channel = 2 }
                });
            }
        }

        #endregion

        #region protected methods

        protected override IDictionary<string, System.Action<List<double>, List<object>>> InitMachineConfigurationRules()
        {
            // Keeps every rule supplied by the base class and adds one entry for the bush type.
            var dict = base.InitMachineConfigurationRules();
            // Under the IDictionary contract, Add throws if the base dictionary already holds this
            // key, instead of replacing that entry.
            dict.Add(Resources.MachineResources.MachineConfigurationBushType, BushTypeRule);
            return dict;
        }

        /// <summary>
        /// Uses only the first number as a selector and only the first object as the axis to
        /// change, and ignores any further elements.
        /// </summary>
        protected void BushTypeRule(List<double> _Value, List<object> _ValueToModified)
        {
            // An empty list on either side throws before any indexing happens. A null list fails
            // earlier, on the Count read.
            if (_Value.Count == 0 || _ValueToModified.Count == 0)
                throw new System.Exception("There are no values to proceed configuration");

            var value = _Value[0];
            // The cast with "as" yields null for a non-Axis object, which the next check turns
            // into an exception.
            var axisZ1 = _ValueToModified[0] as Axis;

            if (axisZ1 == null)
                throw new System.Exception("Expecting parameter given to rule to be an axis");


            // Each handled value sets four fields with the same pattern: LimitPositionMax is
            // ReferenceMachine plus 0.5, and LimitPositionMin is SecondReferenceMachine minus 0.5.
            // A value with no matching branch, such as 1, leaves the axis unchanged.
            if (value == 0)
            {
                axisZ1.ReferenceMachine = -48.0;
                axisZ1.SecondReferenceMachine = -350.0;
                axisZ1.LimitPositionMax = -47.5;
                axisZ1.LimitPositionMin = -350.5;

            }
            else if (value == 2)
            {

                // Worked example for value 2: the reference becomes -140 and the second reference
                // -350, so the limits become -350.5 to -139.5.
                axisZ1.ReferenceMachine = -140.0;
                axisZ1.SecondReferenceMachine = -350.0;
                axisZ1.LimitPositionMax = -139.5;
                axisZ1.LimitPositionMin = -350.5;
            }
            else if (value == 3 || value == 3.1)
            {
                // This branch matches 3 or 3.1 only by exact double equality, so a computed
                // 3.0999999 falls through. Both references move to the positive end here, giving
                // limits of -10.5 to 18.5.
                axisZ1.ReferenceMachine = 18;
                axisZ1.SecondReferenceMachine = -10.0;
                axisZ1.LimitPositionMax = 18.5;
                axisZ1.LimitPositionMin = -10.5;
            }
            else if (value == 100)
            {
                // Keeps the first reference at 18 but returns the second reference to -350, giving
                // the widest range, -350.5 to 18.5.
                axisZ1.ReferenceMachine = 18;
                axisZ1.SecondReferenceMachine = -350.0;
                axisZ1.LimitPositionMax = 18.5;
                axisZ1.LimitPositionMin = -350.5;
            }
        }

        #endregion

        public override double DefaultWorkingDiameterCAxis
        {
            // Defaults to zero.
            get { return 0d; }
        }

        public override double ToolCallTime
        {
            // Each tool call is counted as 0.14.
            get { return 0.14d; }
        }

        public override EnumMachineTemplates EnumMachineTemplate
        {
            // Selects the DT13_HP_A template.
            get { return EnumMachineTemplates.DT13_HP_A; }
        }

        public override SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType TRIMachineType
        {
            get
            {
                // Reports the DT13_HP_A type from the MachineInfos enumeration.
                return SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.DT13_HP_A;
            }


        }

        public override EnumMachineSubtype ParentMachineSubtype
        {
            get
            {
                // No parent subtype is set.
                return EnumMachineSubtype.None ;

            }
        }

        public override Obnotec.DNCLib.EnumMachineSubtype MachineSubtype
        {
            // This machine's own subtype, SwissDT13_HP_A.
            get { return EnumMachineSubtype.SwissDT13_HP_A ; }
        }

        public override bool WithoutToolArticle
        {
            get
            {
                // Always true for this machine.
                return true;
            }
        }

        public override IList<string> ACBPlusFunctionPossibleAxes
        {
            get
            {
                // A new list on every read, so changes made by a caller are not kept. It lists the
                // linear X and Z axes of both paths, and leaves out Y, A and the C axes.
                return new List<string>
                {
                    Resources.MachineResources.Axis2,
                    Resources.MachineResources.Axis1,
                    Resources.MachineResources.Axis5,
                    Resources.MachineResources.Axis4,

                };
            }
        }
    }
}

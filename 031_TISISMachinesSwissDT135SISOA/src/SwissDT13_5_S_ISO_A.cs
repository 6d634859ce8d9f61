namespace TISIS.Machines.SwissDT13_5_S_ISO_A
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel.Composition;
    using ISOTextEditor.Data;
    using MachineBackend.Common.Enums;
    using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
    using Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture;
    using Obnotec.TISIS.Common.License;
    using Obnotec.TISIS.Common.Model;
    using Obnotec.TISIS.Database;
    using Obnotec.TISIS.Database.ArticleRules;
    using Obnotec.TISIS.Database.Model;
    using Obnotec.TISIS.ISOAnalyzer.Data.Features;
    using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDT13_S_A;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13S_ISO_A;
    using static SolroTro.ServiceInterface.DataModel.MachineInfos;

    /// <summary>   Definition of all characteristics of 'SwissDT13_5_S_ISO_A' machine. </summary>
    [Export(typeof(IMachine))]
    public class SwissDT13_5_S_ISO_A : MachineBase
    {
        /// <summary>
        ///     Gets the article rules.
        /// </summary>
        /// <value>
        ///     The article rules.
        /// </value>
        public override ArticleRulesBase ArticleRules => m_ArticleRules ?? (m_ArticleRules = new DT_13_5_S_ArticleRules());

        /// <summary>   Gets the list of simulation axes. </summary>
        ///
        /// <value> A list of axes. </value>
        public override IList<Axis> Axes => m_Axes ?? (m_Axes = new List<Axis>
        {
        #region Primary X

                   new Axis
                   {
                       // The travel of this guide axis, from -325.5 to -139.5 with references -325
                       // and -140, is the same as the type 1 case of the BUSH_TYPE rule. That rule
                       // rewrites these four values when a bush type is configured.
                       Type = EnumAxisType.Linear,
                       IsProgrammable = true,
                       Direction = EnumAxisDirection.Left,
                       UsualName = "X",
                       TableName = "X",
                       Name = "X1 guide",
                       ReferenceProgram = 0,
                       ReferenceMachine = -140.0,
                       SecondReferenceMachine = -325.0,
                       LimitPositionMin = -325.5,
                       LimitPositionMax = -139.5,
                       RapidFeedSpeed = 20000.0,
                       IsDiameterAxis = false,
                       PathNumber = 1,
                       IncrementalName = "I1",
                   },
        #endregion
        #region Secondary X
                   new Axis
                   {
                       Type = EnumAxisType.Linear,
                       IsProgrammable = true,
                       Direction = EnumAxisDirection.Right,
                       UsualName = "XX",
                       TableName = "XX",
                       Name = "X1 main spindle",
                       ReferenceProgram = 0,
                       ReferenceMachine = 140,
                       SecondReferenceMachine = 140,
                       LimitPositionMin = 52,
                       LimitPositionMax = 140.5,
                       RapidFeedSpeed = 20000.0,
                       IsDiameterAxis = true,
                       PathNumber = 1,
                       IncrementalName = "Q1"
                   },
        #endregion
        #region X3
                   new Axis
                   {
                       Type = EnumAxisType.Linear,
                       IsProgrammable = true,
                       Direction = EnumAxisDirection.Back,
                       UsualName = "Y",
                       TableName = "Y",
                       Name = "X1 cross slide",
                       ReferenceProgram = 0,
                       ReferenceMachine = -89,
                       SecondReferenceMachine = -89,
                       LimitPositionMin = -90.5,
                       LimitPositionMax = 241.5,
                       RapidFeedSpeed = 20000.0,
                       IsDiameterAxis = false,
                       PathNumber = 1,
                       IncrementalName = "J1"
                   },
        #endregion
        #region X8
                   new Axis
                   {
                       Type = EnumAxisType.Linear,
                       IsProgrammable = true,
                       Direction = EnumAxisDirection.Right,
                       UsualName = "XX2",
                       TableName = "XX2",
                       Name = "X1 main spindle",
                       ReferenceProgram = 0,
                       ReferenceMachine = 0,
                       SecondReferenceMachine = 0,
                       LimitPositionMin = -0.5,
                       LimitPositionMax = 320.5,
                       RapidFeedSpeed = 20000.0,
                       IsDiameterAxis = true,
                       PathNumber = 2,
                       IncrementalName = "Q1"
                   },
        #endregion
        #region X14
                   new Axis
                   {
                       Type = EnumAxisType.Linear,
                       IsProgrammable = true,
                       Direction = EnumAxisDirection.Left,
                       UsualName = "X2",
                       TableName = "X2",
                       Name = "X1 guide",
                       ReferenceProgram = 0,
                       ReferenceMachine = -303.0,
                       SecondReferenceMachine = -303.0,
                       LimitPositionMin = -303.5,
                       LimitPositionMax = -33.5,
                       RapidFeedSpeed = 20000.0,
                       IsDiameterAxis = false,
                       PathNumber = 2,
                       IncrementalName = "I1"
                   },
        #endregion
        #region C
                   new Axis
                   {
                       Type = EnumAxisType.RotaryAxis,
                       IsProgrammable = true,
                       Direction = EnumAxisDirection.Clockwise,
                       UsualName = "C",
                       TableName = "C",
                       Name = "Spindle axis main spindle",
                       ReferenceProgram = 0,
                       ReferenceMachine = 0,
                       SecondReferenceMachine = 0,
                       LimitPositionMin = 0,
                       LimitPositionMax = 0,
                       RapidFeedSpeed = 2880000.0,
                       IsDiameterAxis = false,
                       PathNumber = 1,
                       IncrementalName = "Q2",
                       AssociateSpindleName = "Main spindle C"
                   },
        #endregion
        #region C2
                   new Axis
                   {
                       Type = EnumAxisType.RotaryAxis,
                       IsProgrammable = true,
                       Direction = EnumAxisDirection.Clockwise,
                       UsualName = "C2",
                       TableName = "C2",
                       Name = "Spindle axis main spindle",
                       ReferenceProgram = 0,
                       ReferenceMachine = 0,
                       SecondReferenceMachine = 0,
                       LimitPositionMin = 0,
                       LimitPositionMax = 0,
                       RapidFeedSpeed = 2880000.0,
                       IsDiameterAxis = false,
                       PathNumber = 2,
                       IncrementalName = "Q2",
                       AssociateSpindleName = "Secondary spindle C"
                   }
         #endregion
        });

        /// <summary>   Gets the machine features management of the machine. </summary>
        ///
        /// <value> The machine features management. </value>
        public override FeaturesManagementBase FeatureManagement => m_FeatureManagement ?? (m_FeatureManagement = new FeaturesManagementSwissDT13_S_A());

        /// <summary> Specifies whether this machine is an existing machine or it is a new machine. </summary>
        ///
        /// <value> True if this object is existing machine, false if not. </value>
        public override bool IsExistingMachine => true;

        /// <summary>   Gets the ISO language of this machine. </summary>
        ///
        /// <value> The language. </value>
        public override ILanguage Language => new SwissDT13S_ISO_A(2, this.FeatureManagement);

        /// <summary>   Gets the license option (CAD, CAM or CAD/CAM) of the machine. </summary>
        ///
        /// <value> The license option flag. </value>
        public override EnumLicenseOptions LicenseOption => EnumLicenseOptions.SimulationDT13SAdvanced;

        /// <summary>   Gets the locations. </summary>
        ///
        /// <value> The locations. </value>
        public override IList<Location> Locations => m_Locations ?? (m_Locations = new List<Location>());

        /// <summary>   Gets the machine functionalities. </summary>
        ///
        /// <value> The machine functionalities. </value>
        public override IDictionary<EnumFunctionalitiesType, bool> MachineFunctionalities => m_MachineFunctionalities ?? (m_MachineFunctionalities = new Dictionary<EnumFunctionalitiesType, bool>());

        /// <summary>   Gets the parameters associated to machine in database (version, homotethie,...). </summary>
        ///
        /// <value> The machine parameters. </value>
        public override IList<MachineParameter> MachineParameters => m_MachineParameters ?? (m_MachineParameters = new List<MachineParameter>
        {
            new MachineParameter {Key = "RapidTraverse1Max", Value = "30m/min"},
            new MachineParameter {Key = "RapidTraverse2Max", Value = "30m/min"},
            new MachineParameter {Key = "RapidTraverseMax", Value = "120m/min"},
            new MachineParameter {Key = "RapidTraverse1Max", Value = "30m/min"},
        });

        /// <summary>   Gets the positions. </summary>
        ///
        /// <value> The positions. </value>
        public override IList<Position> Positions => m_Positions ?? (m_Positions = new List<Position>());

        /// <summary>   Gets the presetter formulas. </summary>
        ///
        /// <value> The presetter formulas. </value>
        public override IList<PresetterFormula> PresetterFormulas => m_PresetterFormulas ?? (m_PresetterFormulas = new List<PresetterFormula>());

        /// <summary>   Gets the list of simulation spindles. </summary>
        ///
        /// <value> An  an IList. </value>
        public override IList<Spindle> Spindles => m_Spindles ?? (m_Spindles = new List<Spindle>
        {
            new Spindle
            {
                // The spindle UsualName values here must match the AssociateSpindleName values on
                // the C and C2 axes and the MaterialSpindleName values of the channels, because
                // these links are made by string.
                UsualName = "Main spindle C",
                Name = "Main spindle C",
                SpindleTableName = "Main spindle C",
                MinimumRotationSpeed = -15000,
                MaximumRotationSpeed = 15000,
                Number = 1,
                PathNumber = 1,
                AssociateRotaryAxisName = "C",
                SpindleType = EnumSpindleType.Material
            },
            new Spindle
            {
                UsualName = "Secondary spindle C",
                Name = "Secondary spindle C",
                SpindleTableName = "Secondary spindle C",
                MinimumRotationSpeed = -15000,
                MaximumRotationSpeed = 15000,
                Number = 4,
                PathNumber = 2,
                AssociateRotaryAxisName = "C2",
                SpindleType = EnumSpindleType.Material
            },
            new Spindle
            {
                UsualName = "Spindle 1 guide",
                Name = "Spindle 1 guide",
                SpindleTableName = "Spindle 1 guide",
                MinimumRotationSpeed = -8000,
                MaximumRotationSpeed = 8000,
                Number = 11,
                PathNumber = 1,
                SpindleType = EnumSpindleType.GuideBush
            },
            new Spindle
            {
                UsualName = "Spindle 2 guide",
                Name = "Spindle 2 guide",
                SpindleTableName = "Spindle 2 guide",
                MinimumRotationSpeed = -10000,
                MaximumRotationSpeed = 10000,
                Number = 51,
                PathNumber = 2,
                SpindleType = EnumSpindleType.GuideBush
            }
        });

        /// <summary>   Gets the synchronized groups. </summary>
        ///
        /// <value> A list of synchronized groups. </value>
        public override IList<SynchronizedGroup> SynchronizedGroups
        {
            get
            {
                // The groups are built on the first call only. Later calls return the same list,
                // and any changes callers have made to it are kept.
                if (m_SynchronizedGroups == null)
                {
                    // The field is set before any groups are added, so the getter calls below find
                    // it non-null.
                    m_SynchronizedGroups = new List<SynchronizedGroup>();
                    var _syncGroup = new SynchronizedGroup
                    {
                        CanRenumber = false,
                        SameCode = true,
                        SynchronizedType = EnumSynchronizedCodeType.GCode,
                        SynchroStepEnd = true
                    };
                    _syncGroup.SynchronizedCodes = new ObservableCollection<SynchronizedCode>
                    {
                        new SynchronizedCode
                        {
                            // Codes are listed in path 1 and path 2 pairs. Adding a code for one
                            // path only would leave that code with no partner on the other path.
                            PathNumber = 1,
                            Code = "G00"
                        },
                        new SynchronizedCode
                        {
                            PathNumber = 2,
                            Code = "G00"
                        },
                        new SynchronizedCode
                        {
                            PathNumber = 1,
                            Code = "G01"
                        },
                        new SynchronizedCode
                        {
                            PathNumber = 2,
                            Code = "G01"
                        },
                        new SynchronizedCode
                        {
                            PathNumber = 1,
                            Code = "G04"
                        },
                        new SynchronizedCode
                        {
                            PathNumber = 2,
                            Code = "G04"
                        }
                    };
                    // This goes through the property, but m_SynchronizedGroups was already set
                    // above, so the null check is false and the getter returns the same list
                    // without building it again.
                    this.SynchronizedGroups.Add(_syncGroup);

                    // Unlike the motion group above, this group allows renumbering. Both groups
                    // pair each code with both paths, so one code is listed for path 1 and again
                    // for path 2.
                    _syncGroup = new SynchronizedGroup
                    {
                        CanRenumber = true,
                        SameCode = true,
                        SynchronizedType = EnumSynchronizedCodeType.GCode,
                        SynchroStepEnd = true
                    };
                    _syncGroup.SynchronizedCodes = new ObservableCollection<SynchronizedCode>
                    {
                        new SynchronizedCode
                        {
                            // M00 is listed for both paths, so both channels stop together.
                            PathNumber = 1,
                            Code = "M00"
                        },
                        new SynchronizedCode
                        {
                            PathNumber = 2,
                            Code = "M00"
                        }
                    };
                    this.SynchronizedGroups.Add(_syncGroup);
                }

                return m_SynchronizedGroups;
            }
        }

        /// <summary>   Gets the definition of all the tools-systems of the machine. </summary>
        ///
        /// <value> The tool systems. </value>
        public override IList<ToolSystem> ToolSystems => m_ToolSystems ?? (m_ToolSystems = new List<ToolSystem>
        {
            new ToolSystem
            {
                // Identifiers 1 and 5 each belong to one path. DisplayGroup shows each tool system
                // in its own group, one per channel.
                Identifier = 1,
                Type = EnumToolSystemType.Normal,
                DisplayGroup = 1,
                DisplayPosition = 1,
                ImagePath = "highres_C35699839.gif",
                Description = "T01_x1 FRONT",
                PathNumber = 1
            },
            new ToolSystem
            {
                Identifier = 5,
                Type = EnumToolSystemType.Normal,
                DisplayGroup = 2,
                DisplayPosition = 1,
                ImagePath = "highres_C35699839.gif",
                Description = "T15_x2 FRONT",
                PathNumber = 2
            }
        });

        /// <summary>   Type of the dnc lib machine. </summary>
        ///
        /// <value> The type of the dnc lib machine. </value>
        public override Obnotec.DNCLib.EnumMachineType DncLibMachineType => Obnotec.DNCLib.EnumMachineType.SWISSDT13_S_A;

        /// <summary>   Determines the default machine. </summary>
        ///
        /// <value> True if default machine, false if not. </value>
        public override bool DefaultMachine => true;

        /// <summary>   Gets the machine family. </summary>
        ///
        /// <value> The machine family. </value>
        public override EnumMachineFamily MachineFamily => EnumMachineFamily.Swiss;

        /// <summary>   Gets the filename of the machine tree file. </summary>
        ///
        /// <value> If not <c>null</c> the filename of the machine tree file. </value>
        public override string MachineTreeFileName => null;

        /// <summary>   Gets the type of the iso. </summary>
        ///
        /// <value> The type of the iso. </value>
        public override EnumIsoType IsoType => EnumIsoType.IsoTypeA;

        /// <summary>   Gets the identifier of the machine. </summary>
        ///
        /// <value> The mastercam id. </value>
        public override int MastercamId => 0;

        /// <summary>
        ///     Gets the mastercam business family license.
        /// </summary>
        ///
        /// <value> The mastercam business family license. </value>
        public override int MastercamBusinessFamilyLicense => 0;

        /// <summary>
        ///     Gets TableSamplingTime.
        /// </summary>
        ///
        /// <value> A double value indicating the number of seconds per sample (8ms). </value>
        public override double TableSamplingTime => 8 * 0.001;

        /// <summary>
        ///
        /// Gets Acceleration.
        /// </summary>
        ///
        /// <value> A double value indicating the standard, linear acceleration of the machine. </value>
        public override double Acceleration => 2500;

        /// <summary>
        ///     Gets the super exact stop acceleration
        /// </summary>
        public override double SuperExactStopAcceleration => Acceleration;

        /// <summary>
        ///     Gets angular acceleration parameter
        /// </summary>
        /// <value> The maximum of angular acceleration. </value>
        public override double MaxAngularAcceleration
            => 1000;

        /// <summary>
        ///     Gets ángular acceleration parameter
        /// </summary>
        /// <value> The maximum of angular speed. </value>
        public override double MaxAngularSpeed => 100;

        /// <summary>
        ///     Gets the chord tolerance continuous mode.
        /// </summary>
        /// <value>
        ///     The chord tolerance continuous mode.
        /// </value>
        public override double ChordToleranceContinuousMode => 0.01;

        /// <summary>
        ///     Gets the tolerance continuous mode.
        /// </summary>
        /// <value>
        ///     The tolerance continuous mode.
        /// </value>
        public override double ToleranceContinuousMode => 0.01;

        /// <summary>
        ///     Gets the maximal angle continuous mode.
        /// </summary>
        /// <value>
        ///     The maximal angle continuous mode.
        /// </value>
        public override double MaximalAngleContinuousMode => 175;

        /// <summary>
        ///     Gets the post processor.
        /// </summary>
        /// <value>
        ///     The post processor.
        /// </value>
        public override EnumPostProcessor PostProcessor => EnumPostProcessor.TISIS;

        /// <summary>   Gets the channels. </summary>
        ///
        /// <value> The channels. </value>
        public override IList<Channel> Channels => m_Channels ?? (m_Channels = new List<Channel>
        {
            new Channel
            {
                // There is one channel per path, and each channel's material spindle is the C
                // spindle on the same PathNumber.
                ChannelNumber = 1,
                MaterialSpindleName = "Main spindle C",
            },
            new Channel
            {
                ChannelNumber = 2,
                MaterialSpindleName = "Secondary spindle C",
            },
        });

        /// <summary>   Gets the m codes associated with this machine.. </summary>
        ///
        /// <value> The m codes. </value>
        public override IDictionary<long, List<MCodeChannel>> MCodes => m_MCodes ?? (m_MCodes = this.InitializeMCodes());

        /// <summary>   Gets the machine variables. </summary>
        ///
        /// <value> The machine variables. </value>
        public override IDictionary<int, double> MachineVariables => m_MachineVariables ?? (m_MachineVariables = this.InitMachineVariables());

        /// <summary>   Gets the tools reference point geometries. </summary>
        ///
        /// <value> The tools reference point geometries. </value>
        public override IList<ToolsReferencePointGeometry> ToolsReferencePointGeometries => m_ToolsReferencePointGeometries ?? (m_ToolsReferencePointGeometries = new List<ToolsReferencePointGeometry>
        {
            new ToolsReferencePointGeometry
            {
                // There is one reference point entry per channel, and both origins are at zero.
                OriginX = 0,
                OriginY = 0,
                OriginZ = 0,
                Channel = 1,
            },
            new ToolsReferencePointGeometry
            {
                OriginX = 0,
                OriginY = 0,
                OriginZ = 0,
                Channel = 2
            }
        });

        /// <summary>   Initialises the machine configuration rules. </summary>
        ///
        /// <returns>   A dictionary contains the rules. </returns>
        protected override IDictionary<string, Action<List<double>, List<object>>> InitMachineConfigurationRules()
        {
            // The base rules are kept and this machine's rule is added to them, so the base set
            // stays available through this override.
            var _Rules = base.InitMachineConfigurationRules();
            // Dictionary.Add throws ArgumentException if the base rules already contain a
            // "BUSH_TYPE" key, so this rule can only add to the base set and cannot replace an
            // existing entry.
            _Rules.Add("BUSH_TYPE", this.BushTypeRule);

            return _Rules;
        }

        /// <summary>   Bush type rule. </summary>
        ///
        /// <param name="_Value">           The value. </param>
        /// <param name="_ValueToModified"> List of values. </param>
        protected void BushTypeRule(List<double> _Value, List<object> _ValueToModified)
        {
            // Only the first entry of each list is read and any further entries are ignored. The
            // rule needs at least one bush type and one target object, and it throws on an empty
            // list. A null list throws NullReferenceException before this check can run.
            if (_Value.Count == 0 || _ValueToModified.Count == 0)
            {
                throw new Exception("Invalid argument for BUSH_TYPE rule in machine configuration");
            }

            var _Type = _Value[0];
            // The "as" cast gives null when the first target is not an Axis, so a wrong object
            // type is reported below as an invalid axis instead of as an InvalidCastException.
            var _Axis = _ValueToModified[0] as Axis;

            if (_Axis == null)
            {
                throw new Exception("Invalid Axis given to the rule BUSH_TYPE in machine configuration");
            }

            // Only the listed bush types change the axis. Any other value, such as 2 or 3.2,
            // matches no case and leaves the axis with the travel it already has, and no exception
            // is thrown.
            switch (_Type)
            {
                // In every case the limits lie 0.5 outside the two reference positions, as on the
                // axes declared above. For example, the references -48 and -325 give limits of
                // -47.5 and -325.5.
                case 0:
                    _Axis.ReferenceMachine = -48;
                    _Axis.SecondReferenceMachine = -325;
                    _Axis.LimitPositionMax = -47.5;
                    _Axis.LimitPositionMin = -325.5;
                    break;
                case 1:
                    _Axis.ReferenceMachine = -140;
                    _Axis.SecondReferenceMachine = -325;
                    _Axis.LimitPositionMax = -139.5;
                    _Axis.LimitPositionMin = -325.5;
                    break;
                case 3:
                // The switch compares doubles for exact equality, so a configured value only
                // selects this case when it is stored as exactly 3 or 3.1. A value that arrives as
                // 3.0999999 falls through and leaves the axis unchanged.
                case 3.1:
                    _Axis.ReferenceMachine = 20;
                    _Axis.SecondReferenceMachine = -10;
                    _Axis.LimitPositionMax = 20.5;
                    _Axis.LimitPositionMin = -10.5;
                    break;
                // This case keeps the far end of types 0 and 1, at reference -325 and limit
                // -325.5, and uses the near end of type 3, at reference 20 and limit 20.5. It
                // gives the widest travel of all the cases.
                case 100:
                    _Axis.ReferenceMachine = 20;
                    _Axis.SecondReferenceMachine = -325;
                    _Axis.LimitPositionMax = 20.5;
                    _Axis.LimitPositionMin = -325.5;
                    break;
            }
        }

        /// <summary>   Gets the value of the default working diameter C axis. </summary>
        ///
        /// <value> The default working diameter C axis. </value>
        public override double DefaultWorkingDiameterCAxis => 0.0;

        /// <summary>   Gets the duration of the tool call. </summary>
        ///
        /// <value> The tool call time. </value>
        public override double ToolCallTime => 0.14;

        /// <summary>   Gets the enum machine template. </summary>
        ///
        /// <value> The enum machine template. </value>
        public override EnumMachineTemplates EnumMachineTemplate => EnumMachineTemplates.DT13_S_A;

        /// <summary>   Gets the type of the tri machine. </summary>
        ///
        /// <value> The type of the tri machine. </value>
        public override EnumMachineType TRIMachineType => EnumMachineType.DT13_S_A;

        /// <summary>   Gets the type of the parent machine subtype. </summary>
        ///
        /// <value> The type of the parent machine subtype. </value>
        public override Obnotec.DNCLib.EnumMachineSubtype ParentMachineSubtype => Obnotec.DNCLib.EnumMachineSubtype.None;

        /// <summary>   Gets the type of the machine subtype. </summary>
        ///
        /// <value> The type of the machine subtype. </value>
        public override Obnotec.DNCLib.EnumMachineSubtype MachineSubtype => Obnotec.DNCLib.EnumMachineSubtype.SwissDT13_S;

        /// <summary>   Gets a value indicating whether we want to remove the tool article which is specific for the machine. </summary>
        ///
        /// <value> True if without tool article, false if not. </value>
        public override bool WithoutToolArticle => true;

        /// <summary>   Gets possible ACB+ functions with axes. </summary>
        ///
        /// <value> The ACB+ function possible axes. </value>
        public override IList<string> ACBPlusFunctionPossibleAxes =>
            new List<string> { "XX", "X", "X2" };
    }
}

/*
 * Describes one multi-channel Swiss-type lathe to the host application, which finds it through MEF
 * by the exported IMachine contract. Most members are overrides that return fixed values, or that
 * build a collection on first read and cache it in a base-class field so later reads return that
 * same object. The axis list, the M-code table and the machine variables are built this way. Two
 * configuration rules are added to the base rule dictionary by name; each rewrites the references
 * and limits of an Axis passed in by the caller. The C axis holds PositionWithToolAngle as a
 * delegate, so angle conversion for that axis runs back through this class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDECO36_10;
using Obnotec.TISIS.Common.License;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.ArticleRules;
using Obnotec.TISIS.Database.EventRules;
using Obnotec.TISIS.Database.PartVariableRules;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDECO;
using Obnotec.TISIS.Database.MachinePower;
using TISIS.MachineBackend.Common.Enums;
using Axis = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis;
using Obnotec.TISIS.Database.CoordinateChangeData;
using Obnotec.TISIS.Common.Model;
using Obnotec.TISIS.Database.Model;
using ISOTextEditor.Data;

namespace TISIS.Machines.SwissDECO36_10TB
{
    /// <summary>
    /// The Export attribute lets MEF composition discover this class as an IMachine. The
    /// constructor is empty, so all state comes from the lazy getters below.
    /// </summary>
    [Export(typeof(IMachine))]
    public class SwissDECO36_10TB : MachinePtoBase
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        public SwissDECO36_10TB()
        {
        }

        public override ArticleRulesBase ArticleRules
        {
            // The `??` with assignment creates the rules object on the first read and stores it in
            // the base field. Every later read returns that same instance until the field is
            // reset.
            get { return m_ArticleRules ?? (m_ArticleRules = new SwissDECO36_ArticleRules()); }
        }

        public override PartVariableRulesBase PartVariableRules
        {
            // Reading MachineVariables here runs InitMachineVariables on the first access, so the
            // part variable rules are built over the variable table that includes entry 839.
            get { return m_PartVariableRules ?? (m_PartVariableRules = new SwissDECO_T_PartVariableRules(MachineVariables)); }
        }

        public override EventRulesBase EventRules
        {
            get { return m_EventRules ?? (m_EventRules = new SwissDecoEventRules()); }
        }

        public override IList<Axis> Axes
        {
            get
            {
                // Six axes are defined. Path 2 holds x, z, x1 and c. Path 3 holds the
                // non-programmable spindle axis s and the x3 axis. The c axis is polar with a
                // shift of 90 and angular values, and it points PositionDependingToolAngle at
                // PositionWithToolAngle. The spindle's RapidFeedSpeed is written as 3600*1000,
                // which evaluates to 3,600,000. The list is cached, so any Axis from it that a
                // configuration rule later changes stays changed for every reader.
                return m_Axes ?? (m_Axes = new List<Axis>
                {
                    new Axis
                    {
                        // x is the only axis with IsDiameterAxis set. Its references, all 396.5,
                        // lie inside its limits of 216.1 to 396.9, 0.4 below the maximum.
                        Type = EnumAxisType.Linear,
                        UsualName = "x",
                        IsProgrammable = true,
                        Direction = EnumAxisDirection.X,
                        TableName = "x",
                        Name = "Axis_Left_Tools_X",
                        Acceleration = 2100,
                        SuperExactStopAcceleration = 100,
                        ReferenceProgram = 396.5,
                        ReferenceMachine = 396.5,
                        SecondReferenceMachine = 396.5,
                        LimitPositionMin = 216.1,
                        LimitPositionMax = 396.9,
                        RapidFeedSpeed = 30000,
                        IsDiameterAxis = true,
                        PathNumber = 2,
                        IncrementalName = "xs",
                        AssociateSpindleName = "",
                        Power = 20,
                        AxisRepresentation = new AxisRepresentation
                        {
                            IsVertical = false,
                            IsReverse = true,
                            IsFirstReference = true,
                            RepresentationType = EnumAxisRepresentationType.Standard
                        }
                    },
                    new Axis
                    {
                        Type = EnumAxisType.Linear,
                        UsualName = "z",
                        IsProgrammable = true,
                        Direction = EnumAxisDirection.Z,
                        TableName = "z",
                        Name = "Axis_Left_Tools_Z",
                        Acceleration = 2100,
                        SuperExactStopAcceleration = 100,
                        ReferenceProgram = 0,
                        ReferenceMachine = 0,
                        SecondReferenceMachine = 0,
                        LimitPositionMin = -25.4,
                        LimitPositionMax = 34.4,
                        RapidFeedSpeed = 30000,
                        IsDiameterAxis = false,
                        PathNumber = 2,
                        IncrementalName = "zs",
                        AssociateSpindleName = "",
                        Power = 20,
                        AxisRepresentation = new AxisRepresentation
                        {
                            IsVertical= true,
                            IsReverse = false, IsFirstReference = true,
                            RepresentationType = EnumAxisRepresentationType.Standard
                        }
                    },
                    new Axis
                    {
                        Type = EnumAxisType.Linear,
                        UsualName = "x1",
                        IsProgrammable = true,
                        Direction = EnumAxisDirection.X,
                        TableName = "x1",
                        Name = "Axis_Right_Tools_X1",
                        Acceleration = 2100,
                        SuperExactStopAcceleration = 100,
                        ReferenceProgram = 150,
                        ReferenceMachine = 150,
                        SecondReferenceMachine = 30,
                        LimitPositionMin = 29.6,
                        LimitPositionMax = 780.4,
                        RapidFeedSpeed = 35000,
                        IsDiameterAxis = false,
                        PathNumber = 2,
                        IncrementalName = "x1s",
                        AssociateSpindleName = "",
                        Power = 20,
                        AxisRepresentation = new AxisRepresentation
                        {
                            IsVertical = false,
                            IsReverse = true, IsFirstReference = true,
                            RepresentationType = EnumAxisRepresentationType.Standard
                        }
                    },
                    new Axis
                    {
                        Type = EnumAxisType.RotaryAxis,
                        UsualName = "c",
                        IsProgrammable = true,
                        Direction = EnumAxisDirection.C,
                        TableName = "c",
                        Name = "Axis_Left_C",
                        Acceleration = 700,
                        SuperExactStopAcceleration = 100,
                        ReferenceProgram = 90,
                        ReferenceMachine = 90,
                        SecondReferenceMachine = 90,
                        LimitPositionMin = -14.2,
                        LimitPositionMax = 99.2,
                        RapidFeedSpeed = 9000,
                        IsDiameterAxis = false,
                        PathNumber = 2,
                        IncrementalName = "cs",
                        AssociateSpindleName = "",
                        Power = 20,
                        AxisRepresentation = new AxisRepresentation
                        {
                            IsVertical = false,
                            IsReverse = false,
                            IsFirstReference = true,
                            RepresentationType = EnumAxisRepresentationType.Polar,
                            Shift = 90
                        },
                        HasResourceGraph = true,
                        RotaryAxisDirection = new List<double> { 0, 1, 0 },
						ValueType = EnumAxisValueType.Angular,
                        PositionDependingToolAngle = PositionWithToolAngle,
                        ModifyGeometry = true
                    },
                    new Axis
                    {
                        Type = EnumAxisType.SpindleAxis,
                        UsualName = "s",
                        IsProgrammable = false,
                        Direction = EnumAxisDirection.A,
                        TableName = "s",
                        Name = "Axis_Spindle_MS1_ms1",
                        Acceleration = 2100,
                        SuperExactStopAcceleration = 100,
                        ReferenceProgram = 0,
                        ReferenceMachine = 0,
                        SecondReferenceMachine = 0,
                        LimitPositionMin = 0,
                        LimitPositionMax = 0,
                        RapidFeedSpeed = 3600*1000,
                        IsDiameterAxis = false,
                        PathNumber = 3,
                        IncrementalName = "",
                        AssociateSpindleName = "ms1",
                        Power = 20,
                        AxisRepresentation = new AxisRepresentation
                        {
                            IsVertical = false,
                            IsReverse = false,
                            IsFirstReference = true,
                            RepresentationType = EnumAxisRepresentationType.Spindle
                        }
                    },
                    new Axis
                    {
                        Type = EnumAxisType.Linear,
                        UsualName = "x3",
                        IsProgrammable = true,
                        Direction = EnumAxisDirection.X,
                        TableName = "x3",
                        Name = "Axis_Right_Tools_X1",
                        Acceleration = 2100,
                        SuperExactStopAcceleration = 100,
                        ReferenceProgram = 0,
                        ReferenceMachine = 1965,
                        SecondReferenceMachine = 0,
                        LimitPositionMin = 494.8,
                        LimitPositionMax = 1965.4,
                        RapidFeedSpeed = 60000,
                        IsDiameterAxis = false,
                        PathNumber = 3,
                        IncrementalName = "x1s",
                        AssociateSpindleName = "",
                        Power = 20,
                        AxisRepresentation = new AxisRepresentation
                        {
                            IsVertical = false,
                            IsReverse = true,
                            IsFirstReference = true,
                            RepresentationType = EnumAxisRepresentationType.Standard,
                        },
                        DefaultDirectionAxis = false
                    }
                });
            }
        }

        /// <summary>
        /// Retourne l'angle en fonction de la position des axes C ou des axes G
        /// </summary>
        /// <param name="_SpindleName">Le nom de l'axe C ou G</param>
        /// <param name="_ProgrammedPosition">La position du moteur exprimée en degrès. Pour SwissDeco 1 unité est égal à 1000 incréements moteur</param>
        /// <param name="_Angle">Angle d'outil</param>
        /// <param name="_MachinePosition">Position connue provenant des valeurs machine</param>
        /// <returns>L'angle qui correspond à la position</returns>
        public double PositionWithToolAngle(string _SpindleName, double _ProgrammedPosition, double _Angle, bool _MachinePosition)
        {
            // The programmed position is the default result. Any spindle name other than "c" or
            // "g" comes back unchanged, and the angle and the flag are ignored.
            var position = _ProgrammedPosition;

            // The comparison is exact and case-sensitive, so "C" falls through to the unchanged
            // default.
            if (_SpindleName == "c")
            {
                // Adding and subtracting the tool angle are inverse steps. For example, with
                // programmed 30 and angle 10, a machine position gives 40 and a programmed
                // position gives 20.
                position = _MachinePosition ? _ProgrammedPosition + _Angle : _ProgrammedPosition - _Angle;
            }
            else if (_SpindleName == "g")
            {
                // The "g" branch never reads _MachinePosition. For example, programmed 30 with
                // angle 10 gives 180 - 30 - 10 = 140.
                position = 180 - _ProgrammedPosition - _Angle;
            }

            // The result is not wrapped to a full turn. For example, c at 355 plus angle 10
            // returns 365, and "g" at 200 with angle 0 returns -20.
            return position;
        }

        /// <summary>
        /// The feature manager is cached, and Language hands this same instance to every language
        /// object it creates.
        /// </summary>
        public override FeaturesManagementBase FeatureManagement { get { return m_FeatureManagement ?? (m_FeatureManagement = new FeaturesManagementSwissDECO()); } }

        public override bool IsExistingMachine
        {
            get { return true; }
        }

        public override ILanguage Language
        {
            // Unlike most members, this is not cached: each read builds a new language object. All
            // of those objects share the one cached FeatureManagement.
            get { return new SwissDECO36TB_10(3, FeatureManagement); }
        }

        public override EnumLicenseOptions LicenseOption
        {
            get { return EnumLicenseOptions.lathe; }
        }

        public override IList<Location> Locations
        {
            // The members from here down to Spindles start as empty collections that are created
            // once and cached. Anything a caller adds to them persists on this instance.
            get { return m_Locations ?? (m_Locations = new List<Location>()); }
        }
        public override IDictionary<EnumFunctionalitiesType, bool> MachineFunctionalities
        {
            // The functionality dictionary starts empty, so lookups for any
            // EnumFunctionalitiesType key find nothing unless a caller adds it.
            get { return m_MachineFunctionalities ?? (m_MachineFunctionalities = new Dictionary<EnumFunctionalitiesType, bool>() ); }
        }

        public override IList<MachineParameter> MachineParameters
        {
            get { return m_MachineParameters ?? (m_MachineParameters = new List<MachineParameter>()); }
        }

        public override IList<Position> Positions
        {
            get { return m_Positions ?? (m_Positions = new List<Position>()); }
        }

        public override IList<PresetterFormula> PresetterFormulas
        {
            get { return m_PresetterFormulas ?? (m_PresetterFormulas = new List<PresetterFormula>()); }
        }

        public override IList<Spindle> Spindles
        {
            get { return m_Spindles ?? (m_Spindles = new List<Spindle>()); }
        }

        protected override IDictionary<string, Action<List<double>, List<object>>> InitMachineConfigurationRules()
        {
            // Starting from the base dictionary keeps every inherited rule. This class only
            // appends its two own rules.
            IDictionary<string, Action<List<double>, List<object>>> dic = base.InitMachineConfigurationRules();

            // The method groups are converted to Action<List<double>, List<object>> delegates.
            // Under the IDictionary contract, Add throws if the base dictionary already holds the
            // same key.
            dic.Add("BushType", BushTypeRule);
            dic.Add("ColletTypeOp", ColletTypeOpRule);

            return dic;
        }

        /// <summary>
        /// Gets the Bush type Rules
        /// </summary>
        /// <param name="_Value"></param>
        /// <param name="_ValueToModified"></param>
        protected void BushTypeRule(List<double> _Value, List<object> _ValueToModified)
        {
            // Both lists must hold at least one element. Otherwise the rule fails with a generic
            // Exception rather than silently doing nothing.
            if (_Value.Count == 0 || _ValueToModified.Count == 0)
                throw new Exception("Bush type Rules Error");

            // The cast truncates toward zero. For example, 2.9 becomes 2 and selects the first
            // branch, while 1.99 becomes 1 and matches no branch.
            int bushType = (int)_Value[0];

            int index = 0;

            Axis movingElement;

            // Only the first element is read, and it must be an Axis or an Exception is thrown.
            // Any further elements are ignored.
            if ((movingElement = _ValueToModified[index++] as Axis) == null)
                throw new Exception("");

            // Types 2 and 4 set identical values. Type 100 combines the upper reference and
            // maximum of type 2 with the lower second reference and minimum of type 3. Any other
            // value leaves the axis untouched. In each branch the limits sit 0.4 outside the
            // references; for example, 478 becomes a maximum of 478.4.
            if (bushType == 2)
            {
                 movingElement.ReferenceMachine = 478;
                 movingElement.SecondReferenceMachine = 171;
                 movingElement.LimitPositionMax = 478.4;
                 movingElement.LimitPositionMin = 170.6;
            }
            else if (bushType == 3)
            {
                 // Type 3 moves the whole range down. The reference is 73 and the second reference
                 // is -29, with limits of 73.4 and -29.4.
                 movingElement.ReferenceMachine = 73;
                 movingElement.SecondReferenceMachine = -29;
                 movingElement.LimitPositionMax = 73.4;
                 movingElement.LimitPositionMin = -29.4; ;
            }
            else if (bushType == 4)
            {
                 movingElement.ReferenceMachine = 478;
                 movingElement.SecondReferenceMachine = 171;
                 movingElement.LimitPositionMax = 478.4;
                 movingElement.LimitPositionMin = 170.6;
            }
            else if (bushType == 100)
            {
                 // Type 100 gives the widest span: from a minimum of -29.4 to a maximum of 478.4,
                 // which covers the ranges of both types 2 and 3.
                 movingElement.ReferenceMachine = 478;
                 movingElement.SecondReferenceMachine = -29;
                 movingElement.LimitPositionMax = 478.4;
                 movingElement.LimitPositionMin = -29.4;
            }
        }

        /// <summary>
        /// Gets the Collet type Rules
        /// </summary>
        /// <param name="_Value"></param>
        /// <param name="_ValueToModified"></param>
        protected void ColletTypeOpRule(List<double> _Value, List<object> _ValueToModified)
        {
            // The guard matches BushTypeRule's: both lists must be non-empty or a generic
            // Exception is thrown.
            if (_Value.Count == 0 || _ValueToModified.Count == 0)
                throw new Exception("Collet type Op Rules Error");

            // The cast truncates toward zero, so 1.7 still counts as 1 and applies the change
            // below.
            int colletTypeOp = (int)_Value[0];

            int index = 0;

            Axis movingElement;

            // As in BushTypeRule, only element 0 is used, and it must be an Axis.
            if ((movingElement = _ValueToModified[index++] as Axis) == null)
                throw new Exception("");

            // Only value 1 changes the axis; every other value is a no-op. Here the limits lie 0.5
            // outside the references: 73 against 73.5, and -25.5 against -26.
            if (colletTypeOp == 1)
            {
                movingElement.ReferenceMachine = 73;
                movingElement.SecondReferenceMachine = -25.5;
                movingElement.LimitPositionMax = 73.5;
                movingElement.LimitPositionMin = -26;
            }
        }

        /// <summary>
        /// The synchronized groups and tool systems start empty and are cached like the other
        /// lazily created lists.
        /// </summary>
        public override IList<SynchronizedGroup> SynchronizedGroups { get { return m_SynchronizedGroups ?? (m_SynchronizedGroups = new List<SynchronizedGroup>()); } }
        public override IList<ToolSystem> ToolSystems { get { return m_ToolSystems ?? (m_ToolSystems = new List<ToolSystem>()); } }

        public override EnumMachineType DncLibMachineType
        {
            get { return EnumMachineType.SwissDECO36_9; }
        }

        public override bool DefaultMachine
        {
            // Both this and IsExistingMachine are fixed to true for every instance.
            get { return true; }
        }

        public override EnumMachineFamily MachineFamily
        {
            get { return EnumMachineFamily.SwissDECO; }
        }

        public override int MastercamId
        {
            // Zero is returned for both this identifier and the business family license that
            // follows.
            get { return 0; }
        }

        public override int MastercamBusinessFamilyLicense
        {
            get { return 0; }
        }

        public override double TableSamplingTime
        {
            // Dividing by 1000.0 forces floating-point division, giving 0.008. The integer
            // division 8 / 1000 would give 0.
            get { return 8 / 1000.0; }
        }

        public override double Acceleration
        {
            // These machine-wide values, 2100 and 100, match the Acceleration and
            // SuperExactStopAcceleration of the x, z, x1, s and x3 axes. The c axis uses 700 for
            // its acceleration.
            get { return 2100; }
        }

        public override double SuperExactStopAcceleration
        {
            get { return 100; }
        }

        public override double MaxAngularAcceleration
        {
            get { return 1000; }
        }

        public override double MaxAngularSpeed
        {
            get { return 100; }
        }

        public override double ChordToleranceContinuousMode
        {
            // Both continuous-mode tolerances are 0.01. The maximal angle below is 175.
            get { return 0.01; }
        }

        public override double ToleranceContinuousMode
        {
            get { return 0.01; }
        }

        public override double MaximalAngleContinuousMode
        {
            get { return 175; }
        }

        public override EnumPostProcessor PostProcessor
        {
            get { return EnumPostProcessor.PtoOutput; }
        }
        public override IList<Channel> Channels { get { return m_Channels ?? (m_Channels = new List<Channel>()); } }

        /// <summary>
        /// MCodes caches the first dictionary that InitializeMCodes returns. Calling
        /// InitializeMCodes directly builds a new, uncached dictionary each time.
        /// </summary>
        public override IDictionary<long, List<MCodeChannel>> MCodes { get { return m_MCodes ?? (m_MCodes = InitializeMCodes()); } }

        public override IDictionary<int, double> MachineVariables
        {
            get
            {
                // The variable table is built once from the base table plus this class's
                // additions. PartVariableRules reads it through this getter.
                return m_MachineVariables ?? (m_MachineVariables = InitMachineVariables());
            }
        }

        public override IList<ToolsReferencePointGeometry> ToolsReferencePointGeometries { get { return m_ToolsReferencePointGeometries ?? (m_ToolsReferencePointGeometries = new List<ToolsReferencePointGeometry>()); } }
        public override string MachineTreeFileName
        {
            // The verbatim string keeps the backslashes literal. The path is relative, so it is
            // resolved against whatever base folder the caller uses.
            get { return @"Decoletage\Machines\SwissType\SwissDECO_36_10TB\intelligentmachine_dmg_s32.xml"; }
        }

        public override double DefaultWorkingDiameterCAxis
        {
            // Zero is returned as the default working diameter for the C axis.
            get { return 0; }
        }

        public override SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType TRIMachineType
        {
            get { return SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.SWISSDECO36_TB; }
        }

        public override EnumMachineSubtype ParentMachineSubtype
        {
            get { return EnumMachineSubtype.SwissDECO36_TBase; }
        }

        public override EnumMachineSubtype MachineSubtype
        {
            get { return EnumMachineSubtype.SwissDECO36_10TB; }
        }

        public override int MaximumWearNumberByChannel
        {
            get { return 50; }
        }

        public override ChangeSystemCoordinate ChangeSystemCoordinate
        {
            get
            {
                // Ten degrees in radians, about 0.1745. This is recomputed on every read, even
                // after the matrix has been cached.
                double angle = 10*Math.PI/180;
                // The Matrix3D arguments fill the matrix row by row, so only the second row
                // differs from identity: (tan 10°, 1/cos 10°, 0, 0), about (0.1763, 1.0154).
                // Matrix3D multiplies row vectors, so a point (x, y, z) becomes (x + 0.1763·y,
                // 1.0154·y, z). For example, (0, 10, 0) maps to about (1.763, 10.154, 0).
                return m_ChangeSystemCoordinate ?? (m_ChangeSystemCoordinate = new Obnotec.TISIS.Database.CoordinateChangeData.ChangeSystemCoordinate
                {
                    Matrix = new System.Windows.Media.Media3D.Matrix3D(1, 0, 0, 0, Math.Tan(angle), 1 / Math.Cos(angle), 0, 0, 0, 0, 1, 0, 0, 0, 0, 1),
                    AxisNames = new List<string>{"x"}
                });
            }
        }

        public override double SamplingTime
        {
            // The sampling time is 0.1 and the sampling length is 1. Both are distinct from the
            // 0.008 table sampling time above.
            get { return 0.1; }
        }

        public override double SamplingLength
        {
            get { return 1; }
        }

        public override bool IsDiameterNC
        {
            get { return true; }
        }

        public override double ToolCallTime
        {
            // The tool call time is zero and threading table support is reported as true.
            get { return 0; }
        }

        public override bool ThreadingTable
        {
            get { return true; }
        }

        public override MachinePowers MachinePowers
        {
            // This returns null rather than an empty MachinePowers object, so every reader of this
            // property must handle null.
            get { return null; }
        }

        public override EnumMachineTemplates EnumMachineTemplate
        {
            get { return EnumMachineTemplates.SWISSDECO36_TB; }
        }

        public override double PilotPointFirstCoordinate
        {
            // A stored value within 1E-4 of zero counts as unset and is replaced by 297.5 on read.
            // As a result, setting the field to 0 cannot be kept: the next read turns it back into
            // 297.5.
            get { return !(Math.Abs(m_PilotPointFirstCoordinate) < 1E-4) ? m_PilotPointFirstCoordinate : (m_PilotPointFirstCoordinate = 297.5); }
        }

        public override double PilotPointSecondCoordinate
        {
            // The same rule applies here, with -79 as the fallback for any stored value whose
            // absolute value is below 1E-4.
            get { return !(Math.Abs(m_PilotPointSecondCoordinate) < 1E-4) ? m_PilotPointSecondCoordinate : (m_PilotPointSecondCoordinate = -79); }
        }

        public override EnumBAxisType BAxisType
        {
            get { return EnumBAxisType.Swiss; }
        }

        /// <summary>
        /// Calcul de la durée pour mener la turret en position avec une vitesse max de 12000 tr/min
        /// </summary>
        /// <param name="_StartSpeed">Vitesse de départ</param>
        /// <param name="_EndSpeed">Vitesse d'arrivée</param>
        /// <returns></returns>
        protected double SpindleTurretToolDuration(double _StartSpeed, double _EndSpeed)
        {
            // Only the size of the speed change matters. Going from 0 to 6000 and from 6000 to 0
            // both give 6000 / 12000 = 0.5, and equal speeds give 0.
            return Math.Abs((_EndSpeed - _StartSpeed) / 12000);
        }

        protected override Dictionary<int, double> InitMachineVariables()
        {
            // The base variables are kept and entry 839 is added with value 16. Under the
            // IDictionary contract, Add throws if the base table already defines 839.
            Dictionary<int, double> dico = base.InitMachineVariables();

            dico.Add(839, 16);

            return dico;
        }
        public override IDictionary<long, List<MCodeChannel>> InitializeMCodes()
        {
            IDictionary<long, List<MCodeChannel>> mcodes = new Dictionary<long, List<MCodeChannel>>();

            // Both calls write into the same new dictionary and differ only in the fourth
            // argument, 0 and then 1.
            TripleMCodeAllChannelOneDecodingProgramming(mcodes, 706, 10, 0, 2);
            TripleMCodeAllChannelOneDecodingProgramming(mcodes, 706, 10, 1, 2);
            return mcodes;
        }

        public override IList<string> ACBPlusFunctionPossibleAxes
        {
            get
            {
                // A new list is returned on each read, and changes to it are not kept. It mixes
                // absolute axis names with "zs" and "cs", which match the IncrementalName of the z
                // and c axes.
                return new List<string> { "z", "zs", "x", "x1", "c", "cs" };
            }
        }

        public override List<AxesPositionOrder> AxesPositionOrders
        {
            get
            {
                // Each entry ties a channel to a tool system identifier. The order of the inner
                // list is the sequence of positioning steps, and each step lists the axis
                // directions it holds.
                return m_AxesPositionOrders ?? (m_AxesPositionOrders = new List<AxesPositionOrder>
                {
                    new AxesPositionOrder
                    {
                        // Channel 1 with tool system 1 positions X, then Z, then X again, one
                        // direction per step.
                        Channel = 1,
                        ToolSystemIdentifier = 1,
                        AxesOrderPositionings = new List<SimultaneousAxesPositionning>
                        {
                            new SimultaneousAxesPositionning
                            {
                                SimultaneousAxisDirections = new List<EnumAxisDirection>{
                                EnumAxisDirection.X
                                }
                            },
                            new SimultaneousAxesPositionning
                            {
                                SimultaneousAxisDirections = new List<EnumAxisDirection>{
                                EnumAxisDirection.Z
                                }
                            },
                            new SimultaneousAxesPositionning
                            {
                                SimultaneousAxisDirections = new List<EnumAxisDirection>{
                                EnumAxisDirection.X
                                }
                            }
                        }
                    },
                    new AxesPositionOrder
                    {
                        Channel = 2,
                        ToolSystemIdentifier = 2,
                        AxesOrderPositionings = new List<SimultaneousAxesPositionning>
                        {

                            new SimultaneousAxesPositionning
                            {
                                // Channel 2 with tool system 2 uses the same X, Z, X steps as
                                // channel 1 and then adds a final C step.
                                SimultaneousAxisDirections = new List<EnumAxisDirection>{
                                EnumAxisDirection.X
                                }
                            },
                            new SimultaneousAxesPositionning
                            {
                                SimultaneousAxisDirections = new List<EnumAxisDirection>{
                                EnumAxisDirection.Z
                                }
                            },
                            new SimultaneousAxesPositionning
                            {
                                SimultaneousAxisDirections = new List<EnumAxisDirection>{
                                EnumAxisDirection.X
                                }
                            },
                            new SimultaneousAxesPositionning
                            {
                                SimultaneousAxisDirections = new List<EnumAxisDirection>{
                                EnumAxisDirection.C
                                }
                            }
                        }
                    },
                    new AxesPositionOrder()
                    {
                        Channel = 3,
                        ToolSystemIdentifier = 6,
                        AxesOrderPositionings = new List<SimultaneousAxesPositionning>
                        {
                            new SimultaneousAxesPositionning
                            {
                                // Channel 3 with tool system 6 puts X and Z together in its first
                                // step, then positions X alone.
                                SimultaneousAxisDirections = new List<EnumAxisDirection>{
                                EnumAxisDirection.X,
                                EnumAxisDirection.Z
                                }
                            },
                            new SimultaneousAxesPositionning
                            {
                                SimultaneousAxisDirections = new List<EnumAxisDirection>{
                                EnumAxisDirection.X
                                }
                            }
                        }
                    }
                });
            }
        }
    }
}

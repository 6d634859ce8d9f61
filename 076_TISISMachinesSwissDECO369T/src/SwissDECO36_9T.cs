/*
 * Describes one machine model for the ISO program analyzer: its axes, rule objects, language,
 * license, motion limits and per-channel axis ordering. MEF exports it as an IMachine. Most
 * members are built on first read through ??= into backing fields inherited from MachinePtoBase,
 * so each later read returns the same instance and any change made to it stays. Two configuration
 * rules, keyed "L2F" and "L4F", rewrite the reference points and travel limits of an Axis handed
 * to them, according to a numeric setting. The base machine variables gain entry 839 = 15, and a
 * fixed shear matrix is supplied for coordinate changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows.Media.Media3D;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture;
using Obnotec.TISIS.Common.License;
using Obnotec.TISIS.Common.Model;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.ArticleRules;
using Obnotec.TISIS.Database.CoordinateChangeData;
using Obnotec.TISIS.Database.EventRules;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.Database.PartVariableRules;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDECO;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using TISIS.MachineBackend.Common.Enums;
using static SolroTro.ServiceInterface.DataModel.MachineInfos;
using Axis = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis;

namespace TISIS.Machines.SwissDECO36_9T
{
  /// <summary>
  /// The Export attribute lets MEF composition discover this class as an IMachine implementation
  /// without any direct reference to it.
  /// </summary>
  [Export(typeof(IMachine))]
  public class SwissDECO36_9T : MachinePtoBase
  {
    #region Attributs
    /// <summary>
    /// The ??= caches the rules object in the base field on first access, so every caller shares
    /// one instance.
    /// </summary>
    public override ArticleRulesBase ArticleRules { get => m_ArticleRules ??= new SwissDECO36_ArticleRules(); }

    /// <summary>
    /// Reading MachineVariables here can trigger InitMachineVariables, so the part-variable rules
    /// are built from a dictionary that already holds the extra entry 839.
    /// </summary>
    public override PartVariableRulesBase PartVariableRules { get => m_PartVariableRules ??= new SwissDECO_T_PartVariableRules(MachineVariables); }

    public override EventRulesBase EventRules { get => m_EventRules ??= new SwissDecoEventRules(); }

    /// <summary>
    /// The five axes are built once and cached, so changes made to these Axis objects persist for
    /// the machine's lifetime. C1 is a non-programmable rotary axis shown as a spindle on path 3,
    /// and its rapid speed 60 * 1000 * 60 comes to 3,600,000. The other four are linear,
    /// programmable axes on paths 2 and 3.
    /// </summary>
    public override IList<Axis> Axes => m_Axes ??= new List<Axis>
      {
        new Axis
        {
          // Z1 is the only diameter axis and maps to direction X. Its default reference 316.5 lies
          // 0.4 below the upper limit 316.9, and BushTypeRule may replace these values.
          UsualName = "Z1",
          TableName = "Z1",
          Name = "ZS_M1",
          Type = EnumAxisType.Linear,
          IsProgrammable = true,
          Acceleration = 2100,
          SuperExactStopAcceleration = 100,
          ReferenceProgram = 316.5,
          ReferenceMachine = 316.5,
          SecondReferenceMachine = 316.5,
          LimitPositionMin = 236.1,
          LimitPositionMax = 316.9,
          RapidFeedSpeed = 30000,
          IsDiameterAxis = true,
          PathNumber = 2,
          IncrementalName = "I1",
          AssociateSpindleName = "",
          Direction = EnumAxisDirection.X,
          AxisRepresentation = new AxisRepresentation
          {
            IsVertical = false,
            IsReverse = true,
            IsFirstReference = true,
            RepresentationType = EnumAxisRepresentationType.Linear
          }
    },
        new Axis
        {
          UsualName = "Z2", //Z2
          TableName = "Z2",
          Name = "ZS_M2",
          Type = EnumAxisType.Linear,
          IsProgrammable = true,
          Acceleration = 2100,
          SuperExactStopAcceleration = 100,
          ReferenceProgram = 0,
          ReferenceMachine = 0,
          SecondReferenceMachine = 0,
          LimitPositionMin = -25.4,
          LimitPositionMax = 34.4,
          RapidFeedSpeed = 30000,
          IsDiameterAxis = false,
          AssociateSpindleName = "",
          PathNumber = 2,
          IncrementalName = "I2",
          Direction = EnumAxisDirection.Z,
          AxisRepresentation = new AxisRepresentation
          {
            IsVertical = true,
            IsReverse = false,
            IsFirstReference = true,
            RepresentationType = EnumAxisRepresentationType.Linear
          }
        },
        new Axis
        {
          UsualName = "Y1L", //Y1L
          TableName = "Y1L",
          Name = "YS_M1",
          Type = EnumAxisType.Linear,
          IsProgrammable = true,
          Acceleration = 2100,
          SuperExactStopAcceleration = 100,
          ReferenceProgram = 150,
          ReferenceMachine = 150,
          SecondReferenceMachine = 30,
          LimitPositionMin = 29.6,
          LimitPositionMax = 780.4,
          RapidFeedSpeed = 35000,
          IsDiameterAxis = false,
          AssociateSpindleName = "",
          PathNumber = 2,
          IncrementalName = "I3",
          Direction = EnumAxisDirection.Y,
          AxisRepresentation = new AxisRepresentation
          {
            IsVertical = false,
            IsReverse = true,
            IsFirstReference = true,
            RepresentationType = EnumAxisRepresentationType.Linear
          }
        },
        new Axis
        {
          UsualName = "C1",
          TableName = "C1",
          Name = "S3",
          Type = EnumAxisType.RotaryAxis,
          IsProgrammable = false,
          Acceleration = 2100,
          SuperExactStopAcceleration = 100,
          ReferenceProgram = 0,
          ReferenceMachine = 0,
          SecondReferenceMachine = 0,
          LimitPositionMin = 0,
          LimitPositionMax = 0,
          RapidFeedSpeed = 60 * 1000 * 60, //Rev/h au lieu de rev/m
          IsDiameterAxis = false,
          PathNumber = 3,
          IncrementalName = "",
          AssociateSpindleName = "S3",
          Power = 20,
          Direction = EnumAxisDirection.C,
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
          UsualName = "Y2O",
          TableName = "Y2O",
          Name = "YS_M1",
          Type = EnumAxisType.Linear,
          IsProgrammable = true,
          Acceleration = 2100,
          SuperExactStopAcceleration = 100,
          ReferenceProgram = 0,
          ReferenceMachine = 1965,
          SecondReferenceMachine = 1965,
          LimitPositionMin = 494.8,
          LimitPositionMax = 1965.4,
          RapidFeedSpeed = 60000,
          IsDiameterAxis = false,
          PathNumber = 3,
          IncrementalName = "I3",
          AssociateSpindleName = "",
          Power = 20,
          Direction = EnumAxisDirection.Y,
          AxisRepresentation = new AxisRepresentation
          {
            IsVertical = false,
            IsReverse = true,
            IsFirstReference = true,
            RepresentationType = EnumAxisRepresentationType.Linear
          },
          DefaultDirectionAxis = false
        },
      };

    /// <summary>
    /// Cached so that Language and any other caller share the same feature manager.
    /// </summary>
    public override Obnotec.TISIS.ISOAnalyzer.Data.Features.FeaturesManagementBase FeatureManagement => m_FeatureManagement ??= new FeaturesManagementSwissDECO();

    public override bool IsExistingMachine => true;

    /// <summary>
    /// Unlike most members this is not cached: each read builds a new language object, though every
    /// one of them receives the same cached FeatureManagement.
    /// </summary>
    public override ILanguage Language => new Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDECO36_9.SwissDECO36_9(3, this.FeatureManagement);


    /// <summary>
    /// Fixed license option for this machine model, returned unchanged on each read.
    /// </summary>
    public override EnumLicenseOptions LicenseOption => EnumLicenseOptions.SwissDECO_9tools;
    /// <summary>
    /// These collections start empty. They are created lazily so callers never get null, and items
    /// added by a caller stay because the same list is returned afterwards.
    /// </summary>
    public override IList<Location> Locations { get => m_Locations ??= new List<Location>(); }
    public override IDictionary<EnumFunctionalitiesType, bool> MachineFunctionalities { get => m_MachineFunctionalities ??= new Dictionary<EnumFunctionalitiesType, bool>(); }
    public override IList<MachineParameter> MachineParameters { get => m_MachineParameters ??= new List<MachineParameter>(); }
    public override IList<Position> Positions { get => m_Positions ??= new List<Position>(); }
    public override IList<PresetterFormula> PresetterFormulas { get => m_PresetterFormulas ??= new List<PresetterFormula>(); }
    public override IList<Spindle> Spindles => m_Spindles ??= new List<Spindle>();

    /// <summary>
    /// Extends the base rule table with two configuration codes. Each handler receives a list of
    /// numeric values and a list of objects to modify in place.
    /// </summary>
    protected override IDictionary<string, Action<List<double>, List<object>>> InitMachineConfigurationRules()
    {
      var Rules = base.InitMachineConfigurationRules();
      Rules.Add("L2F", BushTypeRule);
      Rules.Add("L4F", ColletTypeOpRule);
      return Rules;
    }

    /// <summary>
    /// Takes the first numeric value as the bush type and applies fixed reference and limit values
    /// to the first object, which must be an Axis. Only types 2, 3, 4 and 100 change anything, and
    /// any other type leaves the axis unchanged. Types 2 and 4 set identical values. Type 100 joins
    /// the upper bound of type 2 with the lower bound of type 3, which gives the widest range,
    /// -29.4 to 478.4.
    /// </summary>
    protected void BushTypeRule(List<double> _Value, List<object> _ValueToModified)
    {
      // Only emptiness is checked, so elements after the first in either list are ignored.
      if (_Value.Count == 0 || _ValueToModified.Count == 0)
        throw new Exception("Les arguments ne sont pas contenus dans les listes");

      // The cast truncates toward zero, so a value of 2.9 selects type 2 and -0.5 becomes 0, which
      // matches no case.
      var BushType = (int)_Value[0];
      // The as cast yields null for anything that is not an Axis, and the next check turns that
      // into an exception instead of a later NullReferenceException.
      var Z1Axis = _ValueToModified[0] as Axis;
      if (Z1Axis == null)
        throw new Exception("Il n'existe pas d'axe associé");

      // In each case the limits sit 0.4 outside the two reference points. For type 2,
      // ReferenceMachine 478 gives LimitPositionMax 478.4 and SecondReferenceMachine 171 gives
      // LimitPositionMin 170.6.
      if (BushType == 2)
      {
        Z1Axis.ReferenceMachine = 478;
        Z1Axis.SecondReferenceMachine = 171;
        Z1Axis.LimitPositionMax = 478.4;
        Z1Axis.LimitPositionMin = 170.6;
      }
      else if (BushType == 3)
      {
        Z1Axis.ReferenceMachine = 73;
        Z1Axis.SecondReferenceMachine = -29;
        Z1Axis.LimitPositionMax = 73.4;
        Z1Axis.LimitPositionMin = -29.4;
      }
      else if (BushType == 4)
      {
        Z1Axis.ReferenceMachine = 478;
        Z1Axis.SecondReferenceMachine = 171;
        Z1Axis.LimitPositionMax = 478.4;
        Z1Axis.LimitPositionMin = 170.6;
      }
      else if (BushType == 100)
      {
        Z1Axis.ReferenceMachine = 478;
        Z1Axis.SecondReferenceMachine = -29;
        Z1Axis.LimitPositionMax = 478.4;
        Z1Axis.LimitPositionMin = -29.4;
      }
    }

    /// <summary>
    /// Follows the same argument checks and truncating cast as BushTypeRule, but only collet type 1
    /// changes the axis, and every other value is a no-op.
    /// </summary>
    protected void ColletTypeOpRule(List<double> _Value, List<object> _ValueToModified)
    {
      if (_Value.Count == 0 || _ValueToModified.Count == 0)
        throw new Exception("Les arguments ne sont pas contenus dans les listes");

      var ColletType = (int)_Value[0];
      var Z2Axis = _ValueToModified[0] as Axis;
      if (Z2Axis == null)
        throw new Exception("Il n'existe pas d'axe associé");

      if (ColletType == 1)
      {
        // Axe Z2 - Utilisation avec collette 8
        Z2Axis.ReferenceMachine = 73;
        // The lower limit here sits 0.5 below the second reference (-25.5 to -26), while the upper
        // limit still sits 0.4 above the first (73 to 73.4).
        Z2Axis.SecondReferenceMachine = -25.5;
        Z2Axis.LimitPositionMax = 73.4;
        Z2Axis.LimitPositionMin = -26;
      }
    }

    /// <summary>
    /// Adds key 839 with value 15 to the base variables. It runs once, lazily, through the
    /// MachineVariables getter.
    /// </summary>
    protected override Dictionary<int, double> InitMachineVariables()
    {
      var responses = base.InitMachineVariables();
      responses.Add(839, 15);
      return responses;
    }

    /// <summary>
    /// These members are fixed identifiers and motion constants for this model. The list-valued
    /// ones are cached empty lists.
    /// </summary>
    public override IList<ISOTextEditor.Data.SynchronizedGroup> SynchronizedGroups { get => m_SynchronizedGroups ??= new List<ISOTextEditor.Data.SynchronizedGroup>(); }
    public override IList<ToolSystem> ToolSystems => m_ToolSystems ??= new List<ToolSystem>();
    public override Obnotec.DNCLib.EnumMachineType DncLibMachineType => Obnotec.DNCLib.EnumMachineType.SwissDECO36_9;
    public override bool DefaultMachine => false;
    public override EnumMachineFamily MachineFamily => EnumMachineFamily.SwissDECO;
    public override int MastercamId => 0;
    public override int MastercamBusinessFamilyLicense => 0;
    /// <summary>
    /// The 1000.0 literal forces floating-point division: 8 / 1000 in integers would give 0, while
    /// this gives 0.008.
    /// </summary>
    public override double TableSamplingTime => 8 / 1000.0;
    public override double Acceleration => 2100;
    public override double SuperExactStopAcceleration => 100;
    public override double MaxAngularAcceleration => 1000;
    public override double MaxAngularSpeed => 100;
    public override double ChordToleranceContinuousMode => 0.01;
    public override double ToleranceContinuousMode => 0.01;
    public override double MaximalAngleContinuousMode => 175;
    public override EnumPostProcessor PostProcessor => EnumPostProcessor.PtoOutput;
    public override IList<Channel> Channels { get => m_Channels ??= new List<Channel>(); }
    /// <summary>
    /// Built once by the inherited InitializeMCodes on first read.
    /// </summary>
    public override IDictionary<long, List<MCodeChannel>> MCodes { get => m_MCodes ??= InitializeMCodes(); }
    public override IDictionary<int, double> MachineVariables { get => m_MachineVariables ??= InitMachineVariables(); }
    public override IList<ToolsReferencePointGeometry> ToolsReferencePointGeometries { get => m_ToolsReferencePointGeometries ??= new List<ToolsReferencePointGeometry>(); }
    /// <summary>
    /// No machine tree file is given for this model.
    /// </summary>
    public override string MachineTreeFileName => null;
    public override double DefaultWorkingDiameterCAxis => 0;
    public override EnumMachineTemplates EnumMachineTemplate => EnumMachineTemplates.SWISSDECO36_T;
    public override SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType TRIMachineType => SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.SWISSDECO36_T;
    public override EnumMachineSubtype ParentMachineSubtype => EnumMachineSubtype.SwissDECO36_9Base;
    public override EnumMachineSubtype MachineSubtype => EnumMachineSubtype.SwissDECO36_9T;
    public override int MaximumWearNumberByChannel => 50;
    /// <summary>
    /// WPF's Matrix3D takes its entries row by row and transforms row vectors. With the second row
    /// (tan 10°, 1/cos 10°, 0, 0), a point gets x' = x + y*tan 10° and y' = y/cos 10°. For example,
    /// y = 10 gives an x shift of about 1.763 and y' of about 10.154. The matrix is cached with an
    /// axis-name list holding only "B1".
    /// </summary>
    public override ChangeSystemCoordinate ChangeSystemCoordinate =>
        m_ChangeSystemCoordinate ??= new ChangeSystemCoordinate
        {
          Matrix = new Matrix3D(1, 0, 0, 0, Math.Tan(10 * Math.PI / 180),
                                   1 / Math.Cos(10 * Math.PI / 180), 0, 0,
                                   0, 0, 1, 0,
                                   0, 0, 0, 1),
          AxisNames = new List<string> { "B1" }
        };

    /// <summary>
    /// Fixed sampling values, returned unchanged on each read.
    /// </summary>
    public override double SamplingTime => 0.1;

    public override double SamplingLength => 1d;
    #endregion Attributs

    /// <summary>
    /// True, so the NC is flagged as working in diameter, in line with Z1's IsDiameterAxis setting.
    /// </summary>
    public override bool IsDiameterNC => true;

    /// <summary>
    /// A tool call adds no time for this machine.
    /// </summary>
    public override double ToolCallTime => 0.0;

    /// <summary>
    /// Flags that this machine uses a threading table.
    /// </summary>
    public override bool ThreadingTable => true;

    /// <summary>
    /// Calcul le temps de rotation de la tourelle tournante 
    /// </summary>
    protected double SpindleTurretToolDuration(double _StartSpeed, double _EndSpeed)
    {
      //Vitesse de rotation pondéré
      return Math.Abs(_EndSpeed - _StartSpeed) / 12000;
    }

    /// <summary>
    /// A new list is built on every read, so changes a caller makes to it are lost on the next
    /// access.
    /// </summary>
    public override IList<string> ACBPlusFunctionPossibleAxes => new List<string> { "Y2O", "Y2U", "Z1", "Y1L", "B1", "B2"};
    /// <summary>
    /// Gives the order in which axis directions are positioned for each channel; directions in the
    /// same group move together. Channels 1 and 2 move Y, then Z, then X, one at a time. Channel 3
    /// moves X and Z together, then Y.
    /// </summary>
    public override List<AxesPositionOrder> AxesPositionOrders { get => m_AxesPositionOrders ??= new List<AxesPositionOrder>
    {
        new AxesPositionOrder
        {
          // Each entry pairs a channel number with a tool system identifier: channels 1 and 2 use
          // their own number, while channel 3 uses identifier 6.
          Channel = 1,
          ToolSystemIdentifier = 1,
          AxesOrderPositionings = new List<SimultaneousAxesPositionning>
            {
              new SimultaneousAxesPositionning{ SimultaneousAxisDirections = new List<EnumAxisDirection>{EnumAxisDirection.Y}},
              new SimultaneousAxesPositionning{ SimultaneousAxisDirections = new List<EnumAxisDirection>{EnumAxisDirection.Z}},
              new SimultaneousAxesPositionning{ SimultaneousAxisDirections = new List<EnumAxisDirection>{EnumAxisDirection.X}}
            }
        },
        new AxesPositionOrder
        {
          Channel = 2,
          ToolSystemIdentifier = 2,
          AxesOrderPositionings = new List<SimultaneousAxesPositionning>
            {
              new SimultaneousAxesPositionning{ SimultaneousAxisDirections = new List<EnumAxisDirection>{EnumAxisDirection.Y}},
              new SimultaneousAxesPositionning{ SimultaneousAxisDirections = new List<EnumAxisDirection>{EnumAxisDirection.Z}},
              new SimultaneousAxesPositionning{ SimultaneousAxisDirections = new List<EnumAxisDirection>{EnumAxisDirection.X}}
            }
        },
        new AxesPositionOrder
        {
          Channel = 3,
          ToolSystemIdentifier = 6,
          AxesOrderPositionings = new List<SimultaneousAxesPositionning>
            {
              new SimultaneousAxesPositionning{ SimultaneousAxisDirections = new List<EnumAxisDirection>{EnumAxisDirection.X, EnumAxisDirection.Z}},
              new SimultaneousAxesPositionning{ SimultaneousAxisDirections = new List<EnumAxisDirection>{EnumAxisDirection.Y}}
            }
        }
    };
    }

  }
}

/*
 * Describes one machine to the program by overriding the members of MachinePtoBase and exporting
 * the class through MEF as an IMachine. Most list and rule members are built lazily: each getter
 * fills a backing field inherited from the base on its first read and returns that same instance
 * afterwards. Callers therefore share, and can mutate, one Axes list and one MachineVariables
 * dictionary per machine object. The two protected rule methods registered in
 * InitMachineConfigurationRules rewrite reference and limit values on an Axis passed to them.
 * Everything else is fixed data: seven axes over three paths, six tool positions and their drawing
 * rectangles, one spindle, one tool system and per-channel axis positioning orders.
 */
#region Usings
using ISOTextEditor.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture;
using Obnotec.TISIS.Common;
using Obnotec.TISIS.Common.License;
using Obnotec.TISIS.Common.Model;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.ArticleRules;
using Obnotec.TISIS.Database.CoordinateChangeData;
using Obnotec.TISIS.Database.EventRules;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.Database.PartVariableRules;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDECO;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDECO36_9;
using static SolroTro.ServiceInterface.DataModel.MachineInfos;
using Obnotec.TISIS.Database.Helper.CoordinateTransform;
using Axis = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis;
using Obnotec.TISIS.Common.Helper.CoordinateTransform;

#endregion Usings

namespace TISIS.Machines.SwissDECO36_9G
{
  /// <summary>
  /// MEF discovers this class through the Export attribute and can create it with the public
  /// parameterless constructor below. The class adds no fields of its own; all cached state lives
  /// in the m_ fields of MachinePtoBase.
  /// </summary>
  [Export(typeof(IMachine))]
  /// <summary> Description of SwissDECO36_9G. </summary>
  public class SwissDECO36_9G : MachinePtoBase
  {
    /// <summary>
    /// Builds nothing itself; each list, dictionary and rules object is created on the first read
    /// of its property. Reading PartVariableRules first also reads MachineVariables, so
    /// InitMachineVariables runs at that point if it has not run yet.
    /// </summary>
    public SwissDECO36_9G() : base()
    {
    }

    /// <summary> obj : ArticleRules </summary>
    public override ArticleRulesBase ArticleRules => m_ArticleRules ?? (m_ArticleRules = new SwissDECO36_ArticleRules());

    /// <summary> obj : PartVariableRules </summary>
    public override PartVariableRulesBase PartVariableRules => m_PartVariableRules ?? (m_PartVariableRules = new SwissDECO_PartVariableRules(MachineVariables));

    /// <summary> obj : EventRules </summary>
    public override EventRulesBase EventRules => m_EventRules ?? (m_EventRules = new SwissDecoEventRules());

    /// <summary> List of machine axes. </summary>
    public override IList<Axis> Axes =>
      m_Axes ?? (m_Axes = new List<Axis>()
      {
        new Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis()
        {
          // The list holds seven axes: X1, Y1 and Z1 on path 2, spindle axes C1, C2 and C3 on
          // paths 1, 2 and 3, and Z3 on path 3. The three spindle axes all carry Name "C" and
          // differ in UsualName, TableName, path and AssociateSpindleName. Z3 reuses Name "Z1" and
          // IncrementalName "W1". On X1 and Z3 the maximum limit is the machine reference plus 0.4
          // (174 gives 174.4, 1965 gives 1965.4). BushTypeRule and ColletTypeOpRule follow the
          // same margin pattern when they overwrite an axis. Because the list is cached, rule
          // changes to these Axis objects stay visible to every later reader.
          Type = EnumAxisType.Linear,
          IsProgrammable = true,
          Direction = EnumAxisDirection.X,
          UsualName = "X1",
          TableName = "X1",
          Name = "X1",
          Acceleration = 2100,
          SuperExactStopAcceleration = 100,
          ReferenceProgram = 174,
          SecondReferenceMachine = 174,
          ReferenceMachine = 174,
          LimitPositionMin = 98.600,
          LimitPositionMax = 174.400,
          RapidFeedSpeed = 30000,
          IsDiameterAxis = true,
          PathNumber = 2,
          IncrementalName = "U1",
          AssociateSpindleName = "",
          AxisRepresentation = new AxisRepresentation()
          {
            IsVertical = false,
            IsReverse = true,
            RepresentationType = EnumAxisRepresentationType.X
          }
        },
        new Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis()
        {
          Type = EnumAxisType.Linear,
          IsProgrammable = true,
          Direction = EnumAxisDirection.Y,
          UsualName = "Y1",
          TableName = "Y1",
          Name = "Y1",
          Acceleration = 2100,
          SuperExactStopAcceleration = 100,
          ReferenceProgram = 8,
          SecondReferenceMachine = 0,
          ReferenceMachine = 8,
          LimitPositionMin = -245.4,
          LimitPositionMax = 15.4,
          RapidFeedSpeed = 30000,
          IsDiameterAxis = false,
          PathNumber = 2,
          IncrementalName = "V1",
          AssociateSpindleName = "",
          AxisRepresentation = new AxisRepresentation()
          {
            IsVertical = true,
            IsReverse = false,
            RepresentationType = EnumAxisRepresentationType.X
          }
        },
        new Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis()
        {
          Type = EnumAxisType.Linear,
          IsProgrammable = true,
          Direction = EnumAxisDirection.Z,
          UsualName = "Z1",
          TableName = "Z1",
          Name = "Z1",
          Acceleration = 2100,
          SuperExactStopAcceleration = 100,
          ReferenceProgram = 0,
          SecondReferenceMachine = 0,
          ReferenceMachine = 0,
          LimitPositionMin = -0.400,
          LimitPositionMax = 220.400,
          RapidFeedSpeed = 35000,
          IsDiameterAxis = false,
          PathNumber = 2,
          IncrementalName = "W1",
          AssociateSpindleName = "",
          AxisRepresentation = new AxisRepresentation()
          {
            IsVertical = false,
            IsReverse = true,
            RepresentationType = EnumAxisRepresentationType.X
          }
        },
        new Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis()
        {
          Type = EnumAxisType.SpindleAxis,
          IsProgrammable = false,
          Direction = EnumAxisDirection.C,
          UsualName = "C1",
          TableName = "C1",
          Name = "C",
          Acceleration = 2100,
          SuperExactStopAcceleration = 100,
          ReferenceProgram = 0,
          SecondReferenceMachine = 0,
          ReferenceMachine = 0,
          LimitPositionMin = 0,
          LimitPositionMax = 0,
          RapidFeedSpeed = 2160000,
          IsDiameterAxis = false,
          PathNumber = 1,
          IncrementalName = "",
          AssociateSpindleName = "SBn1",
          Power = 20,
          AxisRepresentation = new AxisRepresentation()
          {
            IsVertical = false,
            IsReverse = false,
            IsFirstReference = true,
            RepresentationType = EnumAxisRepresentationType.Z
          }
        },
        new Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis()
        {
          Type = EnumAxisType.SpindleAxis,
          IsProgrammable = false,
          Direction = EnumAxisDirection.C,
          UsualName = "C2",
          TableName = "C2",
          Name = "C",
          Acceleration = 2100,
          SuperExactStopAcceleration = 100,
          ReferenceProgram = 0,
          SecondReferenceMachine = 0,
          ReferenceMachine = 0,
          LimitPositionMin = 0,
          LimitPositionMax = 0,
          RapidFeedSpeed = 2160000,
          IsDiameterAxis = false,
          PathNumber = 2,
          IncrementalName = "",
          AssociateSpindleName = "SBn2",
          AxisRepresentation = new AxisRepresentation()
          {
            IsVertical = false,
            IsReverse = false,
            RepresentationType = EnumAxisRepresentationType.Z
          }
        },
        new Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis()
        {
          Type = EnumAxisType.SpindleAxis,
          IsProgrammable = false,
          Direction = EnumAxisDirection.C,
          UsualName = "C3",
          TableName = "C3",
          Name = "C",
          Acceleration = 2100,
          SuperExactStopAcceleration = 100,
          ReferenceProgram = 0,
          SecondReferenceMachine = 0,
          ReferenceMachine = 0,
          LimitPositionMin = 0,
          LimitPositionMax = 0,
          RapidFeedSpeed = 3600000,
          IsDiameterAxis = false,
          PathNumber = 3,
          IncrementalName = "",
          AssociateSpindleName = "SBn3",
          Power = 20,
          AxisRepresentation = new AxisRepresentation()
          {
            IsVertical = false,
            IsReverse = false,
            IsFirstReference = true,
            RepresentationType = EnumAxisRepresentationType.Z
          }
        },
        new Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis()
        {
          Type = EnumAxisType.Linear,
          IsProgrammable = true,
          Direction = EnumAxisDirection.Z,
          UsualName = "Z3",
          TableName = "Z3",
          Name = "Z1",
          Acceleration = 2100,
          SuperExactStopAcceleration = 100,
          ReferenceProgram = 0,
          SecondReferenceMachine = 1965,
          ReferenceMachine = 1965,
          LimitPositionMin = 494.8,
          LimitPositionMax = 1965.4,
          RapidFeedSpeed = 60000,
          IsDiameterAxis = false,
          PathNumber = 3,
          IncrementalName = "W1",
          AssociateSpindleName = "",
          Power = 20,
          AxisRepresentation = new AxisRepresentation()
          {
            IsVertical = false,
            IsReverse = true,
            IsFirstReference = true,
            RepresentationType = EnumAxisRepresentationType.X
          },
          DefaultDirectionAxis = false
        }
      }
      );

    /// <summary> obj : FeatureManagement </summary>
    public override FeaturesManagementBase FeatureManagement => m_FeatureManagement ?? (m_FeatureManagement = new FeaturesManagementSwissDECO());

    /// <summary> Indicates if the machine is really existing. </summary>
    public override bool IsExistingMachine => true;

    /// <summary> ISA language description. </summary>
    public override ILanguage Language => new SwissDECO36_9(3, FeatureManagement);

    /// <summary>  Option license. </summary>
    public override EnumLicenseOptions LicenseOption => EnumLicenseOptions.SwissDeco36_9_3Canal;

    /// <summary> List of machine locations. </summary>
    public override IList<Location> Locations =>
      m_Locations ?? (m_Locations = new List<Location>()
      {
        new Location()
        {
          // Six locations, #M500 to #M505, share one 300 by 110 rectangle at X 95. Their Y steps
          // down by 110 from 595 to 45. These are the same rectangles used by positions 21 to 26
          // in Positions, in the same order.
          LocationReference = "#M500",
          LocationDescription = "En élévation 1 en W1",
          LocationDrawX = 95,
          LocationDrawY = 595,
          WidthRectangle = 300,
          HeightRectangle = 110,
        },
        new Location()
        {
          LocationReference = "#M501",
          LocationDescription = "En élévation 2 en W1",
          LocationDrawX = 95,
          LocationDrawY = 485,
          WidthRectangle = 300,
          HeightRectangle = 110,
        },
        new Location()
        {
          LocationReference = "#M502",
          LocationDescription = "En élévation 3 en W1",
          LocationDrawX = 95,
          LocationDrawY = 375,
          WidthRectangle = 300,
          HeightRectangle = 110,
        },
        new Location()
        {
          LocationReference = "#M503",
          LocationDescription = "En élévation 4 en W1",
          LocationDrawX = 95,
          LocationDrawY = 265,
          WidthRectangle = 300,
          HeightRectangle = 110,
        },
        new Location()
        {
          LocationReference = "#M504",
          LocationDescription = "En élévation 5 en W1",
          LocationDrawX = 95,
          LocationDrawY = 155,
          WidthRectangle = 300,
          HeightRectangle = 110,
        },
        new Location()
        {
          LocationReference = "#M505",
          LocationDescription = "En élévation 6 en W1",
          LocationDrawX = 95,
          LocationDrawY = 45,
          WidthRectangle = 300,
          HeightRectangle = 110,
        }
      }
      );

    /// <summary> Dictionary functionalities by machine (true if functionality is enabled, false if not). </summary>
    public override IDictionary<EnumFunctionalitiesType, bool> MachineFunctionalities => m_MachineFunctionalities ?? (m_MachineFunctionalities = new Dictionary<EnumFunctionalitiesType, bool>());

    /// <summary> List of machine parameters. </summary>
    public override IList<MachineParameter> MachineParameters => m_MachineParameters ?? (m_MachineParameters = new List<MachineParameter>());

    /// <summary> List of slide positions by machine. </summary>
    public override IList<Position> Positions =>
      m_Positions ?? (m_Positions = new List<Obnotec.TISIS.Database.Position>()
      {
        new Obnotec.TISIS.Database.Position()
        {
          // Six positions, numbered 21 to 26, all belong to tool system 2, the only entry in
          // ToolSystems. MachineCoordinateY drops by 48 per position (0, -48, ... -240).
          // DisplayPosition runs 6 down to 1 while YCorner runs 595 down to 45. The rectangle
          // fields repeat those of the matching Location entry.
          ToolSystemIdentifier = 2,
          Number = 21,
          Description = "TS1 D#513 - D#512 - Provenant de la poupée gauche",
          DisplayPosition = 6,
          Height = 110,
          Width = 300,
          YCorner = 595,
          XCorner = 95,
          MachineCoordinateX = 0.0,
          MachineCoordinateY = 0.0,
          MachineCoordinateZ = 0.0
        },
        new Obnotec.TISIS.Database.Position()
        {
          ToolSystemIdentifier = 2,
          Number = 22,
          Description = "TS1 D#522 - D#523 - Provenant de la poupée droite",
          DisplayPosition = 5,
          Height = 110,
          Width = 300,
          YCorner = 485,
          XCorner = 95,
          MachineCoordinateX = 0.0,
          MachineCoordinateY = -48.0,
          MachineCoordinateZ = 0.0
        },
        new Obnotec.TISIS.Database.Position()
        {
          ToolSystemIdentifier = 2,
          Number = 23,
          Description = "TS2 D#530 - D#531",
          DisplayPosition = 4,
          Height = 110,
          Width = 300,
          YCorner = 375,
          XCorner = 95,
          MachineCoordinateX = 0.0,
          MachineCoordinateY = -96.0,
          MachineCoordinateZ = 0.0
        },
        new Obnotec.TISIS.Database.Position()
        {
          ToolSystemIdentifier = 2,
          Number = 24,
          Description = "TS3 D#538 - D#539",
          DisplayPosition = 3,
          Height = 110,
          Width = 300,
          YCorner = 265,
          XCorner = 95,
          MachineCoordinateX = 0.0,
          MachineCoordinateY = -144.0,
          MachineCoordinateZ = 0.0
        },
        new Obnotec.TISIS.Database.Position()
        {
          ToolSystemIdentifier = 2,
          Number = 25,
          Description = "TS4 D#546 - D#547",
          DisplayPosition = 2,
          Height = 110,
          Width = 300,
          YCorner = 155,
          XCorner = 95,
          MachineCoordinateX = 0.0,
          MachineCoordinateY = -192.0,
          MachineCoordinateZ = 0.0
        },
        new Obnotec.TISIS.Database.Position()
        {
          ToolSystemIdentifier = 2,
          Number = 26,
          Description = "TS5 D#554 - D#555 - Provenant de la poupée gauche ou droite",
          DisplayPosition = 1,
          Height = 110,
          Width = 300,
          YCorner = 45,
          XCorner = 95,
          MachineCoordinateX = 0.0,
          MachineCoordinateY = -240.0,
          MachineCoordinateZ = 0.0
        }
      });

    /// <summary> List of presetter formulas. </summary>
    public override IList<PresetterFormula> PresetterFormulas => m_PresetterFormulas ?? (m_PresetterFormulas = new List<PresetterFormula>());

    /// <summary> List of machine spindles. </summary>
    public override IList<Spindle> Spindles =>
      m_Spindles ?? (m_Spindles = new List<Spindle>()
      {
        new Spindle()
        {
          // SBn2 and axis C2 reference each other by name: C2's AssociateSpindleName is "SBn2",
          // and this spindle's AssociateRotaryAxisName is "C2". Both are on path 2, and the speed
          // range is symmetric, -6000 to 6000.
          UsualName = "SBn2",
          Name = "SBn2",
          SpindleTableName = "SBn2",
          MinimumRotationSpeed = -6000,
          MaximumRotationSpeed = 6000,
          PathNumber = 2,
          Number = 21,
          AssociateRotaryAxisName = "C2",
          SpindleType = EnumSpindleType.Rotary,
        }
      });

    /// <summary> List of the synchronized groups of axis. </summary>
    public override IList<SynchronizedGroup> SynchronizedGroups => m_SynchronizedGroups ?? (m_SynchronizedGroups = new List<SynchronizedGroup>());

    /// <summary> List of tools systems by machine. </summary>
    public override IList<ToolSystem> ToolSystems =>
      m_ToolSystems ?? (m_ToolSystems = new List<Obnotec.TISIS.Database.ToolSystem>()
      {
        new Obnotec.TISIS.Database.ToolSystem()
        {
          // Identifier 2 is the value every Position above uses as ToolSystemIdentifier. The
          // channel 2 entry in AxesPositionOrders uses it as well.
          Identifier = 2,
          Type = EnumToolSystemType.TraditionalTurret,
          DisplayGroup = 2,
          DisplayPosition = 1,
          ImagePath = "Database/Machines/SwissDECO36_9G/Materials/Images/03.vcls.svg",
          Description = "Outils",
          PathNumber = 2,
          DefaultPresetterXFormulaNumber = 0,
          DefaultPresetterYFormulaNumber = 0,
          DefaultPresetterZFormulaNumber = 0
        }
      }
      );

    /// <summary> Value of EnumMachineTemplate for DNCLib.EnumMachineType </summary>
    public override Obnotec.DNCLib.EnumMachineType DncLibMachineType => (Obnotec.DNCLib.EnumMachineType)EnumMachineTypeReference._SWISSDECO_36_9;

    /// <summary> Indicates if the machine is the default machine </summary>
    public override bool DefaultMachine => true;

    /// <summary>  Indicates the family of machines in which a machine belongs </summary>
    public override EnumMachineFamily MachineFamily => EnumMachineFamily.SwissDECO;

    /// <summary> Id of the machine in Mastercam </summary>
    public override int MastercamId => 0;

    /// <summary> Numéro du Business Family License coté Mastercam </summary>
    public override int MastercamBusinessFamilyLicense => 0;

    /// <summary> Period of table sampling in sec </summary>
    public override double TableSamplingTime => 8.0E-3;

    /// <summary>  Tool acceleration value G00 </summary>
    public override double Acceleration => 2100;

    /// <summary>  Tool acceleration value for G00.2 </summary>
    public override double SuperExactStopAcceleration => 100;

    /// <summary>  Maximum angular acceleration </summary>
    public override double MaxAngularAcceleration => 1000;

    /// <summary>  Maximum rotational speed (°/time sample) converted in rd/s </summary>
    public override double MaxAngularSpeed => 100;

    /// <summary> Chord Tolerance Continuous Mode </summary>
    public override double ChordToleranceContinuousMode => 10E-3;

    /// <summary> Tolerance Continuous Mode </summary>
    public override double ToleranceContinuousMode => 10E-3;

    /// <summary> Angle of the middle tangent of 2 successive arcs for the mode G126 </summary>
    public override double MaximalAngleContinuousMode => 175;

    /// <summary> Post processor of the machine </summary>
    public override EnumPostProcessor PostProcessor => EnumPostProcessor.PtoOutput;

    /// <summary> List of channel of the machine </summary>
    public override IList<Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Channel> Channels => m_Channels ?? (m_Channels = new List<Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Channel>());

    /// <summary>  MCode list by channel </summary>
    public override IDictionary<long, List<MCodeChannel>> MCodes => m_MCodes ?? (m_MCodes = InitializeMCodes());

    /// <summary>  Dictionary of the machine variable and its associated value </summary>
    public override IDictionary<int, double> MachineVariables => m_MachineVariables ?? (m_MachineVariables = InitMachineVariables());

    /// <summary>  List of tools geometries </summary>
    public override IList<ToolsReferencePointGeometry> ToolsReferencePointGeometries => m_ToolsReferencePointGeometries ?? (m_ToolsReferencePointGeometries = new List<ToolsReferencePointGeometry>());

    /// <summary>  Machine tree file name </summary>
    public override string MachineTreeFileName => null;

    /// <summary>
    /// see Class base
    /// </summary>
    /// <returns> the dictionary with key (Condition) and value (rules to apply ) </returns>
    protected override IDictionary<String, Action<List<double>, List<Object>>> InitMachineConfigurationRules()
    {
      // The base rules are collected first, and the two keys of this machine are then added to the
      // same dictionary. Each handler has the Action signature of the rule methods below: a list
      // of doubles carrying the setting value, and a list of objects to modify.
      IDictionary<string, Action<List<double>, List<object>>> dictionnayRules = base.InitMachineConfigurationRules();

      // The handler for this key reads the first value as an integer type code and edits the Axis
      // in the first slot of the second list.
      dictionnayRules.Add("D#1203", BushTypeRule);
      // This key's handler only acts when the type code is 1. With any other code the axis keeps
      // its previous values.
      dictionnayRules.Add("D#1220", ColletTypeOpRule);

      return dictionnayRules;
    }

    /// <summary>
    /// rules of the bush machine type
    /// </summary>
    protected void BushTypeRule(List<double> _Value, List<object> _ValueToModified)
    {
      // Both lists must hold at least one element, because only index 0 of each is read below.
      // With an empty list the method throws before touching any axis.
      if (_Value.Count == 0 || _ValueToModified.Count == 0)
        throw new Exception("BushTypeRule: incoherent data");

      // The explicit cast truncates toward zero, so 2.9 becomes 2 and selects the case-2 branch,
      // while 1.99 becomes 1 and matches no case.
      int intBushType = (int)_Value[0];

      // The as-cast yields null when the first object is not an Axis, and the check below turns
      // that into an exception.
      Axis axisZ1 = _ValueToModified[0] as Axis;

      if (axisZ1 == null)
      {
        throw new Exception("BushTypeRule: !!! Z1 NOT DEFINED !!!");
      }

      // Any code other than 2, 3, 4 or 100 leaves the axis untouched. Codes 2 and 4 write
      // identical values. Code 100 combines the upper values of cases 2 and 4 with the lower
      // values of case 3. Each branch sets the maximum limit to the reference plus 0.4 and the
      // minimum limit to the second reference minus 0.4.
      switch (intBushType)
      {
        case 2: //point court
          // Here the reference 478 gives a maximum of 478.4, and the second reference 171 gives a
          // minimum of 170.6.
          axisZ1.ReferenceMachine = 478;
          axisZ1.SecondReferenceMachine = 171;
          axisZ1.LimitPositionMax = 478.4;
          axisZ1.LimitPositionMin = 170.6;
          break;

        case 3: // Cale basse 3mm 
          // The reference 73 gives a maximum of 73.4, and the second reference -29 gives a minimum
          // of -29.4. MachineVariables holds the same two numbers under keys 843 and 810.
          axisZ1.ReferenceMachine = 73;
          axisZ1.SecondReferenceMachine = -29;
          axisZ1.LimitPositionMax = 73.4;
          axisZ1.LimitPositionMin = -29.4;
          break;
          
        case 4: // Douille longue
          axisZ1.ReferenceMachine = 478;
          axisZ1.SecondReferenceMachine = 171;
          axisZ1.LimitPositionMax = 478.4;
          axisZ1.LimitPositionMin = 170.6;
          break;

        case 100: // bush avec pince
          // The resulting range, -29.4 to 478.4, spans both the case-3 range and the case-2/4
          // range.
          axisZ1.ReferenceMachine = 478;
          axisZ1.SecondReferenceMachine = -29;
          axisZ1.LimitPositionMax = 478.4;
          axisZ1.LimitPositionMin = -29.4;
          break;
      }
    }

    /// <summary>
    /// rules of the Collet type operations for Go and Back position calculation
    /// </summary>
    protected void ColletTypeOpRule(List<double> _Value, List<object> _ValueToModified)
    {
      // The guard matches BushTypeRule: an empty value list or an empty target list throws before
      // anything is modified.
      if (_Value.Count == 0 || _ValueToModified.Count == 0)
        throw new Exception("ColletTypeOpRule: incoherent data");

      // The value is truncated toward zero before the comparison, so 1.7 is treated as 1 and
      // applies the change.
      int intColletType = (int)_Value[0];

      // The local is named axisZ2, but the exception below reports Z3. The method only requires
      // that the first target be an Axis.
      Axis axisZ2 = _ValueToModified[0] as Axis;

      if (axisZ2 == null)
      {
        throw new Exception("ColletTypeOpRule: !!! Z3 NOT DEFINED !!!");
      }

      // Only code 1 rewrites the axis. Unlike BushTypeRule, the margin here is 0.5: the reference
      // 73 gives a maximum of 73.5, and the second reference -25.5 gives a minimum of -26.
      if (intColletType == 1)
      {
        axisZ2.ReferenceMachine = 73;
        axisZ2.SecondReferenceMachine = -25.5;
        axisZ2.LimitPositionMax = 73.5;
        axisZ2.LimitPositionMin = -26;
      }
    }

    /// <summary>
    /// initialisation of all the variable
    /// </summary>
    protected override Dictionary<int, double> InitMachineVariables()
    {
      // The base variables are loaded first, and the six entries below are added on top.
      // Dictionary.Add throws ArgumentException if the base already holds one of these keys. The
      // MachineVariables getter caches the result, so this runs once per machine object.
      Dictionary<int, double> variables = base.InitMachineVariables();
      // Several values repeat numbers used elsewhere in this class. 850 holds 174, X1's reference.
      // 854 holds 8, Y1's reference. 843 and 810 hold 73 and -29, the case-3 bush references.
      variables.Add(810, -29);
      variables.Add(839, 14);
      variables.Add(843, 73);
      variables.Add(850, 174);
      variables.Add(854, 8);
      variables.Add(857, 220);
      return variables;
    }

    /// <summary>
    /// MCode initialization
    /// </summary>
    public override IDictionary<long, List<MCodeChannel>> InitializeMCodes()
    {
      // Returns an empty dictionary, so no M codes are defined for any channel. MCodes caches this
      // one instance on its first read.
      return new Dictionary<long, List<MCodeChannel>>();
    }

    /// <summary> diameter by default of the part driven by the axis of rotation (mm) </summary>
    public override double DefaultWorkingDiameterCAxis => 0;

    /// <summary> Value of EnumMachineTemplate for SolroTro </summary>
    public override TISIS.MachineBackend.Common.Enums.EnumMachineTemplates EnumMachineTemplate => (TISIS.MachineBackend.Common.Enums.EnumMachineTemplates)EnumMachineTypeReference._SWISSDECO_36_9G;

    /// <summary> Value of EnumMachineType for SolroTro </summary>
    public override SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType TRIMachineType => (SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType)EnumMachineTypeReference._SWISSDECO_36_9G;

    /// <summary> Value of EnumMachineSubtype for Parent Machine </summary>
    public override EnumMachineSubtype ParentMachineSubtype => EnumMachineSubtype.SwissDECO36_9Base;

    /// <summary> Value of EnumMachineSubtype for this Machine </summary>
    public override EnumMachineSubtype MachineSubtype => EnumMachineSubtype.SwissDECO36_9G;

    /// <summary> Maximum numbert of wear number by machine channel </summary>
    public override int MaximumWearNumberByChannel => 50;

    /// <summary> ChangeSystemCoordinate </summary>
    public override ChangeSystemCoordinate ChangeSystemCoordinate => m_ChangeSystemCoordinate ?? (m_ChangeSystemCoordinate = new ChangeSystemCoordinate()
    {
      Matrix = new System.Windows.Media.Media3D.Matrix3D(
          1, 0, 0, 0,
          Math.Tan(10 * Math.PI/180), 1 / Math.Cos(10 * Math.PI/180), 0, 0,
          0, 0, 1, 0,
          0, 0, 0, 1),
      AxisNames = new List<string>() { "X3" }
    });

    #region Calculated Position

    /// <summary> Sampling time </summary>
    public override double SamplingTime => 0.1; // en ms

    /// <summary>
    /// This property has no summary; its trailing note gives millimetres. It sits beside
    /// SamplingTime, whose note gives milliseconds, and differs from TableSamplingTime, which is
    /// 8.0E-3 seconds.
    /// </summary>
    public override double SamplingLength => 1; // mm

    #endregion Calculated Position

    /// <summary> If the code G7 (no diameter) can be used </summary>
    public override bool IsDiameterNC => true;

    /// <summary> Tool call time </summary>
    public override double ToolCallTime => 0; // s

    /// <summary> If you can use the table threading (the ACBPlus function G96 for example). </summary>
    public override bool ThreadingTable => true;

    /// <summary> Possible axis for ACB+ function. </summary>
    public override IList<string> ACBPlusFunctionPossibleAxes =>
      new List<string>()
      {
        "X1", "Y1",
        "X1", "Z1",
        "X1W2", "Y1W2"
      };

    /// <summary> Desired order of positioning of the axes </summary>
    public override List<AxesPositionOrder> AxesPositionOrders => m_AxesPositionOrders ?? (m_AxesPositionOrders = new List<AxesPositionOrder>()
    {
      new Obnotec.TISIS.Database.AxesPositionOrder()
      {
        // Each entry pairs a channel with a tool system identifier and lists positioning steps in
        // order. All directions inside one step belong to the same step. Channels 1 and 3 name
        // tool systems 1 and 6.
        Channel = 1,
        ToolSystemIdentifier = 1,
        AxesOrderPositionings = new List<SimultaneousAxesPositionning>
          {
            new SimultaneousAxesPositionning
            {
              // Channels 1 and 2 move the Z direction first, then Y, then X, one axis per
              // step.
              SimultaneousAxisDirections = new List<EnumAxisDirection>()
                                           { EnumAxisDirection.Z }
            },
            new SimultaneousAxesPositionning
            {
              SimultaneousAxisDirections = new List<EnumAxisDirection>()
                                           { EnumAxisDirection.Y }
            },
            new SimultaneousAxesPositionning
            {
              SimultaneousAxisDirections = new List<EnumAxisDirection>()
                                           { EnumAxisDirection.X }
            }
          }
      },
      new Obnotec.TISIS.Database.AxesPositionOrder()
      {
        Channel = 2,
        ToolSystemIdentifier = 2,
        AxesOrderPositionings = new List<SimultaneousAxesPositionning>
          {
            new SimultaneousAxesPositionning
            {
              // Channel 2 is paired with tool system 2, the one declared in ToolSystems and
              // referenced by all six positions. It uses the same Z, Y, X step sequence as channel
              // 1.
              SimultaneousAxisDirections = new List<EnumAxisDirection>()
                                           { EnumAxisDirection.Z }
            },
            new SimultaneousAxesPositionning
            {
              SimultaneousAxisDirections = new List<EnumAxisDirection>()
                                           { EnumAxisDirection.Y }
            },
            new SimultaneousAxesPositionning
            {
              SimultaneousAxisDirections = new List<EnumAxisDirection>()
                                           { EnumAxisDirection.X }
            }
          }
      },
      new Obnotec.TISIS.Database.AxesPositionOrder()
      {
        Channel = 3,
        ToolSystemIdentifier = 6,
        AxesOrderPositionings = new List<SimultaneousAxesPositionning>
          {
            new SimultaneousAxesPositionning
            {
              // Channel 3 reverses the pattern: X and Y move together first, and Z follows.
              SimultaneousAxisDirections = new List<EnumAxisDirection>()
                                           { EnumAxisDirection.X, EnumAxisDirection.Y }
            },
            new SimultaneousAxesPositionning
            {
              SimultaneousAxisDirections = new List<EnumAxisDirection>()
                                           { EnumAxisDirection.Z }
            }
          }
      }
    }
  );
  }
}

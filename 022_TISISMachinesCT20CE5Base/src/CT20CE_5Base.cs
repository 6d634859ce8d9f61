/*
 * Describes one machine configuration with two program paths to the host, which finds it through
 * the MEF export as an IMachine. Each list or dictionary member is built on first read and stored
 * in a backing field inherited from MachineBase. While that field stays set, later reads return
 * the same object, so changes callers make to it persist. Language is the exception and is rebuilt
 * on every read. Entries refer to each other by name or number (spindles and rotary axes,
 * positions and tool systems, channels and spindles, locations and positions), so a change on one
 * side must be matched on the other.
 */
using ISOTextEditor.Data;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.CT20CE_5;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.CT20CE_5;
using Obnotec.TISIS.Common.License;
using Obnotec.TISIS.Common.Model;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.ArticleRules;
using Obnotec.TISIS.Database.Model;



namespace TISIS.Machines.CT20CE_5Base
{
  /// <summary>
  /// Parameters for Machine CT20CE_5
  /// </summary>
  [Export(typeof(IMachine))]
  public class CT20CE_5Base : MachineBase
  {

    public CT20CE_5Base()
      : base()
    {
    }

    public override ArticleRulesBase ArticleRules
    {
      get
      {
        // Built only while the field is null. The rules class is named for the CT20_5 family
        // rather than CT20CE_5, matching EnumMachineTemplate and TRIMachineType further down.
        return m_ArticleRules ?? (m_ArticleRules = new CT20_5ArticleRules());
      }
    }

    public override IList<Axis> Axes
    {
      get
      {
        // Six axes. XM, ZM and XA1 are linear axes on path 1, and YA1 is a linear axis on path 2.
        // B5 (path 1) and B13 (path 2) are rotary axes. Each rotary axis names its spindle in
        // AssociateSpindleName, and that spindle names the axis back in AssociateRotaryAxisName,
        // so renaming either one means editing both lists. The rotary axes have an empty Name and
        // both limits at 0.0.
        return m_Axes ?? (m_Axes = new List<Axis>()
        {
          new Axis() { /* XM */
            // XM is the only axis flagged as a diameter axis. Its ReferenceMachine of 180 lies
            // inside its 117 to 181 limit window. Likewise, ZM's ReferenceMachine of -6.0 lies
            // inside -7.5 to 333.5.
            Type = EnumAxisType.Linear,
            IsProgrammable = true,
            Direction = EnumAxisDirection.YToFront,
            UsualName = "XM",
            TableName = "XM",
            Name = "G-SPINDLE-XM",
            ReferenceMachine = 180,
            ReferenceProgram= 20,
            LimitPositionMin = 117,
            LimitPositionMax = 181,
            RapidFeedSpeed = 20000,
            IsDiameterAxis = true,
            PathNumber=1,
            IncrementalName="U",     
            },
          new Axis() { /* ZM */
            Type = EnumAxisType.Linear,
            IsProgrammable = true,
            Direction = EnumAxisDirection.ZToLeft,
            UsualName = "ZM",
            TableName = "ZM",
            Name = "G-SPINDLE-ZM",
            ReferenceMachine = -6.0,
            ReferenceProgram=0.0,
            LimitPositionMin = -7.5,
            LimitPositionMax = 333.5,
            RapidFeedSpeed = 20000,
            IsDiameterAxis = false,
            PathNumber=1,
            IncrementalName="W",       
            },
          new Axis() { /* XA1 */
            Type = EnumAxisType.Linear,
            IsProgrammable = true,
            Direction = EnumAxisDirection.YToBack,
            UsualName = "XA1",
            TableName = "XA1",
            Name = "UPPER-TOP-SLIDE-XA1",
            ReferenceMachine = 328,
            ReferenceProgram = 0.0,
            LimitPositionMin = 116.5,
            LimitPositionMax = 328.5,
            RapidFeedSpeed = 20000,
            IsDiameterAxis = false,
            PathNumber=1,
            IncrementalName="U",       
            },
          new Axis() { /* YA1 */
            Type = EnumAxisType.Linear,
            IsProgrammable = true,
            Direction = EnumAxisDirection.YToBack,
            UsualName = "YA1",
            TableName = "YA1",
            Name = "UPPER-TOP-SLIDE-XA1",
            ReferenceMachine = 241,
            ReferenceProgram = 241.0,
            LimitPositionMin = 30.5,
            LimitPositionMax = 242.5,
            RapidFeedSpeed = 20000,
            IsDiameterAxis = false,
            PathNumber=2,
            IncrementalName="U",
            },
          new Axis() { /* B5 */
            Type = EnumAxisType.RotaryAxis,
            IsProgrammable = true,
            Direction=EnumAxisDirection.AngularDirection,
            UsualName="B5",
            TableName="B5",
            Name="",
            ReferenceMachine=0.0,
            ReferenceProgram=0.0,
            LimitPositionMin=0.0,
            LimitPositionMax=0.0,
            RapidFeedSpeed=2880000,
            IsDiameterAxis=false,
            PathNumber=1,
            IncrementalName="B",
            AssociateSpindleName="G-SPINDLE",
            },
          new Axis() { /* B13 */
            Type = EnumAxisType.RotaryAxis,
            IsProgrammable = true,
            Direction=EnumAxisDirection.AngularDirection,
            UsualName="B13",
            TableName="B13",
            Name="",
            ReferenceMachine=0.0,
            ReferenceProgram=0.0,
            LimitPositionMin=0.0,
            LimitPositionMax=0.0,
            RapidFeedSpeed=2880000,
            IsDiameterAxis=false,
            PathNumber=2,
            IncrementalName="B",
            AssociateSpindleName="UPPER-SPINDLE",
            }
        });
      }
    }

    public override FeaturesManagementBase FeatureManagement
    {
      get
      {
        // Cached so that every Language instance, which receives this object, works against the
        // same features manager.
        return m_FeatureManagement ?? (m_FeatureManagement = new FeaturesManagementCT20CE_5());
      }
    }

    #region Informations on Machine
    public override bool IsExistingMachine
    {
      get
      {
        return false;
      }
    }

    public override ILanguage Language
    {
      get
      {
        // Not cached, so each read returns a new language object. The object still shares the
        // cached FeatureManagement. The literal 2 equals the SystemNumPath parameter value and the
        // number of channels.
        return new CT20CE_5_ISO(2,FeatureManagement);
      }
    }

    public override EnumLicenseOptions LicenseOption
    {
      get
      {
        return EnumLicenseOptions.CT20CE_5;
      }
    }

    public override IList<Location> Locations
    {
      get
      {
        // Each location repeats the rectangle of the Position with the same number:
        // XCorner/YCorner become LocationDrawX/LocationDrawY, and Width/Height keep their values.
        // Editing one list without the other makes them disagree.
        return m_Locations ?? (m_Locations = new List<Location>
          {
            new Location
          {
            // The front rectangles tile one row at Y 260 with no gaps. Pos. 16 runs from 10 to 140
            // (10 + 130), Pos. 15 from 140 to 225, and so on up to Pos. 11, which runs from 480 to
            // 780. Rear Pos. 61 runs from 290 to 380, where Pos. 62 begins.
            LocationReference = "Pos. 11",
            LocationDescription = "Pos. 11. Outil +/- X (tourelle Avant)",
            LocationDrawX = 480,
            LocationDrawY = 260,
            WidthRectangle = 300,
            HeightRectangle = 190,
          },
            new Location
          {
            LocationReference = "Pos. 12",
            LocationDescription = "Pos. 12. Outil +/- X (tourelle Avant)",
            LocationDrawX = 395,
            LocationDrawY = 260,
            WidthRectangle = 85,
            HeightRectangle = 190,
          },
            new Location
          {
            LocationReference = "Pos. 13",
            LocationDescription = "Pos. 13. Outil +/- X (tourelle Avant)",
            LocationDrawX = 310,
            LocationDrawY = 260,
            WidthRectangle = 85,
            HeightRectangle = 190,
          },
            new Location
          {
            LocationReference = "Pos. 14",
            LocationDescription = "Pos. 14. Outil +/- X (tourelle Avant)",
            LocationDrawX = 225,
            LocationDrawY = 260,
            WidthRectangle = 85,
            HeightRectangle = 190,
          },
            new Location
          {
            LocationReference = "Pos. 15",
            LocationDescription = "Pos. 15. Outil +/- X (tourelle Avant)",
            LocationDrawX = 140,
            LocationDrawY = 260,
            WidthRectangle = 85,
            HeightRectangle = 190,
          },
            new Location
          {
            LocationReference = "Pos. 16",
            LocationDescription = "Pos. 16. Outil +/- W (tourelle Avant)",
            LocationDrawX = 10,
            LocationDrawY = 260,
            WidthRectangle = 130,
            HeightRectangle = 190,
          },
            new Location
          {
            LocationReference = "Pos. 61",
            LocationDescription = "Pos. 61. Outil +/- Y (tourelle Arri\u00E8re)",
            LocationDrawX = 290,
            LocationDrawY = 110,
            WidthRectangle = 90,
            HeightRectangle = 200,
          },
            new Location
          {
            LocationReference = "Pos. 62",
            LocationDescription = "Pos. 62. Outil +/- X (tourelle Arri\u00E8re)",
            LocationDrawX = 380,
            LocationDrawY = 110,
            WidthRectangle = 90,
            HeightRectangle = 200,
          }
          });
      }
    }

    public override IDictionary<EnumFunctionalitiesType, bool> MachineFunctionalities
    {
      get
      {
        return m_MachineFunctionalities ?? (m_MachineFunctionalities = new Dictionary<EnumFunctionalitiesType, bool>()
        {
          { EnumFunctionalitiesType.AlphaCenter, true },
          { EnumFunctionalitiesType.GCounterSpindle, true }
        });
      }
    }

    public override IList<MachineParameter> MachineParameters
    {
      get
      {
        // Values are stored as strings, not numbers. Both paths carry the same MachineNr.
        // SystemNumPath "2" agrees with the path numbers 1 and 2 used by the axes, spindles, tool
        // systems and channels.
        return m_MachineParameters ?? (m_MachineParameters = new List<MachineParameter>()
        {
          new MachineParameter()
          {
             Key="Path1.MachineNr",
             Value="303"
          },

          new MachineParameter()
          {
             Key="Path2.MachineNr",
             Value="303"
          },
          new MachineParameter()
          {
             Key="SystemMachineType",
             Value="2111021"
          },

          new MachineParameter()
          {
            Key="SystemNumPath",
            Value="2"
          }

        });

      }
    }

    public override IList<Position> Positions
    {
      get
      {
        // Eight positions, six front and two rear. ToolSystemIdentifier 1 or 3 must match an
        // Identifier in ToolSystems. The screen geometry must stay equal to the matching entry in
        // Locations.
        return m_Positions ?? (m_Positions = new List<Position>()
        {
          new Position() {
            // DisplayPosition rises with XCorner: Pos. 16 at X 10 is 1, and Pos. 11 at X 480 is 6.
            // Pos. 11 has all machine coordinates at zero. Pos. 12 to 15 share X 60, and their Y
            // goes 153, 191, 229, 267, a step of 38. Pos. 16 breaks the pattern with X 96 and Y
            // 319. The rear positions share Z -89.
            ToolSystemIdentifier=1,
            Number = 11,
            Description = "Pos. 11. Outil +/- X (tourelle Avant)",
            DisplayPosition = 6,
            Height = 190,
            Width = 300,
            YCorner = 260,
            XCorner = 480,
            MachineCoordinateX=0,
            MachineCoordinateY=0,
            MachineCoordinateZ=0,

          },
            new Position() {
            ToolSystemIdentifier=1,
            Number = 12,
            Description = "Pos. 12. Outil +/- X (tourelle Avant)",
            DisplayPosition = 5,
            Height = 190,
            Width = 85,
            YCorner = 260,
            XCorner = 395,
            MachineCoordinateX=60,
            MachineCoordinateY=153,
            MachineCoordinateZ=0,
          },
            new Position() {
            ToolSystemIdentifier=1,
            Number = 13,
            Description = "Pos. 13. Outil +/- X (tourelle Avant)",
            DisplayPosition = 4,
            Height = 190,
            Width = 85,
            YCorner = 260,
            XCorner = 310,
            MachineCoordinateX=60,
            MachineCoordinateY=191,
            MachineCoordinateZ=0,
          },
            new Position() {
            ToolSystemIdentifier=1,
            Number = 14,
            Description = "Pos. 14. Outil +/- X (tourelle Avant)",
            DisplayPosition = 3,
            Height = 190,
            Width = 85,
            YCorner = 260,
            XCorner = 225,
            MachineCoordinateX=60,
            MachineCoordinateY=229,
            MachineCoordinateZ=0,
          },
            new Position() {
            ToolSystemIdentifier=1,
            Number = 15,
            Description = "Pos. 15. Outil +/- X (tourelle Avant)",
            DisplayPosition = 2,
            Height = 190,
            Width = 85,
            YCorner = 260,
            XCorner = 140,
            MachineCoordinateX=60,
            MachineCoordinateY=267,
            MachineCoordinateZ=0,
          },
            new Position() {
            ToolSystemIdentifier=1,
            Number = 16,
            Description = "Pos. 16. Outil +/- W (tourelle Avant)",
            DisplayPosition = 1,
            Height = 190,
            Width = 130,
            YCorner = 260,
            XCorner = 10,
            MachineCoordinateX=96,
            MachineCoordinateY=319,
            MachineCoordinateZ=0,
          },
            new Position() {
              ToolSystemIdentifier=3,
            Number = 61,
            Description = "Pos. 61. Outil +/- Y (tourelle Arri\u00E8re)",
            DisplayPosition = 1,
            Height = 200,
            Width = 90,
            YCorner = 110,
            XCorner = 290,
            MachineCoordinateX=124,
            MachineCoordinateY=0,
            MachineCoordinateZ=-89,
          },
            new Position() {
              ToolSystemIdentifier=3,
            Number = 62,
            Description = "Pos. 62. Outil +/- X (tourelle Arri\u00E8re)",
            DisplayPosition = 2,
            Height = 200,
            Width = 90,
            YCorner = 110,
            XCorner = 380,
            MachineCoordinateX=196,
            MachineCoordinateY=0,
            MachineCoordinateZ=-89,
          }
        });
      }
    }

    public override IList<PresetterFormula> PresetterFormulas
    {
      get
      {
        // Starts empty. Because the list is cached, formulas that callers add stay for later
        // reads.
        return m_PresetterFormulas ?? (m_PresetterFormulas = new List<PresetterFormula>());
      }
    }

    public override IList<Spindle> Spindles
    {
      get
      {
        // Four spindles. The Standard ones, G-SPINDLE (number 1, path 1) and UPPER-SPINDLE (number
        // 4, path 2), are the ones linked to B5 and B13. The Gear ones, numbers 11 and 51, have no
        // rotary axis. Numbers 1 and 4 reappear as LastSpindleNumber in Channels.
        return m_Spindles ?? (m_Spindles = new List<Spindle>()
        {
          new Spindle() {
              // Speed limits are symmetric around zero: -10000 to 10000 for this spindle, -8000 to
              // 8000 for the other three.
              UsualName = "G-SPINDLE", /*Broche principale*/
              Name = "G-SPINDLE", /*Main spindle*/
              SpindleTableName = "G-SPINDLE",
              MinimumRotationSpeed = -10000.0,
              MaximumRotationSpeed = 10000.0,
              PathNumber=1,
              Number=1,
              AssociateRotaryAxisName = "B5",
              SpindleType = EnumSpindleType.Standard,

          },
          new Spindle() {
            UsualName = "UPPER-SPINDLE",  /*Broche auxiliaire*/
              Name = "UPPER-SPINDLE", /*Auxiliary spindle*/
              SpindleTableName = "UPPER-SPINDLE",
              MinimumRotationSpeed = -8000.0,
              MaximumRotationSpeed = 8000.0,
              PathNumber=2,
              Number=4,
              AssociateRotaryAxisName = "B13",
              SpindleType = EnumSpindleType.Standard,

          },
          new Spindle() {
            UsualName = "SPINDLE-GEAR", /*Broche principale*/
              Name = "SPINDLE-GEAR", /*Main spindle*/
              SpindleTableName = "SPINDLE-GEAR",
              MinimumRotationSpeed = -8000.0,
              MaximumRotationSpeed = 8000.0,
              PathNumber=1,
              Number=11,
              SpindleType = EnumSpindleType.Gear,
          },
          new Spindle() {
            UsualName = "UPPER-SPINDLE-GEAR",  /*Broche auxiliaire*/
              Name = "UPPER-SPINDLE-GEAR", /*Auxiliary spindle*/
              SpindleTableName = "UPPER-SPINDLE-GEAR",
              MinimumRotationSpeed = -8000.0,
              MaximumRotationSpeed = 8000.0,
              PathNumber=2,
              Number=51,
              SpindleType = EnumSpindleType.Gear,

          }
        });

      }
    }

    public override IList<SynchronizedGroup> SynchronizedGroups
    {
      get
      {
        // Uses an explicit null check instead of the ?? form used elsewhere, because two groups
        // have to be built and added in sequence.
        if (m_SynchronizedGroups == null)
        {
          // Must be assigned before the Add calls below. Those calls go through this property's
          // getter, and if the field were still null, the getter would re-enter this block
          // endlessly.
          m_SynchronizedGroups=new List<SynchronizedGroup>();
          // In every group, each code text appears once for path 1 and once for path 2 with
          // identical wording, consistent with SameCode=true. This first group has
          // CanRenumber=false.
          var group=new SynchronizedGroup()
          {
            CanRenumber=false,
            SameCode=true,
            SynchronizedType=EnumSynchronizedCodeType.Block,
            SynchroStepEnd=true
          };
          group.SynchronizedCodes=new System.Collections.ObjectModel.ObservableCollection<SynchronizedCode>()
          {
            new SynchronizedCode()
            {
              PathNumber=1,
              Code="WAIT(1) ()"
            },
            new SynchronizedCode()
            {
              PathNumber=2,
              Code="WAIT(1) ()"
            },
            new SynchronizedCode()
            {
              PathNumber=1,
              Code="CALL #PROGPATH10_RUNING_WAIT(1) ()"
            },
            new SynchronizedCode()
            {
              PathNumber=2,
              Code="CALL #PROGPATH10_RUNING_WAIT(1) ()"
            },
            new SynchronizedCode()
            {
              PathNumber=1,
              Code="CALL #WRITE_RECAP_END(1) ()"
            },
            new SynchronizedCode()
            {
              PathNumber=2,
              Code="CALL #WRITE_RECAP_END(1) ()"
            },
          };
          // Goes through the getter, which now skips the build block and returns
          // m_SynchronizedGroups, so the group lands in the cached list.
          SynchronizedGroups.Add(group);

          // Reuses the variable for a second group. It differs from the first only in
          // CanRenumber=true and in holding a single G4 line per path.
          group=new SynchronizedGroup()
          {
            CanRenumber=true,
            SameCode=true,
            SynchronizedType=EnumSynchronizedCodeType.Block,
            SynchroStepEnd=true
          };
          group.SynchronizedCodes=new System.Collections.ObjectModel.ObservableCollection<SynchronizedCode>()
          {
            new SynchronizedCode()
            {
              PathNumber=1,
              Code="G4 X1(Synchronised with path 2)"
            },
            new SynchronizedCode()
            {
              PathNumber=2,
              Code="G4 X1(Synchronised with path 2)"
            }
          };
          // Adds the second group. The list order is first group, then second group.
          SynchronizedGroups.Add(group);
        }
        // On later reads the field is non-null, so the same two-group list is returned without
        // rebuilding.
        return m_SynchronizedGroups;
      }
    }

    public override IList<ToolSystem> ToolSystems
    {
      get
      {
        // Identifiers are 1 and 3, not 1 and 2. Positions refer to them through
        // ToolSystemIdentifier, so renumbering a tool system means updating its positions. The
        // front system is on path 1 and the rear system on path 2, matching the path of the
        // spindle and channel for each side.
        return m_ToolSystems ?? (m_ToolSystems=new List<ToolSystem>()
        {
            new ToolSystem()
          {
              Identifier=1,
              Type=EnumToolSystemType.TwoXFourZ,
              DisplayGroup=1,
              DisplayPosition=1,
              ImagePath="CT20CE_5Front.png",
              Description="Front 2X 4Z",
              PathNumber = 1
            },
            new ToolSystem()
          {
              Identifier=3,
              Type=EnumToolSystemType.TwoXFourZ,
              DisplayGroup=2,
              DisplayPosition=2,
              ImagePath="CT20CE_5Rear.png",
              Description="Rear 2X 4Z",
              PathNumber=2
            }
          });
      }
    }
    #endregion

    public override EnumMachineType DncLibMachineType
    {
      // Identity members name this machine in several enumerations. DncLibMachineType,
      // LicenseOption and MachineSubtype use CT20CE_5. EnumMachineTemplate and TRIMachineType use
      // CT20_5. ParentMachineSubtype is None.
      get { return EnumMachineType.CT20CE_5; }
    }

    /// <summary>
    /// A définir selon la meta-classe affectée à la famille classe de machine;
    /// ne doit pas être modifié pour les machines existantes
    /// </summary>
    public override TISIS.MachineBackend.Common.Enums.EnumMachineTemplates EnumMachineTemplate
    {
      get { return TISIS.MachineBackend.Common.Enums.EnumMachineTemplates.CT20_5; }
    }

    public override SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType TRIMachineType
    {
      get { return SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.CT20_5; }
    }

    public override EnumMachineSubtype ParentMachineSubtype
    {
      get { return EnumMachineSubtype.None; }
    }

    public override EnumMachineSubtype MachineSubtype
    {
      get { return EnumMachineSubtype.CT20CE_5; }
    }

    public override bool DefaultMachine
    {
      get { return false; }
    }

    public override EnumMachineFamily MachineFamily
    {
      get
      {
        return EnumMachineFamily.Modulable;
      }
    }

    public override int MastercamId
    {
      get { return 0; }
    }

    public override int MastercamBusinessFamilyLicense
    {
      get { return 0; }
    }

    public override double TableSamplingTime
    {
      // Fixed constants. Together with Acceleration and the continuous-mode tolerances below, they
      // are the motion figures this class hands to its callers.
      get { return 0.008; }
    }

    public override double Acceleration
    {
      get { return 2500; }
    }

    public override double SuperExactStopAcceleration
    {
      get
      {
        // Returns Acceleration instead of its own literal, so both report 2500, and changing
        // Acceleration changes this value too.
        return Acceleration;
      }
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
      // The chord tolerance and the general tolerance are both 0.01. MaximalAngleContinuousMode is
      // 175.
      get { return 0.01; }
    }

    public override double ToleranceContinuousMode
    {
      get { return 0.010; }
    }

    public override double MaximalAngleContinuousMode
    {
      get { return 175; }
    }

    public override EnumPostProcessor PostProcessor
    {
      get
      {
        return EnumPostProcessor.None;
      }
    }

    public override IList<Channel> Channels
    {
      get
      {
        // One channel per path. Each channel's MaterialSpindleName and LastSpindleNumber point to
        // the same spindle: G-SPINDLE is number 1 and UPPER-SPINDLE is number 4. The spindle names
        // and numbers here must stay in step with Spindles.
        return m_Channels ?? (m_Channels = new List<Channel>() {
          new Channel () {
              ChannelNumber = 1,
              MaterialSpindleName = "G-SPINDLE",
              LastSpindleNumber = 1,
          },
          new Channel () {
            ChannelNumber = 2,
            MaterialSpindleName = "UPPER-SPINDLE",
            LastSpindleNumber = 4,
          }
        });
      }
    }

    public override IDictionary<long, List<MCodeChannel>> MCodes
    {
      get
      {
        // InitializeMCodes runs only while m_MCodes is null. After that, the stored dictionary is
        // returned as is.
        return m_MCodes ?? (m_MCodes = InitializeMCodes());
      }
    }

    /// <summary>
    /// Les variables machine utilisées par les cycles (machine)
    /// </summary>
    public override IDictionary<int, double> MachineVariables
    {
      get
      {
        // InitMachineVariables runs only while the field is null. Later reads reuse its
        // dictionary.
        return m_MachineVariables ?? (m_MachineVariables = InitMachineVariables());
      }
    }

    public override IList<ToolsReferencePointGeometry> ToolsReferencePointGeometries
    {
      get
      {
        // One reference point per channel number, 1 and 2, each with all origins at zero.
        return m_ToolsReferencePointGeometries ?? (m_ToolsReferencePointGeometries = new List<ToolsReferencePointGeometry>() {
          new ToolsReferencePointGeometry() {
            OriginX = 0,
            OriginY = 0,
            OriginZ = 0,
            Channel = 1,
          },
          new ToolsReferencePointGeometry() {
            OriginX = 0,
            OriginY = 0,
            OriginZ = 0,
            Channel = 2,
          }
        });
      }
    }

    public override string MachineTreeFileName
    {
      get
      {
        // Returns null, not a file name, so no machine tree file is named for this machine.
        return null;
      }
    }

    public override double DefaultWorkingDiameterCAxis
    {
      get
      {
        // Zero for this machine. ToolCallTime below is likewise a fixed constant, 0.14.
        return 0;
      }
    }

    public override double ToolCallTime
    {
      get
      {
        return 0.14;
      }
    }
  }
}

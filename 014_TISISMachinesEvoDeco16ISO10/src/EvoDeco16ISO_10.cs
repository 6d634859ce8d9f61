/*
 * Describes one machine model as data, by overriding MachineBase properties: axes, spindles,
 * channels, tool systems, station positions with their drawing rectangles, presetter formula text,
 * synchronisation codes and fixed motion constants. Most collection properties build their content
 * on the first read and store it in an inherited backing field, so later reads return the same
 * objects and any change made to them stays. Entries point at each other by name or number: an
 * axis AssociateSpindleName names a spindle, a position ToolSystemIdentifier names a tool system,
 * and a default formula number names a PresetterFormula. The only logic is BushTypeRule,
 * registered under CS_REVERSE_5, which rewrites the reference and limit values of an axis handed
 * to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using Obnotec.TISIS.Common.License;
using Obnotec.TISIS.Common.Model;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.ArticleRules;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using static SolroTro.ServiceInterface.DataModel.MachineInfos;
using Axis = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis;
using Channel = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Channel;
using ToolsReferencePointGeometry = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.ToolsReferencePointGeometry;
using MCodeChannel = Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture.MCodeChannel;
using SynchronizedGroup = ISOTextEditor.Data.SynchronizedGroup;
using EnumSynchronizedCodeType = ISOTextEditor.Data.EnumSynchronizedCodeType;
using EnumAxisDirection = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisDirection;
using EnumAxisType = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisType;
using EnumSpindleType = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.EnumSpindleType;
using EvoDECO16_10ArticleRules = Obnotec.TISIS.Database.ArticleRules.EvoDECO16_10ArticleRules;
using FeaturesManagementBase = Obnotec.TISIS.ISOAnalyzer.Data.Features.FeaturesManagementBase;
using EvoDECO16_10 = Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO16_10.EvoDECO16ISO_10;
using Location = Obnotec.TISIS.Database.Model.Location;
using Spindle = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle;
using EvoDECO16_10Features = Obnotec.TISIS.ISOAnalyzer.Data.Features.EvoDECO16_10;

namespace TISIS.Machines.EvoDeco16ISO_10
{
   /// <summary>
   /// The MEF Export attribute lets a composition container find this class when it gathers
   /// IMachine implementations, so removing it hides the machine from whatever imports that
   /// contract. Apart from the configuration rule, the class is made of property overrides, and the
   /// only state it writes is the set of lazily filled backing fields inherited from MachineBase.
   /// </summary>
   [Export(typeof(IMachine))]
   public class EvoDeco16ISO_10 : MachineBase
   {
      #region Constructor

      /// <summary>
      /// Stays empty because each collection is built by its own getter on first access. MEF
      /// creates the export through a public parameterless constructor when no importing
      /// constructor is marked, so one has to remain if fields or setup are ever added here.
      /// </summary>
      public EvoDeco16ISO_10()
      {
      }

      #endregion Constructor

      #region Properties

      /// <summary>
      /// The null-coalescing assignment builds an EvoDECO16_10ArticleRules on the first read and
      /// returns the stored m_ArticleRules afterwards. A second instance is created only if
      /// something sets the field back to null.
      /// </summary>
      public override ArticleRulesBase ArticleRules => m_ArticleRules ??
                                                       (m_ArticleRules = new EvoDECO16_10ArticleRules());

      /// <summary>
      /// Structure de la machine
      /// </summary>
      public override IList<Axis> Axes => m_Axes ?? (m_Axes = new List<Axis>
      {
         #region 1er canal

         new Axis
         {
            // Axes holds 18 axes, grouped by PathNumber. Channel 1 has X, Y, Z, Cs1 and Cs2,
            // channel 2 has X, Y and Cs1, channel 3 has X, Z, Cs1 and Cs2, and channel 4 has X, Y,
            // Z, Cs1, Bs1 and Ys1. Names such as X_T1 repeat across channels, so in this list only
            // PathNumber tells them apart. On each Z axis LimitPositionMax is ReferenceMachine
            // plus 0.5, for example 232 gives 232.5. An axis AssociateSpindleName, where set,
            // names a spindle on the same path whose AssociateRotaryAxisName names this axis back,
            // for example Cs2 with SP1 and Cs1 with SP2.
            Type = EnumAxisType.Linear,
            IsProgrammable = true,
            Direction = EnumAxisDirection.Out,
            UsualName = "X",
            TableName = "X",
            Name = "X_T1",
            ReferenceProgram = 20.000,
            ReferenceMachine = 90.000,
            SecondReferenceMachine = 90.000,
            LimitPositionMin = 54.5,
            LimitPositionMax = 90.5,
            RapidFeedSpeed = 20000,
            IsDiameterAxis = true,
            PathNumber = 1,
            IncrementalName = "Z",
         },
         new Axis
         {
            Type = EnumAxisType.Linear,
            IsProgrammable = true,
            Direction = EnumAxisDirection.In,
            UsualName = "Y",
            TableName = "Y",
            Name = "Y_T1",
            ReferenceProgram = 0.000,
            ReferenceMachine = 0.000,
            SecondReferenceMachine = 0.000,
            LimitPositionMin = -3.5,
            LimitPositionMax = 155.5,
            RapidFeedSpeed = 20000,
            IsDiameterAxis = false,
            PathNumber = 1,
            IncrementalName = "W"
         },
         new Axis
         {
            Type = EnumAxisType.Linear,
            IsProgrammable = true,
            Direction = EnumAxisDirection.Forward,
            UsualName = "Z",
            TableName = "Z",
            Name = "Z_T1",
            ReferenceProgram = 0.000,
            ReferenceMachine = 232.000,
            SecondReferenceMachine = 42,
            LimitPositionMin = 41.5,
            LimitPositionMax = 232.5,
            RapidFeedSpeed = 20000,
            IsDiameterAxis = false,
            PathNumber = 1,
            IncrementalName = "U"
         },
         new Axis
         {
            Type = EnumAxisType.RotaryAxis,
            IsProgrammable = false,
            Direction = EnumAxisDirection.Clockwise,
            UsualName = "Cs1",
            TableName = "Cs1",
            Name = "C_T1",
            ReferenceProgram = 0.000,
            ReferenceMachine =  0.000,
            SecondReferenceMachine = 0.000,
            LimitPositionMin = 0.000,
            LimitPositionMax = 0.000,
            RapidFeedSpeed = 5760000,
            IsDiameterAxis = false,
            PathNumber = 1,
            IncrementalName = "",
            AssociateSpindleName = "SP2"
         },
         new Axis
         {
            Type = EnumAxisType.RotaryAxis,
            IsProgrammable = true,
            Direction = EnumAxisDirection.Indexed,
            UsualName = "Cs2",
            TableName = "Cs2",
            Name = "C1_T1",
            ReferenceProgram = 0.000,
            ReferenceMachine =  0.000,
            SecondReferenceMachine = 0.000,
            LimitPositionMin = 0.000,
            LimitPositionMax = 0.000,
            RapidFeedSpeed = 5760000,
            IsDiameterAxis = false,
            PathNumber = 1,
            IncrementalName = "",
            AssociateSpindleName = "SP1"
         },

         #endregion

         #region 2eme canal

         new Axis
         {
            Type = EnumAxisType.Linear,
            IsProgrammable = true,
            Direction = EnumAxisDirection.Out,
            UsualName = "X",
            TableName = "X",
            Name = "X_T1",
            ReferenceProgram = 20.000,
            ReferenceMachine = 90.000,
            SecondReferenceMachine = 90.000,
            LimitPositionMin = 54.5,
            LimitPositionMax = 90.5,
            RapidFeedSpeed = 20000,
            IsDiameterAxis = true,
            PathNumber = 2,
            IncrementalName = "Z",
         },
         new Axis
         {
            Type = EnumAxisType.Linear,
            IsProgrammable = true,
            Direction = EnumAxisDirection.In,
            UsualName = "Y",
            TableName = "Y",
            Name = "Y_T1",
            ReferenceProgram = 0.000,
            ReferenceMachine = 0.000,
            SecondReferenceMachine = 0.000,
            LimitPositionMin = -3.5,
            LimitPositionMax = 155.5,
            RapidFeedSpeed = 20000,
            IsDiameterAxis = false,
            PathNumber = 2,
            IncrementalName = "W"
         },
         new Axis
         {
            Type = EnumAxisType.RotaryAxis,
            IsProgrammable = false,
            Direction = EnumAxisDirection.Clockwise,
            UsualName = "Cs1",
            TableName = "Cs1",
            Name = "C_T1",
            ReferenceProgram = 0.000,
            ReferenceMachine =  0.000,
            SecondReferenceMachine = 0.000,
            LimitPositionMin = 0.000,
            LimitPositionMax = 0.000,
            RapidFeedSpeed = 5760000,
            IsDiameterAxis = false,
            PathNumber = 2,
            IncrementalName = "",
            AssociateSpindleName = "SP3"
         },
         #endregion

         #region 3eme canal

         new Axis
         {
            Type = EnumAxisType.Linear,
            IsProgrammable = true,
            Direction = EnumAxisDirection.Out,
            UsualName = "X",
            TableName = "X",
            Name = "X_T1",
            ReferenceProgram = 0.000,
            ReferenceMachine = -97.000,
            SecondReferenceMachine = -97.000,
            LimitPositionMin = -97.5,
            LimitPositionMax = 115.5,
            RapidFeedSpeed = 20000,
            IsDiameterAxis = true,
            PathNumber = 3,
            IncrementalName = "Z",
         },
         new Axis
         {
            Type = EnumAxisType.Linear,
            IsProgrammable = true,
            Direction = EnumAxisDirection.Forward,
            UsualName = "Z",
            TableName = "Z",
            Name = "Z_T1",
            ReferenceProgram = 0.000,
            ReferenceMachine = 285.000,
            SecondReferenceMachine = 285.000,
            LimitPositionMin = 124.5,
            LimitPositionMax = 285.5,
            RapidFeedSpeed = 20000,
            IsDiameterAxis = false,
            PathNumber = 3,
            IncrementalName = "U"
         },
         new Axis
         {
            Type = EnumAxisType.RotaryAxis,
            IsProgrammable = false,
            Direction = EnumAxisDirection.Clockwise,
            UsualName = "Cs1",
            TableName = "Cs1",
            Name = "C_T1",
            ReferenceProgram = 0.000,
            ReferenceMachine =  0.000,
            SecondReferenceMachine = 0.000,
            LimitPositionMin = 0.000,
            LimitPositionMax = 0.000,
            RapidFeedSpeed = 5760000,
            IsDiameterAxis = false,
            PathNumber = 3,
            IncrementalName = "",
            AssociateSpindleName = "SP5"
         },
         new Axis
         {
            Type = EnumAxisType.RotaryAxis,
            IsProgrammable = false,
            Direction = EnumAxisDirection.Indexed,
            UsualName = "Cs2",
            TableName = "Cs2",
            Name = "C1_T1",
            ReferenceProgram = 0.000,
            ReferenceMachine =  0.000,
            SecondReferenceMachine = 0.000,
            LimitPositionMin = 0.000,
            LimitPositionMax = 0.000,
            RapidFeedSpeed = 5760000,
            IsDiameterAxis = false,
            PathNumber = 3,
            IncrementalName = ""
         },

         #endregion

         #region 4eme canal

         new Axis
         {
            Type = EnumAxisType.Linear,
            IsProgrammable = true,
            Direction = EnumAxisDirection.Out,
            UsualName = "X",
            TableName = "X",
            Name = "X_T1",
            ReferenceProgram = 0.000,
            ReferenceMachine = 28.000,
            SecondReferenceMachine = 28.000,
            LimitPositionMin = -127.5,
            LimitPositionMax = 31.5,
            RapidFeedSpeed = 20000,
            IsDiameterAxis = true,
            PathNumber = 4,
            IncrementalName = "Z",
         },
         new Axis
         {
            Type = EnumAxisType.Linear,
            IsProgrammable = true,
            Direction = EnumAxisDirection.In,
            UsualName = "Y",
            TableName = "Y",
            Name = "Y_T1",
            ReferenceProgram = 0.000,
            ReferenceMachine = 296.000,
            SecondReferenceMachine = 296.000,
            LimitPositionMin = -1.5,
            LimitPositionMax = 299.5,
            RapidFeedSpeed = 20000,
            IsDiameterAxis = false,
            PathNumber = 4,
            IncrementalName = "W"
         },
         new Axis
         {
            Type = EnumAxisType.Linear,
            IsProgrammable = true,
            Direction = EnumAxisDirection.Forward,
            UsualName = "Z",
            TableName = "Z",
            Name = "Z_T1",
            ReferenceProgram = 0.000,
            ReferenceMachine = 185.000,
            SecondReferenceMachine = 185.000,
            LimitPositionMin = 24.5,
            LimitPositionMax = 185.5,
            RapidFeedSpeed = 20000,
            IsDiameterAxis = false,
            PathNumber = 4,
            IncrementalName = "U"
         },
         new Axis
         {
            Type = EnumAxisType.RotaryAxis,
            IsProgrammable = false,
            Direction = EnumAxisDirection.Clockwise,
            UsualName = "Cs1",
            TableName = "Cs1",
            Name = "C_T1",
            ReferenceProgram = 0.000,
            ReferenceMachine =  0.000,
            SecondReferenceMachine = 0.000,
            LimitPositionMin = 0.000,
            LimitPositionMax = 0.000,
            RapidFeedSpeed = 5760000,
            IsDiameterAxis = false,
            PathNumber = 4,
            IncrementalName = "",
            AssociateSpindleName = "SP4R"
         },
         new Axis
         {
            Type = EnumAxisType.Swivel,
            IsProgrammable = true,
            Direction = EnumAxisDirection.Side,
            UsualName = "Bs1",
            TableName = "Bs1",
            Name = "B_T4R",
            ReferenceProgram = 0.000,
            ReferenceMachine =  0.000,
            SecondReferenceMachine = 0.000,
            LimitPositionMin = 0.000,
            LimitPositionMax = 0.000,
            RapidFeedSpeed = 5760000,
            IsDiameterAxis = false,
            PathNumber = 4,
            IncrementalName = ""
         },
         new Axis
         {
            Type = EnumAxisType.RotaryAxis,
            IsProgrammable = true,
            Direction = EnumAxisDirection.Indexed,
            UsualName = "Ys1",
            TableName = "Ys1",
            Name = "C1_T1",
            ReferenceProgram = 0.000,
            ReferenceMachine =  0.000,
            SecondReferenceMachine = 0.000,
            LimitPositionMin = 0.000,
            LimitPositionMax = 0.000,
            RapidFeedSpeed = 5760000,
            IsDiameterAxis = false,
            PathNumber = 4,
            IncrementalName = "",
            AssociateSpindleName = "SP4"
         }

         #endregion
      });

      /// <summary>
      /// Cached in m_FeatureManagement on the first read. Language below passes this property on,
      /// so every Language object shares this one feature manager instance.
      /// </summary>
      public override FeaturesManagementBase FeatureManagement => m_FeatureManagement ??
                                                         (m_FeatureManagement = new EvoDECO16_10Features.FeaturesManagementEvoDECO16_10());

      /// <summary>
      /// A constant true. It is not derived from any of the collections in this class.
      /// </summary>
      public override bool IsExistingMachine => true;

      /// <summary>
      /// Unlike the collection properties, this getter has no backing field, so each read
      /// constructs a new EvoDECO16_10 language object. Only the FeatureManagement argument is
      /// shared between those objects. A caller that needs one stable instance has to keep the
      /// returned value itself.
      /// </summary>
      public override ILanguage Language => new EvoDECO16_10(4, FeatureManagement);

      /// <summary>
      /// Returns the SPECIAL licence option on every read. It does not depend on any other property
      /// of the machine.
      /// </summary>
      public override EnumLicenseOptions LicenseOption => EnumLicenseOptions.SPECIAL;

      #region Locations

      /// <summary>
      /// Twenty drawing rectangles, one per tool station: five for stations 11 to 15, five for 21
      /// to 25, four for 31 to 34, and three each for 41 to 43 and 51 to 53. Each entry's
      /// LocationDrawX, LocationDrawY, WidthRectangle and HeightRectangle repeat the XCorner,
      /// YCorner, Width and Height of the Position for the same station. For example,
      /// L_TOOLSYSTEM_41 at 30, 290 with size 390 by 140 matches station 41, so a layout change
      /// must be made in both lists.
      /// </summary>
      public override IList<Location> Locations => m_Locations ??
                                         (m_Locations = new List<Location>
                                                        {
                                                           new Location
                                                           {
                                                              // Within one group the rectangles stack downwards:
                                                              // each LocationDrawY is the previous one plus
                                                              // HeightRectangle, giving 21, 151, 281, 411 and 541
                                                              // for height 130, while X and size stay fixed. In
                                                              // the 41 and 51 groups the Y value falls as the
                                                              // station number rises (290, 150, 10), in line with
                                                              // their reversed DisplayPosition. References for the
                                                              // first group end in 1 to 5, although its stations
                                                              // are 11 to 15.
                                                              LocationReference = "L_TOOLSYSTEM_1",
                                                              LocationDescription = "Channel 1 Stations 11 - 15",
                                                              LocationDrawX = 162,
                                                              LocationDrawY = 21,
                                                              WidthRectangle = 338,
                                                              HeightRectangle = 130
                                                           },
                                                           new Location
                                                           {
                                                              LocationReference = "L_TOOLSYSTEM_2",
                                                              LocationDescription = "Channel 2 Stations 11 - 15",
                                                              LocationDrawX = 162,
                                                              LocationDrawY = 151,
                                                              WidthRectangle = 338,
                                                              HeightRectangle = 130
                                                           },
                                                           new Location
                                                           {
                                                              LocationReference = "L_TOOLSYSTEM_3",
                                                              LocationDescription = "Channel 3 Stations 11 - 15",
                                                              LocationDrawX = 162,
                                                              LocationDrawY = 281,
                                                              WidthRectangle = 338,
                                                              HeightRectangle = 130
                                                           },
                                                           new Location
                                                           {
                                                              LocationReference = "L_TOOLSYSTEM_4",
                                                              LocationDescription = "Channel 4 Stations 11 - 15",
                                                              LocationDrawX = 162,
                                                              LocationDrawY = 411,
                                                              WidthRectangle = 338,
                                                              HeightRectangle = 130
                                                           },
                                                           new Location
                                                           {
                                                              LocationReference = "L_TOOLSYSTEM_5",
                                                              LocationDescription = "Channel 5 Stations 11 - 15",
                                                              LocationDrawX = 162,
                                                              LocationDrawY = 541,
                                                              WidthRectangle = 338,
                                                              HeightRectangle = 130
                                                           },
                                                           new Location
                                                           {
                                                              LocationReference = "L_TOOLSYSTEM_21",
                                                              LocationDescription = "Channel 1 Stations 21,22,23,24,25",
                                                              LocationDrawX = 72,
                                                              LocationDrawY = 30,
                                                              WidthRectangle = 390,
                                                              HeightRectangle = 148
                                                           },
                                                           new Location
                                                           {
                                                              LocationReference = "L_TOOLSYSTEM_22",
                                                              LocationDescription = "Channel 2 Stations 21,22,23,24,25",
                                                              LocationDrawX = 72,
                                                              LocationDrawY = 178,
                                                              WidthRectangle = 390,
                                                              HeightRectangle = 148
                                                           },
                                                           new Location
                                                           {
                                                              LocationReference = "L_TOOLSYSTEM_23",
                                                              LocationDescription = "Channel 3 Stations 21,22,23,24,25",
                                                              LocationDrawX = 72,
                                                              LocationDrawY = 326,
                                                              WidthRectangle = 390,
                                                              HeightRectangle = 148
                                                           },
                                                           new Location
                                                           {
                                                              LocationReference = "L_TOOLSYSTEM_24",
                                                              LocationDescription = "Channel 4 Stations 21,22,23,24,25",
                                                              LocationDrawX = 72,
                                                              LocationDrawY = 474,
                                                              WidthRectangle = 390,
                                                              HeightRectangle = 148
                                                           },
                                                           new Location
                                                           {
                                                              LocationReference = "L_TOOLSYSTEM_25",
                                                              LocationDescription = "Channel 5 Stations 21,22,23,24,25",
                                                              LocationDrawX = 72,
                                                              LocationDrawY = 622,
                                                              WidthRectangle = 390,
                                                              HeightRectangle = 148
                                                           },
                                                           new Location
                                                           {
                                                              LocationReference = "L_TOOLSYSTEM_31",
                                                              LocationDescription = "Channel 1 Stations 31,32,33,34",
                                                              LocationDrawX = 100,
                                                              LocationDrawY = 28,
                                                              WidthRectangle = 540,
                                                              HeightRectangle = 234
                                                           },
                                                           new Location
                                                           {
                                                              LocationReference = "L_TOOLSYSTEM_32",
                                                              LocationDescription = "Channel 2 Stations 31,32,33,34",
                                                              LocationDrawX = 100,
                                                              LocationDrawY = 262,
                                                              WidthRectangle = 540,
                                                              HeightRectangle = 234
                                                           },
                                                           new Location
                                                           {
                                                              LocationReference = "L_TOOLSYSTEM_33",
                                                              LocationDescription = "Channel 3 Stations 31,32,33,34",
                                                              LocationDrawX = 100,
                                                              LocationDrawY = 496,
                                                              WidthRectangle = 540,
                                                              HeightRectangle = 234
                                                           },
                                                           new Location
                                                           {
                                                              LocationReference = "L_TOOLSYSTEM_34",
                                                              LocationDescription = "Channel 5 Stations 31,32,33,34",
                                                              LocationDrawX = 100,
                                                              LocationDrawY = 730,
                                                              WidthRectangle = 540,
                                                              HeightRectangle = 234
                                                           },
                                                           new Location
                                                           {
                                                              LocationReference = "L_TOOLSYSTEM_41",
                                                              LocationDescription = "Channel 1 Stations 41,42,43",
                                                              LocationDrawX = 30,
                                                              LocationDrawY = 290,
                                                              WidthRectangle = 390,
                                                              HeightRectangle = 140
                                                           },
                                                           new Location
                                                           {
                                                              LocationReference = "L_TOOLSYSTEM_42",
                                                              LocationDescription = "Channel 3 Stations 41,42,43",
                                                              LocationDrawX = 30,
                                                              LocationDrawY = 150,
                                                              WidthRectangle = 390,
                                                              HeightRectangle = 140
                                                           },
                                                           new Location
                                                           {
                                                              LocationReference = "L_TOOLSYSTEM_43",
                                                              LocationDescription = "Channel 4 Stations 41,42,43",
                                                              LocationDrawX = 30,
                                                              LocationDrawY = 10,
                                                              WidthRectangle = 390,
                                                              HeightRectangle = 140
                                                           },
                                                           new Location
                                                           {
                                                              LocationReference = "L_TOOLSYSTEM_51",
                                                              LocationDescription = "Channel 1 Stations 51,52,53",
                                                              LocationDrawX = 15,
                                                              LocationDrawY = 350,
                                                              WidthRectangle = 460,
                                                              HeightRectangle = 174
                                                           },
                                                           new Location
                                                           {
                                                              LocationReference = "L_TOOLSYSTEM_52",
                                                              LocationDescription = "Channel 3 Stations 51,52,53",
                                                              LocationDrawX = 15,
                                                              LocationDrawY = 176,
                                                              WidthRectangle = 460,
                                                              HeightRectangle = 174
                                                           },
                                                           new Location
                                                           {
                                                              LocationReference = "L_TOOLSYSTEM_53",
                                                              LocationDescription = "Channel 4 Stations 51,52,53",
                                                              LocationDrawX = 15,
                                                              LocationDrawY = 2,
                                                              WidthRectangle = 460,
                                                              HeightRectangle = 174
                                                           }
                                                        });

      #endregion

      /// <summary>
      /// Fonctionnalités disponible sur la machine
      /// </summary>
      public override IDictionary<EnumFunctionalitiesType, bool> MachineFunctionalities => m_MachineFunctionalities ??
                                                                                 (m_MachineFunctionalities =
                                                                                 new Dictionary<EnumFunctionalitiesType, bool>
                                                                                 {
                                                                                    { EnumFunctionalitiesType.BARGUIDE, true },
                                                                                    { EnumFunctionalitiesType.ARTICLESETUP, true }
                                                                                 });

      #region MachineParameters

      /// <summary>
      /// Parameters are key and string-value pairs, cached after the first read. The three
      /// CHANNEL_n_MATERIAL_SPINDLENAME entries all name SP1, the same spindle that the Channels
      /// list gives as MaterialSpindleName for channels 1 to 3. Changing the material spindle in
      /// one place without the other leaves the two descriptions out of step.
      /// </summary>
      public override IList<MachineParameter> MachineParameters => m_MachineParameters ??
          (m_MachineParameters = new List<MachineParameter>
          {
             new MachineParameter
             {
                // Goes with the BARGUIDE functionality switched on in MachineFunctionalities. The
                // diameter is stored as the text "6" rather than a number, so whoever reads it
                // gets a string.
                Key = "STANDARD_BARGUIDE_DIAMETER", Value = "6"
             },

             new MachineParameter
             {
                Key = "CHANNEL_1_MATERIAL_SPINDLENAME", Value = "SP1"
             },

             new MachineParameter
             {
                Key = "CHANNEL_2_MATERIAL_SPINDLENAME", Value = "SP1"
             },

             new MachineParameter
             {
                Key = "CHANNEL_3_MATERIAL_SPINDLENAME", Value = "SP1"
             }
          });
      #endregion

      /// <summary>
      /// Description de la position d'outils
      /// </summary>
      public override IList<Position> Positions => m_Positions ??
                                          (m_Positions =
                                          new List<Position>
                                          {
                                             #region Station group 1

                                             new Position
                                             {
                                                // Each Position belongs to the ToolSystem whose
                                                // Identifier equals ToolSystemIdentifier (1 to 5),
                                                // and Number is the station number. In groups 1 and
                                                // 2 MachineCoordinateY rises by 38 per station, and
                                                // the millimetre value in Description equals 151.5
                                                // minus MachineCoordinateY: station 13 has Y 76 and
                                                // reads 75.5 mm, and station 15 has Y 152 and reads
                                                // -0.5 mm. Group 3 steps MachineCoordinateX by 76
                                                // instead. Groups 4 and 5 step Y by 38 from 220 with
                                                // fixed X and Z, and they number DisplayPosition 3,
                                                // 2, 1.
                                                ToolSystemIdentifier = 1,
                                                Number = 11,
                                                Description = "Front station 11 at 151.5 mm (Or Front station 31)",
                                                DisplayPosition = 1,
                                                Height = 130,
                                                Width = 338,
                                                YCorner = 21,
                                                XCorner = 162,
                                                MachineCoordinateX = 0.000,
                                                MachineCoordinateY = 0.000,
                                                MachineCoordinateZ = 0.000
                                             },

                                             new Position
                                             {
                                                ToolSystemIdentifier = 1,
                                                Number = 12,
                                                Description = "Front station 12 at 113.5 mm (Or Front station 32)",
                                                DisplayPosition = 2,
                                                Height = 130,
                                                Width = 338,
                                                YCorner = 151,
                                                XCorner = 162,
                                                MachineCoordinateX = 0.000,
                                                MachineCoordinateY = 38.000,
                                                MachineCoordinateZ = 0.000
                                             },

                                             new Position
                                             {
                                                ToolSystemIdentifier = 1,
                                                Number = 13,
                                                Description = "Front station 13 at 75.5 mm (Or Front station 33)",
                                                DisplayPosition = 3,
                                                Height = 130,
                                                Width = 338,
                                                YCorner = 281,
                                                XCorner = 162,
                                                MachineCoordinateX = 0.000,
                                                MachineCoordinateY = 76.000,
                                                MachineCoordinateZ = 0.000
                                             },

                                             new Position
                                             {
                                                ToolSystemIdentifier = 1,
                                                Number = 14,
                                                Description = "Front station 14 at 37.5 mm (Or Front station 34)",
                                                DisplayPosition = 4,
                                                Height = 130,
                                                Width = 338,
                                                YCorner = 411,
                                                XCorner = 162,
                                                MachineCoordinateX = 0.000,
                                                MachineCoordinateY = 114.000,
                                                MachineCoordinateZ = 0.000
                                             },

                                             new Position
                                             {
                                                ToolSystemIdentifier = 1,
                                                Number = 15,
                                                Description = "Front station 15 at - 0.5 mm",
                                                DisplayPosition = 5,
                                                Height = 130,
                                                Width = 338,
                                                YCorner = 541,
                                                XCorner = 162,
                                                MachineCoordinateX = 0.000,
                                                MachineCoordinateY = 152.000,
                                                MachineCoordinateZ = 0.000
                                             },

                                             #endregion

                                             #region Station group 2

                                             new Position
                                             {
                                                ToolSystemIdentifier = 2,
                                                Number = 21,
                                                Description = "Rear station 21 at 151.5 mm (Or Rear station 51)",
                                                DisplayPosition = 1,
                                                Height = 148,
                                                Width = 390,
                                                YCorner = 30,
                                                XCorner = 72,
                                                MachineCoordinateX = 0.000,
                                                MachineCoordinateY = 0.000,
                                                MachineCoordinateZ = 0.000
                                             },

                                             new Position
                                             {
                                                ToolSystemIdentifier = 2,
                                                Number = 22,
                                                Description = "Rear station 22 at 113.5 mm (Or Rear station 52)",
                                                DisplayPosition = 2,
                                                Height = 148,
                                                Width = 390,
                                                YCorner = 178,
                                                XCorner = 72,
                                                MachineCoordinateX = 0.000,
                                                MachineCoordinateY = 38.000,
                                                MachineCoordinateZ = 0.000
                                             },

                                             new Position
                                             {
                                                ToolSystemIdentifier = 2,
                                                Number = 23,
                                                Description = "Rear station 23 at 75.5 mm (Or Rear station 53)",
                                                DisplayPosition = 3,
                                                Height = 148,
                                                Width = 390,
                                                YCorner = 326,
                                                XCorner = 72,
                                                MachineCoordinateX = 0.000,
                                                MachineCoordinateY = 76.000,
                                                MachineCoordinateZ = 0.000
                                             },

                                             new Position
                                             {
                                                ToolSystemIdentifier = 2,
                                                Number = 24,
                                                Description = "Rear station 24 at 37.5 mm",
                                                DisplayPosition = 4,
                                                Height = 148,
                                                Width = 390,
                                                YCorner = 474,
                                                XCorner = 72,
                                                MachineCoordinateX = 0.000,
                                                MachineCoordinateY = 114.000,
                                                MachineCoordinateZ = 0.000
                                             },

                                             new Position
                                             {
                                                ToolSystemIdentifier = 2,
                                                Number = 25,
                                                Description = "Rear station 25 at -0.5 mm",
                                                DisplayPosition = 5,
                                                Height = 148,
                                                Width = 390,
                                                YCorner = 622,
                                                XCorner = 72,
                                                MachineCoordinateX = 0.000,
                                                MachineCoordinateY = 152.000,
                                                MachineCoordinateZ = 0.000
                                             },

                                             #endregion Station group 2

                                             #region Station group 3

                                             new Position
                                             {
                                                ToolSystemIdentifier = 3,
                                                Number = 31,
                                                Description = "Front station 11 at 151.5 mm (Or Front station 31)",
                                                DisplayPosition = 1,
                                                Height = 234,
                                                Width = 540,
                                                YCorner = 28,
                                                XCorner = 100,
                                                MachineCoordinateX = 0.000,
                                                MachineCoordinateY = 0.000,
                                                MachineCoordinateZ = 0.000
                                             },

                                             new Position
                                             {
                                                ToolSystemIdentifier = 3,
                                                Number = 32,
                                                Description = "Rear station 12 at 113.5 mm (Or Front station 32)",
                                                DisplayPosition = 2,
                                                Height = 234,
                                                Width = 540,
                                                YCorner = 262,
                                                XCorner = 100,
                                                MachineCoordinateX = 76.000,
                                                MachineCoordinateY = 0.000,
                                                MachineCoordinateZ = 0.000
                                             },

                                             new Position
                                             {
                                                ToolSystemIdentifier = 3,
                                                Number = 33,
                                                Description = "Rear station 13 at 75.5 mm (Or Front station 33)",
                                                DisplayPosition = 3,
                                                Height = 234,
                                                Width = 540,
                                                YCorner = 496,
                                                XCorner = 100,
                                                MachineCoordinateX = 152.000,
                                                MachineCoordinateY = 0.000,
                                                MachineCoordinateZ = 0.000
                                             },

                                             new Position
                                             {
                                                ToolSystemIdentifier = 3,
                                                Number = 34,
                                                Description = "Rear station 13 at 75.5 mm (Or Front station 33)",
                                                DisplayPosition = 4,
                                                Height = 234,
                                                Width = 540,
                                                YCorner = 730,
                                                XCorner = 100,
                                                MachineCoordinateX = 228.000,
                                                MachineCoordinateY = 0.000,
                                                MachineCoordinateZ = 0.000
                                             },

                                             #endregion

                                             #region Station group 4

                                             new Position
                                             {
                                                ToolSystemIdentifier = 4,
                                                Number = 41,
                                                Description = "Sub spindle front station 41",
                                                DisplayPosition = 3,
                                                Height = 140,
                                                Width = 390,
                                                YCorner = 290,
                                                XCorner = 30,
                                                MachineCoordinateX = 0.000,
                                                MachineCoordinateY = 220.000,
                                                MachineCoordinateZ = -25.000
                                             },

                                             new Position
                                             {
                                                ToolSystemIdentifier = 4,
                                                Number = 42,
                                                Description = "Sub spindle front station 42",
                                                DisplayPosition = 2,
                                                Height = 140,
                                                Width = 390,
                                                YCorner = 150,
                                                XCorner = 30,
                                                MachineCoordinateX = 0.000,
                                                MachineCoordinateY = 258.000,
                                                MachineCoordinateZ = -25.000
                                             },

                                             new Position
                                             {
                                                ToolSystemIdentifier = 4,
                                                Number = 43,
                                                Description = "Sub spindle front station 43",
                                                DisplayPosition = 1,
                                                Height = 140,
                                                Width = 390,
                                                YCorner = 10,
                                                XCorner = 30,
                                                MachineCoordinateX = 0.000,
                                                MachineCoordinateY = 296.000,
                                                MachineCoordinateZ = -25.000
                                             },

                                             #endregion Station group 4

                                             #region Station group 5

                                             new Position
                                             {
                                                ToolSystemIdentifier = 5,
                                                Number = 51,
                                                Description = "Sub spindle rear station 51",
                                                DisplayPosition = 3,
                                                Height = 174,
                                                Width = 460,
                                                YCorner = 350,
                                                XCorner = 15,
                                                MachineCoordinateX = -124.000,
                                                MachineCoordinateY = 220.000,
                                                MachineCoordinateZ = 52.000
                                             },

                                             new Position
                                             {
                                                ToolSystemIdentifier = 5,
                                                Number = 52,
                                                Description = "Sub spindle rear station 52",
                                                DisplayPosition = 2,
                                                Height = 174,
                                                Width = 460,
                                                YCorner = 176,
                                                XCorner = 15,
                                                MachineCoordinateX = -124.000,
                                                MachineCoordinateY = 258.000,
                                                MachineCoordinateZ = 52.000
                                             },

                                             new Position
                                             {
                                                ToolSystemIdentifier = 5,
                                                Number = 53,
                                                Description = "Sub spindle rear station 53",
                                                DisplayPosition = 1,
                                                Height = 174,
                                                Width = 460,
                                                YCorner = 2,
                                                XCorner = 15,
                                                MachineCoordinateX = -124.000,
                                                MachineCoordinateY = 296.000,
                                                MachineCoordinateZ = 52.000
                                             }

                                             #endregion
                                          });

      /// <summary>
      /// Six formula records, Numbers 0 to 5, stored only as text; nothing in this class evaluates
      /// them. Formula defines PRESETTERVALUE from the bracketed position terms, and Label carries
      /// its right-hand side for display. InverseFormula holds three lines separated by \n, in the
      /// order X position, Y position, Z position. Tool systems choose their default X, Y and Z
      /// formula by this Number, so renumbering an entry silently changes which formula they get.
      /// </summary>
      public override IList<PresetterFormula> PresetterFormulas => m_PresetterFormulas ?? (m_PresetterFormulas =
                                                  new List<PresetterFormula>
                                                  {
                                                     #region canal 1

                                                     new PresetterFormula
                                                     {
                                                        // Formula 0 is linear in the three positions. With
                                                        // [X position] = 1 and the other two at 0 it reduces
                                                        // to PRESETTERVALUE = 2*X, and with only [Z
                                                        // position] = 1 it reduces to -Z. Formulas 1 and 2
                                                        // share their X and Y parts and differ only in the
                                                        // last term: 1 subtracts (Z0*[Z position] + Z*[Z
                                                        // type] + 232.000*[Z position]), while 2 adds (Z0*[Z
                                                        // position] + Z*[Z type]). The canal regions are
                                                        // labels only; tool system 4, on path 4, defaults to
                                                        // formula 5 from the canal 3 region.
                                                        Number = 0,
                                                        Formula =
                                                           "PRESETTERVALUE = (2*X) * [X position] + 2*Y * [Y position] - Z * [Z position]",
                                                        InverseFormula =
                                                           "X position = (PRESETTERVALUE - 2*Y * [Y position] - 2*D * [D position] + Z * [Z position]) / (2*X)\n" +
                                                           "Y position = (PRESETTERVALUE - 2*X * [X position] - 2*D * [D position] + Z * [Z position]) / (2*Y)\n" +
                                                           "Z position = (2*X * [X position] + 2*Y * [Y position] - 2*D * [D position] - PRESETTERVALUE) / Z",
                                                        Label = "2*X * [X position] + 2*Y * [Y position] - Z * [Z position]",
                                                        Description = ""
                                                     },
                                                     new PresetterFormula
                                                     {
                                                        Number = 1,
                                                        Formula =
                                                           "PRESETTERVALUE = ((2*X) * [X position] - 454.000) + (2*Y * [Y position] + 3.500 - [Y type] * Y0) - (Z0 * [Z position] + Z * [Z type] + 232.000*[Z position])",
                                                        InverseFormula =
                                                           "X position = ((PRESETTERVALUE - 454.000 - 2*Y * [Y position] - 3.500 + [Y type] * Y0 + (Z0 * [Z position] + Z * [Z type] + 232.000*[Z position])) / (2*X))\n" +
                                                           "Y position = ((PRESETTERVALUE - (2*X * [X position] - 454.000) + [Y type] * Y0 + (Z0 * [Z position] + Z * [Z type] + 232.000*[Z position]) - 3.500) / (2*Y))\n" +
                                                           "Z position = ((PRESETTERVALUE - 2*X * [X position] + 454.000 - 2*Y * [Y position] - 3.500 + [Y type] * Y0 - Z * [Z type] - 232.000*[Z position]) / Z0)",
                                                        Label =
                                                           "(2*X * [X position] - 454.000) + (2*Y * [Y position] + 3.500 - [Y type] * Y0) - (Z0 * [Z position] + Z * [Z type] + 232.000*[Z position])",
                                                        Description = ""
                                                     },
                                                     new PresetterFormula {
                                                        Number = 2,
                                                        Formula =
                                                           "PRESETTERVALUE = ((2*X) * [X position] - 454.000) + (2*Y * [Y position] + 3.500 - [Y type] * Y0) + ((Z0 * [Z position] + Z * [Z type]))",
                                                        InverseFormula =
                                                           "X position = ((PRESETTERVALUE - 454.000 - 2*Y * [Y position] - 3.500 + [Y type] * Y0 - (Z0 * [Z position] + Z * [Z type])) / (2*X))\n" +
                                                           "Y position = ((PRESETTERVALUE - (2*X * [X position] - 454.000) + [Y type] * Y0 - (Z0 * [Z position] + Z * [Z type]) - 3.500) / (2*Y))\n" +
                                                           "Z position = ((PRESETTERVALUE - 2*X * [X position] + 454.000 - 2*Y * [Y position] - 3.500 + [Y type] * Y0 - Z * [Z type]) / Z0)",
                                                        Label =
                                                           "(2*X * [X position] - 454.000) + (2*Y * [Y position] + 3.500 - [Y type] * Y0) + ((Z0 * [Z position] + Z * [Z type]))",
                                                        Description = ""
                                                     },
                                                     #endregion

                                                     #region canal 2

                                                     new PresetterFormula
                                                     {
                                                        Number = 3,
                                                        Formula =
                                                           "PRESETTERVALUE = ((2*X) * [X position] + 456.000) + (2*Y * [Y position] - 3.500 - [Y type] * Y0) - (Z0 * [Z position])",
                                                        InverseFormula =
                                                           "X position = ((PRESETTERVALUE - 456.000 - 2*Y * [Y position] + 3.500 + [Y type] * Y0 + (Z0 * [Z position])) / (2*X))\n" +
                                                           "Y position = ((PRESETTERVALUE - (2*X * [X position] + 456.000) + [Y type] * Y0 + (Z0 * [Z position]) + 3.500) / (2*Y))\n" +
                                                           "Z position = ((PRESETTERVALUE - 2*X * [X position] - 456.000 - 2*Y * [Y position] + 3.500 + [Y type] * Y0) / Z0)",
                                                        Label =
                                                           "(2*X * [X position] + 456.000) + (2*Y * [Y position] - 3.500 - [Y type] * Y0) - (Z0 * [Z position])",
                                                        Description = ""
                                                     },
                                                     new PresetterFormula
                                                     {
                                                        Number = 4,
                                                        Formula =
					                                          "PRESETTERVALUE = ((2*X) * [X position] + 1.370) + (2*Y * [Y position] + 380.000 - Y0) - (Y * [Y type] + Z0 * [Z position] - 166.000)",
                                                        InverseFormula =
                                                           "X position = ((PRESETTERVALUE - 1.370 - 2*Y * [Y position] - 380.000 + Y0 + (Y * [Y type] + Z0 * [Z position] - 166.000)) / (2*X))\n" +
                                                           "Y position = ((PRESETTERVALUE - (2*X * [X position] + 1.370) + Y0 + (Y * [Y type] + Z0 * [Z position] - 166.000) - 380.000) / (2*Y))\n" +
                                                           "Z position = ((PRESETTERVALUE - 2*X * [X position] - 1.370 - 2*Y * [Y position] - 380.000 + Y0 - Y * [Y type] + 166.000) / Z0)",
                                                        Label =
                                                           "(2*X * [X position] + 1.370) + (2*Y * [Y position] + 380.000 - Y0) - (Y * [Y type] + Z0 * [Z position] - 166.000)",
                                                        Description = ""
                                                     },
                                                     #endregion

                                                     #region canal 3

                                                     new PresetterFormula
                                                     {
                                                        Number = 5,
                                                        Formula =
						                                    "PRESETTERVALUE = ((2*X) * [X position] + 1.370) + (2*Y * [Y position] - 87.000) - (Y * [Y type] + Z0 * [Z position] - 166.000)",
                                                        InverseFormula =
                                                           "X position = ((PRESETTERVALUE - 1.370 - 2*Y * [Y position] + 87.000 + (Y * [Y type] + Z0 * [Z position] - 166.000)) / (2*X))\n" +
                                                           "Y position = ((PRESETTERVALUE - (2*X * [X position] + 1.370) + (Y * [Y type] + Z0 * [Z position] - 166.000) + 87.000) / (2*Y))\n" +
                                                           "Z position = ((PRESETTERVALUE - 2*X * [X position] - 1.370 - 2*Y * [Y position] + 87.000 - Y * [Y type] + 166.000) / Z0)",
                                                        Label =
                                                           "(2*X * [X position] + 1.370) + (2*Y * [Y position] - 87.000) - (Y * [Y type] + Z0 * [Z position] - 166.000)",
                                                        Description = ""
                                                     }

                                                     #endregion
                                                  });
      /// <summary>
      /// Description des groupes de broches
      /// </summary>
      public override IList<Spindle> Spindles => m_Spindles ?? (m_Spindles =
                                             new List<Spindle>
                                             {
                                                new Spindle
                                                {
                                                   // Six spindles. SP1 and SP4 are of type Rotary,
                                                   // range -12000 to 12000, with Numbers 1 and 4, which
                                                   // are the LastSpindleNumber values in Channels. SP2,
                                                   // SP3, SP5 and SP4R are of type Feedrate, limited to
                                                   // -8000 to 8000, numbered 11, 21, 31 and 41 on paths
                                                   // 1 to 4. AssociateRotaryAxisName gives an axis
                                                   // UsualName on the same path, and that axis names
                                                   // the spindle back, for example SP1 to Cs2 and SP4
                                                   // to Ys1. Renaming either side needs the other
                                                   // changed too.
                                                   UsualName = "SP1",
                                                   Name = "SP1",
                                                   SpindleTableName = "SP1",
                                                   MinimumRotationSpeed = -12000,
                                                   MaximumRotationSpeed = 12000,
                                                   Number = 1,
                                                   PathNumber = 1,
                                                   AssociateRotaryAxisName = "Cs2",
                                                   SpindleType = EnumSpindleType.Rotary
                                                },

                                                   new Spindle
                                                   {
                                                      UsualName =  "SP2",
                                                      Name = "SP2",
                                                      SpindleTableName = "SP2",
                                                      MinimumRotationSpeed = -8000,
                                                      MaximumRotationSpeed = 8000,
                                                      Number = 11,
                                                      PathNumber = 1,
                                                      AssociateRotaryAxisName = "Cs1",
                                                      SpindleType = EnumSpindleType.Feedrate,
                                                   },

                                                   new Spindle
                                                   {
                                                      UsualName = "SP3",
                                                      Name = "SP3",
                                                      SpindleTableName = "SP3",
                                                      MinimumRotationSpeed = -8000,
                                                      MaximumRotationSpeed = 8000,
                                                      Number = 21,
                                                      PathNumber = 2,
                                                      AssociateRotaryAxisName = "Cs1",
                                                      SpindleType = EnumSpindleType.Feedrate,
                                                   },

                                                   new Spindle
                                                   {
                                                      UsualName = "SP5",
                                                      Name = "SP5",
                                                      SpindleTableName = "SP5",
                                                      MinimumRotationSpeed = -8000,
                                                      MaximumRotationSpeed = 8000,
                                                      Number = 31,
                                                      PathNumber = 3,
                                                      AssociateRotaryAxisName = "Cs1",
                                                      SpindleType = EnumSpindleType.Feedrate,
                                                   },

                                                   new Spindle
                                                   {
                                                      UsualName = "SP4R",
                                                      Name = "SP4R",
                                                      SpindleTableName = "SP4R",
                                                      MinimumRotationSpeed = -8000,
                                                      MaximumRotationSpeed = 8000,
                                                      Number = 41,
                                                      PathNumber = 4,
                                                      AssociateRotaryAxisName = "Cs1",
                                                      SpindleType = EnumSpindleType.Feedrate,
                                                   },

                                                   new Spindle
                                                   {
                                                      UsualName = "SP4",
                                                      Name = "SP4",
                                                      SpindleTableName = "SP4",
                                                      MinimumRotationSpeed = -12000,
                                                      MaximumRotationSpeed = 12000,
                                                      Number = 4,
                                                      PathNumber = 4,
                                                      AssociateRotaryAxisName = "Ys1",
                                                      SpindleType = EnumSpindleType.Rotary,
                                                   },
                                             });

      /// <summary>
      /// Two groups, each holding one code for each of paths 1 to 4, matching the four entries of
      /// Channels. Every code inside a group has the same text, which is the state SameCode = true
      /// describes. Both groups use the SYNCHROM type and set SynchroStepEnd. The list is built
      /// once and cached like the other collections, so edits to the ObservableCollection instances
      /// persist between reads.
      /// </summary>
      public override IList<SynchronizedGroup> SynchronizedGroups
          => m_SynchronizedGroups ?? (m_SynchronizedGroups =
                                         new List<SynchronizedGroup>
                                         {
                                             new SynchronizedGroup
                                             {
                                                 // The SYNCHRO group sets CanRenumber false, while
                                                 // the SYN_MN group below sets it true; that flag and
                                                 // the code text are the only differences between the
                                                 // two groups.
                                                 CanRenumber = false,
                                                 SameCode = true,
                                                 SynchronizedType = EnumSynchronizedCodeType.SYNCHROM,
                                                 SynchroStepEnd = true,
                                                 SynchronizedCodes = new System.Collections.ObjectModel.ObservableCollection<ISOTextEditor.Data.SynchronizedCode>()
                                                 {
                                                     new ISOTextEditor.Data.SynchronizedCode(){PathNumber = 1, Code ="SYNCHRO"},
                                                     new ISOTextEditor.Data.SynchronizedCode(){PathNumber = 2, Code ="SYNCHRO"},
                                                     new ISOTextEditor.Data.SynchronizedCode(){PathNumber = 3, Code ="SYNCHRO"},
                                                     new ISOTextEditor.Data.SynchronizedCode(){PathNumber = 4, Code ="SYNCHRO"},
                                                 }
                                             },
                                             new SynchronizedGroup
                                             {
                                                 CanRenumber = true,
                                                 SameCode = true,
                                                 SynchronizedType = EnumSynchronizedCodeType.SYNCHROM,
                                                 SynchroStepEnd = true,
                                                 SynchronizedCodes = new System.Collections.ObjectModel.ObservableCollection<ISOTextEditor.Data.SynchronizedCode>()
                                                 {
                                                     new ISOTextEditor.Data.SynchronizedCode(){PathNumber = 1, Code ="SYN_MN"},
                                                     new ISOTextEditor.Data.SynchronizedCode(){PathNumber = 2, Code ="SYN_MN"},
                                                     new ISOTextEditor.Data.SynchronizedCode(){PathNumber = 3, Code ="SYN_MN"},
                                                     new ISOTextEditor.Data.SynchronizedCode(){PathNumber = 4, Code ="SYN_MN"},
                                                 }
                                             },
                                         });

      /// <summary>
      /// Description des postes
      /// </summary>
      public override IList<ToolSystem> ToolSystems => m_ToolSystems ?? (m_ToolSystems =
                                             new List<ToolSystem>
                                                       {
                                                          new ToolSystem
                                                          {
                                                             // Five fixed tool systems, Identifiers 1 to 5,
                                                             // matching the ToolSystemIdentifier values of the
                                                             // Positions, on paths 1, 2, 3, 4 and 4. Identifiers
                                                             // 4 and 5 share DisplayGroup 4 and are ordered by
                                                             // DisplayPosition 2 and 1. Each
                                                             // DefaultPresetter*FormulaNumber refers to a
                                                             // PresetterFormula Number; the values used, 0 to 5,
                                                             // all exist, and tool system 1 takes formula 1 for X
                                                             // and 0 for Y and Z. ImagePath uses the WPF
                                                             // AssemblyName;component/path form, so the images
                                                             // resolve only while they stay resources of this
                                                             // assembly.
                                                             Identifier = 1,
                                                             Type = EnumToolSystemType.Fixed,
                                                             DisplayGroup = 1,
                                                             DisplayPosition = 1,
                                                             ImagePath =
                                                                "TISIS.Machines.EvoDeco16ISO_10;component/ToolSystems/ToolSystem1.gif",
                                                             Description = "Tool system 1 : front stations 11 - 15",
                                                             PathNumber = 1,
                                                             DefaultPresetterXFormulaNumber = 1,
                                                             DefaultPresetterYFormulaNumber = 0,
                                                             DefaultPresetterZFormulaNumber = 0
                                                          },

                                                          new ToolSystem
                                                          {
                                                             Identifier = 2,
                                                             Type = EnumToolSystemType.Fixed,
                                                             DisplayGroup = 2,
                                                             DisplayPosition = 1,
                                                             ImagePath =
                                                                "TISIS.Machines.EvoDeco16ISO_10;component/ToolSystems/ToolSystem2.gif",
                                                             Description = "Tool system 2 : rear stations 21 - 25",
                                                             PathNumber = 2,
                                                             DefaultPresetterXFormulaNumber = 1,
                                                             DefaultPresetterYFormulaNumber = 2,
                                                             DefaultPresetterZFormulaNumber = 0
                                                          },

                                                          new ToolSystem
                                                          {
                                                             Identifier = 3,
                                                             Type = EnumToolSystemType.Fixed,
                                                             DisplayGroup = 3,
                                                             DisplayPosition = 1,
                                                             ImagePath =
                                                                "TISIS.Machines.EvoDeco16ISO_10;component/ToolSystems/ToolSystem3.gif",
                                                             Description = "Tool system 3 : front stations 31 - 34",
                                                             PathNumber = 3,
                                                             DefaultPresetterXFormulaNumber = 0,
                                                             DefaultPresetterYFormulaNumber = 0,
                                                             DefaultPresetterZFormulaNumber = 3
                                                          },

                                                          new ToolSystem
                                                          {
                                                             Identifier = 4,
                                                             Type = EnumToolSystemType.Fixed,
                                                             DisplayGroup = 4,
                                                             DisplayPosition = 2,
                                                             ImagePath =
                                                                "TISIS.Machines.EvoDeco16ISO_10;component/ToolSystems/ToolSystem41.gif",
                                                             Description =
                                                                "Tool system 41 : sub-spindle front stations 41 at front",
                                                             PathNumber = 4,
                                                             DefaultPresetterXFormulaNumber = 5,
                                                             DefaultPresetterYFormulaNumber = 2,
                                                             DefaultPresetterZFormulaNumber = 3
                                                          },

                                                          new ToolSystem
                                                          {
                                                             Identifier = 5,
                                                             Type = EnumToolSystemType.Fixed,
                                                             DisplayGroup = 4,
                                                             DisplayPosition = 1,
                                                             ImagePath =
                                                                "TISIS.Machines.EvoDeco16ISO_10;component/ToolSystems/ToolSystem51.gif",
                                                             Description = "Tool system 51 : sub-spindle fixed station 51 at rear",
                                                             PathNumber = 4,
                                                             DefaultPresetterXFormulaNumber = 1,
                                                             DefaultPresetterYFormulaNumber = 0,
                                                             DefaultPresetterZFormulaNumber = 2
                                                          }
                                                       });

      /// <summary>
      /// This DNCLib machine type, together with the template, service and subtype values below,
      /// names the same EVODECO16ISO_10 model in different libraries' enums. Changing the model
      /// means changing all of them together.
      /// </summary>
      public override Obnotec.DNCLib.EnumMachineType DncLibMachineType => Obnotec.DNCLib.EnumMachineType.EVODECO16ISO_10;

      /// <summary>
      /// Template enum from the machine backend. It matches the DNCLib value above member for
      /// member.
      /// </summary>
      public override TISIS.MachineBackend.Common.Enums.EnumMachineTemplates EnumMachineTemplate => TISIS.MachineBackend.Common.Enums.EnumMachineTemplates.EVODECO16ISO_10;

      /// <summary>
      /// Machine type from the service interface data model. It is written fully qualified,
      /// although MachineInfos is also imported statically at the top.
      /// </summary>
      public override SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType TRIMachineType => SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.EVODECO16ISO_10;

      /// <summary>
      /// None records that no parent subtype is set, while MachineSubtype below names this model
      /// itself.
      /// </summary>
      public override EnumMachineSubtype ParentMachineSubtype => EnumMachineSubtype.None;

      /// <summary>
      /// Own subtype of the machine. It differs from ParentMachineSubtype, which stays at None.
      /// </summary>
      public override EnumMachineSubtype MachineSubtype => EnumMachineSubtype.EvoDeco16ISO_10;

      /// <summary>
      /// A constant true flag, kept under its name as written. No other member of this class reads
      /// it.
      /// </summary>
      public override bool MustDeactivatedNe9 => true;

      /// <summary>
      /// A constant true. It does not depend on IsExistingMachine or any other property here.
      /// </summary>
      public override bool DefaultMachine => true;

      /// <summary>
      /// Places the machine in the EvoDECO family. This is consistent with the EvoDECO-named
      /// article rules, features and language used above.
      /// </summary>
      public override EnumMachineFamily MachineFamily => EnumMachineFamily.EvoDECO;

      /// <summary>
      /// Both Mastercam values are fixed at 0. Nothing here sets them from licence or configuration
      /// data.
      /// </summary>
      public override int MastercamId => 0;

      /// <summary>
      /// A constant 0, like MastercamId above. It is not read anywhere in this class.
      /// </summary>
      public override int MastercamBusinessFamilyLicense => 0;

      /// <summary>
      /// A fixed sampling time of 0.008. No other value in this class is derived from it.
      /// </summary>
      public override double TableSamplingTime => 0.008;

      /// <summary>
      /// Acceleration is the single source for SuperExactStopAcceleration as well. Changing 2500
      /// here changes both results.
      /// </summary>
      public override double Acceleration => 2500;

      /// <summary>
      /// Returns whatever Acceleration returns, 2500 at present, so the two cannot drift apart
      /// unless this line is changed.
      /// </summary>
      public override double SuperExactStopAcceleration => Acceleration;

      /// <summary>
      /// Angular limits are separate constants from the linear Acceleration. Changing 2500 above
      /// leaves 1000 and 100 unchanged.
      /// </summary>
      public override double MaxAngularAcceleration => 1000;

      /// <summary>
      /// Maximum angular speed, fixed at 100. It stays independent of the angular acceleration
      /// above.
      /// </summary>
      public override double MaxAngularSpeed => 100;

      /// <summary>
      /// Equal to ToleranceContinuousMode below at 0.01, but kept as a separate constant, so
      /// changing one leaves the other as is.
      /// </summary>
      public override double ChordToleranceContinuousMode => 0.01;

      /// <summary>
      /// Fixed 0.01. It is defined independently of the chord tolerance above.
      /// </summary>
      public override double ToleranceContinuousMode => 0.01;

      /// <summary>
      /// Angle limit for continuous mode, fixed at 175. It is not tied to either tolerance above.
      /// </summary>
      public override double MaximalAngleContinuousMode => 175;

      /// <summary>
      /// No post-processor is selected for this machine.
      /// </summary>
      public override EnumPostProcessor PostProcessor => EnumPostProcessor.None;

      /// <summary>
      /// Four channels. Channels 1 to 3 take material from SP1 and channel 4 from SP4, and each
      /// LastSpindleNumber equals that spindle's Number (1 and 4). For channels 1 to 3,
      /// MaterialSpindleName repeats the CHANNEL_n_MATERIAL_SPINDLENAME values held in
      /// MachineParameters.
      /// </summary>
      public override IList<Channel> Channels => m_Channels ?? (m_Channels =
                                             new List<Channel>
                                             {
                                                new Channel { ChannelNumber = 1, MaterialSpindleName = "SP1", LastSpindleNumber = 1 },
                                                new Channel { ChannelNumber = 2, MaterialSpindleName = "SP1", LastSpindleNumber = 1 },
                                                new Channel { ChannelNumber = 3, MaterialSpindleName = "SP1", LastSpindleNumber = 1 },
                                                new Channel { ChannelNumber = 4, MaterialSpindleName = "SP4", LastSpindleNumber = 4 }
                                             });

      /// <summary>
      /// Filled once by InitializeMCodes on the first read and cached in m_MCodes. The dictionary
      /// maps a long key to a list of MCodeChannel entries.
      /// </summary>
      public override IDictionary<long, List<MCodeChannel>> MCodes => m_MCodes ?? (m_MCodes = InitializeMCodes());

      /// <summary>
      /// Built once by InitMachineVariables, then served from m_MachineVariables. It maps an int
      /// key to a double value.
      /// </summary>
      public override IDictionary<int, double> MachineVariables => m_MachineVariables ?? (m_MachineVariables = InitMachineVariables());

      /// <summary>
      /// One reference point geometry for each of channels 1 to 4, with all three origins at 0.
      /// This matches the four Channels entries; a new channel would have no geometry unless one
      /// were added here.
      /// </summary>
      public override IList<ToolsReferencePointGeometry> ToolsReferencePointGeometries => m_ToolsReferencePointGeometries ??
                                             (m_ToolsReferencePointGeometries =
                                             new List<ToolsReferencePointGeometry>
                                             {
                                                new ToolsReferencePointGeometry { OriginX = 0.000, OriginY = 0.000, OriginZ = 0.000, Channel = 1 },
                                                new ToolsReferencePointGeometry { OriginX = 0.000, OriginY = 0.000, OriginZ = 0.000, Channel = 2 },
                                                new ToolsReferencePointGeometry { OriginX = 0.000, OriginY = 0.000, OriginZ = 0.000, Channel = 3 },
                                                new ToolsReferencePointGeometry { OriginX = 0.000, OriginY = 0.000, OriginZ = 0.000, Channel = 4 }
                                             });

      /// <summary>
      /// Every read returns null, so callers get no tree file name for this machine and must handle
      /// the null.
      /// </summary>
      public override string MachineTreeFileName => null;

      #endregion

      #region Methods

      /// <summary>
      /// Initialise les règles de modification de la configuration machine
      /// </summary>
      protected override IDictionary<string, Action<List<double>, List<object>>> InitMachineConfigurationRules()
      {
         // Starts from the rule dictionary the base class builds, so every base rule stays active.
         // Each entry maps a configuration parameter name to an action that receives the parameter
         // values and the objects to change.
         IDictionary<string, Action<List<double>, List<object>>> dicRuleByParameter = base.InitMachineConfigurationRules();

         // IDictionary.Add throws when the key is already present, so CS_REVERSE_5 must not also
         // be registered by the base method. An existing entry would not be silently replaced.
         dicRuleByParameter.Add("CS_REVERSE_5", BushTypeRule);

         // Returns the same dictionary instance received from the base call, now with one more
         // entry.
         return dicRuleByParameter;
      }

      /// <summary>
      /// Adjusts an axis travel for the CS_REVERSE_5 parameter. Only _Value[0] and
      /// _ValueToModified[0] are used; further entries are ignored. The first value picks one of
      /// six cases, and each writes four fixed numbers to the axis. For example, 4 gives
      /// ReferenceMachine 232, SecondReferenceMachine 78 and limits 77.5 to 232.5. In every case
      /// LimitPositionMax is ReferenceMachine + 0.5 and LimitPositionMin is SecondReferenceMachine
      /// - 0.5.
      /// </summary>
      protected void BushTypeRule(List<double> _Value, List<object> _ValueToModified)
      {
         // Both lists need at least one element, because index 0 of each is read below. Empty
         // input is rejected here before any indexing happens.
         if (_Value.Count == 0
             || _ValueToModified.Count == 0)
         {
            // Thrown as a plain Exception, so a caller can only catch it as the base type. The
            // message is the same for either list being empty.
            throw new Exception("Argument null or empty exception");
         }

         // The parameter arrives as a double, and the cases below compare it with exact equality.
         // A value such as 0.9999 therefore matches no case.
         double lValueParameter = _Value[0];

         // The `as` cast gives null for a non-Axis object instead of throwing, and the check below
         // turns that into an exception. This is the same Axis type as the alias at the top of the
         // file.
         Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis lAxis = _ValueToModified[0] as Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis;

         // Rejects a first target that is not an Axis, before any property is written, so the axis
         // is never left half updated.
         if (lAxis == null)
         {
            // Also a plain Exception. It carries the message text as written.
            throw new Exception("Bush rule exception while the axe corresponding to the elemen t to modifiy can't be found");
         }

         // Value 0 keeps the reference at 232 and moves the second reference to 69, giving limits
         // 68.5 to 232.5. A value that matches no case, such as 2, leaves the axis untouched and
         // raises no error.
         if (lValueParameter == 0)
         {
            lAxis.ReferenceMachine = 232;
            // The lower limit follows from this value: 69 - 0.5 = 68.5 on the next lines.
            lAxis.SecondReferenceMachine = 69;
            lAxis.LimitPositionMax = 232.5;
            lAxis.LimitPositionMin = 68.5;
         }
         else if (lValueParameter == 1)
         {
            // Value 1 writes the same four numbers as the channel-1 Z axis defaults in Axes: 232,
            // 42, 232.5 and 41.5.
            lAxis.ReferenceMachine = 232;
            lAxis.SecondReferenceMachine = 42;
            lAxis.LimitPositionMax = 232.5;
            // 42 - 0.5 = 41.5, keeping the half-unit margin below the second reference.
            lAxis.LimitPositionMin = 41.5;
         }
         else if (lValueParameter == 3 || lValueParameter == 3.1)
         {
            // Values 3 and 3.1 share this case, the only one that moves ReferenceMachine away from
            // 232. It gives a travel of -37 to 19, around references -36.5 and 18.5.
            lAxis.ReferenceMachine = 18.5;
            lAxis.SecondReferenceMachine = -36.5;
            // 18.5 + 0.5 = 19, the same upper margin the other cases keep above 232.
            lAxis.LimitPositionMax = 19;
            lAxis.LimitPositionMin = -37;
         }
         else if (lValueParameter == 4)
         {
            // Value 4 sets second reference 78, so the travel becomes 77.5 to 232.5. This is the
            // shortest range of all the cases.
            lAxis.ReferenceMachine = 232;
            lAxis.SecondReferenceMachine = 78;
            lAxis.LimitPositionMax = 232.5;
            lAxis.LimitPositionMin = 77.5;
         }
         else if (lValueParameter == 5)
         {
            // Value 5 writes exactly what value 1 writes. The two parameter values end with the
            // same axis state.
            lAxis.ReferenceMachine = 232;
            lAxis.SecondReferenceMachine = 42;
            lAxis.LimitPositionMax = 232.5;
            lAxis.LimitPositionMin = 41.5;
         }
         else if (lValueParameter == 100)
         {
            // Value 100 pairs the 232 reference with the -36.5 second reference from case 3. That
            // gives the widest travel of all cases, -37 to 232.5.
            lAxis.ReferenceMachine = 232;
            lAxis.SecondReferenceMachine = -36.5;
            lAxis.LimitPositionMax = 232.5;
            // -36.5 - 0.5 = -37, the same lower limit as case 3.
            lAxis.LimitPositionMin = -37;
         }
      }

      #endregion Methods

      #region old properties
      /// <summary>
      /// Returns 0 as the default working diameter for the C axis.
      /// </summary>
      public override double DefaultWorkingDiameterCAxis => 0.000;

      /// <summary>
      /// A fixed tool call time of 0.14. Nothing in this class derives it from feeds or
      /// accelerations.
      /// </summary>
      public override double ToolCallTime => 0.14;

      /// <summary>
      /// A new list is built on every read, so a caller that changes it does not affect later
      /// reads. The five entries keep their order and their repeats as written.
      /// </summary>
      public override IList<string> ACBPlusFunctionPossibleAxes => new List<string> { "X", "Z", "Z", "X", "Z" };
      #endregion
   }
}

/*
 * Declares, as one exported machine definition, the full model of a lathe with three working paths
 * numbered 1, 2 and 4: axes, spindles, tool systems, tool positions, presetter formulas, channels,
 * machine variables and the M-code decoding table. Almost every collection is built on first read
 * and cached in an m_ field. Later reads therefore return the same instance, and changes made
 * through that instance stay visible. The pieces refer to each other by name or number: rotary
 * axes and spindles name each other, and positions, tool systems and positioning orders share
 * identifiers 1, 2 and 4. Channels name their material spindle. The two protected init overrides
 * start from the base class dictionaries and add entries, and reading PartVariableRules first
 * pulls MachineVariables, which runs InitMachineVariables the first time.
 */
using ISOTextEditor.Data;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO10PTO_8;
using Obnotec.TISIS.Common.Model;
using Obnotec.TISIS.Common.License;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.ArticleRules;
using Obnotec.TISIS.Database.CoordinateChangeData;
using Obnotec.TISIS.Database.EventRules;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.Database.PartVariableRules;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.EvoDECO10PTO_8;
using Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture;
using Obnotec.DNCLib;
using TISIS.MachineBackend.Common.Enums;

namespace TISIS.Machines.EvoDeco10PTO_8
{
	/// <summary>
	/// The Export attribute publishes the class to a MEF container under the IMachine contract; a
	/// container that composes that contract creates it through the public parameterless
	/// constructor, and MachinePtoBase supplies the virtual members overridden below.
	/// </summary>
	[Export(typeof(IMachine))]
	public class EvoDeco10PTO_8: MachinePtoBase
    {

        #region Constructeur
        /// <summary>
        /// Sets no state: every member below builds its own data when first read, so constructing
        /// the object costs nothing until a property is used.
        /// </summary>
        public EvoDeco10PTO_8()
        {
        }
        #endregion

        #region IMachine

        /// <summary>
        /// Filled once through the ?? assignment: while m_ArticleRules is null a rules object is
        /// created and stored, and every later read returns that stored object.
        /// </summary>
        public override ArticleRulesBase ArticleRules => m_ArticleRules ?? (m_ArticleRules = new EvoDECO16PTO_10ArticleRules());

        /// <summary>
        /// The rules object is given MachineVariables, so the first read here also runs
        /// InitMachineVariables through that getter if it has not run yet; the dictionary passed is
        /// the same cached instance that MachineVariables returns afterwards.
        /// </summary>
        public override PartVariableRulesBase PartVariableRules => m_PartVariableRules ?? (m_PartVariableRules = new EvoDeco10Pto10_PartVariableRules(MachineVariables));

        /// <summary>
        /// Cached on first read like the other rule sets; unlike PartVariableRules, it is
        /// constructed without any machine data.
        /// </summary>
        public override EventRulesBase EventRules => m_EventRules ?? (m_EventRules = new EvoDecoEventRules());

        /// <summary>
        /// Twelve axis entries over paths 1, 2 and 4. Spindles.AssociateRotaryAxisName,
        /// CollisionChecks, ACBPlusFunctionPossibleAxes and AxesPositionOrders refer to axes by
        /// UsualName or Direction, and those values are written to match the ones set here, so
        /// renaming an axis or changing its direction affects those members too.
        /// </summary>
        public override IList<Axis> Axes
        {
            get
            {
                // Entries are grouped by path. Path 1 has linear X1, Y1 and Z1 plus a rotary entry
                // also named X1, and path 2 has X2 and Y2 plus a rotary entry also named X2. Path
                // 4 has X4, XX4 and ZZ4 plus rotary B4 and C4. Every entry uses acceleration 1500
                // and super exact stop acceleration 100. Rotary feeds are products: 20000*6*36 =
                // 4,320,000, 20000*7*36 = 5,040,000 and 20000*4.5*36 = 3,240,000. Rotary limits
                // stay at 0.0.
                return m_Axes ?? (m_Axes = new List<Axis>()
                    {
                        //Axe X Path 1
                        new Axis
                        {
                            // Each linear ReferenceMachine lies inside its limit range, for
                            // example X1 at 78 within 52.6..78.4, Z1 at 181 within 80.6..181.4, X4
                            // at 222 within -0.4..227.4 and ZZ4 at 115 within 15.6..115.4. Only
                            // X1, X2 and X4 are flagged as diameter axes, both for programs and
                            // for MDI. The path 1 and path 2 X and Y entries carry the same
                            // numbers and differ only in table name, path number and, for X2,
                            // IsReverse. IncrementalName values CX1, CY1 and CZ1 repeat on every
                            // path.
                            UsualName = "X1",
                            Type = EnumAxisType.Linear,
                            IsProgrammable = true,
                            TableName = "CHN01_AXS141",
                            Name = "C1",
                            Direction = EnumAxisDirection.NoDirection,
                            Acceleration = 1500.0,
                            SuperExactStopAcceleration = 100.0, //Acc limit G61_01
                            ReferenceProgram = 19.0,
                            ReferenceMachine = 78.0,
                            SecondReferenceMachine = 78.0,
                            LimitPositionMin = 52.6,
                            LimitPositionMax = 78.4,
                            RapidFeedSpeed = 20000.0,
                            IsDiameterAxis = true,
                            IsMdiProgramedDiameterAxis = true,
                            PathNumber = 1,
                            IncrementalName = "CX1",
                            AssociateSpindleName = "",
                            AxisRepresentation = new AxisRepresentation()
                            {
                                IsVertical = false,
                                IsReverse = false,
                                IsFirstReference = true,
                                RepresentationType = EnumAxisRepresentationType.Linear,
                            },
                        },
                        //Axe Y Path 1
                        new Axis
                        {
                            UsualName = "Y1",
                            Type = EnumAxisType.Linear,
                            IsProgrammable = true,
                            TableName = "CHN01_AXS143",
                            Name = "C2",
                            Direction = EnumAxisDirection.Center,
                            Acceleration = 1500.0,
                            SuperExactStopAcceleration = 100.0, //Acc limit G61_01
                            ReferenceProgram = 0.0,
                            ReferenceMachine = 0.0,
                            SecondReferenceMachine = 0.0,
                            LimitPositionMin = -1.4,
                            LimitPositionMax = 90.4,
                            RapidFeedSpeed = 20000.0,
                            IsDiameterAxis = false,
                            IsMdiProgramedDiameterAxis = false,
                            PathNumber = 1,
                            IncrementalName = "CY1",
                            AssociateSpindleName = "",
                            AxisRepresentation = new AxisRepresentation()
                            {
                                IsVertical = true,
                                IsReverse = false,
                                IsFirstReference = true,
                                RepresentationType = EnumAxisRepresentationType.Linear,
                            },
                        },
                        //Axe Z Path 1
                        new Axis
                        {
                            UsualName = "Z1",
                            Type = EnumAxisType.Linear,
                            IsProgrammable = true,
                            TableName = "CHN01_AXS1",
                            Name = "C3",
                            Direction = EnumAxisDirection.Right,
                            Acceleration = 1500.0,
                            SuperExactStopAcceleration = 100.0, //Acc limit G61_01
                            ReferenceProgram = 0.0,
                            ReferenceMachine = 181.0,
                            SecondReferenceMachine = 81.0,
                            LimitPositionMin = 80.6,
                            LimitPositionMax = 181.4,
                            RapidFeedSpeed = 20000.0,
                            IsDiameterAxis = false,
                            IsMdiProgramedDiameterAxis = false,
                            PathNumber = 1,
                            IncrementalName = "CZ1",
                            AssociateSpindleName = "",
                            AxisRepresentation = new AxisRepresentation()
                            {
                                IsVertical = false,
                                IsReverse = false,
                                IsFirstReference = true,
                                RepresentationType = EnumAxisRepresentationType.Linear,
                            },
                        },
                        //Axe X Path 2
                        new Axis
                        {
                            UsualName = "X2",
                            Type = EnumAxisType.Linear,
                            IsProgrammable = true,
                            TableName = "CHN02_AXS8",
                            Name = "C1",
                            Direction = EnumAxisDirection.NoDirection,
                            Acceleration = 1500.0,
                            SuperExactStopAcceleration = 100.0, //Acc limit G61_02
                            ReferenceProgram = 19.0,
                            ReferenceMachine = 78.0,
                            SecondReferenceMachine = 78.0,
                            LimitPositionMin = 52.6,
                            LimitPositionMax = 78.4,
                            RapidFeedSpeed = 20000.0,
                            IsDiameterAxis = true,
                            IsMdiProgramedDiameterAxis = true,
                            PathNumber = 2,
                            IncrementalName = "CX1",
                            AssociateSpindleName = "",
                            AxisRepresentation = new AxisRepresentation()
                            {
                                IsVertical = false,
                                IsReverse = true,
                                IsFirstReference = true,
                                RepresentationType = EnumAxisRepresentationType.Linear,
                            },
                        },
                        //Axe Y Path 2
                        new Axis
                        {
                            UsualName = "Y2",
                            Type = EnumAxisType.Linear,
                            IsProgrammable = true,
                            TableName = "CHN02_AXS145",
                            Name = "C2",
                            Direction = EnumAxisDirection.Center,
                            Acceleration = 1500.0,
                            SuperExactStopAcceleration = 100.0, //Acc limit G61_02
                            ReferenceProgram = 0.0,
                            ReferenceMachine = 0.0,
                            SecondReferenceMachine = 0.0,
                            LimitPositionMin = -1.4,
                            LimitPositionMax = 90.4,
                            RapidFeedSpeed = 20000.0,
                            IsDiameterAxis = false,
                            IsMdiProgramedDiameterAxis = false,
                            PathNumber = 2,
                            IncrementalName = "CY1",
                            AssociateSpindleName = "",
                            AxisRepresentation = new AxisRepresentation()
                            {
                                IsVertical = true,
                                IsReverse = false,
                                IsFirstReference = true,
                                RepresentationType = EnumAxisRepresentationType.Linear,
                            },
                        },
                        //Axe rotatif Path 2
                        new Axis
                        {
                            UsualName = "X2",
                            Type = EnumAxisType.RotaryAxis,
                            IsProgrammable = false,
                            TableName = "X2",
                            Name = "C2",
                            Direction = EnumAxisDirection.Left,
                            Acceleration = 1500.0,
                            SuperExactStopAcceleration = 100.0, //Acc limit G61_02
                            ReferenceProgram = 0.0,
                            ReferenceMachine = 0.0,
                            SecondReferenceMachine = 0.0,
                            LimitPositionMin = 0.0,
                            LimitPositionMax = 0.0,
                            RapidFeedSpeed = 20000 * 6 * 36.0,
                            IsDiameterAxis = false,
                            IsMdiProgramedDiameterAxis = false,
                            PathNumber = 2,
                            IncrementalName = "",
                            AssociateSpindleName = "C2",
                            AxisRepresentation = new AxisRepresentation()
                            {
                                IsVertical = false,
                                IsReverse = false,
                                RepresentationType = EnumAxisRepresentationType.SimpleRotation
                            },
                        },
                        //Axe X Path 4
                        new Axis
                        {
                            UsualName = "X4",
                            Type = EnumAxisType.Linear,
                            IsProgrammable = true,
                            TableName = "CHN04_AXS34",
                            Name = "C1",
                            Direction = EnumAxisDirection.NoDirection,
                            Acceleration = 1500.0,
                            SuperExactStopAcceleration = 100.0, //Acc limit G61_02
                            ReferenceProgram = 0.0,
                            ReferenceMachine = 222.0,
                            SecondReferenceMachine = 222.0,
                            LimitPositionMin = -0.4,
                            LimitPositionMax = 227.4,
                            RapidFeedSpeed = 20000.0,
                            IsDiameterAxis = true,
                            IsMdiProgramedDiameterAxis = true,
                            PathNumber = 4,
                            IncrementalName = "CX1",
                            AssociateSpindleName = "",
                            AxisRepresentation = new AxisRepresentation()
                            {
                                IsVertical = true,
                                IsReverse = false,
                                IsFirstReference = true,
                                RepresentationType = EnumAxisRepresentationType.Linear,
                            },
                        },
                        //Axe XX Path 4
                        new Axis
                        {
                            UsualName = "XX4",
                            Type = EnumAxisType.Linear,
                            IsProgrammable = true,
                            TableName = "CHN04_AXS143",
                            Name = "C2",
                            Direction = EnumAxisDirection.Center,
                            Acceleration = 1500.0,
                            SuperExactStopAcceleration = 100.0, //Acc limit G61_02
                            ReferenceProgram = 0.0,
                            ReferenceMachine = 0.0,
                            SecondReferenceMachine = 0.0,
                            LimitPositionMin = -1.4,
                            LimitPositionMax = 1.4,
                            RapidFeedSpeed = 20000.0,
                            IsDiameterAxis = false,
                            IsMdiProgramedDiameterAxis = false,
                            PathNumber = 4,
                            IncrementalName = "CY1",
                            AssociateSpindleName = "",
                            AxisRepresentation = new AxisRepresentation()
                            {
                                IsVertical = false,
                                IsReverse = true,
                                IsFirstReference = true,
                                RepresentationType = EnumAxisRepresentationType.Linear,
                            },
                        },
                        //Axe ZZ Path 4
                        new Axis
                        {
                            UsualName = "ZZ4",
                            Type = EnumAxisType.Linear,
                            IsProgrammable = true,
                            TableName = "CHN04_AXS1",
                            Name = "C3",
                            Direction = EnumAxisDirection.Right,
                            Acceleration = 1500.0,
                            SuperExactStopAcceleration = 100.0, //Acc limit G61_02
                            ReferenceProgram = 0.0,
                            ReferenceMachine = 115.0,
                            SecondReferenceMachine = 115.0,
                            LimitPositionMin = 15.6,
                            LimitPositionMax = 115.4,
                            RapidFeedSpeed = 20000.0,
                            IsDiameterAxis = false,
                            IsMdiProgramedDiameterAxis = false,
                            PathNumber = 4,
                            IncrementalName = "CZ1",
                            AssociateSpindleName = "",
                            AxisRepresentation = new AxisRepresentation()
                            {
                                IsVertical = false,
                                IsReverse = true,
                                IsFirstReference = true,
                                RepresentationType = EnumAxisRepresentationType.Linear,
                            },
                        },
                        //Axe B Path 4
                        new Axis
                        {
                            UsualName = "B4",
                            Type = EnumAxisType.RotaryAxis,
                            IsProgrammable = true,
                            TableName = "CHN04_AXS142",
                            Name = "B",
                            Direction = EnumAxisDirection.LeftClockwise,
                            Acceleration = 1500.0,
                            SuperExactStopAcceleration = 100.0, //Acc limit G61_02
                            ReferenceProgram = 0.0,
                            ReferenceMachine = 0.0,
                            SecondReferenceMachine = 0.0,
                            LimitPositionMin = 0.0,
                            LimitPositionMax = 0.0,
                            RapidFeedSpeed = 20000 * 7 * 36.0,
                            IsDiameterAxis = false,
                            IsMdiProgramedDiameterAxis = false,
                            PathNumber = 4,
                            IncrementalName = "",
                            AssociateSpindleName = "SB4",
                            AxisRepresentation = new AxisRepresentation()
                            {
                                IsVertical = false,
                                IsReverse = false,
                                IsFirstReference = true,
                                RepresentationType = EnumAxisRepresentationType.SimpleRotation
                            },
                        },
                        //Axe rotatif Path 1
                        new Axis
                        {
                            UsualName = "X1",
                            Type = EnumAxisType.RotaryAxis,
                            IsProgrammable = true,
                            TableName = "CHN04_AXS5",
                            Name = "B",
                            Direction = EnumAxisDirection.LeftClockwise,
                            Acceleration = 1500.0,
                            SuperExactStopAcceleration = 100.0, //Acc limit G61_01
                            ReferenceProgram = 0.0,
                            ReferenceMachine = 0.0,
                            SecondReferenceMachine = 0.0,
                            LimitPositionMin = 0.0,
                            LimitPositionMax = 0.0,
                            RapidFeedSpeed = 20000 * 7 * 36.0,
                            IsDiameterAxis = false,
                            IsMdiProgramedDiameterAxis = false,
                            PathNumber = 1,
                            IncrementalName = "",
                            AssociateSpindleName = "C1",
                            AxisRepresentation = new AxisRepresentation()
                            {
                                IsVertical = false,
                                IsReverse = false,
                                IsFirstReference = true,
                                RepresentationType = EnumAxisRepresentationType.SimpleRotation
                            },
                        },
                        //Axe C Path 4
                        new Axis
                        {
                            UsualName = "C4",
                            Type = EnumAxisType.RotaryAxis,
                            IsProgrammable = false,
                            TableName = "CHN04_AXS31",
                            Name = "C2",
                            Direction = EnumAxisDirection.Left,
                            Acceleration = 1500.0,
                            SuperExactStopAcceleration = 100.0, //Acc limit G61_02
                            ReferenceProgram = 0.0,
                            ReferenceMachine = 0.0,
                            SecondReferenceMachine = 0.0,
                            LimitPositionMin = 0.0,
                            LimitPositionMax = 0.0,
                            RapidFeedSpeed = 20000 * 4.5 * 36.0,
                            IsDiameterAxis = false,
                            IsMdiProgramedDiameterAxis = false,
                            PathNumber = 4,
                            IncrementalName = "",
                            AssociateSpindleName = "C4",
                            AxisRepresentation = new AxisRepresentation()
                            {
                                IsVertical = false,
                                IsReverse = false,
                                RepresentationType = EnumAxisRepresentationType.SimpleRotation
                            },
                        }
                    });
            }
        }

        /// <summary>
        /// Constant flags that override the base values for this machine; both return true on every
        /// read.
        /// </summary>
        public override bool AddAuxiliaryCycle { get { return true; } }
		public override bool MustDeactivatedNe9 { get { return true; } }

        /// <summary>
        /// Cached on first read; the Language getter passes this same instance, so the feature
        /// manager is shared by every language object it creates.
        /// </summary>
        public override FeaturesManagementBase FeatureManagement => m_FeatureManagement ?? (m_FeatureManagement = new FeaturesManagementEvoDECO10PTO_8());

        public override bool IsExistingMachine => true;

        /// <summary>
        /// Unlike the cached members, each read constructs a new language object from the literal 4
        /// and the cached FeatureManagement, so two reads return two distinct objects and any state
        /// held in one is not seen through the other.
        /// </summary>
        public override ILanguage Language => new EvoDECO10PTO_8(4, FeatureManagement);

        /// <summary>
        /// Fixed license option; no other member of this class reads it.
        /// </summary>
        public override EnumLicenseOptions LicenseOption => EnumLicenseOptions.ObnotecTypePTO;

        /// <summary>
        /// Fourteen drawing rectangles: five each for carriages 1 and 2, and four for carriage 4.
        /// </summary>
        public override IList<Location> Locations
        {
            get
            {
                // Rows 1 and 2 step downward by their own height. Row 1 starts at Y 183 and adds
                // 115 per slot (183, 298, 413, 528, 643), and row 2 starts at 165 and adds 110.
                // Row 4 runs the other way, from 800 down to 200 in steps of its 200 height, so
                // slot d1 is drawn lowest. The same rectangles reappear in Positions as XCorner,
                // YCorner, Width and Height.
                return m_Locations ?? (m_Locations = new List<Location>
                    {
                        // Chariot 1
                        new Location{ LocationReference = "Presetter_b1", LocationDescription = "Row 1 - 1", LocationDrawX =  190, LocationDrawY = 183, WidthRectangle = 430, HeightRectangle = 115 }, 
                            //11
                        new Location{ LocationReference = "Presetter_b2", LocationDescription = "Row 1 - 2", LocationDrawX =  190, LocationDrawY = 298, WidthRectangle = 430, HeightRectangle = 115 }, 
                            //12
                        new Location{ LocationReference = "Presetter_b3", LocationDescription = "Row 1 - 3", LocationDrawX =  190, LocationDrawY = 413, WidthRectangle = 430, HeightRectangle = 115 }, 
                            //13
                        new Location{ LocationReference = "Presetter_b4", LocationDescription = "Row 1 - 4", LocationDrawX =  190, LocationDrawY = 528, WidthRectangle = 430, HeightRectangle = 115 }, 
                            //14
                        new Location{ LocationReference = "Presetter_b5", LocationDescription = "Row 1 - 5", LocationDrawX =  190, LocationDrawY = 643, WidthRectangle = 430, HeightRectangle = 115 }, 
                            //15
                    
                        // Chariot 2
                        new Location{ LocationReference = "Presetter_a1", LocationDescription = "Row 2 - 1", LocationDrawX =  235, LocationDrawY = 165, WidthRectangle = 440, HeightRectangle = 110 }, 
                            //21
                        new Location{ LocationReference = "Presetter_a2", LocationDescription = "Row 2 - 2", LocationDrawX =  235, LocationDrawY = 275, WidthRectangle = 440, HeightRectangle = 110 }, 
                            //22
                        new Location{ LocationReference = "Presetter_a3", LocationDescription = "Row 2 - 3", LocationDrawX =  235, LocationDrawY = 385, WidthRectangle = 440, HeightRectangle = 110 }, 
                            //23
                        new Location{ LocationReference = "Presetter_a4", LocationDescription = "Row 2 - 4", LocationDrawX =  235, LocationDrawY = 495, WidthRectangle = 440, HeightRectangle = 110 }, 
                            //24
                        new Location{ LocationReference = "Presetter_a5", LocationDescription = "Row 2 - 5", LocationDrawX =  235, LocationDrawY = 605, WidthRectangle = 440, HeightRectangle = 110 }, 
                            //25

                        // Chariot 4
                        new Location{ LocationReference = "Presetter_d1", LocationDescription = "Row 4 - 1", LocationDrawX =  300, LocationDrawY = 800, WidthRectangle = 410, HeightRectangle = 200}, 
                            //41
                        new Location{ LocationReference = "Presetter_d2", LocationDescription = "Row 4 - 2", LocationDrawX =  300, LocationDrawY = 600, WidthRectangle = 410, HeightRectangle = 200}, 
                            //42
                        new Location{ LocationReference = "Presetter_d3", LocationDescription = "Row 4 - 3", LocationDrawX =  300, LocationDrawY = 400, WidthRectangle = 410, HeightRectangle = 200}, 
                            //43
                        new Location{ LocationReference = "Presetter_d4", LocationDescription = "Row 4 - 4", LocationDrawX =  300, LocationDrawY = 200, WidthRectangle = 410, HeightRectangle = 200}, 
                            //44
                    }
                );
            }
        }

        /// <summary>
        /// Only two functionality types are listed, both set to true; a type with no entry is
        /// absent, so indexing the dictionary with it throws KeyNotFoundException, while
        /// TryGetValue reports false.
        /// </summary>
        public override IDictionary<EnumFunctionalitiesType, bool> MachineFunctionalities
        {
            get
            {
                // Cached after the first read, so entries added or changed through the returned
                // dictionary persist for the life of this object.
                return m_MachineFunctionalities ?? (m_MachineFunctionalities = new Dictionary<EnumFunctionalitiesType, bool>
                    {
                        {EnumFunctionalitiesType.PartCatcher, true},
                        {EnumFunctionalitiesType.OtherDiameterHighway, true},
                    }
                );
            }
        }

        /// <summary>
        /// Parameters are plain string pairs, including numeric-looking ones such as MachineType
        /// "2" and TranscoderOutputPath "5403", so any reader that needs a number must parse the
        /// string.
        /// </summary>
        public override IList<MachineParameter> MachineParameters
        {
            get
            {
                // TranscoderPath and TranscoderPathX64 hold the same executable name, so both keys
                // resolve to one file.
                return m_MachineParameters ?? (m_MachineParameters = new List<MachineParameter>
                    {
                        new MachineParameter{ Key = "MachineType" , Value = "2"},
						new MachineParameter{ Key = "TranscoderPath" , Value = "TranscoderEvoDecoPto10.x64.exe"},
                        new MachineParameter{ Key = "TranscoderPathX64" , Value = "TranscoderEvoDecoPto10.x64.exe"},
                        new MachineParameter{ Key = "TranscoderOutputPath" , Value = "5403"} 
                    }
                );
            }
        }
        
        /// <summary>
        /// Fourteen tool positions whose Number has the tool system identifier as its tens digit:
        /// 11 to 15 for system 1, 21 to 25 for system 2, 41 to 44 for system 4.
        /// </summary>
        public override IList<Position> Positions
        {
            get
            {
                // On carriages 1 and 2, each slot adds 30 to MachineCoordinateY, from 0 up to 120,
                // with X and Z at 0. On carriage 4 the step is in X instead, 264 plus 60 per slot
                // up to 444, with Z fixed at -47. There DisplayPosition counts down from 4 to 1 as
                // the slot number rises, following the drawing order in which slot 41 sits lowest,
                // at Y 800.
                return m_Positions ?? (m_Positions = new List<Position>
                    {
                        //
                        // Chariot 1
                        // 
                        new Position{ ToolSystemIdentifier = 1 , Number = 11, Description = "Chariot1 road1" , DisplayPosition = 1 , Height = 115, Width = 430, YCorner = 183, XCorner = 190, MachineCoordinateX = 0, MachineCoordinateY = 0, MachineCoordinateZ = 0},
                        new Position{ ToolSystemIdentifier = 1 , Number = 12, Description = "Chariot1 road2" , DisplayPosition = 2 , Height = 115, Width = 430, YCorner = 298, XCorner = 190, MachineCoordinateX = 0, MachineCoordinateY = 30, MachineCoordinateZ = 0},
                        new Position{ ToolSystemIdentifier = 1 , Number = 13, Description = "Chariot1 road3" , DisplayPosition = 3 , Height = 115, Width = 430, YCorner = 413, XCorner = 190, MachineCoordinateX = 0, MachineCoordinateY = 60, MachineCoordinateZ = 0},
                        new Position{ ToolSystemIdentifier = 1 , Number = 14, Description = "Chariot1 road4" , DisplayPosition = 4 , Height = 115, Width = 430, YCorner = 528, XCorner = 190, MachineCoordinateX = 0, MachineCoordinateY = 90, MachineCoordinateZ = 0},
                        new Position{ ToolSystemIdentifier = 1 , Number = 15, Description = "Chariot1 road5" , DisplayPosition = 5 , Height = 115, Width = 430, YCorner = 643, XCorner = 190, MachineCoordinateX = 0, MachineCoordinateY = 120, MachineCoordinateZ = 0},
                         // Chariot 2
                        new Position{ ToolSystemIdentifier = 2 , Number = 21, Description = "Chariot2 road1" , DisplayPosition = 1 , Height = 110, Width = 440, YCorner = 165, XCorner = 235, MachineCoordinateX = 0, MachineCoordinateY = 0, MachineCoordinateZ = 0},
                        new Position{ ToolSystemIdentifier = 2 , Number = 22, Description = "Chariot2 road2" , DisplayPosition = 2 , Height = 110, Width = 440, YCorner = 275, XCorner = 235, MachineCoordinateX = 0, MachineCoordinateY = 30, MachineCoordinateZ = 0},
                        new Position{ ToolSystemIdentifier = 2 , Number = 23, Description = "Chariot2 road3" , DisplayPosition = 3 , Height = 110, Width = 440, YCorner = 385, XCorner = 235, MachineCoordinateX = 0, MachineCoordinateY = 60, MachineCoordinateZ = 0},
                        new Position{ ToolSystemIdentifier = 2 , Number = 24, Description = "Chariot2 road4" , DisplayPosition = 4 , Height = 110, Width = 440, YCorner = 495, XCorner = 235, MachineCoordinateX = 0, MachineCoordinateY = 90, MachineCoordinateZ = 0},
                        new Position{ ToolSystemIdentifier = 2 , Number = 25, Description = "Chariot2 road5" , DisplayPosition = 5 , Height = 110, Width = 440, YCorner = 605, XCorner = 235, MachineCoordinateX = 0, MachineCoordinateY = 120, MachineCoordinateZ = 0},
                        // Chariot 4
                        new Position{ ToolSystemIdentifier = 4 , Number = 41, Description = "Chariot4 road1" , DisplayPosition = 4 , Height = 200 , Width = 410 ,  YCorner = 800, XCorner = 300, MachineCoordinateX = 264, MachineCoordinateY = 0, MachineCoordinateZ = -47},
                        new Position{ ToolSystemIdentifier = 4 , Number = 42, Description = "Chariot4 road2" , DisplayPosition = 3 , Height = 200 , Width = 410 ,  YCorner = 600, XCorner = 300, MachineCoordinateX = 324, MachineCoordinateY = 0, MachineCoordinateZ = -47},
                        new Position{ ToolSystemIdentifier = 4 , Number = 43, Description = "Chariot4 road3" , DisplayPosition = 2 , Height = 200 , Width = 410 ,  YCorner = 400, XCorner = 300, MachineCoordinateX = 384, MachineCoordinateY = 0, MachineCoordinateZ = -47},
                        new Position{ ToolSystemIdentifier = 4 , Number = 44, Description = "Chariot4 road4" , DisplayPosition = 1 , Height = 200 , Width = 410 ,  YCorner = 200, XCorner = 300, MachineCoordinateX = 444, MachineCoordinateY = 0, MachineCoordinateZ = -47},
                    }
                );
            }
        }

        /// <summary>
        /// Each entry pairs a forward Formula with an InverseFormula in the presetter expression
        /// syntax, and each string opens with a number token followed by =&gt;. ToolSystems chooses
        /// its default X, Y and Z formulas by Number, and numbers 0, 1, 2 and 3 are referenced
        /// there, so renumbering or removing those entries changes the defaults.
        /// </summary>
        public override IList<PresetterFormula> PresetterFormulas
        {
            get
            {
                // Numbers are not contiguous: 0 to 5, then 10 to 14. Labels are not unique either:
                // "Neutre" appears on 2 and 4 and "Neutral" on 13 and 14, so only Number tells
                // entries apart.
                return m_PresetterFormulas ?? (m_PresetterFormulas = new List<PresetterFormula>()
                    {
                        // Formula "0" = Default Tool Change formula. Tools have no Offset. Useful for synoptics and lathes without presetter
                        new PresetterFormula(){Number =  0, Formula = "0=>Start,{0,0,0}=>TransfertSoft=>inter(X,Z)<<={TransferSystem0}", InverseFormula = "0=>_X,ofs(_X,{0})=>_Z,Inverse(_Z)=>INTER(Z,X)=>End", Label = "Default", Description=""}, 

                        // Formula "1" = PTO Default Program Tool Change. Only X has an Offset and is reversed.
                        new PresetterFormula(){Number =  1, Formula = "1=>Start,Model(1)=>TransfertSoft=>inter(X)<<={TransferSystem1}<<=ofs(X,{TransferSystem2})<<=rev(X)={0 , ParamOffsetValue(0)}", InverseFormula = "1=>_X,ofs(_X,{0, ParamOffsetValue(0)})=>revX=>ofs(revX,{minus(TransferSystem2)})=>_Z,Inverse(_Z,{minus(TransferSystem1)})=>inter(Z,X)=>End", Label = "Front Cutter", Description=""},

                        // Formula "2" = PTO Second Formula . X has an Offset and X table (holder dimension) and is reversed. Z Table (holder dimension) does not exist.
                        //               X submode 0 or 1 however gives different Parallelepiped sizes
                        new PresetterFormula(){Number =  2, Formula = "2=>Start,{180}=>TransfertSoft=>inter(X,Z)<<={TransferSystem0}<<=ofs(X,{minus(X?TransferSystem1+rev(Y?T3[FX+14]):TransferSystem1),minus(X?TransferSystem2:TransferSystem2+Y?T3[FX+15])})<<=rev(Y)={minus(X?X?ParamPieceToEnd:ParamPieceToTurretFace+rev(Y?T3[FX+14]):0), Y?T3[FX+14] , T3[FX+15] , ParamOffsetValue(0)}", InverseFormula = "2=>_X,ofs(_X,{180, minus(X?X?ParamPieceToEnd:ParamPieceToLatheCenter+rev(Y?T3[FX+14]):0), Y?T3[FX+14], T3[FX+15],  ParamOffsetValue(0)})=>revX=>ofs(revX,{minus(X?X?plus(TransferSystem0 ,TransferSystem2):TransferSystem0:TransferSystem0),minus(X?TransferSystem1:TransferSystem1+X?rev(Y?T3[FX+14]):Y?T3[FX+15] )})=>_Z,Inverse(_Z,{minus(X?TransferSystem0:TransferSystem0)) , minus(X?TransferSystem0:TransferSystem0)},{inter(Z, X ) ,inter(Z, X ) )=>End", Label = "Neutre", Description=""}, // ToolSystem = 2

                        // Formula = "3" = PTO Second Formula . X has an Offset and X table (holder dimension) and is reversed. Z Table (holder dimension) does not exist.
                        //               X submode 0 or 1 however gives different Parallelepiped sizes
                        new PresetterFormula(){Number =  3, Formula = "3=>Start,{minus(360)}=>TransfertSoft=>inter(X,Z)<<={TransferSystem0}<<=ofs(X,{minus(X?TransferSystem1+rev(Y?T3[FX+14]):TransferSystem1),minus(X?TransferSystem2:TransferSystem2+Y?T3[FX+15])})<<=rev(Y)={minus(X?X?ParamPieceToEnd:ParamPieceToTurretFace+rev(Y?T3[FX+14]):0), Y?T3[FX+14] , T3[FX+15] , ParamOffsetValue(0)}", InverseFormula = "3=>_X,ofs(_X,{360, minus(X?X?ParamPieceToEnd:ParamPieceToLatheCenter+rev(Y?T3[FX+14]):0), Y?T3[FX+14], T3[FX+15],  ParamOffsetValue(0)})=>revX=>ofs(revX,{minus(X?X?plus(TransferSystem0 ,TransferSystem2):TransferSystem0:TransferSystem0),minus(X?TransferSystem1:TransferSystem1+X?rev(Y?T3[FX+14]):Y?T3[FX+15] )})=>_Z,Inverse(_Z,{minus(X?TransferSystem0:TransferSystem0)) , minus(X?TransferSystem0:TransferSystem0)},{inter(Z, X ) ,inter(Z, X ) )=>End", Label = "360-Neutre", Description=""}, // ToolSystem = 2

                        // Formula "4" = PTO Third Formula. X has an Offset but no X table (holder dimension).  Z has no Offset and Z Table (holder dimension). X is reversed here
                        new PresetterFormula(){Number =  4, Formula = "4=>Start,{TransferSystem2}=>TransfertSoft=>inter(X)<<={TransferSystem0}<<=ofs(X,{TransferSystem1})<<=rev(X)<<=ofs(X,{minus(X?ParamPieceToEnd:ParamPieceToLatheCenter+rev(XX?T3[FX+14]+T3[FX+2]:0)),T3[FX+2]},Z,{minus(Z?ParamPieceToEnd:ParamPieceToLatheCenter-Y?T3[FX+14]>+T3[FX+2]:ParamPieceToTurretFace-Y?T3[FX+14]),T3[FX+3]})={-Y?T3[FX+14] , ParamOffsetValue(1)}<<={rev(Y?T3[FX+14])}", InverseFormula = "4=>_Z,ofs(_Z,{minus(Z?ParamPieceToEnd:ParamPieceToLatheCenter+Y?T3[FX+14]+T3[FX+3]),ParamOffsetValue(1), T3[FX+3]},_X,{minus(X?X?ParamPieceToEnd:ParamPieceToLatheCenter+rev(XX?T3[FX+14]):ParamOffsetValue(0)),ParamOffsetValue(0), T3[FX+2]})=>revX=>ofs(revX,{minus(TransferSystem1)})=>_Z,Inverse(_Z,{minus(TransferSystem0)})=>inter(Z,X)=>End", Label = "Neutre", Description=""}, // ToolSystem = 4

                        // Formula = "5" = PTO Second Formula . X has an Offset and X table (holder dimension) and is reversed. Z Table (holder dimension) does not exist.
                        //               X submode 0 or 1 gives same Parallelepiped sizes, but X submode2 switches to B4 length for the Z axis
                        new PresetterFormula(){Number =  5, Formula = "5=>Start,{90}=>TransfertSoft=>inter(X,Z)<<={TransferSystem0}<<=ofs(X,{minus(TransferSystem1+rev(Y?T4[FX+14])),minus(TransferSystem2+Y?T4[FX+15])})<<=rev(Y)={minus(ParamPieceToTurretFace+rev(Y?T4[FX+14])), Y?T4[FX+14] , T4[FX+15] ,ParamOffsetValue(0)}", InverseFormula = "5=>_X,ofs(_X,{90, minus(ParamPieceToLatheCenter+rev(Y?T4[FX+14])), Y?T4[FX+14], T4[FX+15],  ParamOffsetValue(0)})=>revX=>ofs(revX,{minus(TransferSystem0),minus(TransferSystem1+Y?T4[FX+14]+Y?T4[FX+15] )})=>_Z,Inverse(_Z,{minus(TransferSystem0)})=>inter(Z,X)=>End", Label = "Neutre+1", Description=""}, // ToolSystem = 4

                        // Formula "10" = PTO Default Program Drill Change. X and Z have an Offset and are reversed.
                        new PresetterFormula(){Number =  10, Formula = "10=>Start,Model(25)=>TransfertSoft=>inter(X,Z)<<={TransferSystem0}<<=ofs(X,{TransferSystem1},Z,{TransferSystem2})<<=rev(X,Z)={ParamOffsetValue(0), ParamOffsetValue(1)}", InverseFormula = "10=>_X,ofs(_Z,{ParamOffsetValue(0),ParamOffsetValue(1)})=>revX,revZ=>ofs(revX,{minus(TransferSystem1)},_Z,{minus(TransferSystem2)})=>_Z,Inverse(_Z,{minus(TransferSystem0)})=>inter(Z,X)=>End", Label = "Front Drill 1", Description=""},

                        // Formula "11" = PTO Default Program Drill Change. X and Z have an Offset and are reversed. P(8) is offset for main start syncro
                        new PresetterFormula(){Number =  11, Formula = "11=>Start,Model(26)=>TransfertSoft=>inter(X,Z)<<={TransferSystem0}<<=ofs(X,{TransferSystem1},Z,{TransferSystem2})<<=rev(X,Z)<<=ofs(Z,{8})={ParamOffsetValue(0), ParamOffsetValue(1)}", InverseFormula = "11=>_X,ofs(_Z,{ParamOffsetValue(0),ParamOffsetValue(1)})=>revX,revZ=>ofs(revX,{minus(TransferSystem1)},_Z,{minus(TransferSystem2)},_Z,{minus(8)})=>_Z,Inverse(_Z,{minus(TransferSystem0)})=>inter(Z,X)=>End", Label = "Front Drill 2", Description=""},

                        // Formula "12" = PTO Default Program Drill Change. X and Z have an Offset and are reversed. P(9) is offset for secondary start syncro
                        new PresetterFormula(){Number =  12, Formula = "12=>Start,Model(26)=>TransfertSoft=>inter(X,Z)<<={TransferSystem0}<<=ofs(X,{TransferSystem1},Z,{TransferSystem2})<<=rev(X,Z)<<=ofs(Z,{9})={ParamOffsetValue(0), ParamOffsetValue(1)}", InverseFormula = "12=>_X,ofs(_Z,{ParamOffsetValue(0),ParamOffsetValue(1)})=>revX,revZ=>ofs(revX,{minus(TransferSystem1)},_Z,{minus(TransferSystem2)},_Z,{minus(9)})=>_Z,Inverse(_Z,{minus(TransferSystem0)})=>inter(Z,X)=>End", Label = "Front Drill 3", Description=""},

                        // Formula "13" = Same formulas as formula "11".
                        new PresetterFormula(){Number =  13, Formula = "11=>Start,Model(26)=>TransfertSoft=>inter(X,Z)<<={TransferSystem0}<<=ofs(X,{TransferSystem1},Z,{TransferSystem2})<<=rev(X,Z)<<=ofs(Z,{8})={ParamOffsetValue(0), ParamOffsetValue(1)}", InverseFormula = "11=>_X,ofs(_Z,{ParamOffsetValue(0),ParamOffsetValue(1)})=>revX,revZ=>ofs(revX,{minus(TransferSystem1)},_Z,{minus(TransferSystem2)},_Z,{minus(8)})=>_Z,Inverse(_Z,{minus(TransferSystem0)})=>inter(Z,X)=>End", Label = "Neutral", Description=""},

                        // Formula = "14" = PTO Second Formula . X has an Offset and X table (holder dimension) and is reversed. Z Table (holder dimension) does not exist.
                        //               X submode 0 or 1 gives same Parallelepiped sizes, but X submode2 switches to B5 length for the Z axis
                        new PresetterFormula(){Number =  14, Formula = "14=>Start,{Y?T5[FX+12]:90}=>TransfertSoft=>inter(X,Z)<<={TransferSystem0}<<=ofs(X,{minus(TransferSystem1+rev(Y?T5[FX+14])),minus(TransferSystem2+Y?T5[FX+15])})<<=rev(Y)={minus(ParamPieceToTurretFace+rev(Y?T5[FX+14])), Y?T5[FX+14] , Y?T5[FX+15]? T5[FX+15]:0 , ParamOffsetValue(0)}", InverseFormula = "14=>_X,ofs(_X,{Y?T3[FX+12]:90, minus(ParamPieceToLatheCenter+rev(Y?T5[FX+14])), Y?T5[FX+14], Y?T5[FX+15],  ParamOffsetValue(0)})=>revX=>ofs(revX,{minus(TransferSystem0),minus(TransferSystem1+Y?T5[FX+14]+Y?T5[FX+15]:0)})=>_Z,Inverse(_Z,{minus(TransferSystem0)})=>inter(Z,X)=>End", Label = "Neutral", Description=""} // ToolSystem = 4

                    }
                );
            }
        }

        /// <summary>
        /// Four spindles, each paired with a rotary axis: the spindle names the axis by UsualName
        /// in AssociateRotaryAxisName, and that axis names the spindle back in
        /// AssociateSpindleName. The pairs are C1 with rotary X1, C2 with rotary X2, C4 with C4,
        /// and SB4 with B4.
        /// </summary>
        public override IList<Spindle> Spindles
        {
            get
            {
                // Every spindle gets the SpindleSpeedingDuration method group as its timing
                // function, so all four share one ramp rule; changing that method changes the
                // timing of every spindle at once.
                return m_Spindles ?? (m_Spindles = new List<Spindle>()
                    {
                        new Spindle
                        {
                            // Speed ranges are symmetric around zero: 14000 for C1 and SB4, 12000
                            // for C2, 9000 for C4. Number values 1, 21, 41 and 4 do not follow
                            // path order. Channels refers to the two Primary spindles by name and
                            // number: C1 with LastSpindleNumber 1, and SB4 with 4.
                            UsualName = "C1",
                            Name = "C1",
                            SpindleTableName = "CHN01_SPDL1",
                            MinimumRotationSpeed = -14000,
                            MaximumRotationSpeed = 14000,
                            Number = 1,
                            PathNumber = 1,
                            AssociateRotaryAxisName = "X1",
                            SpindleSpeedingDurationFunction = SpindleSpeedingDuration,
                            SpindleType = EnumSpindleType.Primary
                        },
                        new Spindle
                        {
                            UsualName = "C2",
                            Name = "C2",
                            SpindleTableName = "C2",
                            MinimumRotationSpeed = -12000,
                            MaximumRotationSpeed = 12000,
                            Number = 21,
                            PathNumber = 2,
                            AssociateRotaryAxisName = "X2",
                            SpindleSpeedingDurationFunction = SpindleSpeedingDuration,
                            SpindleType = EnumSpindleType.Secondary
                        },
                        new Spindle
                        {
                            UsualName = "C4",
                            Name = "C4",
                            SpindleTableName = "CHN04_SPDL41",
                            MinimumRotationSpeed = -9000,
                            MaximumRotationSpeed = 9000,
                            Number = 41,
                            PathNumber = 4,
                            AssociateRotaryAxisName = "C4",
                            SpindleSpeedingDurationFunction = SpindleSpeedingDuration,
                            SpindleType = EnumSpindleType.Secondary
                        },
                        new Spindle
                        {
                            UsualName = "SB4",
                            Name = "SB4",
                            SpindleTableName = "C4",
                            MinimumRotationSpeed = -14000,
                            MaximumRotationSpeed = 14000,
                            Number = 4,
                            PathNumber = 4,
                            AssociateRotaryAxisName = "B4",
                            SpindleSpeedingDurationFunction = SpindleSpeedingDuration,
                            SpindleType = EnumSpindleType.Primary
                        }
                    }
                );
            }
        }

        /// <summary>
        /// Holds one synchronized group that ties CALLVALPAGE across paths 1, 2 and 4.
        /// </summary>
        public override IList<SynchronizedGroup> SynchronizedGroups
        {
            get
            {
                // Unlike the ?? pattern elsewhere, the list is assigned first and filled
                // afterwards, and the Add call below relies on that order.
                if (m_SynchronizedGroups == null)
                {
                    m_SynchronizedGroups = new List<SynchronizedGroup>();
                    var group = new SynchronizedGroup()
                    {
                        CanRenumber = false,
                        SameCode = true,
                        SynchronizedType = EnumSynchronizedCodeType.Step,
                        SynchroStepEnd = true
                    };
                    // This group goes into the list: CanRenumber true, SameCode true, Step type
                    // and SynchroStepEnd true.
                    group = new SynchronizedGroup()
                    {
                        CanRenumber = true,
                        SameCode = true,
                        SynchronizedType = EnumSynchronizedCodeType.Step,
                        SynchroStepEnd = true
                    };
                    // One SynchronizedCode per active path, all with the same CALLVALPAGE code;
                    // path 3 has none, and Channels marks channel 3 as unused.
                    group.SynchronizedCodes = new ObservableCollection<SynchronizedCode>()
                    {
                        new SynchronizedCode() {PathNumber = 1, Code = "CALLVALPAGE"},
                        new SynchronizedCode() { PathNumber = 2, Code = "CALLVALPAGE"},
                        new SynchronizedCode() { PathNumber = 4, Code = "CALLVALPAGE" }
                    };
                    // Adds through the property rather than the field. This does not recurse
                    // endlessly because m_SynchronizedGroups is already non-null at this point, so
                    // the nested getter skips the build and returns the list being filled.
                    SynchronizedGroups.Add(group);
                }
                return m_SynchronizedGroups;
            }
        }

        /// <summary>
        /// Three lathe tool systems with identifiers 1, 2 and 4. Each sits on the path of the same
        /// number and in its own display group, and the identifiers match
        /// Position.ToolSystemIdentifier and AxesPositionOrder.ToolSystemIdentifier.
        /// </summary>
        public override IList<ToolSystem> ToolSystems
        {
            get
            {
                // Cached after the first read; the ImagePath values are relative paths under
                // ImagesBaseApp, so how they resolve depends on the working folder of the reader.
                return m_ToolSystems ?? (m_ToolSystems = new List<ToolSystem>()
                    {
                        new ToolSystem
                        {
                            // Default presetter formulas by axis: system 1 uses 1 for X and 0 for
                            // Y and Z; system 2 uses 1 for X, 2 for Y and 0 for Z; system 4 uses 0
                            // for X and Y and 3 for Z. Each of these numbers is defined in
                            // PresetterFormulas.
                            Identifier = 1, Type = EnumToolSystemType.Lathe, DisplayGroup = 1, DisplayPosition = 1,
                            ImagePath = @"ImagesBaseApp\Machines\EvoDeco10PTO_8\ToolsystemImages\Toolsystem1.png",
                            Description = "Carriage 1", PathNumber = 1,
                            DefaultPresetterXFormulaNumber = 1, DefaultPresetterYFormulaNumber = 0,
                            DefaultPresetterZFormulaNumber = 0
                        },
                        new ToolSystem
                        {
                            Identifier = 2, Type = EnumToolSystemType.Lathe, DisplayGroup = 2, DisplayPosition = 1,
                            ImagePath = @"ImagesBaseApp\Machines\EvoDeco10PTO_8\ToolsystemImages\Toolsystem2.png",
                            Description = "Carriage 2", PathNumber = 2,
                            DefaultPresetterXFormulaNumber = 1, DefaultPresetterYFormulaNumber = 2,
                            DefaultPresetterZFormulaNumber = 0
                        },
                        new ToolSystem
                        {
                            Identifier = 4, Type = EnumToolSystemType.Lathe, DisplayGroup = 4, DisplayPosition = 1,
                            ImagePath = @"ImagesBaseApp\Machines\EvoDeco10PTO_8\ToolsystemImages\Toolsystem4.png",
                            Description = "Carriage 4", PathNumber = 4,
                            DefaultPresetterXFormulaNumber = 0, DefaultPresetterYFormulaNumber = 0,
                            DefaultPresetterZFormulaNumber = 3
                        }
                    });
            }
        }

        /// <summary>
        /// The same machine is identified under several enumerations: DNC library type, template,
        /// service-side type, parent subtype and subtype.
        /// </summary>
        public override EnumMachineType DncLibMachineType => EnumMachineType.EVODECO10PTO_8;
        public override EnumMachineTemplates EnumMachineTemplate => EnumMachineTemplates.EVODECO10PTO_8;
        /// <summary>
        /// The type is written with its full namespace so that it is not confused with the
        /// unqualified EnumMachineType that DncLibMachineType returns.
        /// </summary>
        public override SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType TRIMachineType => SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.Evo10_8;
        public override EnumMachineSubtype ParentMachineSubtype => EnumMachineSubtype.None;
        public override EnumMachineSubtype MachineSubtype => EnumMachineSubtype.EvoDeco10PTO_8;



        public override bool DefaultMachine => true;

        public override EnumMachineFamily MachineFamily => EnumMachineFamily.EvoDECO;

        public override int MastercamId => 0;
        public override int MastercamBusinessFamilyLicense => 0;
        /// <summary>
        /// Evaluates to 8 / 1000 = 0.008; the 8e0 literal is a double, so the division is done in
        /// floating point, whereas 8 / 1000 with two integer literals would give 0.
        /// </summary>
        public override double TableSamplingTime => 8e0 / 1000;
        /// <summary>
        /// These machine-level values repeat the 1500 acceleration and 100 super exact stop
        /// acceleration set on every Axis entry, so changing one place leaves the other at its old
        /// value.
        /// </summary>
        public override double Acceleration => 1500.0;

        public override double SuperExactStopAcceleration => 100.0;

        /// <summary>
        /// Constant angular limits and continuous-mode tolerances; nothing in this class derives
        /// them from the axis data.
        /// </summary>
        public override double MaxAngularAcceleration => 1000.0;

        public override double MaxAngularSpeed => 100.0;

        public override double ChordToleranceContinuousMode => 0.010;

        public override double ToleranceContinuousMode => 0.010;

        public override double MaximalAngleContinuousMode => 175.0;

        /// <summary>
        /// Constant per-channel wear limit, returned as an int.
        /// </summary>
        public override int MaximumWearNumberByChannel => 50;

        public override EnumPostProcessor PostProcessor => EnumPostProcessor.PtoOutput;

        /// <summary>
        /// Channels 1 to 4 are declared even though no axis, spindle or tool system uses path 3;
        /// that channel is kept with NotUsedChannel true.
        /// </summary>
        public override IList<Channel> Channels => m_Channels ?? (m_Channels = new List<Channel>()
        {
            new Channel()
            {
                // MaterialSpindleName and LastSpindleNumber point at spindles defined in Spindles.
                // Channels 1 to 3 use C1, Number 1, and channel 4 uses SB4, Number 4; these are
                // the two Primary spindles.
                ChannelNumber = 1,
                MaterialSpindleName = "C1",
                LastSpindleNumber = 1
            },
            new Channel()
            {
                ChannelNumber = 2,
                MaterialSpindleName = "C1",
                LastSpindleNumber = 1
            },
            new Channel()
            {
                ChannelNumber = 3,
                MaterialSpindleName = "C1",
                LastSpindleNumber = 1,
                NotUsedChannel = true
            },
            new Channel()
            {
                ChannelNumber = 4,
                MaterialSpindleName = "SB4",
                LastSpindleNumber = 4
            },
        });

        /// <summary>
        /// Cached on first read. InitializeMCodes is public and builds a new dictionary on every
        /// direct call, so only reads through this property share one instance.
        /// </summary>
        public override IDictionary<long, List<MCodeChannel>> MCodes => m_MCodes ?? (m_MCodes = InitializeMCodes());

        /// <summary>
        /// The first read runs InitMachineVariables and caches its result; PartVariableRules
        /// receives this same dictionary.
        /// </summary>
        public override IDictionary<int, double> MachineVariables => m_MachineVariables ?? (m_MachineVariables = InitMachineVariables());

        /// <summary>
        /// One reference point per used channel (1, 2 and 4), all at origin 0, 0, 0; channel 3 has
        /// no entry.
        /// </summary>
        public override IList<ToolsReferencePointGeometry> ToolsReferencePointGeometries =>
            m_ToolsReferencePointGeometries ?? (m_ToolsReferencePointGeometries = new List<ToolsReferencePointGeometry>()
            {
                new ToolsReferencePointGeometry() {OriginX = 0,OriginY = 0,OriginZ = 0,Channel = 1   },// Chariot 1
                new ToolsReferencePointGeometry() {OriginX = 0,OriginY = 0,OriginZ = 0,Channel = 2 },// Chariot 2
                new ToolsReferencePointGeometry() {OriginX = 0,OriginY = 0,OriginZ = 0,Channel = 4 },// Chariot 4
            });

        /// <summary>
        /// Returns null on every read and is not cached, so any reader must handle a null file
        /// name.
        /// </summary>
        public override string MachineTreeFileName => null;

        /// <summary>
        /// A single check over the axes named X1 and X2, with Error set to false.
        /// </summary>
        public override List<CollisionCheck> CollisionChecks => m_CollisionChecks ?? (m_CollisionChecks = new List<CollisionCheck>
        {
            new CollisionCheck()
            {
                // The Formula lambda indexes the dictionary it is given by "X1" and "X2", so that
                // dictionary must hold both keys or the indexer throws KeyNotFoundException. With
                // both X ranges at 52.6..78.4, the sum lies between 105.2 and 156.8. For example,
                // 52.6 + 60.0 = 112.6 makes the formula true, and 60 + 60 = 120 makes it false.
                Name = "Position axe C1+axe X1 < 118",
                Axes =  new List<string>{"X1", "X2" },
                Error = false,
                Formula = dic => dic["X1"] + dic["X2"] < 118.0
            }
        });

        /// <summary>
        /// Returns the larger of 0.08 and 0.0001 times the absolute speed change, so the direction
        /// of the change does not matter and any change up to 800 gets the 0.08 floor. From 0 to
        /// 14000 gives 1.4. From 12000 down to 11500 gives 0.05, which is raised to 0.08. Equal
        /// speeds still return 0.08, never zero.
        /// </summary>
        protected double SpindleSpeedingDuration(double _StartSpeed, double _EndSpeed)
        {
            return Math.Max(0.08,0.0001*Math.Abs(_EndSpeed - _StartSpeed));
        }

        /// <summary>
        /// Extends the base rule table rather than replacing it; Dictionary.Add throws
        /// ArgumentException if the base already holds a BushType key.
        /// </summary>
        protected override IDictionary<string, Action<List<double>, List<object>>> InitMachineConfigurationRules()
        {
            var dico = base.InitMachineConfigurationRules();
            dico.Add("BushType",BushTypeRule);
            return dico;
        }

        /// <summary>
        /// Rule run for the BushType configuration. It reads the first value as the bush type and
        /// the first object as an Axis, then writes reference and limit values onto that axis in
        /// place. Extra items in either list are ignored.
        /// </summary>
        protected void BushTypeRule(List<double> _Value, List<object> _ValueToModified)
        {
            // Both lists need at least one element, and an empty list throws before any index is
            // read; a null list is not tested here and fails on Count with NullReferenceException.
            if (_Value.Count == 0 || _ValueToModified.Count == 0 )
            {
                throw new Exception("Wrong argument number for bush type configuration rule");
            }
            // The double-to-int cast truncates toward zero, so 5.7 selects case 5, and both 0.9
            // and -0.9 select case 0.
            var busType = (int)_Value[0];
            // The as cast yields null for any object that is not an Axis, and for a null item, and
            // the check below turns that into an exception before any property is written.
            var axis = _ValueToModified[0] as Axis;
            if (axis == null)
            {
                throw new Exception("Wrong object should be a axis for type configuration rule for evo deco 10 pto 8");
            }
            // Bush types 0, 1, 5 and 100 each set ReferenceMachine 181, SecondReferenceMachine 81
            // and limits 80.6 to 181.4, the same numbers the Z1 entry declares. Any other value
            // matches no case and leaves the axis untouched without an exception.
            switch (busType)
            {
                case 0: //Srandard
                {
                    axis.ReferenceMachine = 181.0;
                    axis.SecondReferenceMachine = 81.0;
                    axis.LimitPositionMax = 181.4;
                    axis.LimitPositionMin = 80.6;
                }
                break;
                case 1: //New kinematic 
                {
                    axis.ReferenceMachine = 181.0;
                    axis.SecondReferenceMachine = 81.0;
                    axis.LimitPositionMax = 181.4;
                    axis.LimitPositionMin = 80.6;
                }
                break;
                case 5: //Bush with loading magazine PunchCut
                {
                    axis.ReferenceMachine = 181.0;
                    axis.SecondReferenceMachine = 81.0;
                    axis.LimitPositionMax = 181.4;
                    axis.LimitPositionMin = 80.6;
                }
                break;
                case 100:
                {
                    axis.ReferenceMachine = 181.0;
                    axis.SecondReferenceMachine = 81.0;
                    axis.LimitPositionMax = 181.4;
                    axis.LimitPositionMin = 80.6;
                }
                break;
            }
        }

        /// <summary>
        /// Starts from the base dictionary and adds machine-specific keys from 800 to 902. The keys
        /// are not contiguous: 809 to 811, 842 to 844, 855, 857, 876 to 879 and 887 to 899 are
        /// skipped. Each Add throws ArgumentException if the key already exists, whether from the
        /// base or from another line here, so a new entry needs a free key.
        /// </summary>
        protected override Dictionary<int, double> InitMachineVariables()
        {
            var dico = base.InitMachineVariables();
            // Integer literals such as 30, 300 and 7000 convert to double on Add, so 30 and 30.0
            // store the same value.
            dico.Add(800,0.3);
            dico.Add(801,0.3);
            dico.Add(802,0.3);
            dico.Add(803,0.3);
            dico.Add(804,1.0);
            dico.Add(805,0.5);
            dico.Add(806, 30);

            // Keys 807, 808 and 812 hold 81.0, the same value as the Z1 SecondReferenceMachine and
            // the value BushTypeRule writes there.
            dico.Add(807, 81.0);
            dico.Add(808, 81.0);
            dico.Add(812, 81.0);
            dico.Add(813, 0.2);
            dico.Add(814, -1.0);
            dico.Add(815, 0.5);
            dico.Add(816, 0.5);
            dico.Add(817, 300);

            dico.Add(818, 44);
            dico.Add(819, 45);
            dico.Add(820, -15);
            dico.Add(821, 2);
            dico.Add(822, 400);
            dico.Add(823, 0.0);
            dico.Add(824, 0.0);
            dico.Add(825, 0.0);
            dico.Add(826, 0.0);
            dico.Add(827, 0.0);
            dico.Add(828, 97.0);
            dico.Add(829, 0.0);
            dico.Add(830, 0.0);
            dico.Add(831, 25.4);
            dico.Add(832, 3.28084);
            dico.Add(833, 1.0);
            dico.Add(834, 1.0);
            dico.Add(835, 1.0);
            dico.Add(836, 2.0);
            dico.Add(837, 2.0);
            dico.Add(838, -1.0);
            dico.Add(839, 4.0);

            // Keys 840, 841 and 845 hold 181.0, equal to the Z1 ReferenceMachine. Keys 849 and 850
            // hold 78.0, equal to the X1 and X2 ReferenceMachine, and key 859 holds 115, equal to
            // the ZZ4 ReferenceMachine.
            dico.Add(840, 181.0);
            dico.Add(841, 181.0);
            dico.Add(845, 181.0);
            dico.Add(846, 0.5);
            dico.Add(847, 25.0);
            dico.Add(848, 7000);
            dico.Add(849, 78.0);
            dico.Add(850, 78.0);
            dico.Add(851, 85.0);
            dico.Add(852, 227.0);
            dico.Add(853, 90);
            dico.Add(854, 90);
            dico.Add(856, 1.0);
            dico.Add(858, 238.0);
            dico.Add(859, 115);
            dico.Add(860, 1005);
            dico.Add(861, 1344);
            dico.Add(862, 65);
            dico.Add(863, 100);
            dico.Add(864, 3565);
            dico.Add(865, 4565);
            dico.Add(866, 30);
            dico.Add(867, 1.0);
            dico.Add(868, 1.5);
            dico.Add(869, 5.0);
            dico.Add(870, 2.0);
            dico.Add(871, 10.0);
            dico.Add(872, 1.0);
            dico.Add(873, 3.0);
            dico.Add(874, 4.0);
            dico.Add(875, 5);

            // Keys 880 to 886 mix whole and fractional values; 882 repeats the 400 stored under
            // 822.
            dico.Add(880, 26.0);
            dico.Add(881, 10.0);
            dico.Add(882, 400);
            dico.Add(883, 10.0);
            dico.Add(884, 4);//  VAR_PARAM_EODECO_PTO_8_OFFSET_SIGNCHAR_INTERR_DEGA  
            dico.Add(885, 0.0);
            dico.Add(886, 0.1);

            // Keys 900 to 902 close the table, and 902 is the highest key this method adds.
            dico.Add(900, 0);//  VAR_PARAM_EODECO_PTO_8_COLLISIONS_SUR_MVT_GENER   
            dico.Add(901, 0);//VAR_PARAM_EODECO_PTO_8_COLLISIONS_SUR_MVT_ACHEVE      
            dico.Add(902, 4);//VAR_PARAM_COLLISIONS_SUR_CANAL_ACTIF      

            return dico;
        }

        /// <summary>
        /// Builds a fresh dictionary on each call and fills it through base helper families that
        /// all take the shared dictionary first and the main code number second. Single and Triple
        /// helpers come in AllChannel, AllChannelOne, OneChannel and TwoChannel forms, and Double
        /// helpers in AllChannel and AllChannelOne forms. Call order matters wherever a later step
        /// reads back an entry stored by an earlier one.
        /// </summary>
        public override IDictionary<long, List<MCodeChannel>> InitializeMCodes()
        {
            var mCodes = new Dictionary<long, List<MCodeChannel>>();
            // Codes 0, 1, 8, 9 and 10 go through the plain single-code all-channel helper, with no
            // argument after the code.
            SingleMCodeAllChannelDecodingProgramming(mCodes, 0);
            SingleMCodeAllChannelDecodingProgramming(mCodes, 1);
            SingleMCodeAllChannelDecodingProgramming(mCodes, 8);
            SingleMCodeAllChannelDecodingProgramming(mCodes, 9);
            SingleMCodeAllChannelDecodingProgramming(mCodes, 10);
            // Reads back the entry stored under key 1000000000. The indexer throws
            // KeyNotFoundException if no preceding call has stored that key, so this step only
            // works after the registrations above it.
            var line = mCodes[1000000000];
            // Within that entry, the first MCodeChannel whose MCodeDecodingChannel is 3 has its
            // DecodingMCode.Number set to 110. If no such channel exists, FirstOrDefault returns
            // null and the member access throws NullReferenceException.
            line.FirstOrDefault(x => x.MCodeDecodingChannel == 3).DecodingMCode.Number = 110;
            // Same sequence as for code 10: code 11 is registered, then the channel-3 entry under
            // key 1100000000 gets number 111, with the same missing-key and null cases.
            SingleMCodeAllChannelDecodingProgramming(mCodes, 11);
            mCodes[1100000000].FirstOrDefault(x => x.MCodeDecodingChannel == 3).DecodingMCode.Number = 111;
            // Codes 20 and 32 to 37 use the single-code all-channel-one helper, and each passes 1
            // after the code.
            SingleMCodeAllChannelOneDecodingProgramming(mCodes, 20, 1);
            SingleMCodeAllChannelOneDecodingProgramming(mCodes, 32, 1);
            SingleMCodeAllChannelOneDecodingProgramming(mCodes, 33, 1);
            SingleMCodeAllChannelOneDecodingProgramming(mCodes, 34, 1);
            SingleMCodeAllChannelOneDecodingProgramming(mCodes, 35, 1);
            SingleMCodeAllChannelOneDecodingProgramming(mCodes, 36, 1);
            SingleMCodeAllChannelOneDecodingProgramming(mCodes, 37, 1);
            // Code 52 is the only registration made through the single-code one-channel helper,
            // with argument 1.
            SingleMCodeOneChannelDecodingProgramming(mCodes, 52, 1);
            // Two-channel helpers take two trailing arguments after the code. Code 60 uses 1 and
            // 2, codes 84 and 85 use 1 and 3, and codes 160 to 165 and 179 to 189 use 1 and 4.
            SingleMCodeTwoChannelDecodingProgramming(mCodes, 60, 1, 2);
            SingleMCodeAllChannelOneDecodingProgramming(mCodes, 82, 1);
            SingleMCodeAllChannelOneDecodingProgramming(mCodes, 83, 1);
            SingleMCodeTwoChannelDecodingProgramming(mCodes, 84, 1, 3);
            SingleMCodeTwoChannelDecodingProgramming(mCodes, 85, 1, 3);
            SingleMCodeAllChannelDecodingProgramming(mCodes, 99);
            SingleMCodeAllChannelDecodingProgramming(mCodes, 150);
            SingleMCodeAllChannelDecodingProgramming(mCodes, 151);
            SingleMCodeTwoChannelDecodingProgramming(mCodes, 160, 1, 4);
            SingleMCodeTwoChannelDecodingProgramming(mCodes, 161, 1, 4);
            SingleMCodeTwoChannelDecodingProgramming(mCodes, 162, 1, 4);
            SingleMCodeTwoChannelDecodingProgramming(mCodes, 163, 1, 4);
            SingleMCodeTwoChannelDecodingProgramming(mCodes, 164, 1, 4);
            SingleMCodeTwoChannelDecodingProgramming(mCodes, 165, 1, 4);
            SingleMCodeTwoChannelDecodingProgramming(mCodes, 179, 1, 4);
            SingleMCodeTwoChannelDecodingProgramming(mCodes, 180, 1, 4);
            SingleMCodeTwoChannelDecodingProgramming(mCodes, 181, 1, 4);
            SingleMCodeTwoChannelDecodingProgramming(mCodes, 182, 1, 4);
            SingleMCodeTwoChannelDecodingProgramming(mCodes, 183, 1, 4);
            SingleMCodeTwoChannelDecodingProgramming(mCodes, 184, 1, 4);
            SingleMCodeTwoChannelDecodingProgramming(mCodes, 185, 1, 4);
            SingleMCodeTwoChannelDecodingProgramming(mCodes, 186, 1, 4);
            SingleMCodeTwoChannelDecodingProgramming(mCodes, 187, 1, 4);
            SingleMCodeTwoChannelDecodingProgramming(mCodes, 188, 1, 4);
            SingleMCodeTwoChannelDecodingProgramming(mCodes, 189, 1, 4);
            // Codes 190 to 192 use the all-channel-one helper with 1, while 99, 150, 151, 199 and
            // 205 to 207 use the plain all-channel helper.
            SingleMCodeAllChannelOneDecodingProgramming(mCodes, 190, 1);
            SingleMCodeAllChannelOneDecodingProgramming(mCodes, 191, 1);
            SingleMCodeAllChannelOneDecodingProgramming(mCodes, 192, 1);
            SingleMCodeAllChannelDecodingProgramming(mCodes, 199);
            // From 200 on, calls carry sub-code arguments. Codes 200, 201, 203 and 204 pass the
            // DecodingMCode.CstNoMCode constant in both sub-code slots instead of a number.
            TripleMCodeAllChannelDecodingProgramming(mCodes, 200, DecodingMCode.CstNoMCode, DecodingMCode.CstNoMCode);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 201, DecodingMCode.CstNoMCode, DecodingMCode.CstNoMCode);
            // Code 202 is registered twice, with second arguments 0 and 1. Main codes repeat like
            // this throughout: 241 takes all four (0 or 1, 0 or 1) pairs, and 261 takes twelve
            // combinations across two helpers.
            DoubleMCodeAllChannelOneDecodingProgramming(mCodes, 202, 0, 1);
            DoubleMCodeAllChannelOneDecodingProgramming(mCodes, 202, 1, 1);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 203, DecodingMCode.CstNoMCode, DecodingMCode.CstNoMCode);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 204, DecodingMCode.CstNoMCode, DecodingMCode.CstNoMCode);
            SingleMCodeAllChannelDecodingProgramming(mCodes, 205);
            SingleMCodeAllChannelDecodingProgramming(mCodes, 206);
            SingleMCodeAllChannelDecodingProgramming(mCodes, 207);
            // Code 231 is registered by two helpers: all-channel-one with 2, 0 and 1, and plain
            // all-channel with 2 and 1.
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 231, 2, 0, 1);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 231, 2, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 241, 0, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 241, 0, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 241, 1, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 241, 1, 1, 1);
            DoubleMCodeAllChannelOneDecodingProgramming(mCodes, 242, 1, 1);
            DoubleMCodeAllChannelOneDecodingProgramming(mCodes, 242, 10, 1);
            DoubleMCodeAllChannelOneDecodingProgramming(mCodes, 242, 11, 1);
            // Code 251 fills both sub-code slots with CstNoMCode, and code 254 fills its only
            // sub-code slot with it; both pass 1 last.
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 251, DecodingMCode.CstNoMCode, DecodingMCode.CstNoMCode, 1);
            DoubleMCodeAllChannelOneDecodingProgramming(mCodes, 254, DecodingMCode.CstNoMCode, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 261, 0, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 261, 0, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 261, 0, 2, 1);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 261, 1, 0);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 261, 1, 1);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 261, 1, 2);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 261, 3, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 261, 3, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 261, 4, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 261, 4, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 261, 4, 2, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 261, 4, 3, 1);
            // Code 272 with sub-code 1 passes 4 as its last argument, while 272 with sub-codes 2
            // and 3 passes 1.
            DoubleMCodeAllChannelOneDecodingProgramming(mCodes, 272, 1, 4);
            DoubleMCodeAllChannelOneDecodingProgramming(mCodes, 272, 2, 1);
            DoubleMCodeAllChannelOneDecodingProgramming(mCodes, 272, 3, 1);
            // Code 500 with sub-code 41 and third values 1 to 4 uses the triple two-channel helper
            // with 1 and 2 as the trailing pair, whereas sub-codes 42 to 44 use the double
            // all-channel-one helper.
            TripleMCodeTwoChannelDecodingProgramming(mCodes, 500, 41, 1, 1, 2);
            TripleMCodeTwoChannelDecodingProgramming(mCodes, 500, 41, 2, 1, 2);
            TripleMCodeTwoChannelDecodingProgramming(mCodes, 500, 41, 3, 1, 2);
            TripleMCodeTwoChannelDecodingProgramming(mCodes, 500, 41, 4, 1, 2);
            DoubleMCodeAllChannelOneDecodingProgramming(mCodes, 500, 42, 1);
            DoubleMCodeAllChannelOneDecodingProgramming(mCodes, 500, 43, 1);
            DoubleMCodeAllChannelOneDecodingProgramming(mCodes, 500, 44, 1);
            // Code 501 takes sub-codes 1 to 8 with third values 0 and 1, except sub-code 6, which
            // is registered with 1 only; 20 to 22 take CstNoMCode, and 31 to 33 take 0 and 1.
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 501, 1, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 501, 1, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 501, 2, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 501, 2, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 501, 3, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 501, 3, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 501, 4, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 501, 4, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 501, 5, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 501, 5, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 501, 6, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 501, 7, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 501, 7, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 501, 8, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 501, 8, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 501, 20, DecodingMCode.CstNoMCode, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 501, 21, DecodingMCode.CstNoMCode, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 501, 22, DecodingMCode.CstNoMCode, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 501, 31, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 501, 31, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 501, 32, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 501, 32, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 501, 33, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 501, 33, 1, 1);
            // Code 502 uses the triple one-channel helper, which elsewhere serves only code 851.
            TripleMCodeOneChannelDecodingProgramming(mCodes, 502, 1, 0, 1);
            TripleMCodeOneChannelDecodingProgramming(mCodes, 502, 1, 1, 1);
            // Codes 531 and 532 share one grid of sub-codes 1 and 11 to 16, each with 0 and 1;
            // code 532 also takes sub-code 21 with third values 1 to 4.
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 531, 1, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 531, 1, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 531, 11, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 531, 11, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 531, 12, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 531, 12, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 531, 13, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 531, 13, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 531, 14, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 531, 14, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 531, 15, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 531, 15, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 531, 16, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 531, 16, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 532, 1, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 532, 1, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 532, 11, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 532, 11, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 532, 12, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 532, 12, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 532, 13, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 532, 13, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 532, 14, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 532, 14, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 532, 15, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 532, 15, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 532, 16, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 532, 16, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 532, 21, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 532, 21, 2, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 532, 21, 3, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 532, 21, 4, 1);
            // Codes 701 to 706 each take sub-codes 1 to 5 through the plain all-channel triple
            // helper: sub-codes 2 and 3 get CstNoMCode and the others get 0 and 1. Code 704 also
            // takes sub-code 9 with values 1 to 6.
            TripleMCodeAllChannelDecodingProgramming(mCodes, 701, 1, 0);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 701, 1, 1);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 701, 2, DecodingMCode.CstNoMCode);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 701, 3, DecodingMCode.CstNoMCode);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 701, 4, 0);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 701, 4, 1);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 701, 5, 0);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 701, 5, 1);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 702, 1, 0);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 702, 1, 1);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 702, 2, DecodingMCode.CstNoMCode);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 702, 3, DecodingMCode.CstNoMCode);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 702, 4, 0);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 702, 4, 1);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 702, 5, 0);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 702, 5, 1);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 703, 1, 0);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 703, 1, 1);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 703, 2, DecodingMCode.CstNoMCode);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 703, 3, DecodingMCode.CstNoMCode);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 703, 4, 0);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 703, 4, 1);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 703, 5, 0);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 703, 5, 1);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 704, 1, 0);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 704, 1, 1);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 704, 2, DecodingMCode.CstNoMCode);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 704, 3, DecodingMCode.CstNoMCode);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 704, 4, 0);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 704, 4, 1);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 704, 5, 0);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 704, 5, 1);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 704, 9, 1);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 704, 9, 2);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 704, 9, 3);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 704, 9, 4);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 704, 9, 5);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 704, 9, 6);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 705, 1, 0);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 705, 1, 1);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 705, 2, DecodingMCode.CstNoMCode);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 705, 3, DecodingMCode.CstNoMCode);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 705, 4, 0);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 705, 4, 1);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 705, 5, 0);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 705, 5, 1);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 706, 1, 0);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 706, 1, 1);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 706, 2, DecodingMCode.CstNoMCode);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 706, 3, DecodingMCode.CstNoMCode);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 706, 4, 0);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 706, 4, 1);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 706, 5, 0);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 706, 5, 1);
            // Code 711 uses the two-channel form with 1 and 2 throughout, except sub-code 17,
            // which goes through the double all-channel helper; sub-codes 2 and 11 to 16 pass -1
            // as their third value.
            TripleMCodeTwoChannelDecodingProgramming(mCodes, 711, 1, 0, 1, 2);
            TripleMCodeTwoChannelDecodingProgramming(mCodes, 711, 1, 1, 1, 2);
            TripleMCodeTwoChannelDecodingProgramming(mCodes, 711, 2, -1, 1, 2);
            TripleMCodeTwoChannelDecodingProgramming(mCodes, 711, 5, 0, 1, 2);
            TripleMCodeTwoChannelDecodingProgramming(mCodes, 711, 5, 1, 1, 2);
            TripleMCodeTwoChannelDecodingProgramming(mCodes, 711, 11, -1, 1, 2);
            TripleMCodeTwoChannelDecodingProgramming(mCodes, 711, 12, -1, 1, 2);
            TripleMCodeTwoChannelDecodingProgramming(mCodes, 711, 13, -1, 1, 2);
            TripleMCodeTwoChannelDecodingProgramming(mCodes, 711, 14, -1, 1, 2);
            TripleMCodeTwoChannelDecodingProgramming(mCodes, 711, 15, -1, 1, 2);
            TripleMCodeTwoChannelDecodingProgramming(mCodes, 711, 16, -1, 1, 2);
            DoubleMCodeAllChannelDecodingProgramming(mCodes, 711, 17);
            TripleMCodeTwoChannelDecodingProgramming(mCodes, 711, 18, 0, 1, 2);
            TripleMCodeTwoChannelDecodingProgramming(mCodes, 711, 18, 1, 1, 2);
            TripleMCodeTwoChannelDecodingProgramming(mCodes, 711, 20, DecodingMCode.CstNoMCode, 1, 2);
            TripleMCodeTwoChannelDecodingProgramming(mCodes, 711, 21, DecodingMCode.CstNoMCode, 1, 2);
            TripleMCodeTwoChannelDecodingProgramming(mCodes, 711, 22, DecodingMCode.CstNoMCode, 1, 2);
            // Codes 721 to 724 share one pattern: sub-codes 1 and 2 with -1, sub-code 3 through
            // the double helper, and sub-code 4 with 0 and 1.
            TripleMCodeAllChannelDecodingProgramming(mCodes, 721, 1, -1);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 721, 2, -1);
            DoubleMCodeAllChannelDecodingProgramming(mCodes, 721, 3);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 721, 4, 0);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 721, 4, 1);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 722, 1, -1);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 722, 2, -1);
            DoubleMCodeAllChannelDecodingProgramming(mCodes, 722, 3);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 722, 4, 0);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 722, 4, 1);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 723, 1, -1);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 723, 2, -1);
            DoubleMCodeAllChannelDecodingProgramming(mCodes, 723, 3);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 723, 4, 0);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 723, 4, 1);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 724, 1, -1);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 724, 2, -1);
            DoubleMCodeAllChannelDecodingProgramming(mCodes, 724, 3);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 724, 4, 0);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 724, 4, 1);
            // Codes 741 to 744 each take sub-code 1 with third values 0 and 1, then 1 as the last
            // argument.
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 741, 1, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 741, 1, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 742, 1, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 742, 1, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 743, 1, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 743, 1, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 744, 1, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 744, 1, 1, 1);
            // Codes 801 to 803 share one pattern: sub-codes 1 and 2 through the double
            // all-channel-one helper, and sub-code 3 with 0 and 1.
            DoubleMCodeAllChannelOneDecodingProgramming(mCodes, 801, 1, 1);
            DoubleMCodeAllChannelOneDecodingProgramming(mCodes, 801, 2, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 801, 3, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 801, 3, 1, 1);
            DoubleMCodeAllChannelOneDecodingProgramming(mCodes, 802, 1, 1);
            DoubleMCodeAllChannelOneDecodingProgramming(mCodes, 802, 2, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 802, 3, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 802, 3, 1, 1);
            DoubleMCodeAllChannelOneDecodingProgramming(mCodes, 803, 1, 1);
            DoubleMCodeAllChannelOneDecodingProgramming(mCodes, 803, 2, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 803, 3, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 803, 3, 1, 1);
            // Codes 811, 831 and 832 use the triple two-channel helper with 1 and 4 as the
            // trailing pair, the same pair used by codes 160 to 189.
            TripleMCodeTwoChannelDecodingProgramming(mCodes, 811, 1, 0, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(mCodes, 811, 1, 1, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(mCodes, 811, 2, 0, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(mCodes, 811, 2, 1, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(mCodes, 811, 21, 0, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(mCodes, 811, 21, 1, 1, 4);
            // Code 819 fills both sub-code slots with CstNoMCode.
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 819, DecodingMCode.CstNoMCode, DecodingMCode.CstNoMCode, 1);
            TripleMCodeTwoChannelDecodingProgramming(mCodes, 831, 1, 0, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(mCodes, 831, 1, 1, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(mCodes, 832, 1, 0, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(mCodes, 832, 1, 1, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(mCodes, 832, 2, 0, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(mCodes, 832, 2, 1, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(mCodes, 832, 3, 0, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(mCodes, 832, 3, 1, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(mCodes, 832, 4, 0, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(mCodes, 832, 4, 1, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(mCodes, 832, 5, 0, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(mCodes, 832, 5, 1, 1, 4);
            // Code 841 is the only triple all-channel-one registration whose last argument is 4
            // instead of 1; sub-codes 2 and 4 pass -1.
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 841, 1, 0, 4);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 841, 1, 1, 4);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 841, 2, -1, 4);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 841, 3, 0, 4);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 841, 3, 1, 4);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 841, 4, -1, 4);
            // Code 851 uses the triple one-channel helper with last argument 1; sub-code 10 passes
            // -1.
            TripleMCodeOneChannelDecodingProgramming(mCodes, 851, 1, 0, 1);
            TripleMCodeOneChannelDecodingProgramming(mCodes, 851, 1, 1, 1);
            TripleMCodeOneChannelDecodingProgramming(mCodes, 851, 2, 0, 1);
            TripleMCodeOneChannelDecodingProgramming(mCodes, 851, 2, 1, 1);
            TripleMCodeOneChannelDecodingProgramming(mCodes, 851, 10, -1, 1);
            // Codes 890 to 893 use the single-code all-channel-one helper with 1, and 899 uses the
            // plain form.
            SingleMCodeAllChannelOneDecodingProgramming(mCodes, 890, 1);
            SingleMCodeAllChannelOneDecodingProgramming(mCodes, 891, 1);
            SingleMCodeAllChannelOneDecodingProgramming(mCodes, 892, 1);
            SingleMCodeAllChannelOneDecodingProgramming(mCodes, 893, 1);
            SingleMCodeAllChannelDecodingProgramming(mCodes, 899);
            // Codes 901 to 904 repeat one sub-code list: 1, 2, 3, 4, 5, 10 to 13, 15, 20 to 23,
            // 25, 61 and 62. Sub-code 4 goes through the double helper, and 3, 5, 11 to 13, 15 and
            // 21 to 25 pass CstNoMCode.
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 901, 1, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 901, 1, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 901, 2, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 901, 2, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 901, 3, DecodingMCode.CstNoMCode, 1);
            DoubleMCodeAllChannelOneDecodingProgramming(mCodes, 901, 4, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 901, 5, DecodingMCode.CstNoMCode, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 901, 10, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 901, 10, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 901, 11, DecodingMCode.CstNoMCode, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 901, 12, DecodingMCode.CstNoMCode, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 901, 13, DecodingMCode.CstNoMCode, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 901, 15, DecodingMCode.CstNoMCode, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 901, 20, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 901, 20, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 901, 21, DecodingMCode.CstNoMCode, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 901, 22, DecodingMCode.CstNoMCode, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 901, 23, DecodingMCode.CstNoMCode, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 901, 25, DecodingMCode.CstNoMCode, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 901, 61, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 901, 61, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 901, 62, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 901, 62, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 902, 1, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 902, 1, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 902, 2, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 902, 2, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 902, 3, DecodingMCode.CstNoMCode, 1);
            DoubleMCodeAllChannelOneDecodingProgramming(mCodes, 902, 4, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 902, 5, DecodingMCode.CstNoMCode, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 902, 10, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 902, 10, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 902, 11, DecodingMCode.CstNoMCode, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 902, 12, DecodingMCode.CstNoMCode, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 902, 13, DecodingMCode.CstNoMCode, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 902, 15, DecodingMCode.CstNoMCode, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 902, 20, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 902, 20, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 902, 21, DecodingMCode.CstNoMCode, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 902, 22, DecodingMCode.CstNoMCode, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 902, 23, DecodingMCode.CstNoMCode, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 902, 25, DecodingMCode.CstNoMCode, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 902, 61, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 902, 61, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 902, 62, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 902, 62, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 903, 1, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 903, 1, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 903, 2, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 903, 2, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 903, 3, DecodingMCode.CstNoMCode, 1);
            DoubleMCodeAllChannelOneDecodingProgramming(mCodes, 903, 4, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 903, 5, DecodingMCode.CstNoMCode, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 903, 10, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 903, 10, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 903, 11, DecodingMCode.CstNoMCode, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 903, 12, DecodingMCode.CstNoMCode, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 903, 13, DecodingMCode.CstNoMCode, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 903, 15, DecodingMCode.CstNoMCode, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 903, 20, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 903, 20, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 903, 21, DecodingMCode.CstNoMCode, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 903, 22, DecodingMCode.CstNoMCode, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 903, 23, DecodingMCode.CstNoMCode, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 903, 25, DecodingMCode.CstNoMCode, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 903, 61, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 903, 61, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 903, 62, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 903, 62, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 904, 1, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 904, 1, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 904, 2, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 904, 2, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 904, 3, DecodingMCode.CstNoMCode, 1);
            DoubleMCodeAllChannelOneDecodingProgramming(mCodes, 904, 4, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 904, 5, DecodingMCode.CstNoMCode, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 904, 10, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 904, 10, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 904, 11, DecodingMCode.CstNoMCode, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 904, 12, DecodingMCode.CstNoMCode, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 904, 13, DecodingMCode.CstNoMCode, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 904, 15, DecodingMCode.CstNoMCode, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 904, 20, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 904, 20, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 904, 21, DecodingMCode.CstNoMCode, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 904, 22, DecodingMCode.CstNoMCode, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 904, 23, DecodingMCode.CstNoMCode, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 904, 25, DecodingMCode.CstNoMCode, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 904, 61, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 904, 61, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(mCodes, 904, 62, 0, 1);
		    TripleMCodeAllChannelOneDecodingProgramming(mCodes, 904, 62, 1, 1);
            // Code 1702 is the largest main code registered, with sub-code 1 and third values 0
            // and 1.
            TripleMCodeAllChannelDecodingProgramming(mCodes, 1702, 1, 0);
            TripleMCodeAllChannelDecodingProgramming(mCodes, 1702, 1, 1);
            return mCodes;
        }

        /// <summary>
        /// Constant zero default working diameter for C-axis work.
        /// </summary>
        public override double DefaultWorkingDiameterCAxis => 0;

        /// <summary>
        /// Cached on first read like the other members, created with its default constructor and no
        /// machine data.
        /// </summary>
        public override ChangeSystemCoordinate ChangeSystemCoordinate => m_ChangeSystemCoordinate ?? (m_ChangeSystemCoordinate = new ChangeSystemCoordinate());

        public override double SamplingTime => 0.1;
        public override double SamplingLength => 1;

        /// <summary>
        /// This machine reports a non-diameter NC, although the X axes set IsDiameterAxis true on
        /// each entry.
        /// </summary>
        public override bool IsDiameterNC => false;

        public override double ToolCallTime => 0;

        public override bool ThreadingTable => true;

        public override int EndCycleStopMCode => 0;

        /// <summary>
        /// Builds a new list on each read. The four names match the UsualNames of linear axes X1,
        /// Z1, X4 and ZZ4, so no Y-type, XX4 or rotary axis appears here.
        /// </summary>
        public override IList<string> ACBPlusFunctionPossibleAxes => new List<string>
        {
            "X1","Z1","X4","ZZ4"
        };

        /// <summary>
        /// One positioning order per used channel, each bound to the tool system with the same
        /// identifier; each step lists the axis directions that move together.
        /// </summary>
        public override List<AxesPositionOrder> AxesPositionOrders => m_AxesPositionOrders ?? (m_AxesPositionOrders = new List<AxesPositionOrder>()
        {
            new AxesPositionOrder()
            {
                // Steps run in list order: Right, then Center, then NoDirection.
                Channel = 1,
                ToolSystemIdentifier = 1,
                AxesOrderPositionings = new List<SimultaneousAxesPositionning>()
                {
                    new SimultaneousAxesPositionning()
                    {
                        // On path 1 these directions belong to Z1, Y1 and X1; the LeftClockwise
                        // rotary entry on path 1 is not listed.
                        SimultaneousAxisDirections =new List<EnumAxisDirection>(){EnumAxisDirection.Right}
                    },
                    new SimultaneousAxesPositionning()
                    {
                        SimultaneousAxisDirections =new List<EnumAxisDirection>(){EnumAxisDirection.Center}
                    },
                    new SimultaneousAxesPositionning()
                    {
                        SimultaneousAxisDirections =new List<EnumAxisDirection>(){EnumAxisDirection.NoDirection}
                    },
                }
            },
            new AxesPositionOrder()
            {
                Channel = 2,
                ToolSystemIdentifier = 2,
                AxesOrderPositionings = new List<SimultaneousAxesPositionning>()
                {
                    new SimultaneousAxesPositionning()
                    {
                        // Channel 2 has no Right step because no path-2 axis carries Right; Center
                        // (Y2) moves before NoDirection (X2), and the rotary path-2 entry with
                        // Left is not listed.
                        SimultaneousAxisDirections =new List<EnumAxisDirection>(){EnumAxisDirection.Center}
                    },
                    new SimultaneousAxesPositionning()
                    {
                        SimultaneousAxisDirections =new List<EnumAxisDirection>(){EnumAxisDirection.NoDirection}
                    },
                }
            },
            new AxesPositionOrder()
            {
                Channel = 4,
                ToolSystemIdentifier = 4,
                AxesOrderPositionings = new List<SimultaneousAxesPositionning>()
                {
                    new SimultaneousAxesPositionning()
                    {
                        // Channel 4 moves Center (XX4) and NoDirection (X4) before Right (ZZ4),
                        // the reverse of channel 1, where Right leads; B4's LeftClockwise and C4's
                        // Left directions are not listed.
                        SimultaneousAxisDirections =new List<EnumAxisDirection>(){EnumAxisDirection.Center}
                    },
                    new SimultaneousAxesPositionning()
                    {
                        SimultaneousAxisDirections =new List<EnumAxisDirection>(){EnumAxisDirection.NoDirection}
                    },
                    new SimultaneousAxesPositionning()
                    {
                        SimultaneousAxisDirections =new List<EnumAxisDirection>(){EnumAxisDirection.Right}
                    },
                }
            },
        });
        #endregion
    }
}

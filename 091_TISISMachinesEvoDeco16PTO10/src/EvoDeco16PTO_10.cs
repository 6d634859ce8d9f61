/*
 * Describes one four-path machine to the rest of the program by overriding a machine base class
 * with its axes, spindles, tool systems, tool positions, drawing rectangles, M codes, machine
 * variables, presetter formulas, axis ordering and collision tests. MEF exports the class as
 * IMachine, so a composition container can load it without a direct reference. Most collection
 * properties build their data on first read and keep it in a backing field, so later reads return
 * that same object and edits to it persist. The data is tied together by matching strings and
 * numbers, not object references: rotary axes and spindles name each other, and positions copy
 * location rectangles.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using ISOTextEditor.Data;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDeco16PTO_10;
using Obnotec.TISIS.Common.License;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.ArticleRules;
using Obnotec.TISIS.Database.CoordinateChangeData;
using Obnotec.TISIS.Database.EventRules;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.Database.PartVariableRules;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.EvoDECO16PTO_10;

namespace TISIS.Machines.EvoDeco16PTO_10
{
    /// <summary>
    /// Definition of the machine
    /// </summary>
    [Export(typeof(IMachine))]
    public class EvoDeco16PTO_10 : MachinePtoBase
    {              
        /// <summary>
        /// Description of the machine
        /// </summary>
        public EvoDeco16PTO_10()
        {

        }
        #region "Methode"
        /// <summary>
        /// Gets the rules of the article
        /// </summary>
        public override ArticleRulesBase ArticleRules
        {
            get
            {
                // Built on the first read and stored in the backing field. The ?? assignment runs
                // only while that field is null, so every later read returns the same rules
                // object. Most collection properties below use the same pattern, which means a
                // caller that edits a returned object changes what every other caller of that
                // property sees afterwards.
                return m_ArticleRules ?? (m_ArticleRules = new EvoDECO16PTO_10ArticleRules());
            }
        }
    
        /// <summary>
        /// The variables rules
        /// </summary>
        public override PartVariableRulesBase PartVariableRules
        {
            // The constructor receives MachineVariables, and reading that property runs
            // InitMachineVariables if the table is not built yet. So the first read of either
            // property builds the variable table, including the keys from 800 to 902 added in this
            // class, and the rules object is handed the cached dictionary.
            get { return m_PartVariableRules ?? (m_PartVariableRules = new EvoDeco16Pto10_PartVariableRules(MachineVariables)); }
        }
        /// <summary>
        /// The events rules
        /// </summary>
        public override EventRulesBase EventRules
        {
            get
            {
                // Created lazily like ArticleRules. The event rules take no machine data in their
                // constructor, so building them does not force any other table of this class to be
                // built.
                return m_EventRules ?? (m_EventRules = new EvoDecoEventRules());
            }
        }

        /// <summary>
        /// The number of axis in the machine
        /// </summary>
        public override IList<Axis> Axes
        {
            // Sixteen axes are declared in path order: path 1 has X1, Z1, Y1, C1 and B1, path 2
            // has X2, Z2 and C2, path 3 has X3, Z3 and C3, and path 4 has X4, Z4, Y4, C4 and A4.
            // Every linear axis is programmable, has a rapid feed of 20000 and an incremental name
            // that ends in its path number, and only the four X axes are diameter axes.
            get
            {
                // Rotary axes keep both limits at 0, use Name values that differ from UsualName,
                // and point to a spindle through AssociateSpindleName; that spindle names the axis
                // back by UsualName through AssociateRotaryAxisName, e.g. C1 names ST1 and ST1
                // names C1. Rapid feeds are 288000*10 = 2,880,000 for the four C axes and
                // 288000*15 = 4,320,000 for B1 and A4, and only B1 and A4 are programmable among
                // the rotary axes.
                return m_Axes ?? (m_Axes = new List<Axis>()
                {
                     //Channel 1
                    new Axis
                    {
                        // X1's reference 90 is its upper end, so travel runs from 54.6 to 90.4,
                        // 0.4 past the reference. Y1 below follows the pattern BushTypeRule
                        // writes: ReferenceMachine 232 and SecondReferenceMachine 42 give limits
                        // 232 + 0.4 = 232.4 and 42 - 0.4 = 41.6, the same result that rule
                        // produces for bush types 1 and 5. Path 3 has no axis with Direction Z,
                        // because Z3 carries Direction Y.
                        UsualName = "X1",
                        Type = EnumAxisType.Linear,
                        IsProgrammable = true,
                        Direction = EnumAxisDirection.X,
                        TableName = "X1",
                        Name = "X1",                    
                        Acceleration = 2600,
                        SuperExactStopAcceleration = 100,
                        ReferenceProgram = 90,
                        ReferenceMachine = 90,         
                        SecondReferenceMachine = 90,
                        LimitPositionMin = 54.6,
                        LimitPositionMax = 90.4,
                        RapidFeedSpeed=20000,
                        IsDiameterAxis = true,
                        IsMdiProgramedDiameterAxis=true,
                        PathNumber=1,
                        IncrementalName="UI1",
                        AssociateSpindleName="",
                        AxisRepresentation = new AxisRepresentation
                        {
                            IsVertical = false,
                            IsReverse = false,
                            IsFirstReference = true,
                            RepresentationType = EnumAxisRepresentationType.Linear
                        }
                    },
                      new Axis
                    {
                        UsualName = "Z1",
                        Type = EnumAxisType.Linear,
                        IsProgrammable = true,
                        Direction = EnumAxisDirection.Z,
                        TableName = "Z1",
                        Name = "Z1",                    
                        Acceleration = 2600,
                        SuperExactStopAcceleration = 100,
                        ReferenceProgram = 0,
                        ReferenceMachine = 0,                        
                        SecondReferenceMachine = 0,
                        LimitPositionMin = -3.4,
                        LimitPositionMax = 155.4,
                        RapidFeedSpeed=20000,
                        IsDiameterAxis = false,
                        IsMdiProgramedDiameterAxis=false,
                        PathNumber=1,
                        IncrementalName="WI1",
                        AssociateSpindleName="",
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
                       UsualName = "Y1",
                        Type = EnumAxisType.Linear,
                        IsProgrammable = true,
                        Direction = EnumAxisDirection.Y,
                        TableName = "Y1",
                        Name = "Y1",                    
                        Acceleration = 2000,
                        SuperExactStopAcceleration = 100,
                        ReferenceProgram = 42,
                        ReferenceMachine = 232,                      
                        SecondReferenceMachine = 42,
                        LimitPositionMin = 41.6,
                        LimitPositionMax =  232.4,
                        RapidFeedSpeed=20000,
                        IsDiameterAxis = false,
                        IsMdiProgramedDiameterAxis=false,
                        PathNumber=1,
                        IncrementalName="VI1",
                        AssociateSpindleName="",
                        AxisRepresentation = new AxisRepresentation
                        {
                            IsVertical = false,
                            IsReverse = false,
                            IsFirstReference = true,
                            RepresentationType = EnumAxisRepresentationType.Linear
                        }
                    },
                      new Axis
                      {                        
                          UsualName = "C1",
                          Type = EnumAxisType.RotaryAxis,
                          IsProgrammable = false,
                          Direction = EnumAxisDirection.C,
                          TableName = "C1",
                          Name = "CWP",                          
                          Acceleration = 2600,
                          SuperExactStopAcceleration = 100,
                          ReferenceProgram = 0,
                          ReferenceMachine = 0,                         
                          SecondReferenceMachine = 0,
                          LimitPositionMin = 0,
                          LimitPositionMax = 0,                        
                          RapidFeedSpeed = 288000*10,
                          IsDiameterAxis = false,
                          IsMdiProgramedDiameterAxis=false,
                          PathNumber=1,
                          IncrementalName="",
                          AssociateSpindleName="ST1",
                          AxisRepresentation = new AxisRepresentation
                          {
                              IsVertical = false,
                              IsReverse = false,                             
                              RepresentationType = EnumAxisRepresentationType.Circular
                          }
                      },
                      new Axis
                      {                        
                          UsualName = "B1",
                          Type = EnumAxisType.RotaryAxis,
                          IsProgrammable = true,
                          Direction = EnumAxisDirection.B,
                          TableName = "B1",
                          Name = "BWS",                          
                          Acceleration =180000,
                          SuperExactStopAcceleration = 100,
                          ReferenceProgram = 0,
                          ReferenceMachine = 0,                          
                          SecondReferenceMachine = 0,
                          LimitPositionMin = 0,
                          LimitPositionMax = 0,                         
                          RapidFeedSpeed = 288000*15,
                          IsDiameterAxis = false,
                          IsMdiProgramedDiameterAxis=false,
                          PathNumber=1,
                          IncrementalName="",
                          AssociateSpindleName="S1",
                          AxisRepresentation = new AxisRepresentation
                          {
                              IsVertical = false,
                              IsReverse = false,
                              IsFirstReference=true,
                              RepresentationType = EnumAxisRepresentationType.Circular
                          }
                      },        

                                  //Channel 2
                    new Axis
                    {
                        UsualName = "X2",
                        Type = EnumAxisType.Linear,
                        IsProgrammable = true,
                        Direction = EnumAxisDirection.X,
                        TableName = "X2",
                        Name = "X2",                    
                        Acceleration = 2600,
                        SuperExactStopAcceleration = 100,
                        ReferenceProgram = 90,
                        ReferenceMachine = 90,       
                        SecondReferenceMachine = 90,
                        LimitPositionMin = 54.6,
                        LimitPositionMax = 90.4,
                        RapidFeedSpeed=20000,
                        IsDiameterAxis = true,
                        IsMdiProgramedDiameterAxis=true,
                        PathNumber=2,
                        IncrementalName="UI2",
                        AssociateSpindleName="",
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
                        UsualName = "Z2",
                        Type = EnumAxisType.Linear,
                        IsProgrammable = true,
                        Direction = EnumAxisDirection.Z,
                        TableName = "Z2",
                        Name = "Z2",                    
                        Acceleration = 2600,
                        SuperExactStopAcceleration = 100,
                        ReferenceProgram = 0,
                        ReferenceMachine = 0,                        
                        SecondReferenceMachine = 0,
                        LimitPositionMin = -3.4,
                        LimitPositionMax = 155.4,
                        RapidFeedSpeed = 20000,
                        IsDiameterAxis = false,
                        IsMdiProgramedDiameterAxis=false,
                        PathNumber=2,IncrementalName="WI2",
                        AssociateSpindleName="",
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
                          UsualName = "C2",
                          Type = EnumAxisType.RotaryAxis,
                          IsProgrammable = false,
                          Direction = EnumAxisDirection.C,
                          TableName = "C2",
                          Name = "CWS",                         
                          Acceleration = 180000,
                          SuperExactStopAcceleration = 100,
                          ReferenceProgram = 0,
                          ReferenceMachine = 0,                          
                          SecondReferenceMachine = 0,
                          LimitPositionMin = 0,
                          LimitPositionMax = 0,                         
                          RapidFeedSpeed = 288000*10,
                          IsDiameterAxis = false,
                          IsMdiProgramedDiameterAxis=false,
                          PathNumber=2,
                          IncrementalName="",
                          AssociateSpindleName="ST2",
                          AxisRepresentation = new AxisRepresentation
                          {
                              IsVertical = false,
                              IsReverse = false,
                              RepresentationType = EnumAxisRepresentationType.Circular
                          }
                      },

                                                //Channel 3
                    new Axis
                    {
                        UsualName = "X3",
                        Type = EnumAxisType.Linear,
                        IsProgrammable = true,
                        Direction = EnumAxisDirection.X,
                        TableName = "X3",
                        Name = "X3",                   
                        Acceleration = 2600,
                        SuperExactStopAcceleration = 100,
                        ReferenceProgram = -97,
                        ReferenceMachine = -97,        
                        SecondReferenceMachine = -97,
                        LimitPositionMin =  -97.4,
                        LimitPositionMax = 115.4,
                        RapidFeedSpeed=20000,
                        IsDiameterAxis = true,
                        IsMdiProgramedDiameterAxis=true,
                        PathNumber=3,
                        IncrementalName="UI3",
                        AssociateSpindleName="",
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
                        UsualName = "Z3",
                        Type = EnumAxisType.Linear,
                        IsProgrammable = true,
                        Direction = EnumAxisDirection.Y,
                        TableName = "Z3",
                        Name = "Z3",                   
                        Acceleration = 2600,
                        SuperExactStopAcceleration = 100,
                        ReferenceProgram = 285,
                        ReferenceMachine = 285,                        
                        SecondReferenceMachine = 285,
                        LimitPositionMin = 124.6,
                        LimitPositionMax = 285.4,
                        RapidFeedSpeed=20000,
                        IsDiameterAxis = false,
                        IsMdiProgramedDiameterAxis=false,
                        PathNumber=3,
                        IncrementalName="WI3",
                        AssociateSpindleName="",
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
                          UsualName = "C3",
                          Type = EnumAxisType.RotaryAxis,
                          IsProgrammable = false,
                          Direction = EnumAxisDirection.C,
                          TableName = "C3",
                          Name = "CS",                        
                          Acceleration = 180000,
                          SuperExactStopAcceleration = 100,
                          ReferenceProgram = 0,
                          ReferenceMachine = 0,                          
                          SecondReferenceMachine = 0,
                          LimitPositionMin = 0,
                          LimitPositionMax = 0,                         
                          RapidFeedSpeed = 288000*10,
                          IsDiameterAxis = false,
                          IsMdiProgramedDiameterAxis=false,
                          PathNumber=3,IncrementalName="",
                          AssociateSpindleName="ST3",
                          AxisRepresentation = new AxisRepresentation
                          {
                              IsVertical = false,
                              IsReverse = false,
                              RepresentationType = EnumAxisRepresentationType.Circular
                          }
                      },

                                                               //Channel 4
                    new Axis
                    {
                        UsualName = "X4",
                        Type = EnumAxisType.Linear,
                        IsProgrammable = true,
                        Direction = EnumAxisDirection.X,
                        TableName = "X4",
                        Name = "X4",                    
                        Acceleration = 2600,
                        SuperExactStopAcceleration = 100,
                        ReferenceProgram = 28,
                        ReferenceMachine = 28,
                        SecondReferenceMachine = 28,
                        LimitPositionMin =  -127.4,
                        LimitPositionMax = 31.4,
                        RapidFeedSpeed=20000,
                        IsDiameterAxis = true,
                        IsMdiProgramedDiameterAxis=true,
                        PathNumber=4,
                        IncrementalName="UI4",
                        AssociateSpindleName="",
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
                        UsualName = "Z4",
                        Type = EnumAxisType.Linear,
                        IsProgrammable = true,
                        Direction = EnumAxisDirection.Z,
                        TableName = "Z4",
                        Name = "Z4",                    
                        Acceleration = 2600,
                        SuperExactStopAcceleration = 100,
                        ReferenceProgram = 296,
                        ReferenceMachine = 296,
                        SecondReferenceMachine = 296,
                        LimitPositionMin = -1.4,
                        LimitPositionMax = 299.4,
                        RapidFeedSpeed=20000,
                        IsDiameterAxis = false,
                        IsMdiProgramedDiameterAxis=false,
                        PathNumber=4,
                        IncrementalName="WI4",
                        AssociateSpindleName="",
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
                        UsualName = "Y4",
                        Type = EnumAxisType.Linear,
                        IsProgrammable = true,
                        Direction = EnumAxisDirection.Y,
                        TableName = "Y4",
                        Name = "Y4",                   
                        Acceleration = 2000,
                        SuperExactStopAcceleration = 100,
                        ReferenceProgram = 185,
                        ReferenceMachine = 185,                        
                        SecondReferenceMachine = 185,
                        LimitPositionMin =  24.6,
                        LimitPositionMax = 185.4,
                        RapidFeedSpeed=20000,
                        IsDiameterAxis = false,
                        IsMdiProgramedDiameterAxis=false,
                        PathNumber=4,
                        IncrementalName="VI4",
                        AssociateSpindleName="",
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
                          UsualName = "C4",
                          Type = EnumAxisType.RotaryAxis,
                          IsProgrammable = false,
                          Direction = EnumAxisDirection.C,
                          TableName = "C4",
                          Name = "CSP",                         
                          Acceleration = 180000,
                          SuperExactStopAcceleration = 100,
                          ReferenceProgram = 0,
                          ReferenceMachine = 0,                          
                          SecondReferenceMachine = 0,
                          LimitPositionMin = 0,
                          LimitPositionMax = 0,                         
                          RapidFeedSpeed = 288000*10,
                          IsDiameterAxis = false,
                          IsMdiProgramedDiameterAxis=false,
                          PathNumber=4,
                          IncrementalName="",
                          AssociateSpindleName="ST4",
                          AxisRepresentation = new AxisRepresentation
                          {
                              IsVertical = false,
                              IsReverse = false,                              
                              RepresentationType = EnumAxisRepresentationType.Circular
                          }
                      },                                 
                   new Axis
                      {
                          UsualName = "A4",
                          Type = EnumAxisType.RotaryAxis,
                          IsProgrammable = true,
                          Direction = EnumAxisDirection.B,
                          TableName = "A4",
                          Name = "ASP",                         
                          Acceleration = 384000,
                          SuperExactStopAcceleration = 100,
                          ReferenceProgram = 0,
                          ReferenceMachine = 0,                          
                          SecondReferenceMachine = 0,
                          LimitPositionMin = 0,
                          LimitPositionMax = 0,                         
                          RapidFeedSpeed = 288000*15,
                          IsDiameterAxis = false,
                          IsMdiProgramedDiameterAxis=false,
                          PathNumber=4,
                          IncrementalName="",
                          AssociateSpindleName="S4",
                          AxisRepresentation = new AxisRepresentation
                          {
                              IsVertical = false,
                              IsReverse = false,
                              IsFirstReference=true,
                              RepresentationType = EnumAxisRepresentationType.Circular
                          }
                      }



                }
                 );
            }
        }

        /// <summary>
        /// The features management for the machines
        /// </summary>
        public override FeaturesManagementBase FeatureManagement
        {
            // Cached like the other rule objects. Language passes this same instance into each
            // language object it creates, so all of those language objects receive one shared
            // feature manager rather than one each.
            get { return m_FeatureManagement ?? (m_FeatureManagement = new FeaturesManagementEvoDECO16PTO_10()); }
        }    


        /// <summary>
        /// Gets a value indicating whether [add auxiliary cycle].
        /// </summary>
        /// <value>
        /// <c>true</c> if [add auxiliary cycle]; otherwise, <c>false</c>.
        /// </value>
        public override bool AddAuxiliaryCycle
        {
            get
            {
                // Returns true unconditionally; nothing in this class, including the configuration
                // rules registered further down, changes it for a particular machine setup.
                return true;
            }
        }
        /// <summary>
        /// Indicate if the G code must be interpreted for the path where NE9 is programmed
        /// </summary>
        public override bool MustDeactivatedNe9
        {
            get
            {
                // Constant true. Unlike the collection properties, these flag getters keep no
                // cached state, so there is nothing to rebuild or reset when the configuration of
                // the machine changes.
                return true;
            }
        }
        /// <summary>
        /// Indicate if the machine already exists in the MC
        /// </summary>
        public override bool IsExistingMachine
        {
            get
            {
                // Constant true, independent of any machine variable or configuration value.
                return true;
            }
        }
        /// <summary>
        /// The language used to check program
        /// </summary>
        public override ILanguage Language
        {
            get
            {
                // Not cached: every read constructs a new language object from the literal 4 and
                // the cached FeatureManagement. Callers that read Language twice get two distinct
                // instances, so any state kept on one of them is not seen through the other.
                return new EvoDECO16PTO_10(4, FeatureManagement);
            }
        }
        /// <summary>
        /// The license of the machine
        /// </summary>
        public override EnumLicenseOptions LicenseOption
        {
            get
            {
                // Fixed license option; no configuration rule or machine variable in this class
                // alters it.
                return EnumLicenseOptions.ALL_MACHINE_LIST;
            }
        }      
        /// <summary>
        /// The locations of the machine
        /// </summary>
        public override IList<Location> Locations
        {
            // Twenty drawing rectangles in five stacks, one stack per tool system image. Within a
            // stack the X corner, width and height are fixed and the Y corners step by exactly the
            // height, so neighbouring rectangles touch without overlapping: TOOLROT runs 21, 151,
            // 281, 411, 541 with a height of 130.
            get
            {
                // The GANG and OPPSIDEMCS stacks are listed in reverse: GANG1 sits at Y 290, GANG2
                // at 150 and GANG3 at 10, each 140 high. Each LocationReference equals its
                // LocationDescription, and the corner and size numbers are repeated by hand in
                // Positions, so moving a rectangle means editing both lists.
                return m_Locations ?? (m_Locations = new List<Location>
                {
                            new Location
                            {
                                // TOOLROT1's corner (162, 21) and size 338 by 130 are the same
                                // numbers as position 11, the first position of tool system 1, and
                                // TOOLROT1 is also the file name in that tool system's ImagePath.
                                LocationReference = "TOOLROT1",
                                LocationDescription = "TOOLROT1",
                                LocationDrawX = 162,
                                LocationDrawY = 21,
                                WidthRectangle=338,
                                HeightRectangle=130
                            },
                             new Location
                             {
                                 LocationReference = "TOOLROT2",
                                 LocationDescription = "TOOLROT2",
                                 LocationDrawX = 162,
                                 LocationDrawY =151,
                                 WidthRectangle = 338,
                                 HeightRectangle = 130
                             },
                            new Location
                            {
                                LocationReference = "TOOLROT3",
                                LocationDescription = "TOOLROT3",
                                LocationDrawX = 162,
                                LocationDrawY =281,
                                WidthRectangle = 338,
                                HeightRectangle = 130
                            },
                            new Location
                            {
                                LocationReference = "TOOLROT4",
                                LocationDescription = "TOOLROT4",
                                LocationDrawX = 162,
                                LocationDrawY =411,
                                WidthRectangle = 338,
                                HeightRectangle = 130
                            },
                            new Location
                            {
                                LocationReference = "TOOLROT5",
                                LocationDescription = "TOOLROT5",
                                LocationDrawX = 162,
                                LocationDrawY =541,
                                WidthRectangle = 338,
                                HeightRectangle = 130
                            },
                                    new Location
                            {
                                LocationReference = "TOOLCP1",
                                LocationDescription = "TOOLCP1",
                                LocationDrawX = 72,
                                LocationDrawY = 30,
                                WidthRectangle=390,
                                HeightRectangle=148
                            },
                             new Location
                             {
                                 LocationReference = "TOOLCP2",
                                 LocationDescription = "TOOLCP2",
                                 LocationDrawX = 72,
                                 LocationDrawY =178,
                                 WidthRectangle = 390,
                                 HeightRectangle = 148
                             },
                            new Location
                            {
                                LocationReference = "TOOLCP3",
                                LocationDescription = "TOOLCP3",
                                LocationDrawX = 72,
                                LocationDrawY =326,
                                WidthRectangle = 390,
                                HeightRectangle = 148
                            },
                            new Location
                            {
                                LocationReference = "TOOLCP4",
                                LocationDescription = "TOOLCP4",
                                LocationDrawX = 72,
                                LocationDrawY =474,
                                WidthRectangle = 390,
                                HeightRectangle = 148
                            },
                            new Location
                            {
                                LocationReference = "TOOLCP5",
                                LocationDescription = "TOOLCP5",
                                LocationDrawX = 72,
                                LocationDrawY =622,
                                WidthRectangle = 390,
                                HeightRectangle = 148
                            },
                              new Location
                             {
                                 LocationReference = "TOOLS1",
                                 LocationDescription = "TOOLS1",
                                 LocationDrawX = 100,
                                 LocationDrawY =28,
                                 WidthRectangle = 540,
                                 HeightRectangle = 234
                             },
                            new Location
                             {
                                 LocationReference = "TOOLS2",
                                 LocationDescription = "TOOLS2",
                                 LocationDrawX = 100,
                                 LocationDrawY =262,
                                 WidthRectangle = 540,
                                 HeightRectangle = 234
                             },
                            new Location
                             {
                                 LocationReference = "TOOLS3",
                                 LocationDescription = "TOOLS3",
                                 LocationDrawX = 100,
                                 LocationDrawY =496,
                                 WidthRectangle = 540,
                                 HeightRectangle = 234
                             },
                            new Location
                             {
                                 LocationReference = "TOOLS4",
                                 LocationDescription = "TOOLS4",
                                 LocationDrawX = 100,
                                 LocationDrawY =730,
                                 WidthRectangle = 540,
                                 HeightRectangle = 234
                             },
                                    new Location
                            {
                                LocationReference = "GANG1",
                                LocationDescription = "GANG1",
                                LocationDrawX = 30,
                                LocationDrawY = 290,
                                WidthRectangle=390,
                                HeightRectangle=140
                            },
                             new Location
                             {
                                 LocationReference = "GANG2",
                                 LocationDescription = "GANG2",
                                 LocationDrawX = 30,
                                 LocationDrawY =150,
                                 WidthRectangle = 390,
                                 HeightRectangle = 140
                             },
                            new Location
                            {
                                LocationReference = "GANG3",
                                LocationDescription = "GANG3",
                                LocationDrawX = 30,
                                LocationDrawY =10,
                                WidthRectangle = 390,
                                HeightRectangle = 140
                            },
                              new Location
                            {
                                LocationReference = "OPPSIDEMCS",
                                LocationDescription = "OPPSIDEMCS",
                                LocationDrawX = 15,
                                LocationDrawY = 350,
                                WidthRectangle=460,
                                HeightRectangle=174
                            },
                             new Location
                             {
                                 LocationReference = "OPPSIDEMCS1",
                                 LocationDescription = "OPPSIDEMCS1",
                                 LocationDrawX = 15,
                                 LocationDrawY =176,
                                 WidthRectangle = 460,
                                 HeightRectangle = 174
                             },
                            new Location
                            {
                                LocationReference = "OPPSIDEMCS2",
                                LocationDescription = "OPPSIDEMCS2",
                                LocationDrawX = 15,
                                LocationDrawY =2,
                                WidthRectangle = 460,
                                HeightRectangle =174
                            }
                });
            }
        }
        /// <summary>
        /// The functionalities of the machines
        /// Key = functionality
        /// Value : true = display the functionality
        /// false = do not display the functionality
        /// </summary>
        public override IDictionary<EnumFunctionalitiesType, bool> MachineFunctionalities
        {
            get
            {
                // Only two functionalities are listed, both true. Any other
                // EnumFunctionalitiesType value is absent rather than false, so reading it with
                // the Dictionary indexer throws KeyNotFoundException, while TryGetValue returns
                // false for it.
                return m_MachineFunctionalities ?? (m_MachineFunctionalities = new Dictionary<EnumFunctionalitiesType, bool>
                {
                    { EnumFunctionalitiesType.TransferChannel, true },
                    { EnumFunctionalitiesType.ModifyChannel, true }                  
                });
            }
        }
        /// <summary>
        /// Get if there are parameters that can be displayed
        /// </summary>
        public override IList<MachineParameter> MachineParameters
        {
            get
            {
                // Four display parameters, kept as strings even when they are counts, so "3" has
                // to be parsed by any reader that wants a number. The keys contain spaces and are
                // compared as plain text, so a changed spelling makes a lookup miss.
                return m_MachineParameters ?? (m_MachineParameters = new List<MachineParameter>
                {
                    new MachineParameter
                    {
                       // The value is plain text that repeats the machine type name used by the
                       // enum getters further down; it is not linked to those enums, so renaming
                       // one does not rename the other.
                       Key="Mill id",
                       Value="EVODECO16PTO_10"
                    },
                     new MachineParameter
                    {
                       Key="Number of gang spindle",
                       Value="3"
                    },
                        new MachineParameter
                    {
                       Key="Number of tool spindle",
                       Value="6"
                    },
                         new MachineParameter
                    {
                       Key="Number of part spindle",
                       Value="4"
                    }
                });
            }
        }
        /// <summary>
        /// The tables of positions used in the machine
        /// </summary>
        public override IList<Position> Positions
        {
            // Twenty positions across five tool systems. Number is the tool system identifier
            // times ten plus the slot, e.g. slot 3 of system 2 is 23. DisplayPosition restarts at
            // 1 in each system and, within each system, grows with YCorner, so slot 1 of the
            // display is the topmost rectangle.
            get
            {            
                // Machine coordinates step by 38 along Y for systems 1, 2, 4 and 5 (position 14: 3
                // × 38 = 114) and by 76 along X for system 3 (position 34: 3 × 76 = 228). Systems
                // 4 and 5 start at Y 220 and sit at Z -25 and Z 52, with system 5 also at X -124;
                // their display order runs opposite to Number, so position 41 is shown third.
                return m_Positions ?? (m_Positions = new List<Position>
                    {                      
                      new Position
                        {
                            // Corners, width and height here copy the TOOLROT1 location, and each
                            // later position copies its matching location the same way; for
                            // systems 4 and 5 the match goes by Y corner, so position 41 pairs
                            // with GANG1 at 290 and position 53 with OPPSIDEMCS2 at 2.
                            ToolSystemIdentifier=1,
                            Number=11,
                            Description="Level 1 Tool Layout on Workpiece end rotating Spindle, Position 1",
                            DisplayPosition=1,
                            Height=130,
                            Width=338,
                            YCorner=21,
                            XCorner=162,
                            MachineCoordinateX=0,
                            MachineCoordinateY=0,
                            MachineCoordinateZ=0
                        },
                        new Position
                        {
                            ToolSystemIdentifier=1,
                            Number=12,
                            Description="Level 1 Tool Layout on Workpiece end rotating Spindle, Position 2",
                            DisplayPosition=2,
                            Height=130,
                            Width=338,
                            YCorner=151,
                            XCorner=162,
                            MachineCoordinateX=0,
                            MachineCoordinateY=38,
                            MachineCoordinateZ=0
                        },
                                new Position
                        {
                            ToolSystemIdentifier=1,
                            Number=13,
                            Description="Level 1 Tool Layout on Workpiece end rotating Spindle, Position 3",
                            DisplayPosition=3,
                            Height=130,
                            Width=338,
                            YCorner=281,
                            XCorner=162,
                            MachineCoordinateX=0,
                            MachineCoordinateY=76,
                            MachineCoordinateZ=0
                        },
                                new Position
                        {
                            ToolSystemIdentifier=1,
                            Number=14,
                            Description="Level 1 Tool Layout on Workpiece end rotating Spindle, Position 4",
                            DisplayPosition=4,
                            Height=130,
                            Width=338,
                            YCorner=411,
                            XCorner=162,
                            MachineCoordinateX=0,
                            MachineCoordinateY=114,
                            MachineCoordinateZ=0
                        },
                                new Position
                        {
                            ToolSystemIdentifier=1,
                            Number=15,
                            Description="Level 1 Tool Layout on Workpiece end rotating Spindle, Position 5",
                            DisplayPosition=5,
                            Height=130,
                            Width=338,
                            YCorner=541,
                            XCorner=162,
                            MachineCoordinateX=0,
                            MachineCoordinateY=152,
                            MachineCoordinateZ=0
                        },
                        new Position
                        {
                            ToolSystemIdentifier=2,
                            Number=21,
                            Description="Level 2 Cross Polygon Tool Layout Position 1",
                            DisplayPosition=1,
                            Height=148,
                            Width=390,
                            YCorner=30,
                            XCorner=72,
                            MachineCoordinateX=0,
                            MachineCoordinateY=0,
                            MachineCoordinateZ=0
                        },
                        new Position
                        {
                            ToolSystemIdentifier=2,
                            Number=22,
                            Description="Level 2 Cross Polygon Tool Layout Position 2",
                            DisplayPosition=2,
                            Height=148,
                            Width=390,
                            YCorner=178,
                            XCorner=72,
                            MachineCoordinateX=0,
                            MachineCoordinateY=38,
                            MachineCoordinateZ=0
                        },
                                       new Position
                        {
                            ToolSystemIdentifier=2,
                            Number=23,
                            Description="Level 2 Cross Polygon Tool Layout Position 3",
                            DisplayPosition=3,
                            Height=148,
                            Width=390,
                            YCorner=326,
                            XCorner=72,
                            MachineCoordinateX=0,
                            MachineCoordinateY=76,
                            MachineCoordinateZ=0
                        },
                                                      new Position
                        {
                            ToolSystemIdentifier=2,
                            Number=24,
                            Description="Level 2 Cross Polygon Tool Layout Position 4",
                            DisplayPosition=4,
                            Height=148,
                            Width=390,
                            YCorner=474,
                            XCorner=72,
                            MachineCoordinateX=0,
                            MachineCoordinateY=114,
                            MachineCoordinateZ=0
                        },
                                                      new Position
                        {
                            ToolSystemIdentifier=2,
                            Number=25,
                            Description="Level 2 Cross Polygon Tool Layout Position 5",
                            DisplayPosition=5,
                            Height=148,
                            Width=390,
                            YCorner=622,
                            XCorner=72,
                            MachineCoordinateX=0,
                            MachineCoordinateY=152,
                            MachineCoordinateZ=0
                        },
                        new Position
                        {
                            ToolSystemIdentifier=3,
                            Number=31,
                            Description="Level 3 Cross Tool Layout Position 1",
                            DisplayPosition=1,
                            Height=234,
                            Width=540,
                            YCorner=28,
                            XCorner=100,
                            MachineCoordinateX=0,
                            MachineCoordinateY=0,
                            MachineCoordinateZ=0
                        },
                        new Position
                        {
                            ToolSystemIdentifier=3,
                            Number=32,
                            Description="Level 3 Cross Tool Layout Position 2",
                            DisplayPosition=2,
                            Height=234,
                            Width=540,
                            YCorner=262,
                            XCorner=100,
                            MachineCoordinateX=76,
                            MachineCoordinateY=0,
                            MachineCoordinateZ=0
                        },
                                                      new Position
                        {
                            ToolSystemIdentifier=3,
                            Number=33,
                            Description="Level 3 Cross Tool Layout Position 3",
                            DisplayPosition=3,
                            Height=234,
                            Width=540,
                            YCorner=496,
                            XCorner=100,
                            MachineCoordinateX=152,
                            MachineCoordinateY=0,
                            MachineCoordinateZ=0
                        },
                                                      new Position
                        {
                            ToolSystemIdentifier=3,
                            Number=34,
                            Description="Level 3 Cross Tool Layout Position 3",
                            DisplayPosition=4,
                            Height=234,
                            Width=540,
                            YCorner=730,
                            XCorner=100,
                            MachineCoordinateX=228,
                            MachineCoordinateY=0,
                            MachineCoordinateZ=0
                        },
                         new Position
                        {
                            ToolSystemIdentifier=4,
                            Number=41,
                            Description="Level 4 Cross Polygon Tool Layout Gang Tools Position 1",
                            DisplayPosition=3,
                            Height=140,
                            Width=390,
                            YCorner=290,
                            XCorner=30,
                            MachineCoordinateX=0,
                            MachineCoordinateY=220,
                            MachineCoordinateZ=-25
                        },
                        new Position
                        {
                            ToolSystemIdentifier=4,
                            Number=42,
                            Description="Level 4 Cross Polygon Tool Layout Gang Tools Position 2",
                            DisplayPosition=2,
                            Height=140,
                            Width=390,
                            YCorner=150,
                            XCorner=30,
                            MachineCoordinateX=0,
                            MachineCoordinateY=258,
                            MachineCoordinateZ=-25
                        },
                         new Position
                        {
                            ToolSystemIdentifier=4,
                            Number=43,
                            Description="Level 4 Cross Polygon Tool Layout Gang Tools Position 3",
                            DisplayPosition=1,
                            Height=140,
                            Width=390,
                            YCorner=10,
                            XCorner=30,
                            MachineCoordinateX=0,
                            MachineCoordinateY=296,
                            MachineCoordinateZ=-25
                        },
                          new Position
                        {
                            ToolSystemIdentifier=5,
                            Number=51,
                            Description="Opposite Cross Slde with Tool Changer, Position 3",
                            DisplayPosition=3,
                            Height=174,
                            Width=460,
                            YCorner=350,
                            XCorner=15,
                            MachineCoordinateX=-124,
                            MachineCoordinateY=220,
                            MachineCoordinateZ=52
                        },
                         new Position
                        {
                            ToolSystemIdentifier=5,
                            Number=52,
                            Description="Opposite Cross Slde with Tool Changer, Position 2",
                            DisplayPosition=2,
                            Height=174,
                            Width=460,
                            YCorner=176,
                            XCorner=15,
                            MachineCoordinateX=-124,
                            MachineCoordinateY=258,
                            MachineCoordinateZ=52
                        },
                        new Position
                        {
                            ToolSystemIdentifier=5,
                            Number=53,
                            Description="Opposite Cross Slde with Tool Changer, Position 1",
                            DisplayPosition=1,
                            Height=174,
                            Width=460,
                            YCorner=2,
                            XCorner=15,
                            MachineCoordinateX=-124,
                            MachineCoordinateY=296,
                            MachineCoordinateZ=52
                        }
                    });
            }
        }
        /// <summary>
        /// Get the formula used a the machine level of the presetter that are stored in the database
        /// </summary>
        public override IList<PresetterFormula> PresetterFormulas
        {
            // Eleven formulas, numbered 0 to 3 and 10 to 16. The formulas are stored as plain
            // text; nothing in this class parses or evaluates them, so a typo in a variable or
            // function name only surfaces where the text is read.
            get
            {
                // Several texts are C# verbatim strings spanning many lines; their line breaks and
                // leading spaces become part of the stored value, and the Label values of entries
                // 2, 3 and 15 also contain line breaks. Entries 2 and 3 hold identical formula,
                // inverse formula and label text, so editing one does not update the other.
                return m_PresetterFormulas ?? (m_PresetterFormulas = new List<PresetterFormula>
                {
                    new PresetterFormula
                    {
                        // As written, formula 0 is Vc × 1000 / π / mD: for Vc = 150 and mD = 12 it
                        // gives 150 × 1000 / 3.1416 / 12 ≈ 3979, in the unit its label names. The
                        // Description of every entry in this list is an empty string.
                        Number = 0,
                        Formula = "Vc (m/mn) * 1000/PI()/ mD (mm)",
                        InverseFormula = "PI()*(mD (mm)/1000)*(n_spindle_speed (tr/min))/2",
                        Label = "Spindle speed tr/min",
                        Description=""
                    },
                    new PresetterFormula
                    {
                        Number=1,
                        Formula= "(mD/1000)*PI() * (n_spindle_speed / fz_zfeed_adv (mm/tr))",
                        InverseFormula= "IF (OR(Nombredents(Nb dents) = 0, NAND( dent (mm) > 0, ((mD (mm) * PI() * (n_spindle_speed(tr/mn)/Nombredents(Nb dents)))/1000) > 0),(((mD (mm) * PI() * (n_spindle_speed (tr/mn)/Nombredents(Nb dents)))/1000) = 0)), 0,((mD (mm) * PI() *  (n_spindle_speed (tr/mn)/Nombredents(Nb dents)))/1000))",
                        Label= @"Thread tooth feed(mm / spindle speed\rad)",
                        Description=""
                    },
                    new PresetterFormula
                    {
                        Number=2,
                        Formula = "(mD/ 1000)*PI( ) *(n_spindle_speed / focf_per_revolution (mm/rev))",
                        InverseFormula = @"IF (Outil=Perceuse / alesoir,
Longueur lame/Dents,
IF (Dents=0, 0,
IF (OU ( ET ( mD < 5, mD > 45 ),
ET( mD > 5,mD <= 45 ),
ET( mD > 5,   mD <= 80, Vc (m/mn)> 45 )
)
,0.10*0.20 ,
0.20* 0.10)
))",
                        Label=@"Mean cut 
(mm/ spindle speed\rad)",
                        Description=""
                    },
                    new PresetterFormula
                    {
                        Number=3,
                        Formula = "(mD/1000)*PI( ) *(n_spindle_speed / focf_per_revolution (mm/rev))",
                        InverseFormula = @"IF (Outil=Perceuse / alesoir,
Longueur lame/Dents,
IF (Dents=0, 0,
IF (OU ( ET ( mD < 5, mD > 45 ),
ET( mD > 5,mD <= 45 ),
ET( mD > 5,   mD <= 80, Vc (m/mn)> 45 )
)
,0.10*0.20 ,
0.20* 0.10)
))",
                        Label=@"Mean cut 
(mm/ spindle speed\rad)",
                        Description=""
                    },
                    new PresetterFormula
                    {
                        Number=10,
                        Formula=@"(mD/1000)*PI( ) * (n_spindle_speed/fz_zfeed_adv (mm/rev))",
                        InverseFormula="0",
                        Label=@"Thread tooth feed mm/spindle speed /rev",
                        Description=""
                    },
                    new PresetterFormula
                    {
                        Number=11,
                        Formula=@"(mD/1000)*PI()*(n_spindle_speed/focf_per_revolution)",
                        InverseFormula="0",
                        Label=@"Universal tool (m/min)",
                        Description=""
                    },
                    new PresetterFormula
                    {
                        Number=12,
                        Formula=@"Vc (m/mn) ",
                        InverseFormula="0",
                        Label=@"Tooth feed (mm/nombre of teeth)",
                        Description=""
                    },
                    new PresetterFormula
                    {
                        Number=13,
                        Formula=@"(mD/1000)*PI()*(n_spindle_speed/focf_per_revolution)",
                        InverseFormula="0",
                        Label=@"Radial cut (mm/ spindle speed/rev)",
                        Description=""
                    },
                    new PresetterFormula
                    {
                        Number=14,
                        Formula=@"(mD/1000)*PI()*(n_spindle_speed/focf_per_revolution)",
                        InverseFormula="0",
                        Label=@"Tapping(mm/ spindle speed/rev)",
                        Description=""
                    },
                    new PresetterFormula
                    {
                        Number=15,
                        Formula=@"IF ( OU(Nombredents(Nb dents) = 0,NAND( dent (mm) > 0, ((mD (mm) * PI() * (n_spindle_speed (tr/mn)/Nombredents(Nb dents)))/1000) > 0) ,(((mD (mm) * PI() * (n_spindle_speed (tr/mn)/Nombredents(Nb dents)))/1000) = 0) ), 0, ((mD (mm) * PI() * (n_spindle_speed (tr/mn)/Nombredents(Nb dents)))/1000) )",
                        InverseFormula="0",
                        Label=@"Tooth feed mm/nombre of teeth
",
                        Description=""
                    },
                    new PresetterFormula
                    {
                        Number=16,
                        Formula= @"ET(axe_intersection(Axe intersection perceuse)= 1; 
Arrondi.Rang.Multiple(PROFONDEUR (mm) ; 1.0 )) + 
0.5*SI(axe_intersection(Axe intersection perceuse)= 1; mD)
;

ET(Axe=0 ; 
Plan_de_travail_incliné=0;
Plan_de_travail_abaissé=0 ; 
Facette=0; 
Générateur_cône = 0 ; 
X Début =  -MIN (X début (mm);( MAX ( X fin (mm) ; -10 ))) ; 
Y Début = MAX(Y début; MIN( Y fin; 10)) ) 
; 


ET(Axe=0 ; 
Plan_de_travail_incliné=0;
Plan_de_travail_abaissé=0 ; 
Facette=0; 
Générateur_cône = 0 ; 
X Début =  IF( Arc (0=Absolu, 1=Polaire)!=1, -X début (mm),-x début + x cdc)  ;  
Y Début =IF( Arc (0=Absolu, 1=Polaire)!=1, Y début (mm), Y-début + Y cdc)) 
;

ET(Axe=1 ; 
Plan_de_travail_incliné=0;
Plan_de_travail_abaissé=0 ; 
Facette=0 ; 
Générateur_cône = 0 ; 
X début =  X début (mm)  ;
Y début =  - Y Cdc)) ;

ET(Axe=2 ; 
Plan_de_travail_incliné=0;
Plan_de_travail_abaissé=0 ; 
Facette=0 ; 
Générateur_cône = 0 ; 
X Début =    - Xcdc ; 
Y Début = Y cdc); 

ET(Axe=3 ; 
Plan_de_travail_incliné=0;
Plan_de_travail_abaissé=0 ; 
Facette=0  ; 
Générateur_cône = 0 ; 
X Début = MAX(X début; MIN( X fin; 10)) ; 
Y Début = MIN( - Y début (mm);( MAX ( Y fin (mm) ; -10 )))  ) ; 

ET(OU ( Axe=0;Axe=1;Axe=2;Axe=3 );
Plan_de_travail_incliné=0 ; 
Plan_de_travail_abaissé=0 ; 
Générateur_cône = 0 ) 
; 

ET( Plan_de_travail_incliné=0 ;
Plan_de_travail_abaissé=0;
Générateur_cône=0;
effet_général= 0 ;  
Arc ( 90 , 270) ; 
Y début) 
; 

ET( Plan_de_travail_incliné=0 ;
Plan_de_travail_abaissé=0;
Générateur_cône=0;
effet_général= 0 ; 
NOT ( Arc ( 90 , 270) ) ;  
X début*X Début (mm)) 
; 
ET( Plan_de_travail_incliné= 1 ; Y début*Z Début (mm))
; 
ET( Plan_de_travail_abaissé= 1 ; X début*X Début (mm))
; 
ET( Générateur_cône= 1 ; X début*X Début (mm))
; 
ET( effet_général= 1 ; 
NOT (Arc ( 90 , 270)) ; 
X début*X Début (mm))
;
ET(effet_général= 1 ; 
Arc ( 90 , 270) ;
Y début*Y Début (mm))",
                        InverseFormula="0",
                        Label=@"Allowance/Thickness (mm) ",
                        Description=""
                    }
                });
            }
        }    
        /// <summary>
        /// The spindles used in the channels
        /// </summary>
        public override IList<Spindle> Spindles
        {
            // Six spindles over four paths: two material spindles, S1 on path 1 and S4 on path 4,
            // with speeds from -12000 to 12000, and one tool spindle per path with speeds from
            // -8000 to 8000.
            get
            {
                // Tool spindle numbers are the path times ten plus one (11, 21, 31, 41), while
                // each material spindle's Number equals its path. The SpindleType values Material
                // and Tool separate the two kinds, and Channels refers to the material spindles by
                // Name.
                return m_Spindles ?? (m_Spindles = new List<Spindle>
                {
                    new Spindle
                    {
                        // Each spindle gets a duration function as a method group: S1 uses the
                        // banded S1SpindleSpeedingDuration, ST1 to ST3 share
                        // ToolSpindleSpeedingDuration, ST4 uses S41SpindleSpeedingDuration and S4
                        // uses S4SpindleSpeedingDuration. AssociateRotaryAxisName matches an axis
                        // UsualName such as B1, not its Name BWS.
                        UsualName = "S1",
                        Name = "S1",                       
                        SpindleTableName = "ST1",
                        MinimumRotationSpeed = -12000,
                        MaximumRotationSpeed = 12000,
                        PathNumber=1,
                        Number=1,
                        AssociateRotaryAxisName="B1",
                        SpindleSpeedingDurationFunction=S1SpindleSpeedingDuration,
                        SpindleType=EnumSpindleType.Material,
                    },
                    new Spindle
                    {
                        UsualName = "ST1",
                        Name = "ST1",                       
                       SpindleTableName = "S1",
                        MinimumRotationSpeed = -8000,
                        MaximumRotationSpeed = 8000,
                        PathNumber=1,
                        Number=11,
                        AssociateRotaryAxisName="C1",
                           SpindleSpeedingDurationFunction=ToolSpindleSpeedingDuration,
                           SpindleType = EnumSpindleType.Tool,
                    },
                     new Spindle
                    {
                        UsualName = "ST2",
                        Name = "ST2",                      
                      SpindleTableName = "ST2",
                        MinimumRotationSpeed = -8000,
                        MaximumRotationSpeed = 8000,
                        PathNumber=2,
                        Number=21,
                        AssociateRotaryAxisName="C2",
                          SpindleSpeedingDurationFunction=ToolSpindleSpeedingDuration,
                          SpindleType = EnumSpindleType.Tool,
                    },
                      new Spindle
                    {
                        UsualName = "ST3",
                        Name = "ST3",                      
                       SpindleTableName = "ST3",
                        MinimumRotationSpeed = -8000,
                        MaximumRotationSpeed = 8000,
                        PathNumber=3,
                        Number=31,
                          AssociateRotaryAxisName="C3",
                           SpindleSpeedingDurationFunction=ToolSpindleSpeedingDuration,
                           SpindleType = EnumSpindleType.Tool
                    },
                      new Spindle
                    {
                        UsualName = "ST4",
                        Name = "ST4",                        
                      SpindleTableName = "ST4",
                        MinimumRotationSpeed = -8000,
                        MaximumRotationSpeed = 8000,
                        PathNumber=4,
                        Number=41,
                        AssociateRotaryAxisName="C4",
                          SpindleSpeedingDurationFunction=S41SpindleSpeedingDuration,
                          SpindleType = EnumSpindleType.Tool,

                    },
                    new Spindle
                    {
                        UsualName = "S4",
                        Name = "S4",                        
                        SpindleTableName = "ST4",
                        MinimumRotationSpeed = -12000,
                        MaximumRotationSpeed = 12000,
                        PathNumber=4,
                        Number=4,
                        AssociateRotaryAxisName="A4",
                         SpindleSpeedingDurationFunction=S4SpindleSpeedingDuration,
                          SpindleType=EnumSpindleType.Material,
                    }
                });
            }
        }
        /// <summary>
        /// Give if some lines of a same codes are synchronised in the same step
        /// </summary>
        public override IList<SynchronizedGroup> SynchronizedGroups
        {
            // Built once and then cached in the backing field. The result holds a single group
            // that ties code 2500 on paths 1 to 4 together, with renumbering allowed, the same
            // code required and LogicalOr as its type.
            get
            {
                if (m_SynchronizedGroups == null)
                {
                    // The field must be assigned before the Add further down, because that Add
                    // goes through this property again; with the field still null the getter would
                    // re-enter this branch and recurse without end.
                    m_SynchronizedGroups = new List<SynchronizedGroup>();                   

                     SynchronizedGroup item = new SynchronizedGroup
                     {
                         CanRenumber = false,
                         SameCode=true,
                         SynchronizedType=EnumSynchronizedCodeType.LogicalOr,
                         SynchroStepEnd=true
                         
                     };
                    // This is the group that is stored. Its four SynchronizedCode entries cover
                    // each of the path numbers 1 to 4 that Channels declares, and SynchroStepEnd
                    // is set to true.
                    item = new SynchronizedGroup
                    {
                        CanRenumber=true,
                        SynchronizedCodes = new System.Collections.ObjectModel.ObservableCollection<SynchronizedCode>
                        {
                            new SynchronizedCode
                            {
                               // Code is the string "2500", not a number, with one
                               // SynchronizedCode per path; a new path would have no entry in this
                               // group unless one is written here.
                               PathNumber=1,Code="2500"
                            },
                              new SynchronizedCode
                            {
                               PathNumber=2,Code="2500"
                            },
                                 new SynchronizedCode
                            {
                               PathNumber=3,Code="2500"
                            },
                                    new SynchronizedCode
                            {
                               PathNumber=4,Code="2500"
                            }
                        },
                        SameCode = true,
                        SynchronizedType = EnumSynchronizedCodeType.LogicalOr,
                        SynchroStepEnd=true
                    };              
                      // Re-enters the getter, which now finds the non-null field assigned above
                      // and returns the same list, so the item is added to the cached list itself.
                      SynchronizedGroups.Add(item);                

                }
                // Later reads skip the build because the field is set, so the group is added only
                // once per machine object.
                return m_SynchronizedGroups;
            }
        }
        /// <summary>
        /// The tool systems of the machines
        /// </summary>
        public override IList<ToolSystem> ToolSystems
        {
            // Five turning tool systems. Systems 1, 2 and 3 map one to one onto paths 1 to 3,
            // while systems 4 and 5 both belong to path 4 and share DisplayGroup 4, with system 5
            // at DisplayPosition 1 and system 4 at 2.
            get
            {
                // Each ImagePath file name matches a LocationReference: TOOLROT1, TOOLCP1, TOOLS1,
                // GANG1 and OPPSIDEMCS2, the first rectangle of each stack except for system 5,
                // which points at the last OPPSIDEMCS entry.
                return m_ToolSystems ?? (m_ToolSystems = new List<ToolSystem>
                {
                    new ToolSystem
                    {
                        // Identifier is the value that Positions and AxesPositionOrders store as
                        // ToolSystemIdentifier, so renumbering a system means updating both of
                        // those lists as well.
                        Identifier=1,
                        Type=EnumToolSystemType.Turning,
                        DisplayGroup=1,
                        DisplayPosition=1,
                        ImagePath="/SYSTEM/TOOLS_TAB/TOOLROT1.png",
                        Description="Complete Rotating Tool Turret With Two Subsequent Direction Loosening Spindle And Rotating Spindle, Tools With Balancing Mode, Tools With Servo Spindle Function ",
                        PathNumber=1,
                        DefaultPresetterXFormulaNumber=1,
                        DefaultPresetterYFormulaNumber=0,
                        DefaultPresetterZFormulaNumber=0
                    },
                     new ToolSystem
                    {
                        Identifier=2,
                        Type=EnumToolSystemType.Turning,
                        DisplayGroup=2,
                        DisplayPosition=1,
                        ImagePath="/SYSTEM/TOOLS_TAB/TOOLCP1.png",
                        Description="Cross Polygon Tool Carriage With Live Tools Spindle",
                        PathNumber=2,
                        DefaultPresetterXFormulaNumber=1,
                        DefaultPresetterYFormulaNumber=2,
                        DefaultPresetterZFormulaNumber=0
                    },
                      new ToolSystem
                    {
                        Identifier=3,
                        Type=EnumToolSystemType.Turning,
                        DisplayGroup=3,
                        DisplayPosition=1,
                        ImagePath="/SYSTEM/TOOLS_TAB/TOOLS1.png",
                        Description="Cross Slide with Tool Changer",
                        PathNumber=3,
                        DefaultPresetterXFormulaNumber=0,
                        DefaultPresetterYFormulaNumber=0,
                        DefaultPresetterZFormulaNumber=3
                    },
                       new ToolSystem
                    {
                        Identifier=4,
                        Type=EnumToolSystemType.Turning,
                        DisplayGroup=4,
                        DisplayPosition=2,
                        ImagePath="/SYSTEM/TOOLS_TAB/GANG1.png",
                        Description="Gang Tool System",
                        PathNumber=4,
                        DefaultPresetterXFormulaNumber=5,
                        DefaultPresetterYFormulaNumber=2,
                        DefaultPresetterZFormulaNumber=3
                    },
                         new ToolSystem
                    {
                        Identifier=5,
                        Type=EnumToolSystemType.Turning,
                        DisplayGroup=4,
                        DisplayPosition=1,
                        ImagePath="/SYSTEM/TOOLS_TAB/OPPSIDEMCS2.png",
                        Description="Opposite Cross Slide with Tool Changer",
                        PathNumber=4,
                        DefaultPresetterXFormulaNumber=1,
                        DefaultPresetterYFormulaNumber=0,
                        DefaultPresetterZFormulaNumber=2
                    }
                });
            }
        }  
        /// <summary>
        /// The type of the machine used by the TISIS_DNCLib project
        /// </summary>
        public override EnumMachineType DncLibMachineType
        {
            get
            {
                // This and the next two getters return constant members of three different enum
                // types, so the same machine is identified separately in each of them; renaming
                // the machine means checking all three.
                return EnumMachineType.EVODECO16PTO_10;
            }
        }
        /// <summary>
        /// Get the name of the postprocessor to use.
        /// </summary>
        public override TISIS.MachineBackend.Common.Enums.EnumMachineTemplates EnumMachineTemplate
        {
            get
            {
                return TISIS.MachineBackend.Common.Enums.EnumMachineTemplates.EVODECO16PTO_10;
            }
        }
        /// <summary>
        /// The type of the machine used by the SolroTro project
        /// </summary>
        public override SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType TRIMachineType
        {
            get
            {
                // This enum member uses a shorter name than the other two identifiers, so a text
                // search for the class name does not find it.
                return SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.Evo16_10;
            }
        }
        /// <summary>
        /// Get the parent machine to use. Generic defined in TISIS.Database  if no machine is given
        /// For example for STAR SR20: MXR
        /// </summary>
        public override EnumMachineSubtype ParentMachineSubtype
        {
            get
            {
                // None means no parent subtype is set, so the generic parent described in the
                // summary applies.
                return EnumMachineSubtype.None;
            }
        }
        /// <summary>
        /// Get or sets the type of the machine used by the SolroTro project
        /// </summary>
        public override EnumMachineSubtype MachineSubtype
        {
            get
            {
               return  EnumMachineSubtype.EvoDeco16PTO_10;
            }
        }

        /// <summary>
        /// Define if it's a default machine for generation of G code or it's a special machine for one customer
        /// </summary>
        public override bool DefaultMachine
        {
            get
            {
                // Constant true; no configuration rule in this class changes it.
                return true;
            }
        }
        /// <summary>
        /// The machine family by converting to an xml type
        /// </summary>
        public override Obnotec.TISIS.Common.Model.EnumMachineFamily MachineFamily
        {
            get
            {
                // Fixed machine family value, independent of the subtype getters above.
                return Obnotec.TISIS.Common.Model.EnumMachineFamily.EvoDECO;
            }
        }

        /// <summary>
        /// Get the id of the machine in the database of Mastercam using a method from the TISIS.Codegeneration.
        /// Return 0 if the family of the machine is not supported by Mastercam
        /// </summary>
        public override int MastercamId
        {
            get
            {
                // Returns 0, the value the summary gives for an unsupported family; the license
                // family getter just below returns 0 as well.
                return 0;
            }
        }
        /// <summary>
        /// Has no summary; returns 0, the same value as the id getter above it.
        /// </summary>
        public override int MastercamBusinessFamilyLicense
        {
            get
            {
                return 0;
            }
        }
        /// <summary>
        /// Get the default sampling time of the control numericla table
        /// </summary>
        public override double TableSamplingTime
        {
            // 0.008 is a fixed literal and is separate from SamplingTime and SamplingLength
            // further down, which both return 0.
            get { return 0.008; }
        }
        /// <summary>
        /// Get the acceleration default for machines where the information is unknown
        /// </summary>
        public override double Acceleration
        {
            get
            {
                // None of the sixteen axes relies on this default: each one sets its own
                // Acceleration of 2000, 2600, 180000 or 384000.
                return 1500;
            }
        }
        /// <summary>
        /// Get the super exact stop acceleration avalaible on the axes
        /// </summary>
        public override double SuperExactStopAcceleration
        {
            get
            {
                // Every axis in Axes sets SuperExactStopAcceleration to this same 100 as a
                // literal, so changing only this getter leaves the axes unchanged.
                return 100;
            }
        }
        /// <summary>
        /// The maximum angular acceleration of the tool
        /// </summary>
        public override double MaxAngularAcceleration
        {
            get
            {
                // These angular limits are plain literals with no link to the acceleration and
                // rapid feed values written on the rotary axes.
                return 1000;
            }
        }
        /// <summary>
        /// The maximum angular speed of the tool
        /// </summary>
        public override double MaxAngularSpeed
        {
            get
            {
                return 100;
            }
        }
        /// <summary>
        /// The chord tolerance used in continuous velocity mode
        /// </summary>
        public override double ChordToleranceContinuousMode
        {
            get
            {
                // Both continuous-mode tolerances are 0.01; they are independent literals, so
                // changing one leaves the other as it is.
                return 0.01;
            }
        }
        /// <summary>
        /// The tolerance to reach a position in continuous mode
        /// </summary>
        public override double ToleranceContinuousMode
        {
            get
            {
                return 0.01;
            }
        }
        /// <summary>
        /// The angle between two cirectional axes to begin a sinusoidal motion that start, pass by
        /// a point and finish
        /// </summary>
        public override double MaximalAngleContinuousMode
        {
            get
            {
                // Fixed at 175; no configuration rule or machine variable adjusts it.
                return 175;
            }
        }
        /// <summary>
        /// The maximum wear numbers by channel in the machine
        /// </summary>
        public override int MaximumWearNumberByChannel
        {
            // A fixed count that applies per channel, not to the whole machine.
            get { return 50; }
        }
        /// <summary>
        /// The post processors supported by the machine
        /// </summary>
        public override EnumPostProcessor PostProcessor
        {
            get
            {
                // Fixed post processor choice; nothing in this class selects another one.
                return EnumPostProcessor.PtoOutput;
            }
        }
        /// <summary>
        /// The main channels that are defined in the machine
        /// </summary>
        public override IList<Channel> Channels
        {
            // Four channels. Channels 1, 2 and 3 all use S1 as material spindle with
            // LastSpindleNumber 1, and channel 4 uses S4 with LastSpindleNumber 4.
            get
            {
                // Each LastSpindleNumber equals the Number of the spindle named in
                // MaterialSpindleName (S1 has Number 1, S4 has Number 4), so changing a spindle
                // number in Spindles means changing it here too.
                return m_Channels ?? (m_Channels = new List<Channel>
                {
                    new Channel { ChannelNumber = 1,MaterialSpindleName="S1",LastSpindleNumber=1 },
                    new Channel { ChannelNumber = 2,MaterialSpindleName="S1",LastSpindleNumber=1},
                    new Channel { ChannelNumber = 3,MaterialSpindleName="S1",LastSpindleNumber=1},
                    new Channel { ChannelNumber = 4,MaterialSpindleName="S4",LastSpindleNumber=4}
                });
            }
        }
        /// <summary>
        /// The mcodes used in the machine
        /// </summary>
        public override IDictionary<long, List<MCodeChannel>> MCodes
        {
            get
            {
                // InitializeMCodes is public and builds a new dictionary on every call; only this
                // property caches one, so calling InitializeMCodes directly returns a separate
                // table and leaves the cached one untouched.
                return m_MCodes ?? (m_MCodes = InitializeMCodes());
            }
        }
        /// <summary>
        /// The variables of the machine
        /// </summary>
        public override IDictionary<int, double> MachineVariables
        {
            get
            {
                // Built once by InitMachineVariables; PartVariableRules also reads this property,
                // so whichever of the two is read first triggers the build.
                return m_MachineVariables ?? (m_MachineVariables = InitMachineVariables());
            }
        }
        /// <summary>
        /// The reference point geometries of the tools by channel
        /// </summary>
        public override IList<ToolsReferencePointGeometry> ToolsReferencePointGeometries
        {
            get
            {
                // One geometry per channel 1 to 4, each with its origin at 0, 0, 0.
                return m_ToolsReferencePointGeometries ?? (m_ToolsReferencePointGeometries = new List<ToolsReferencePointGeometry>
                {
                    new ToolsReferencePointGeometry { OriginX = 0, OriginY = 0, OriginZ = 0, Channel = 1 },
                    new ToolsReferencePointGeometry { OriginX = 0, OriginY = 0, OriginZ = 0, Channel = 2 },
                    new ToolsReferencePointGeometry { OriginX = 0, OriginY = 0, OriginZ = 0, Channel = 3 },
                    new ToolsReferencePointGeometry { OriginX = 0, OriginY = 0, OriginZ = 0, Channel = 4 }
                });
            }
        }
        /// <summary>
        /// The file name of the machine tree
        /// </summary>
        public override string MachineTreeFileName
        {
            get
            {
                // Returns null, so readers of this property get no file name and have to handle
                // the null themselves.
                return null;
            }
        }
        
        /// <summary>
        /// Splits a speed change into pieces at -10000 and +10000 and sums
        /// PlageDurationSpindleSpeeding over each piece. The middle band is passed 12000 as third
        /// argument and both outer bands 8000. Exactly -10000 counts as middle band and exactly
        /// 10000 as outer band, because every test is a strict less-than.
        /// </summary>
        protected double S1SpindleSpeedingDuration(double _StartSpeed, double _EndSpeed)
        {
            // Every one of the nine branches below assigns t, so this starting 0 is never
            // returned.
            double t = 0;
                
            // The outer test picks the band of the start speed and the inner test the band of the
            // end speed, giving nine cases. Pieces are passed in travel order, so a falling speed
            // produces a first bound above the second.
            if (_StartSpeed < -10000)
            {
                if (_EndSpeed < -10000)
                {
                    t = PlageDurationSpindleSpeeding(_StartSpeed, _EndSpeed, 8000);
                }
                else if (_EndSpeed < 10000)
                {
                    // Example: start -11000 and end 0 give one piece from -11000 to -10000 with
                    // 8000 and one from -10000 to 0 with 12000.
                    t = PlageDurationSpindleSpeeding(_StartSpeed, -10000, 8000) + PlageDurationSpindleSpeeding(-10000, _EndSpeed, 12000);
                }
                else
                {
                    // Going from below -10000 to 10000 or above passes through all three bands, so
                    // three pieces are summed, e.g. -11000 to 11000 sums -11000..-10000,
                    // -10000..10000 and 10000..11000.
                    t = PlageDurationSpindleSpeeding(_StartSpeed, -10000, 8000) + PlageDurationSpindleSpeeding(-10000, 10000, 12000) + PlageDurationSpindleSpeeding(10000, _EndSpeed, 8000);
                }
            }
            else if (_StartSpeed < 10000)
            {
                if (_EndSpeed < -10000)
                {
                    t = PlageDurationSpindleSpeeding(_StartSpeed, -10000, 12000) + PlageDurationSpindleSpeeding(-10000, _EndSpeed, 8000);
                }
                else if (_EndSpeed < 10000)
                {
                    // Start and end both inside the middle band: a single piece with 12000, e.g. 0
                    // to 8000.
                    t = PlageDurationSpindleSpeeding(_StartSpeed, _EndSpeed, 12000);
                }
                else
                {
                    // Example: 0 to 12000 gives 0 to 10000 with 12000 plus 10000 to 12000 with
                    // 8000.
                    t = PlageDurationSpindleSpeeding(_StartSpeed, 10000, 12000) + PlageDurationSpindleSpeeding(10000, _EndSpeed, 8000);
                }
            }
            else
            {

                if (_EndSpeed < -10000)
                {
                    // The mirror of the three-piece case above, taken downward: start to 10000,
                    // 10000 to -10000, then -10000 to the end speed.
                    t = PlageDurationSpindleSpeeding(_StartSpeed, 10000, 8000) + PlageDurationSpindleSpeeding(10000, -10000, 12000) + PlageDurationSpindleSpeeding(-10000, _EndSpeed, 8000);
                }
                else if (_EndSpeed < 10000)
                {
                    t = PlageDurationSpindleSpeeding(_StartSpeed, 10000, 8000) + PlageDurationSpindleSpeeding(10000, _EndSpeed, 12000);
                }
                else
                {
                    // Both speeds at or above 10000: one piece with 8000, e.g. 11000 to 12000.
                    t = PlageDurationSpindleSpeeding(_StartSpeed, _EndSpeed, 8000);
                }
            }

            return t;
        }
        /// <summary>
        /// Duration grows by 0.0001 per unit of speed change, with a floor of 0.08 that also
        /// applies when start and end are equal. Example: 0 to 8000 gives 0.8, a full reversal from
        /// -8000 to 8000 gives 1.6, and any change below 800 returns 0.08. Spindles ST1 to ST3 use
        /// it.
        /// </summary>
        protected double ToolSpindleSpeedingDuration(double _StartSpeed, double _EndSpeed)
        {
            return Math.Max(0.08, 0.0001 * Math.Abs(_EndSpeed - _StartSpeed));

        }
        /// <summary>
        /// Same shape as the tool spindle formula but with a slope of 1/6000, so ST4 takes longer
        /// for the same change: 0 to 8000 gives about 1.333, and the 0.08 floor applies below a
        /// change of 480.
        /// </summary>
        protected double S41SpindleSpeedingDuration(double _StartSpeed, double _EndSpeed)
        {
            return Math.Max(0.08, (1.0 / 6000.0) * Math.Abs(_EndSpeed - _StartSpeed));
        }
        /// <summary>
        /// Slope 1/12000 for material spindle S4: 0 to 12000 gives 1.0, -12000 to 12000 gives 2.0,
        /// and changes below 960 return the 0.08 floor. Unlike S1, S4 has no speed bands.
        /// </summary>
        protected double S4SpindleSpeedingDuration( double _StartSpeed, double _EndSpeed)
        {
            return Math.Max(0.08, (1.0 / 12000.0) * Math.Abs(_EndSpeed - _StartSpeed));
        }
      

        /// <summary>
        /// Extends the base rule table instead of replacing it: the base dictionary is taken first
        /// and one entry is added, so every rule the base registers stays registered.
        /// </summary>
        protected override IDictionary<string, Action<List<double>, List<object>>> InitMachineConfigurationRules()
        {
          
            var dico =base.InitMachineConfigurationRules();
            // Maps the configuration key "BusingTypeX2" to BushTypeRule. The key text has to match
            // exactly, and on a standard Dictionary Add throws ArgumentException if the key is
            // already present.
            dico.Add("BusingTypeX2", BushTypeRule);
           
            return dico;
        }
      

        /// <summary>
        /// Sets the reference points and travel limits of the Axis passed as first object, chosen
        /// by the bush type in the first value; further list entries are ignored. Handled types are
        /// 0, 1, 3, 4, 5 and 100; any other value, such as 2, returns without touching the axis and
        /// without an error.
        /// </summary>
        protected void BushTypeRule(List<double> _Value, List<object> _ValueToModified)
        {
            // Both lists need at least one entry; an empty list raises a plain Exception before
            // any indexing. A null list throws NullReferenceException on the Count check instead.
            if (_Value.Count == 0 || _ValueToModified.Count == 0)
            {
                throw new Exception("Error in Evodeco16 bush type rule");
            }
            // The cast truncates toward zero, so 1.9 selects type 1 and -0.5 selects type 0.
            int iBushType = (int)_Value[0];

            // as yields null for any object that is not an Axis, which the next check turns into
            // an Exception.
            Axis axeX = _ValueToModified[0] as Axis;
            if (axeX == null)
            {
                throw new Exception("Error in _ValueToModified Evodeco16 bush type rule");
            }

            // Type 0: references 232 and 69, giving limits 232.4 and 68.6.
            if (iBushType == 0)
            {
                axeX.ReferenceMachine = 232;        
                axeX.SecondReferenceMachine = 69;
             
                // The limits read back the references assigned just above, so those assignments
                // must come first; in the other order the limits would follow the axis's previous
                // references. The same holds in every branch.
                axeX.LimitPositionMax = axeX.ReferenceMachine + 0.4;
                axeX.LimitPositionMin = axeX.SecondReferenceMachine - 0.4;                    
            }
            else if (iBushType == 1)
            {
                // Types 1 and 5 are identical: 232 and 42 give 232.4 and 41.6, the same values Y1
                // has in Axes by default.
                axeX.ReferenceMachine = 232;
                axeX.SecondReferenceMachine = 42;

                axeX.LimitPositionMax = axeX.ReferenceMachine + 0.4;
                axeX.LimitPositionMin = axeX.SecondReferenceMachine - 0.4;
            }
            else if (iBushType == 3)
            {
                // Type 3 moves both references lower than the other types: 18.5 and -36.5 give
                // limits 18.9 and -36.9.
                axeX.ReferenceMachine = 18.5;
                axeX.SecondReferenceMachine = -36.5;

                axeX.LimitPositionMax = axeX.ReferenceMachine + 0.4;
                axeX.LimitPositionMin = axeX.SecondReferenceMachine - 0.4;
            }
            else if(iBushType == 4)
            {
                // Type 4: 232 and 78 give limits 232.4 and 77.6.
                axeX.ReferenceMachine = 232;
                axeX.SecondReferenceMachine = 78;

                axeX.LimitPositionMax = axeX.ReferenceMachine + 0.4;
                axeX.LimitPositionMin = axeX.SecondReferenceMachine - 0.4;
            }
            else if (iBushType == 5)
            {
                axeX.ReferenceMachine = 232;
                axeX.SecondReferenceMachine = 42;

                axeX.LimitPositionMax = axeX.ReferenceMachine + 0.4;
                axeX.LimitPositionMin = axeX.SecondReferenceMachine - 0.4;
            }
            else if (iBushType == 100)
            {
                // Type 100 combines the 232 upper reference with the -36.5 second reference,
                // giving the widest travel, and is the only case with a 0.5 margin on the upper
                // side: 232.5 down to -36.9.
                axeX.ReferenceMachine = 232;
                axeX.SecondReferenceMachine = -36.5;

                axeX.LimitPositionMax = axeX.ReferenceMachine + 0.5;
                axeX.LimitPositionMin = axeX.SecondReferenceMachine - 0.4;
            }
         

        }
       

        /// <summary>
        /// The variables of the machine to add
        /// </summary>
        /// <returns></returns>
        protected override Dictionary<int, double> InitMachineVariables()
        {
            // Starts from the base variable table and adds this machine's keys. Dictionary.Add
            // throws ArgumentException on a repeated key, so a key the base table already holds,
            // or a line duplicated here, stops the build.
            Dictionary<int, double> dico = base.InitMachineVariables();
            // Keys run from 800 to 902 with gaps: 809, 842, 855, 857, 876 to 879 and 887 to 899
            // are not added here, so unless the base table has them, reading them through the
            // indexer throws KeyNotFoundException.
            dico.Add(800, 0.7);
            dico.Add(801, 0.7);
            dico.Add(802, 0.7);
            dico.Add(803, 0.7);
            dico.Add(804, 1);
            dico.Add(805, 0.5);
            dico.Add(806, 30);
            // The numbers 69 (807), 42 (808), -36.5 (810) and 78 (811) also appear as literals in
            // BushTypeRule; the rule does not read this table, so editing a value here leaves the
            // rule's results unchanged.
            dico.Add(807, 69);
            dico.Add(808, 42);
            dico.Add(810, -36.5);
            dico.Add(811, 78);
            dico.Add(812, 42);
            dico.Add(813, 0.5);
            dico.Add(814, -1.0);
            dico.Add(815, 0.5);
            dico.Add(816, 0.5);
            dico.Add(817, 300);
            dico.Add(818, 44);
            dico.Add(819, 33.69);
            dico.Add(820, -22);
            dico.Add(821, 2);
            dico.Add(822, 400);
            dico.Add(823, 0);
            dico.Add(824, 0);
            dico.Add(825, 0);
            dico.Add(826, 0);
            dico.Add(827, 0);
            dico.Add(828, 97);
            dico.Add(829, 0);
            dico.Add(830, 0);
            dico.Add(831, 25.4);
            dico.Add(832, 3.28084);
            dico.Add(833, 1);
            dico.Add(834, 1);
            dico.Add(835, 1);
            dico.Add(836, 2);
            dico.Add(837, 3);
            dico.Add(838, -1);
            dico.Add(839, 5);
            // Keys 840, 841, 844 and 845 hold 232 and key 843 holds 18.5, again the same numbers
            // as BushTypeRule's literals without being read by it.
            dico.Add(840, 232);
            dico.Add(841, 232);
            dico.Add(843, 18.5);
            dico.Add(844, 232);
            dico.Add(845, 232);
            dico.Add(846, 0.5);
            dico.Add(847, 25);
            dico.Add(848, 0);
            // Keys 849 to 859 hold whole numbers 0.4 inside limits written in Axes, e.g. 851 = 115
            // against X3's 115.4 and 856 = 299 against Z4's 299.4; Axes uses its own literals, not
            // these entries.
            dico.Add(849, 90);
            dico.Add(850, 90);
            dico.Add(851, 115);
            dico.Add(852, 31);
            dico.Add(853, 155);
            dico.Add(854, 155);
            dico.Add(856, 299);
            dico.Add(858, 285);
            dico.Add(859, 185);
            dico.Add(860, 1220);
            dico.Add(861, 1344);
            dico.Add(862, 65);
            dico.Add(863, 100);
            dico.Add(864, 3565);
            dico.Add(865, 4565);
            dico.Add(866, 30);
            dico.Add(867, 1.0);
            dico.Add(868, 1.5);
            dico.Add(869, 5);
            dico.Add(870, 2);
            dico.Add(871, 10);
            dico.Add(872, 1);
            dico.Add(873, 3);
            dico.Add(874, 4);
            dico.Add(875, 6);
            dico.Add(880, 26);
            dico.Add(881, 16);
            dico.Add(882, 400);
            dico.Add(883, 10);
            dico.Add(884, 4);
            dico.Add(885, 0.0);
            dico.Add(886, 0.1);
            dico.Add(900, 0);
            dico.Add(901, 0);
            dico.Add(902, 4);
            // Returns the combined table; MachineVariables caches it and hands it to
            // PartVariableRules.
            return dico;
        }  
        /// <summary>
        /// Get the M codes of the machine
        /// </summary>
        /// <returns></returns>
        public override IDictionary<long, List<MCodeChannel>> InitializeMCodes()
        {
            // Builds a fresh dictionary on each call and fills it through the registration
            // helpers. The numbers after each code are literals, and -1 is passed unchanged in
            // several of them.
            IDictionary<long, List<MCodeChannel>> dico = new Dictionary<long, List<MCodeChannel>>();

            // Codes 0, 1, 8, 9, 10 and 11 are registered with the code-only helper; code 10 has to
            // be registered before the lookup that follows it, or that lookup finds no key.
            SingleMCodeAllChannelDecodingProgramming(dico, 0);
            SingleMCodeAllChannelDecodingProgramming(dico, 1);
            SingleMCodeAllChannelDecodingProgramming(dico, 8);
            SingleMCodeAllChannelDecodingProgramming(dico, 9);
            SingleMCodeAllChannelDecodingProgramming(dico, 10);
            // Reads back the entry for code 10 under key 1000000000, takes the element whose
            // MCodeDecodingChannel is 3 and sets its DecodingMCode.Number to 110, so channel 3
            // differs from the others. A missing key throws KeyNotFoundException, and with no
            // channel 3 element FirstOrDefault yields null and the assignment throws
            // NullReferenceException.
            dico[1000000000].FirstOrDefault(m=>m.MCodeDecodingChannel==3).DecodingMCode.Number=110;
            SingleMCodeAllChannelDecodingProgramming(dico, 11);
            // Same adjustment for code 11 under key 1100000000, giving channel 3 the number 111;
            // both keys are the code followed by eight zeros.
            dico[1100000000].FirstOrDefault(m => m.MCodeDecodingChannel == 3).DecodingMCode.Number = 111;

            //Output
            SingleMCodeAllChannelOneDecodingProgramming(dico, 20,1);
            //Calls
            SingleMCodeAllChannelOneDecodingProgramming(dico, 32, 1);
            // Codes 32 to 37 use the same helper and trailing 1 as code 20 above.
            SingleMCodeAllChannelOneDecodingProgramming(dico, 33, 1);
            SingleMCodeAllChannelOneDecodingProgramming(dico, 34, 1);
            SingleMCodeAllChannelOneDecodingProgramming(dico, 35, 1);
            SingleMCodeAllChannelOneDecodingProgramming(dico, 36, 1);
            SingleMCodeAllChannelOneDecodingProgramming(dico, 37, 1);
            // Code 52 uses a different helper with the same trailing 1, and code 60 passes the
            // pair 1, 2.
            SingleMCodeOneChannelDecodingProgramming(dico, 52, 1);
            SingleMCodeTwoChannelDecodingProgramming(dico, 60, 1, 2);
            //Table Tapping
            SingleMCodeAllChannelOneDecodingProgramming(dico, 82, 1);
            SingleMCodeAllChannelOneDecodingProgramming(dico, 83, 1);
            // Codes 84 and 85 pass the pair 1, 4 while 82 and 83 just above pass a single 1.
            SingleMCodeTwoChannelDecodingProgramming(dico, 84, 1, 4);
            SingleMCodeTwoChannelDecodingProgramming(dico, 85, 1, 4);

            //Repeat Cycle
            SingleMCodeAllChannelDecodingProgramming(dico, 99);

            //Bar Feeder
            SingleMCodeAllChannelDecodingProgramming(dico, 150);
            // Bar feeder codes 150 and 151, like repeat code 99, use the code-only helper.
            SingleMCodeAllChannelDecodingProgramming(dico, 151);

            //Spindle
            SingleMCodeTwoChannelDecodingProgramming(dico, 160, 1, 4);
            // From 160 to 189 every registered spindle code passes the pair 1 and 4, the two paths
            // that carry material spindles S1 and S4 in Spindles; 166 to 178 are not registered,
            // 190 to 192 pass a single 1 and 199 takes no extra argument.
            SingleMCodeTwoChannelDecodingProgramming(dico, 161, 1, 4);
            SingleMCodeTwoChannelDecodingProgramming(dico, 162, 1, 4);
            SingleMCodeTwoChannelDecodingProgramming(dico, 163, 1, 4);
            SingleMCodeTwoChannelDecodingProgramming(dico, 164, 1, 4);
            SingleMCodeTwoChannelDecodingProgramming(dico, 165, 1, 4);
            SingleMCodeTwoChannelDecodingProgramming(dico, 179, 1, 4);
            SingleMCodeTwoChannelDecodingProgramming(dico, 180, 1, 4);
            SingleMCodeTwoChannelDecodingProgramming(dico, 181, 1, 4);
            SingleMCodeTwoChannelDecodingProgramming(dico, 182, 1, 4);
            SingleMCodeTwoChannelDecodingProgramming(dico, 183, 1, 4);
            SingleMCodeTwoChannelDecodingProgramming(dico, 184, 1, 4);
            SingleMCodeTwoChannelDecodingProgramming(dico, 185, 1, 4);
            SingleMCodeTwoChannelDecodingProgramming(dico, 186, 1, 4);
            SingleMCodeTwoChannelDecodingProgramming(dico, 187, 1, 4);
            SingleMCodeTwoChannelDecodingProgramming(dico, 188, 1, 4);
            SingleMCodeTwoChannelDecodingProgramming(dico, 189, 1, 4);
            SingleMCodeAllChannelOneDecodingProgramming(dico, 190, 1);
            SingleMCodeAllChannelOneDecodingProgramming(dico, 191, 1);
            SingleMCodeAllChannelOneDecodingProgramming(dico, 192, 1);
            SingleMCodeAllChannelDecodingProgramming(dico, 199);

            //Macros
            TripleMCodeAllChannelDecodingProgramming(dico, 200, -1, -1);
            // Macros 200, 201, 203 and 204 pass -1 for both extra parts, while 202 is registered
            // twice with parts 0 and 1 and a trailing 1.
            TripleMCodeAllChannelDecodingProgramming(dico, 201, -1, -1);
            DoubleMCodeAllChannelOneDecodingProgramming(dico, 202, 0, 1);
            DoubleMCodeAllChannelOneDecodingProgramming(dico, 202, 1, 1);
            TripleMCodeAllChannelDecodingProgramming(dico, 203, -1, -1);
            TripleMCodeAllChannelDecodingProgramming(dico, 204, -1, -1);
            // Codes 205 to 207 use the code-only helper.
            SingleMCodeAllChannelDecodingProgramming(dico, 205);
            SingleMCodeAllChannelDecodingProgramming(dico, 206);
            SingleMCodeAllChannelDecodingProgramming(dico, 207);



            //Feed
            TripleMCodeAllChannelOneDecodingProgramming(dico, 231, 2, 0, 1);
            // Code 231 is registered twice with second part 2: once with third part 0 and a
            // trailing 1, once with third part 1 through the helper that takes no trailing
            // argument.
            TripleMCodeAllChannelDecodingProgramming(dico, 231, 2, 1);
            // Code 241 covers all four combinations of 0 and 1 for its two parts.
            TripleMCodeAllChannelOneDecodingProgramming(dico, 241, 0, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 241, 0, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 241, 1, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 241, 1, 1, 1);
            // Code 242 is registered with parts 1, 10 and 11; codes 251 and 254 pass -1 for their
            // parts.
            DoubleMCodeAllChannelOneDecodingProgramming(dico, 242, 1, 1);
            DoubleMCodeAllChannelOneDecodingProgramming(dico, 242, 10, 1);
            DoubleMCodeAllChannelOneDecodingProgramming(dico, 242, 11, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 251, -1, -1, 1);
            DoubleMCodeAllChannelOneDecodingProgramming(dico, 254, -1, 1);


            //Spindle
            TripleMCodeAllChannelOneDecodingProgramming(dico, 261, 0, 0, 1);
            // Code 261 with first part 0 takes third parts 0 to 2, first part 3 takes 0 and 1, and
            // first part 4 takes 0 to 3, all with a trailing 1.
            TripleMCodeAllChannelOneDecodingProgramming(dico, 261, 0, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 261, 0, 2, 1);
            // Code 261 with first part 1 uses the helper without a trailing argument, unlike the
            // other 261 registrations.
            TripleMCodeAllChannelDecodingProgramming(dico, 261, 1, 0);
            TripleMCodeAllChannelDecodingProgramming(dico, 261, 1, 1);
            TripleMCodeAllChannelDecodingProgramming(dico, 261, 1, 2);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 261, 3, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 261, 3, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 261, 4, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 261, 4, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 261, 4, 2, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 261, 4, 3, 1);


            //Others

            DoubleMCodeAllChannelOneDecodingProgramming(dico, 272, 1, 4);
            // Code 272 with part 1, just above, passes 4 as its last argument, while parts 2 and 3
            // pass 1.
            DoubleMCodeAllChannelOneDecodingProgramming(dico, 272, 2, 1);
            DoubleMCodeAllChannelOneDecodingProgramming(dico, 272, 3, 1);

            //Timing
            TripleMCodeTwoChannelDecodingProgramming(dico, 500, 41, 1, 1, 2);
            // Code 500 with part 41 is registered for third parts 1 to 4, each with the pair 1, 2;
            // parts 42 to 44 use the Double helper with a trailing 1.
            TripleMCodeTwoChannelDecodingProgramming(dico, 500, 41, 2, 1, 2);
            TripleMCodeTwoChannelDecodingProgramming(dico, 500, 41, 3, 1, 2);
            TripleMCodeTwoChannelDecodingProgramming(dico, 500, 41, 4, 1, 2);
            DoubleMCodeAllChannelOneDecodingProgramming(dico, 500, 42, 1);
            DoubleMCodeAllChannelOneDecodingProgramming(dico, 500, 43, 1);
            DoubleMCodeAllChannelOneDecodingProgramming(dico, 500, 44, 1);

            // Code 501 registers first parts 1 to 8 with third parts 0 and 1, except part 6, which
            // has only 1.
            TripleMCodeAllChannelOneDecodingProgramming(dico, 501, 1, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 501, 1, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 501, 2, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 501, 2, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 501, 3, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 501, 3, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 501, 4, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 501, 4, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 501, 5, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 501, 5, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 501, 6, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 501, 7, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 501, 7, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 501, 8, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 501, 8, 1, 1);

            // Parts 20 to 22 of code 501 pass -1 as third part.
            TripleMCodeAllChannelOneDecodingProgramming(dico, 501, 20, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 501, 21, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 501, 22, -1, 1);

            // Parts 31 to 33 of code 501 again cover third parts 0 and 1.
            TripleMCodeAllChannelOneDecodingProgramming(dico, 501, 31, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 501, 31, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 501, 32, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 501, 32, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 501, 33, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 501, 33, 1, 1);



            // Code 502 uses the one-channel helper with a trailing 1.
            TripleMCodeOneChannelDecodingProgramming(dico, 502, 1, 0, 1);
            TripleMCodeOneChannelDecodingProgramming(dico, 502, 1, 1, 1);


            // Codes 531 and 532 share first parts 1 and 11 to 16, each with third parts 0 and 1;
            // 532 also registers part 21 with third parts 1 to 4.
            TripleMCodeAllChannelOneDecodingProgramming(dico, 531, 1, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 531, 1, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 531, 11, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 531, 11, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 531, 12, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 531, 12, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 531, 13, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 531, 13, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 531, 14, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 531, 14, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 531, 15, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 531, 15, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 531, 16, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 531, 16, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 532, 1, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 532, 1, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 532, 11, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 532, 11, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 532, 12, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 532, 12, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 532, 13, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 532, 13, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 532, 14, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 532, 14, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 532, 15, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 532, 15, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 532, 16, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 532, 16, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 532, 21, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 532, 21, 2, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 532, 21, 3, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 532, 21, 4, 1);


            // Codes 701 to 706 repeat one pattern: parts 1, 4 and 5 with third parts 0 and 1, and
            // parts 2 and 3 with -1, all through the helper without a trailing argument. The six
            // blocks are written out one by one, so a change to the pattern has to be repeated in
            // each.
            TripleMCodeAllChannelDecodingProgramming(dico, 701, 1, 0);
            TripleMCodeAllChannelDecodingProgramming(dico, 701, 1, 1);
            TripleMCodeAllChannelDecodingProgramming(dico, 701, 2, -1);
            TripleMCodeAllChannelDecodingProgramming(dico, 701, 3, -1);
            TripleMCodeAllChannelDecodingProgramming(dico, 701, 4, 0);
            TripleMCodeAllChannelDecodingProgramming(dico, 701, 4, 1);
            TripleMCodeAllChannelDecodingProgramming(dico, 701, 5, 0);
            TripleMCodeAllChannelDecodingProgramming(dico, 701, 5, 1);
            TripleMCodeAllChannelDecodingProgramming(dico, 702, 1, 0);
            TripleMCodeAllChannelDecodingProgramming(dico, 702, 1, 1);
            TripleMCodeAllChannelDecodingProgramming(dico, 702, 2, -1);
            TripleMCodeAllChannelDecodingProgramming(dico, 702, 3, -1);
            TripleMCodeAllChannelDecodingProgramming(dico, 702, 4, 0);
            TripleMCodeAllChannelDecodingProgramming(dico, 702, 4, 1);
            TripleMCodeAllChannelDecodingProgramming(dico, 702, 5, 0);
            TripleMCodeAllChannelDecodingProgramming(dico, 702, 5, 1);
            TripleMCodeAllChannelDecodingProgramming(dico, 703, 1, 0);
            TripleMCodeAllChannelDecodingProgramming(dico, 703, 1, 1);
            TripleMCodeAllChannelDecodingProgramming(dico, 703, 2, -1);
            TripleMCodeAllChannelDecodingProgramming(dico, 703, 3, -1);
            TripleMCodeAllChannelDecodingProgramming(dico, 703, 4, 0);
            TripleMCodeAllChannelDecodingProgramming(dico, 703, 4, 1);
            TripleMCodeAllChannelDecodingProgramming(dico, 703, 5, 0);
            TripleMCodeAllChannelDecodingProgramming(dico, 703, 5, 1);
            TripleMCodeAllChannelDecodingProgramming(dico, 704, 1, 0);
            TripleMCodeAllChannelDecodingProgramming(dico, 704, 1, 1);
            TripleMCodeAllChannelDecodingProgramming(dico, 704, 2, -1);
            TripleMCodeAllChannelDecodingProgramming(dico, 704, 3, -1);
            TripleMCodeAllChannelDecodingProgramming(dico, 704, 4, 0);
            TripleMCodeAllChannelDecodingProgramming(dico, 704, 4, 1);
            TripleMCodeAllChannelDecodingProgramming(dico, 704, 5, 0);
            TripleMCodeAllChannelDecodingProgramming(dico, 704, 5, 1);
            // Only code 704 adds part 9, with third parts 1 to 6.
            TripleMCodeAllChannelDecodingProgramming(dico, 704, 9, 1);
            TripleMCodeAllChannelDecodingProgramming(dico, 704, 9, 2);
            TripleMCodeAllChannelDecodingProgramming(dico, 704, 9, 3);
            TripleMCodeAllChannelDecodingProgramming(dico, 704, 9, 4);
            TripleMCodeAllChannelDecodingProgramming(dico, 704, 9, 5);
            TripleMCodeAllChannelDecodingProgramming(dico, 704, 9, 6);
            TripleMCodeAllChannelDecodingProgramming(dico, 705, 1, 0);
            TripleMCodeAllChannelDecodingProgramming(dico, 705, 1, 1);
            TripleMCodeAllChannelDecodingProgramming(dico, 705, 2, -1);
            TripleMCodeAllChannelDecodingProgramming(dico, 705, 3, -1);
            TripleMCodeAllChannelDecodingProgramming(dico, 705, 4, 0);
            TripleMCodeAllChannelDecodingProgramming(dico, 705, 4, 1);
            TripleMCodeAllChannelDecodingProgramming(dico, 705, 5, 0);
            TripleMCodeAllChannelDecodingProgramming(dico, 705, 5, 1);
            TripleMCodeAllChannelDecodingProgramming(dico, 706, 1, 0);
            TripleMCodeAllChannelDecodingProgramming(dico, 706, 1, 1);
            TripleMCodeAllChannelDecodingProgramming(dico, 706, 2, -1);
            TripleMCodeAllChannelDecodingProgramming(dico, 706, 3, -1);
            TripleMCodeAllChannelDecodingProgramming(dico, 706, 4, 0);
            TripleMCodeAllChannelDecodingProgramming(dico, 706, 4, 1);
            TripleMCodeAllChannelDecodingProgramming(dico, 706, 5, 0);
            TripleMCodeAllChannelDecodingProgramming(dico, 706, 5, 1);

            // Code 711 passes the pair 1, 2 on every registration except part 17, which uses the
            // Double helper without channel arguments.
            TripleMCodeTwoChannelDecodingProgramming(dico, 711, 1, 0, 1, 2);
            TripleMCodeTwoChannelDecodingProgramming(dico, 711, 1, 1, 1, 2);
            TripleMCodeTwoChannelDecodingProgramming(dico, 711, 2, -1, 1, 2);
            TripleMCodeTwoChannelDecodingProgramming(dico, 711, 5, 0, 1, 2);
            TripleMCodeTwoChannelDecodingProgramming(dico, 711, 5, 1, 1, 2);
            TripleMCodeTwoChannelDecodingProgramming(dico, 711, 11, -1, 1, 2);
            TripleMCodeTwoChannelDecodingProgramming(dico, 711, 12, -1, 1, 2);
            TripleMCodeTwoChannelDecodingProgramming(dico, 711, 13, -1, 1, 2);
            TripleMCodeTwoChannelDecodingProgramming(dico, 711, 14, -1, 1, 2);
            TripleMCodeTwoChannelDecodingProgramming(dico, 711, 15, -1, 1, 2);
            TripleMCodeTwoChannelDecodingProgramming(dico, 711, 16, -1, 1, 2);
            DoubleMCodeAllChannelDecodingProgramming(dico, 711, 17);
            TripleMCodeTwoChannelDecodingProgramming(dico, 711, 18, 0, 1, 2);
            TripleMCodeTwoChannelDecodingProgramming(dico, 711, 18, 1, 1, 2);
            TripleMCodeTwoChannelDecodingProgramming(dico, 711, 20, -1, 1, 2);
            TripleMCodeTwoChannelDecodingProgramming(dico, 711, 21, -1, 1, 2);
            TripleMCodeTwoChannelDecodingProgramming(dico, 711, 22, -1, 1, 2);

            // Codes 721 to 724 share one pattern: parts 1 and 2 with -1, part 3 through the Double
            // helper, and part 4 with 0 and 1.
            TripleMCodeAllChannelDecodingProgramming(dico, 721, 1, -1);
            TripleMCodeAllChannelDecodingProgramming(dico, 721, 2, -1);
            DoubleMCodeAllChannelDecodingProgramming(dico, 721, 3);
            TripleMCodeAllChannelDecodingProgramming(dico, 721, 4, 0);
            TripleMCodeAllChannelDecodingProgramming(dico, 721, 4, 1);

            TripleMCodeAllChannelDecodingProgramming(dico, 722, 1, -1);
            TripleMCodeAllChannelDecodingProgramming(dico, 722, 2, -1);
            DoubleMCodeAllChannelDecodingProgramming(dico, 722, 3);
            TripleMCodeAllChannelDecodingProgramming(dico, 722, 4, 0);
            TripleMCodeAllChannelDecodingProgramming(dico, 722, 4, 1);

            TripleMCodeAllChannelDecodingProgramming(dico, 723, 1, -1);
            TripleMCodeAllChannelDecodingProgramming(dico, 723, 2, -1);
            DoubleMCodeAllChannelDecodingProgramming(dico, 723, 3);
            TripleMCodeAllChannelDecodingProgramming(dico, 723, 4, 0);
            TripleMCodeAllChannelDecodingProgramming(dico, 723, 4, 1);

            TripleMCodeAllChannelDecodingProgramming(dico, 724, 1, -1);
            TripleMCodeAllChannelDecodingProgramming(dico, 724, 2, -1);
            DoubleMCodeAllChannelDecodingProgramming(dico, 724, 3);
            TripleMCodeAllChannelDecodingProgramming(dico, 724, 4, 0);
            TripleMCodeAllChannelDecodingProgramming(dico, 724, 4, 1);

            // Codes 741 to 744 each register part 1 with third parts 0 and 1 and a trailing 1.
            TripleMCodeAllChannelOneDecodingProgramming(dico, 741, 1, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 741, 1, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 742, 1, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 742, 1, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 743, 1, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 743, 1, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 744, 1, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 744, 1, 1, 1);

            // Code 751 passes the pair 1, 3.
            TripleMCodeTwoChannelDecodingProgramming(dico, 751, 1, 0, 1, 3);
            TripleMCodeTwoChannelDecodingProgramming(dico, 751, 1, 1, 1, 3);


            //Encoder/ Laser measurement
            DoubleMCodeAllChannelOneDecodingProgramming(dico, 801, 1, 1);
            // Codes 801 to 803 share a pattern: parts 1 and 2 through the Double helper with a
            // trailing 1, and part 3 with third parts 0 and 1.
            DoubleMCodeAllChannelOneDecodingProgramming(dico, 801, 2, 1);

            TripleMCodeAllChannelOneDecodingProgramming(dico, 801, 3, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 801, 3, 1, 1);

            DoubleMCodeAllChannelOneDecodingProgramming(dico, 802, 1, 1);
            DoubleMCodeAllChannelOneDecodingProgramming(dico, 802, 2, 1);

            TripleMCodeAllChannelOneDecodingProgramming(dico, 802, 3, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 802, 3, 1, 1);

            DoubleMCodeAllChannelOneDecodingProgramming(dico, 803, 1, 1);
            DoubleMCodeAllChannelOneDecodingProgramming(dico, 803, 2, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 803, 3, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 803, 3, 1, 1);
            
            // Code 811 passes the pair 1, 4 for parts 1, 2 and 21; code 819 right after passes -1
            // for both parts.
            TripleMCodeTwoChannelDecodingProgramming(dico, 811, 1, 0, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(dico, 811, 1, 1, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(dico, 811, 2, 0, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(dico, 811, 2, 1, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(dico, 811, 21, 0, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(dico, 811, 21, 1, 1, 4);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 819, -1, -1, 1);


            // Codes 831 and 832 pass the pair 1, 4; 832 covers parts 1 to 5 with third parts 0 and
            // 1.
            TripleMCodeTwoChannelDecodingProgramming(dico, 831, 1, 0, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(dico, 831, 1, 1, 1, 4);

            TripleMCodeTwoChannelDecodingProgramming(dico, 832, 1, 0, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(dico, 832, 1, 1, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(dico, 832, 2, 0, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(dico, 832, 2, 1, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(dico, 832, 3, 0, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(dico, 832, 3, 1, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(dico, 832, 4, 0, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(dico, 832, 4, 1, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(dico, 832, 5, 0, 1, 4);
            TripleMCodeTwoChannelDecodingProgramming(dico, 832, 5, 1, 1, 4);
            // Code 841 uses the same helper as most codes but passes 4 as the trailing argument
            // instead of 1.
            TripleMCodeAllChannelOneDecodingProgramming(dico, 841, 1, 0, 4);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 841, 1, 1, 4);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 841, 2, -1, 4);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 841, 3, 0, 4);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 841, 3, 1, 4);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 841, 4, -1, 4);


            // Code 851 uses the one-channel helper with a trailing 1; its part 10 passes -1.
            TripleMCodeOneChannelDecodingProgramming(dico, 851, 1, 0, 1);
            TripleMCodeOneChannelDecodingProgramming(dico, 851, 1, 1, 1);
            TripleMCodeOneChannelDecodingProgramming(dico, 851, 2, 0, 1);
            TripleMCodeOneChannelDecodingProgramming(dico, 851, 2, 1, 1);
            TripleMCodeOneChannelDecodingProgramming(dico, 851, 10, -1, 1);

            // Codes 890 to 893 take a trailing 1; 899 uses the code-only helper.
            SingleMCodeAllChannelOneDecodingProgramming(dico, 890, 1);
            SingleMCodeAllChannelOneDecodingProgramming(dico, 891, 1);
            SingleMCodeAllChannelOneDecodingProgramming(dico, 892, 1);
            SingleMCodeAllChannelOneDecodingProgramming(dico, 893, 1);
            SingleMCodeAllChannelDecodingProgramming(dico, 899);
            

            // Codes 901 to 904 are four identical blocks of 23 registrations: parts 1, 2, 10, 20,
            // 61 and 62 with third parts 0 and 1, parts 3, 5, 11 to 13, 15, 21 to 23 and 25 with
            // -1, and part 4 through the Double helper.
            TripleMCodeAllChannelOneDecodingProgramming(dico, 901, 1, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 901, 1, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 901, 2, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 901, 2, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 901, 3, -1, 1);
            DoubleMCodeAllChannelOneDecodingProgramming(dico, 901, 4, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 901, 5, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 901, 10, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 901, 10, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 901, 11, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 901, 12, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 901, 13, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 901, 15, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 901, 20, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 901, 20, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 901, 21, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 901, 22, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 901, 23, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 901, 25, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 901, 61, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 901, 61, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 901, 62, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 901, 62, 1, 1);




            // Same block as 901, for code 902.
            TripleMCodeAllChannelOneDecodingProgramming(dico, 902, 1, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 902, 1, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 902, 2, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 902, 2, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 902, 3, -1, 1);
            DoubleMCodeAllChannelOneDecodingProgramming(dico, 902, 4, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 902, 5, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 902, 10, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 902, 10, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 902, 11, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 902, 12, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 902, 13, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 902, 15, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 902, 20, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 902, 20, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 902, 21, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 902, 22, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 902, 23, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 902, 25, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 902, 61, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 902, 61, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 902, 62, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 902, 62, 1, 1);

            // Same block again for 903, and the next block for 904.
            TripleMCodeAllChannelOneDecodingProgramming(dico, 903, 1, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 903, 1, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 903, 2, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 903, 2, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 903, 3, -1, 1);
            DoubleMCodeAllChannelOneDecodingProgramming(dico, 903, 4, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 903, 5, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 903, 10, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 903, 10, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 903, 11, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 903, 12, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 903, 13, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 903, 15, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 903, 20, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 903, 20, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 903, 21, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 903, 22, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 903, 23, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 903, 25, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 903, 61, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 903, 61, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 903, 62, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 903, 62, 1, 1);

            TripleMCodeAllChannelOneDecodingProgramming(dico, 904, 1, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 904, 1, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 904, 2, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 904, 2, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 904, 3, -1, 1);
            DoubleMCodeAllChannelOneDecodingProgramming(dico, 904, 4, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 904, 5, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 904, 10, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 904, 10, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 904, 11, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 904, 12, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 904, 13, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 904, 15, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 904, 20, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 904, 20, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 904, 21, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 904, 22, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 904, 23, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 904, 25, -1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 904, 61, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 904, 61, 1, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 904, 62, 0, 1);
            TripleMCodeAllChannelOneDecodingProgramming(dico, 904, 62, 1, 1);


            //Tool call
            TripleMCodeAllChannelDecodingProgramming(dico, 1702, 1, 0);
            // The last registrations are code 1702 with part 1 and third parts 0 and 1.
            TripleMCodeAllChannelDecodingProgramming(dico, 1702, 1, 1);
            // Returned without caching here; MCodes stores the first result it receives.
            return dico;
        }

        /// <summary>
        /// The default working diameter for the C axis
        /// </summary>
        public override double DefaultWorkingDiameterCAxis
        {
            get { return 0; }
        }

        /// <summary>
        /// Get or sets the change system coordinate object
        /// </summary>
        public override ChangeSystemCoordinate ChangeSystemCoordinate
        {
            get
            {
                // Created on first read with the parameterless constructor and cached; nothing in
                // this class configures it further.
                return m_ChangeSystemCoordinate ?? (m_ChangeSystemCoordinate = new ChangeSystemCoordinate());
            }
        }
        /// <summary>
        /// Gets the sampling time.
        /// </summary>
        public override double SamplingTime
        {
            get
            {
                // SamplingTime and SamplingLength are both 0, unlike TableSamplingTime's 0.008.
                return 0;
            }
        }
        /// <summary>
        /// Gets the sampling length.
        /// </summary>
        public override double SamplingLength
        {
            get
            {
                return 0;
            }
        }
        /// <summary>
        /// Gets a value indicating whether [is diameter nc].
        /// </summary>
        /// <value>
        /// <c>true</c> if [is diameter nc]; otherwise, <c>false</c>.
        /// </value>
        public override bool IsDiameterNC
        {
            get
            {
                // False even though X1 to X4 set IsDiameterAxis; the two settings are separate
                // properties and do not affect each other here.
                return false;
            }
        }
        /// <summary>
        /// Get the tool call time
        /// </summary>
        public override double ToolCallTime
        {
            get
            {
                // Returns 0, so any duration taken from this property per tool call is zero.
                return 0;
            }
        }
        /// <summary>
        /// Indicate if a param program can create tables in the machine
        /// </summary>
        public override bool ThreadingTable
        {
            get
            {
                return true;
            }
        }
        public override int EndCycleStopMCode
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// The list of axes that can be used to have different position f
        /// For example : C1 and C2 if it's a Swiss
        /// </summary>
        public override IList<string> ACBPlusFunctionPossibleAxes
        {
            get
            {
                // Builds a new list on every read, so editing the returned list changes nothing
                // for later callers. Each entry matches an axis Name in Axes, and all five are
                // linear axes.
                return new List<string>() { "X1", "Y1", "Z3", "X4", "Y4" };
            }
        }
        /// <summary>
        /// Get or sets the simultaneous axes and the direction to perform an order
        /// Order in continuous block but not necessary respected
        /// </summary>
        public override List<AxesPositionOrder> AxesPositionOrders
        {
            get
            {
                // Five orders: one per tool system, with channel 4 listed twice, for tool systems
                // 4 and 5. Every step holds exactly one direction, so no two axes are grouped as
                // simultaneous in any step.
                return m_AxesPositionOrders ?? (m_AxesPositionOrders = new List<AxesPositionOrder>
                {
                   new AxesPositionOrder
                   {
                       // Channel 1, tool system 1: Y first, then Z, then X.
                       Channel=1,ToolSystemIdentifier = 1,
                       AxesOrderPositionings= new List<SimultaneousAxesPositionning>
                       {
                           new SimultaneousAxesPositionning                           {
                               
                               SimultaneousAxisDirections = new List<EnumAxisDirection>
                               {
                                   EnumAxisDirection.Y
                               }
                           },
                            new SimultaneousAxesPositionning
                           {

                               SimultaneousAxisDirections = new List<EnumAxisDirection>
                               {
                                   EnumAxisDirection.Z
                               }
                           },
                               new SimultaneousAxesPositionning
                           {

                               SimultaneousAxisDirections = new List<EnumAxisDirection>
                               {
                                   EnumAxisDirection.X
                               }
                           }
                       }
                   },
                      new AxesPositionOrder
                   {
                       Channel=2,ToolSystemIdentifier = 2,
                       AxesOrderPositionings= new List<SimultaneousAxesPositionning>
                       {
                            new SimultaneousAxesPositionning
                           {

                               // Channel 2 has no Y axis in Axes, so its order lists only Z, then
                               // X.
                               SimultaneousAxisDirections = new List<EnumAxisDirection>
                               {
                                   EnumAxisDirection.Z
                               }
                           },
                               new SimultaneousAxesPositionning
                           {

                               SimultaneousAxisDirections = new List<EnumAxisDirection>
                               {
                                   EnumAxisDirection.X
                               }
                           }
                       }
                   },
                         new AxesPositionOrder
                   {
                       Channel=3,ToolSystemIdentifier = 3,
                       AxesOrderPositionings= new List<SimultaneousAxesPositionning>
                       {
                          
                               new SimultaneousAxesPositionning
                           {

                               // Channel 3's linear axes are X3 and Z3, and Z3 has Direction Y, so
                               // its steps are X, then Y.
                               SimultaneousAxisDirections = new List<EnumAxisDirection>
                               {
                                   EnumAxisDirection.X
                               }
                           },
                        new SimultaneousAxesPositionning
                           {

                               SimultaneousAxisDirections = new List<EnumAxisDirection>
                               {
                                   EnumAxisDirection.Y
                               }
                           }
                       }
                   },
                            new AxesPositionOrder
                   {
                       Channel=4,ToolSystemIdentifier = 4,
                       AxesOrderPositionings= new List<SimultaneousAxesPositionning>
                       {
                          
                               new SimultaneousAxesPositionning
                           {

                               // Tool system 4 on channel 4 moves Z, then X, then Y.
                               SimultaneousAxisDirections = new List<EnumAxisDirection>
                               {
                                    EnumAxisDirection.Z
                               }
                           },
                               new SimultaneousAxesPositionning
                           {

                               SimultaneousAxisDirections = new List<EnumAxisDirection>
                               {
                                   EnumAxisDirection.X
                               }
                           },
                            new SimultaneousAxesPositionning
                           {

                               SimultaneousAxisDirections = new List<EnumAxisDirection>
                               {
                                   EnumAxisDirection.Y
                               }
                           }
                       }
                   },
                                    new AxesPositionOrder
                   {
                       Channel=4,ToolSystemIdentifier = 5,
                       AxesOrderPositionings= new List<SimultaneousAxesPositionning>
                       {
                            new SimultaneousAxesPositionning
                           {

                               // Tool system 5 on the same channel uses Y, Z, X instead, so the
                               // order is chosen per tool system, not only per channel.
                               SimultaneousAxisDirections = new List<EnumAxisDirection>
                               {
                                   EnumAxisDirection.Y
                               }
                           },
                               new SimultaneousAxesPositionning
                           {

                               SimultaneousAxisDirections = new List<EnumAxisDirection>
                               {
                                   EnumAxisDirection.Z
                               }
                           },
                            new SimultaneousAxesPositionning
                           {

                               SimultaneousAxisDirections = new List<EnumAxisDirection>
                               {
                                   EnumAxisDirection.X
                               }
                           }
                       }
                   }
                });
            }
        }

        /// <summary>
        /// The list of collision checks on axes defined by formulas
        /// Return true if an error must be displayed
        /// </summary>
        public override List<CollisionCheck> CollisionChecks
        {
            // Four checks, each a formula over axis positions looked up by axis name. Each formula
            // reads only the axes listed in its Axes entry, and only the last check has Error set
            // to true.
            get
            {
                // Examples: X1 = 80 and Z3 = 150 satisfy the first formula (80 < 87 and 150 <=
                // 193); X1 = 60 and X2 = 60 give 120 < 124 for the third; Z4 = 150 and X3 = 60
                // give 90 < 96.99 for the fourth.
                return m_CollisionChecks ?? (m_CollisionChecks = new List<CollisionCheck>
                {
                    new CollisionCheck() { Name = "X1-X2", Axes = new List<string>() {"X1", "Z3" }, Error = false,
                   Formula = df => df["X1"] < 87 && df["Z3"] <= 193
                    },

                    new CollisionCheck() { Name = "X2-X3", Axes = new List<string>() {"X2", "Z3" }, Error = false,
                   Formula = df => df["X2"] < 87 && df["Z3"] <= 193
                    },

                    new CollisionCheck() { Name = "X1", Axes = new List<string>() {"X1", "X2" }, Error =false,
                   Formula = df => df["X1"]+df["X2"]<124
                    },

                    new CollisionCheck() { Name = "X4", Axes = new List<string>() {"Z4", "X3" }, Error = true,
                   Formula = df => df["Z4"]-df["X3"]<96.99
                    }
                });
            }
        }
        #endregion
    }
}

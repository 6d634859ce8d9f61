/*
 * Supplies the fixed configuration of one four-path machine to the host program, which finds the
 * class through its MEF export as an IMachine. Each list and dictionary property except
 * ACBPlusFunctionPossibleAxes builds its contents on first read and stores them in a field
 * inherited from MachineBase. It then returns that same instance on later reads, so changes made
 * to it persist. Language, by contrast, builds a new object on every read. The tables refer to one
 * another by name and number: spindles name rotary axes, some axes name spindles back, channels
 * name material spindles, and Locations and Positions repeat the same drawing rectangles.
 * BushTypeRule is added to the inherited configuration-rule table under the key BUSHTYPE and
 * rewrites the Axis object it is given.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using Obnotec.DNCLib;
using TISIS.MachineBackend.Common.Enums;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO10_10;
using Obnotec.TISIS.Common.License;
using Obnotec.TISIS.Common.Model;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.Database.ArticleRules;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.EvoDECO10_10;
using static SolroTro.ServiceInterface.DataModel.MachineInfos;
using ISOTextEditor.Data;

namespace TISIS.Machines.EvoDeco10ISO_10
{
    /// <summary>
    /// Exporting under the IMachine contract lets a MEF composition container discover and create
    /// this class through its parameterless constructor. Without the attribute, no import of
    /// IMachine would see this machine.
    /// </summary>
    [Export(typeof(IMachine))]
    public class EvoDeco10ISO_10 : MachineBase
    {
        /// <summary>
        /// Does nothing: all configuration is built lazily by the property getters, so creating the
        /// object is cheap and no table exists until it is first read.
        /// </summary>
        public EvoDeco10ISO_10()
        {

        }

        /// <summary>
        /// Article rules for this machine, kept in the inherited field m_ArticleRules.
        /// </summary>
        public override ArticleRulesBase ArticleRules

        {
            // The null-coalescing assignment creates the rules object on the first read only;
            // later reads return that same instance unless the field is reset elsewhere.
            get { return m_ArticleRules ?? (m_ArticleRules = new EvoDECO10_10ArticleRules()); }

        }
        /// <summary>
        /// Axis table for paths 1 to 4. Name and IncrementalName repeat across paths (X1, X2, X3
        /// and X4 all have Name X11 and IncrementalName U1), and UsualName repeats too: C3 appears
        /// twice on path 3 and C4 twice on path 4, once with Direction C_Elevation and once with
        /// Direction C. Name alone therefore does not pick out one axis. Z3 on path 3 is declared
        /// with Direction Y and Name Y1, as it stands.
        /// </summary>
        public override IList<Axis> Axes
        {
            get
            {
                // Built once and cached in m_Axes. Because the same Axis objects are handed out on
                // every later read, any code that changes a field on one of them changes it for
                // every later reader, for example BushTypeRule when it is handed one of these
                // objects.
                return m_Axes ?? (m_Axes = new List<Axis>
            {
              new Axis
                {
                    // X1 on path 1 is a programmable diameter axis limited to 52.5..78.5, with
                    // machine reference 78 and program reference 19. Across the table, X axes have
                    // IsDiameterAxis true while Y and Z axes have it false. Rotary axes have both
                    // limits at 0 and a rapid feed of 5760000, compared with 20000 for the linear
                    // axes.
                    Type = EnumAxisType.Linear,
                    IsProgrammable = true,
                    Direction = EnumAxisDirection.X,
                    UsualName = "X1",
                    TableName = "X1",
                    Name = "X11",
                    ReferenceProgram = 19,
                    ReferenceMachine = 78,
                    SecondReferenceMachine = 78,
                    LimitPositionMin = 52.5,
                    LimitPositionMax = 78.5,
                    RapidFeedSpeed = 20000.0,
                    IsDiameterAxis = true,
                    PathNumber = 1,
                    IncrementalName = "U1"
                },
              new Axis
                {
                    Type = EnumAxisType.Linear,
                    IsProgrammable = true,
                    Direction = EnumAxisDirection.NX,
                    UsualName = "Z1",
                    TableName = "Z1",
                    Name = "Z11",
                    ReferenceProgram = 0,
                    ReferenceMachine = 0,
                    SecondReferenceMachine = 0,
                    LimitPositionMin = -1.5,
                    LimitPositionMax = 90.5,
                    RapidFeedSpeed = 20000.0,
                    IsDiameterAxis = false,
                    PathNumber = 1,
                    IncrementalName = "W1"
                },
               new Axis
                {
                    Type = EnumAxisType.Linear, IsProgrammable = true,
                    Direction = EnumAxisDirection.Y,
                    UsualName = "Y",
                    TableName = "Y",
                    Name = "Y1",
                    ReferenceProgram = 0,
                    ReferenceMachine = 181,
                    SecondReferenceMachine = 81,
                    LimitPositionMin = 80.5,
                    LimitPositionMax = 181.5,
                    RapidFeedSpeed = 20000.0,
                    IsDiameterAxis = false,
                    PathNumber = 1,
                    IncrementalName = "V1"
                },
               new Axis
                {
                    Type = EnumAxisType.Linear,
                    IsProgrammable = true,
                    Direction = EnumAxisDirection.X,
                    UsualName = "X2",
                    TableName = "X2",
                    Name = "X11",
                    ReferenceProgram = 19,
                    ReferenceMachine = 78,
                    SecondReferenceMachine = 78,
                    LimitPositionMin = 52.5,
                    LimitPositionMax = 78.5,
                    RapidFeedSpeed = 20000.0,
                    IsDiameterAxis = true,
                    PathNumber = 2,
                    IncrementalName = "U1"
                },
              new Axis
                {
                    Type = EnumAxisType.Linear,
                    IsProgrammable = true,
                    Direction = EnumAxisDirection.NX,
                    UsualName = "Z2",
                    TableName = "Z2",
                    Name = "Z11",
                    ReferenceProgram = 0,
                    ReferenceMachine = 0,
                    SecondReferenceMachine = 0,
                    LimitPositionMin = -1.5,
                    LimitPositionMax = 90.5,
                    RapidFeedSpeed = 20000.0,
                    IsDiameterAxis = false,
                    PathNumber = 2,
                    IncrementalName = "W1"
                },
               new Axis
                {
                    Type = EnumAxisType.RotaryAxis,
                    IsProgrammable = false,
                    Direction = EnumAxisDirection.C,
                    UsualName = "C2",
                    TableName = "C2",
                    Name = "C2",
                    ReferenceProgram = 0,
                    ReferenceMachine = 0,
                    SecondReferenceMachine = 0,
                    LimitPositionMin = 0,
                    LimitPositionMax = 0,
                    RapidFeedSpeed = 5760000.0,
                    IsDiameterAxis = false,
                    PathNumber = 2,
                    IncrementalName = "",
                    AssociateSpindleName = "S2"
                },
               new Axis
                {
                    Type = EnumAxisType.Linear,
                    IsProgrammable = true,
                    Direction = EnumAxisDirection.X,
                    UsualName = "X3",
                    TableName = "X3",
                    Name = "X11",
                    ReferenceProgram = 0,
                    ReferenceMachine = -72,
                    SecondReferenceMachine = -72,
                    LimitPositionMin = -72.5,
                    LimitPositionMax = 85.5,
                    RapidFeedSpeed = 20000.0,
                    IsDiameterAxis = true,
                    PathNumber = 3,
                    IncrementalName = "U1"
                },
               new Axis
                {
                    Type = EnumAxisType.Linear,
                    IsProgrammable = true,
                    Direction = EnumAxisDirection.Y,
                    UsualName = "Z3",
                    TableName = "Z3",
                    Name = "Y1",
                    ReferenceProgram = 0,
                    ReferenceMachine = 238,
                    SecondReferenceMachine = 238,
                    LimitPositionMin = 197.5,
                    LimitPositionMax = 238.5,
                    RapidFeedSpeed = 20000.0,
                    IsDiameterAxis = false,
                    PathNumber = 3,
                    IncrementalName = "V1"
                },
               new Axis
                {
                    Type = EnumAxisType.RotaryAxis,
                    IsProgrammable = false,
                    Direction = EnumAxisDirection.C_Elevation,
                    UsualName = "C3",
                    TableName = "C3",
                    Name = "C3",
                    ReferenceProgram = 0,
                    ReferenceMachine = 0,
                    SecondReferenceMachine = 0,
                    LimitPositionMin = 0,
                    LimitPositionMax = 0,
                    RapidFeedSpeed = 5760000.0,
                    IsDiameterAxis = false,
                    PathNumber = 3,
                    IncrementalName = ""
                },
               new Axis
                {
                    Type = EnumAxisType.Linear,
                    IsProgrammable = true,
                    Direction = EnumAxisDirection.X,
                    UsualName = "X4",
                    TableName = "X4",
                    Name = "X11",
                    ReferenceProgram = 0,
                    ReferenceMachine = 222,
                    SecondReferenceMachine = 222,
                    LimitPositionMin = -0.5,
                    LimitPositionMax = 227.5,
                    RapidFeedSpeed = 20000.0,
                    IsDiameterAxis = true,
                    PathNumber = 4,
                    IncrementalName = "U1"
                },
              new Axis
                {
                    Type = EnumAxisType.Linear,
                    IsProgrammable = true,
                    Direction = EnumAxisDirection.NX,
                    UsualName = "Z4",
                    TableName = "Z4",
                    Name = "Z11",
                    ReferenceProgram = 0,
                    ReferenceMachine = 0,
                    SecondReferenceMachine = 0,
                    LimitPositionMin = -1.5,
                    LimitPositionMax = 1.5,
                    RapidFeedSpeed = 20000.0,
                    IsDiameterAxis = false,
                    PathNumber = 4,
                    IncrementalName = "W1"
                },
               new Axis
                {
                    Type = EnumAxisType.Linear,
                    IsProgrammable = true,
                    Direction = EnumAxisDirection.Y,
                    UsualName = "Y4",
                    TableName = "Y4",
                    Name = "Y1",
                    ReferenceProgram = 0,
                    ReferenceMachine = 115,
                    SecondReferenceMachine = 115,
                    LimitPositionMin = 15.5,
                    LimitPositionMax = 115.5,
                    RapidFeedSpeed = 20000.0,
                    IsDiameterAxis = false,
                    PathNumber = 4,
                    IncrementalName = "V1"
                },
               new Axis
                {
                    Type = EnumAxisType.RotaryAxis,
                    IsProgrammable = true,
                    Direction = EnumAxisDirection.C_Elevation,
                    UsualName = "C4",
                    TableName = "C4",
                    Name = "C3",
                    ReferenceProgram = 0,
                    ReferenceMachine = 0,
                    SecondReferenceMachine = 0,
                    LimitPositionMin = 0,
                    LimitPositionMax = 0,
                    RapidFeedSpeed = 5760000.0,
                    IsDiameterAxis = false,
                    PathNumber = 4,
                    IncrementalName = "",
                    AssociateSpindleName = "SV1"
                },
               new Axis
                {
                    Type = EnumAxisType.RotaryAxis,
                    IsProgrammable = false,
                    Direction = EnumAxisDirection.C,
                    UsualName = "C3",
                    TableName = "C3",
                    Name = "C2",
                    ReferenceProgram = 0,
                    ReferenceMachine = 0,
                    SecondReferenceMachine = 0,
                    LimitPositionMin = 0,
                    LimitPositionMax = 0,
                    RapidFeedSpeed = 5760000.0,
                    IsDiameterAxis = false,
                    PathNumber = 3,
                    IncrementalName = "",
                    AssociateSpindleName = "S3"
                },
               new Axis
                {
                    Type = EnumAxisType.RotaryAxis,
                    IsProgrammable = true,
                    Direction = EnumAxisDirection.C_Elevation,
                    UsualName = "C1",
                    TableName = "C1",
                    Name = "C3",
                    ReferenceProgram = 0,
                    ReferenceMachine = 0,
                    SecondReferenceMachine = 0,
                    LimitPositionMin = 0,
                    LimitPositionMax = 0,
                    RapidFeedSpeed = 5760000.0,
                    IsDiameterAxis = false,
                    PathNumber = 1,
                    IncrementalName = "",
                    AssociateSpindleName = "S1"
                },
                 new Axis
                {
                    Type = EnumAxisType.RotaryAxis,
                    IsProgrammable = false,
                    Direction = EnumAxisDirection.C,
                    UsualName = "C4",
                    TableName = "C4",
                    Name = "C2",
                    ReferenceProgram = 0,
                    ReferenceMachine = 0,
                    SecondReferenceMachine = 0,
                    LimitPositionMin = 0,
                    LimitPositionMax = 0,
                    RapidFeedSpeed = 5760000.0,
                    IsDiameterAxis = false,
                    PathNumber = 4,
                    IncrementalName = "",
                    AssociateSpindleName = "S41"
                }
            });


            }

        }

        /// <summary>
        /// Feature management object for this machine, created once and cached in
        /// m_FeatureManagement. Language passes this same instance into each language object it
        /// builds.
        /// </summary>
        public override FeaturesManagementBase FeatureManagement
        {
            get
            {
                return m_FeatureManagement ?? (m_FeatureManagement = new FeaturesManagementEvoDECO10_10());
            }
        }

        public override bool IsExistingMachine
        {
            // Hard-coded true; no state of the object changes this answer.
            get { return true; }
        }

        /// <summary>
        /// Not cached: every read builds a new EvoDECO10ISO_10 language object, so two reads never
        /// return the same instance.
        /// </summary>
        public override ILanguage Language
        {
            get
            {
                // Passes the literal 4, which matches the number of channels and path numbers
                // defined in this class, together with the cached FeatureManagement. Reading
                // FeatureManagement here creates that object if it does not exist yet.
                return new EvoDECO10ISO_10(4, FeatureManagement);
            }
        }

        /// <summary>
        /// The license option this machine reports is fixed at ABSOLUT_10.
        /// </summary>
        public override EnumLicenseOptions LicenseOption { get { return EnumLicenseOptions.ABSOLUT_10; } }

        /// <summary>
        /// Drawing rectangles, one group per loader VL1 to VL4. Each rectangle equals the XCorner,
        /// YCorner, Width and Height of the Position whose Number ends the reference, so the two
        /// tables must be edited together to stay aligned.
        /// </summary>
        public override IList<Location> Locations
        {
            get
            {
                // Within a group, each rectangle sits one height below the previous one. For VL1,
                // LocationDrawY is 183 plus 115 per step, so MA_VL1_14 gets 183 + 3·115 = 528, the
                // YCorner of position 14. VL2 steps 110 from 165, and VL3 steps 264 from 45 (45,
                // 309, 573). VL4 runs upward instead, from 800 down to 200 in steps of 200.
                return m_Locations ?? (m_Locations = new List<Location>
                {
                    // for tool loader

                    new Location { LocationReference = "MA_VL1_11", LocationDescription = "MA_VL1_11", LocationDrawX = 190, LocationDrawY = 183, WidthRectangle = 430, HeightRectangle = 115},
                    new Location { LocationReference = "MA_VL1_12", LocationDescription = "MA_VL1_12", LocationDrawX = 190, LocationDrawY = 183 + 115, WidthRectangle = 430 , HeightRectangle = 115 },
                    new Location { LocationReference = "MA_VL1_13", LocationDescription = "MA_VL1_13", LocationDrawX = 190, LocationDrawY = 183 + 115 + 115, WidthRectangle = 430 , HeightRectangle = 115 },
                    new Location { LocationReference = "MA_VL1_14", LocationDescription = "MA_VL1_14", LocationDrawX = 190, LocationDrawY = 183 + 115 + 115+ 115, WidthRectangle = 430 , HeightRectangle = 115 },
                    new Location { LocationReference = "MA_VL1_15", LocationDescription = "MA_VL1_15", LocationDrawX = 190, LocationDrawY = 183 + 115 + 115 + 115 + 115, WidthRectangle = 430 , HeightRectangle = 115 },

                    new Location { LocationReference = "MA_VL2_21", LocationDescription = "MA_VL2_21", LocationDrawX = 235, LocationDrawY = 165, WidthRectangle = 440, HeightRectangle = 110},
                    new Location { LocationReference = "MA_VL2_22", LocationDescription = "MA_VL2_22", LocationDrawX = 235, LocationDrawY = 165 + 110, WidthRectangle = 440, HeightRectangle = 110},
                    new Location { LocationReference = "MA_VL2_23", LocationDescription = "MA_VL2_23", LocationDrawX = 235, LocationDrawY = 165 + 110 + 110, WidthRectangle = 440, HeightRectangle = 110},
                    new Location { LocationReference = "MA_VL2_24", LocationDescription = "MA_VL2_24", LocationDrawX = 235, LocationDrawY = 165 + 110 + 110 + 110, WidthRectangle = 440, HeightRectangle = 110},
                    new Location { LocationReference = "MA_VL2_25", LocationDescription = "MA_VL2_25", LocationDrawX = 235, LocationDrawY = 165 + 110 + 110 + 110 + 110, WidthRectangle = 440, HeightRectangle = 110},

                    new Location { LocationReference = "MA_VL3_31", LocationDescription = "MA_VL3_31", LocationDrawX = 226, LocationDrawY = 45, WidthRectangle = 720, HeightRectangle = 264},
                    new Location { LocationReference = "MA_VL3_32", LocationDescription = "MA_VL3_32", LocationDrawX = 226, LocationDrawY = 309, WidthRectangle = 720, HeightRectangle = 264},
                    new Location { LocationReference = "MA_VL3_33", LocationDescription = "MA_VL3_33", LocationDrawX = 226, LocationDrawY = 573, WidthRectangle = 720, HeightRectangle = 264},

                    new Location { LocationReference = "MA_VL4_41", LocationDescription = "MA_VL4_41", LocationDrawX = 300, LocationDrawY = 800, WidthRectangle = 410, HeightRectangle = 200},
                    new Location { LocationReference = "MA_VL4_42", LocationDescription = "MA_VL4_42", LocationDrawX = 300, LocationDrawY = 600, WidthRectangle = 410, HeightRectangle = 200},
                    new Location { LocationReference = "MA_VL4_43", LocationDescription = "MA_VL4_43", LocationDrawX = 300, LocationDrawY = 400, WidthRectangle = 410, HeightRectangle = 200},
                    new Location { LocationReference = "MA_VL4_44", LocationDescription = "MA_VL4_44", LocationDrawX = 300, LocationDrawY = 200, WidthRectangle = 410, HeightRectangle = 200},
                });
            }
        }

        /// <summary>
        /// Turns on the tool, material and article functionality; built once and cached, so a
        /// caller that changes a flag changes it for later reads.
        /// </summary>
        public override IDictionary<EnumFunctionalitiesType, bool> MachineFunctionalities
        {
            get
            {
                return m_MachineFunctionalities ?? (m_MachineFunctionalities = new Dictionary<EnumFunctionalitiesType, bool>
                {
                    { EnumFunctionalitiesType.Tool, true },
                    { EnumFunctionalitiesType.Material, true },
                    { EnumFunctionalitiesType.Article, true }
                });
            }
        }

        public override IList<MachineParameter> MachineParameters
        {
            get
            {
                // Built once and cached. All values are strings, so "true" here is text that
                // whoever reads the key has to parse.
                return m_MachineParameters ?? (m_MachineParameters = new List<MachineParameter>
                {
                    new MachineParameter{ Key = "MACHINE_LOAD_OFFSET_BY_TOOL", Value = "true" },
                    new MachineParameter{ Key = "MACHINE_C_AXIS_NO_INCREMENT", Value = "true" },
                    new MachineParameter{ Key = "MACHINE_FEATURES_WITH_TASK", Value = "true" },
                    new MachineParameter{ Key = "MACHINE_PARAMETER_4", Value = "PARAMETER_VALUE_4" },
                });
            }
        }

        /// <summary>
        /// Tool positions grouped by ToolSystemIdentifier. Number is ten times the identifier plus
        /// a one-based index in list order, so 14 is the fourth entry of system 1 and 41 the first
        /// entry of system 4.
        /// </summary>
        public override IList<Position> Positions
        {
            get
            {
                // Machine coordinates step by 30 in Y for systems 1 and 2 (0 to 120). System 3
                // steps by 72 in X (0, 72, 144). System 4 steps by 60 in X (264 to 444) with Z
                // fixed at -45. System 4 lists DisplayPosition 4 down to 1, matching its Y corners
                // running from 800 down to 200.
                return m_Positions ?? (m_Positions = new List<Position>
                {
                    // for tool loader
                    new Position{ ToolSystemIdentifier = 1, Number = 11, Description = "Tool Loader", DisplayPosition = 1, Height = 115, Width = 430, YCorner = 183, XCorner = 190, MachineCoordinateX = 0, MachineCoordinateY = 0.0, MachineCoordinateZ = 0.0 },
                    new Position{ ToolSystemIdentifier = 1, Number = 12, Description = "Tool Loader", DisplayPosition = 2, Height = 115, Width = 430, YCorner = 298, XCorner = 190, MachineCoordinateX = 0, MachineCoordinateY = 30.0, MachineCoordinateZ = 0.0 },
                    new Position{ ToolSystemIdentifier = 1, Number = 13, Description = "Tool Loader", DisplayPosition = 3, Height = 115, Width = 430, YCorner = 413, XCorner = 190, MachineCoordinateX = 0, MachineCoordinateY = 60.0, MachineCoordinateZ = 0.0 },
                    new Position{ ToolSystemIdentifier = 1, Number = 14, Description = "Tool Loader", DisplayPosition = 4, Height = 115, Width = 430, YCorner = 528, XCorner = 190, MachineCoordinateX = 0, MachineCoordinateY = 90.0, MachineCoordinateZ = 0.0 },
                    new Position{ ToolSystemIdentifier = 1, Number = 15, Description = "Tool Loader", DisplayPosition = 5, Height = 115, Width = 430, YCorner = 643, XCorner = 190, MachineCoordinateX = 0, MachineCoordinateY = 120.0, MachineCoordinateZ = 0.0 },

                    new Position{ ToolSystemIdentifier = 2, Number = 21, Description = "Small Tool Loader", DisplayPosition = 1, Height = 110, Width = 440, YCorner = 165, XCorner = 235, MachineCoordinateX = 0, MachineCoordinateY = 0, MachineCoordinateZ = 0.0 },
                    new Position{ ToolSystemIdentifier = 2, Number = 22, Description = "Small Tool Loader", DisplayPosition = 2, Height = 110, Width = 440, YCorner = 275, XCorner = 235, MachineCoordinateX = 0, MachineCoordinateY = 30, MachineCoordinateZ = 0.0 },
                    new Position{ ToolSystemIdentifier = 2, Number = 23, Description = "Small Tool Loader", DisplayPosition = 3, Height = 110, Width = 440, YCorner = 385, XCorner = 235, MachineCoordinateX = 0, MachineCoordinateY = 60, MachineCoordinateZ = 0.0 },
                    new Position{ ToolSystemIdentifier = 2, Number = 24, Description = "Small Tool Loader", DisplayPosition = 4, Height = 110, Width = 440, YCorner = 495, XCorner = 235, MachineCoordinateX = 0, MachineCoordinateY = 90, MachineCoordinateZ = 0.0 },
                    new Position{ ToolSystemIdentifier = 2, Number = 25, Description = "Small Tool Loader", DisplayPosition = 5, Height = 110, Width = 440, YCorner = 605, XCorner = 235, MachineCoordinateX = 0, MachineCoordinateY = 120, MachineCoordinateZ = 0.0 },

                    new Position{ ToolSystemIdentifier = 3, Number = 31, Description = "Multi Tool Loader", DisplayPosition = 1, Height = 264, Width = 720, YCorner = 45, XCorner = 226, MachineCoordinateX = 0, MachineCoordinateY = 0, MachineCoordinateZ = 0.0 },
                    new Position{ ToolSystemIdentifier = 3, Number = 32, Description = "Multi Tool Loader", DisplayPosition = 2, Height = 264, Width = 720, YCorner = 309, XCorner = 226, MachineCoordinateX = 72, MachineCoordinateY = 0, MachineCoordinateZ = 0.0 },
                    new Position{ ToolSystemIdentifier = 3, Number = 33, Description = "Multi Tool Loader", DisplayPosition = 3, Height = 264, Width = 720, YCorner = 573, XCorner = 226, MachineCoordinateX = 144, MachineCoordinateY = 0, MachineCoordinateZ = 0.0 },

                    new Position{ ToolSystemIdentifier = 4, Number = 41, Description = "Small Tool Loader", DisplayPosition = 4, Height = 200, Width = 410, YCorner = 800, XCorner = 300, MachineCoordinateX = 264, MachineCoordinateY =  0, MachineCoordinateZ = -45.0 },
                    new Position{ ToolSystemIdentifier = 4, Number = 42, Description = "Small Tool Loader", DisplayPosition = 3, Height = 200, Width = 410, YCorner = 600, XCorner = 300, MachineCoordinateX = 324, MachineCoordinateY =  0, MachineCoordinateZ = -45.0 },
                    new Position{ ToolSystemIdentifier = 4, Number = 43, Description = "Small Tool Loader", DisplayPosition = 2, Height = 200, Width = 410, YCorner = 400, XCorner = 300, MachineCoordinateX = 384, MachineCoordinateY =  0, MachineCoordinateZ = -45.0 },
                    new Position{ ToolSystemIdentifier = 4, Number = 44, Description = "Small Tool Loader", DisplayPosition = 1, Height = 200, Width = 410, YCorner = 200, XCorner = 300, MachineCoordinateX = 444, MachineCoordinateY =  0, MachineCoordinateZ = -45.0 },
                });
            }
        }

        /// <summary>
        /// Presetter conversion formulas stored as text, numbered 0 to 5, each paired with an
        /// inverse. The DefaultPresetter formula numbers in ToolSystems fall in this 0 to 5 range.
        /// </summary>
        public override IList<PresetterFormula> PresetterFormulas
        {
            get
            {
                // The plain formulas divide by 18 and their inverses multiply by 18, so a reading
                // of 36 maps to 2 and back to 36. The entries labelled with L add a correction
                // term in H1 or H2, and their inverses use a square-root term instead. Formula 4
                // targets X3 but uses H1, as it stands.
                return m_PresetterFormulas ?? (m_PresetterFormulas = new List<PresetterFormula>
                {
                    new PresetterFormula() { Number = 0, Formula = "X1=(X+)/18", InverseFormula = "X=X1*18", Label = "X1", Description = "" },
                    new PresetterFormula() { Number = 1, Formula = "X1=(X++2*ArcSin(7.02/(2*H1)))/18", InverseFormula = "X=X1*18+2*sqrt(H1*H1-7.02*7.02)-14.04", Label = "X1L", Description = "" },
                    new PresetterFormula() { Number = 2, Formula = "X2=(X-)/18", InverseFormula = "X=X2*18", Label = "X2", Description = "" },
                    new PresetterFormula() { Number = 3, Formula = "X2=(X-+2*ArcSin(7.02/(2*H2)))/18", InverseFormula = "X=X2*18+2*sqrt(H2*H2-7.02*7.02)-14.04", Label = "X2L", Description = "" },
                    new PresetterFormula() { Number = 4, Formula = "X3=(X-+2*ArcSin(7.02/(2*H1)))/18", InverseFormula = "X=X3*18+2*sqrt(H1*H1-7.02*7.02)-14.04", Label = "X3L", Description = "" },
                    new PresetterFormula() { Number = 5, Formula = "X4=(X+)/18", InverseFormula = "X=X4*18", Label = "X4", Description = "" }
                });
            }
        }

        /// <summary>
        /// S1 and SV1 are material spindles; S2, S3 and S41 are tool spindles. Each spindle's speed
        /// range is symmetric about zero, for example -14000 to 14000 for S1.
        /// </summary>
        public override IList<Spindle> Spindles
        {
            get
            {
                return m_Spindles ?? (m_Spindles = new List<Spindle>
                {
                    new Spindle
                    {
                        // Each spindle names a rotary axis that names it back through
                        // AssociateSpindleName: S1 with C1, S2 with C2, and S3 with the C3 entry
                        // whose Direction is C. SV1 and S41 both name C4, which appears twice in
                        // Axes, once pointing at SV1 and once at S41. Numbers 1 and 4 are the
                        // values Channels uses as LastSpindleNumber for S1 and SV1.
                        UsualName = "S1",
                        Name = "S1",
                        SpindleTableName = "S1",
                        MinimumRotationSpeed = -14000,
                        MaximumRotationSpeed = 14000,
                        Number = 1,
                        PathNumber = 1,
                        AssociateRotaryAxisName = "C1",
                        SpindleType = EnumSpindleType.Material
                    },
                    new Spindle
                    {
                        UsualName = "S2",
                        Name = "S2",
                        SpindleTableName = "S2",
                        MinimumRotationSpeed = -12000,
                        MaximumRotationSpeed = 12000,
                        Number = 21,
                        PathNumber = 2,
                        AssociateRotaryAxisName = "C2",
                        SpindleType = EnumSpindleType.Tool
                    },
                    new Spindle
                    {
                        UsualName = "S3",
                        Name = "S3",
                        SpindleTableName = "S3",
                        MinimumRotationSpeed = -12000,
                        MaximumRotationSpeed = 12000,
                        Number = 31,
                        PathNumber = 3,
                        AssociateRotaryAxisName = "C3",
                        SpindleType = EnumSpindleType.Tool
                    },
                    new Spindle
                    {
                        UsualName = "S41",
                        Name = "S41",
                        SpindleTableName = "S41",
                        MinimumRotationSpeed = -9000,
                        MaximumRotationSpeed = 9000,
                        Number = 41,
                        PathNumber = 4,
                        AssociateRotaryAxisName = "C4",
                        SpindleType = EnumSpindleType.Tool
                    },
                    new Spindle
                    {
                        UsualName = "SV1",
                        Name = "SV1",
                        SpindleTableName = "SV1",
                        MinimumRotationSpeed = -14000,
                        MaximumRotationSpeed = 14000,
                        Number = 4,
                        PathNumber = 4,
                        AssociateRotaryAxisName = "C4",
                        SpindleType = EnumSpindleType.Material
                    }
                });
            }
        }


        /// <summary>
        /// Two synchronization groups, each with one code shared by paths 1 to 4. LSTT64 has
        /// renumbering disabled and LSYN1 has it allowed. Both are material-type, require the same
        /// code on every path, and set SynchroStepEnd.
        /// </summary>
        public override IList<SynchronizedGroup> SynchronizedGroups
        {
            get
            {
                if (m_SynchronizedGroups == null)
                {
                    // The field must be assigned before the Add calls below. Those calls go
                    // through this same property, which now sees a non-null field and returns the
                    // list. Without this assignment, the getter would re-enter this block and
                    // recurse without end.
                    m_SynchronizedGroups = new List<SynchronizedGroup>();
                    SynchronizedGroup syncGroup = new SynchronizedGroup
                    {
                        CanRenumber = false,
                        SameCode = true,
                        SynchronizedType = EnumSynchronizedCodeType.Material,
                        SynchroStepEnd = true,
                    };
                    // Lists the code for each of paths 1 to 4; with SameCode true, all four
                    // entries carry the same text.
                    syncGroup.SynchronizedCodes = new ObservableCollection<SynchronizedCode>
                    {
                        new SynchronizedCode{PathNumber = 1, Code = "LSTT64"},
                        new SynchronizedCode{PathNumber = 2, Code = "LSTT64"},
                        new SynchronizedCode{PathNumber = 3, Code = "LSTT64"},
                        new SynchronizedCode{PathNumber = 4, Code = "LSTT64"},
                    };
                    SynchronizedGroups.Add(syncGroup);
                    // Reuses the local variable for a new group object. The first group stays in
                    // the list unchanged because the list already holds a reference to it.
                    syncGroup = new SynchronizedGroup()
                    {
                        CanRenumber = true,
                        SameCode = true,
                        SynchronizedType = EnumSynchronizedCodeType.Material,
                        SynchroStepEnd = true
                    };
                    syncGroup.SynchronizedCodes = new ObservableCollection<SynchronizedCode>
                    {
                        new SynchronizedCode{PathNumber = 1, Code = "LSYN1"},
                        new SynchronizedCode{PathNumber = 2, Code = "LSYN1"},
                        new SynchronizedCode{PathNumber = 3, Code = "LSYN1"},
                        new SynchronizedCode{PathNumber = 4, Code = "LSYN1"},
                    };
                    SynchronizedGroups.Add(syncGroup);
                }
                return m_SynchronizedGroups;
            }
        }

        /// <summary>
        /// One tool system per path, with Identifier equal to PathNumber and to the
        /// ToolSystemIdentifier values used in Positions. Systems 1 and 3 share the image
        /// Tool_1.jpg, and systems 2 and 4 share Tool_2.jpg.
        /// </summary>
        public override IList<ToolSystem> ToolSystems
        {
            get
            {
                // Default presetter formula numbers refer by value to the 0 to 5 numbers of
                // PresetterFormulas. System 1 uses 1 for X. System 2 uses 1 for X and 2 for Y.
                // System 4 uses 3 for Z. All other choices are 0.
                return m_ToolSystems ?? (m_ToolSystems = new List<ToolSystem>
                {
                    new ToolSystem{ Identifier = 1, Type = EnumToolSystemType.XYZ, DisplayGroup = 1, DisplayPosition = 1, ImagePath = "Machines/DE2/Tool_1.jpg", Description = "Tool loader 1", PathNumber = 1, DefaultPresetterXFormulaNumber = 1, DefaultPresetterYFormulaNumber = 0, DefaultPresetterZFormulaNumber = 0 },
                    new ToolSystem{ Identifier = 2, Type = EnumToolSystemType.XYZ, DisplayGroup = 2, DisplayPosition = 1, ImagePath = "Machines/DE2/Tool_2.jpg", Description = "Tool loader 2", PathNumber = 2, DefaultPresetterXFormulaNumber = 1, DefaultPresetterYFormulaNumber = 2, DefaultPresetterZFormulaNumber = 0 },
                    new ToolSystem{ Identifier = 3, Type = EnumToolSystemType.XYZ, DisplayGroup = 3, DisplayPosition = 1, ImagePath = "Machines/DE2/Tool_1.jpg", Description = "Tool loader 3", PathNumber = 3, DefaultPresetterXFormulaNumber = 0, DefaultPresetterYFormulaNumber = 0, DefaultPresetterZFormulaNumber = 0 },
                    new ToolSystem{ Identifier = 4, Type = EnumToolSystemType.XYZ, DisplayGroup = 4, DisplayPosition = 1, ImagePath = "Machines/DE2/Tool_2.jpg", Description = "Tool loader 3 lower", PathNumber = 4, DefaultPresetterXFormulaNumber = 0, DefaultPresetterYFormulaNumber = 0, DefaultPresetterZFormulaNumber = 3 }

                });
            }
        }

        /// <summary>
        /// Fully qualified because the using static import of MachineInfos brings a second
        /// EnumMachineType into scope. This is the first of three identifiers, each of a different
        /// enum type, that all name EVODECO10ISO_10.
        /// </summary>
        public override Obnotec.DNCLib.EnumMachineType DncLibMachineType
        {
            get { return Obnotec.DNCLib.EnumMachineType.EVODECO10ISO_10; }
        }

        /// <summary>
        /// Template identifier for the same machine, returned as a constant.
        /// </summary>
        public override EnumMachineTemplates EnumMachineTemplate
        {
            get { return EnumMachineTemplates.EVODECO10ISO_10; }
        }

        /// <summary>
        /// Written out in full for the same reason as DncLibMachineType: the short name
        /// EnumMachineType would be ambiguous here.
        /// </summary>
        public override SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType TRIMachineType { get { return SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.EVODECO10ISO_10; } }

        /// <summary>
        /// No parent subtype; the subtype reported below is this class's own.
        /// </summary>
        public override EnumMachineSubtype ParentMachineSubtype { get { return EnumMachineSubtype.None; } }

        public override EnumMachineSubtype MachineSubtype
        {
            get { return EnumMachineSubtype.EvoDeco10ISO_10; }
        }

        /// <summary>
        /// Fixed to true for this machine.
        /// </summary>
        public override bool MustDeactivatedNe9 { get { return true; } }

        /// <summary>
        /// Fixed to true; nothing in this class switches it off.
        /// </summary>
        public override bool DefaultMachine { get { return true; } }

        /// <summary>
        /// Reports the SW family as a constant.
        /// </summary>
        public override EnumMachineFamily MachineFamily { get { return EnumMachineFamily.SW; } }

        /// <summary>
        /// Constant integer identifier returned as given; nothing in this class computes it.
        /// </summary>
        public override int MastercamId { get { return 17201016; } }

        /// <summary>
        /// Constant integer returned as given, like MastercamId.
        /// </summary>
        public override int MastercamBusinessFamilyLicense { get { return 170800; } }

        /// <summary>
        /// Constant 0.008; the unit is not stated in this class.
        /// </summary>
        public override double TableSamplingTime { get { return 0.008; } }

        /// <summary>
        /// Constant linear acceleration of 2500, which SuperExactStopAcceleration also reports.
        /// </summary>
        public override double Acceleration { get { return 2500; } }
        /// <summary>
        /// Reads Acceleration instead of repeating 2500, so it follows any subclass override of
        /// Acceleration.
        /// </summary>
        public override double SuperExactStopAcceleration { get { return Acceleration; } }

        /// <summary>
        /// Angular limits are constants: 1000 for acceleration here and 100 for speed below.
        /// </summary>
        public override double MaxAngularAcceleration { get { return 1000; } }

        public override double MaxAngularSpeed { get { return 100; } }

        /// <summary>
        /// Chord tolerance and general tolerance for continuous mode are both 0.01.
        /// </summary>
        public override double ChordToleranceContinuousMode { get { return 0.01; } }

        public override double ToleranceContinuousMode { get { return 0.01; } }

        /// <summary>
        /// Constant maximal angle of 175 for continuous mode.
        /// </summary>
        public override double MaximalAngleContinuousMode { get { return 175; } }
        /// <summary>
        /// Post-processor selection, fixed at WinNC_9.
        /// </summary>
        public override EnumPostProcessor PostProcessor { get { return EnumPostProcessor.WinNC_9; } }

        public override IList<Channel> Channels
        {
            get
            {
                // Channels 1 to 3 all use S1 as material spindle with LastSpindleNumber 1. Channel
                // 4 uses SV1 and 4. These numbers match the Number fields of S1 and SV1 in
                // Spindles.
                return m_Channels ?? (m_Channels = new List<Channel>
                {
                    new Channel { ChannelNumber = 1, MaterialSpindleName = "S1", LastSpindleNumber = 1 },
                    new Channel { ChannelNumber = 2, MaterialSpindleName = "S1", LastSpindleNumber = 1 },
                    new Channel { ChannelNumber = 3, MaterialSpindleName = "S1", LastSpindleNumber = 1 },
                    new Channel { ChannelNumber = 4, MaterialSpindleName = "SV1", LastSpindleNumber = 4 }
                });
            }
        }

        public override IDictionary<long, List<MCodeChannel>> MCodes
        {
            get
            {
                // Built once by InitializeMCodes and cached in m_MCodes; the dictionary maps a
                // long key to a list of MCodeChannel entries.
                return m_MCodes ?? (m_MCodes = InitializeMCodes());
            }
        }

        public override IDictionary<int, double> MachineVariables
        {
            get
            {
                // Built once by InitMachineVariables and cached; later reads return the same
                // dictionary, so edits persist.
                return m_MachineVariables ?? ( m_MachineVariables = InitMachineVariables());
            }
        }

        public override IList<ToolsReferencePointGeometry> ToolsReferencePointGeometries
        {
            get
            {
                // One entry per channel 1 to 4, each with its origin at 0, 0, 0.
                return m_ToolsReferencePointGeometries ?? (m_ToolsReferencePointGeometries = new List<ToolsReferencePointGeometry>
                {
                    new ToolsReferencePointGeometry { OriginX = 0, OriginY = 0, OriginZ = 0, Channel = 1 },
                    new ToolsReferencePointGeometry { OriginX = 0, OriginY = 0, OriginZ = 0, Channel = 2 },
                    new ToolsReferencePointGeometry { OriginX = 0, OriginY = 0, OriginZ = 0, Channel = 3 },
                    new ToolsReferencePointGeometry { OriginX = 0, OriginY = 0, OriginZ = 0, Channel = 4 },
                });
            }
        }

        public override string MachineTreeFileName
        {
            // Always null, so callers reading this property get no file name for this machine.
            get { return null; }
        }

        /// <summary>
        /// Extends the inherited rule table instead of replacing it, so every rule the base defines
        /// stays available alongside BUSHTYPE.
        /// </summary>
        protected override IDictionary<string, Action<List<Double>, List<Object>>> InitMachineConfigurationRules()
        {
            var dict = base.InitMachineConfigurationRules();

            // Add, unlike the indexer, throws ArgumentException for a key already present, so a
            // base table that already held BUSHTYPE would make this method throw.
            dict.Add("BUSHTYPE", BushTypeRule);
            return dict;
        }

        /// <summary>
        /// Rule BUSHTYPE: the first number selects a bush type, and the first object must be the
        /// Axis to adjust. Entries beyond the first in either list are ignored.
        /// </summary>
        protected void BushTypeRule(List<Double> _Value, List<Object> _ValueToModified)
        {
            // Both lists must hold at least one entry before indexing. An empty list throws a
            // plain Exception here instead of an index error further down.
            if (_Value.Count == 0 || _ValueToModified.Count == 0)
            {
                throw new Exception("Invalid number parameters");
            }

            // The cast truncates toward zero, so 1.9 selects type 1 and -0.5 selects type 0.
            int busType = (int)_Value[0];
            // The as operator yields null instead of throwing when the object is not an Axis, or
            // is itself null. The check below turns that case into an exception.
            Axis CAxisPath2 = _ValueToModified[0] as Axis;

            if (CAxisPath2 == null)
            {
                throw new Exception("BushTypeRule parameter 2 must be an axe");
            }

            // Types 0, 1, 5 and 100 each write the same four values, which equal the initial
            // settings of the Y axis on path 1 in Axes. Any other type leaves the axis untouched
            // and raises no error.
            if (busType == 0)
            {
                // 81 + 100 gives a reference of 181. The maximum 81.5 + 100 = 181.5 lies half a
                // unit above it. The minimum 80.5 lies half a unit below the second reference 81.
                CAxisPath2.ReferenceMachine = 81 + 100;
                CAxisPath2.SecondReferenceMachine = 81;
                CAxisPath2.LimitPositionMax = 81.5 + 100;
                CAxisPath2.LimitPositionMin = 80.5;
            }
            else if (busType == 1)
            {
                CAxisPath2.ReferenceMachine = 81 + 100;
                CAxisPath2.SecondReferenceMachine = 81;
                CAxisPath2.LimitPositionMax = 81.5 + 100;
                CAxisPath2.LimitPositionMin = 80.5;
            }
            else if (busType == 5)
            {
                CAxisPath2.ReferenceMachine = 81 + 100;
                CAxisPath2.SecondReferenceMachine = 81;
                CAxisPath2.LimitPositionMax = 81.5 + 100;
                CAxisPath2.LimitPositionMin = 80.5;
            }
            else if (busType == 100)
            {
                CAxisPath2.ReferenceMachine = 81 + 100;
                CAxisPath2.SecondReferenceMachine = 81;
                CAxisPath2.LimitPositionMax = 81.5 + 100;
                CAxisPath2.LimitPositionMin = 80.5;
            }
        }

        /// <summary>
        /// Default working diameter for the C axis is 0.
        /// </summary>
        public override double DefaultWorkingDiameterCAxis { get { return 0; } }

        /// <summary>
        /// Constant tool call time of 0.14; the unit is not stated in this class.
        /// </summary>
        public override double ToolCallTime { get { return 0.14; } }

        /// <summary>
        /// Builds a new list on each read, so changes a caller makes to it are lost on the next
        /// read. The names are UsualName values of linear axes in Axes: X1, Y, Z3, X4 and Y4.
        /// </summary>
        public override IList<string> ACBPlusFunctionPossibleAxes { get { return new List<string>() { "X1", "Y", "Z3", "X4", "Y4" }; } }

    }
}

/*
 * Describes one lathe model to the machine framework. The class is exported for composition as an
 * IMachine and overrides MachineBase members with fixed values and with tables of axes, spindles,
 * a tool system and reference geometries. Most list and dictionary getters build their content on
 * first read and store it in a backing field, so later reads return the same instance and edits to
 * it persist. Axes, spindles and the tool system carry a PathNumber and the reference geometries a
 * Channel, each 1 or 2. A configuration rule registered under StrModifyBushType lets a
 * configuration file rewrite one axis's reference positions and travel limits after the tables are
 * built.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.ArticleRules;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDT26NCE_5_S;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S;
using Obnotec.TISIS.Common;
using Obnotec.TISIS.Common.License;
using ISOTextEditor.Data;
using Axis = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis;
using EnumAxisDirection = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisDirection;
using EnumAxisType = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisType;
using Location = Obnotec.TISIS.Database.Model.Location;
using Spindle = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle;
using Obnotec.DNCLib;
using TISIS.MachineBackend.Common.Enums;
using static SolroTro.ServiceInterface.DataModel.MachineInfos;
using Obnotec.TISIS.Common.Model;

namespace TISIS.Machines.SwissDT26NCE_5_S
{
    [Export(typeof(IMachine))]
    public partial class SwissDT26NCE_5_S : MachineBase
    {
        #region Public Constructors

        /// <exclude />
        public SwissDT26NCE_5_S()
        { }

        #endregion Public Constructors



        #region Public Properties

        /// <exclude />
        public override ArticleRulesBase ArticleRules
        {
            get
            {
                // Created on first read and kept, so every caller shares one DT_26_5_SArticleRules
                // instance.
                return m_ArticleRules ?? (m_ArticleRules = new DT_26_5_SArticleRules());
            }
        }

        /// <exclude />
        public override IList<Axis> Axes
        {
            get
            {
                // Seven axes, built once and cached, so a configuration rule that edits an Axis
                // here changes it for all later readers. Path 1 gets the first three linear axes
                // and the first rotary axis, and path 2 gets the fourth and fifth linear axes and
                // the second rotary axis.
                return m_Axes ?? (m_Axes = new List<Axis>
                {
                    new Axis {
						// Travel limits sit 0.5 beyond the two reference positions: references
						// -345 and -120 give limits -345.5 and -119.5. BushTypeRule code 2 writes
						// the same limits but with ReferenceMachine and SecondReferenceMachine
						// exchanged.
						Type = EnumAxisType.Linear,
						IsProgrammable = true,
						Direction = EnumAxisDirection.Negative,
						UsualName = StrAxisX1,
						TableName = StrAxisX1,
						Name = StrMachineSM,
						ReferenceProgram = 0,
						ReferenceMachine = -345,
						SecondReferenceMachine = -120,
						LimitPositionMin = -345.5,
						LimitPositionMax = -119.5,
						RapidFeedSpeed = 20000,
						IsDiameterAxis = false,
						PathNumber = 1,
						IncrementalName = "XI1SM",
					},
                    new Axis {
						Type = EnumAxisType.Linear,
						IsProgrammable = true,
						Direction = EnumAxisDirection.Positive,
						UsualName = "Z1",
						TableName = "Z1",
						Name = "T1",
						ReferenceProgram = 30,
						ReferenceMachine = 140,
						SecondReferenceMachine = 140,
						LimitPositionMin = 52,
						LimitPositionMax = 140.5,
						RapidFeedSpeed = 20000,
						IsDiameterAxis = true,
						PathNumber = 1,
						IncrementalName = "ZI1SM",
					},
                    new Axis {
						Type = EnumAxisType.Linear,
						IsProgrammable = true,
						Direction = EnumAxisDirection.NoDirection,
						UsualName = StrAxisM1,
						TableName = StrAxisM1,
						Name = StrMachineSM,
						ReferenceProgram = 0,
						ReferenceMachine = -89,
						SecondReferenceMachine = -89,
						LimitPositionMin = -90.5,
						LimitPositionMax = 241.5,
						RapidFeedSpeed = 20000,
						IsDiameterAxis = false,
						PathNumber = 1,
						IncrementalName = "XI2SM",
					},
                    new Axis {
						Type = EnumAxisType.Linear,
						IsProgrammable = true,
						Direction = EnumAxisDirection.Positive,
						UsualName = StrAxisM1_2,
						TableName = StrAxisM1_2,
						Name = "T1",
						ReferenceProgram = 20,
						ReferenceMachine = 0,
						SecondReferenceMachine = 0,
						LimitPositionMin = -0.5,
						LimitPositionMax = 320.5,
						RapidFeedSpeed = 20000,
						IsDiameterAxis = true,
						PathNumber = 2,
						IncrementalName = "ZI1SM",
					},
                    new Axis {
						Type = EnumAxisType.Linear,
						IsProgrammable = true,
						Direction = EnumAxisDirection.Negative,
						UsualName = StrAxisX2,
						TableName = StrAxisX2,
						Name = StrMachineSM,
						ReferenceProgram = 0,
						ReferenceMachine = -296,
						SecondReferenceMachine = -296,
						LimitPositionMin = -296.5,
						LimitPositionMax = -33.5,
						RapidFeedSpeed = 20000,
						IsDiameterAxis = false,
						PathNumber = 2,
						IncrementalName = "XI1SM"
					},
                    new Axis {
                    	Type = EnumAxisType.RotaryAxis,
						IsProgrammable = true,
						Direction = EnumAxisDirection.C,
						UsualName = StrAxisC1,
						TableName = StrAxisC1,
						Name = StrAxisC,
						ReferenceProgram = 0,
						ReferenceMachine = 0,
						SecondReferenceMachine = 0,
						LimitPositionMin = 0,
						LimitPositionMax = 0,
						RapidFeedSpeed = 2880000,
						IsDiameterAxis = false,
						PathNumber = 1,
						IncrementalName = StrAxisC1Incr,
						AssociateSpindleName = StrAxisSS
					},
                    new Axis {
                    	Type = EnumAxisType.RotaryAxis,
						IsProgrammable = true,
						Direction = EnumAxisDirection.C,
						UsualName = "C2",
						TableName = "C2",
						Name = StrAxisC,
						ReferenceProgram = 0,
						ReferenceMachine = 0,
						SecondReferenceMachine = 0,
						LimitPositionMin = 0,
						LimitPositionMax = 0,
						RapidFeedSpeed = 2880000,
						IsDiameterAxis = false,
						PathNumber = 2,
						IncrementalName = StrAxisC1Incr,
						AssociateSpindleName = "SSC"
					},
                });
            }
        }

        /// <exclude />
        public override IList<ISOTextEditor.Data.SynchronizedGroup> SynchronizedGroups
        {
            get
            {
                // Unlike the other list getters, the fallback list is not stored in
                // m_SynchronizedGroups. While that field is null, each read returns a new empty
                // list and items added to it are not kept.
                return m_SynchronizedGroups ?? new List<ISOTextEditor.Data.SynchronizedGroup>();
            }
        }

        /// <exclude />
        public override IList<ToolSystem> ToolSystems
        {
            get
            {
                // One turning tool system, identifier 5, assigned to path 2 only; it is built on
                // first read and cached.
                return m_ToolSystems ?? (m_ToolSystems = new List<ToolSystem>
                {
                    new ToolSystem {
						Identifier = 5,
						Type = EnumToolSystemType.Turning,
						DisplayGroup = 2,
						DisplayPosition = 1,
						ImagePath = "Tools/T26NCEInternalTurnDC.png",
						Description = SW_DT26.ToolSystemDescription_T62NCE_T63NCE_T63_T65_T132_Fixed,
						PathNumber = 2
					}
                });
            }
        }
        /// <summary>
        /// Identifiers for this model in the DNC library, its machine family and its ISO dialect
        /// are constants, so every instance reports the same values.
        /// </summary>
        public override Obnotec.DNCLib.EnumMachineType DncLibMachineType
        {
            get { return Obnotec.DNCLib.EnumMachineType.SWISSDT26NCE_S; }
        }

        /// <exclude />
        public override bool DefaultMachine
        {
            get { return true; }
        }
        public override EnumMachineFamily MachineFamily
        {
            get { return EnumMachineFamily.SwissDT; }
        }
        public override string MachineTreeFileName
        {
            get { return null; }
        }
        public override Obnotec.TISIS.Common.Model.EnumIsoType IsoType
        {
            get { return EnumIsoType.Fanuc; }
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
            get { return 0.008; }
        }
        public override double Acceleration
        {
            get { return 2500; }
        }
        public override double SuperExactStopAcceleration
        {
            // Reuses the Acceleration getter, so it reads 2500 here and follows any change made to
            // that getter.
            get { return Acceleration; }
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
            get { return EnumPostProcessor.IsoOutput; }
        }

        public override IList<Channel> Channels
        {
            // No channels are defined here; the empty list is created once and kept, so entries
            // added by other code persist.
            get { return m_Channels ?? (m_Channels = new List<Channel>()); }
        }

        public override IDictionary<long, List<MCodeChannel>> MCodes
        {
            // InitializeMCodes runs only on the first read, and its result is cached in m_MCodes;
            // MachineVariables below follows the same pattern with InitMachineVariables.
            get { return m_MCodes ?? (m_MCodes = InitializeMCodes()); }
        }

        public override IDictionary<int, double> MachineVariables
        {
            get { return m_MachineVariables ?? (m_MachineVariables = InitMachineVariables()); }
        }
				
		public override IList<ToolsReferencePointGeometry> ToolsReferencePointGeometries 
        {
            // Two reference geometries, one for channel 1 and one for channel 2, both with their
            // origin at 0, 0, 0.
            get { return m_ToolsReferencePointGeometries ?? (m_ToolsReferencePointGeometries = new List<ToolsReferencePointGeometry>
            {
			new ToolsReferencePointGeometry
            {
                OriginX = 0,
                OriginY = 0,
                OriginZ = 0, 
                Channel = 1
            },new ToolsReferencePointGeometry
            {
                OriginX = 0,
                OriginY = 0,
                OriginZ = 0, 
                Channel = 2
            }
            }); }
        }

        /// <summary>
        /// Selon le type de buche
        /// </summary>
        protected override IDictionary<string, Action<List<double>, List<object>>> InitMachineConfigurationRules() 
        {
            var toReturn = base.InitMachineConfigurationRules();
            // Starts from the base rules and adds the bush-type rule under StrModifyBushType.
            // Adding a key already present in a dictionary fails, so the base set must not
            // register that key itself.
            toReturn.Add(StrModifyBushType, BushTypeRule);
            return toReturn;
        }


        /// <summary>
        /// Configuration rule. The first value is a code, and the first object must be an Axis; the
        /// code picks a fixed set of reference positions and limits that is written into that axis.
        /// Entries after the first in either list are ignored.
        /// </summary>
        protected void BushTypeRule(List<double> _Value, List<Object> _ValueToModified)
        {
            // Both lists need at least one entry; an empty list throws here before any indexing
            // can fail.
            if (_Value.Count == 0 || _ValueToModified.Count == 0)
                throw new Exception(@"Error in configuration file : BushTypeRule need 1 double and 1 object as parameters");
            double cfgCode = _Value[0];
            // The as operator yields null for an object of another type, which the next check
            // reports as a configuration error instead of an invalid cast.
            var axe = _ValueToModified[0] as Axis;
            
            if (axe == null)
                throw new Exception(@"Error in configuration file : BushTypeRule values to modified not found");
            // Exact double comparisons make 2, 3, 3.1 and 100 the only recognised codes. Any other
            // value, for example 2.5, leaves the axis unchanged without error.
            if (2 == cfgCode)
            {
                // Code 2 gives references -120 and -345 with limits -119.5 and -345.5, keeping the
                // 0.5 margin of the default axis entry.
                axe.ReferenceMachine = -120;
                axe.SecondReferenceMachine = -345;
                axe.LimitPositionMax = -119.5;
                axe.LimitPositionMin = -345.5;
            }
            else if (3 == cfgCode || 3.1 == cfgCode)
            {
                // Codes 3 and 3.1 share one range: references 18 and -37, limits 18.5 and -37.5.
                axe.ReferenceMachine = 18;
                axe.SecondReferenceMachine = -37;
                axe.LimitPositionMax = 18.5;
                axe.LimitPositionMin = -37.5;
            }
            else if (100 == cfgCode)
            {
                // Code 100 combines the upper values of code 3 with the lower values of code 2,
                // giving limits -345.5 to 18.5.
                axe.ReferenceMachine = 18;
                axe.SecondReferenceMachine = -345;
                axe.LimitPositionMax = 18.5;
                axe.LimitPositionMin = -345.5;
            }
        }
        #endregion Public Properties
        #region RectificationCircle

        /// <summary>
        /// Calcul de l'avance pour les rectifications
        /// </summary>
        public override double DefaultWorkingDiameterCAxis
        {
            get { return 0; }
        }
        public override double ToolCallTime
        {
            get { return 0.14; }
        }

        #endregion RectificationCircle

        #region Public Properties

        /// <exclude />
        public override IList<Spindle> Spindles
        {
            get
            {
                // Four spindles, built once and cached: one Material and one Tool spindle on each
                // path. Each speed range runs from the negative of its maximum to the maximum, for
                // example -10000 to 10000.
                return m_Spindles ?? (m_Spindles = new List<Spindle>()
                {
                    new Spindle()
				        {
                            // The Material spindles and the rotary axes name each other. This
                            // spindle names "C1" and the first rotary axis names StrAxisSS, while
                            // SSC and C2 point at each other in the same way, so keep both sides
                            // in step when renaming.
                            UsualName = StrAxisSS,
					        Name = StrAxisSS,
					        SpindleTableName = StrAxisSS,
					        MinimumRotationSpeed = -10000,
					        MaximumRotationSpeed = 10000,
					        Number = 1,
					        PathNumber = 1,
                            AssociateRotaryAxisName = "C1",
                            SpindleType = EnumSpindleType.Material,
                        },
                    new Spindle ()
				        {
					        UsualName = "SSC",
					        Name = "SSC",
					        SpindleTableName = "SSC",
					        MinimumRotationSpeed = -8000,
					        MaximumRotationSpeed = 8000,
					        Number = 4,
					        PathNumber = 2,
                            AssociateRotaryAxisName = "C2",
                            SpindleType = EnumSpindleType.Material,
                        },
                    new Spindle ()
				        {
					        UsualName = StrAxisZSM,
					        Name = StrAxisZSM,
					        SpindleTableName = StrAxisZSM,
					        MinimumRotationSpeed = -6000,
					        MaximumRotationSpeed = 6000,
					        Number = 11,
					        PathNumber = 1,
                            SpindleType = EnumSpindleType.Tool,
                        },
                    new Spindle ()
				        {
					        UsualName = "SS2SM",
					        Name = "SS2SM",
					        SpindleTableName = "SS2SM",
					        MinimumRotationSpeed = -7500,
					        MaximumRotationSpeed = 7500,
					        Number = 51,
					        PathNumber = 2,
                            SpindleType = EnumSpindleType.Tool,
                        }
                });
            }
        }

        #endregion Public Properties

        public override bool IsExistingMachine
        {
            get
            {
                return true;
            }
        }
        public override IList<Location> Locations
        {
            // Locations, machine parameters, positions, presetter formulas and machine
            // functionalities all start empty, are created on first read and are kept.
            get { return m_Locations ?? (m_Locations = new List<Location>()); }
        }

        /// <exclude />        
        public override IList<MachineParameter> MachineParameters
        {
            get { return m_MachineParameters ?? (m_MachineParameters = new List<MachineParameter>()); }
        }

        /// <exclude />
        public override IList<Position> Positions
        {
            get { return m_Positions ?? (m_Positions = new List<Position>()); }
        }

        /// <exclude />
        public override IList<PresetterFormula> PresetterFormulas
        {
            get { return m_PresetterFormulas ?? (m_PresetterFormulas = new List<PresetterFormula>()); }
        }

        

        public override EnumLicenseOptions LicenseOption
        {
            get { return EnumLicenseOptions.DT26NCE_5_S; }
        }
        public override IDictionary<EnumFunctionalitiesType, bool> MachineFunctionalities
        {
            get { return m_MachineFunctionalities ?? (m_MachineFunctionalities = new Dictionary<EnumFunctionalitiesType, bool>()); }
        }

        /// <exclude />
        public override ILanguage Language
        {
            // A new language object is built on each read and given 2 and the cached
            // FeatureManagement instance, so two reads never return the same object.
            get { return new SwissDT26NCE_SISO(2, FeatureManagement); }
        }

        /// <exclude />
        public override FeaturesManagementBase FeatureManagement
        {
            // Cached, so every language object created above shares this one feature manager.
            get { return m_FeatureManagement ?? (m_FeatureManagement = new FeaturesManagementSwissDT26NCE_5_S()); }
        }

        public override SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType TRIMachineType
        {
            get { return SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.DT26SNCE_5; }
        }

        public override EnumMachineTemplates EnumMachineTemplate
        {
            get { return EnumMachineTemplates.DT26SNCE_5; }
        }

        /// <exclude />
        public override Obnotec.DNCLib.EnumMachineSubtype MachineSubtype
        {
            get { return EnumMachineSubtype.SwissDT26NCE_S; }
        }

        /// <exclude />
        public override EnumMachineSubtype ParentMachineSubtype
        {
            get { return EnumMachineSubtype.None; }
        }

        public override bool WithoutToolArticle
        {
            get { return true; }
        }

        public override IList<string> ACBPlusFunctionPossibleAxes
        {
            // Built anew on each read. It mixes two literals with the StrAxisX2 constant, giving
            // three axis names.
            get { return new List<string> { "Z1", "X1", StrAxisX2 }; }            
        }
    }
}

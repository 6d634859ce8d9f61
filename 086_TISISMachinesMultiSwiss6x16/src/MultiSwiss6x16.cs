/*
 * Describes one six-spindle machine model to the analyzer by overriding the base machine's
 * properties with fixed data: 23 axes, 12 spindles, program-name and comment patterns, motion
 * limits and the enum values that identify the model. Most collection properties build their
 * object on the first read, keep it in a field and return that same instance afterwards, so edits
 * a caller makes to it persist. SynchronizedGroups and ToolsReferencePointGeometries return a new
 * empty list on every read. Language, MachineTreeFileName, AxesPositionOrders and
 * InitMachineConfigurationRules return null. Reading PartVariableRules first also builds
 * MachineVariables.
 */
using ISOTextEditor.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Obnotec.DNCLib;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.MultiSwiss;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using Obnotec.TISIS.Common;
using Obnotec.TISIS.Common.License;
using Obnotec.TISIS.Common.Model;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.ArticleRules;
using Obnotec.TISIS.Database.CoordinateChangeData;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.Database.PartVariableRules;
using TISIS.MachineBackend.Common.Enums;
using static SolroTro.ServiceInterface.DataModel.MachineInfos;



namespace TISIS.Machines.MultiSwiss6x16
{
	/// <summary>
	/// The MEF Export attribute publishes this class under the IMachine contract. A composition
	/// container that imports IMachine can therefore create it through the public parameterless
	/// constructor without naming the type.
	/// </summary>
	[Export(typeof(IMachine))]
	public class MultiSwiss6x16 : MachinePtoBase
	{
		#region constructors

		/// <summary>
		/// Nothing is set up here. Each property builds or returns its own data when it is first
		/// read, so creating an instance does no work and no call is needed before the getters are
		/// used.
		/// </summary>
		public MultiSwiss6x16()
		{
        }

        #endregion 

		#region Method overrides

		/// <summary>
		/// The object is created on the first read and kept in m_ArticleRules. Every later read
		/// returns that same MultiSwiss6x16ArticleRules object, so any state it holds is shared by
		/// all callers of this machine instance.
		/// </summary>
		public override ArticleRulesBase ArticleRules
		{
			get
			{
				// A null field is the only sign that the rules have not been built yet, so
				// clearing the field would make the next read build a fresh object.
				if (m_ArticleRules == null)
				{
					m_ArticleRules = new MultiSwiss6x16ArticleRules();
				}
				return m_ArticleRules;
			}
		}

		/// <summary>
		/// The rules object is built once, from the dictionary that MachineVariables returns at
		/// that moment. That getter fills m_MachineVariables on demand, so the first read here also
		/// runs InitMachineVariables if nothing has read MachineVariables before.
		/// </summary>
		public override PartVariableRulesBase PartVariableRules
		{
			get
			{
				if (m_PartVariableRules == null)
				{
					// Reading the MachineVariables property, rather than the field, guarantees the
					// constructor gets a built dictionary and never a null field.
					m_PartVariableRules = new MultiSwiss_PartVariableRules(MachineVariables);
				}
				return m_PartVariableRules;
			}
		}

		/// <summary>
		/// The type is written with its full namespace because the file has no using for
		/// Obnotec.TISIS.Database.EventRules. The MultiSwissEventRules object is created once and
		/// reused on every later read.
		/// </summary>
		public override Obnotec.TISIS.Database.EventRules.EventRulesBase EventRules
		{
			get
			{
				if (m_EventRules == null)
				{
					m_EventRules = new Obnotec.TISIS.Database.EventRules.MultiSwissEventRules();
				}
				return m_EventRules;
			}
		}

		/// <summary>
		/// Once built, the same list is returned on every read. The list can be changed, so an Axis
		/// a caller adds or edits is what all later readers see.
		/// </summary>
		public override IList<Axis> Axes			
		{
			get
			{
				// The whole axis table is built in one expression the first time this runs. After
				// that the null check skips it and the stored list is returned.
				if (m_Axes == null)
				{
                    // The 23 axes fall into groups that share one set of figures. Each X axis runs
                    // 150 to 230, is referenced at 230 and counts as a diameter axis. Each Z runs
                    // -46 to 4, referenced at 4. Each C is rotary with both limits at 0. The Y73
                    // and Y74 axes run -16 to 16 around reference 0. X46 and Z46 differ: X46 runs
                    // 150 to 300 and Z46 runs 247 to 397, each referenced at its upper limit.
                    // Every entry has PathNumber 1. Name repeats X, Z, C or Y, so only UsualName
                    // and TableName tell the axes apart.
                    m_Axes =
                        new List<Axis>
                        {
                            new Axis
                            {
                                //name in the program
                                UsualName = "X11",
                                //name used in the prm
                                TableName = "X11",
                                //name in TISIS
                                Name = "X", 
                                ReferenceProgram = 230,
                                SecondReferenceMachine = 230,
                                ReferenceMachine = 230,
                                LimitPositionMin = 150,
                                LimitPositionMax = 230,
                                RapidFeedSpeed = 20000,
                                IsDiameterAxis = true,
                                PathNumber = 1,
                                Type = EnumAxisType.Linear,
                                Direction = EnumAxisDirection.HORIZONTAL,
                                IncrementalName = "U",
                                AssociateSpindleName = "",
                                IsProgrammable = true
                            },
                            new Axis
                            {
                                //name in the program
                                UsualName = "Z11",
                                //name used in the prm
                                TableName = "Z11",
                                //name in TISIS
                                Name = "Z", 
                                ReferenceProgram = 4,
                                SecondReferenceMachine = 4,
                                ReferenceMachine = 4,
                                LimitPositionMin = -46,
                                LimitPositionMax = 4,
                                RapidFeedSpeed = 20000,
                                IsDiameterAxis = false,
                                PathNumber = 1,
                                Type = EnumAxisType.Linear,
                                Direction = EnumAxisDirection.VERTICAL,
                                IncrementalName = "W",
                                AssociateSpindleName = "",
                                IsProgrammable = true
                            },
                            new Axis
                            {
                                //name in the program
                                UsualName = "C11",
                                //name used in the prm
                                TableName = "C11",
                                //name in TISIS
                                Name = "C", 
                                ReferenceProgram = 0,
                                SecondReferenceMachine = 0,
                                ReferenceMachine = 0,
                                LimitPositionMin = 0,
                                LimitPositionMax = 0,
                                RapidFeedSpeed = 4320000,
                                IsDiameterAxis = false,
                                PathNumber = 1,
                                Type = EnumAxisType.RotaryAxis,
                                Direction = EnumAxisDirection.REVERSING,
                                IncrementalName = "H",
                                AssociateSpindleName = "",
                                IsProgrammable = true
                            },

                            new Axis
                            {
                                //name in the program
                                UsualName = "X12",
                                //name used in the prm
                                TableName = "X12",
                                //name in TISIS
                                Name = "X", 
                                ReferenceProgram = 230,
                                SecondReferenceMachine = 230,
                                ReferenceMachine = 230,
                                LimitPositionMin = 150,
                                LimitPositionMax = 230,
                                RapidFeedSpeed = 20000,
                                IsDiameterAxis = true,
                                PathNumber = 1,
                                Type = EnumAxisType.Linear,
                                Direction = EnumAxisDirection.HORIZONTAL,
                                IncrementalName = "U",
                                AssociateSpindleName = "",
                                IsProgrammable = true
                            },
                             new Axis
                            {
                                //name in the program
                                UsualName = "Z12",
                                //name used in the prm
                                TableName = "Z12",
                                //name in TISIS
                                Name = "Z", 
                                ReferenceProgram = 4,
                                SecondReferenceMachine = 4,
                                ReferenceMachine = 4,
                                LimitPositionMin = -46,
                                LimitPositionMax = 4,
                                RapidFeedSpeed = 20000,
                                IsDiameterAxis = false,
                                PathNumber = 1,
                                Type = EnumAxisType.Linear,
                                Direction = EnumAxisDirection.VERTICAL,
                                IncrementalName = "W",
                                AssociateSpindleName = "",
                                IsProgrammable = true
                            },
                            new Axis
                            {
                                //name in the program
                                UsualName = "C12",
                                //name used in the prm
                                TableName = "C12",
                                //name in TISIS
                                Name = "C", 
                                ReferenceProgram = 0,
                                SecondReferenceMachine = 0,
                                ReferenceMachine = 0,
                                LimitPositionMin = 0,
                                LimitPositionMax = 0,
                                RapidFeedSpeed = 4320000,
                                IsDiameterAxis = false,
                                PathNumber = 1,
                                Type = EnumAxisType.RotaryAxis,
                                Direction = EnumAxisDirection.REVERSING,
                                IncrementalName = "H",
                                AssociateSpindleName = "",
                                IsProgrammable = true
                            },
                            
                            new Axis
                            {
                               //name in the program
                                UsualName = "X13",
                                //name used in the prm
                                TableName = "X13",
                                //name in TISIS
                                Name = "X", 
                                ReferenceProgram = 230,
                                SecondReferenceMachine = 230,
                                ReferenceMachine = 230,
                                LimitPositionMin = 150,
                                LimitPositionMax = 230,
                                RapidFeedSpeed = 20000,
                                IsDiameterAxis = true,
                                PathNumber = 1,
                                Type = EnumAxisType.Linear,
                                Direction = EnumAxisDirection.HORIZONTAL,
                                IncrementalName = "U",
                                AssociateSpindleName = "",
                                IsProgrammable = true
                            },
                             new Axis
                            {
                               //name in the program
                                UsualName = "Z13",
                                //name used in the prm
                                TableName = "Z13",
                                //name in TISIS
                                Name = "Z", 
                                ReferenceProgram = 4,
                                SecondReferenceMachine = 4,
                                ReferenceMachine = 4,
                                LimitPositionMin = -46,
                                LimitPositionMax = 4,
                                RapidFeedSpeed = 20000,
                                IsDiameterAxis = false,
                                PathNumber = 1,
                                Type = EnumAxisType.Linear,
                                Direction = EnumAxisDirection.VERTICAL,
                                IncrementalName = "W",
                                AssociateSpindleName = "",
                                IsProgrammable = true
                            },
                            new Axis
                            {
                               //name in the program
                                UsualName = "C13",
                                //name used in the prm
                                TableName = "C13",
                                //name in TISIS
                                Name = "C", 
                                ReferenceProgram = 0,
                                SecondReferenceMachine = 0,
                                ReferenceMachine = 0,
                                LimitPositionMin = 0,
                                LimitPositionMax = 0,
                                RapidFeedSpeed = 4320000,
                                IsDiameterAxis = false,
                                PathNumber = 1,
                                Type = EnumAxisType.RotaryAxis,
                                Direction = EnumAxisDirection.REVERSING,
                                IncrementalName = "H",
                                AssociateSpindleName = "",
                                IsProgrammable = true
                            },

                            new Axis
                            {
                               //name in the program
                                UsualName = "Y73",
                                //name used in the prm
                                TableName = "Y73",
                                //name in TISIS
                                Name = "Y", 
                                ReferenceProgram = 0,
                                SecondReferenceMachine = 0,
                                ReferenceMachine = 0,
                                LimitPositionMin = -16,
                                LimitPositionMax = 16,
                                RapidFeedSpeed = 15000,
                                IsDiameterAxis = false,
                                PathNumber = 1,
                                Type = EnumAxisType.Linear,
                                Direction = EnumAxisDirection.STRAIGHT,
                                IncrementalName = "V",
                                AssociateSpindleName = "",
                                IsProgrammable = true
                            },

                            new Axis
                            {
                               //name in the program
                                UsualName = "X14",
                                //name used in the prm
                                TableName = "X14",
                                //name in TISIS
                                Name = "X", 
                                ReferenceProgram = 230,
                                SecondReferenceMachine = 230,
                                ReferenceMachine = 230,
                                LimitPositionMin = 150,
                                LimitPositionMax = 230,
                                RapidFeedSpeed = 20000,
                                IsDiameterAxis = true,
                                PathNumber = 1,
                                Type = EnumAxisType.Linear,
                                Direction = EnumAxisDirection.HORIZONTAL,
                                IncrementalName = "U",
                                AssociateSpindleName = "",
                                IsProgrammable = true
                            },
                             new Axis
                            {
                               //name in the program
                                UsualName = "Z14",
                                //name used in the prm
                                TableName = "Z14",
                                //name in TISIS
                                Name = "Z", 
                                ReferenceProgram = 4,
                                SecondReferenceMachine = 4,
                                ReferenceMachine = 4,
                                LimitPositionMin = -46,
                                LimitPositionMax = 4,
                                RapidFeedSpeed = 20000,
                                IsDiameterAxis = false,
                                PathNumber = 1,
                                Type = EnumAxisType.Linear,
                                Direction = EnumAxisDirection.VERTICAL,
                                IncrementalName = "W",
                                AssociateSpindleName = "",
                                IsProgrammable = true
                            },
                            new Axis
                            {
                               //name in the program
                                UsualName = "C14",
                                //name used in the prm
                                TableName = "C14",
                                //name in TISIS
                                Name = "C", 
                                ReferenceProgram = 0,
                                SecondReferenceMachine = 0,
                                ReferenceMachine = 0,
                                LimitPositionMin = 0,
                                LimitPositionMax = 0,
                                RapidFeedSpeed = 4320000,
                                IsDiameterAxis = false,
                                PathNumber = 1,
                                Type = EnumAxisType.RotaryAxis,
                                Direction = EnumAxisDirection.REVERSING,
                                IncrementalName = "H",
                                AssociateSpindleName = "",
                                IsProgrammable = true
                            },

                            new Axis
                            {
                               //name in the program
                                UsualName = "Y74",
                                //name used in the prm
                                TableName = "Y74",
                                //name in TISIS
                                Name = "Y", 
                                ReferenceProgram = 0,
                                SecondReferenceMachine = 0,
                                ReferenceMachine = 0,
                                LimitPositionMin = -16,
                                LimitPositionMax = 16,
                                RapidFeedSpeed = 15000,
                                IsDiameterAxis = false,
                                PathNumber = 1,
                                Type = EnumAxisType.Linear,
                                Direction = EnumAxisDirection.STRAIGHT,
                                IncrementalName = "V",
                                AssociateSpindleName = "",
                                IsProgrammable = true
                            },
                             new Axis
                            {
                                //name in the program
                                UsualName = "X15",
                                //name used in the prm
                                TableName = "X15",
                                //name in TISIS
                                Name = "X", 
                                ReferenceProgram = 230,
                                SecondReferenceMachine = 230,
                                ReferenceMachine = 230,
                                LimitPositionMin = 150,
                                LimitPositionMax = 230,
                                RapidFeedSpeed = 20000,
                                IsDiameterAxis = true,
                                PathNumber = 1,
                                Type = EnumAxisType.Linear,
                                Direction = EnumAxisDirection.HORIZONTAL,
                                IncrementalName = "U",
                                AssociateSpindleName = "",
                                IsProgrammable = true
                            },
                             new Axis
                             {
                                //name in the program
                                UsualName = "Z15",
                                //name used in the prm
                                TableName = "Z15",
                                //name in TISIS
                                Name = "Z", 
                                ReferenceProgram = 4,
                                SecondReferenceMachine = 4,
                                ReferenceMachine = 4,
                                LimitPositionMin = -46,
                                LimitPositionMax = 4,
                                RapidFeedSpeed = 20000,
                                IsDiameterAxis = false,
                                PathNumber = 1,
                                Type = EnumAxisType.Linear,
                                Direction = EnumAxisDirection.VERTICAL,
                                IncrementalName = "W",
                                AssociateSpindleName = "",
                                IsProgrammable = true
                            },
                            new Axis
                            {
                                //name in the program
                                UsualName = "C15",
                                //name used in the prm
                                TableName = "C15",
                                //name in TISIS
                                Name = "C", 
                                ReferenceProgram = 0,
                                SecondReferenceMachine = 0,
                                ReferenceMachine = 0,
                                LimitPositionMin = 0,
                                LimitPositionMax = 0,
                                RapidFeedSpeed = 4320000,
                                IsDiameterAxis = false,
                                PathNumber = 1,
                                Type = EnumAxisType.RotaryAxis,
                                Direction = EnumAxisDirection.REVERSING,
                                IncrementalName = "H",
                                AssociateSpindleName = "",
                                IsProgrammable = true
                            },

                             new Axis
                            {
                               //name in the program
                                UsualName = "X16",
                                //name used in the prm
                                TableName = "X16",
                                //name in TISIS
                                Name = "X", 
                                ReferenceProgram = 230,
                                SecondReferenceMachine = 230,
                                ReferenceMachine = 230,
                                LimitPositionMin = 150,
                                LimitPositionMax = 230,
                                RapidFeedSpeed = 20000,
                                IsDiameterAxis = true,
                                PathNumber = 1,
                                Type = EnumAxisType.Linear,
                                Direction = EnumAxisDirection.HORIZONTAL,
                                IncrementalName = "U",
                                AssociateSpindleName = "",
                                IsProgrammable = true
                            },
                              new Axis
                             {
                                //name in the program
                                UsualName = "Z16",
                                //name used in the prm
                                TableName = "Z16",
                                //name in TISIS
                                Name = "Z", 
                                ReferenceProgram = 4,
                                SecondReferenceMachine = 4,
                                ReferenceMachine = 4,
                                LimitPositionMin = -46,
                                LimitPositionMax = 4,
                                RapidFeedSpeed = 20000,
                                IsDiameterAxis = false,
                                PathNumber = 1,
                                Type = EnumAxisType.Linear,
                                Direction = EnumAxisDirection.VERTICAL,
                                IncrementalName = "W",
                                AssociateSpindleName = "",
                                IsProgrammable = true
                            },
                            new Axis
                            {
                                //name in the program
                                UsualName = "C16",
                                //name used in the prm
                                TableName = "C16",
                                //name in TISIS
                                Name = "C", 
                                ReferenceProgram = 0,
                                SecondReferenceMachine = 0,
                                ReferenceMachine = 0,
                                LimitPositionMin = 0,
                                LimitPositionMax = 0,
                                RapidFeedSpeed = 4320000,
                                IsDiameterAxis = false,
                                PathNumber = 1,
                                Type = EnumAxisType.RotaryAxis,
                                Direction = EnumAxisDirection.REVERSING,
                                IncrementalName = "H",
                                AssociateSpindleName = "",
                                IsProgrammable = true
                            },

                            new Axis
                            {
                                //name in the program
                                UsualName = "X46",
                                //name used in the prm
                                TableName = "X46",
                                //name in TISIS
                                Name = "X", 
                                ReferenceProgram = 300,
                                SecondReferenceMachine = 300,
                                ReferenceMachine = 300,
                                LimitPositionMin = 150,
                                LimitPositionMax = 300,
                                RapidFeedSpeed = 20000,
                                IsDiameterAxis = true,
                                PathNumber = 1,
                                Type = EnumAxisType.Linear,
                                Direction = EnumAxisDirection.HORIZONTAL,
                                IncrementalName = "U",
                                AssociateSpindleName = "",
                                IsProgrammable = true
                            },
                            new Axis
                            {
                                //name in the program
                                UsualName = "Z46",
                                //name used in the prm
                                TableName = "Z46",
                                //name in TISIS
                                Name = "Z", 
                                ReferenceProgram = 397,
                                SecondReferenceMachine = 397,
                                ReferenceMachine = 397,
                                LimitPositionMin = 247,
                                LimitPositionMax = 397,
                                RapidFeedSpeed = 30000,
                                IsDiameterAxis = false,
                                PathNumber = 1,
                                Type = EnumAxisType.Linear,
                                Direction = EnumAxisDirection.VERTICAL,
                                IncrementalName = "W",
                                AssociateSpindleName = "",
                                IsProgrammable = true
                            },
                            new Axis
                            {
                                //name in the program
                                UsualName = "C46",
                                //name used in the prm
                                TableName = "C46",
                                //name in TISIS
                                Name = "C", 
                                ReferenceProgram = 0,
                                SecondReferenceMachine = 0,
                                ReferenceMachine = 0,
                                LimitPositionMin = 0,
                                LimitPositionMax = 0,
                                RapidFeedSpeed = 4320000,
                                IsDiameterAxis = false,
                                PathNumber = 1,
                                Type = EnumAxisType.RotaryAxis,
                                Direction = EnumAxisDirection.REVERSING,
                                IncrementalName = "H",
                                AssociateSpindleName = "",
                                IsProgrammable = true
                            }
                };
				}
				// Each incremental letter follows its axis letter: X goes with U, Z with W, C with
				// H and Y with V. AssociateSpindleName is empty on every axis. The link between a
				// spindle and its axis is kept on the Spindle side, in AssociateRotaryAxisName.
				return m_Axes;
			}
		}
        /// <summary>
        /// Each machine object has one FeaturesManagementMulti instance, built on the first read
        /// and reused for all later reads.
        /// </summary>
        public override FeaturesManagementBase FeatureManagement
		{
			get
			{
				if (m_FeatureManagement == null)
				{
					m_FeatureManagement = new FeaturesManagementMulti();
				}
				return m_FeatureManagement;
			}
		}

		/// <summary>
		/// Returns the constant true; no state of the instance affects it.
		/// </summary>
		public override bool IsExistingMachine
		{
			get { return true; }
		}

		/// <summary>
		/// Returns null rather than an ILanguage object, so anything that reads this property has
		/// to handle a missing language for this machine.
		/// </summary>
		public override ILanguage Language
		{
			get { return null; }
		}

		/// <summary>
		/// Ties the machine to the SWISSTYPE value of EnumLicenseOptions. The value is a constant
		/// and does not depend on any configuration.
		/// </summary>
		public override EnumLicenseOptions LicenseOption
		{
			get { return EnumLicenseOptions.SWISSTYPE; }
		}

		/// <summary>
		/// An empty list is cached on the first read. The same list is returned afterwards, so
		/// locations a caller adds stay for the life of this instance.
		/// </summary>
		public override IList<Location> Locations
		{
			get
			{
				if (m_Locations == null)
				{
					m_Locations = new List<Location>();
				}
				return m_Locations;
			}
		}

		/// <summary>
		/// Only three functionalities are listed: chamfering on, part transfer on and part unload
		/// off. Any other EnumFunctionalitiesType key is absent. Reading such a key through the
		/// Dictionary indexer throws KeyNotFoundException, while TryGetValue and ContainsKey report
		/// false.
		/// </summary>
		public override IDictionary<EnumFunctionalitiesType, bool> MachineFunctionalities
		{
			get
			{
				if (m_MachineFunctionalities == null)
				{
					// The key set is fixed at creation. Later changes go into the cached
					// dictionary and are seen by every later reader.
					m_MachineFunctionalities = new Dictionary<EnumFunctionalitiesType, bool>
					{
					    {EnumFunctionalitiesType.CHAMFERING, true},
					    { EnumFunctionalitiesType.PARTTRANSFER, true},
					    { EnumFunctionalitiesType.PARTUNLOAD, false}
					};
				}
				return m_MachineFunctionalities;
			}
		}

		/// <summary>
		/// All values are strings and must be parsed by the reader. CommentFormat captures one
		/// parenthesised span that contains no closing parenthesis. In G0 X10 (ROUGH) the group is
		/// (ROUGH), parentheses included. In (A (B) C) the match stops at the first closing
		/// parenthesis and gives (A (B). ChannelNumber is 6, the same count as spindles S11 to S16
		/// on paths 1 to 6.
		/// </summary>
		public override IList<MachineParameter> MachineParameters
		{
			get
			{
				if (m_MachineParameters == null)
				{
					// ProgramNameFormat accepts O or o followed by 1 to 4 digits at the end of the
					// string; a four-digit number must start with 0 to 8. O1234 matches, with
					// groups O and 1234. O9123 fails: the 9 blocks the four-digit branch, and each
					// shorter branch leaves digits before the $ anchor. There is no ^ anchor, so
					// PRG O12 still matches on its tail O12.
					m_MachineParameters = new List<MachineParameter> {
							new MachineParameter {Key = "ProgramNameFormat", Value = "(O|o)((?:[0-8][0-9][0-9][0-9])|(?:[0-9][0-9][0-9])|(?:[0-9][0-9])|(?:[0-9]))$"},
							new MachineParameter {Key = "CommentFormat", Value = @"(\([^\)]*\))"},
							new MachineParameter {Key = "ChannelNumber", Value = "6"},
                            new MachineParameter {Key = "HasPresetter", Value = "0"}
						};
				}
				// The list is cached, so a parameter a caller changes or adds stays for the life
				// of this instance.
				return m_MachineParameters;
			}
		}
        /// <summary>
        /// Starts as an empty list that is cached and then returned on every read. Positions added
        /// by a caller remain for later readers.
        /// </summary>
        public override IList<Position> Positions
		{
			get
			{
				if (m_Positions == null)
				{
					m_Positions = new List<Position>();
				}
				return m_Positions;
			}
		}

		/// <summary>
		/// Starts as an empty list that is cached on the first read. It sits beside the
		/// HasPresetter value of 0 in MachineParameters.
		/// </summary>
		public override IList<PresetterFormula> PresetterFormulas
		{
			get
			{
				if (m_PresetterFormulas == null)
				{
					m_PresetterFormulas = new List<PresetterFormula>();
				}
				return m_PresetterFormulas;
			}
		}
		/// <summary>
		/// Built once and cached in the same way as Axes, so edits to a Spindle are seen by every
		/// later reader.
		/// </summary>
		public override IList<Spindle> Spindles			
		{
			get
			{
				if (m_Spindles == null)
				{
					// Twelve spindles. S11 to S16 sit one per path, 1 to 6; each has a Number
					// equal to the digits of its name and drives the C axis with the same suffix.
					// S46 shares path 6 with S16, takes Number 17 and drives C46. S71 to S75 take
					// Numbers 21 to 25 and reuse C13, C14, C15, C16 and C46, so each of those
					// rotary axes is named by two spindles. A lookup by Number 17 finds S46, while
					// the name S17 matches nothing.
					m_Spindles =
						new List<Spindle>
                            {
                                new Spindle
                                {
                                    // Each speed range is symmetric around zero, with a negative
                                    // minimum. Every spindle allows ±8000 except S71, which is
                                    // limited to ±4000.
                                    MinimumRotationSpeed = -8000,
                                    MaximumRotationSpeed = 8000,
                                    PathNumber = 1,
                                    UsualName = "S11",
                                    Name = "S11",
                                    SpindleTableName = "S11",
                                    Number = 11,
                                    AssociateRotaryAxisName = "C11"
                                },
                                new Spindle
                                {
                                    MinimumRotationSpeed = -8000,
                                    MaximumRotationSpeed = 8000,
                                    PathNumber = 2,
                                    UsualName = "S12",
                                    Name = "S12",
                                    SpindleTableName = "S12",
                                    Number = 12,
                                    AssociateRotaryAxisName = "C12"
                                },
                                new Spindle
                                {
                                    MinimumRotationSpeed = -8000,
                                    MaximumRotationSpeed = 8000,
                                    PathNumber = 3,
                                    UsualName = "S13",
                                    Name = "S13",
                                    SpindleTableName = "S13",
                                    Number = 13,
                                    AssociateRotaryAxisName = "C13"
                                },
                                new Spindle
                                {
                                    MinimumRotationSpeed = -8000,
                                    MaximumRotationSpeed = 8000,
                                    PathNumber = 4,
                                    UsualName = "S14",
                                    Name = "S14",
                                    SpindleTableName = "S14",
                                    Number = 14,
                                    AssociateRotaryAxisName = "C14"
                                },
                                new Spindle
                                {
                                    MinimumRotationSpeed = -8000,
                                    MaximumRotationSpeed = 8000,
                                    PathNumber = 5,
                                    UsualName = "S15",
                                    Name = "S15",
                                    SpindleTableName = "S15",
                                    Number = 15,
                                    AssociateRotaryAxisName = "C15"
                                },
                                new Spindle
                                {
                                    MinimumRotationSpeed = -8000,
                                    MaximumRotationSpeed = 8000,
                                    PathNumber = 6,
                                    UsualName = "S16",
                                    Name = "S16",
                                    SpindleTableName = "S16",
                                    Number = 16,
                                    AssociateRotaryAxisName = "C16"
                                },
                                new Spindle
                                {
                                    MinimumRotationSpeed = -8000,
                                    MaximumRotationSpeed = 8000,
                                    PathNumber = 6,
                                    UsualName = "S46",
                                    Name = "S46",
                                    SpindleTableName = "S46",
                                    Number = 17,
                                    AssociateRotaryAxisName = "C46"
                                },
                                new Spindle
                                {
                                    MinimumRotationSpeed = -4000,
                                    MaximumRotationSpeed = 4000,
                                    PathNumber = 3,
                                    UsualName = "S71",
                                    Name = "S71",
                                    SpindleTableName = "S71",
                                    Number = 21,
                                    AssociateRotaryAxisName = "C13"
                                },
                                new Spindle
                                {
                                    MinimumRotationSpeed = -8000,
                                    MaximumRotationSpeed = 8000,
                                    PathNumber = 4,
                                    UsualName = "S72",
                                    Name = "S72",
                                    SpindleTableName = "S72",
                                    Number = 22,
                                    AssociateRotaryAxisName = "C14"
                                },
                                new Spindle
                                {
                                    MinimumRotationSpeed = -8000,
                                    MaximumRotationSpeed = 8000,
                                    PathNumber = 5,
                                    UsualName = "S73",
                                    Name = "S73",
                                    SpindleTableName = "S73",
                                    Number = 23,
                                    AssociateRotaryAxisName = "C15"
                                },
                                new Spindle
                                {
                                    MinimumRotationSpeed = -8000,
                                    MaximumRotationSpeed = 8000,
                                    PathNumber = 6,
                                    UsualName = "S74",
                                    Name = "S74",
                                    SpindleTableName = "S74",
                                    Number = 24,
                                    AssociateRotaryAxisName = "C16"
                                },
                                new Spindle
                                {
                                    MinimumRotationSpeed = -8000,
                                    MaximumRotationSpeed = 8000,
                                    PathNumber = 6,
                                    UsualName = "S75",
                                    Name = "S75",
                                    SpindleTableName = "S75",
                                    Number = 25,
                                    AssociateRotaryAxisName = "C46"
                                }
                            };
				}
				// The cached list is returned as it is, so spindle edits last for this instance.
				return m_Spindles;
			}
		}
        /// <summary>
        /// Unlike the cached properties above, this one stores nothing in a field.
        /// </summary>
        public override IList<SynchronizedGroup> SynchronizedGroups
        {
            get
            {
                // A new empty list is created on every read and held only in a local variable.
                // Anything a caller adds is therefore gone on the next read, and the property
                // never reports a synchronized group.
                IList<SynchronizedGroup> m_SynchronizedGroup = new List<SynchronizedGroup>();
                return m_SynchronizedGroup;
            }
        }
        /// <summary>
        /// Starts as an empty list, cached on the first read, so tool systems a caller adds stay
        /// for later readers.
        /// </summary>
        public override IList<ToolSystem> ToolSystems
		{
			get
			{
				if (m_ToolSystems == null)
				{
					m_ToolSystems = new List<ToolSystem>();
				}
				return m_ToolSystems;
			}
		}
        /// <summary>
        /// This is one of three separate identifiers for the same model, one per enum family. Each
        /// is written with its full namespace because Obnotec.DNCLib and the using static import of
        /// MachineInfos both bring a type named EnumMachineType into scope, so the bare name would
        /// be ambiguous.
        /// </summary>
        public override Obnotec.DNCLib.EnumMachineType DncLibMachineType
		{
			get { return Obnotec.DNCLib.EnumMachineType.MultiSwiss_6x16; }
		}

		/// <summary>
		/// The template value from EnumMachineTemplates, spelled like the two type values beside
		/// it.
		/// </summary>
		public override EnumMachineTemplates EnumMachineTemplate
		{
			get { return EnumMachineTemplates.MultiSwiss_6x16; }
		}

		/// <summary>
		/// The value comes from the MachineInfos enum brought in by the using static at the top of
		/// the file. It is written in full for the same reason as DncLibMachineType.
		/// </summary>
		public override SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType TRIMachineType
		{
			get { return SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.MultiSwiss_6x16; }
		}

		/// <summary>
		/// Returns None for the parent subtype, while MachineSubtype below names this model.
		/// </summary>
		public override EnumMachineSubtype ParentMachineSubtype
		{
			get { return EnumMachineSubtype.None; }
		}

		/// <summary>
		/// MultiSwiss6x16 has no underscore, unlike the MultiSwiss_6x16 spelling used by the three
		/// type enums above.
		/// </summary>
		public override EnumMachineSubtype MachineSubtype
		{
			get { return EnumMachineSubtype.MultiSwiss6x16;}
		}
		/// <summary>
		/// A default ChangeSystemCoordinate is created on the first read and then reused. Nothing
		/// in this class sets any of its members.
		/// </summary>
		public override ChangeSystemCoordinate ChangeSystemCoordinate
		{
			get
			{
				if (m_ChangeSystemCoordinate == null)
				{
					m_ChangeSystemCoordinate = new ChangeSystemCoordinate();
				}
				return m_ChangeSystemCoordinate;
			}
		}

		/// <summary>
		/// Returns the constant true, like IsExistingMachine; neither flag depends on instance
		/// state.
		/// </summary>
		public override bool DefaultMachine
		{
			get { return true;}
		}

		/// <summary>
		/// Places the machine in the MultiSwiss member of EnumMachineFamily.
		/// </summary>
		public override EnumMachineFamily MachineFamily
		{
			get { return EnumMachineFamily.MultiSwiss; }
		}

		public override int MastercamId
		{
			get { return 0; } //unknown control
        }

		/// <summary>
		/// Returns 0, the same as MastercamId above.
		/// </summary>
		public override int MastercamBusinessFamilyLicense
		{
			get { return 0; }
        }

		/// <summary>
		/// 8E-3 is 0.008, far smaller than the SamplingTime of 0.1 below. The two are separate
		/// overrides, and neither is derived from the other.
		/// </summary>
		public override double TableSamplingTime
		{
			get { return 8E-3; }
		}

		/// <summary>
		/// This is the machine's single acceleration figure. SuperExactStopAcceleration reads it,
		/// so changing this value changes both.
		/// </summary>
		public override double Acceleration
		{
			get { return 2500; }
		}

		/// <summary>
		/// Reads Acceleration instead of repeating 2500. A subclass that overrides Acceleration
		/// also moves this value unless it overrides this property as well.
		/// </summary>
		public override double SuperExactStopAcceleration
		{
			get { return Acceleration; }
		}

		/// <summary>
		/// Angular acceleration is 1000.0, against the angular speed of 100.0 below; both are fixed
		/// constants.
		/// </summary>
		public override double MaxAngularAcceleration
		{
			get { return 1000.0; }
		}

		public override double MaxAngularSpeed
		{
			get { return 100.0; }
		}

		/// <summary>
		/// The chord tolerance and the plain tolerance for continuous mode share the same value,
		/// 0.01.
		/// </summary>
		public override double ChordToleranceContinuousMode
		{
			get { return .01; }
		}

		public override double ToleranceContinuousMode
		{
			get { return .01; }
		}

		/// <summary>
		/// Fixed cap of 175.0 for the continuous-mode angle.
		/// </summary>
		public override double MaximalAngleContinuousMode
		{
			get { return 175.0; }
		}

		/// <summary>
		/// Selects PtoOutput from EnumPostProcessor. The value is a constant.
		/// </summary>
		public override EnumPostProcessor PostProcessor
		{
			get { return EnumPostProcessor.PtoOutput; }
		}
		
		/// <summary>
		/// An empty list is built with an empty collection initializer and cached, so entries a
		/// caller adds remain for later readers.
		/// </summary>
		public override IList<Channel> Channels
		{
			get
			{
				if (m_Channels == null)
				{
					m_Channels =
						new List<Channel>
						{
						};
				}
				return m_Channels;
			}
		}
		/// <summary>
		/// InitializeMCodes runs only on the first read. Its dictionary, keyed by long, is kept in
		/// m_MCodes and returned on every later read.
		/// </summary>
		public override IDictionary<long, List<MCodeChannel>> MCodes
		{
			get
			{
				if (m_MCodes == null)
				{
					// The null check makes initialization lazy, so a machine whose M-codes are
					// never read never builds them.
					m_MCodes = InitializeMCodes();
				}
				return m_MCodes;
			}
		}
        /// <summary>
        /// Built by InitMachineVariables on the first read, whether reached directly or through
        /// PartVariableRules, and returned unchanged afterwards. It is the same object that was
        /// passed to the MultiSwiss_PartVariableRules constructor.
        /// </summary>
        public override IDictionary<int, double> MachineVariables
		{
			get
			{
				if (m_MachineVariables == null)
				{
					// Keyed by int with double values. Once stored, the field is never reset here,
					// so InitMachineVariables runs at most once per instance.
					m_MachineVariables = InitMachineVariables();
				}
				return m_MachineVariables;
			}
		}
        /// <summary>
        /// Returns null rather than a rule table, so this machine supplies no configuration rules
        /// and callers must handle a null dictionary.
        /// </summary>
        protected override IDictionary<string, Action<List<double>, List<object>>> InitMachineConfigurationRules()
		{
			return null;
		}

		protected void BushTypeRule(List<double> _Value, List<object> _ValueToModified)
		{
		}

		/// <summary>
		/// Returns the constant 16; none of the Axis entries above sets a diameter of its own.
		/// </summary>
		public override double DefaultWorkingDiameterCAxis
        {
            get { return 16; }
        }

        /// <summary>
        /// Returns 0 for the tool-call time.
        /// </summary>
        public override double ToolCallTime
		{
			get { return 0; }
		}

		/// <summary>
		/// SamplingTime of 0.1 and SamplingLength of 1 are fixed constants, separate from
		/// TableSamplingTime.
		/// </summary>
		public override double SamplingTime
		{
			get { return .1; }
		}

		public override double SamplingLength
		{
			get { return 1; }
		}

		/// <summary>
		/// Returns true, in line with every X axis above having IsDiameterAxis set.
		/// </summary>
		public override bool IsDiameterNC
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// A new empty list is returned on every read and nothing is cached, so geometries added to
		/// it are lost on the next read.
		/// </summary>
		public override IList<ToolsReferencePointGeometry> ToolsReferencePointGeometries
		{
			get { return new List<ToolsReferencePointGeometry>();}
		}

		/// <summary>
		/// Returns null, so this machine gives no tree file name.
		/// </summary>
		public override string MachineTreeFileName
		{
			get { return null; }
		}

	    /// <summary>
	    /// Returns null rather than an empty list, so callers that iterate the result must check
	    /// for null first.
	    /// </summary>
	    public override List<AxesPositionOrder> AxesPositionOrders
	    {
	        get
	        {
	            return null;
	        }
	    }
	    #endregion
    }
}

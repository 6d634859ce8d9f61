/*
 * Partial document class for a .pto workpiece program that is tied to a machine. The constructor
 * subscribes the document to its own PropertyChanged event, creates the interpreter and TxTx
 * features, and starts empty collections for succession errors, axis correctors and axis offsets.
 * When the machine changes, the handler reloads the machine data by machine ID, stores that ID in
 * Settings, and copies the channel and axis counts from the machine structure. When the model
 * changes, the handler resets the clamp capacity to the tool post default.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.CommandManager.Command;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Document.DocumentFeatures;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Additional;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOEditor.Document;
using Obnotec.TISIS.ProgramingError;
using Obnotec.TISIS.Right;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Additional;
using Obnotec.TISIS.ISOAnalyzer.Analyzer;
using PreventiveMaintenance.Controls.PreventiveMaintenanceControl;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Pilot;

namespace Obnotec.TISIS.Document
{
	public partial class PTODocument : ProgramDocumentBase
	{
		/// <summary>
		/// Extention des fichiers workpiece
		/// </summary>
		public readonly static string PTO_FILE_EXTENSION = ".pto";

		private object analysisLock = new object();

		private MachineInformations machineInformations;

		private InterpretationDataGeneral firstAnalyserOutput;

		private List<ProgramingErrorBase> successionErrors;

		private bool isSuccessionAnalyzisRunning;

		private PartFile partFile;

		private string fileName;

		public MachineInformations MachineInformations
		{
			get { return machineInformations; }
			set { machineInformations = value; }
		}


		/// <summary>
		/// Extention du fichier workpiece
		/// </summary>
		public override string DefaultDocumentExtension
		{
			get
			{
				return PTO_FILE_EXTENSION;
			}
		}

		/// <summary>
		/// Permet d'obtenir le résulat de la première interprétaiton du programme
		/// </summary>
		public InterpretationDataGeneral FirstAnalyserOutput
		{
			get
			{
				return firstAnalyserOutput;
			}
			set
			{
				firstAnalyserOutput = value;
			}
		}

		/// <summary>
		/// permet d'obtenir les erreur de chainage du programme
		/// </summary>
		public List<ProgramingErrorBase> SuccessionErrors
		{
			get
			{
				return successionErrors;
			}
			set
			{
				successionErrors = value;
				// Raises the change notification on every assignment, even when the same list is
				// assigned again.
				RaisePropertyChanged(PROP_SUCCESSIONERRORS);
			}
		}

		/// <summary>
		/// indetifieur défini si le chargmeent de l'analyse est terminée ou non
		/// </summary>
		public bool IsSuccessionAnalyzisRunning
		{
			get
			{
				return isSuccessionAnalyzisRunning;
			}
			set
			{
				isSuccessionAnalyzisRunning = value;

				RaisePropertyChanged(PROP_ISSUCCESSIONANALYZISRUNNING);
			}
		}


		public List<AxesPositionOrder> AxesPositionOrders
		{
			get
			{
				// Returns null when no machine is set or the machine is not a MachinePtoBase, so
				// callers must check for null.
				MachinePtoBase machinePtoBase = Machine as MachinePtoBase;
				if (machinePtoBase == null)
				{
					return null;
				}

				return machinePtoBase.ListMachineAxePositionOrder;
			}
		}

		/// <summary>
		/// Subscribing to its own PropertyChanged lets the handler below react whenever Machine or
		/// Model is set on this document.
		/// </summary>
		public PTODocument(MachineInformations _MachineInformations)
		{
			this.machineInformations = _MachineInformations;

			//Register Event on Macchine Change
			PropertyChanged += OnSourcePropertyChanged;

			//Analyseur Etape #1
			InterpreterFeature = new PTODocumentAnalyzer(this, MachineFileStructure);

			//On recherche les downloads
			TxTxFeature = new PTODocumentTTFTXUtils(this);

			// Stays null until a Machine with an ID is assigned.
			_dataMachine = null;

			successionErrors = new List<ProgramingErrorBase>();

			//Le feature ISOAnalyzerSteadyCycle est activé ?
			IsSteadyCycleEnabled = UserRightsManager.ActiveProfil.IsProductionOrDisplay((int)EnumApplicationOption.ISOAnalyzerSteadyCycle);

			_axeCorrectors = new Dictionary<Axis, List<CorrectorNumberInformation>>();

			AxisOffset = new Dictionary<int, int>();
		}

		private void OnSourcePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == PROP_MACHINE)
			{
				// The clamp capacity is reset only when the stored settings machine ID differs
				// from this document's, machine data was already loaded and a model is set. The
				// first machine load therefore leaves the capacity unchanged.
				if (!Equals(MachineID, Settings.MachineID))
				{
					if (_dataMachine != null)
					{
						if (Model != null)
						{
							Capacility = ToolPostDefaults.GetDefault().ClampCapacity;
						}
					}
				}

				// Cleared before reloading, so a machine without an ID leaves no data behind from
				// the previous machine.
				_dataMachine = null;

				if (Machine != null)
				{
					if (Machine.ID != null)
					{
						_dataMachine = MachinePtoBase.GetMachineFromIniFile(Machine.ID);
						// Settings is updated only after the comparison above, so the next machine
						// change compares against this machine.
						Settings.MachineID = MachineID;
					}

					if (Machine.Structure != null)
					{
						ChannelNumber = Machine.Structure.ChannelNumber;
						AxisNumber = Machine.Structure.AxisNumber;
						// Raised after the counts are copied, so structure listeners read the new
						// channel and axis numbers.
						Machine.RaisePropertyChanged(PROP_STRUCTURE);
						return;
					}
				}
			}

			else if (e.PropertyName == PROP_MODEL)
			{
				Capacility = ToolPostDefaults.GetDefault().ClampCapacity;
			}
		}

		/// <summary>
		/// Sets each channel's current NF index to its own NF index and links the channel back to
		/// its parent program. A program without channels is left unchanged.
		/// </summary>
		private void ApplyProgramChannels(Obnotec.DNCLib.Part.Data.Program program)
		{
			foreach (Obnotec.DNCLib.Part.Data.ProgramChannel channel in program.Channels)
			{
				channel.CurrentNFIndex = channel.NFIndex;
				channel.Program = program;
			}
		}
	}
}

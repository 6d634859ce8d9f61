using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Result;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using System.Collections.ObjectModel;

namespace Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep
{
	/// <summary>
	/// One synchronised step of a channel's part program, linked to its neighbours and to steps of
	/// other channels. Duration tracks the sum of the machine action durations while MachineActions
	/// holds the current collection.
	/// </summary>
	public partial class ISOSynchroStep
	{

		#region Fields
		/// <summary>
		/// <see cref="MachineAction"/> list
		/// </summary>
		private ObservableCollection<MachineAction> machineActions;

		/// <summary>
		/// The previous synchro step
		/// </summary>
		private ISOSynchroStep previousSynchrStep;
		/// <summary>
		/// The next synchro step
		/// </summary>
		private ISOSynchroStep nextSynchrStep;
		/// <summary>
		/// List of the linked synchro step
		/// </summary>
		private List<ISOSynchroStep> linkedIsoSynchroSteps;

		/// <summary>
		/// Nom de la synchronisation
		/// </summary>
		private string synchronizationName;

		/// <summary>
		/// Le canal associé à la synchronisation
		/// </summary>
		private int channel;
		/// <summary>
		/// L'offset de départ du canal associé à la synchronisation
		/// </summary>
		private int startOffset;
		/// <summary>
		/// La première ligne du code iso du canal associé à la synchronisation
		/// </summary>
		private int firstLine;
		/// <summary>
		/// La dernière ligne du code iso du canal associé à la synchronisation
		/// </summary>
		private int lastLine;
		/// <summary>
		/// Le code iso correspond aux deux lignes voulues entre la synchro actuelle et la suivante
		/// </summary>
		private string isoCode;

		/// <summary>
		/// Indique si un axe est dans le chemin critique pour la synchronisation courante
		/// </summary>
		private bool isInCriticalPath;
		/// <summary>
		/// The linked channel(s)
		/// </summary>
		private List<int> linkedChannel;
		/// <summary>
		/// The axes used
		/// </summary>
		private List<Axis> usedAxes;

		private ITrajectoryComputerResult trajectoryComputerResult;

		private Dictionary<Axis, double> axesMachinePositions;

		private List<PostProcessorData> postProcessorDatas;

		private double duration;
		#endregion

		/// <summary>
		/// Defaults use -1 for channel, offset and lines to mark them as not yet assigned, and
		/// empty lists so callers can add without null checks.
		/// </summary>
		public ISOSynchroStep()
		{
			Duration = 0;
			Channel = -1;
			StartOffset = -1;
			FirstLine = -1;
			LastLine = -1;
			ISOCode = "";
			IsInCriticalPath = false;
			// MachineActions is set through its property so the CollectionChanged handler is
			// attached and Duration is recomputed at once.
			MachineActions = new ObservableCollection<MachineAction>();
			LinkedChannel = new List<int>();
			SynchronizationName = "";
			TrajectoryComputerResult = null;
			LinkedIsoSynchroSteps = new List<ISOSynchroStep>();
			PreviousSynchrStep = null;
			NextSynchroStep = null;
			UsedAxes = new List<Axis>();
			// AxesMachinePositions stays null until positions are known, so readers must check for
			// null.
			AxesMachinePositions = null;
			PostProcessorDatas = new List<PostProcessorData>();
		}

		#region Properties

		public ISOSynchroStep PreviousSynchrStep
		{
			get { return this.previousSynchrStep; }
			set { this.previousSynchrStep = value; }
		}

		public ISOSynchroStep NextSynchroStep
		{
			get { return this.nextSynchrStep; }
			set { this.nextSynchrStep = value; }
		}

		public List<ISOSynchroStep> LinkedIsoSynchroSteps
		{
			get { return this.linkedIsoSynchroSteps; }
			set { this.linkedIsoSynchroSteps = value; }
		}

		public string SynchronizationName
		{
			get { return this.synchronizationName; }
			set { this.synchronizationName = value; }
		}

		public int Channel
		{
			get { return this.channel; }
			set { this.channel = value; }
		}

		public int StartOffset
		{
			get { return startOffset; }
			set { this.startOffset = value; }
		}

		public int FirstLine
		{
			get { return this.firstLine; }
			set { this.firstLine = value; }
		}

		public int LastLine
		{
			get { return this.lastLine; }
			set { this.lastLine = value; }
		}

		public string ISOCode
		{
			get { return this.isoCode; }
			set { isoCode = value; }
		}

		public bool IsInCriticalPath
		{
			get { return this.isInCriticalPath; }
			set { this.isInCriticalPath = value; }
		}

		public List<int> LinkedChannel
		{
			get { return this.linkedChannel; }
			set { this.linkedChannel = value; }
		}

		public List<Axis> UsedAxes
		{
			get { return this.usedAxes; }
			set { this.usedAxes = value; }
		}

		public ITrajectoryComputerResult TrajectoryComputerResult
		{
			get { return this.trajectoryComputerResult; }
			set { this.trajectoryComputerResult = value; }
		}

		public Dictionary<Axis, double> AxesMachinePositions
		{
			get { return this.axesMachinePositions; }
			set { this.axesMachinePositions = value; }
		}

		public List<PostProcessorData> PostProcessorDatas
		{
			get { return this.postProcessorDatas; }
			set { this.postProcessorDatas = value; }
		}

		public ObservableCollection<MachineAction> MachineActions
		{
			get { return this.machineActions; }
			set
			{
				// The handler is removed from the old collection first, otherwise changes to a
				// replaced collection would still overwrite Duration.
				if (this.machineActions != null)
					this.machineActions.CollectionChanged -= UpdateDuration;
				this.machineActions = value;
				if (this.machineActions != null)
					this.machineActions.CollectionChanged += UpdateDuration;

				// Recomputes straight away because replacing the collection raises no
				// CollectionChanged event; the event args are passed as null.
				UpdateDuration(this, null);
			}
		}

		/// <summary>
		/// Duration can be set directly, but the next change to MachineActions overwrites it with
		/// the sum.
		/// </summary>
		public double Duration
		{
			get { return this.duration; }
			set { this.duration = value; }
		}

		/// <summary>
		/// Number of machine actions of the step, counted by the longest path search.
		/// </summary>
		public int NumberElement
		{
			get { return this.MachineActions.Count; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// Update the duration to the sum of the durations of the machine actions
		/// </summary>
		private void UpdateDuration(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			// A null MachineActions would throw here; the setter still calls this after a null
			// assignment.
			if (MachineActions.Count != 0)
				Duration = MachineActions.Sum(m => m.Duration);
			else
				Duration = 0;
		}
		#endregion


	}
}

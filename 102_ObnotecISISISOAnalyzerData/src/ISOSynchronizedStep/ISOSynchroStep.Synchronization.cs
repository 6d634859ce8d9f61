using System.Collections.Generic;

namespace Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep
{
	/// <summary>
	/// Names under which the main program's document analyzer builds a step from the editor's
	/// synchronizations: its name, text, index and linked channels.
	/// </summary>
	public partial class ISOSynchroStep
	{
		/// <summary>Name of the synchronization that ends the step (<see cref="SynchronizationName"/>).</summary>
		public string Label
		{
			get { return SynchronizationName; }
			set { SynchronizationName = value; }
		}

		/// <summary>ISO text of the step (<see cref="ISOCode"/>).</summary>
		public string Text
		{
			get { return ISOCode; }
			set { ISOCode = value; }
		}

		/// <summary>Position of the step in its channel (<see cref="StepIndex"/>).</summary>
		public int Index
		{
			get { return StepIndex; }
			set { StepIndex = value; }
		}

		/// <summary>The machine actions of the step (<see cref="MachineActions"/>).</summary>
		public System.Collections.ObjectModel.ObservableCollection<MachineActions.MachineAction> MachineActionsForISO => MachineActions;

		/// <summary>The machine actions of the step (<see cref="MachineActions"/>).</summary>
		public System.Collections.ObjectModel.ObservableCollection<MachineActions.MachineAction> GetMachineActions()
		{
			return MachineActions;
		}

		/// <summary>Channels the step is synchronised with (<see cref="LinkedChannel"/>).</summary>
		public List<int> SynchronizedChannels
		{
			get { return LinkedChannel; }
		}

		/// <summary>The machine actions of the step (<see cref="MachineActions"/>).</summary>
		public System.Collections.ObjectModel.ObservableCollection<MachineActions.MachineAction> Actions => MachineActions;

		/// <summary>The trajectory computed for the step (<see cref="TrajectoryComputerResult"/>).</summary>
		public Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Result.ITrajectoryComputerResult InterpolationResult => TrajectoryComputerResult;

		/// <summary>Number of the channel (machine unit: spindle or robot) the step runs on (<see cref="ChannelNumber"/>).</summary>
		public int MachineId => ChannelNumber;

		/// <summary>Time the step takes (<see cref="Duration"/>).</summary>
		public double GetTime()
		{
			return Duration;
		}
	}
}

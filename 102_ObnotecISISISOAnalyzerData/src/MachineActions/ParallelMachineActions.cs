namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineActions
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	/// <summary>
	/// Actions that run at the same time, so the group lasts as long as its longest member.
	/// </summary>
	public partial class ParallelMachineActions : MachineAction
	{
		private List<MachineAction> machineActions;

		public ParallelMachineActions()
		{
			MachineActions = new List<MachineAction>();
		}

		public override double Duration
		{
			get
			{
				var actions = this.MachineActions;
				if (actions == null || actions.Count == 0)
				{
					// A null or empty list gives zero, as Max on an empty list throws an
					// InvalidOperationException.
					return Constantes.ZERO_DECIMAL;
				}

				// Example: members lasting 2.0, 5.5 and 3.0 give 5.5.
				return actions.Max(e => e.Duration);
			}

			set
			{
				// Duration is always derived from the members, so setting it is rejected.
				throw new NotSupportedException();
			}
		}

		public List<MachineAction> MachineActions { get => machineActions; set => machineActions = value; }
	}
}

/*
 * Groups machine actions in one list; either constructor creates a new empty list, and the one
 * taking an action adds it as the first entry.
 */
namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineActions
{
	using System.Collections.Generic;

	public partial class ActionBlock
	{
		private IList<MachineAction> machineActions;

		public ActionBlock()
		{
			MachineActions = new List<MachineAction>();
		}

		public ActionBlock(MachineAction _MachineAction)
		{
			MachineActions = new List<MachineAction>();
			MachineActions.Add(_MachineAction);
		}

		public IList<MachineAction> MachineActions { get => machineActions; set => machineActions = value; }

	}
}

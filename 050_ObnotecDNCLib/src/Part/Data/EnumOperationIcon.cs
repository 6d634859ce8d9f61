/*
 * Operation icons: members up to Special 250 repeat EnumToolType's names and numbers, and the
 * icons for operations without that match start at 20000.
 */
namespace Obnotec.DNCLib.Part.Data
{
	public enum EnumOperationIcon
	{
		Unknown,
		Cutter,
		TurnFrontLeft = 10,
		TurnFrontNeutral,
		TurnFrontRight,
		TurnInt,
		ThreadExt = 20,
		ThreadInt,
		Throat = 30,
		Centering = 100,
		CenteringRadial,
		Drilling = 110,
		DrillingRadial,
		Milling = 120,
		MillingSlitting,
		MillingFront,
		ThreadToolInt = 130,
		MachineElement = 200,
		CounterSpindle,
		Ejector,
		Manipulator,
		Polygoning = 210,
		Whirling,
		GeneratingProcess,
		Forming = 220,
		Special = 250,
		OperationIndexing = 20000,
		/// <summary>
		/// This block counts on from 20000, so OperationReleaseAxes is 20005 and Roughing's
		/// explicit 20006 follows it.
		/// </summary>
		OperationSwitching,
		OperationWithoutTool,
		OperationWaitComputing,
		OperationGetAxes,
		OperationReleaseAxes,
		// The operation image converter's icon of a roughing operation (drawn with its tool's image).
		Roughing = 20006,
		/// <summary>
		/// Comment's 3000 lies between the tool and operation ranges, so it is declared last but is
		/// not the highest value.
		/// </summary>
		Comment = 3000
	}
}

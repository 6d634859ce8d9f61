/*
 * Tool kinds with sparse values grouped by tens and hundreds; Unknown is 0.
 */
namespace Obnotec.DNCLib
{
	public enum EnumToolType
	{
		Unknown,
		Cutter,
		/// <summary>
		/// Unnumbered members count on from the last explicit value: TurnFrontNeutral is 11 and
		/// TurnInt is 13.
		/// </summary>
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
		Special = 250
	}
}

/*
 * Holds one axis lock pairing: leader and follower axes, a mirror flag, the leader's start
 * position, the follower's start in machine and program coordinates, and a line number.
 */
namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineActions
{
	using MachineStructure;

	public class LockElement
	{
		Axis leaderAxis;
		Axis followerAxis;
		bool mirrorMode;
		double leaderStartPosition;
		double followerStartMachinePosition;
		double followerStartProgramPosition;
		int functionLine;

		public LockElement()
		{
			// Every new element takes its line number from the shared ConversorLines constant
			// rather than the int default, and keeps it until a caller assigns another.
			FunctionLine = Constantes.ConversorLines;
		}

		public Axis LeaderAxis { get => leaderAxis; set => leaderAxis = value; }

		public Axis FollowerAxis { get => followerAxis; set => followerAxis = value; }
	
		public bool MirrorMode { get => mirrorMode; set => mirrorMode = value; }

		public double LeaderStartPosition { get => leaderStartPosition; set => leaderStartPosition = value; }

		public double FollowerStartMachinePosition { get => followerStartMachinePosition; set => followerStartMachinePosition = value; }

		public double FollowerStartProgramPosition { get => followerStartProgramPosition; set => followerStartProgramPosition = value; }

		public int FunctionLine { get => functionLine; set => functionLine = value; }
	}
}

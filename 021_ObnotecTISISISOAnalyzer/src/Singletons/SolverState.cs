/*
 * Holds a solver's working values as three integer indices, two vectors and six scalars, all
 * public and mutable. The copy constructor assigns every field from another instance, so the new
 * object starts out equal to the original. Each field can then be changed without touching the
 * source object.
 */
using Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Geometry;

namespace Singletons {
	internal class SolverState {
		public int FirstIndex;

		public int SecondIndex;

		public int ThirdIndex;

		public double FirstValue;

		public double SecondValue;

		public Vector FirstVector;

		public Vector SecondVector;

		public double ThirdValue;

		public double FourthValue;

		public double FifthValue;

		public double SixthValue;

		public SolverState() {
		}

		public SolverState(SolverState _OtherState) {
			FirstIndex = _OtherState.FirstIndex;
			SecondIndex = _OtherState.SecondIndex;
			ThirdIndex = _OtherState.ThirdIndex;
			FirstVector = _OtherState.FirstVector;
			SecondVector = _OtherState.SecondVector;
			FirstValue = _OtherState.FirstValue;
			SecondValue = _OtherState.SecondValue;
			ThirdValue = _OtherState.ThirdValue;
			FourthValue = _OtherState.FourthValue;
			FifthValue = _OtherState.FifthValue;
			SixthValue = _OtherState.SixthValue;
		}
	}
}

/*
 * Emits one fixed engraved shape as a chain of motion blocks: a linear move to a start point, a
 * plunge, then three pairs of a curved move and a straight move, and a final move. Every
 * coordinate is a stored factor read from InterpreterRuntime.NumericConstants and multiplied by
 * unitScale. The coordinate that also takes numberHeight2 goes through ScaleToWidth. Each curved
 * move goes to CircularMoveWriter when engravingType matches a stored value and to ArcMoveWriter
 * otherwise. The writers receive only end points and centres, so the order of calls sets the path.
 */
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
	public partial class G973_PP_NumericalEngraving : MacroFunctionBase
	{
		/// <summary>
		/// Returns nothing; its whole effect is the sequence of Write calls, each of which receives
		/// this as its first argument.
		/// </summary>
		private void GenerateEngravingSequence2()
		{
			// Width-side coordinate is factor × unitScale × numberHeight2, then ScaleToWidth; for
			// example a factor of 0.3 with unitScale 1 and numberHeight2 10 gives 3 before
			// scaling.
			double? scaledPosition = this.ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(157576) * this.unitScale * this.numberHeight2);
			// This coordinate scales by unitScale only, so it does not grow with numberHeight2.
			double? position = InterpreterRuntime.NumericConstants.ReadDouble(157584) * this.unitScale;
			double? feed = this.feedRate;
			// Moving to the start point uses feedRate; the slower feedForPenetration starts only
			// after the plunge.
			InterpreterRuntime.LinearMoveWriter.Write(this, null, null, position, null, null, scaledPosition, null, null, null, null, null, feed, null, null, null);

			// Plunge depth is the negated product of Depth and DepthFactor, so Depth 0.2 with
			// DepthFactor 1 gives -0.2; it is passed in a slot of its own, apart from the two
			// plane coordinates.
			double? penetration = -this.Depth * this.DepthFactor;
			// BaseHeight is passed in the argument position that carries the feed in the other
			// linear moves.
			InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, penetration, null, null, null, null, this.BaseHeight, null, null, null);

			double? scaledCenter;
			double? center;
			// The comparison value is read afresh for each of the three tests, and each branch
			// reads its own factors, so editing one curve leaves the others unchanged.
			if (this.engravingType == InterpreterRuntime.NumericConstants.ReadInt32(157592))
			{
				scaledPosition = this.ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(157596) * this.unitScale * this.numberHeight2);
				position = InterpreterRuntime.NumericConstants.ReadDouble(157604) * this.unitScale;
				// Centre coordinates are built like the end point but are not passed through
				// ScaleToWidth.
				scaledCenter = InterpreterRuntime.NumericConstants.ReadDouble(157612) * this.unitScale * this.numberHeight2;
				center = InterpreterRuntime.NumericConstants.ReadDouble(157620) * this.unitScale;
				// The trailing flag is true whenever the stored integer is non-zero.
				InterpreterRuntime.CircularMoveWriter.Write(this, null, null, position, null, null, scaledPosition, null, null, null, null, null, this.feedForPenetration, null, null, scaledCenter, center, null, null, InterpreterRuntime.NumericConstants.ReadInt32(157628) != 0);
			}
			else
			{
				// When the type does not match, the same end point, centre and flag shape goes to
				// ArcMoveWriter with a separate set of stored factors.
				scaledPosition = this.ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(157632) * this.unitScale * this.numberHeight2);
				position = InterpreterRuntime.NumericConstants.ReadDouble(157640) * this.unitScale;
				scaledCenter = InterpreterRuntime.NumericConstants.ReadDouble(157648) * this.unitScale * this.numberHeight2;
				center = InterpreterRuntime.NumericConstants.ReadDouble(157656) * this.unitScale;
				InterpreterRuntime.ArcMoveWriter.Write(this, null, null, position, null, null, scaledPosition, null, null, null, null, null, this.feedForPenetration, null, null, scaledCenter, center, null, null, InterpreterRuntime.NumericConstants.ReadInt32(157664) != 0);
			}

			scaledPosition = this.ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(157668) * this.unitScale * this.numberHeight2);
			position = InterpreterRuntime.NumericConstants.ReadDouble(157676) * this.unitScale;
			// Straight segments between curves also use feedForPenetration; no depth value is
			// written between the plunge and the final move.
			InterpreterRuntime.LinearMoveWriter.Write(this, null, null, position, null, null, scaledPosition, null, null, null, null, null, this.feedForPenetration, null, null, null);

			if (this.engravingType == InterpreterRuntime.NumericConstants.ReadInt32(157684))
			{
				scaledPosition = this.ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(157688) * this.unitScale * this.numberHeight2);
				position = InterpreterRuntime.NumericConstants.ReadDouble(157696) * this.unitScale;
				scaledCenter = InterpreterRuntime.NumericConstants.ReadDouble(157704) * this.unitScale * this.numberHeight2;
				center = InterpreterRuntime.NumericConstants.ReadDouble(157712) * this.unitScale;
				InterpreterRuntime.CircularMoveWriter.Write(this, null, null, position, null, null, scaledPosition, null, null, null, null, null, this.feedForPenetration, null, null, scaledCenter, center, null, null, InterpreterRuntime.NumericConstants.ReadInt32(157720) != 0);
			}
			else
			{
				scaledPosition = this.ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(157724) * this.unitScale * this.numberHeight2);
				position = InterpreterRuntime.NumericConstants.ReadDouble(157732) * this.unitScale;
				scaledCenter = InterpreterRuntime.NumericConstants.ReadDouble(157740) * this.unitScale * this.numberHeight2;
				center = InterpreterRuntime.NumericConstants.ReadDouble(157748) * this.unitScale;
				InterpreterRuntime.ArcMoveWriter.Write(this, null, null, position, null, null, scaledPosition, null, null, null, null, null, this.feedForPenetration, null, null, scaledCenter, center, null, null, InterpreterRuntime.NumericConstants.ReadInt32(157756) != 0);
			}

			scaledPosition = this.ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(157760) * this.unitScale * this.numberHeight2);
			position = InterpreterRuntime.NumericConstants.ReadDouble(157768) * this.unitScale;
			InterpreterRuntime.LinearMoveWriter.Write(this, null, null, position, null, null, scaledPosition, null, null, null, null, null, this.feedForPenetration, null, null, null);

			if (this.engravingType == InterpreterRuntime.NumericConstants.ReadInt32(157776))
			{
				scaledPosition = this.ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(157780) * this.unitScale * this.numberHeight2);
				position = InterpreterRuntime.NumericConstants.ReadDouble(157788) * this.unitScale;
				scaledCenter = InterpreterRuntime.NumericConstants.ReadDouble(157796) * this.unitScale * this.numberHeight2;
				center = InterpreterRuntime.NumericConstants.ReadDouble(157804) * this.unitScale;
				InterpreterRuntime.CircularMoveWriter.Write(this, null, null, position, null, null, scaledPosition, null, null, null, null, null, this.feedForPenetration, null, null, scaledCenter, center, null, null, InterpreterRuntime.NumericConstants.ReadInt32(157812) != 0);
			}
			else
			{
				scaledPosition = this.ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(157816) * this.unitScale * this.numberHeight2);
				position = InterpreterRuntime.NumericConstants.ReadDouble(157824) * this.unitScale;
				scaledCenter = InterpreterRuntime.NumericConstants.ReadDouble(157832) * this.unitScale * this.numberHeight2;
				center = InterpreterRuntime.NumericConstants.ReadDouble(157840) * this.unitScale;
				InterpreterRuntime.ArcMoveWriter.Write(this, null, null, position, null, null, scaledPosition, null, null, null, null, null, this.feedForPenetration, null, null, scaledCenter, center, null, null, InterpreterRuntime.NumericConstants.ReadInt32(157848) != 0);
			}

			// Final move puts numberHeight in the first coordinate slot, the only call here that
			// sets that slot, and goes back to feedRate.
			InterpreterRuntime.LinearMoveWriter.Write(this, this.numberHeight, null, null, null, null, null, null, null, null, null, null, this.feedRate, null, null, null);
		}
	}
}

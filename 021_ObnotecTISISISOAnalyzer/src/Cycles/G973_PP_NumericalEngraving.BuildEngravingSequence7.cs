/***********************************************************************************************
  Date....: 26/05/22
  Description....: G973 Engraving numbers
************************************************************************************************/
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
	using Obnotec.TISIS.ISOAnalyzer.Macros;

	/// <summary>
	/// Class of the function macro G973 Numerical Engraving
	/// </summary>
	/// <seealso cref="Obnotec.TISIS.ISOAnalyzer.Macros.MacroFunctionBase" />
	public partial class G973_PP_NumericalEngraving : MacroFunctionBase
	{
		/// <summary>
		/// Creates the moves of one engraved figure
		/// </summary>
		private void BuildEngravingSequence7()
		{
			// Emits the tool path for one engraved figure as a fixed series of moves. It makes a
			// linear approach at the normal feed, a plunge to the engraving depth, then three
			// curved segments separated by two straight ones at the penetration feed, and finally
			// a retract. Every coordinate comes from a numeric constant read by key and scaled by
			// unitScale, and width coordinates also pass through ScaleToWidth and numberHeight2.
			// The same nullable locals are reassigned before each move, so each writer call
			// receives the values set just above it.
			double? position = null;
			double? widthPosition = null;
			double? depthPosition = null;
			double? feed = null;
			double? centerPosition = null;
			double? centerWidth = null;

			// Multiplying by unitScale lets one set of stored values serve any scale; a stored 2.0
			// with unitScale 10 gives a position of 20.
			InterpreterRuntime.NullableAssigner.Assign(ref position, InterpreterRuntime.NumericConstants.ReadDouble(160624) * this.unitScale);
			// The width coordinate is scaled in three steps: first by unitScale, then through
			// ScaleToWidth, then by numberHeight2. With a stored 0.5, unitScale 2 and
			// numberHeight2 3, the result is ScaleToWidth(1.0) * 3.
			InterpreterRuntime.NullableAssigner.Assign(ref widthPosition, this.ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(160632) * this.unitScale) * this.numberHeight2);
			InterpreterRuntime.NullableAssigner.Assign(ref feed, this.feedRate);
			// Only the position, width and feed slots are filled and every other argument is null,
			// so this first move is in the plane only.
			InterpreterRuntime.LinearMoveWriter.Write(this, null, null, position, null, null, widthPosition, null, null, null, null, null, feed, null, null, null);

			//penetration
			InterpreterRuntime.NullableAssigner.Assign(ref depthPosition, -this.Depth * this.DepthFactor);
			// The plunge takes its feed from BaseHeight rather than feedRate, and only the depth
			// slot carries a coordinate. The depth is negated, so a Depth of 1.5 with DepthFactor
			// 2 gives -3.
			InterpreterRuntime.NullableAssigner.Assign(ref feed, this.BaseHeight);
			InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, depthPosition, null, null, null, null, feed, null, null, null);

			// engravingType picks the curve writer: a match with the stored value sends the move
			// to ArcMoveWriter, and anything else sends it to CircularMoveWriter. The compared
			// value is read again before each of the three curves, so each choice is made on its
			// own.
			if (this.engravingType == InterpreterRuntime.NumericConstants.ReadInt32(160640))
			{
				InterpreterRuntime.NullableAssigner.Assign(ref position, InterpreterRuntime.NumericConstants.ReadDouble(160644) * this.unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref widthPosition, this.ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(160652) * this.unitScale) * this.numberHeight2);
				// centerPosition is scaled by unitScale alone, like position.
				InterpreterRuntime.NullableAssigner.Assign(ref centerPosition, InterpreterRuntime.NumericConstants.ReadDouble(160660) * this.unitScale);
				// Unlike widthPosition, centerWidth skips ScaleToWidth and is only multiplied by
				// unitScale and numberHeight2.
				InterpreterRuntime.NullableAssigner.Assign(ref centerWidth, InterpreterRuntime.NumericConstants.ReadDouble(160668) * this.unitScale * this.numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref feed, this.feedForPenetration);
				// The center pair follows the feed slot with centerWidth before centerPosition,
				// and the last argument is true whenever the stored integer is nonzero.
				InterpreterRuntime.ArcMoveWriter.Write(this, null, null, position, null, null, widthPosition, null, null, null, null, null, feed, null, null, centerWidth, centerPosition, null, null, InterpreterRuntime.NumericConstants.ReadInt32(160676) != 0);
			}
			else
			{
				// This branch reads its own keys, separate from the matching branch, so its end
				// point and center are set independently of the ArcMoveWriter case.
				InterpreterRuntime.NullableAssigner.Assign(ref position, InterpreterRuntime.NumericConstants.ReadDouble(160680) * this.unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref widthPosition, this.ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(160688) * this.unitScale) * this.numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref centerPosition, InterpreterRuntime.NumericConstants.ReadDouble(160696) * this.unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref centerWidth, InterpreterRuntime.NumericConstants.ReadDouble(160704) * this.unitScale * this.numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref feed, this.feedForPenetration);
				// Same argument layout as the ArcMoveWriter call, so the two writers receive
				// matching slots and only the writer and key set differ.
				InterpreterRuntime.CircularMoveWriter.Write(this, null, null, position, null, null, widthPosition, null, null, null, null, null, feed, null, null, centerWidth, centerPosition, null, null, InterpreterRuntime.NumericConstants.ReadInt32(160712) != 0);
			}

			// Straight segment from the first curve's end to the start of the second. The feed
			// stays at feedForPenetration, the same as the curves.
			InterpreterRuntime.NullableAssigner.Assign(ref position, InterpreterRuntime.NumericConstants.ReadDouble(160716) * this.unitScale);
			InterpreterRuntime.NullableAssigner.Assign(ref widthPosition, this.ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(160724) * this.unitScale) * this.numberHeight2);
			// feed is reassigned to the same value before every figure move, so each writer call
			// gets it explicitly even though it has not changed since the plunge.
			InterpreterRuntime.NullableAssigner.Assign(ref feed, this.feedForPenetration);
			InterpreterRuntime.LinearMoveWriter.Write(this, null, null, position, null, null, widthPosition, null, null, null, null, null, feed, null, null, null);

			// Second curve, chosen by the same engravingType rule but against a freshly read value
			// and with its own coordinate keys.
			if (this.engravingType == InterpreterRuntime.NumericConstants.ReadInt32(160732))
			{
				InterpreterRuntime.NullableAssigner.Assign(ref position, InterpreterRuntime.NumericConstants.ReadDouble(160736) * this.unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref widthPosition, this.ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(160744) * this.unitScale) * this.numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref centerPosition, InterpreterRuntime.NumericConstants.ReadDouble(160752) * this.unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref centerWidth, InterpreterRuntime.NumericConstants.ReadDouble(160760) * this.unitScale * this.numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref feed, this.feedForPenetration);
				// As in the first curve, the direction flag is taken from a nonzero test on a
				// stored integer.
				InterpreterRuntime.ArcMoveWriter.Write(this, null, null, position, null, null, widthPosition, null, null, null, null, null, feed, null, null, centerWidth, centerPosition, null, null, InterpreterRuntime.NumericConstants.ReadInt32(160768) != 0);
			}
			else
			{
				InterpreterRuntime.NullableAssigner.Assign(ref position, InterpreterRuntime.NumericConstants.ReadDouble(160772) * this.unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref widthPosition, this.ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(160780) * this.unitScale) * this.numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref centerPosition, InterpreterRuntime.NumericConstants.ReadDouble(160788) * this.unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref centerWidth, InterpreterRuntime.NumericConstants.ReadDouble(160796) * this.unitScale * this.numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref feed, this.feedForPenetration);
				InterpreterRuntime.CircularMoveWriter.Write(this, null, null, position, null, null, widthPosition, null, null, null, null, null, feed, null, null, centerWidth, centerPosition, null, null, InterpreterRuntime.NumericConstants.ReadInt32(160804) != 0);
			}

			// Second straight segment, joining the second curve to the third.
			InterpreterRuntime.NullableAssigner.Assign(ref position, InterpreterRuntime.NumericConstants.ReadDouble(160808) * this.unitScale);
			InterpreterRuntime.NullableAssigner.Assign(ref widthPosition, this.ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(160816) * this.unitScale) * this.numberHeight2);
			InterpreterRuntime.NullableAssigner.Assign(ref feed, this.feedForPenetration);
			InterpreterRuntime.LinearMoveWriter.Write(this, null, null, position, null, null, widthPosition, null, null, null, null, null, feed, null, null, null);

			// Third and last curve of the figure; after it the tool leaves the figure through the
			// retract below.
			if (this.engravingType == InterpreterRuntime.NumericConstants.ReadInt32(160824))
			{
				InterpreterRuntime.NullableAssigner.Assign(ref position, InterpreterRuntime.NumericConstants.ReadDouble(160828) * this.unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref widthPosition, this.ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(160836) * this.unitScale) * this.numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref centerPosition, InterpreterRuntime.NumericConstants.ReadDouble(160844) * this.unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref centerWidth, InterpreterRuntime.NumericConstants.ReadDouble(160852) * this.unitScale * this.numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref feed, this.feedForPenetration);
				InterpreterRuntime.ArcMoveWriter.Write(this, null, null, position, null, null, widthPosition, null, null, null, null, null, feed, null, null, centerWidth, centerPosition, null, null, InterpreterRuntime.NumericConstants.ReadInt32(160860) != 0);
			}
			else
			{
				InterpreterRuntime.NullableAssigner.Assign(ref position, InterpreterRuntime.NumericConstants.ReadDouble(160864) * this.unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref widthPosition, this.ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(160872) * this.unitScale) * this.numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref centerPosition, InterpreterRuntime.NumericConstants.ReadDouble(160880) * this.unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref centerWidth, InterpreterRuntime.NumericConstants.ReadDouble(160888) * this.unitScale * this.numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref feed, this.feedForPenetration);
				// centerPosition and centerWidth are set in both branches, so neither writer ever
				// sees values left over from a previous curve.
				InterpreterRuntime.CircularMoveWriter.Write(this, null, null, position, null, null, widthPosition, null, null, null, null, null, feed, null, null, centerWidth, centerPosition, null, null, InterpreterRuntime.NumericConstants.ReadInt32(160896) != 0);
			}

			//retract
			InterpreterRuntime.NullableAssigner.Assign(ref feed, this.feedRate);
			// Only the feed slot and the second argument carry values, the second argument being
			// numberHeight. Every coordinate slot used above is null here, so the locals set
			// earlier do not affect this move.
			InterpreterRuntime.LinearMoveWriter.Write(this, this.numberHeight, null, null, null, null, null, null, null, null, null, null, feed, null, null, null);
		}
	}
}

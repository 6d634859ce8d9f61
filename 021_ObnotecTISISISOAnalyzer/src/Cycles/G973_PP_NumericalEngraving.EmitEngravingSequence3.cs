/*
 * Emits one engraving figure as a chain of motion commands: a move to the start point, a plunge,
 * then three strokes joined by linear moves, then a retract. Every coordinate comes from the
 * shared numeric-constant table by integer key. X values are scaled by both unitScale and
 * numberHeight2, while Y values use unitScale alone. WriteArcStroke picks between two key sets and
 * two move writers depending on engravingType.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
	#region Usings

	using System;
	using Singletons;
	using Obnotec.TISIS.ISOAnalyzer.Macros;
	#endregion Usings

	#region Type
	public partial class G973_PP_NumericalEngraving : MacroFunctionBase
	{
        #region Private methods
        private void EmitEngravingSequence3()
        {
            // Approach the start point of the figure
            double? approachX = InterpreterRuntime.NumericConstants.GetDouble(155328) * unitScale * numberHeight2;
            // Y is not multiplied by numberHeight2, so only the figure's width follows that
            // factor.
            double? approachY = InterpreterRuntime.NumericConstants.GetDouble(155336) * unitScale;
            InterpreterRuntime.MoveCommandWriter.Write(this, null, approachX, approachY, null, null, null, null, null, null, null, null, default(int?), default(int?), null);

            // Plunge to the engraving depth
            double? plungeDepth = -Depth * DepthFactor;
            double? plungeFeed = BaseHeight;
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, plungeDepth, null, null, null, null, plungeFeed, default(int?), default(int?), null);

            // First stroke
            WriteArcStroke(155344, 155348, 155356, 155364, 155372, 155380);

            // These linear moves join the end of one stroke to the start of the next, using the
            // penetration feed.
            double? lineX = InterpreterRuntime.NumericConstants.GetDouble(155420) * unitScale * numberHeight2;
            double? lineY = InterpreterRuntime.NumericConstants.GetDouble(155428) * unitScale;
            InterpreterRuntime.LinearMoveWriter.Write(this, null, lineX, lineY, null, null, null, null, null, null, null, null, feedForPenetration, default(int?), default(int?), null);

            // Second stroke
            WriteArcStroke(155436, 155440, 155448, 155456, 155464, 155472);

            lineX = InterpreterRuntime.NumericConstants.GetDouble(155512) * unitScale * numberHeight2;
            lineY = InterpreterRuntime.NumericConstants.GetDouble(155520) * unitScale;
            InterpreterRuntime.LinearMoveWriter.Write(this, null, lineX, lineY, null, null, null, null, null, null, null, null, feedForPenetration, default(int?), default(int?), null);

            // Third stroke
            WriteArcStroke(155528, 155532, 155540, 155548, 155556, 155564);

            // Retract
            InterpreterRuntime.MoveCommandWriter.Write(this, numberHeight, null, null, null, null, null, null, null, null, null, null, default(int?), default(int?), null);
        }

        /// <summary>
        /// The six keys name the constants for one stroke: type, end point, centre and a direction
        /// flag.
        /// </summary>
        private void WriteArcStroke(int typeKey, int endXKey, int endYKey, int centerXKey, int centerYKey, int flagKey)
        {
            // The stroke is circular only when engravingType equals the constant stored under
            // typeKey.
            bool circular = engravingType == InterpreterRuntime.NumericConstants.GetInt(typeKey);
            // Otherwise every coordinate key shifts by 36. For example, endXKey 155348 reads key
            // 155384.
            int offset = circular ? 0 : 36;

            double? endX = InterpreterRuntime.NumericConstants.GetDouble(endXKey + offset) * unitScale * numberHeight2;
            double? endY = InterpreterRuntime.NumericConstants.GetDouble(endYKey + offset) * unitScale;
            double? centerX = InterpreterRuntime.NumericConstants.GetDouble(centerXKey + offset) * unitScale * numberHeight2;
            double? centerY = InterpreterRuntime.NumericConstants.GetDouble(centerYKey + offset) * unitScale;
            double? strokeFeed = feedForPenetration;

            if (circular)
            {
                // Here offset is zero, so flagKey is read as given, and any non-zero value sets
                // the final flag.
                InterpreterRuntime.CircularMoveWriter.Write(this, null, endX, endY, null, null, null, null, null, null, null, null, strokeFeed, null, null, centerX, centerY, default(int?), default(int?), InterpreterRuntime.NumericConstants.GetInt(flagKey) != 0);
            }
            else
            {
                InterpreterRuntime.ArcMoveWriter.Write(this, null, endX, endY, null, null, null, null, null, null, null, null, strokeFeed, null, null, centerX, centerY, default(int?), default(int?), InterpreterRuntime.NumericConstants.GetInt(flagKey + offset) != 0);
            }
        }
        #endregion Private methods
    }
	#endregion Type
}

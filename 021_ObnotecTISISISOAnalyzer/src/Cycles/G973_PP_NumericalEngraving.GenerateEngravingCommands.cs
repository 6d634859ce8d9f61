/*
 * Emits the tool path for one engraved figure as a fixed series of motion commands written through
 * the interpreter runtime on this macro instance. Five nullable locals carry target X, Y, arc
 * centers and feed from move to move and are reassigned before each write, while unused argument
 * slots are passed as null. The path runs approach, plunge, curved stroke, straight stroke, curved
 * stroke, straight stroke, retract. Each curved stroke picks between the circular and arc writers
 * by comparing engravingType with a stored constant. Every X and Y is scaled by unitScale, and the
 * Y values and centerX are also scaled by numberHeight2.
 */
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_PP_NumericalEngraving : MacroFunctionBase
    {
        /// <summary>
        /// Takes no parameters and returns nothing; all input comes from instance members
        /// (unitScale, numberHeight2, feedRate, feedForPenetration, Depth, DepthFactor, BaseHeight,
        /// numberHeight) and from constants read by index, so those members must be set before it
        /// runs.
        /// </summary>
        private void GenerateEngravingCommands()
        {
            // centerX and centerY get values only inside the curved-stroke branches and are passed
            // only to the curved writers.
            double?
                positionX = null,
                positionY = null,
                centerX = null,
                centerY = null,
                feed = null;

            // Approach the start point at engraving feed
            InterpreterRuntime.NullableAssigner.Assign(ref positionX, InterpreterRuntime.NumericConstants.ReadDouble(158732) * unitScale);
            // Y is built in this order: constant times unitScale, then ScaleToWidth, then
            // multiplied by numberHeight2. Every Y below has the same shape, so a change to the
            // scaling must be repeated at each one.
            InterpreterRuntime.NullableAssigner.Assign(ref positionY, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(158740) * unitScale) * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedRate);

            // Only the X, Y and feed slots are filled; every other slot is null.
            InterpreterRuntime.LinearMoveWriter.Write(this,
                null, null, positionX, null, null, positionY, null, null, null, null, null, feed,
                null, null, null);

            // Plunge to the engraving depth
            double? depthPosition = null, plungeFeed = null;
            // The product is negated, so a positive Depth gives a negative target; for example,
            // Depth 0.5 and DepthFactor 2 yield -1.0. It goes in a different argument slot from X
            // and Y and is the only coordinate of the plunge move.
            InterpreterRuntime.NullableAssigner.Assign(ref depthPosition, -Depth * DepthFactor);
            // BaseHeight, not feedForPenetration, is what the plunge passes in its feed slot.
            InterpreterRuntime.NullableAssigner.Assign(ref plungeFeed, BaseHeight);

            InterpreterRuntime.LinearMoveWriter.Write(this,
                null, null, null, null, null, null, depthPosition, null, null, null, null, plungeFeed,
                null, null, null);

            // First curved stroke
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(158748))
            {
                // Both branches fill the same five variables and differ only in which constants
                // they read and which writer receives them.
                InterpreterRuntime.NullableAssigner.Assign(ref positionX, InterpreterRuntime.NumericConstants.ReadDouble(158752) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref positionY, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(158760) * unitScale) * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref centerY, InterpreterRuntime.NumericConstants.ReadDouble(158768) * unitScale);
                // centerX takes the numberHeight2 factor, while centerY on the line above gets
                // only unitScale.
                InterpreterRuntime.NullableAssigner.Assign(ref centerX, InterpreterRuntime.NumericConstants.ReadDouble(158776) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);

                // The final argument is a flag made by testing a stored integer against zero, so
                // it is fixed for this call site rather than taken from input.
                InterpreterRuntime.CircularMoveWriter.Write(this,
                    null, null, positionX, null, null, positionY, null, null, null, null, null, feed,
                    null, null, centerX, centerY,
                    null, null, InterpreterRuntime.NumericConstants.ReadInt32(158784) != 0);
            }
            else
            {
                InterpreterRuntime.NullableAssigner.Assign(ref positionX, InterpreterRuntime.NumericConstants.ReadDouble(158788) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref positionY, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(158796) * unitScale) * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref centerY, InterpreterRuntime.NumericConstants.ReadDouble(158804) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref centerX, InterpreterRuntime.NumericConstants.ReadDouble(158812) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);

                // Same argument layout as the circular writer, with the two center values in the
                // slots after the feed group.
                InterpreterRuntime.ArcMoveWriter.Write(this,
                    null, null, positionX, null, null, positionY, null, null, null, null, null, feed,
                    null, null, centerX, centerY,
                    null, null, InterpreterRuntime.NumericConstants.ReadInt32(158820) != 0);
            }

            // Straight stroke
            InterpreterRuntime.NullableAssigner.Assign(ref positionX, InterpreterRuntime.NumericConstants.ReadDouble(158824) * unitScale);
            // The straight strokes leave centerX and centerY unchanged and do not pass them,
            // because the linear writer has no center slots.
            InterpreterRuntime.NullableAssigner.Assign(ref positionY, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(158832) * unitScale) * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);

            InterpreterRuntime.LinearMoveWriter.Write(this,
                null, null, positionX, null, null, positionY, null, null, null, null, null, feed,
                null, null, null);

            // Second curved stroke
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(158840))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref positionX, InterpreterRuntime.NumericConstants.ReadDouble(158844) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref positionY, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(158852) * unitScale) * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref centerY, InterpreterRuntime.NumericConstants.ReadDouble(158860) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref centerX, InterpreterRuntime.NumericConstants.ReadDouble(158868) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);

                // engravingType is compared here against a separately read value, so the second
                // curved stroke can take a different branch from the first if those constants
                // differ.
                InterpreterRuntime.CircularMoveWriter.Write(this,
                    null, null, positionX, null, null, positionY, null, null, null, null, null, feed,
                    null, null, centerX, centerY,
                    null, null, InterpreterRuntime.NumericConstants.ReadInt32(158876) != 0);
            }
            else
            {
                InterpreterRuntime.NullableAssigner.Assign(ref positionX, InterpreterRuntime.NumericConstants.ReadDouble(158880) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref positionY, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(158888) * unitScale) * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref centerY, InterpreterRuntime.NumericConstants.ReadDouble(158896) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref centerX, InterpreterRuntime.NumericConstants.ReadDouble(158904) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);

                InterpreterRuntime.ArcMoveWriter.Write(this,
                    null, null, positionX, null, null, positionY, null, null, null, null, null, feed,
                    null, null, centerX, centerY,
                    null, null, InterpreterRuntime.NumericConstants.ReadInt32(158912) != 0);
            }

            // Closing straight stroke
            InterpreterRuntime.NullableAssigner.Assign(ref positionX, InterpreterRuntime.NumericConstants.ReadDouble(158916) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref positionY, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(158924) * unitScale) * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);

            // This is the last cutting move; after it, feed switches back from feedForPenetration
            // to feedRate.
            InterpreterRuntime.LinearMoveWriter.Write(this,
                null, null, positionX, null, null, positionY, null, null, null, null, null, feed,
                null, null, null);

            // Retract to the number height
            double? retractPosition = new double?(numberHeight);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedRate);

            // The retract writes numberHeight unscaled in the first argument slot, unlike the
            // earlier coordinates, which all go through unitScale.
            InterpreterRuntime.LinearMoveWriter.Write(this,
                retractPosition, null, null, null, null, null, null, null, null, null, null, feed,
                null, null, null);
        }
    }
}

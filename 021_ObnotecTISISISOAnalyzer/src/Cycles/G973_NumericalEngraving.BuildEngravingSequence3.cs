/*
 * Emits a fixed sequence of tool-path commands for one engraving pattern through the interpreter's
 * move writers, using no data beyond the class's own fields and properties. The path runs as two
 * strokes with the same structure. Each stroke makes a positioning move to a start point, a linear
 * plunge to the engraving depth, and then a chain of linear moves and curved moves. It ends with a
 * MoveCommandWriter call that carries InitialValue. Each curved move goes through either
 * CircularMoveWriter or ArcMoveWriter, chosen by comparing engravingType with a looked-up integer
 * constant. Every coordinate is a numbered constant from NumericConstants scaled by unitScale, and
 * some are also scaled by numberHeight, so the same table gives the same shape at any size.
 */
using Obnotec.TISIS.ISOAnalyzer.Macros;
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_NumericalEngraving : MacroFunctionBase
    {
        /// <summary>
        /// Takes no arguments and returns nothing; its only effect is the ordered writer calls, so
        /// the order of statements is the order of the emitted path and must not be changed. It
        /// reads unitScale, numberHeight, NumberHeight, numberScale, engravingDepth,
        /// totalNumberWidth, engravingType and InitialValue, which must hold their final values
        /// before this runs.
        /// </summary>
        private void BuildEngravingSequence3()
        {
            #region Data
            // Position in the third argument slot of every writer call. It is always the product
            // of a looked-up constant and unitScale only, without numberHeight.
            double? crossPosition = null;
            // Position in the sixth argument slot. Unlike crossPosition it is also multiplied by
            // numberHeight and then passed through ScaleToHeight before each use.
            double? scaledPosition = null;
            // Plunge target in the seventh slot. It is set only before the two plunge calls, and
            // both times to the same value, -engravingDepth * numberScale.
            double? depthPosition = null;
            // Value in the twelfth slot of each LinearMoveWriter, CircularMoveWriter and
            // ArcMoveWriter call. It is totalNumberWidth for the plunges and NumberHeight for
            // every other move, so it is reassigned before each call that sends it.
            double? moveValue = null;
            // centerPosition and centerOffset feed only the curved-move writers. Each branch
            // assigns both before its call, so no value carries over from an earlier curve.
            // centerPosition is scaled by numberHeight but is not passed through ScaleToHeight,
            // unlike scaledPosition.
            double? centerPosition = null;
            double? centerOffset = null;
            #endregion

            #region Logic
            // Start point of the first stroke. Worked example: if the looked-up constant were 0.5
            // with unitScale 1 and numberHeight 10, ScaleToHeight would receive 0.5 * 1 * 10 = 5.
            InterpreterRuntime.NullableAssigner.Assign(ref scaledPosition, ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(248804) * unitScale * numberHeight));
            InterpreterRuntime.NullableAssigner.Assign(ref crossPosition, InterpreterRuntime.NumericConstants.GetDouble(248812) * unitScale);

            // Positioning move that fills only the cross and scaled slots. It carries no depth and
            // no twelfth-slot value, so it moves to the start point before any cutting.
            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, crossPosition, null, null, scaledPosition,
                                                       null, null, null, null, null,
                                                       null, null, null);

            // The depth uses numberScale, not unitScale, and is negated, so a positive
            // engravingDepth gives a target below zero. Example: engravingDepth 0.2 and
            // numberScale 1 give -0.2.
            InterpreterRuntime.NullableAssigner.Assign(ref depthPosition, -engravingDepth * numberScale);
            // The plunge sends totalNumberWidth in the twelfth slot. Every later move in the
            // stroke sends NumberHeight there instead.
            InterpreterRuntime.NullableAssigner.Assign(ref moveValue, totalNumberWidth);

            // Plunge: only the depth slot and the twelfth slot are set, so the cross and scaled
            // positions from the previous call are not sent again here.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, depthPosition,
                                                      null, null, null, null, moveValue,
                                                      null, null, null);

            // First cutting move at depth. The scaled and cross positions are rebuilt from new
            // constants before each move.
            InterpreterRuntime.NullableAssigner.Assign(ref scaledPosition, ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(248820) * unitScale * numberHeight));
            InterpreterRuntime.NullableAssigner.Assign(ref crossPosition, InterpreterRuntime.NumericConstants.GetDouble(248828) * unitScale);
            // NumberHeight here is a property, distinct from the numberHeight field used in the
            // position products.
            InterpreterRuntime.NullableAssigner.Assign(ref moveValue, NumberHeight);

            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, crossPosition, null, null, scaledPosition,
                                                      null, null, null, null, null, moveValue,
                                                      null, null, null);

            // The branch compares engravingType with an integer constant for exact equality. A
            // match uses CircularMoveWriter; any other value, including an unexpected one, falls
            // to ArcMoveWriter. Each side has its own set of constants.
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(248836))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref scaledPosition, ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(248840) * unitScale * numberHeight));
                InterpreterRuntime.NullableAssigner.Assign(ref crossPosition, InterpreterRuntime.NumericConstants.GetDouble(248848) * unitScale);
                // The center terms follow the same pattern as the endpoints: the position-like
                // term includes numberHeight and the offset term uses unitScale only.
                InterpreterRuntime.NullableAssigner.Assign(ref centerPosition, InterpreterRuntime.NumericConstants.GetDouble(248856) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref centerOffset, InterpreterRuntime.NumericConstants.GetDouble(248864) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref moveValue, NumberHeight);

                // The last argument turns an integer constant into a flag, true whenever that
                // constant is nonzero. It is the only argument here that is not a scaled position
                // or moveValue.
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, crossPosition, null, null, scaledPosition,
                                                            null, null, null, null, null, moveValue,
                                                            null, null, centerPosition, centerOffset,
                                                            null, null, InterpreterRuntime.NumericConstants.GetInt(248872) != 0);
            }
            else
            {
                // Same slots as the matching branch but with separate constants, so the two
                // writers can receive different endpoints and centers.
                InterpreterRuntime.NullableAssigner.Assign(ref scaledPosition, ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(248876) * unitScale * numberHeight));
                InterpreterRuntime.NullableAssigner.Assign(ref crossPosition, InterpreterRuntime.NumericConstants.GetDouble(248884) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref centerPosition, InterpreterRuntime.NumericConstants.GetDouble(248892) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref centerOffset, InterpreterRuntime.NumericConstants.GetDouble(248900) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref moveValue, NumberHeight);

                // ArcMoveWriter takes the same argument layout as CircularMoveWriter, including
                // the flag derived from a nonzero integer constant.
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, crossPosition, null, null, scaledPosition,
                                                       null, null, null, null, null, moveValue,
                                                       null, null, centerPosition, centerOffset,
                                                       null, null, InterpreterRuntime.NumericConstants.GetInt(248908) != 0);
            }

            // Linear segment joining the first curve to the second one. Its endpoint does not
            // depend on which writer drew the curve before it.
            InterpreterRuntime.NullableAssigner.Assign(ref scaledPosition, ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(248912) * unitScale * numberHeight));
            InterpreterRuntime.NullableAssigner.Assign(ref crossPosition, InterpreterRuntime.NumericConstants.GetDouble(248920) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref moveValue, NumberHeight);

            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, crossPosition, null, null, scaledPosition,
                                                      null, null, null, null, null, moveValue,
                                                      null, null, null);

            // Second engravingType test with its own constant. It is evaluated separately from the
            // first test, so the two curves in a stroke can use different writers only if these
            // two constants differ.
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(248928))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref scaledPosition, ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(248932) * unitScale * numberHeight));
                InterpreterRuntime.NullableAssigner.Assign(ref crossPosition, InterpreterRuntime.NumericConstants.GetDouble(248940) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref centerPosition, InterpreterRuntime.NumericConstants.GetDouble(248948) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref centerOffset, InterpreterRuntime.NumericConstants.GetDouble(248956) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref moveValue, NumberHeight);

                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, crossPosition, null, null, scaledPosition,
                                                            null, null, null, null, null, moveValue,
                                                            null, null, centerPosition, centerOffset,
                                                            null, null, InterpreterRuntime.NumericConstants.GetInt(248964) != 0);
            }
            else
            {
                InterpreterRuntime.NullableAssigner.Assign(ref scaledPosition, ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(248968) * unitScale * numberHeight));
                InterpreterRuntime.NullableAssigner.Assign(ref crossPosition, InterpreterRuntime.NumericConstants.GetDouble(248976) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref centerPosition, InterpreterRuntime.NumericConstants.GetDouble(248984) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref centerOffset, InterpreterRuntime.NumericConstants.GetDouble(248992) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref moveValue, NumberHeight);

                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, crossPosition, null, null, scaledPosition,
                                                       null, null, null, null, null, moveValue,
                                                       null, null, centerPosition, centerOffset,
                                                       null, null, InterpreterRuntime.NumericConstants.GetInt(249000) != 0);
            }

            // Final linear segment of the first stroke before the tool leaves the work.
            InterpreterRuntime.NullableAssigner.Assign(ref scaledPosition, ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(249004) * unitScale * numberHeight));
            InterpreterRuntime.NullableAssigner.Assign(ref crossPosition, InterpreterRuntime.NumericConstants.GetDouble(249012) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref moveValue, NumberHeight);

            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, crossPosition, null, null, scaledPosition,
                                                      null, null, null, null, null, moveValue,
                                                      null, null, null);

            // Only the first argument slot is set, to InitialValue, so this call sends no cross,
            // scaled or depth position. It closes the first stroke before the second positioning
            // move.
            InterpreterRuntime.MoveCommandWriter.Write(this, new double?(InitialValue), null, null, null, null, null,
                                                       null, null, null, null, null,
                                                       null, null, null);

            // Second stroke: from here to the end it repeats the first stroke's call sequence
            // (positioning, plunge, linear, curve, linear, curve, linear, InitialValue move) with
            // its own constants.
            InterpreterRuntime.NullableAssigner.Assign(ref scaledPosition, ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(249020) * unitScale * numberHeight));
            InterpreterRuntime.NullableAssigner.Assign(ref crossPosition, InterpreterRuntime.NumericConstants.GetDouble(249028) * unitScale);

            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, crossPosition, null, null, scaledPosition,
                                                       null, null, null, null, null,
                                                       null, null, null);

            // Recomputed with the same expression as the first plunge, so changing engravingDepth
            // or numberScale changes both plunges alike.
            InterpreterRuntime.NullableAssigner.Assign(ref depthPosition, -engravingDepth * numberScale);
            InterpreterRuntime.NullableAssigner.Assign(ref moveValue, totalNumberWidth);

            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, depthPosition,
                                                      null, null, null, null, moveValue,
                                                      null, null, null);

            // Same rule as the first stroke: exact equality selects CircularMoveWriter, and
            // anything else selects ArcMoveWriter.
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(249036))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref scaledPosition, ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(249040) * unitScale * numberHeight));
                InterpreterRuntime.NullableAssigner.Assign(ref crossPosition, InterpreterRuntime.NumericConstants.GetDouble(249048) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref centerPosition, InterpreterRuntime.NumericConstants.GetDouble(249056) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref centerOffset, InterpreterRuntime.NumericConstants.GetDouble(249064) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref moveValue, NumberHeight);

                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, crossPosition, null, null, scaledPosition,
                                                            null, null, null, null, null, moveValue,
                                                            null, null, centerPosition, centerOffset,
                                                            null, null, InterpreterRuntime.NumericConstants.GetInt(249072) != 0);
            }
            else
            {
                InterpreterRuntime.NullableAssigner.Assign(ref scaledPosition, ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(249076) * unitScale * numberHeight));
                InterpreterRuntime.NullableAssigner.Assign(ref crossPosition, InterpreterRuntime.NumericConstants.GetDouble(249084) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref centerPosition, InterpreterRuntime.NumericConstants.GetDouble(249092) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref centerOffset, InterpreterRuntime.NumericConstants.GetDouble(249100) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref moveValue, NumberHeight);

                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, crossPosition, null, null, scaledPosition,
                                                       null, null, null, null, null, moveValue,
                                                       null, null, centerPosition, centerOffset,
                                                       null, null, InterpreterRuntime.NumericConstants.GetInt(249108) != 0);
            }

            // Linear segment between the second stroke's two curves, rebuilt from its own
            // constants like every other endpoint.
            InterpreterRuntime.NullableAssigner.Assign(ref scaledPosition, ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(249112) * unitScale * numberHeight));
            InterpreterRuntime.NullableAssigner.Assign(ref crossPosition, InterpreterRuntime.NumericConstants.GetDouble(249120) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref moveValue, NumberHeight);

            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, crossPosition, null, null, scaledPosition,
                                                      null, null, null, null, null, moveValue,
                                                      null, null, null);

            // Last curve test. As with the other three, the comparison constant is looked up on
            // every call rather than shared.
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(249128))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref scaledPosition, ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(249132) * unitScale * numberHeight));
                InterpreterRuntime.NullableAssigner.Assign(ref crossPosition, InterpreterRuntime.NumericConstants.GetDouble(249140) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref centerPosition, InterpreterRuntime.NumericConstants.GetDouble(249148) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref centerOffset, InterpreterRuntime.NumericConstants.GetDouble(249156) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref moveValue, NumberHeight);

                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, crossPosition, null, null, scaledPosition,
                                                            null, null, null, null, null, moveValue,
                                                            null, null, centerPosition, centerOffset,
                                                            null, null, InterpreterRuntime.NumericConstants.GetInt(249164) != 0);
            }
            else
            {
                InterpreterRuntime.NullableAssigner.Assign(ref scaledPosition, ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(249168) * unitScale * numberHeight));
                InterpreterRuntime.NullableAssigner.Assign(ref crossPosition, InterpreterRuntime.NumericConstants.GetDouble(249176) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref centerPosition, InterpreterRuntime.NumericConstants.GetDouble(249184) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref centerOffset, InterpreterRuntime.NumericConstants.GetDouble(249192) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref moveValue, NumberHeight);

                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, crossPosition, null, null, scaledPosition,
                                                       null, null, null, null, null, moveValue,
                                                       null, null, centerPosition, centerOffset,
                                                       null, null, InterpreterRuntime.NumericConstants.GetInt(249200) != 0);
            }

            // Closing linear segment of the second stroke. It sends NumberHeight in the twelfth
            // slot like every non-plunge move.
            InterpreterRuntime.NullableAssigner.Assign(ref scaledPosition, ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(249204) * unitScale * numberHeight));
            InterpreterRuntime.NullableAssigner.Assign(ref crossPosition, InterpreterRuntime.NumericConstants.GetDouble(249212) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref moveValue, NumberHeight);

            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, crossPosition, null, null, scaledPosition,
                                                      null, null, null, null, null, moveValue,
                                                      null, null, null);

            // Ends the sequence the same way as the first stroke, setting only the first slot to
            // InitialValue, so the method leaves off after a call that carries no position.
            InterpreterRuntime.MoveCommandWriter.Write(this, new double?(InitialValue), null, null, null, null, null,
                                                       null, null, null, null, null,
                                                       null, null, null);
            #endregion
        }
    }
}

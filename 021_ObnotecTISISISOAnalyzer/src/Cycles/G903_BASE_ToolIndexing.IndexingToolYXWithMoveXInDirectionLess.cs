/*
 * Generates the motion for one tool-indexing variant. It derives a correction value from the Y
 * offset between the current and new tool and picks newBeta from the evaluated first axis index.
 * It then emits, in order, a tool-select move, an optional X move, the Y/C indexing move and an
 * optional closing X move. The method reads m_ fields and tool and fixation positions set
 * elsewhere in the class. It writes bestCorrection, firstAxisIndex and axisCount, which stay set
 * on the instance after it returns. Each move passes only the axes it changes and leaves every
 * other argument null.
 */
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public abstract partial class G903_BASE_ToolIndexing : MacroFunctionBase
    {
        #region Metodos generales

        /// <summary>
        /// Emits the whole sequence in a fixed order: setup calls, the tool-select move, step
        /// completion, an optional leading X move, a notification carrying newBeta, the Y/C move
        /// chosen by axisCount and m_MoveOnAxisN3InZ, then an optional trailing X move. The two X
        /// moves exclude each other, and when |toolOffsetX| equals |fixationPosX| neither runs.
        /// </summary>
        protected void IndexingToolYXWithMoveXInDirectionLess()
        {
            // The division happens inside Abs, so bestCorrection is never negative, whatever the
            // sign of the Y difference. This value becomes the C target of the indexing move. It
            // is also the value tested against a threshold that can reduce that move to Z only.
            bestCorrection = InterpreterRuntime.MathOps.Abs(m_YDiferanceBetweenCurrentAndNewTool / InterpreterRuntime.NumericConstants.ReadDouble(198468));

            // The int cast truncates the evaluated result toward zero, so a result of 2.7 compares
            // as 2 in the branch tests below.
            firstAxisIndex = (int)InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this),
                InterpreterRuntime.NumericConstants.ReadInt32(198476), InterpreterRuntime.NumericConstants.ReadDouble(198480),
                InterpreterRuntime.NumericConstants.ReadInt32(198488) != 0, InterpreterRuntime.NumericConstants.ReadInt32(198492) != 0);

            // Default kept when firstAxisIndex matches none of the four value pairs tested below,
            // so newBeta always has a value by the notification call.
            double newBeta = InterpreterRuntime.NumericConstants.ReadDouble(198496);

            // Each branch accepts two index values and re-evaluates newBeta with its own argument
            // set. The tests run in order, so if a value appeared in more than one pair, only the
            // first matching branch would apply.
            if (firstAxisIndex == InterpreterRuntime.NumericConstants.ReadInt32(198504) || firstAxisIndex == InterpreterRuntime.NumericConstants.ReadInt32(198508))
            {
                newBeta = InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this),
                    InterpreterRuntime.NumericConstants.ReadInt32(198512), InterpreterRuntime.NumericConstants.ReadDouble(198516),
                    InterpreterRuntime.NumericConstants.ReadInt32(198524) != 0, InterpreterRuntime.NumericConstants.ReadInt32(198528) != 0);
            }
            else if (firstAxisIndex == InterpreterRuntime.NumericConstants.ReadInt32(198532) || firstAxisIndex == InterpreterRuntime.NumericConstants.ReadInt32(198536))
            {
                newBeta = InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this),
                    InterpreterRuntime.NumericConstants.ReadInt32(198540), InterpreterRuntime.NumericConstants.ReadDouble(198544),
                    InterpreterRuntime.NumericConstants.ReadInt32(198552) != 0, InterpreterRuntime.NumericConstants.ReadInt32(198556) != 0);
            }
            else if (firstAxisIndex == InterpreterRuntime.NumericConstants.ReadInt32(198560) || firstAxisIndex == InterpreterRuntime.NumericConstants.ReadInt32(198564))
            {
                newBeta = InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this),
                    InterpreterRuntime.NumericConstants.ReadInt32(198568), InterpreterRuntime.NumericConstants.ReadDouble(198572),
                    InterpreterRuntime.NumericConstants.ReadInt32(198580) != 0, InterpreterRuntime.NumericConstants.ReadInt32(198584) != 0);
            }
            else if (firstAxisIndex == InterpreterRuntime.NumericConstants.ReadInt32(198588) || firstAxisIndex == InterpreterRuntime.NumericConstants.ReadInt32(198592))
            {
                // Only in the fourth pair does the choice also depend on Holder21.Read(this),
                // which gives two possible evaluations for the same index.
                if (Singletons.Holder21.Read(this) == InterpreterRuntime.NumericConstants.ReadInt32(198596))
                {
                    newBeta = InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this),
                        InterpreterRuntime.NumericConstants.ReadInt32(198600), InterpreterRuntime.NumericConstants.ReadDouble(198604),
                        InterpreterRuntime.NumericConstants.ReadInt32(198612) != 0, InterpreterRuntime.NumericConstants.ReadInt32(198616) != 0);
                }
                else
                {
                    newBeta = InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this),
                        InterpreterRuntime.NumericConstants.ReadInt32(198620), InterpreterRuntime.NumericConstants.ReadDouble(198624),
                        InterpreterRuntime.NumericConstants.ReadInt32(198632) != 0, InterpreterRuntime.NumericConstants.ReadInt32(198636) != 0);
                }
            }

            // axisCount depends on where the tool Y offset lies relative to the fixation Y
            // position, not on magnitude. For example, toolOffsetY −5 against fixationPosY 0 takes
            // the first branch, and equal values take the second.
            if (toolOffsetY < fixationPosY)
            {
                axisCount = InterpreterRuntime.NumericConstants.ReadInt32(198640);
            }
            else
            {
                axisCount = InterpreterRuntime.NumericConstants.ReadInt32(198644);
            }

            // Setup calls are issued in this order before the first move. Each receives this
            // instance, as every writer below does.
            InterpreterRuntime.PreStepHandler.Handle(this);
            Singletons.SingletonHolder007.Apply(this, InterpreterRuntime.NumericConstants.ReadInt32(198648) != 0, InterpreterRuntime.NumericConstants.ReadInt32(198652) != 0);
            InterpreterRuntime.PostStepHandler.Prepare(this);
            Singletons.InstanceHolder575.Run(this);
            Singletons.InstanceHolder1039.Reset(this);

            // The first move sets X to a stored start value and carries the new tool and corrector
            // numbers in the same Write call.
            double? startPositionX = null;
            InterpreterRuntime.NullableAssigner.Assign(ref startPositionX, InterpreterRuntime.NumericConstants.ReadDouble(198656));
            int? newTool = null;
            Singletons.SingletonHolder1013.Assign(ref newTool, m_NewToolNumber);
            int? newCorrector = null;
            Singletons.SingletonHolder1013.Assign(ref newCorrector, m_NewCorrectorToolNumber);
            // X, new tool and new corrector are the only non-null arguments; every other slot is
            // passed as null.
            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, null, null, null, null, startPositionX, null, null, null, null, newTool, newCorrector, null);

            // Completes the step after the tool-select move and before any indexing motion is
            // emitted.
            InterpreterRuntime.StepCompleter.Complete(this);

            // The leading X move runs only when the tool offset is farther from zero in X than the
            // fixation position, e.g. toolOffsetX −50 against fixationPosX 30, where 50 > 30. The
            // target is the negated X difference times a stored factor, the opposite sign of the
            // trailing move.
            if (InterpreterRuntime.MathOps.Abs(toolOffsetX) > InterpreterRuntime.MathOps.Abs(fixationPosX))
            {
                // When m_Feedrate equals the stored constant, the move is written with
                // MoveCommandWriter and no feedrate. Otherwise LinearMoveWriter carries
                // m_Feedrate. Every move below uses the same test pattern.
                if (m_Feedrate == InterpreterRuntime.NumericConstants.ReadDouble(198664))
                {
                    double? positionX = null;
                    InterpreterRuntime.NullableAssigner.Assign(ref positionX, -m_XDiferanceBetweenCurrentAndNewTool * InterpreterRuntime.NumericConstants.ReadDouble(198672));
                    InterpreterRuntime.MoveCommandWriter.Write(this, null, null, null, null, null, null, positionX, null, null, null, null, null, null, null);
                }
                else
                {
                    double? positionX = null;
                    InterpreterRuntime.NullableAssigner.Assign(ref positionX, -m_XDiferanceBetweenCurrentAndNewTool * InterpreterRuntime.NumericConstants.ReadDouble(198680));
                    double? feedrate = null;
                    InterpreterRuntime.NullableAssigner.Assign(ref feedrate, m_Feedrate);
                    // The feedrate argument sits in its own slot of LinearMoveWriter; all slots
                    // except X and feedrate stay null.
                    InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, positionX, null, null, null, null, feedrate, null, null, null);
                }
            }

            // newBeta, chosen from firstAxisIndex above, is passed between two string table
            // entries. The call comes after the leading X move and before the Y/C move.
            Singletons.InstanceHolder026.Notify(this, InterpreterRuntime.StringTable.ReadString(2879), newBeta, InterpreterRuntime.StringTable.ReadString(2873));

            // The Y/C move takes one of four shapes: the arc or circular writer, chosen by
            // axisCount, each with or without Z, chosen by m_MoveOnAxisN3InZ. Under this branch
            // the arc writer receives the negated Y difference.
            if (axisCount > InterpreterRuntime.NumericConstants.ReadInt32(198688))
            {
                if (m_MoveOnAxisN3InZ)
                {
                    // When the correction is below the stored threshold, Y and C are skipped
                    // entirely and only Z moves to m_NewPosZ.
                    if (InterpreterRuntime.MathOps.Abs(bestCorrection) < InterpreterRuntime.NumericConstants.ReadDouble(198692))
                    {
                        if (m_Feedrate == InterpreterRuntime.NumericConstants.ReadDouble(198700))
                        {
                            double? positionZ = null;
                            InterpreterRuntime.NullableAssigner.Assign(ref positionZ, m_NewPosZ);
                            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, positionZ, null, null, null, null, null, null, null, null, null, null, null);
                        }
                        else
                        {
                            double? positionZ = null;
                            InterpreterRuntime.NullableAssigner.Assign(ref positionZ, m_NewPosZ);
                            double? feedrate = null;
                            InterpreterRuntime.NullableAssigner.Assign(ref feedrate, m_Feedrate);
                            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, positionZ, null, null, null, null, null, null, null, null, feedrate, null, null, null);
                        }
                    }
                    else if (m_Feedrate == InterpreterRuntime.NumericConstants.ReadDouble(198708))
                    {
                        // Combined move: Y by the negated difference, Z to m_NewPosZ and C to
                        // bestCorrection, with no feedrate argument.
                        double? positionY = null;
                        InterpreterRuntime.NullableAssigner.Assign(ref positionY, -m_YDiferanceBetweenCurrentAndNewTool);
                        double? positionZ = null;
                        InterpreterRuntime.NullableAssigner.Assign(ref positionZ, m_NewPosZ);
                        double? positionC = null;
                        InterpreterRuntime.NullableAssigner.Assign(ref positionC, bestCorrection);
                        InterpreterRuntime.ArcMoveWriter.Write(this, null, null, positionZ, null, null, null, null, positionY, null, null, null, null, positionC, null, null, null,
                            null, null, InterpreterRuntime.NumericConstants.ReadInt32(198716) != 0);
                    }
                    else
                    {
                        // Same combined Y/Z/C arc move, but this variant also passes m_Feedrate
                        // because the feedrate test above did not match.
                        double? positionY = null;
                        InterpreterRuntime.NullableAssigner.Assign(ref positionY, -m_YDiferanceBetweenCurrentAndNewTool);
                        double? positionZ = null;
                        InterpreterRuntime.NullableAssigner.Assign(ref positionZ, m_NewPosZ);
                        double? positionC = null;
                        InterpreterRuntime.NullableAssigner.Assign(ref positionC, bestCorrection);
                        double? feedrate = null;
                        InterpreterRuntime.NullableAssigner.Assign(ref feedrate, m_Feedrate);
                        InterpreterRuntime.ArcMoveWriter.Write(this, null, null, positionZ, null, null, null, null, positionY, null, null, null, feedrate, positionC, null, null, null,
                            null, null, InterpreterRuntime.NumericConstants.ReadInt32(198720) != 0);
                    }
                }
                else if (m_Feedrate == InterpreterRuntime.NumericConstants.ReadDouble(198724))
                {
                    // Without the Z option, the arc move carries only Y and C.
                    double? positionY = null;
                    InterpreterRuntime.NullableAssigner.Assign(ref positionY, -m_YDiferanceBetweenCurrentAndNewTool);
                    double? positionC = null;
                    InterpreterRuntime.NullableAssigner.Assign(ref positionC, bestCorrection);
                    InterpreterRuntime.ArcMoveWriter.Write(this, null, null, null, null, null, null, null, positionY, null, null, null, null, positionC, null, null, null,
                        null, null, InterpreterRuntime.NumericConstants.ReadInt32(198732) != 0);
                }
                else
                {
                    // Feedrate variant of the Y/C-only arc move; its trailing flag comes from its
                    // own stored constant.
                    double? positionY = null;
                    InterpreterRuntime.NullableAssigner.Assign(ref positionY, -m_YDiferanceBetweenCurrentAndNewTool);
                    double? positionC = null;
                    InterpreterRuntime.NullableAssigner.Assign(ref positionC, bestCorrection);
                    double? feedrate = null;
                    InterpreterRuntime.NullableAssigner.Assign(ref feedrate, m_Feedrate);
                    InterpreterRuntime.ArcMoveWriter.Write(this, null, null, null, null, null, null, null, positionY, null, null, null, feedrate, positionC, null, null, null,
                        null, null, InterpreterRuntime.NumericConstants.ReadInt32(198736) != 0);
                }
            }
            else if (m_MoveOnAxisN3InZ)
            {
                // Same Z-only shortcut as in the arc branch, tested against its own stored
                // threshold.
                if (InterpreterRuntime.MathOps.Abs(bestCorrection) < InterpreterRuntime.NumericConstants.ReadDouble(198740))
                {
                    if (m_Feedrate == InterpreterRuntime.NumericConstants.ReadDouble(198748))
                    {
                        double? positionZ = null;
                        InterpreterRuntime.NullableAssigner.Assign(ref positionZ, m_NewPosZ);
                        InterpreterRuntime.MoveCommandWriter.Write(this, null, null, positionZ, null, null, null, null, null, null, null, null, null, null, null);
                    }
                    else
                    {
                        double? positionZ = null;
                        InterpreterRuntime.NullableAssigner.Assign(ref positionZ, m_NewPosZ);
                        double? feedrate = null;
                        InterpreterRuntime.NullableAssigner.Assign(ref feedrate, m_Feedrate);
                        InterpreterRuntime.LinearMoveWriter.Write(this, null, null, positionZ, null, null, null, null, null, null, null, null, feedrate, null, null, null);
                    }
                }
                else if (m_Feedrate == InterpreterRuntime.NumericConstants.ReadDouble(198756))
                {
                    // The circular writer receives the Y difference with its sign unchanged,
                    // unlike the negated value used with the arc writer.
                    double? positionY = null;
                    InterpreterRuntime.NullableAssigner.Assign(ref positionY, m_YDiferanceBetweenCurrentAndNewTool);
                    double? positionZ = null;
                    InterpreterRuntime.NullableAssigner.Assign(ref positionZ, m_NewPosZ);
                    double? positionC = null;
                    InterpreterRuntime.NullableAssigner.Assign(ref positionC, bestCorrection);
                    InterpreterRuntime.CircularMoveWriter.Write(this, null, null, positionZ, null, null, null, null, positionY, null, null, null, null, positionC, null, null, null,
                        null, null, InterpreterRuntime.NumericConstants.ReadInt32(198764) != 0);
                }
                else
                {
                    // Circular Y/Z/C move carrying m_Feedrate.
                    double? positionY = null;
                    InterpreterRuntime.NullableAssigner.Assign(ref positionY, m_YDiferanceBetweenCurrentAndNewTool);
                    double? positionZ = null;
                    InterpreterRuntime.NullableAssigner.Assign(ref positionZ, m_NewPosZ);
                    double? positionC = null;
                    InterpreterRuntime.NullableAssigner.Assign(ref positionC, bestCorrection);
                    double? feedrate = null;
                    InterpreterRuntime.NullableAssigner.Assign(ref feedrate, m_Feedrate);
                    InterpreterRuntime.CircularMoveWriter.Write(this, null, null, positionZ, null, null, null, null, positionY, null, null, null, feedrate, positionC, null, null, null,
                        null, null, InterpreterRuntime.NumericConstants.ReadInt32(198768) != 0);
                }
            }
            else if (m_Feedrate == InterpreterRuntime.NumericConstants.ReadDouble(198772))
            {
                // Y and C only, with no Z and no feedrate.
                double? positionY = null;
                InterpreterRuntime.NullableAssigner.Assign(ref positionY, m_YDiferanceBetweenCurrentAndNewTool);
                double? positionC = null;
                InterpreterRuntime.NullableAssigner.Assign(ref positionC, bestCorrection);
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, null, null, null, null, null, positionY, null, null, null, null, positionC, null, null, null,
                    null, null, InterpreterRuntime.NumericConstants.ReadInt32(198780) != 0);
            }
            else
            {
                // Y and C only, carrying m_Feedrate. This is the last of the four Y/C shapes.
                double? positionY = null;
                InterpreterRuntime.NullableAssigner.Assign(ref positionY, m_YDiferanceBetweenCurrentAndNewTool);
                double? positionC = null;
                InterpreterRuntime.NullableAssigner.Assign(ref positionC, bestCorrection);
                double? feedrate = null;
                InterpreterRuntime.NullableAssigner.Assign(ref feedrate, m_Feedrate);
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, null, null, null, null, null, positionY, null, null, null, feedrate, positionC, null, null, null,
                    null, null, InterpreterRuntime.NumericConstants.ReadInt32(198784) != 0);
            }

            // The trailing X move mirrors the leading one. It runs only when |toolOffsetX| is
            // strictly smaller than |fixationPosX|, e.g. 20 against −30, and uses the X difference
            // without negation.
            if (InterpreterRuntime.MathOps.Abs(toolOffsetX) < InterpreterRuntime.MathOps.Abs(fixationPosX))
            {
                if (m_Feedrate == InterpreterRuntime.NumericConstants.ReadDouble(198788))
                {
                    double? positionX = null;
                    InterpreterRuntime.NullableAssigner.Assign(ref positionX, m_XDiferanceBetweenCurrentAndNewTool * InterpreterRuntime.NumericConstants.ReadDouble(198796));
                    InterpreterRuntime.MoveCommandWriter.Write(this, null, null, null, null, null, null, positionX, null, null, null, null, null, null, null);
                    // Returning here skips the feedrate variant below; the method ends after this
                    // move either way.
                    return;
                }

                // Reached only when m_Feedrate differs from the stored constant, so the final X
                // move is written as a linear move carrying that feedrate.
                double? finalPositionX = null;
                InterpreterRuntime.NullableAssigner.Assign(ref finalPositionX, m_XDiferanceBetweenCurrentAndNewTool * InterpreterRuntime.NumericConstants.ReadDouble(198804));
                double? finalFeedrate = null;
                InterpreterRuntime.NullableAssigner.Assign(ref finalFeedrate, m_Feedrate);
                InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, finalPositionX, null, null, null, null, finalFeedrate, null, null, null);
            }
        }
        #endregion
    }
}

/*
 * Emits the motion sequence that takes the machine from the current tool to a new one along Y and
 * Z, writing each move through the interpreter runtime's command writers. A single protected
 * method derives a step size from the Y difference between the tools. It picks a Z amount from an
 * evaluated index count and a side from comparing the Y offset with the fixation position. It then
 * issues a fixed chain of runtime calls and a tool-selection command, and places the Z move before
 * or after the Y move according to which Z value is larger in magnitude. It reads fields of the
 * partial class for tool differences, positions, feedrate and tool numbers, so their values at
 * call time decide every move written.
 */
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public abstract partial class G903_BASE_ToolIndexing : MacroFunctionBase
    {
        #region Private methods

        /// <summary>
        /// Returns nothing. Its effects are the commands it writes and the instance fields
        /// bestCorrection, spindleIndexCount and axisCount it assigns; these are not locals, so
        /// they stay set after the call.
        /// </summary>
        protected void IndexingToolYZ()
        {
            // Always non-negative because of the Abs, so the later Abs(bestCorrection) tests see
            // the same value. It is passed to every arc or circular write below.
            bestCorrection = InterpreterRuntime.MathOps.Abs(m_YDiferanceBetweenCurrentAndNewTool / InterpreterRuntime.NumericConstants.ReadDouble(199164));
            // The int cast truncates the evaluated double toward zero, so an evaluation of 2.9
            // gives 2. This count alone decides which branch sets zAmount.
            spindleIndexCount = (int)InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this), InterpreterRuntime.NumericConstants.ReadInt32(199172), InterpreterRuntime.NumericConstants.ReadDouble(199176), InterpreterRuntime.NumericConstants.ReadInt32(199184) != 0, InterpreterRuntime.NumericConstants.ReadInt32(199188) != 0);

            // This default is kept when spindleIndexCount matches none of the constant pairs
            // tested below.
            double zAmount = InterpreterRuntime.NumericConstants.ReadDouble(199192);
            // Each branch accepts either of two constants. The branches are tested in order, so if
            // two pairs share a value the first match wins.
            if (spindleIndexCount == InterpreterRuntime.NumericConstants.ReadInt32(199200) || spindleIndexCount == InterpreterRuntime.NumericConstants.ReadInt32(199204))
            {
                zAmount = InterpreterRuntime.InstanceHolder1105.Invoke(this);
            }
            else if (spindleIndexCount == InterpreterRuntime.NumericConstants.ReadInt32(199208) || spindleIndexCount == InterpreterRuntime.NumericConstants.ReadInt32(199212))
            {
                zAmount = InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this), InterpreterRuntime.NumericConstants.ReadInt32(199216), InterpreterRuntime.NumericConstants.ReadDouble(199220), InterpreterRuntime.NumericConstants.ReadInt32(199228) != 0, InterpreterRuntime.NumericConstants.ReadInt32(199232) != 0);
            }
            else if (spindleIndexCount == InterpreterRuntime.NumericConstants.ReadInt32(199236) || spindleIndexCount == InterpreterRuntime.NumericConstants.ReadInt32(199240))
            {
                zAmount = InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this), InterpreterRuntime.NumericConstants.ReadInt32(199244), InterpreterRuntime.NumericConstants.ReadDouble(199248), InterpreterRuntime.NumericConstants.ReadInt32(199256) != 0, InterpreterRuntime.NumericConstants.ReadInt32(199260) != 0);
            }
            else if (spindleIndexCount == InterpreterRuntime.NumericConstants.ReadInt32(199264) || spindleIndexCount == InterpreterRuntime.NumericConstants.ReadInt32(199268))
            {
                // For this pair the Z amount also depends on the value Holder21 returns, which
                // chooses between two separate evaluations.
                if (InterpreterRuntime.Holder21.Invoke(this) == InterpreterRuntime.NumericConstants.ReadInt32(199272))
                {
                    zAmount = InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this), InterpreterRuntime.NumericConstants.ReadInt32(199276), InterpreterRuntime.NumericConstants.ReadDouble(199280), InterpreterRuntime.NumericConstants.ReadInt32(199288) != 0, InterpreterRuntime.NumericConstants.ReadInt32(199292) != 0);
                }
                else
                {
                    zAmount = InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this), InterpreterRuntime.NumericConstants.ReadInt32(199296), InterpreterRuntime.NumericConstants.ReadDouble(199300), InterpreterRuntime.NumericConstants.ReadInt32(199308) != 0, InterpreterRuntime.NumericConstants.ReadInt32(199312) != 0);
                }
            }

            // When toolOffsetY equals fixationPosY the else branch runs, so equality falls on the
            // same side as greater.
            if (toolOffsetY < fixationPosY)
            {
                axisCount = InterpreterRuntime.NumericConstants.ReadInt32(199316);
            }
            else
            {
                axisCount = InterpreterRuntime.NumericConstants.ReadInt32(199320);
            }

            // These five calls run in this fixed order before any move is written, each receiving
            // this instance; the second also takes a flag read from a constant.
            InterpreterRuntime.PreStepHandler.Invoke(this);
            InterpreterRuntime.InstanceHolder073.Invoke(this, InterpreterRuntime.NumericConstants.ReadInt32(199324) != 0);
            InterpreterRuntime.PostStepHandler.Prepare(this);
            InterpreterRuntime.InstanceHolder575.Invoke(this);
            InterpreterRuntime.InstanceHolder1039.Reset(this);

            // Writes one command carrying a constant value with the new tool and corrector
            // numbers. StepCompleter then closes that step before any axis motion is written.
            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, null, null, null, null, InterpreterRuntime.NumericConstants.ReadDouble(199328), null, null, null, null, m_NewToolNumber, m_NewCorrectorToolNumber, null);
            InterpreterRuntime.StepCompleter.Invoke(this);

            // Z moves before the Y move only when the tool's Z offset is smaller in magnitude than
            // the fixation Z. For example, toolOffsetZ = -30 and fixationPosZ = 50 gives 30 < 50,
            // so Z moves first by the Z difference as stored. Because magnitudes are compared, the
            // signs of the two values play no part.
            if (InterpreterRuntime.MathOps.Abs(toolOffsetZ) < InterpreterRuntime.MathOps.Abs(fixationPosZ))
            {
                // Every move below follows this pattern: when the feedrate equals a constant the
                // move goes through MoveCommandWriter with no feed, otherwise it goes through a
                // feed-carrying writer with m_Feedrate.
                if (m_Feedrate == InterpreterRuntime.NumericConstants.ReadDouble(199336))
                {
                    InterpreterRuntime.MoveCommandWriter.Write(this, null, null, null, null, null, null, null, null, m_ZDiferanceBetweenCurrentAndNewTool, null, null, null, null, null);
                }
                else
                {
                    InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, null, null, m_ZDiferanceBetweenCurrentAndNewTool, null, null, m_Feedrate, null, null, null);
                }
            }

            // Called after any leading Z move and before the Y move, passing zAmount between two
            // table strings.
            InterpreterRuntime.InstanceHolder026.Invoke(this, InterpreterRuntime.StringTable.ReadString(3165), zAmount, InterpreterRuntime.StringTable.ReadString(2873));

            // axisCount, set from the Y comparison above, selects the writer. Above the threshold,
            // ArcMoveWriter receives the negated Y difference; otherwise CircularMoveWriter
            // receives it unchanged, so the two sides differ in sign.
            if (axisCount > InterpreterRuntime.NumericConstants.ReadInt32(199344))
            {
                // With the X-move flag set, m_NewPosX is added as the X target. If the step size
                // is also below a threshold, no curved move is written, only a straight move to
                // m_NewPosX.
                if (m_MoveOnAxisN3InX)
                {
                    if (InterpreterRuntime.MathOps.Abs(bestCorrection) < InterpreterRuntime.NumericConstants.ReadDouble(199348))
                    {
                        if (m_Feedrate == InterpreterRuntime.NumericConstants.ReadDouble(199356))
                        {
                            InterpreterRuntime.MoveCommandWriter.Write(this, m_NewPosX, null, null, null, null, null, null, null, null, null, null, null, null, null);
                        }
                        else
                        {
                            InterpreterRuntime.LinearMoveWriter.Write(this, m_NewPosX, null, null, null, null, null, null, null, null, null, null, m_Feedrate, null, null, null);
                        }
                    }
                    else if (m_Feedrate == InterpreterRuntime.NumericConstants.ReadDouble(199364))
                    {
                        InterpreterRuntime.ArcMoveWriter.Write(this, m_NewPosX, null, null, null, null, null, null, -m_YDiferanceBetweenCurrentAndNewTool, null, null, null, null, bestCorrection, null, null, null, null, null, InterpreterRuntime.NumericConstants.ReadInt32(199372) != 0);
                    }
                    else
                    {
                        InterpreterRuntime.ArcMoveWriter.Write(this, m_NewPosX, null, null, null, null, null, null, -m_YDiferanceBetweenCurrentAndNewTool, null, null, null, m_Feedrate, bestCorrection, null, null, null, null, null, InterpreterRuntime.NumericConstants.ReadInt32(199376) != 0);
                    }
                }
                else if (m_Feedrate == InterpreterRuntime.NumericConstants.ReadDouble(199380))
                {
                    // Without the X flag the arc has no X target and carries only the negated Y
                    // difference and bestCorrection.
                    InterpreterRuntime.ArcMoveWriter.Write(this, null, null, null, null, null, null, null, -m_YDiferanceBetweenCurrentAndNewTool, null, null, null, null, bestCorrection, null, null, null, null, null, InterpreterRuntime.NumericConstants.ReadInt32(199388) != 0);
                }
                else
                {
                    InterpreterRuntime.ArcMoveWriter.Write(this, null, null, null, null, null, null, null, -m_YDiferanceBetweenCurrentAndNewTool, null, null, null, m_Feedrate, bestCorrection, null, null, null, null, null, InterpreterRuntime.NumericConstants.ReadInt32(199392) != 0);
                }
            }
            else if (m_MoveOnAxisN3InX)
            {
                // Uses the same threshold logic as the arc side, but with separately read
                // constants; a small step again replaces the circular move with a straight move to
                // m_NewPosX.
                if (InterpreterRuntime.MathOps.Abs(bestCorrection) < InterpreterRuntime.NumericConstants.ReadDouble(199396))
                {
                    if (m_Feedrate == InterpreterRuntime.NumericConstants.ReadDouble(199404))
                    {
                        InterpreterRuntime.MoveCommandWriter.Write(this, m_NewPosX, null, null, null, null, null, null, null, null, null, null, null, null, null);
                    }
                    else
                    {
                        InterpreterRuntime.LinearMoveWriter.Write(this, m_NewPosX, null, null, null, null, null, null, null, null, null, null, m_Feedrate, null, null, null);
                    }
                }
                else if (m_Feedrate == InterpreterRuntime.NumericConstants.ReadDouble(199412))
                {
                    // The last argument of each curved write is a flag read from that branch's own
                    // constant.
                    InterpreterRuntime.CircularMoveWriter.Write(this, m_NewPosX, null, null, null, null, null, null, m_YDiferanceBetweenCurrentAndNewTool, null, null, null, null, bestCorrection, null, null, null, null, null, InterpreterRuntime.NumericConstants.ReadInt32(199420) != 0);
                }
                else
                {
                    InterpreterRuntime.CircularMoveWriter.Write(this, m_NewPosX, null, null, null, null, null, null, m_YDiferanceBetweenCurrentAndNewTool, null, null, null, m_Feedrate, bestCorrection, null, null, null, null, null, InterpreterRuntime.NumericConstants.ReadInt32(199424) != 0);
                }
            }
            else if (m_Feedrate == InterpreterRuntime.NumericConstants.ReadDouble(199428))
            {
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, null, null, null, null, null, m_YDiferanceBetweenCurrentAndNewTool, null, null, null, null, bestCorrection, null, null, null, null, null, InterpreterRuntime.NumericConstants.ReadInt32(199436) != 0);
            }
            else
            {
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, null, null, null, null, null, m_YDiferanceBetweenCurrentAndNewTool, null, null, null, m_Feedrate, bestCorrection, null, null, null, null, null, InterpreterRuntime.NumericConstants.ReadInt32(199440) != 0);
            }

            // Mirrors the leading Z check. When |toolOffsetZ| is larger, Z moves after the Y move
            // by the negated Z difference; for example, toolOffsetZ = 80 and fixationPosZ = -50
            // gives 80 > 50. When the magnitudes are equal, neither Z block runs and no Z move is
            // written.
            if (InterpreterRuntime.MathOps.Abs(toolOffsetZ) > InterpreterRuntime.MathOps.Abs(fixationPosZ))
            {
                if (m_Feedrate == InterpreterRuntime.NumericConstants.ReadDouble(199444))
                {
                    InterpreterRuntime.MoveCommandWriter.Write(this, null, null, null, null, null, null, null, null, -m_ZDiferanceBetweenCurrentAndNewTool, null, null, null, null, null);
                    // Skips the feed-carrying write below after the no-feed move. Either path ends
                    // the method here.
                    return;
                }

                InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, null, null, -m_ZDiferanceBetweenCurrentAndNewTool, null, null, m_Feedrate, null, null, null);
            }
        }
        #endregion
    }
}

/*
 * Generates the move sequence for switching to a new tool. It is driven by fields that hold
 * differences between the current tool and the new tool. IndexingToolYX first derives
 * bestCorrection, firstAxisIndex and a local tcorX1 value, then sets axisCount by comparing the Y
 * tool offset with the fixation position. It then writes a block carrying m_NewToolNumber and
 * m_NewCorrectorToolNumber. After that it emits at most one X move, an output of tcorX1, and
 * either a circular or arc move built from the Y difference and bestCorrection or a plain move to
 * m_NewPosZ. Every threshold and parameter is read from InterpreterRuntime.NumericConstants at the
 * point of use.
 */
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public abstract partial class G903_BASE_ToolIndexing : MacroFunctionBase
    {
        /// <summary>
        /// Results go into fields (bestCorrection, firstAxisIndex, axisCount) rather than a return
        /// value, and output goes only through the runtime writers in the order the calls appear,
        /// so reordering blocks changes the emitted sequence.
        /// </summary>
        protected void IndexingToolYX()
        {
            // Abs makes bestCorrection non-negative whatever the sign of
            // m_YDiferanceBetweenCurrentAndNewTool; a difference of -10 with divisor d gives
            // 10/|d|. Every circular and arc write below takes it as a parameter, and it is also
            // compared against thresholds that decide whether those writes happen.
            bestCorrection = InterpreterRuntime.MathOps.Abs(m_YDiferanceBetweenCurrentAndNewTool / InterpreterRuntime.NumericConstants.ReadDouble(198124));
            // The cast truncates the evaluated double toward zero, so a result of 2.9 gives index
            // 2. Each Evaluate call in this method gets a fresh context from
            // AxisIndexProvider.GetContext(this).
            firstAxisIndex = (int)InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this), InterpreterRuntime.NumericConstants.ReadInt32(198132), InterpreterRuntime.NumericConstants.ReadDouble(198136), InterpreterRuntime.NumericConstants.ReadInt32(198144) != 0, InterpreterRuntime.NumericConstants.ReadInt32(198148) != 0);

            // Default value that tcorX1 keeps when firstAxisIndex matches none of the four value
            // pairs tested below.
            double tcorX1 = InterpreterRuntime.NumericConstants.ReadDouble(198152);
            // Each branch accepts either of two index values and evaluates its own parameter set,
            // and the first matching pair wins. For the fourth pair, the result also depends on
            // whether Holder21.Invoke(this) equals a constant, and the trailing else belongs to
            // that inner test, not to the else-if chain.
            if (firstAxisIndex == InterpreterRuntime.NumericConstants.ReadInt32(198160) || firstAxisIndex == InterpreterRuntime.NumericConstants.ReadInt32(198164))
                tcorX1 = InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this), InterpreterRuntime.NumericConstants.ReadInt32(198168), InterpreterRuntime.NumericConstants.ReadDouble(198172), InterpreterRuntime.NumericConstants.ReadInt32(198180) != 0, InterpreterRuntime.NumericConstants.ReadInt32(198184) != 0);
            else if (firstAxisIndex == InterpreterRuntime.NumericConstants.ReadInt32(198188) || firstAxisIndex == InterpreterRuntime.NumericConstants.ReadInt32(198192))
                tcorX1 = InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this), InterpreterRuntime.NumericConstants.ReadInt32(198196), InterpreterRuntime.NumericConstants.ReadDouble(198200), InterpreterRuntime.NumericConstants.ReadInt32(198208) != 0, InterpreterRuntime.NumericConstants.ReadInt32(198212) != 0);
            else if (firstAxisIndex == InterpreterRuntime.NumericConstants.ReadInt32(198216) || firstAxisIndex == InterpreterRuntime.NumericConstants.ReadInt32(198220))
                tcorX1 = InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this), InterpreterRuntime.NumericConstants.ReadInt32(198224), InterpreterRuntime.NumericConstants.ReadDouble(198228), InterpreterRuntime.NumericConstants.ReadInt32(198236) != 0, InterpreterRuntime.NumericConstants.ReadInt32(198240) != 0);
            else if (firstAxisIndex == InterpreterRuntime.NumericConstants.ReadInt32(198244) || firstAxisIndex == InterpreterRuntime.NumericConstants.ReadInt32(198248))
                if (InterpreterRuntime.Holder21.Invoke(this) == InterpreterRuntime.NumericConstants.ReadInt32(198252))
                    tcorX1 = InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this), InterpreterRuntime.NumericConstants.ReadInt32(198256), InterpreterRuntime.NumericConstants.ReadDouble(198260), InterpreterRuntime.NumericConstants.ReadInt32(198268) != 0, InterpreterRuntime.NumericConstants.ReadInt32(198272) != 0);
                else
                    tcorX1 = InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this), InterpreterRuntime.NumericConstants.ReadInt32(198276), InterpreterRuntime.NumericConstants.ReadDouble(198280), InterpreterRuntime.NumericConstants.ReadInt32(198288) != 0, InterpreterRuntime.NumericConstants.ReadInt32(198292) != 0);

            // In this method axisCount only selects between the circular and arc writes below: a Y
            // tool offset below fixationPosY gets one constant, and any other case, including
            // equality, gets the other.
            if (toolOffsetY < fixationPosY)
                axisCount = InterpreterRuntime.NumericConstants.ReadInt32(198296);
            else
                axisCount = InterpreterRuntime.NumericConstants.ReadInt32(198300);

            // These calls run before the tool block is written. They receive only this instance,
            // plus two flags taken from nonzero constants for SingletonHolder007.
            InterpreterRuntime.PreStepHandler.Invoke(this);
            InterpreterRuntime.SingletonHolder007.Invoke(this, InterpreterRuntime.NumericConstants.ReadInt32(198304) != 0, InterpreterRuntime.NumericConstants.ReadInt32(198308) != 0);
            InterpreterRuntime.PostStepHandler.Prepare(this);
            InterpreterRuntime.InstanceHolder575.Invoke(this);
            InterpreterRuntime.InstanceHolder1039.Reset(this);
            // Tool block: every axis slot is null, one slot carries a constant, and the new tool
            // and corrector numbers are passed near the end. StepCompleter then runs before any
            // axis move is written.
            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, null, null, null, null, InterpreterRuntime.NumericConstants.ReadDouble(198312), null, null, null, null, m_NewToolNumber, m_NewCorrectorToolNumber, null);
            InterpreterRuntime.StepCompleter.Invoke(this);

            // X moves before the Y motion only when the X tool offset is smaller in magnitude than
            // fixationPosX. The mirrored test after the Y motion covers the larger case, so at
            // most one X move is written, and none when the magnitudes are equal.
            if (InterpreterRuntime.MathOps.Abs(toolOffsetX) < InterpreterRuntime.MathOps.Abs(fixationPosX))
            {
                // A feedrate equal to the constant selects MoveCommandWriter with no feed value,
                // and any other feedrate goes through LinearMoveWriter with m_Feedrate; every move
                // below repeats this split. Both branches scale the X difference by a constant.
                if (m_Feedrate == InterpreterRuntime.NumericConstants.ReadDouble(198320))
                    InterpreterRuntime.MoveCommandWriter.Write(this, null, null, null, null, null, null, m_XDiferanceBetweenCurrentAndNewTool * InterpreterRuntime.NumericConstants.ReadDouble(198328), null, null, null, null, null, null, null);
                else
                    InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, m_XDiferanceBetweenCurrentAndNewTool * InterpreterRuntime.NumericConstants.ReadDouble(198336), null, null, null, null, m_Feedrate, null, null, null);
            }

            // tcorX1 is output between two table strings after the optional first X move and
            // before the Y motion, whichever index branch produced it.
            InterpreterRuntime.InstanceHolder026.Invoke(this, InterpreterRuntime.StringTable.ReadString(2879), tcorX1, InterpreterRuntime.StringTable.ReadString(2873));

            // Above this threshold the motion uses CircularMoveWriter with the negated Y
            // difference; otherwise ArcMoveWriter gets the Y difference unchanged, so the two
            // writers receive opposite signs for the same offset.
            if (axisCount > InterpreterRuntime.NumericConstants.ReadInt32(198344))
            {
                // With m_MoveOnAxisN3InZ set, m_NewPosZ is added to the move. With it clear, no Z
                // value is written and there is no straight-move fallback, so the curved write
                // happens even when bestCorrection is tiny.
                if (m_MoveOnAxisN3InZ)
                {
                    // A bestCorrection below the threshold replaces the curved move with a plain
                    // move to m_NewPosZ, so the Y difference is not written in this case.
                    if (InterpreterRuntime.MathOps.Abs(bestCorrection) < InterpreterRuntime.NumericConstants.ReadDouble(198348))
                    {
                        if (m_Feedrate == InterpreterRuntime.NumericConstants.ReadDouble(198356))
                            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, m_NewPosZ, null, null, null, null, null, null, null, null, null, null, null);
                        else
                            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, m_NewPosZ, null, null, null, null, null, null, null, null, m_Feedrate, null, null, null);
                    }
                    else if (m_Feedrate == InterpreterRuntime.NumericConstants.ReadDouble(198364))
                        InterpreterRuntime.CircularMoveWriter.Write(this, null, null, m_NewPosZ, null, null, null, null, -m_YDiferanceBetweenCurrentAndNewTool, null, null, null, null, bestCorrection, null, null, null, null, null, InterpreterRuntime.NumericConstants.ReadInt32(198372) != 0);
                    else
                        InterpreterRuntime.CircularMoveWriter.Write(this, null, null, m_NewPosZ, null, null, null, null, -m_YDiferanceBetweenCurrentAndNewTool, null, null, null, m_Feedrate, bestCorrection, null, null, null, null, null, InterpreterRuntime.NumericConstants.ReadInt32(198376) != 0);
                }
                else if (m_Feedrate == InterpreterRuntime.NumericConstants.ReadDouble(198380))
                    InterpreterRuntime.CircularMoveWriter.Write(this, null, null, null, null, null, null, null, -m_YDiferanceBetweenCurrentAndNewTool, null, null, null, null, bestCorrection, null, null, null, null, null, InterpreterRuntime.NumericConstants.ReadInt32(198388) != 0);
                else
                    InterpreterRuntime.CircularMoveWriter.Write(this, null, null, null, null, null, null, null, -m_YDiferanceBetweenCurrentAndNewTool, null, null, null, m_Feedrate, bestCorrection, null, null, null, null, null, InterpreterRuntime.NumericConstants.ReadInt32(198392) != 0);
            }
            else if (m_MoveOnAxisN3InZ)
            {
                // Same fallback as in the circular branch: a small bestCorrection yields only the
                // Z move, written with or without feed depending on m_Feedrate.
                if (InterpreterRuntime.MathOps.Abs(bestCorrection) < InterpreterRuntime.NumericConstants.ReadDouble(198396))
                {
                    if (m_Feedrate == InterpreterRuntime.NumericConstants.ReadDouble(198404))
                        InterpreterRuntime.MoveCommandWriter.Write(this, null, null, m_NewPosZ, null, null, null, null, null, null, null, null, null, null, null);
                    else
                        InterpreterRuntime.LinearMoveWriter.Write(this, null, null, m_NewPosZ, null, null, null, null, null, null, null, null, m_Feedrate, null, null, null);
                }
                else if (m_Feedrate == InterpreterRuntime.NumericConstants.ReadDouble(198412))
                    InterpreterRuntime.ArcMoveWriter.Write(this, null, null, m_NewPosZ, null, null, null, null, m_YDiferanceBetweenCurrentAndNewTool, null, null, null, null, bestCorrection, null, null, null, null, null, InterpreterRuntime.NumericConstants.ReadInt32(198420) != 0);
                else
                    InterpreterRuntime.ArcMoveWriter.Write(this, null, null, m_NewPosZ, null, null, null, null, m_YDiferanceBetweenCurrentAndNewTool, null, null, null, m_Feedrate, bestCorrection, null, null, null, null, null, InterpreterRuntime.NumericConstants.ReadInt32(198424) != 0);
            }
            else if (m_Feedrate == InterpreterRuntime.NumericConstants.ReadDouble(198428))
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, null, null, null, null, null, m_YDiferanceBetweenCurrentAndNewTool, null, null, null, null, bestCorrection, null, null, null, null, null, InterpreterRuntime.NumericConstants.ReadInt32(198436) != 0);
            else
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, null, null, null, null, null, m_YDiferanceBetweenCurrentAndNewTool, null, null, null, m_Feedrate, bestCorrection, null, null, null, null, null, InterpreterRuntime.NumericConstants.ReadInt32(198440) != 0);

            // Runs after the Y motion when the X tool offset magnitude exceeds fixationPosX's. It
            // moves by the negated, scaled X difference, the opposite sign of the move made before
            // the Y motion in the other case.
            if (InterpreterRuntime.MathOps.Abs(toolOffsetX) > InterpreterRuntime.MathOps.Abs(fixationPosX))
            {
                if (m_Feedrate == InterpreterRuntime.NumericConstants.ReadDouble(198444))
                    InterpreterRuntime.MoveCommandWriter.Write(this, null, null, null, null, null, null, -m_XDiferanceBetweenCurrentAndNewTool * InterpreterRuntime.NumericConstants.ReadDouble(198452), null, null, null, null, null, null, null);
                else
                    InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, -m_XDiferanceBetweenCurrentAndNewTool * InterpreterRuntime.NumericConstants.ReadDouble(198460), null, null, null, null, m_Feedrate, null, null, null);
            }
        }
    }
}

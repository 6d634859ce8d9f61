/*
 * Performs a tool-indexing change in the X/Z plane. It derives a correction factor from the X
 * difference between the current and new tool, matches a spindle index against pairs of table
 * values to choose a Z offset, then issues a tool-select move, an optional Z approach, a lateral
 * Y, arc or circular move, and an optional Z retreat. Its inputs are fields shared with the rest
 * of the partial class (tool differences, positions, feedrate, new tool and corrector numbers),
 * and its thresholds and flags come from the interpreter's numeric constant table. The Z move
 * comes either before or after the lateral move, depending on how the tool Z offset compares with
 * the fixation Z, so at most one of the two runs.
 */
using System;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public abstract partial class G903_BASE_ToolIndexing : MacroFunctionBase
    {
        protected void IndexingToolXZ()
        {
            // bestCorrection is a non-negative ratio of the X difference to 23.5. For example, a
            // difference of -47 gives 2 and a difference of 11.75 gives 0.5. It later decides
            // between a straight Y move (below 2) and an arc, and it is also passed to every arc
            // and circular call.
            bestCorrection = Math.Abs(m_XDiferanceBetweenCurrentAndNewTool / 23.5);
            // The index result is truncated toward zero by the int cast before it is compared with
            // the constant pairs below.
            spindleIndexCount = (int)GetIndexXZ1(GetPosition(), 9, 9, InterpreterRuntime.NumericConstants.ReadInt32(198832) != 0, InterpreterRuntime.NumericConstants.ReadInt32(198836) != 0);
            double zOffsetCurrentTool = 0;

            // Each branch accepts either of two table values. If the index matches none of the
            // pairs, zOffsetCurrentTool stays 0, and that zero is the value written out later.
            if (spindleIndexCount == InterpreterRuntime.NumericConstants.ReadInt32(198848) || spindleIndexCount == InterpreterRuntime.NumericConstants.ReadInt32(198852))
            {
                zOffsetCurrentTool = m_ZCodoDistance;
            }
            else if (spindleIndexCount == InterpreterRuntime.NumericConstants.ReadInt32(198856) || spindleIndexCount == InterpreterRuntime.NumericConstants.ReadInt32(198860))
            {
                zOffsetCurrentTool = GetIndexXZ1(GetPosition(), 9, 9, InterpreterRuntime.NumericConstants.ReadInt32(198876) != 0, InterpreterRuntime.NumericConstants.ReadInt32(198880) != 0);
            }
            else if (spindleIndexCount == InterpreterRuntime.NumericConstants.ReadInt32(198884) || spindleIndexCount == InterpreterRuntime.NumericConstants.ReadInt32(198888))
            {
                zOffsetCurrentTool = GetIndexXZ1(GetPosition(), 9, 9, InterpreterRuntime.NumericConstants.ReadInt32(198904) != 0, InterpreterRuntime.NumericConstants.ReadInt32(198908) != 0);
            }
            else if (spindleIndexCount == InterpreterRuntime.NumericConstants.ReadInt32(198912) || spindleIndexCount == InterpreterRuntime.NumericConstants.ReadInt32(198916))
            {
                // For this pair, the current tool position chooses between two index lookups that
                // use different flags.
                if (GetCurrentToolPosition() == InterpreterRuntime.NumericConstants.ReadInt32(198920))
                {
                    zOffsetCurrentTool = GetIndexXZ1(GetPosition(), 9, 9, InterpreterRuntime.NumericConstants.ReadInt32(198936) != 0, InterpreterRuntime.NumericConstants.ReadInt32(198940) != 0);
                }
                else
                {
                    zOffsetCurrentTool = GetIndexXZ1(GetPosition(), 9, 9, InterpreterRuntime.NumericConstants.ReadInt32(198956) != 0, InterpreterRuntime.NumericConstants.ReadInt32(198960) != 0);
                }
            }

            // axisCount selects the motion form used below. A value above 1 uses CircularMovement
            // with the X difference negated; otherwise ArcMovement is used with the difference as
            // is. Equal X positions fall into the else branch.
            if (toolOffsetX < fixationPosX)
            {
                axisCount = InterpreterRuntime.NumericConstants.ReadInt32(198964);
            }
            else
            {
                axisCount = InterpreterRuntime.NumericConstants.ReadInt32(198968);
            }

            // Cumulative errors, the specific-Y movement flag, the stop condition and the X and N3
            // Y position tracking are all reset before the first move of the change is issued.
            ResetCumulativeErrors();
            SetIsSpecificYMovementType(false);
            StopCondition();
            ResetPositionAxisX();
            ResetPositionAxisN3IntervalsY();

            // Selects the new tool and its corrector number in a single move. WaitTime then pauses
            // before any axis travel.
            SimpleMovement(null, null, null, null, null, null, InterpreterRuntime.NumericConstants.ReadDouble(198976), null, null, null, null, m_NewToolNumber, m_NewCorrectorToolNumber, null);
            WaitTime();

            // The Z approach before the lateral move runs only when the tool Z offset is strictly
            // smaller in magnitude than the fixation Z. The mirror test at the end handles the
            // larger case, and equal magnitudes move Z at neither point.
            if (Math.Abs(toolOffsetZ) < Math.Abs(fixationPosZ))
            {
                // A feedrate of zero selects the overload without a feedrate argument. The same
                // pattern repeats for every move below.
                if (m_Feedrate == 0)
                {
                    SimpleMovement(null, null, null, null, null, null, null, null, m_ZDiferanceBetweenCurrentAndNewTool, null, null, null, null, null);
                }
                else
                {
                    SimpleMovement(null, null, null, null, null, null, null, null, m_ZDiferanceBetweenCurrentAndNewTool, null, null, m_Feedrate, null, null, null);
                }
            }

            // Records the Z offset chosen above under a named value. This happens after the
            // optional Z approach and before the lateral move.
            SetDoValue(InterpreterRuntime.StringTable.ReadString(3165), zOffsetCurrentTool, InterpreterRuntime.StringTable.ReadString(2879));

            if (axisCount > 1)
            {
                // When m_MoveOnAxisN3InY is false, no Y target is passed and only the circular
                // move runs, whatever the value of bestCorrection.
                if (m_MoveOnAxisN3InY)
                {
                    // Small corrections go straight to m_NewPosY. With an X difference of 23.5,
                    // bestCorrection is 1, so a plain Y move is made; at 47 it is 2, and the
                    // circular move is used instead.
                    if (Math.Abs(bestCorrection) < 2)
                    {
                        if (m_Feedrate == 0)
                        {
                            SimpleMovement(null, m_NewPosY, null, null, null, null, null, null, null, null, null, null, null, null);
                        }
                        else
                        {
                            SimpleMovement(null, m_NewPosY, null, null, null, null, null, null, null, null, null, m_Feedrate, null, null, null);
                        }
                    }
                    else
                    {
                        if (m_Feedrate == 0)
                        {
                            // The circular move gets the negated X difference scaled by a table
                            // factor, plus bestCorrection and a table flag.
                            CircularMovement(null, m_NewPosY, null, null, null, null, -m_XDiferanceBetweenCurrentAndNewTool * InterpreterRuntime.NumericConstants.ReadDouble(199020), null, null, null, null, null, bestCorrection, null, null, null, null, null, InterpreterRuntime.NumericConstants.ReadInt32(199028) != 0);
                        }
                        else
                        {
                            CircularMovement(null, m_NewPosY, null, null, null, null, -m_XDiferanceBetweenCurrentAndNewTool * InterpreterRuntime.NumericConstants.ReadDouble(199032), null, null, null, null, m_Feedrate, bestCorrection, null, null, null, null, null, InterpreterRuntime.NumericConstants.ReadInt32(199040) != 0);
                        }
                    }
                }
                else
                {
                    if (m_Feedrate == 0)
                    {
                        CircularMovement(null, null, null, null, null, null, -m_XDiferanceBetweenCurrentAndNewTool * InterpreterRuntime.NumericConstants.ReadDouble(199052), null, null, null, null, null, bestCorrection, null, null, null, null, null, InterpreterRuntime.NumericConstants.ReadInt32(199060) != 0);
                    }
                    else
                    {
                        CircularMovement(null, null, null, null, null, null, -m_XDiferanceBetweenCurrentAndNewTool * InterpreterRuntime.NumericConstants.ReadDouble(199064), null, null, null, null, m_Feedrate, bestCorrection, null, null, null, null, null, InterpreterRuntime.NumericConstants.ReadInt32(199072) != 0);
                    }
                }
            }
            else
            {
                // Mirrors the branch above, using ArcMovement and the X difference without
                // negation.
                if (m_MoveOnAxisN3InY)
                {
                    if (Math.Abs(bestCorrection) < 2)
                    {
                        if (m_Feedrate == 0)
                        {
                            SimpleMovement(null, m_NewPosY, null, null, null, null, null, null, null, null, null, null, null, null);
                        }
                        else
                        {
                            SimpleMovement(null, m_NewPosY, null, null, null, null, null, null, null, null, null, m_Feedrate, null, null, null);
                        }
                    }
                    else
                    {
                        if (m_Feedrate == 0)
                        {
                            // Same as the circular case except for the sign: the X difference is
                            // scaled without being negated.
                            ArcMovement(null, m_NewPosY, null, null, null, null, m_XDiferanceBetweenCurrentAndNewTool * InterpreterRuntime.NumericConstants.ReadDouble(199100), null, null, null, null, null, bestCorrection, null, null, null, null, null, InterpreterRuntime.NumericConstants.ReadInt32(199108) != 0);
                        }
                        else
                        {
                            ArcMovement(null, m_NewPosY, null, null, null, null, m_XDiferanceBetweenCurrentAndNewTool * InterpreterRuntime.NumericConstants.ReadDouble(199112), null, null, null, null, m_Feedrate, bestCorrection, null, null, null, null, null, InterpreterRuntime.NumericConstants.ReadInt32(199120) != 0);
                        }
                    }
                }
                else
                {
                    if (m_Feedrate == 0)
                    {
                        ArcMovement(null, null, null, null, null, null, m_XDiferanceBetweenCurrentAndNewTool * InterpreterRuntime.NumericConstants.ReadDouble(199132), null, null, null, null, null, bestCorrection, null, null, null, null, null, InterpreterRuntime.NumericConstants.ReadInt32(199140) != 0);
                    }
                    else
                    {
                        ArcMovement(null, null, null, null, null, null, m_XDiferanceBetweenCurrentAndNewTool * InterpreterRuntime.NumericConstants.ReadDouble(199144), null, null, null, null, m_Feedrate, bestCorrection, null, null, null, null, null, InterpreterRuntime.NumericConstants.ReadInt32(199152) != 0);
                    }
                }
            }

            // The Z retreat by the negated difference runs after the lateral move, and only when
            // the tool Z offset exceeds the fixation Z in magnitude.
            if (Math.Abs(toolOffsetZ) > Math.Abs(fixationPosZ))
            {
                if (m_Feedrate == 0)
                {
                    SimpleMovement(null, null, null, null, null, null, null, null, -m_ZDiferanceBetweenCurrentAndNewTool, null, null, null, null, null);
                }
                else
                {
                    SimpleMovement(null, null, null, null, null, null, null, null, -m_ZDiferanceBetweenCurrentAndNewTool, null, null, m_Feedrate, null, null, null);
                }
            }
        }
    }
}

/*
 * Emits one fixed engraving toolpath from records in the numeric constant table. It moves to a
 * start point, plunges to depth, then writes a chain of arc and linear segments, and ends with a
 * move that carries InitialValue. The instance fields unitScale, numberHeight, engravingDepth,
 * numberScale, totalNumberWidth and engravingType scale the coordinates or choose the branches.
 * The local helpers share one record layout, so each table offset has to point at the start of a
 * record.
 */
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>
    /// Clase correspondiente a la función ISOAnalyzerNumericalEngraving
    /// </summary>    
    public partial class G973_NumericalEngraving : MacroFunctionBase
    {
        private void BuildEngravingMoves4()
        {
            // Reads a 16-byte linear record of two doubles. The first is scaled by
            // unitScale*numberHeight and the second by unitScale alone. For example, offset 247892
            // reads 247892 and 247900, and the next table read is at 247908.
            void WriteLinearSegment(int offset)
            {
                double? segmentFirst = null, segmentSecond = null, segmentFeed = null;
                InterpreterRuntime.NullableAssigner.Assign(ref segmentFirst, InterpreterRuntime.NumericConstants.GetDouble(offset) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref segmentSecond, InterpreterRuntime.NumericConstants.GetDouble(offset + 8) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref segmentFeed, NumberHeight);
                InterpreterRuntime.LinearMoveWriter.Write(this, null, segmentFirst, segmentSecond, null, null, null, null, null, null, null, null, segmentFeed, null, null, null);
            }

            // Reads a 36-byte arc record: end point at offset and +8, centre at +16 and +24
            // (scaled per axis like the linear record), and an int flag at +32. For example,
            // 247676 reads doubles at 247676, 247684, 247692 and 247700 and an int at 247708, so
            // the next record starts at 247712.
            void WriteArcSegment(bool useCircularWriter, int offset)
            {
                double? endFirst = null, endSecond = null, centerFirst = null, centerSecond = null, arcFeed = null;
                InterpreterRuntime.NullableAssigner.Assign(ref endFirst, InterpreterRuntime.NumericConstants.GetDouble(offset) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref endSecond, InterpreterRuntime.NumericConstants.GetDouble(offset + 8) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref centerFirst, InterpreterRuntime.NumericConstants.GetDouble(offset + 16) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref centerSecond, InterpreterRuntime.NumericConstants.GetDouble(offset + 24) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref arcFeed, NumberHeight);
                // Any nonzero int yields true.
                bool arcFlag = InterpreterRuntime.NumericConstants.GetInt(offset + 32) != 0;

                // Both writers get identical arguments, so the caller's flag only decides which
                // writer receives the segment.
                if (useCircularWriter)
                {
                    InterpreterRuntime.CircularMoveWriter.Write(this, null, endFirst, endSecond, null, null, null, null, null, null, null, null, arcFeed, null, null, centerFirst, centerSecond, null, null, arcFlag);
                }
                else
                {
                    InterpreterRuntime.ArcMoveWriter.Write(this, null, endFirst, endSecond, null, null, null, null, null, null, null, null, arcFeed, null, null, centerFirst, centerSecond, null, null, arcFlag);
                }
            }

            double? startFirst = null, startSecond = null;
            InterpreterRuntime.NullableAssigner.Assign(ref startFirst, InterpreterRuntime.NumericConstants.GetDouble(247656) * unitScale * numberHeight);
            InterpreterRuntime.NullableAssigner.Assign(ref startSecond, InterpreterRuntime.NumericConstants.GetDouble(247664) * unitScale);
            // The start point uses the same per-axis scaling as the segments but passes no feed
            // value.
            InterpreterRuntime.MoveCommandWriter.Write(this, null, startFirst, startSecond, null, null, null, null, null, null, null, null, null, null, null);

            double? plunge = null, plungeFeed = null;
            // Only the sixth coordinate slot is filled, so the plunge moves along that axis alone;
            // the depth is negated and scaled by numberScale.
            InterpreterRuntime.NullableAssigner.Assign(ref plunge, -engravingDepth * numberScale);
            InterpreterRuntime.NullableAssigner.Assign(ref plungeFeed, totalNumberWidth);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, plunge, null, null, null, null, plungeFeed, null, null, null);

            // Each branch reads three consecutive 36-byte records and fixes its own writer choice
            // per segment.
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(247672))
            {
                WriteArcSegment(false, 247676);
                WriteArcSegment(false, 247712);
                WriteArcSegment(true, 247748);
            }
            else
            {
                WriteArcSegment(true, 247784);
                WriteArcSegment(true, 247820);
                WriteArcSegment(false, 247856);
            }

            WriteLinearSegment(247892);

            // Compared against a separate table int, not the one used above.
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(247908))
            {
                WriteArcSegment(true, 247912);
            }
            else
            {
                WriteArcSegment(false, 247948);
            }

            WriteLinearSegment(247984);

            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(248000))
            {
                WriteArcSegment(true, 248004);
            }
            else
            {
                WriteArcSegment(false, 248040);
            }

            // Passes InitialValue in the slot that the other writes leave null, with every
            // coordinate null.
            InterpreterRuntime.MoveCommandWriter.Write(this, InitialValue, null, null, null, null, null, null, null, null, null, null, null, null, null);
        }
    }
}

using System.Collections.Generic;
using ISOPlot2D;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using TISIS.Generator.Data;
using Xunit;

namespace TISIS.Tests
{
    /// <summary>
    /// The 2D trajectory plot (100): where an axis stands at a time of the simulation (from the
    /// generator's positions, else the movement's segment), and which movements a dragged
    /// selection rectangle touches.
    /// </summary>
    public class PlotToolsTests
    {
        /// <summary>
        /// The position at a time is the generator's last one at or before it (absolute for program
        /// position 0, else the program's); before the first one, the segment's start plus the
        /// locking delta.
        /// </summary>
        [Theory]
        [InlineData(2.0, 0, 20.0)]   // exact time
        [InlineData(2.5, 0, 20.0)]   // between two positions: the earlier one
        [InlineData(2.5, 1, 120.0)]  // program positions
        [InlineData(9.0, 0, 30.0)]   // after the last one
        [InlineData(0.5, 0, 5.5)]    // before the first: segment start (5) + locking delta (0.5)
        [InlineData(0.5, 1, 7.5)]    // ... in program coordinates (7) + 0.5
        public void PositionAtTime_IsTheGeneratorsLastPositionOrTheSegmentStart(double _Time, int _ProgramPosition, double _Expected)
        {
            var positions = new List<AxisPosition>();
            for (int i = 1; i <= 3; i++)
            {
                positions.Add(new AxisPosition { Time = i, MachinePosition = 10.0 * i, ProgramPosition = 100.0 + (10.0 * i) });
            }
            var segment = new AxisSegment();
            segment.StartCoordinateValue.MachineCoordinate = 5.0;
            segment.StartCoordinateValue.ProgramCoordinate = 7.0;

            Assert.Equal(_Expected, PlotTools.GetFirstPoint(positions, segment, 0.5, _Time, _ProgramPosition));
        }

        /// <summary>
        /// A segment is selected when it crosses or touches the rectangle, whatever its direction;
        /// one that passes beside it is not.
        /// </summary>
        [Theory]
        [InlineData(-5.0, 5.0, 15.0, 5.0, true)]    // crosses horizontally
        [InlineData(12.0, 12.0, 0.0, 20.0, false)]  // beside the corner
        [InlineData(-5.0, 15.0, 15.0, -5.0, true)]  // falling diagonal through it
        [InlineData(5.0, -3.0, 5.0, 13.0, true)]    // vertical through it
        [InlineData(11.0, -3.0, 11.0, 13.0, false)] // vertical beside it
        [InlineData(10.0, 10.0, 20.0, 20.0, true)]  // touches the corner
        public void SelectionRectangle_SelectsTheSegmentsItTouches(double _X1, double _Y1, double _X2, double _Y2, bool _Expected)
        {
            Assert.Equal(_Expected, PlotTools.SegmentIntersectRectangle(0.0, 0.0, 10.0, 10.0, _X1, _Y1, _X2, _Y2));
        }
    }
}

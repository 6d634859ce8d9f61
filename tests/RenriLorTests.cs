using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using AntiDebugging;
using Charting;
using MeldeRix;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Xunit;

namespace TISIS.Tests
{
    /// <summary>
    /// The 2D geometry of the trajectory viewer (092) that reads no hidden constant: distances,
    /// rounding of tick values and labels, and the projection of a point on a move's segment.
    /// </summary>
    public class RenriLorGeometryTests
    {
        /// <summary>
        /// A segment whose geometry is only its two ends, so that the projection helpers of
        /// MovementSegment can be reached.
        /// </summary>
        private class StraightSegment : MovementSegment
        {
            public StraightSegment(float x0, float y0, float x1, float y1, Movement _Move = null)
                : base(_Move, new Point2d<float>(x0, y0), new Point2d<float>(x1, y1))
            {
            }

            protected override void BuildGeometry()
            {
                Points = new List<Point2d<float>> { StartPoint };
            }

            internal override bool ContainsPoint(Point2d<float> centerPoint, float radius) { return false; }

            internal override bool IntersectsRectangle(float minX, float maxX, float minY, float maxY) { return false; }

            internal override Point2d<float> FindPointAtDistance(Point2d<float> point, ref float remainder, float tolerance) { return null; }

            public Point2d<float> Project(float x, float y)
            {
                return ClipToLine(StartPoint, EndPoint, new Point2d<float>(x, y));
            }
        }

        [Fact]
        public void Distance_IsEuclideanAndSquaredDistanceItsSquare()
        {
            Point2d<float> a = new Point2d<float>(1f, 2f);
            Point2d<float> b = new Point2d<float>(4f, 6f);

            Assert.Equal(5f, GeometryHelper.Distance(a, b), 5);
            Assert.Equal(25f, GeometryHelper.DistanceSquared(a, b), 5);
        }

        [Theory]
        [InlineData(23f, 5f, 25f)]
        [InlineData(-7.4f, 2.5f, -7.5f)]
        [InlineData(0.37f, 0.25f, 0.25f)]
        public void SnapToStep_RoundsToTheNearestMultipleOfTheStep(float value, float step, float expected)
        {
            Assert.Equal(expected, GeometryHelper.SnapToStep(value, step), 5);
        }

        [Theory]
        [InlineData(-5f, -3f)]
        [InlineData(12f, 10f)]
        [InlineData(4f, 4f)]
        public void ClampValue_KeepsTheValueWithinTheBounds(float value, float expected)
        {
            GeometryHelper.ClampValue(ref value, -3f, 10f);

            Assert.Equal(expected, value);
        }

        [Fact]
        public void FormatRounded_RoundsAndFormatsWithAPoint()
        {
            Assert.Equal("1.235", GeometryHelper.FormatRounded(1.23456f, 3));
        }

        [Theory]
        // foot of the perpendicular on a diagonal
        [InlineData(0f, 0f, 2f, 2f, 2f, 0f, 1f, 1f)]
        // horizontal and vertical segments
        [InlineData(0f, 3f, 10f, 3f, 4f, 8f, 4f, 3f)]
        [InlineData(2f, 0f, 2f, 10f, -5f, 6f, 2f, 6f)]
        // a foot beyond the segment gives the nearer end
        [InlineData(0f, 0f, 2f, 2f, 5f, 5f, 2f, 2f)]
        [InlineData(0f, 3f, 10f, 3f, -4f, 0f, 0f, 3f)]
        public void ClipToLine_ProjectsThePointOnTheSegment(float x0, float y0, float x1, float y1, float px, float py, float ex, float ey)
        {
            Point2d<float> projected = new StraightSegment(x0, y0, x1, y1).Project(px, py);

            Assert.Equal(ex, projected.X, 4);
            Assert.Equal(ey, projected.Y, 4);
        }

        [Fact]
        public void CreateFromMovements_OfNoMovesGivesNoSegmentAndNoError()
        {
            List<string> errors = new List<string>();

            MovementSegment[] segments = MovementSegment.CreateFromMovements(new System.Collections.ObjectModel.Collection<Movement>(), new RenriLor.ObservablePoint(), errors, "Z", "X");

            Assert.Empty(segments);
            Assert.Empty(errors);
        }

        // The graph's constructor loads a font and the movement's constructor reads packed
        // defaults, neither of which the selection uses; the graph gets its simulator and its
        // segments as the viewer gives them.
        private static MovementGraphView Graph(out Movement _Move, out MovementSegment _Segment)
        {
            MovementGraphView graph = (MovementGraphView)RuntimeHelpers.GetUninitializedObject(typeof(MovementGraphView));
            typeof(MovementGraphView).GetField("model", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(graph, new MovementSimulator());
            _Move = (Movement)RuntimeHelpers.GetUninitializedObject(typeof(LinearMovement));
            _Segment = new StraightSegment(0f, 0f, 10f, 5f, _Move);
            graph.SetMovements(new MovementSegment[] { _Segment });
            return graph;
        }

        [Fact]
        public void EndMovementHighlighting_EndsTheHighlightOfTheMovement()
        {
            MovementGraphView graph = Graph(out Movement move, out MovementSegment segment);
            graph.HighlightMovement(move, System.Drawing.Color.Red, false);
            Assert.True(segment.Highlighting.IsHighlighted);

            graph.ToggleMultiSelection(move);

            Assert.False(segment.Highlighting.IsHighlighted);
            Assert.False(segment.IsSelected);
        }

        [Fact]
        public void EndMovementMouseSelection_UnselectsTheMovement()
        {
            MovementGraphView graph = Graph(out Movement move, out MovementSegment segment);
            segment.IsSelected = true;

            graph.SetMovementRapid(move);

            Assert.False(segment.IsSelected);
        }
    }
}

// Draft tests for 021 (ISO analyzer): the trajectory computer (src/TrajectoryComputer/).
//
// Where the hidden readers or the kernel stop a run (expected, see README):
// - TrajectoryComputer.Compute reads EmbeddedDataReader as soon as a step has interpreter results
//   (tolerances scaled by the machine), so only its empty-step path runs.
// - Line, LineSegment, Plane, AxisRotator and the tool-radius compensation (TrajectoryCompensator)
//   read EmbeddedDataReader in most methods; the 5-axis posting (MWToolpathConvertor,
//   MachinePostUtils, MachineToolManager.NCtoISO) goes through the MeldeRix kernel stand-in.
// - What remains is the arc and angle geometry of GeometryCalculator over points built here, and
//   the angle folding of the trajectory computer, and, on movements built without their
//   constructors, the plane check of AxisVectorWrapper and the angle unwrap of a step's positions.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.InterpolatorResult;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Geometry;
using Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Result;
using Xunit;
using Computer = Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.TrajectoryComputer;
using EnumISOPlane = Obnotec.ISIS.ISOAnalyzer.Data.EnumISOPlane;

namespace TISIS.Tests
{
    public class TrajectoryTests
    {
        private static Vector Point(double _X, double _Y)
        {
            return new Vector(_X, _Y, 0);
        }

        private static Vector ZAxis()
        {
            return new Vector(0, 0, 1);
        }

        private static void AssertPoint(double _X, double _Y, Vector _Actual)
        {
            Assert.Equal(_X, _Actual.CoordinateX, 9);
            Assert.Equal(_Y, _Actual.CoordinateY, 9);
            Assert.Equal(0, _Actual.CoordinateZ, 9);
        }

        #region Trajectory of a step (TrajectoryComputer.Compute)

        [Theory]
        [InlineData(370.0, 10.0)]
        [InlineData(-190.0, 170.0)]
        [InlineData(540.0, 180.0)]
        [InlineData(-30.0, -30.0)]
        public void GetModularAngle_FoldsIntoPlusMinus180(double _Angle, double _Expected)
        {
            Assert.Equal(_Expected, Computer.GetModularAngle(_Angle), 9);
        }

        #endregion

        #region Arc geometry (GeometryCalculator)

        [Theory]
        [InlineData(1.0, 1.0, 1.0, true, Math.PI / 2)]
        [InlineData(1.0, 1.0, 1.0, false, 3 * Math.PI / 2)]
        [InlineData(3.0, 0.0, 1.0, true, 3.0)]
        public void CalculateArcLength_ShortLongAndChordPastTheDiameter(double _X, double _Y, double _Radius, bool _ShortestArc, double _Expected)
        {
            Assert.Equal(_Expected, GeometryCalculator.CalculateArcLength(_X, _Y, _Radius, _ShortestArc), 9);
        }

        [Theory]
        // From (1,0) to (0,1) with radius 1: the short CCW arc turns about (0,0), the short CW arc
        // about (1,1), and the long CCW arc about (1,1) round its far side.
        [InlineData(true, true, 0.0, 0.0)]
        [InlineData(false, true, 1.0, 1.0)]
        [InlineData(true, false, 1.0, 1.0)]
        public void InterpolateArc_CenterFollowsDirectionAndArcChoice(bool _CCW, bool _ShortestArc, double _CenterX, double _CenterY)
        {
            List<Vector> points = GeometryCalculator.InterpolateArc(Point(1, 0), Point(0, 1), 1.0, ZAxis(), _CCW, _ShortestArc, 4);

            Assert.Equal(5, points.Count);
            AssertPoint(1, 0, points.First());
            AssertPoint(0, 1, points.Last());
            foreach (Vector point in points)
            {
                Assert.Equal(1.0, (point - Point(_CenterX, _CenterY)).Length(), 9);
            }

            // The middle point lies halfway round the chosen arc.
            double sweep = _ShortestArc ? Math.PI / 2 : 3 * Math.PI / 2;
            double startAngle = Math.Atan2(0 - _CenterY, 1 - _CenterX);
            double middleAngle = startAngle + (_CCW ? 1 : -1) * sweep / 2;
            AssertPoint(_CenterX + Math.Cos(middleAngle), _CenterY + Math.Sin(middleAngle), points[2]);
        }

        [Theory]
        // Arc about (0,0) from (1,0) to (0,1); points on the unit circle at the given degrees.
        [InlineData(45.0, 1.0, true, true, true)]
        [InlineData(135.0, 1.0, true, true, false)]
        [InlineData(135.0, 1.0, false, false, true)]
        [InlineData(45.0, 1.0, false, false, false)]
        [InlineData(45.0, 2.0, true, true, false)]
        public void IsPointOnArc_DirectionArcChoiceAndRadius(double _Degrees, double _Radius, bool _CCW, bool _ShortestArc, bool _Expected)
        {
            double angle = GeometryCalculator.Deg2Rad(_Degrees);
            Vector point = Point(_Radius * Math.Cos(angle), _Radius * Math.Sin(angle));

            Assert.Equal(_Expected, GeometryCalculator.IsPointOnArc(point, Point(0, 0), Point(1, 0), Point(0, 1), ZAxis(), _CCW, _ShortestArc));
        }

        [Theory]
        // Centers 2 apart, first radius 1: crossing, touching within 0.001 (one midpoint), apart.
        [InlineData(1.5, 2)]
        [InlineData(0.9995, 1)]
        [InlineData(0.5, 0)]
        public void IntersectionBtwCircles_CrossingTouchingAndApart(double _SecondRadius, int _Expected)
        {
            List<Vector> points = GeometryCalculator.IntersectionBtwCircles(Point(0, 0), 1.0, Point(2, 0), _SecondRadius, ZAxis());

            Assert.Equal(_Expected, points.Count);
            if (_Expected == 1)
            {
                AssertPoint(1, 0, points[0]);
            }
            else if (_Expected == 2)
            {
                foreach (Vector point in points)
                {
                    Assert.Equal(1.0, point.Length(), 9);
                    Assert.Equal(_SecondRadius, (point - Point(2, 0)).Length(), 9);
                }
            }
        }

        [Fact]
        public void RotAngleCalc_SignFollowsTheReferenceAxis()
        {
            Assert.Equal(Math.PI / 2, GeometryCalculator.RotAngleCalc(Point(1, 0), Point(0, 3), ZAxis()), 9);
            Assert.Equal(-Math.PI / 2, GeometryCalculator.RotAngleCalc(Point(1, 0), Point(0, 3), new Vector(0, 0, -1)), 9);
        }

        [Theory]
        [InlineData(false, 1)]
        [InlineData(true, -1)]
        public void IsCcw_OrientationOfAPolygon(bool _Reversed, int _Expected)
        {
            // An open square with one corner repeated; the repeated point is skipped.
            List<Vector> square = new List<Vector> { Point(0, 0), Point(1, 0), Point(1, 0), Point(1, 1), Point(0, 1) };
            if (_Reversed)
            {
                square.Reverse();
            }

            Assert.Equal(_Expected, GeometryCalculator.IsCcw(square, ZAxis()));
        }

        [Fact]
        public void IntersectionBtwArcs_NearTangentCirclesGiveOnePoint()
        {
            // Unit circles whose centres are 2.0005 apart touch within 0.001: the arc from -60 to
            // 60 degrees about (0,0) and the arc from 120 to 240 degrees about (2.0005,0) meet once.
            double c = 2.0005;
            double s = Math.Sqrt(3) / 2;
            List<double> firstParams = new List<double>();
            List<double> secondParams = new List<double>();

            List<Vector> points = GeometryCalculator.IntersectionBtwArcs(Point(0, 0), Point(0.5, -s), Point(0.5, s), ZAxis(), true,
                                                                         Point(c, 0), Point(c - 0.5, s), Point(c - 0.5, -s), ZAxis(), true, ref firstParams, ref secondParams);

            Vector point = Assert.Single(points);
            Assert.Equal(c / 2, point.CoordinateX, 9);
            Assert.Equal(0, point.CoordinateY, 9);
            Assert.Equal(0.5, Assert.Single(firstParams), 6);
        }

        [Fact]
        public void EulerSpiral_ProductBelowTheToleranceGivesFinitePoints()
        {
            List<Vector> points = GeometryCalculator.EulerSpiral(0.5, 1.0, 1.0);

            Assert.Equal(2, points.Count);
            Assert.Equal(0, points[0].CoordinateX);
            Assert.Equal(0, points[0].CoordinateY);
            Assert.False(double.IsNaN(points[1].CoordinateX) || double.IsNaN(points[1].CoordinateY));
        }

        [Fact]
        public void InterpolateBtwVectors_StepsAreRadians()
        {
            // A quarter turn with tolerance 0.5 gives four steps of 22.5 degrees.
            List<Vector> vectors = GeometryCalculator.InterpolateBtwVectors(Point(1, 0), Point(0, 1), 0.5);

            Assert.Equal(5, vectors.Count);
            Assert.Equal(Math.Sqrt(0.5), vectors[2].CoordinateX, 9);
            Assert.Equal(Math.Sqrt(0.5), vectors[2].CoordinateY, 9);
        }

        #endregion

        // Movements and axes are built without their constructors, which read packed defaults; the
        // code under test reads only the members set here.
        private static Axis NamedAxis(string _Name, EnumAxisDirection _Direction)
        {
            Axis axis = (Axis)RuntimeHelpers.GetUninitializedObject(typeof(Axis));
            axis.Name = _Name;
            axis.Direction = _Direction;
            return axis;
        }

        private static AxisSegment Segment(Axis _Axis, double _Start, double _End)
        {
            AxisSegment segment = new AxisSegment { Axis = _Axis, StartValue = _Start, EndValue = _End };
            segment.StartCoordinateValue.MachineCoordinate = _Start;
            segment.EndCoordinateValue.MachineCoordinate = _End;
            return segment;
        }

        private static Movement Move(EnumISOPlane _Plane, int _Position, params AxisSegment[] _Segments)
        {
            Movement movement = (Movement)RuntimeHelpers.GetUninitializedObject(typeof(LinearMovement));
            movement.AxisSegments = _Segments.ToList();
            movement.UnUsedAxisSegments = new List<AxisSegment>();
            movement.InterpolationPlane = _Plane;
            movement.Position = _Position;
            return movement;
        }

        [Fact]
        public void IsMoveInPlane_ZCPlaneTakesCAndRejectsY()
        {
            MethodInfo lIsMoveInPlane = typeof(Computer).Assembly.GetType("Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Geometry.AxisVectorWrapper").GetMethod("IsMoveInPlane", BindingFlags.Public | BindingFlags.Static);
            Axis z = NamedAxis("Z", EnumAxisDirection.Z);
            Axis c = NamedAxis("C", EnumAxisDirection.C);
            Axis y = NamedAxis("Y", EnumAxisDirection.Y);

            Movement zc = Move(EnumISOPlane.ZC, 1, Segment(z, 0, 5), Segment(c, 0, 90));
            Movement zcAndY = Move(EnumISOPlane.ZC, 1, Segment(z, 0, 5), Segment(c, 0, 90), Segment(y, 0, 2));

            Assert.True((bool)lIsMoveInPlane.Invoke(null, new object[] { zc }));
            Assert.False((bool)lIsMoveInPlane.Invoke(null, new object[] { zcAndY }));
        }

        [Fact]
        public void ComputeTrajectory_PlaneChangeDoesNotUnwrapAgainstTheOldPlaneAngle()
        {
            Axis x = NamedAxis("X", EnumAxisDirection.X);
            Axis z = NamedAxis("Z", EnumAxisDirection.Z);
            // Z-X plane at angle +90 degrees, then the Y-Z plane at -90 degrees.
            InterpolatedPosition first = new InterpolatedPosition { Movement = Move(EnumISOPlane.ZX, 1, Segment(x, 0, 0), Segment(z, 0, 0)) };
            first.Results.Add("X", new AxisResult { Value = 1 });
            first.Results.Add("Z", new AxisResult { Value = 1 });
            InterpolatedPosition second = new InterpolatedPosition { Movement = Move(EnumISOPlane.YZ, 2, Segment(x, 0, 0), Segment(z, 0, 0)) };
            second.Results.Add("Y", new AxisResult { Value = 1 });
            second.Results.Add("Z", new AxisResult { Value = -1 });
            TrajectoryComputerResult lResult = new TrajectoryComputerResult();
            lResult.InterpolatedPositions.Add(first);
            lResult.InterpolatedPositions.Add(second);
            ISOSynchroStep step = new ISOSynchroStep { TrajectoryComputerResult = lResult };

            MethodInfo lComputeTrajectory = typeof(Computer).GetMethod("ComputeTrajectory", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(ISOSynchroStep) }, null);
            lComputeTrajectory.Invoke(new Computer(), new object[] { step });

            Assert.Equal(Math.PI / 2, first.Results["Z"].Value, 9);
            Assert.Equal(-Math.PI / 2, second.Results["Z"].Value, 9);
        }

        [Fact]
        public void StartPunches_LeavesNothingOfALongerEarlierFile()
        {
            string lFile = Path.Combine(Path.GetDirectoryName(typeof(Computer).Assembly.Location), "Hope.csv");
            File.WriteAllText(lFile, new string('x', 4000));
            try
            {
                // Channel 11 with no movement writes only the header rows of the punch table.
                MethodInfo lStartPunches = typeof(Computer).GetMethod("StartPunches", BindingFlags.NonPublic | BindingFlags.Instance);
                lStartPunches.Invoke(new Computer(), new object[] { new Dictionary<int, List<MachineAction>> { { 11, new List<MachineAction>() } } });

                string lText = File.ReadAllText(lFile);
                Assert.DoesNotContain("x", lText.Substring(lText.IndexOf('\n')));
                Assert.EndsWith("-1;-1.000;-1.000;\r\n", lText);
            }
            finally
            {
                File.Delete(lFile);
            }
        }

        [Fact]
        public void CreatePunches_ChannelsWithoutPunchMovementKeepTheirActions()
        {
            List<MachineAction> lChannel1 = new List<MachineAction>();
            List<MachineAction> lChannel11 = new List<MachineAction>();
            MethodInfo lCreatePunches = typeof(Computer).GetMethod("CreatePunches", BindingFlags.NonPublic | BindingFlags.Instance);

            var lResult = (Dictionary<int, List<MachineAction>>)lCreatePunches.Invoke(new Computer(), new object[] { new Dictionary<int, List<MachineAction>> { { 11, lChannel11 }, { 1, lChannel1 } } });

            Assert.Same(lChannel11, lResult[11]);
            Assert.Same(lChannel1, lResult[1]);
        }
    }
}

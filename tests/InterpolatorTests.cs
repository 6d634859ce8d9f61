using System.Runtime.CompilerServices;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.Interpolator;
using Obnotec.TISIS.Interpolator.Data;
using Xunit;

namespace TISIS.Tests
{
    public class InterpolatorTests
    {
        // The analyzer's calls refuse a segment without acceleration, motion or feed, and report why.
        [Theory]
        [InlineData(10.0, 0.0, 0.0, 100.0, 0.0, ComputerConstant.IPO_ERROR_ACC_NULL)]
        [InlineData(10.0, 0.0, 0.0, 100.0, -1.0, ComputerConstant.IPO_ERROR_ACC_NULL)]
        [InlineData(0.0, 0.0, 0.0, 100.0, 5.0, ComputerConstant.IPO_ERROR_SEG_NULL)]
        [InlineData(10.0, 0.0, 0.0, 0.0, 5.0, ComputerConstant.IPO_ERROR_NOSPEED)]
        public void SetInterpolationRefusesBadSegments(double _X, double _Y, double _Z, double _Feed, double _Acceleration, ulong _Error)
        {
            ComputerInterface core = new ComputerInterface();
            core.InitializeFreeInterpolation();

            Assert.False(core.SetInterpolation(ComputerConstant.SEG_LINEAR, _X, _Y, _Z, _Feed, _Acceleration, 0.0, null, 0, 1.0));
            Assert.Equal(_Error, core.GetError());
            Assert.Equal(0.0, core.GetCurvLength());
        }

        [Fact]
        public void TrajectoryLength_MeasuredAgainAfterAnotherSegment_IsTheSumOfTheSegments()
        {
            ComputerInterface core = new ComputerInterface();
            core.InitializeFreeInterpolation();
            Movement movement = (Movement)RuntimeHelpers.GetUninitializedObject(typeof(LinearMovement));

            Assert.True(core.SetInterpolation(ComputerConstant.SEG_LINEAR, 10.0, 0.0, 0.0, 100.0, 5.0, 0.0, movement, 0, 1.0));
            Assert.Equal(10.0, core.GetCurvLength(), 9);
            Assert.True(core.SetInterpolation(ComputerConstant.SEG_LINEAR, 0.0, 5.0, 0.0, 100.0, 5.0, 0.0, movement, 0, 1.0));
            Assert.Equal(15.0, core.GetCurvLength(), 9);
        }

        // A trajectory without segments has no first step and names no movement.
        [Fact]
        public void FirstStepOfAnEmptyTrajectoryFails()
        {
            ComputerInterface core = new ComputerInterface();
            core.InitializeFreeInterpolation();
            double time = 0, length = 0, x = 0, y = 0, z = 0, speed = 0, acceleration = 0;
            long steps = 0;
            ulong phase = 0;
            Movement movement = null;

            Assert.False(core.GetFirstStep(ref time, ref steps, ref length, ref x, ref y, ref z, ref speed, ref acceleration, ref phase, ref movement));
            Assert.Equal(ComputerConstant.IPO_ERROR_NUMBERPOINTINFUNCTION, core.GetError());
            Assert.Null(movement);
        }

        // A point at a distance along a straight segment lies on the line; the slave axis only
        // moves by its share of the segment.
        [Theory]
        [InlineData(10.0, 0.0, 0.0, 5.0, 5.0, 0.0, 0.0)]
        [InlineData(0.0, 8.0, 0.0, 2.0, 0.0, 2.0, 0.0)]
        [InlineData(3.0, 4.0, 12.0, 6.5, 1.5, 2.0, 6.0)]
        [InlineData(0.0, 0.0, -4.0, 1.0, 0.0, 0.0, -1.0)]
        public void LinearSegmentProjection(double _X, double _Y, double _Z, double _Distance, double _ExpectedX, double _ExpectedY, double _ExpectedZ)
        {
            ComputerInterface core = new ComputerInterface();
            double x = 0, y = 0, z = 0;

            Assert.True(core.GetSegProjPoint(ComputerConstant.SEG_LINEAR, _Distance, 0.0, _X, _Y, _Z, ref x, ref y, ref z));
            Assert.Equal(_ExpectedX, x, 9);
            Assert.Equal(_ExpectedY, y, 9);
            Assert.Equal(_ExpectedZ, z, 9);
        }

        // A distance before the start or past the end (beyond the position tolerance) has no point.
        [Theory]
        [InlineData(-0.5)]
        [InlineData(10.01)]
        public void ProjectionOutsideTheSegmentFails(double _Distance)
        {
            ComputerInterface core = new ComputerInterface();
            double x = 0, y = 0, z = 0;

            Assert.False(core.GetSegProjPoint(ComputerConstant.SEG_LINEAR, _Distance, 0.0, 6.0, 8.0, 0.0, ref x, ref y, ref z));
        }
    }
}

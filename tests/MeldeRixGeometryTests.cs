using System;
using MeldeRix;
using Xunit;

namespace TISIS.Tests
{
    /// <summary>
    /// The geometry 068 and 092 need from MeldeRix (033): arcs between frames, the inverse of a
    /// transformation matrix and widening a box by a point.
    /// </summary>
    public class MeldeRixArcAndMatrixTests
    {
        private static Frame At(float x, float y)
        {
            return new Frame(new Vectorf(x, y, 0f), new Quaternion(0f, new Vectorf(0f, 0f, 1f)));
        }

        [Theory]
        // a quarter turn counter-clockwise about +Z: half way is at 45 degrees
        [InlineData(1f, 0f, 0f, 1f, 1f, 0.5f, 0.70711f, 0.70711f)]
        // the same ends about -Z go the long way round (270 degrees): half way is at -135 degrees
        [InlineData(1f, 0f, 0f, 1f, -1f, 0.5f, -0.70711f, -0.70711f)]
        // coincident ends make a full turn
        [InlineData(1f, 0f, 1f, 0f, 1f, 0.5f, -1f, 0f)]
        // the radius changes linearly from start to end (1 to 3): at t = 1 the end is reached
        [InlineData(1f, 0f, -3f, 0f, 1f, 1f, -3f, 0f)]
        public void ArcInterpolator2_TurnsAboutTheNormalFromStartToEnd(float sx, float sy, float ex, float ey, float normalZ, float t, float px, float py)
        {
            ArcInterpolator2 arc = new ArcInterpolator2(At(sx, sy), At(ex, ey), new Vectorf(0f, 0f, 0f), new Vectorf(0f, 0f, normalZ));

            Vectorf position = arc.GetFrame(t).Position;

            Assert.Equal(px, position.X, 4);
            Assert.Equal(py, position.Y, 4);
            Assert.Equal(0f, position.Z, 4);
        }

        [Fact]
        public void TransformationMatrix_InvertUndoesRotationAndTranslation()
        {
            // A quarter turn about Z (zeros on the diagonal need row swaps) then a translation.
            TransformationMatrixManaged matrix = TransformationMatrixManaged.Create3dTranslation(new Vectorf(5f, -2f, 7f));
            matrix[0, 0] = 0f; matrix[0, 1] = -1f;
            matrix[1, 0] = 1f; matrix[1, 1] = 0f;
            TransformationMatrixManaged inverse = MatrixCopy(matrix);

            inverse.Invert();

            TransformationMatrixManaged product = matrix * inverse;
            for (int row = 0; row < 4; row++)
                for (int column = 0; column < 4; column++)
                    Assert.Equal(row == column ? 1f : 0f, product[row, column], 5);
            // The inverse moves the translated origin back: R^-1 * -(5, -2, 7) = (2, 5, -7).
            Assert.Equal(new[] { 2f, 5f, -7f }, new[] { inverse[0, 3], inverse[1, 3], inverse[2, 3] });
        }

        [Fact]
        public void BoundingBoxf_UnionWidensOnlyTheSidesThePointLiesBeyond()
        {
            BoundingBoxf box = new BoundingBoxf(new Vectorf(0f, 0f, 0f), new Vectorf(1f, 1f, 1f));

            box.Union(new Vectorf(-2f, 0.5f, 4f));

            Assert.Equal(new[] { -2f, 0f, 0f }, new[] { box.LowerLeft.X, box.LowerLeft.Y, box.LowerLeft.Z });
            Assert.Equal(new[] { 1f, 1f, 4f }, new[] { box.UpperRight.X, box.UpperRight.Y, box.UpperRight.Z });
        }

        private static TransformationMatrixManaged MatrixCopy(TransformationMatrixManaged matrix)
        {
            TransformationMatrixManaged copy = new TransformationMatrixManaged();
            Array.Copy(matrix.GetData(), copy.GetData(), 16);
            return copy;
        }
    }
}

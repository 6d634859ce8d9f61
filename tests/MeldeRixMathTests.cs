using System;
using MeldeRix;
using Xunit;

namespace TISIS.Tests
{
    public class MeldeRixGeometryTests
    {
        [Fact]
        public void Vectorf_OperatorsAreDotCrossAndLength()
        {
            Vectorf x = new Vectorf(1, 0, 0);
            Vectorf y = new Vectorf(0, 1, 0);

            Vectorf z = x % y;

            Assert.Equal(1f, z.Z);
            Assert.Equal(0f, x * y);
            Assert.Equal(5f, ~new Vectorf(3, 4, 0));
            Assert.Equal(-1f, (-x).X);
        }

        [Fact]
        public void Vectorf_NormalizeChangesInPlaceNormalizedReturnsCopy()
        {
            Vectorf v = new Vectorf(0, 3, 4);
            Vectorf unit = v.Normalized();
            Vectorf zero = new Vectorf();

            Assert.Equal(5f, v.Length);
            Assert.Equal(1f, unit.Length, 5);
            v.Normalize();
            zero.Normalize();
            Assert.Equal(0.8f, v.Z, 5);
            Assert.Equal(0f, zero.Length);
        }

        [Fact]
        public void BoundingBoxf_CenterDiagonalAndMaxExtent()
        {
            BoundingBoxf box = new BoundingBoxf(new Vectorf(-1, 0, 0), new Vectorf(2, 4, 0));

            Assert.Equal(0.5f, box.Center.X);
            Assert.Equal(5f, box.Diagonal);
            Assert.Equal(4f, box.MaxExtent);
        }

        [Fact]
        public void TransformationMatrix_TranslationAffectsPointsNotDirections()
        {
            TransformationMatrixManaged t = TransformationMatrixManaged.Create3dTranslation(new Vectorf(1, 2, 3));
            TransformationMatrixManaged twice = t * t;

            Assert.Equal(2f, twice[0, 3]);
            Assert.Equal(6f, twice.GetData()[14]);
            Vectorf direction = TransformationMatrixManaged.TransformVector(twice, new Vectorf(0, 0, 1));
            Assert.Equal(0f, direction.X);
            Assert.Equal(1f, direction.Z);
        }
    }
}

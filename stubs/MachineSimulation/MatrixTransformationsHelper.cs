// Stand-in for the machine-simulation engine's matrix helpers: conversion between MeldeRix's
// column-major TransformationMatrixManaged and OpenTK's Matrix4 (row vectors, translation in Row3).
using MeldeRix;
using OpenTK;

namespace MachineSimulation.MachineModel
{
    public static class MatrixTransformationsHelper
    {
        /// <summary>Below this a length or divider counts as zero.</summary>
        public const float Tolerance = 1e-6f;

        public static TransformationMatrixManaged Copy(TransformationMatrixManaged matrix)
        {
            TransformationMatrixManaged result = new TransformationMatrixManaged();
            matrix.GetData().CopyTo(result.GetData(), 0);
            return result;
        }

        /// <summary>The column-major data of the matrix is the row-major data of OpenTK's transposed layout.</summary>
        public static Matrix4 ToMatrix4(TransformationMatrixManaged matrix)
        {
            float[] d = matrix.GetData();
            return new Matrix4(d[0], d[1], d[2], d[3], d[4], d[5], d[6], d[7], d[8], d[9], d[10], d[11], d[12], d[13], d[14], d[15]);
        }

        public static TransformationMatrixManaged ToTransformationMatrix(Matrix4 matrix)
        {
            TransformationMatrixManaged result = new TransformationMatrixManaged();
            float[] d = result.GetData();
            for (int row = 0; row < 4; row++)
            {
                for (int column = 0; column < 4; column++)
                {
                    d[row * 4 + column] = matrix[row, column];
                }
            }
            return result;
        }
    }
}

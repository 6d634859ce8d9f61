namespace MeldeRix
{
    /// <summary>
    /// 4x4 transformation matrix of single precision values, stored column by column as OpenGL
    /// expects it (the translation sits in elements 12, 13 and 14). A new matrix is the identity.
    /// </summary>
    public class TransformationMatrixManaged
    {
        private readonly float[] data = new float[16];

        public TransformationMatrixManaged()
        {
            data[0] = data[5] = data[10] = data[15] = 1f;
        }

        /// <summary>
        /// Returns the matrix elements themselves (not a copy), column by column; changing the
        /// array changes the matrix.
        /// </summary>
        public float[] GetData()
        {
            return data;
        }

        /// <summary>Element in the given row and column.</summary>
        public float this[int row, int column]
        {
            get { return data[column * 4 + row]; }
            set { data[column * 4 + row] = value; }
        }

        /// <summary>
        /// Replaces this matrix by its inverse (Gauss-Jordan elimination with partial pivoting,
        /// in double precision). A singular matrix gives non-finite elements.
        /// </summary>
        public void Invert()
        {
            double[,] a = new double[4, 8];
            for (int row = 0; row < 4; row++)
            {
                for (int column = 0; column < 4; column++)
                    a[row, column] = this[row, column];
                a[row, 4 + row] = 1.0;
            }
            for (int column = 0; column < 4; column++)
            {
                int pivot = column;
                for (int row = column + 1; row < 4; row++)
                {
                    if (System.Math.Abs(a[row, column]) > System.Math.Abs(a[pivot, column]))
                        pivot = row;
                }
                for (int k = 0; k < 8; k++)
                {
                    double swap = a[column, k];
                    a[column, k] = a[pivot, k];
                    a[pivot, k] = swap;
                }
                double divisor = a[column, column];
                for (int k = 0; k < 8; k++)
                    a[column, k] /= divisor;
                for (int row = 0; row < 4; row++)
                {
                    if (row == column)
                        continue;
                    double factor = a[row, column];
                    for (int k = 0; k < 8; k++)
                        a[row, k] -= factor * a[column, k];
                }
            }
            for (int row = 0; row < 4; row++)
            {
                for (int column = 0; column < 4; column++)
                    this[row, column] = (float)a[row, 4 + column];
            }
        }

        public static TransformationMatrixManaged Create3dTranslation(Vectorf translation)
        {
            TransformationMatrixManaged result = new TransformationMatrixManaged();
            result[0, 3] = translation.X;
            result[1, 3] = translation.Y;
            result[2, 3] = translation.Z;
            return result;
        }

        /// <summary>Transforms a direction: the rotation part applies, the translation does not.</summary>
        public static Vectorf TransformVector(TransformationMatrixManaged matrix, Vectorf vector)
        {
            return new Vectorf(
                matrix[0, 0] * vector.X + matrix[0, 1] * vector.Y + matrix[0, 2] * vector.Z,
                matrix[1, 0] * vector.X + matrix[1, 1] * vector.Y + matrix[1, 2] * vector.Z,
                matrix[2, 0] * vector.X + matrix[2, 1] * vector.Y + matrix[2, 2] * vector.Z);
        }

        public static TransformationMatrixManaged operator *(TransformationMatrixManaged a, TransformationMatrixManaged b)
        {
            TransformationMatrixManaged result = new TransformationMatrixManaged();
            for (int row = 0; row < 4; row++)
            {
                for (int column = 0; column < 4; column++)
                {
                    float sum = 0f;
                    for (int k = 0; k < 4; k++)
                        sum += a[row, k] * b[k, column];
                    result[row, column] = sum;
                }
            }
            return result;
        }
    }
}

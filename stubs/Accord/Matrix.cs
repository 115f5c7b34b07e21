// Stand-in for Accord.Math (Accord.NET), which no package registry serves: only Matrix.Inverse,
// the one member the program calls (the band-pass filter's 8x8 initial-condition matrix).
namespace Accord.Math
{
    public static class Matrix
    {
        /// <summary>
        /// The inverse of a square matrix, by Gauss-Jordan elimination with partial pivoting.
        /// Throws InvalidOperationException for a singular matrix.
        /// </summary>
        public static double[,] Inverse(this double[,] matrix)
        {
            int n = matrix.GetLength(0);
            if (n != matrix.GetLength(1))
                throw new System.ArgumentException("Matrix must be square.", "matrix");

            double[,] a = (double[,])matrix.Clone();
            double[,] inv = new double[n, n];
            for (int i = 0; i < n; i++)
                inv[i, i] = 1.0;

            for (int col = 0; col < n; col++)
            {
                int pivot = col;
                for (int row = col + 1; row < n; row++)
                    if (System.Math.Abs(a[row, col]) > System.Math.Abs(a[pivot, col]))
                        pivot = row;
                if (a[pivot, col] == 0.0)
                    throw new System.InvalidOperationException("Matrix is singular.");

                if (pivot != col)
                {
                    for (int k = 0; k < n; k++)
                    {
                        double t = a[col, k]; a[col, k] = a[pivot, k]; a[pivot, k] = t;
                        t = inv[col, k]; inv[col, k] = inv[pivot, k]; inv[pivot, k] = t;
                    }
                }

                double p = a[col, col];
                for (int k = 0; k < n; k++)
                {
                    a[col, k] /= p;
                    inv[col, k] /= p;
                }

                for (int row = 0; row < n; row++)
                {
                    if (row == col || a[row, col] == 0.0)
                        continue;
                    double f = a[row, col];
                    for (int k = 0; k < n; k++)
                    {
                        a[row, k] -= f * a[col, k];
                        inv[row, k] -= f * inv[col, k];
                    }
                }
            }
            return inv;
        }
    }
}

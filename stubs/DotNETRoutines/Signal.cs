// Stand-in for DotNETRoutines, which no package registry serves: only Signal.FFT, the one
// member of this class the program calls (the Graph View's spectrum).
namespace DotNETRoutines
{
    public static class Signal
    {
        /// <summary>
        /// The forward, unnormalised discrete Fourier transform X[k] = sum x[n] e^(-2 pi i k n / N).
        /// Input and output are interleaved (re, im) pairs of length 2N; N need not be a power of
        /// two (radix-2 when it is, a direct DFT otherwise).
        /// </summary>
        public static double[] FFT(double[] data)
        {
            int n = data.Length / 2;
            double[] re = new double[n];
            double[] im = new double[n];
            for (int i = 0; i < n; i++)
            {
                re[i] = data[2 * i];
                im[i] = data[2 * i + 1];
            }

            if (n > 0 && (n & (n - 1)) == 0)
                Radix2(re, im);
            else
                Direct(ref re, ref im);

            double[] result = new double[2 * n];
            for (int i = 0; i < n; i++)
            {
                result[2 * i] = re[i];
                result[2 * i + 1] = im[i];
            }
            return result;
        }

        private static void Radix2(double[] re, double[] im)
        {
            int n = re.Length;
            for (int i = 1, j = 0; i < n; i++)
            {
                int bit = n >> 1;
                for (; (j & bit) != 0; bit >>= 1)
                    j ^= bit;
                j ^= bit;
                if (i < j)
                {
                    double t = re[i]; re[i] = re[j]; re[j] = t;
                    t = im[i]; im[i] = im[j]; im[j] = t;
                }
            }
            for (int len = 2; len <= n; len <<= 1)
            {
                double angle = -2 * System.Math.PI / len;
                for (int start = 0; start < n; start += len)
                {
                    for (int k = 0; k < len / 2; k++)
                    {
                        double wr = System.Math.Cos(angle * k), wi = System.Math.Sin(angle * k);
                        int a = start + k, b = a + len / 2;
                        double tr = re[b] * wr - im[b] * wi;
                        double ti = re[b] * wi + im[b] * wr;
                        re[b] = re[a] - tr; im[b] = im[a] - ti;
                        re[a] += tr; im[a] += ti;
                    }
                }
            }
        }

        private static void Direct(ref double[] re, ref double[] im)
        {
            int n = re.Length;
            double[] cos = new double[n];
            double[] sin = new double[n];
            for (int i = 0; i < n; i++)
            {
                cos[i] = System.Math.Cos(-2 * System.Math.PI * i / n);
                sin[i] = System.Math.Sin(-2 * System.Math.PI * i / n);
            }
            double[] outRe = new double[n];
            double[] outIm = new double[n];
            for (int k = 0; k < n; k++)
            {
                double sr = 0, si = 0;
                for (int t = 0, i = 0; t < n; t++, i = (i + k) % n)
                {
                    sr += re[t] * cos[i] - im[t] * sin[i];
                    si += re[t] * sin[i] + im[t] * cos[i];
                }
                outRe[k] = sr;
                outIm[k] = si;
            }
            re = outRe;
            im = outIm;
        }
    }
}

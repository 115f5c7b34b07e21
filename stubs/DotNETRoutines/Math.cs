// Stand-in for DotNETRoutines, which no package registry serves: only Math.Mag, the one member
// of this class the program calls (the magnitudes of the Graph View's spectrum).
namespace DotNETRoutines
{
    public static class Math
    {
        /// <summary>The magnitude of the complex number re + i im.</summary>
        public static double Mag(double re, double im)
        {
            return System.Math.Sqrt(re * re + im * im);
        }
    }
}

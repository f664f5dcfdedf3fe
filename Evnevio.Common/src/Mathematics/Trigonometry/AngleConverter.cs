/*
 * Stateless arithmetic; each method inverts the other up to floating-point rounding.
 */
using System;

namespace Evnevio.Mathematics.Trigonometry
{
    /// <summary>
    /// Converts angles between degrees and radians.
    /// </summary>
    public static class AngleConverter
    {
        public static double RadiansFromDegrees(double degrees)
        {
            // Example: 90 degrees gives 90 * π / 180 ≈ 1.5708.
            return degrees * Math.PI / 180.0;
        }

        public static double DegreesFromRadians(double radians)
        {
            return radians * 180.0 / Math.PI;
        }
    }
}

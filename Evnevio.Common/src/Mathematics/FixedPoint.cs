using System;

namespace Evnevio.Mathematics
{
    /// <summary>
    /// Converts between doubles and the 16 bit fixed point register values of the transducer.
    /// A Q value is the number of fraction bits: the register holds value * 2^Q.
    /// </summary>
    public static class FixedPoint
    {
        /// <summary>
        /// The largest Q value with which the given value still fits in a register.
        /// Example: 22 gives 10 (22 * 1024 = 22528 fits in a signed short, 22 * 2048 does not).
        /// </summary>
        /// <param name="value">The largest value the register has to hold.</param>
        /// <param name="unsigned">True for an unsigned register (guess: every caller passes false).</param>
        public static short CalculateQValue(double value, bool unsigned)
        {
            double limit = unsigned ? UInt16.MaxValue : Int16.MaxValue;
            double magnitude = Math.Abs(value);
            if (magnitude == 0)
            {
                return (short)(unsigned ? 16 : 15);
            }

            short qValue = (short)Math.Floor(Math.Log(limit / magnitude, 2));
            // Math.Log may round up at an exact power of two.
            while (magnitude * Math.Pow(2, qValue) > limit)
            {
                qValue--;
            }
            return qValue;
        }

        /// <summary>
        /// The value of a register that holds a fixed point value with the given Q value.
        /// </summary>
        public static double Convert(short value, int qValue)
        {
            return value / Math.Pow(2, qValue);
        }

        /// <summary>
        /// The register value for a double with the given Q value, rounded to the nearest step.
        /// </summary>
        public static short Convert2Short(double value, int qValue)
        {
            return Convert2Short(value, qValue, 0);
        }

        /// <summary>
        /// The register value for a double minus an offset with the given Q value, rounded to the
        /// nearest step and held to the range of a short. Example: a gain of 1.002 with offset 1.0
        /// and Q value 16 gives 131.
        /// </summary>
        public static short Convert2Short(double value, int qValue, double offset)
        {
            double scaled = Math.Round((value - offset) * Math.Pow(2, qValue), MidpointRounding.AwayFromZero);
            return (short)Math.Max(Int16.MinValue, Math.Min(Int16.MaxValue, scaled));
        }
    }
}

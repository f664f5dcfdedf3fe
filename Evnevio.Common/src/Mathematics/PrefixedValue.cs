using System;

namespace Evnevio.Mathematics
{
    /// <summary>
    /// A value split into an SI prefix and the value scaled to it, in steps of 1000
    /// (engineering notation). Example: 1500 gives the prefix "k", the multiplier 1000 and the
    /// scaled value 1.5.
    /// </summary>
    public class PrefixedValue
    {
        private const int LowestExponent = -24;
        private const int HighestExponent = 24;

        // The prefixes from 10^-24 to 10^24 in steps of 10^3.
        private static readonly string[] Prefixes =
            { "y", "z", "a", "f", "p", "n", "μ", "m", "", "k", "M", "G", "T", "P", "E", "Z", "Y" };

        private readonly string _prefix;
        private readonly double _multiplier;
        private readonly double _scaledValue;

        /// <summary>
        /// Picks the prefix from the whole range, yocto to yotta.
        /// </summary>
        public PrefixedValue(double value)
            : this(value, LowestExponent, HighestExponent)
        {
        }

        /// <summary>
        /// Picks the prefix between two powers of ten. Example: with 0 and 18, 0.005 stays 0.005
        /// with no prefix, and with -3 and 18 it becomes 5 with the prefix "m".
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="minScalar">The power of ten of the smallest prefix allowed.</param>
        /// <param name="maxScalar">The power of ten of the largest prefix allowed.</param>
        public PrefixedValue(double value, double minScalar, double maxScalar)
        {
            int exponent = 0;
            double magnitude = Math.Abs(value);
            if (magnitude > 0 && !Double.IsInfinity(magnitude))
            {
                exponent = (int)Math.Floor(Math.Log10(magnitude) / 3) * 3;
                // Math.Log10 may round just below an exact power of ten.
                if (magnitude >= Math.Pow(10, exponent + 3))
                {
                    exponent += 3;
                }
            }

            int lowest = Math.Max(LowestExponent, (int)Math.Ceiling(minScalar / 3) * 3);
            int highest = Math.Min(HighestExponent, (int)Math.Floor(maxScalar / 3) * 3);
            exponent = Math.Min(Math.Max(exponent, lowest), highest);

            _prefix = Prefixes[(exponent - LowestExponent) / 3];
            _multiplier = Math.Pow(10, exponent);
            _scaledValue = value / _multiplier;
        }

        /// <summary>
        /// The SI prefix, empty for none.
        /// </summary>
        public string Prefix
        {
            get { return _prefix; }
        }

        /// <summary>
        /// The factor of the prefix: Value = ScaledValue * Multiplier.
        /// </summary>
        public double Multiplier
        {
            get { return _multiplier; }
        }

        /// <summary>
        /// The value in units of the prefix.
        /// </summary>
        public double ScaledValue
        {
            get { return _scaledValue; }
        }
    }
}

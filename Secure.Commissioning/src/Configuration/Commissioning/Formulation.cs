using System;

namespace Secure.Configuration.Commissioning
{
    /// <summary>
    /// The commissioning formulas: reference power, ratios, decimal factors and the scaled values
    /// written to the meter. The meter's own formulas are not in the repository; these are worked
    /// out from the names and from how Commission.CommissioningData combines the results (guess):
    /// - reference power in W: √3 × line voltage (HT) or 3 × phase voltage (LT) × maximum current
    ///   on the primary side (CurrentMax × CT ratio);
    /// - a factor is a signed decimal exponent (the unit of a register is 10^factor); PFAC = 1 − FAC
    ///   comes from the caller, VFAC is the decade of the PT ratio, and IFAC = PFAC − VFAC because
    ///   power = voltage × current;
    /// - DI is the number of decimals of the current (and power) registers, so a current register
    ///   holds amperes × 10^DI / 10^IFAC; voltage registers have no decimals;
    /// - a factor goes into a nibble as 4-bit two's complement (−2 gives 0xE).
    /// </summary>
    public class Formulation
    {
        public double CalculateRefPowerHT(double currentMax, double currentPrimary, double currentSecondary, double voltage)
        {
            return Math.Sqrt(3) * voltage * currentMax * (currentPrimary / currentSecondary);
        }

        public double CalculateRefPowerLT(double currentMax, double currentPrimary, double currentSecondary, double voltage)
        {
            return 3 * voltage * currentMax * (currentPrimary / currentSecondary);
        }

        public float CalculatePTRatio(float voltageSecondary, double voltagePrimary)
        {
            return (float)(voltagePrimary / voltageSecondary);
        }

        public float CalculateCTRatio(float currentSecondary, float currentPrimary)
        {
            return currentPrimary / currentSecondary;
        }

        /// <summary>
        /// The decade of the PT ratio: 11000 / 110 gives 2, equal voltages give 0.
        /// </summary>
        public int CalcuLateVoltageFactor(double voltagePrimary, double voltageSecondary)
        {
            return (int)Math.Floor(Math.Log10(voltagePrimary / voltageSecondary));
        }

        public float CalculateCurrentFactor(float pfac, float vfac)
        {
            return pfac - vfac;
        }

        /// <summary>
        /// FAC as the high nibble of the FAC/DI byte.
        /// </summary>
        public byte GetFactor(int fac)
        {
            return getPowerFactor(fac);
        }

        /// <summary>
        /// A signed factor as a 4-bit two's complement nibble.
        /// </summary>
        public byte getPowerFactor(int factor)
        {
            return (byte)(factor & 0x0F);
        }

        /// <summary>
        /// The voltage limit (a fraction of the voltage: 1.00 is 100 %) in units of 10^VFAC volts.
        /// </summary>
        public float CalculateVoltageLimit(double voltage, float voltageLimit, float vfac)
        {
            return (float)(voltage * voltageLimit / Math.Pow(10, vfac));
        }

        /// <summary>
        /// The maximum current on the primary side as a current register.
        /// </summary>
        public float CalculateCurrentLimit(double currentPrimary, float currentSecondary, float currentMax, float di, float ifac)
        {
            return ScaleCurrent(currentMax * currentPrimary / currentSecondary, di, ifac);
        }

        public float CalculateCurrentBasic(float currentBasic, float di, float ifac)
        {
            return ScaleCurrent(currentBasic, di, ifac);
        }

        public float CalculateCurrentMax(float currentMax, float di, float ifac)
        {
            return ScaleCurrent(currentMax, di, ifac);
        }

        /// <summary>
        /// Volts on the primary side per unit of the voltage register at nominal voltage.
        /// </summary>
        public float CalculateVoltageCommConstant(float voltageNominal, float ptRatio, float vfac)
        {
            return (float)(voltageNominal * ptRatio / Math.Pow(10, vfac));
        }

        public float CalculateCurrentCommConstant(float ctRatio, float di, float ifac, float currentScaled)
        {
            return ScaleCurrent(currentScaled * ctRatio, di, ifac);
        }

        /// <summary>
        /// A primary value, truncated to a whole number of 24 bits: the upper 16 bits as four hex
        /// digits (11000 = 0x002AF8 gives "002A"); calculatePrimaryLowValue gives the low byte.
        /// </summary>
        public string calculatePrimaryValue(double value)
        {
            return ((Convert.ToInt32(Math.Truncate(value)) >> 8) & 0xFFFF).ToString("X4");
        }

        /// <summary>
        /// The low byte of the primary value as two hex digits: 11000 gives "F8".
        /// </summary>
        public string calculatePrimaryLowValue(double value)
        {
            return (Convert.ToInt32(Math.Truncate(value)) & 0xFF).ToString("X2");
        }

        private float ScaleCurrent(double amperes, float di, float ifac)
        {
            return (float)(amperes * Math.Pow(10, di) / Math.Pow(10, ifac));
        }
    }
}

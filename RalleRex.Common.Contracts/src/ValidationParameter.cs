/*
 * Describes a numeric constraint as bounds, allowed increments, a default, supported types and a
 * currency mode.
 */
namespace RalleRex.Common.Contracts
{
    public class ValidationParameter
    {
        public double MinValue;
        public double MaxValue;
        public double[] IncrementBy;
        public double DefaultValue;
        public byte[] SupportedType;
        public short CurrencyMode;
    }
}

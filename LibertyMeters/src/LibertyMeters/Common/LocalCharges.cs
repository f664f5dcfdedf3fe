using RalleRex.Common.Contracts;
using RalleRex.Common.Contracts.Tariff;

namespace LibertyMeters.Common
{
    /// <summary>
    /// Minimum charge of one tariff set as the prepayment tariff file gives it: one entry per slab,
    /// the flat charge, and whether it applies on the fixed charge.
    /// </summary>
    public class LocalMinimumCharges
    {
        public MinimumChargeSlab[] LMC { get; set; }

        /// <summary>In lower currency; null when the file gives no flat minimum charge.</summary>
        public double? FlatMinCharge { get; set; }

        public bool IsApplicableOnFixedCharge { get; set; }
    }

    /// <summary>
    /// One minimum-charge slab: its upper limit (0 for the open last slab), its charge in lower
    /// currency and the unit of that charge.
    /// </summary>
    public class MinimumChargeSlab
    {
        public int Slab { get; set; }

        public double MinChValue { get; set; }

        public MinimumChargeValueType MinimumChargeValueType { get; set; }
    }

    /// <summary>
    /// Fixed charge of one tariff set as the prepayment tariff file gives it.
    /// </summary>
    public class LocalFixedCharge
    {
        public FixedChargeInfo LFixedChargeInfo { get; set; }
    }
}

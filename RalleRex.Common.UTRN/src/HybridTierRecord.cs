/*
 * Describes one tier by its label, mask flag and block records.
 */
namespace RalleRex.Common.UTRN
{
    public class HybridTierRecord
    {
        public string TierLabel { get; set; }
        /// <summary>
        /// Nothing here keeps this count equal to the array's length.
        /// </summary>
        public int NoOfBlockThreshold { get; set; }
        public bool TierMask { get; set; }
        public HybridBlockRecord[] HybridBlockRecords { get; set; }
    }
}

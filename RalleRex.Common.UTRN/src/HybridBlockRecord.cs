/*
 * Holds one block's threshold, value and price, all kept as text.
 */
namespace RalleRex.Common.UTRN
{
    public class HybridBlockRecord
    {
        public string BlockThreshold { get; set; }
        public string BlockThresholdValue { get; set; }
        public string BlockThresholdPrice { get; set; }
    }
}

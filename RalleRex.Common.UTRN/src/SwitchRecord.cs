namespace RalleRex.Common.UTRN
{
    /// <summary>
    /// One tariff switch point within a day type. StartTime and the tier labels are kept as text,
    /// so no parsing or range check happens here.
    /// </summary>
    public class SwitchRecord
    {

        /// <summary>
        /// SwitchTime
        /// </summary>
        public string StartTime { get; set; }
        /// <summary>
        /// LabelValue
        /// </summary>
        public string ImpTierLabel { get; set; }
        /// <summary>
        /// ExpTier
        /// </summary>
        public string ExpTierLabel { get; set; }
        /// <summary>
        /// SW1
        /// </summary>
        public bool SW1 { get; set; }
        /// <summary>
        /// SW2
        /// </summary>
        public bool SW2 { get; set; }
    }
}

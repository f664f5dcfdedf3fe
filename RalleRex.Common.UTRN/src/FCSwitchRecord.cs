namespace RalleRex.Common.UTRN
{
    /// <summary>
    /// One switch point in a day type, holding a time and an enable flag.
    /// </summary>
    public class FCSwitchRecord
    {

        /// <summary>
        /// SwitchTime
        /// </summary>
        public string StartTime { get; set; }
        /// <summary>
        /// CurrentStatus
        /// </summary>
        public bool FCEnable { get; set; }
    }
}

using System;

namespace RalleRex.Common.UTRN
{
    /// <summary>
    /// DayTypeRecord
    /// </summary>
    public class DayTypeRecord
    {

        /// <summary>
        /// DayId
        /// </summary>
        public Byte DayID { get; set; }
        /// <summary>
        /// DayName
        /// </summary>
        public String DayName { get; set; }
        /// <summary>
        /// SwitchRecords
        /// </summary>
        public SwitchRecord[] SwitchRecords { get; set; }

    }
}

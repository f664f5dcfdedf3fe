using System;

namespace RalleRex.Common.UTRN
{
    /// <summary>
    /// DayTypeRecord
    /// </summary>
    public class FCDayTypeRecord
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
        public FCSwitchRecord[] FCSwitchRecords { get; set; }

    }
}

using System;

namespace RalleRex.Common.UTRN
{
    /// <summary>
    /// A date that overrides the normal day type. DayTypeId and DayTypeName both name the day type
    /// to use; IsRecurring is a separate flag.
    /// </summary>
    public class SpecialDateRecord
    {
        /// <summary>
        /// SpecialDate
        /// </summary>
        public DateTime SpecialDate { get; set; }

        /// <summary>
        /// DayTypeId
        /// </summary>
        public int DayTypeId { get; set; }

        /// <summary>
        /// DayTypeName
        /// </summary>
        public string DayTypeName { get; set; }

        /// <summary>
        /// IsRecurring
        /// </summary>
        public bool IsRecurring { get; set; }
    }
}

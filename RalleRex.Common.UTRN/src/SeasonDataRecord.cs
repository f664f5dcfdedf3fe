/*
 * Links a season, by id and start date, to one week's id and name.
 */
using System;

namespace RalleRex.Common.UTRN
{
    public class SeasonDataRecord
    {
        public int SeasonId { get;set; }
        public DateTime SeasonStartDate { get; set; }
        public int WeekId { get; set; }
        public string WeekName { get; set; }
    }
}

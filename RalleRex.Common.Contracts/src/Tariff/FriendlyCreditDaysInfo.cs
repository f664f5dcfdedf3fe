/*
 * System-level friendly credit settings. It holds fixed and variable date arrays, each with a
 * description array beside it, a week-off flag array, and daily start and end times stored as
 * integers.
 */
using System;
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Tariff
{
    [DataContract]
    public class FriendlyCreditDaysInfo : SystemLevelTariffParams
    {
        [DataMember]
        public DateTime[] FixedDaysInfo { get; set; }

        [DataMember]
        public string[] FixedDaysDescription { get; set; }

        [DataMember]
        public DateTime[] VariableDaysInfo { get; set; }

        [DataMember]
        public string[] VariableDaysDescription { get; set; }

        [DataMember]
        public Boolean[] WeekOffDefinition { get; set; }

        [DataMember]
        public Int32 DailyFCStartTime { get; set; }

        [DataMember]
        public Int32 DailyFCEndTime { get; set; }
    }
}

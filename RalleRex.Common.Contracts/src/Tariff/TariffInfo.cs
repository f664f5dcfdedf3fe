/*
 * TariffInfo is a flat set of tariff values: load and current limits, charge and debt identifiers,
 * and temporary connection details. TariffInfoData groups larger related structures: pending FAC
 * entries, temporary connection details, friendly credit days, and retrospective debt recovery.
 * Neither class is marked DataContract. TariffInfoData's constructor fills in friendly credit days
 * and debt recovery, so those two are never null on a new instance.
 */
using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;


namespace RalleRex.Common.Contracts.Tariff
{
    public class TariffInfo
    {
        
        [JsonProperty]
        public Int32? FeatureSetNo { get; set; }        

        [JsonProperty]
        public Int32? TariffRefNo { get; set; }

        [JsonProperty]
        public string TariffLabel { get; set; }

        /// <summary>
        /// The Int32? members can be null, and JSON writes them as null instead of a zero.
        /// </summary>
        [JsonProperty]
        public Int32? MeterCategoryIndex { get; set; }

        [JsonProperty]
        public double SanctionedLoad { get; set; }

        [JsonProperty]
        public double LoadLimit { get; set; }

        [JsonProperty]
        public Int32 CurrentLimit { get; set; }

        [JsonProperty]
        public Int32 ECL { get; set; }

        [JsonProperty]
        public Int32 MCL { get; set; }

        [JsonProperty]
        public Int32? FACId { get; set; }

        [JsonProperty]
        public Int32? FCId { get; set; }     

        [JsonProperty]
        public Int32? DebtId { get; set; }

        [DataMember]
        public ConnectionMode ConnectionMode { get; set; }

        [DataMember]
        public TempConnectionType? TempConnectionType { get; set; }

        /// <summary>
        /// TempConnectionType, TempActivationDate and TempConnectionDays are nullable, but
        /// TempDayMode is not. It therefore always carries an enum value, which is the enum's zero
        /// value when unset.
        /// </summary>
        [DataMember]
        public DateTime? TempActivationDate { get; set; }

        [DataMember]
        public TempConnectionDayMode TempDayMode { get; set; }

        [DataMember]
        public Int32? TempConnectionDays { get; set; }

        [JsonProperty]
        public DateTime? LastFacDate { get; set; }
        
    }
    public class TariffInfoData
    {
        public TariffInfoData()
        {
            // Both daily times start at -1 and every array starts empty, not null. Code reading a
            // new instance can therefore use each array's Length without a null check.
            this.FriendlyCreditDaysInfo = 
                new FriendlyCreditDaysInfo()
                {
                    DailyFCEndTime = -1,
                    DailyFCStartTime = -1,
                    FixedDaysDescription = new string[] { },
                    FixedDaysInfo = new DateTime[] { },
                    VariableDaysDescription = new string[] { },
                    VariableDaysInfo = new DateTime[] { },
                    WeekOffDefinition = new bool[] { }
                };

            this.RetrospectiveDebtRecoveryInfo = new RetrospectiveDebtRecoveryInfo();            
        }

        /// <summary>
        /// The constructor leaves PendingFACInfo and TempConnectionInfo null.
        /// </summary>
        [JsonProperty]
        public FACInfo[] PendingFACInfo { get; set; }

        [JsonProperty]
        public TemporaryConnectionInfo TempConnectionInfo { get; set; }

        [JsonProperty]
        public FriendlyCreditDaysInfo FriendlyCreditDaysInfo { get; set; }

        [JsonProperty]
        public RetrospectiveDebtRecoveryInfo RetrospectiveDebtRecoveryInfo { get; set; }
        
    }

}

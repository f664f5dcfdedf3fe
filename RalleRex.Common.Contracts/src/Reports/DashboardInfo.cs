using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

using Newtonsoft.Json;

namespace RalleRex.Common.Contracts.Reports
{
    /// <summary>
    /// A class containting dashboard info
    /// </summary>
    [DataContract]
    public class DashboardInfo
    {
        /// <summary>
        /// Sales count
        /// </summary>
        [DataMember]
        public int SalesRecordCount { get; set; } // Sales count
        /// <summary>
        /// list of sales info
        /// </summary>
        [DataMember]
        [JsonIgnore]
        public List<SalesInfo> SalesInfoList { get; set; } // list of sales info
        /// <summary>
        /// irrargular customer count
        /// </summary>
        [DataMember]
        public int IrragularCustomerCount { get; set; } // irrargular customer count
        /// <summary>
        /// total tariff count
        /// </summary>
        [DataMember]
        public int TotalTariffCount { get; set; } // total tariff count
        /// <summary>
        /// shows the draft tariff count
        /// </summary>
        [DataMember]
        public int DraftTariffCount { get; set; } // shows the draft tariff count
        /// <summary>
        /// shows the submitted tariff count
        /// </summary>
        [DataMember]
        public int SubmittedTariffCount { get; set; } // shows the submitted tariff count
        /// <summary>
        /// shows the published tariff count
        /// </summary>
        [DataMember]
        public int PublishedTariffCount { get; set; } // shows the published tariff count
        /// <summary>
        /// shows the tamper reset count
        /// </summary>
        [DataMember]
        public int TamperResetCount { get; set; } // shows the tamper reset count
        /// <summary>
        /// shows the max overload reset count
        /// </summary>
        [DataMember]
        public int MaxOverLoadReset { get; set; } // shows the max overload reset count
        /// <summary>
        /// shows the tamper and max overload reset count
        /// </summary>
        [DataMember]
        public int TamperAndMaxOverLoadReset { get; set; } // shows the tamper and max overload reset count
        /// <summary>
        /// total meters
        /// </summary>
        [DataMember]
        public int TotalMeters { get; set; } // total meters
        /// <summary>
        /// total meter installed
        /// </summary>
        [DataMember]
        public int MeterInstalled { get; set; } // total meter installed
        /// <summary>
        /// total meters in store
        /// </summary>
        [DataMember]
        public int MeterInStore { get; set; } // total meters in store
        /// <summary>
        /// total meters inactive
        /// </summary>
        [DataMember]
        public int MeterInactive { get; set; } // total meters inactive
        /// <summary>
        /// total meters faulty
        /// </summary>
        [DataMember]
        public int MeterFaulty { get; set; } // total meters faulty
        /// <summary>
        /// shows the meter reading process count
        /// </summary>
        [DataMember]
        public int MeterReadingCodeProcessCount { get; set; } // shows the meter reading process count
        /// <summary>
        /// shows the total customer count
        /// </summary>
        [DataMember]
        public int TotalCustomers { get; set; } // shows the total customer count
        /// <summary>
        /// shows the active customer count
        /// </summary>
        [DataMember]
        public int ActiveCustomers { get; set; } // shows the active customer count
        /// <summary>
        /// shows the inactive customer count
        /// </summary>
        [DataMember]
        public int InactiveCustomers { get; set; } // shows the inactive customer count
        /// <summary>
        /// shows the sync customer count
        /// </summary>
        [DataMember]
        public int SyncCustomers { get; set; } // shows the sync customer count
        /// <summary>
        /// shows the desync customer count
        /// </summary>
        [DataMember]
        public int DeSyncCustomers { get; set; } // shows the desync customer count
        /// <summary>
        /// shows the permanent customer count
        /// </summary>
        [DataMember]
        public int PermanentCustomers { get; set; } // shows the permanent customer count
        /// <summary>
        /// shows the temporary customer count
        /// </summary>
        [DataMember]
        public int TemporaryCustomers { get; set; } // shows the temporary customer count
        /// <summary>
        /// Last update time of the report
        /// </summary>
        [DataMember]
        public DateTime LastUpdateTime { get; set; } // Last update time of the report
    } // end of class
}

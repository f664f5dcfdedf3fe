using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Reports
{
    /// <summary>
    /// A class containing consumer category summary info 
    /// </summary>
    [DataContract]
    public class ConsumerCategorySummaryInfo
    {
        /// <summary>
        /// represents the tariff category
        /// </summary>
        [DataMember]
        public string TariffCategory { get; set; } // represents the tariff category
        /// <summary>
        /// represents the tariff code
        /// </summary>
        [DataMember]
        public string TariffCode { get; set; } // represents the tariff code
        /// <summary>
        /// represents the tarriff name
        /// </summary>
        [DataMember]
        public string TariffName { get; set; } // represents the tarriff name
        /// <summary>
        /// shows no of active customers
        /// </summary>
        [DataMember]
        public int ActiveCount { get; set; } // shows no of active customers
        /// <summary>
        /// shows no of deactive customers
        /// </summary>
        [DataMember]
        public int DeactiveCount { get; set; } // shows no of deactive customers
        /// <summary>
        /// permanent connection count
        /// </summary>
        [DataMember]
        public int PermanentConnectionCount { get; set; } // permanent connection count
        /// <summary>
        /// temporary connection count
        /// </summary>
        [DataMember]
        public int TempConnectionCount { get; set; } // temporary connection count
        /// <summary>
        /// Tariff sync count
        /// </summary>
        [DataMember]
        public int TariffSyncCount { get; set; } // Tariff sync count
        /// <summary>
        /// Tariff desync count
        /// </summary>
        [DataMember]
        public int TariffDeSyncCount { get; set; } // Tariff desync count

        /// <summary>
        /// All counts start at zero, so a category with no matching customers shows zeros rather
        /// than missing values.
        /// </summary>
        public ConsumerCategorySummaryInfo()
        {
            // Code and name default to empty strings; TariffCategory is left null.
            TariffCode = string.Empty;
            TariffName = string.Empty;
        } // constructor
    } // end of class
}

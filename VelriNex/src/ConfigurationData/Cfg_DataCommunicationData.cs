using System.Collections.Generic;

namespace VelriNex.ConfigurationData
{
    /// <summary>
    /// Data communication section: the selectable flag parameters and the lockout period.
    /// </summary>
    public class Cfg_DataCommunicationData
    {
        public StructSectionMaster FObjSectionInfo { get; set; }

        public DataCommunicationOptions FObjOptions { get; set; }

        public List<Cfg_Parameters> FObjListParameters { get; set; }

        public LimitRecord FLockoutHoursLimit { get; set; }

        public LimitRecord FLockoutDaysLimit { get; set; }

        /// <summary>
        /// Selected lockout time in minutes; it matches one FTimeinMinutes of the lockout list.
        /// </summary>
        public int FSelLockoutTime { get; set; }

        public List<LockoutPeriod> FObjListLockoutPeriod { get; set; }
    }

    public class DataCommunicationOptions
    {
        public List<int> FlistSubSecSupp { get; set; }

        public bool FIsFlagsSupported { get; set; }

        public bool FIsBillingSetSupported { get; set; }

        public bool FIsLockoutPeriodSupp { get; set; }
    }

    /// <summary>
    /// One choice of the lockout list: its display text and its length in minutes.
    /// </summary>
    public class LockoutPeriod
    {
        public string FLockoutTime { get; set; }

        public int FTimeinMinutes { get; set; }
    }
}

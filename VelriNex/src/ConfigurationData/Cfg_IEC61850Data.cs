/*
 * Holds the IEC 61850 section: Ethernet, SNTP and IED addresses, and time-sync sources kept as
 * highest and lowest values with matching lists. It also holds UTC offset and time zones, firmware
 * upgrade details, SCL and IED views, and LimitRecord bounds for time sync and UTC offset. The
 * constructor sets nothing, so every reference starts null and every int starts 0. IEC61850Options
 * carries the supported subsection list and two capability flags, and UTCTimeZones pairs a display
 * name with an optional offset.
 */
using System;
using System.Collections.Generic;

namespace VelriNex.ConfigurationData
{
    public class Cfg_IEC61850Data
    {
        /// <summary>
        /// These are the backing fields for the properties further down. The setters there store
        /// values without any checks.
        /// </summary>
        private LimitRecord TimeSynLimit;
        private LimitRecord UTCOffsetLimit;
        private int IEC61850Edition;
        public Cfg_IEC61850Data()
        {
        }

        #region Basic IEC 61850 Properties
        /// <summary>
        /// These are nullable, so "not set" stays separate from an actual 0 interval or offset.
        /// </summary>
        public int? FSyncInterval { get; set; }
        public int? FUTCTimeOffset { get; set; }
        public DateTime? FFirmwareUpgradeActivationTime { get; set; }
        public string FFirmwareVersion { get; set; }
        /// <summary>
        /// This is a string rather than a bool, so any test on it compares text.
        /// </summary>
        public string FIsUpdateOrRollbackRequired { get; set; }
        public StructSectionMaster FObjSectionInfo { get; set; }
        public IEC61850Options FObjOptions { get; set; }
        public bool FSectionConfigured { get; set; }        
        public string FEthernetIPAddress { get; set; }
        public string FEthernetSubnetMask { get; set; }
        public string FEthernetGateway { get; set; }
        public string FSNTPIPAddress { get; set; }
        public string FRepositoryPath { get; set; }

        public string FPackageName { get; set; }

        /// <summary>
        /// These ints sit beside the FObjTimeSyncSourceListHst and FObjTimeSyncSourceListLst lists,
        /// but nothing here keeps them in step with those lists.
        /// </summary>
        public int FTimeSyncSourceHighest { get; set; }
        public int FTimeSyncSourceLowest { get; set; }

        public bool FIsServerIPSettingsConfigured { get; set; }
        public bool FIsSCLConfigured { get; set; }
        public bool FIsTimeSyncConfigured { get; set; }
        public string FIEDIPAddress { get; set; }
        public int IEC61850MeterConfiguration { get; set; }
        public List<Cfg_Parameters> FObjTimeSyncSourceListHst { get; set; }
        public List<Cfg_Parameters> FObjTimeSyncSourceListLst { get; set; }
        public List<UTCTimeZones> FObjUTCTimeZoneList { get; set; }

        public IEDDetails FobjIEDDetails { get; set; }

        public NodeIED FObjIEDView { get; set; }

        public LimitRecord FTimeSynLimit 
        {
            get { return TimeSynLimit; }
            set { TimeSynLimit = value; }
        }

        public LimitRecord FUTCOffsetLimit 
        {
            get { return UTCOffsetLimit; }
            set { UTCOffsetLimit = value; }
        }

	    /// <summary>
	    /// This wraps a private int that reads as 0 until it is set.
	    /// </summary>
	    public int FIEC61850Edition 
        { 
            get { return IEC61850Edition; }
            set { IEC61850Edition = value; }
        }

        #endregion

    }

    /// <summary>
    /// Both capability flags default to false, and the subsection list is null until it is
    /// assigned.
    /// </summary>
    public class IEC61850Options
    {
        #region Variables

        private List<int> listSubSecSupp;
        private bool IsFirmwareUpdateSupported;
        private bool IsUpdateCIDFileSupported;
        #endregion Variables

        #region Properties

        public List<int> FlistSubSecSupp
        {
            get { return listSubSecSupp; }
            set { listSubSecSupp = value; }
        }
        public bool FIsFirmwareUpdateSupported
        {
            get { return IsFirmwareUpdateSupported; }
            set { IsFirmwareUpdateSupported = value; }
        }

        public bool FIsUpdateCIDFileSupported
        {
            get { return IsUpdateCIDFileSupported; }
            set { IsUpdateCIDFileSupported = value; }
        }
        #endregion Properties
    }

    public class UTCTimeZones
    {
        #region Properties

        public string DisplayName { get; set; }
        /// <summary>
        /// The offset is nullable, so a zone can be listed without any offset.
        /// </summary>
        public Double? BaseUtcOffset { get; set; }
        #endregion Properties
    }
}

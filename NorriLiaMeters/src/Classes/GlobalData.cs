using System;
using System.Collections.Generic;
using NorriLiaMeters.Common.ConfigurationData;
using ZSep = NorriLia.Interpretation.ZSep;

namespace NorriLiaMeters.Classes
{
    /// <summary>
    /// The configuration of one meter (product and version): what the add-meter dialog reads from
    /// the CLEM variable file and the master data, and what the pages edit. One instance per product
    /// key is kept in GlobalDataInfo.GlobalDataDic.
    /// </summary>
    class GlobalData
    {
        public string HashInformation { get; set; }
        public string clemvarfile { get; set; }
        public string clemvarfileextension { get; set; }
        public int CnvClemVersion { get; set; }
        public int selectedproducttype;
        /// <summary>
        /// With selectedproductversion this forms the product key; ReadXmlConfigurationData compares
        /// it with the product name of a saved file.
        /// </summary>
        public string selectedproductname;
        public string selectedproductversion;
        public string selectedproductclem;
        public int selectedtarifftype;
        public int selectedimpCScheme;
        public int selectedexpCScheme;
        public int selectedversionrefno;

        /// <summary>
        /// Null when the meter is added with the default configuration; the pages then save into
        /// DefaultMeterConfig.
        /// </summary>
        public ZSep.MeterConfiguration MeterConfig { get; set; }
        public ZSep.MeterConfiguration DefaultMeterConfig { get; set; }
        public CurrencyConfiguration CurrConfig { get; set; }
        public byte CurrencyExponent { get; set; }
        public ZSep.ZbCurrencyCode configCurrencyCode { get; set; }
        public string SelectedCurrency;
        public PProfileConfiguration PPConfig { get; set; }
        public ZSep.DstConfiguration DSTConfig { get; set; }
        public ZSep.DemandLimitConfiguration DemandLimitConfig { get; set; }
        public ZSep.EventConfiguration EventsConfig { get; set; }
        public ZSep.EventConfiguration SupportedEventsConfig { get; set; }
        public ZSep.EventConfiguration EnbaledEventsConfig { get; set; }
        public LimitsConfiguration LimitsConfig { get; set; }
        public PTimeConfiguration PTimeConfig { get; set; }
        public MpanAndMpranConfiguration MpanMprnConfig { get; set; }
        public TimeSyncConfiguration TimeSyncConfig { get; set; }
        public TimeSyncLogThresholdConfiguration TimeSyncLogThConfig { get; set; }
        public TimeZoneConfiguration TimeZoneConfig { get; set; }
        public DefaultConfiguration DefaultConfig { get; set; }

        /// <summary>
        /// The CLEM variables the master data lists for the version, by name, as hex text.
        /// </summary>
        public Dictionary<string, string> mVarFileParametersdic = new Dictionary<string, string>();
        /// <summary>
        /// The Config entries of the last saved file read (TagName to data bytes).
        /// </summary>
        public Dictionary<string, byte[]> mXmlFileDatadic = new Dictionary<string, byte[]>();

        /// <summary>
        /// Activation time and issuer given to every section the pages save.
        /// </summary>
        public DateTime ActivationTime = new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        public uint IssuerId = 1;

        public string LoadTariffFileName { get; set; }
        public bool IsOperationTypeLoad { get; set; }
        public bool IsOperationTypeAdd { get; set; }
        public bool Iscorrectxml { get; set; }
        public bool isbillingEnb;

        public int MaxTotalTOUSw;
        public int MaxTOU;
        public int MaxBlock;
        public int MaxTOU_Hybrid;
        public int MaxBlock_Hybrid;
        public int MaxTOUSeason;
        public int MaxTOUDayProfile;
        public int MaxTOUWeek;
        public int MaxTOUSwPerDay;
        public int MaxTOUSpDates;
        public int MaxFCSeason;
        public int MaxFCDayProfile;
        public int MaxFCWeek;
        public int MaxFCSwPerDay;
        public int MaxFCSpDates;
        public int MaxDSTEntry;
        public int MaxLSParameters;
        public int MaxNoofThreshold;
        public int MaxNoofPrices;
    }

    /// <summary>
    /// State shared by the plug-in's pages (used from the UI thread only).
    /// </summary>
    static class GlobalDataInfo
    {
        /// <summary>
        /// Key of the meter being worked on: product name, "_", version.
        /// </summary>
        public static string ProductInfoKey = null;
        /// <summary>
        /// The GlobalData the add-meter dialog fills.
        /// </summary>
        public static GlobalData gGlobalData;
        /// <summary>
        /// Set when, loading a file, the tariff type or a charging scheme is changed on the dialog:
        /// the loaded tariff is then rebuilt empty.
        /// </summary>
        public static bool UpdatedOnLoad;
        public static bool blnSetDefaultConfig;
        public static Dictionary<string, GlobalData> GlobalDataDic = new Dictionary<string, GlobalData>();

        /// <summary>
        /// Stores gd under key, replacing an entry of the same key.
        /// </summary>
        public static void FillNewMeterInfo(string key, GlobalData gd)
        {
            if (GlobalDataDic.ContainsKey(key))
            {
                GlobalDataDic.Remove(key);
            }
            GlobalDataDic.Add(key, gd);
        }
    }
}

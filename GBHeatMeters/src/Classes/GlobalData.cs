using System;
using System.Collections.Generic;
using NorriLiaMeters.Common.ConfigurationData;
using ZSep = NorriLia.Interpretation.ZSep;

namespace GBHeatMeters.Classes
{
    /// <summary>
    /// The configuration of one heat meter (product and version): what the add-meter dialog reads
    /// from the CLEM variable file and the master data, and what the pages edit. One instance per
    /// product key is kept in GlobalDataInfo.GlobalDataDic.
    /// </summary>
    class GlobalData
    {
        public string HashInformation { get; set; }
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
        public int selectedversionrefno;

        /// <summary>
        /// The tariff the meter tariff pages edit (TariffSection.ImportTariffScheme,
        /// ExportTariffScheme, TariffInfo and the sections beside it).
        /// </summary>
        public ZSep.MeterConfiguration MeterConfig { get; set; }
        /// <summary>
        /// The CO2 section of the default configuration, set by the CO2 page.
        /// </summary>
        public ZSep.CO2Section DefCO2Config { get; set; }
        public CurrencyConfiguration CurrConfig { get; set; }
        public byte CurrencyExponent { get; set; }
        /// <summary>
        /// The diagnostic profile (ProfileTypes[0]: type, interval, parameter codes).
        /// </summary>
        public PProfileConfiguration DPConfig { get; set; }
        public HeatParameterConfiguration HeatParamConfig { get; set; }
        /// <summary>
        /// The events the version supports (which options each may have), those enabled by
        /// default, and the meter's own event settings.
        /// </summary>
        public EvtConfiguration SupportedEventsConfig { get; set; }
        public EvtConfiguration EnbaledEventsConfig { get; set; }
        public EvtConfiguration EventsConfig { get; set; }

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
        /// Read by the tariff pages; a loaded tariff is shown as it was saved (the heat meter's
        /// dialog does not change a loaded tariff's type or schemes).
        /// </summary>
        public static bool UpdatedOnLoad;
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

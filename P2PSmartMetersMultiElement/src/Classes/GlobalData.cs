/*
 * Holds per-product state for the meter configuration tool. Each GlobalData instance carries the
 * selected product, the configuration objects that the frames edit, data read from files and the
 * product's capability limits. GlobalDataInfo keeps these instances in a static dictionary keyed
 * by a product key. The frames look up their instance by that key, save edits into its
 * configuration objects, and pass its ActivationTime and IssuerId with every save. ProductInfoKey
 * names the entry that the XML reader and the default-configuration builder work on, so it must be
 * set, and present in the dictionary, before either of them runs.
 */
using System;
using System.Collections.Generic;
using NorriLiaMeters.Common.ConfigurationData;
using NorriLia.Interpretation;
using ZSep = NorriLia.Interpretation.ZSep;
using NorriLia.Interpretation.ZSep;

namespace P2PSmartMetersMultiElement.Classes
{
    public enum HardwareType : int
    {
        /// <summary>
        /// Null sits outside the 0-based numbering, so an unset value cannot be mistaken for
        /// Sprint211WithoutAux; the eight real members run from 0 to 7.
        /// </summary>
        Null = -1, // not set (the members count on from 0)
        Sprint211WithoutAux = 0,
        Sprint211WithAux,
        Sprint231,
        ICredit511WithRCR,
        Premier211,
        Others,
        ICredit511WithoutRCR,
        Sprint215WithAux
    }   

    class GlobalData
    {
        public string HashInformation { get; set; }
        public int passwordLength;

        public string clemvarfile { get; set; }
        public int CnvClemVersion { get; set; }
        public int selectedproducttype;
        public string selectedproductname; // To get the key to the respective config data
        public string selectedproductversion; // To get the key to the respective config data
        public string selectedproductclem; // To get the key to the respective cfg file
        public int selectedtarifftype;
        public int selectedimpCScheme;
        public int selectedexpCScheme;
        public int selectedversionrefno;

        /// <summary>
        /// When MeterConfig is still null, the navigation frames save meter-configuration edits
        /// into DefaultMeterConfig instead.
        /// </summary>
        public ZSep.MeterConfiguration MeterConfig { get; set; } //config bytes and parsed config
        public ZSep.MeterConfiguration DefaultMeterConfig { get; set; } //default config bytes and parsed config
        public ZSep.CO2Section DefCO2Config { get; set; }
        public NorriLiaMeters.Common.ConfigurationData.PProfileConfiguration PPConfig { get; set; }
        public ZSep.DstConfiguration DSTConfig { get; set; }
        public NorriLiaMeters.Common.ConfigurationData.TimeSyncConfiguration TimeSyncConfig { get; set; }
        public NorriLiaMeters.Common.ConfigurationData.EvtConfigurationMultiElement EventsConfig { get; set; }
        public ZSep.DemandLimitConfiguration DemandLimitConfig { get; set; }
        public NorriLiaMeters.Common.ConfigurationData.LimitsConfiguration LimitsConfig { get; set; }
        public NorriLiaMeters.Common.ConfigurationData.PTimeConfiguration PTimeConfig { get; set; }
        public ZSep.BomdConfiguration BomdConfig { get; set; }
        public NorriLiaMeters.Common.ConfigurationData.MpanAndMpranConfiguration MpanMprnConfig { get; set; }
        public NorriLiaMeters.Common.ConfigurationData.DefaultConfiguration DefaultConfig { get; set; }
        public NorriLiaMeters.Common.ConfigurationData.TimeZoneConfiguration TimeZoneConfig { get; set; }
        public NorriLiaMeters.Common.ConfigurationData.CurrencyConfiguration CurrConfig { get; set; }
        public NorriLiaMeters.Common.ConfigurationData.TimeSyncLogThresholdConfiguration TimeSyncLogThConfig { get; set; }

        public NorriLiaMeters.Common.ConfigurationData.BoostConfigurationnSwitchStatusAtPDD BoostConfignSwitchStatusatPDD { get; set; }

        public NorriLiaMeters.Common.ConfigurationData.SetPasswordConfiguration PasswordConfig { get; set; }
        public NorriLiaMeters.Common.ConfigurationData.DisplayResolutionConfiguration DispResConfig { get; set; }
        public NorriLiaMeters.Common.ConfigurationData.ConfigDisplaySettings ConfigDisplay { get; set; }
        

        public Dictionary<string, string> mVarFileParametersdic = new Dictionary<string, string>();
        /// <summary>
        /// ReadXmlConfigurationData fills this with each Config element's TagName mapped to its
        /// Data, decoded from hex to bytes. That reader clears it before every read, so it only
        /// holds entries from the latest file.
        /// </summary>
        public Dictionary<string, byte[]> mXmlFileDatadic = new Dictionary<string, byte[]>();
        
        /// <summary>
        /// Defaults to 2000-01-01 00:00 UTC. Each NavigationOfFrames save passes this value,
        /// together with IssuerId, to the frame's SaveConfig.
        /// </summary>
        public DateTime ActivationTime = new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public uint IssuerId = 1;
        public string LoadTariffFileName { get; set; }
        public string clemvarfileextension { get; set; }
        public bool IsOperationTypeLoad { get; set; }
        public bool IsOperationTypeAdd { get; set; }

        public bool IsMultiElement { get; set; }
        /// <summary>
        /// Set by ReadXmlConfigurationData: true only when the file's productinfo attribute matches
        /// selectedproductname, ignoring case.
        /// </summary>
        public bool Iscorrectxml { get; set; }
        public bool IsAuxSwitchSupport { get; set; }
        public NorriLiaMeters.Common.ConfigurationData.EvtConfigurationMultiElement SupportedEventsConfig { get; set; }
        public NorriLiaMeters.Common.ConfigurationData.EvtConfigurationMultiElement EnbaledEventsConfig { get; set; }
        public NorriLiaMeters.Common.ConfigurationData.MetroLedConfiguration MetroLEDConfig { get; set; }
        public NorriLiaMeters.Common.ConfigurationData.TimeControlParamConfiguration TimeCtrlParamconfig { get; set; }
        public List<string> RCRFileList { get; set; }

        /// <summary>
        /// As with any enum, an unassigned value is 0, which is Sprint211WithoutAux and not Null,
        /// unless Null is set explicitly.
        /// </summary>
        public HardwareType HardwareType { get; set; }
        public bool isSprint211ForUK { get; set; }
        public string SelectedCurrency;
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
        public int MaxLSDiagnosticParameters;
        public int MaxNoofThreshold;
        public int MaxNoofPrices;
        public List<ZSep.ZbEventCode> SupportedEvents { get; set; }
        public bool isbillingEnb;
        public byte CurrencyExponent { get; set; }
        public ZSep.ZbCurrencyCode configCurrencyCode { get; set; }
        public int MeterType;
    }
    static class GlobalDataInfo
    {
        /// <summary>
        /// Starts null. It must be set to a key present in GlobalDataDic before
        /// SetDefaultConfigurationValues.MeterConfigDefaults runs, otherwise the lookup there
        /// throws KeyNotFoundException.
        /// </summary>
        public static string ProductInfoKey = null;
        public static GlobalData gGlobalData;

        public static bool UpdatedOnLoad;

        /// <summary>
        /// Written from the IsDefaultConfig element's defaultconfig attribute whenever an XML
        /// configuration file is read.
        /// </summary>
        public static bool blnSetDefaultConfig;

        /// <summary>
        /// NavigationOfFrames reads entries here with a key derived from the tree's selected node;
        /// the indexer it uses throws if that key was never added.
        /// </summary>
        public static Dictionary<string, GlobalData> GlobalDataDic = new Dictionary<string, GlobalData>();

        // if already key then remove it and add it
        public static void FillNewMeterInfo(string key, GlobalData gd)
        {
            if (GlobalDataDic.ContainsKey(key))
            {
                GlobalDataDic.Remove(key);
            }

            // Dictionary.Add throws ArgumentException on an existing key, so the removal above
            // turns this into a replace: gd becomes the only entry for key.
            GlobalDataDic.Add(key, gd);
        }
    }
}

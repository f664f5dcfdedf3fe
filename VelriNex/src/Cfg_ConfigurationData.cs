/*
 * Gathers every section of one meter configuration into a single object, from master, header, name
 * and common data through billing, display, power quality, IEC 61850 and factory settings. The
 * constructor creates only five members: the master config, the nested size dictionary, the
 * header, the name and the common info. Every other section property stays null until a caller
 * assigns it, so code that reads a section must check for null first. Cfg_LimitsDefinition and
 * LimitRecord hold named integer bounds with a current value, and several section classes reuse
 * LimitRecord for their own limits.
 */
using System.Collections.Generic;
using System.Resources;

namespace VelriNex
{
    public class Cfg_ConfigurationData
    {
        #region Variables
        /// <summary>
        /// This is a two-level map from int keys to int values. The constructor replaces it with an
        /// empty instance, so missing keys must be checked with ContainsKey or TryGetValue before
        /// indexing.
        /// </summary>
        private Dictionary<int, Dictionary<int, int>> dicSecNodicSSNoSize;
        #endregion Variables

        #region Properties
        /// <summary>
        /// The getter returns the stored dictionary itself, so edits made through it change this
        /// configuration's data. The setter also accepts null.
        /// </summary>
        public Dictionary<int, Dictionary<int, int>> FDicSecNodicSSNoSize
        {
            get { return dicSecNodicSSNoSize; }
            set { dicSecNodicSSNoSize = value; }
        }
        #endregion Properties

        /// <summary>
        /// This field starts false, because no initializer is given.
        /// </summary>
        private bool fisLV4ForApex150DefaultValue;

        public bool FisLV4ForApex150DefaultValue // Meter Options
        {
            get { return fisLV4ForApex150DefaultValue; }
            set { fisLV4ForApex150DefaultValue = value; }
        }

        public bool FIsStandaloneConfigView { get; set; }

        /// <summary>
        /// This starts true, unlike the other flags, so a new configuration has multilingual
        /// support on until it is cleared.
        /// </summary>
        private bool fisMultilingualSupport = true;

        public bool FisMultilingualSupport
        {
            get { return fisMultilingualSupport; }
            set { fisMultilingualSupport = value; }
        }

        /// <summary>
        /// This also defaults to true for every new instance.
        /// </summary>
        private bool fIsDisplayEnergyWithImpExpText = true;

        public bool FisDisplayEnergyWithImpExpText
        {
            get { return fIsDisplayEnergyWithImpExpText; }
            set { fIsDisplayEnergyWithImpExpText = value; }
        }

        /// <summary>
        /// Only these five members are created here. The LimitRecord users, the lists and the
        /// section objects below all start null.
        /// </summary>
        public Cfg_ConfigurationData()
        {
            FObjMasterConfig = new ConfigurationData.Cfg_MasterData();
            FDicSecNodicSSNoSize = new Dictionary<int, Dictionary<int, int>>();
            FObjHeaderData = new ConfigurationData.Cfg_HeaderData();
            FObjConfigurationName = new ConfigurationData.Cfg_ConfigurationName();
            FObjCommonInfo = new ConfigurationData.Cfg_CommonInfo();

        }

        public ConfigurationData.Cfg_MasterData FObjMasterConfig { get; set; }

        /// <summary>
        /// This starts null, and its own record list is also null until set.
        /// </summary>
        public Cfg_LimitsDefinition FObjLimitsDefinition { get; set; }

        public ConfigurationData.Cfg_MetrologicalLED FObjMetrologicalLED { get; set; }

        public ConfigurationData.Cfg_HeaderData FObjHeaderData { get; set; }

        /// <summary>
        /// No list is created here, so adding sections needs an assignment first.
        /// </summary>
        public List<ConfigurationData.Cfg_SectionInformation> FObjListSectionInformation { get; set; }

        public ConfigurationData.Cfg_ConfigurationName FObjConfigurationName { get; set; }

        public ConfigurationData.Cfg_EnergySnapData FObjEnergySnapData { get; set; }

        public ConfigurationData.Cfg_LoadSurveyData FObjLoadSurveyData { get; set; }

        public ConfigurationData.Cfg_GCommsData FObjGCommsData { get; set; }

        public ConfigurationData.Cfg_EventEnable FObjEventEnable { get; set; }

        public ConfigurationData.Cfg_PtimeData FObjPtimeData { get; set; }

        public ConfigurationData.Cfg_DataCommunicationData FObjDataCOmmunication { get; set; }

        public ConfigurationData.Cfg_HolidayDates FObjHolidayDates { get; set; }

        public ConfigurationData.Cfg_TimeAdjustmentData FObjTimeAdjustment { get; set; }

        public ConfigurationData.Cfg_DSTDates FObjDSTDates { get; set; }

        public ConfigurationData.Cfg_ScalingInformation FObjScalingInfo { get; set; }

        public ConfigurationData.Cfg_BillingData FObjBillingDates { get; set; }

        public ConfigurationData.Cfg_StodData FObjStodData { get; set; }

        public ConfigurationData.Cfg_EnergyData FObjEnergyData { get; set; }

        public ConfigurationData.Cfg_DisplayData FObjDisplayData { get; set; }

        public ConfigurationData.Cfg_IOTypeDefintion FObjIOTypeDefinition { get; set; }

        /// <summary>
        /// This list and the three FactoryConfig sections after it start null like the other
        /// sections.
        /// </summary>
        public List<FactoryConfig.Cfg_MasterFactory> FObjListFCTMasterData { get; set; }

        public FactoryConfig.Cfg_FactoryFilePath FObjFactoryFilePath { get; set; }

        public FactoryConfig.Cfg_FactoryTamperMain FObjFactoryTamperMain { get; set; }

        public FactoryConfig.Cfg_FactoryMiscOptions FObjFactoryMiscMain { get; set; }

        public ConfigurationData.Cfg_ButtonData FObjButton { get; set; }

        /// <summary>
        /// Cfg_ComSettings fills in its own defaults when it is constructed, but this configuration
        /// does not construct one.
        /// </summary>
        public ConfigurationData.Cfg_ComSettings FObjComSettings { get; set; }

        public ConfigurationData.Cfg_PowerQuality FObjPowerQuality { get; set; }

        public ConfigurationData.Cfg_CommonInfo FObjCommonInfo { get; set; }

        public ConfigurationData.Cfg_PowerQualityEN50160 FObjEN50160 { get; set; }

        public ConfigurationData.Cfg_IEC61850Data FObjIEC61850Data { get; set; }

        public ConfigurationData.Cfg_PowerQualityEvent FObjPowerQualityEvent { get; set; }

        public ConfigurationData.Cfg_FactoryDataProQ FObjFactoryDataProQ { get; set; }

        public ConfigurationData.Cfg_SummatorData FObjSummatorData { get; set; }

        public ConfigurationData.Cfg_IEEE519Data FObjIEEE519Data { get; set; }
    }

    /// <summary>
    /// This wraps a single list of LimitRecord. The class has no constructor, so the list stays
    /// null until it is assigned.
    /// </summary>
    public class Cfg_LimitsDefinition
    {
        #region Variables
        private List<LimitRecord> ObjListLimitRecord;
        #endregion Variables

        public List<LimitRecord> FObjListLimitRecord
        {
            get { return ObjListLimitRecord; }
            set { ObjListLimitRecord = value; }
        }
    }

    /// <summary>
    /// The bounds and the default are ints while the current value is a double. Nothing here keeps
    /// FMin ≤ FDefault ≤ FMax or clamps FCurrentValue, so for example FMin 1, FMax 10 and
    /// FCurrentValue 12.5 can all be stored together.
    /// </summary>
    public class LimitRecord
    {
        public int FDefault { get; set; }
        public int FMax { get; set; }
        public int FMin { get; set; }
        public string FLimitName { get; set; }
        /// <summary>
        /// Nothing in this class checks that FLimitNo is unique within a list.
        /// </summary>
        public int FLimitNo { get; set; }
        public double FCurrentValue { get; set; }
    }
}

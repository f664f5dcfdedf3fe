using System;
using System.Collections.Generic;
using System.Xml;
using LibertyMeters.ConfigurationData;
using RalleRex.Common.UTRN;
using VelriNex;
using ObteVan;
using PrepaymentInfo = LibertyMeters.ConfigurationData.PrepaymentInfo;

namespace LibertyMeters.Common
{
    /// <summary>
    /// State for one selected meter product: the CLEM variable and XML data read in, the value
    /// ranges and defaults for each configuration screen, and the configuration sections being
    /// edited.
    /// </summary>
    class GlobalData
    {
        public XmlDocument PrepayxmlDoc;
        public string StrPrepayxmlDoc;

        public bool bln560HashInfo
        {
            get;
            set;
        }

        /// <summary>
        /// This info is used for CLEM VAR file hashing
        /// </summary>
        public string HashInformation
        {
            get;
            set;
        }

        public string PrepayAccEngy;
        public string prepayFilename;
        public string MeterRangeFrom;
        public string MeterRangeTo;
        public bool IsPrint;

        public bool IsUnitTesting;

        /// <summary>
        /// Used as 1-event enabled and 0-event prohibited since 16 events.
        /// </summary>
        public bool[] SecEvents;

        /// <summary>
        /// This will hold complete path of the CLEM variable file location on local system
        /// </summary>
        public String clemvarfile  
        {
            get;set;
        }

        public string selectedproductname;

        public string selectedproductversion;

        public string selectedproductclem;

        public int selectedversionrefno;

        public string selectedHWtype;

        public string CfgAccEngy;

        public string PrepayGrpCodefromxml;

        public int CnvClemVersion
        {
            get;
            set;
        }

        /// <summary>
        /// Filled from the Data attribute of each XML Config node, keyed by TagName (see
        /// ReadXmlConfigurationData).
        /// </summary>
        public Dictionary<string, string> mVarFileParametersdic = new Dictionary<string, string>();

        /// <summary>
        /// Keyed by XML TagName, holding the Data hex decoded to bytes. It is cleared each time a
        /// configuration XML is read.
        /// </summary>
        public Dictionary<string, byte[]> mXmlFileDatadic = new Dictionary<string, byte[]>();

        public Dictionary<string, object> mPrepayXmlValues = new Dictionary<string, object>();

        public Dictionary<string, object> DecodedTokenValues = new Dictionary<string, object>();

        /// <summary>
        /// Holds the ConsumerCatN and ConsumerTypeN entries from the XML. It is never cleared when
        /// the XML is read, so reading the same file twice into one instance throws on the
        /// duplicate key; the reader swallows that error.
        /// </summary>
        public Dictionary<string, string> LoadCategoryInfo = new Dictionary<string, string>();

        /// <summary>
        /// The default activation time and issuer are passed to each frame's SaveConfig.
        /// </summary>
        public DateTime ActivationTime = new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc); //Activation time should be in Utc Format
        public uint IssuerId = 1;
        // for Prepayment
        public string PrepayGrpCode
        {
            get;
            set;
        }

        /// <summary>
        /// This will be used to store tariff data for configuration
        /// in respective formats (PDI/CEWE)
        /// </summary>
        public string[] TariffSetNames = new string[6];

        

        
        #region Max and Min values


        #region FirmwareVersion
        /// <summary>
        /// Max name length
        /// </summary>
        public Int32 MaxNameLength;

        /// <summary>
        /// Configuration name length
        /// </summary>
        public Int32 ConfigNamelength = 8;

        /// <summary>
        /// Template for ID = 11
        /// Tag = 000EHG
        /// </summary>
        public string ConfigurationBitMask
        {
            get;
            set;
        }

 


        #endregion

        #region Energy Channels

        /// <summary>
        /// Energy Names
        /// ID = 01
        /// TAG = 00000A
        /// Default = Imp,Exp,Imp+QD1 & Imp+QD3, MD,CD
        /// </summary>
        public string[] Energies;

        /// <summary>
        /// Accumulation Names
        ///  ID = 11
        /// TAG = 00000B
        /// </summary>
        public string[] AccEnergies;

        /// <summary>
        /// Energy Codes
        /// ID = 01
        /// Tag = 000EHE
        /// </summary>
        public Int32[] EngyCode;


        /// <summary>
        /// Maximum number of energies supported
        /// ID = 01
        /// Tag = None
        /// </summary>
        public Int32 MaxEnergySupported;

        /// <summary>
        /// Minimum number of energies supported
        /// ID = 01
        /// Tag = None
        /// </summary>
        public Int32 MinEergySupported;

        /// <summary>
        /// Maximum number of energies to display
        /// ID = 01
        /// Tag = None
        /// </summary>
        public Int32 MaxEnergiesToDisplay;

        /// <summary>
        /// The No. of Energy Codes
        /// added to a
        /// String Variable
        /// </summary>
        public string SupportedEngyCodes;


        /// <summary>
        /// The Structure for
        /// Local Minimum Charges for
        /// energies
        /// </summary>
        public LocalMinimumCharges[] LMCh;


        /// <summary>
        /// Resolution
        /// ID = 01
        /// Tag = 00CDGB
        /// </summary>
        public Int32 DfResolution;


        /// <summary>
        /// Default Selection for Endian Selection
        /// ID = 01
        /// Tag = 01035B
        /// </summary>
        public Int32 IsLittleEndean;


        /// <summary>
        /// Default Selection for Primary LED
        /// ID = 12
        /// Tag = 00MCLF
        /// </summary>
        public Int32 DfPriLed;


        /// <summary>
        /// Default Selection for Secondary LED
        /// ID = 12
        /// Tag = 00MCLG
        /// </summary>
        public Int32 DfSecLed;
        #endregion
        #region Accumulation CHannels

        /// <summary>
        /// Maximum no. of accumulation energies supported
        /// ID = 11
        /// TAG = 00CVB2
        /// </summary>
        public Int32 MaxAccEnergySupported;

        /// <summary>
        /// Minimum no. of accumulation energies supported
        /// ID = 11
        /// TAG = Not Applicable
        /// </summary>
        public Int32 MinAccEergySupported;


        /// <summary>
        /// Default Selection for Accumulation Energy Code 
        /// ID = 11
        /// TAG = L4S000MCLJ
        /// </summary>
        public Int32 DfAccEngyCode1;

        /// <summary>
        /// Default Selection for Accumulation Energy Code 
        /// ID = 11
        /// TAG = L4S000MCLK
        /// </summary>
        public Int32 DfAccEngyCode2;



        /// <summary>
        /// Default Selection for Accumulation Energy Code 
        /// ID = 11
        /// TAG = L4S000MCLL
        /// </summary>
        public Int32 DfAccEngyCode3;


        /// <summary>
        /// Default Selection for ConfAccEngy
        /// ID = 11
        /// Tag = 000LAE
        /// </summary>
        public Int32 DfConfAccEngy;


        #endregion
        #region LoadSurvey

        /// <summary>
        /// Default Total load survey
        /// Minimum total LS channels
        /// ID = 27
        /// TAG = 00CDNF
        /// </summary>
        public Int32 MinTotalLoadSurvey;

        /// <summary>
        /// Default Maximum total LS channels
        /// ID = 27
        /// TAG = 00CDNF
        /// </summary>
        public Int32 MaxTotalLoadSurvey;

        /// <summary>
        /// Supported load survey IP codes
        /// ID = 27
        /// TAG = Not Applicable
        /// </summary>
        public string SupportedLoadSurveyIPCodes;

        /// <summary>
        /// Minimum number of days supported for Load Survey.
        /// ID = 27
        /// TAG = Not applicable
        /// </summary>
        public Int32 MinConfigDaysSupported;

        /// <summary>
        /// Minimum load survey energies supported.
        /// ID = 27
        /// TAG = 000QJF
        /// </summary>
        public Int32 MinLSEnergies;
        /// <summary>
        /// Maximum load survey energies supported.
        /// ID = 27
        /// TAG = 000QJG
        /// </summary>
        public Int32 MaxLSEnergies;
        /// <summary>
        /// Minimum load survey Installation parameters supported.
        /// ID = 27
        /// TAG = 000QJH
        /// </summary>
        public Int32 MinLSInsPmt;
        /// <summary>
        /// Maximum load survey Installation parameters supported.
        /// ID = 27
        /// TAG = 000QJI
        /// </summary>
        public Int32 MaxLSInsPmt;

        /// <summary>
        /// Mandatory load survey Installation parameter
        /// Datasize - 1byte
        /// ID = 27
        /// TAG = 00MCQZ
        /// </summary>
        public Int32 ManditEngy1;

        /// <summary>
        /// Mandatory load survey Installation parameter
        /// Datasize - 1byte
        /// ID = 27
        /// TAG = 00MCR1
        /// </summary>
        public Int32 ManditEngy2;

        /// <summary>
        /// Mandatory load survey Installation parameter
        /// Datasize - 1byte
        /// ID = 27
        /// TAG = 00MCR2
        /// </summary>
        public Int32 ManditEngy3;

        /// <summary>
        /// Mandatory load survey Installation parameter
        /// Datasize - 1byte
        /// ID = 27
        /// TAG = 00MCR3
        /// </summary>
        public Int32 ManditEngy4;




        /// <summary>
        /// Minimum load survey mandatory energies
        /// ID = 27
        /// TAG = 00MCQZ
        /// </summary>
        public Int32 ManditLSEngy1;

        /// <summary>
        /// Maximum load survey mandatory energies
        /// ID = 27
        /// TAG = 00MCR1
        /// </summary>
        public Int32 ManditLSEngy2;


        /// <summary>
        /// Minimum load survey mandatory Installation parameters
        /// ID = 27
        /// TAG = 00MCRC
        /// </summary>
        public Int32 ManditLSInst1;

        #endregion

        #region Displays
        /// <summary>
        /// Minimum delay for auto time out
        /// Minute part
        /// ID = 71
        /// </summary>
        public Int32 MinAutoTimeOut;

        /// <summary>
        /// Maximum delay for auto time out.
        /// Seconds part
        /// ID = 71
        /// </summary>
        public Int32 MaxAutoTimeOut;

        /// <summary>
        /// Minimum delay for manual time out
        /// Minute part
        /// ID = 71
        /// </summary>
        public Int32 MinManualTimeOut;

        /// <summary>
        /// Maximum DElay for manual time out
        /// Seconds part
        /// ID = 71
        /// </summary>
        public Int32 MaxManualTimeOut;

        /// <summary>
        /// Minimum delay for Header time out
        /// Minute part
        /// ID = 71
        /// </summary>
        public Int32 MinHeaderTimeOut;

        /// <summary>
        /// Maximum delay for Header time out
        /// Seconds part
        /// ID = 71
        /// </summary>
        public Int32 MaxHeaderTimeOut;

        /// <summary>
        /// Minimum delay for Off time out
        /// Minute part
        /// ID = 71
        /// </summary>
        public Int32 MinOffTimeOut;

        /// <summary>
        /// Maximum delay for Off time out
        /// Seconds part
        /// ID = 71
        /// </summary>
        public Int32 MaxOffTimeOut;

        /// <summary>
        /// Minimum delay for Freedom Off time out
        /// Minute part
        /// ID = 71
        /// </summary>
        public Int32 MinFreedomOffTimeOut;

        /// <summary>
        /// Maximum delay for Freedom Off time out
        /// Seconds part
        /// ID = 71
        /// </summary>
        public Int32 MaxFreedomOffTimeOut;
        #endregion


        #region Events
        /// <summary>
        /// Max, Min and Default groups give the allowed range and the starting value for each event
        /// threshold and persistence time. The Default values are expected to lie between Min and
        /// Max.
        /// </summary>
        public Int32 MaxHV;
        public Int32 MinHV;
        public Int32 DefaultHV;

        public Int32 MaxLV;
        public Int32 MinLV;
        public Int32 DefaultLV;

        public Int32 MaxCTReversal;
        public Int32 MinCTReversal;
        public Int32 DefaultCTReversal;

        public Int32 MaxEarthLoad;
        public Int32 MinEarthLoad;
        public Int32 DefaultEarthLoad;


        public Int32 MaxHCWarning;
        public Int32 MinHCWarning;
        public Int32 DefaultHCWarning;

        public Int32 MaxHLWarning;
        public Int32 MinHLWarning;
        public Int32 DefaultHLWarning;


        public Int32 MaxOLPTime;
        public Int32 MinOLPTime;
        public Int32 DefaultOLPTime;

        public Int32 MaxOCPTime;
        public Int32 MinOCPTime;
        public Int32 DefaultOCPTime;

        public Int32 MaxELPTime;
        public Int32 MinELPTime;
        public Int32 DefaultELPTime;


        public Int32 MaxCTPTime;
        public Int32 MinCTPTime;
        public Int32 DefaultCTPTime;

        public Int32 MaxPFPTime;
        public Int32 MinPFPTime;
        public Int32 DefaultPFPTime;

        public Int32 MaxHVPTime;
        public Int32 MinHVPTime;
        public Int32 DefaultHVPTime;

        public Int32 MaxLVPTime;
        public Int32 MinLVPTime;
        public Int32 DefaultLVPTime;


        /// <summary>
        /// Maximum power persistence time
        /// </summary>
        public Int32 MaxMagnetPTime;
        /// <summary>
        /// Minimum power persistence time
        /// </summary>
        public Int32 MinMagnetPTime;
        /// <summary>
        /// MagnetOccurence 
        /// Default index
        /// Tag - 00PGE4
        /// </summary>
        public Int32 DfMagnetOcc;
        /// <summary>
        /// Alarm Support
        /// Configurable parameter
        /// default value
        /// </summary>
        public Int32 DfAlamSupp;

        /// <summary>
        /// Alrams: Start Time
        /// </summary>
        public Int32 AlarmStartTime;

        /// <summary>
        /// Alarms: End Time
        /// </summary>
        public Int32 AlarmEndTime;

        /// <summary>
        /// Default tarrif Index
        /// index
        /// Tag - 00TTA2
        /// </summary>
        public Int32 DfTarIndex;

        /// <summary>
        /// ABC Code Parameters
        /// Default Selection
        /// Tag - 00TTE2
        /// </summary>
        public Int32 DfABCPara;
        /// <summary>
        /// ABC Code supported index
        /// Default index -Supported
        /// Tag - 00TTE2
        /// </summary>
        public Int32 DfBCSupp;

        #region Log Values
        /// <summary>
        /// Maximum number of entries
        /// in event log 01
        /// ID = 68
        /// TAG = 000UGD
        /// </summary>
        public Int32 MaxEventsInLog1;
        /// <summary>
        /// Minimum number of entries
        /// in event log 01
        /// ID = 68
        /// TAG = 000UGD
        /// </summary>
        public Int32 MinEventsInLog1;

        /// <summary>
        /// Default number of entries
        /// in event log 01
        /// ID = 68
        /// TAG = 000UGD
        /// </summary>
        public Int32 DefaultEventsCountInLog1;

        /// <summary>
        /// Maximum number of entries
        /// in event log 02
        /// ID = 68
        /// TAG = 000UGE
        /// </summary>
        public Int32 MaxEventsInLog2;
        /// <summary>
        /// Minimum number of entries
        /// in event log 02
        /// ID = 68
        /// TAG = 000UGE
        /// </summary>
        public Int32 MinEventsInLog2;

        /// <summary>
        /// Default number of entries
        /// in event log 02
        /// ID = 68
        /// TAG = 000UGE
        /// </summary>
        public Int32 DefaultEventsCountInLog2;

        /// <summary>
        /// Maximum number of entries
        /// in event log 03
        /// ID = 68
        /// TAG = 000UGF
        /// </summary>
        public Int32 MaxEventsInLog3;
        /// <summary>
        /// Minimum number of entries
        /// in event log 03
        /// ID = 68
        /// TAG = 000UGF
        /// </summary>
        public Int32 MinEventsInLog3;

        /// <summary>
        /// Default number of entries
        /// in event log 03
        /// ID = 68
        /// TAG = 000UGF
        /// </summary>
        public Int32 DefaultEventsCountInLog3;

        /// <summary>
        /// Maximum number of entries
        /// in event log 04
        /// ID = 68
        /// TAG = 000UGG
        /// </summary>
        public Int32 MaxEventsInLog4;
        /// <summary>
        /// Minimum number of entries
        /// in event log 04
        /// ID = 68
        /// TAG = 000UGG
        /// </summary>
        public Int32 MinEventsInLog4;

        /// <summary>
        /// Default number of entries
        /// in event log 04
        /// ID = 68
        /// TAG = 000UGG
        /// </summary>
        public Int32 DefaultEventsCountInLog4;

        /// <summary>
        /// Maximum number of entries
        /// in event log 05
        /// ID = 68
        /// TAG = 000UGH
        /// </summary>
        public Int32 MaxEventsInLog5;
        /// <summary>
        /// Minimum number of entries
        /// in event log 05
        /// ID = 68
        /// TAG = 000UGH
        /// </summary>
        public Int32 MinEventsInLog5;

        /// <summary>
        /// Default number of entries
        /// in event log 05
        /// ID = 68
        /// TAG = 000UGH
        /// </summary>
        public Int32 DefaultEventsCountInLog5;

        /// <summary>
        /// Maximum number of entries
        /// in event log 06
        /// ID = 68
        /// TAG = 000UGI
        /// </summary>
        public Int32 MaxEventsInLog6;
        /// <summary>
        /// Minimum number of entries
        /// in event log 06
        /// ID = 68
        /// TAG = 000UGI
        /// </summary>
        public Int32 MinEventsInLog6;

        /// <summary>
        /// Default number of entries
        /// in event log 06
        /// ID = 68
        /// TAG = 000UGI
        /// </summary>
        public Int32 DefaultEventsCountInLog6;

        /// <summary>
        /// Maximum number of entries
        /// in event log 07
        /// ID = 68
        /// TAG = 000UGJ
        /// </summary>
        public Int32 MaxEventsInLog7;
        /// <summary>
        /// Minimum number of entries
        /// in event log 07
        /// ID = 68
        /// TAG = 000UGJ
        /// </summary>
        public Int32 MinEventsInLog7;

        /// <summary>
        /// Default number of entries
        /// in event log 07
        /// ID = 68
        /// TAG = 000UGJ
        /// </summary>
        public Int32 DefaultEventsCountInLog7;

        /// <summary>
        /// Maximum number of entries
        /// in event log 08
        /// ID = 68
        /// TAG = 000UGK
        /// </summary>
        public Int32 MaxEventsInLog8;
        /// <summary>
        /// Minimum number of entries
        /// in event log 08
        /// ID = 68
        /// TAG = 000UGK
        /// </summary>
        public Int32 MinEventsInLog8;

        /// <summary>
        /// Default number of entries
        /// in event log 08
        /// ID = 68
        /// TAG = 000UGK
        /// </summary>
        public Int32 DefaultEventsCountInLog8;

        /// <summary>
        /// Maximum number of entries
        /// in event log 09
        /// ID = 68
        /// TAG = 000UGL
        /// </summary>
        public Int32 MaxEventsInLog9;
        /// <summary>
        /// Minimum number of entries
        /// in event log 09
        /// ID = 68
        /// TAG = 000UGL
        /// </summary>
        public Int32 MinEventsInLog9;

        /// <summary>
        /// Default number of entries
        /// in event log 09
        /// ID = 68
        /// TAG = 000UGL
        /// </summary>
        public Int32 DefaultEventsCountInLog9;

        /// <summary>
        /// Maximum number of entries
        /// in Cummulative event log
        /// ID = 68
        /// TAG = 00UGM
        /// </summary>
        public Int32 MaxCummulativeEventsExceptToken;

        #endregion


        #endregion

        /// <summary>
        /// Event names, kept alongside SecEvents, whose 16 entries are flags.
        /// </summary>
        public String[] Events;
        #endregion

        /// <summary>
        /// Default selections loaded for the current product; most are indexes into lists on the
        /// screens.
        /// </summary>
        public Int32 DfEngyCode1;
        public Int32 DfEngyCode2;
        public Int32 DfEngyCode3;
        public Int32 DfEngyCode4;
        public Int32 DfDIP;
        /// <summary>
        /// Default display counts for the auto display list and for keys K0 to K9, paired with
        /// IndexAutoKey and IndexK0 to IndexK9 below.
        /// </summary>
        public Int32 DspDfAuCnt;
        public Int32 DspDfK0Cnt;
        public Int32 DspDfK1Cnt;
        public Int32 DspDfK2Cnt;
        public Int32 DspDfK3Cnt;
        public Int32 DspDfK4Cnt;
        public Int32 DspDfK5Cnt;
        public Int32 DspDfK6Cnt;
        public Int32 DspDfK7Cnt;
        public Int32 DspDfK8Cnt;
        public Int32 DspDfK9Cnt;
        public Int32 DfFraudLimit;
        public Int32 DfPFDeficiency;
        public Int32 DfSecLEDResetMethod;
        public Int32 DfLSPmt1;
        public Int32 DfLSPmt2;
        public Int32 DfLSPmt3;
        public Int32 DfSIP;
        public Int32 DfLSDayCount;
        public Int32 DfSSLog1;
        public Int32 DfSSLog4;
        public Int32 DfSSLog6;
        public Int32 DfAutoTimeOut;
        public Int32 DfManualTimeOut;
        public Int32 DfHeaderTimeOut;
        public Int32 DfOFFTimeOut;
        public Int32 DfFreedomOFFTimeOut;
        public Int32 DfEngyDisplayFormat;
        public Int32 DfFreedmDisplayFrmt;

        public Int32 TamperDispFrmt;
        public Int32 TamperSticky;


        public Int32 MaxHVRest;
        public Int32 MinHVRest;
        public Int32 DfHVRest;

        public Int32 MaxLVRest;
        public Int32 MinLVRest;
        public Int32 DfLVRest;

        public Int32 DfVoltage;
        public Int32 DfSecLEDType;

        public Int32 MaxTestModeValidity;
        public Int32 MinTestModeValidity;
        public Int32 DfTestModeValidity;

        public Int32 MaxTimeAdj;
        public Int32 MinTimeAdj;
        public Int32 DfTimeAdj;

        public Int32 MaxSwOptDay;
        public Int32 MinSwOptDay;
        public Int32 DfSwOptDay;
        public Int32 DfSwInitialState;
        public Int32 MaxTokenTimeOut;
        public Int32 MinTokenTimeOut;
        public Int32 DfTokenTimeOut;


        public Int32 IndexAutoKey;
        public Int32 IndexK0;
        public Int32 IndexK1;

        public Int32 IndexK2;

        public Int32 IndexK3;

        public Int32 IndexK4;

        public Int32 IndexK5;

        public Int32 IndexK6;

        public Int32 IndexK7;

        public Int32 IndexK8;
        public Int32 IndexK9;
        public Int32 MaxOnKey;
        public Int32 MinOnKey;

        public Int32 MaxOnAuto;
        public Int32 MinOnAuto;
        public Int32 MaxTotalDisplay;
        public Int32 MinTotalDisplay;
        public bool blnSecLEDasEvent;


        public LocalFixedCharge[] LFixCh;

        public ConfiguredEventBitMask ConfigEventBM;

        public bool blnSwitchToFieldMode;
        public bool blnSaveBilling;

        /// <summary>
        /// The configuration sections currently being edited, one for each frame interface in
        /// FrameInterfaces.cs.
        /// </summary>
        public ConfigurationName ConfigurationNameConfig { get; set; }
        public EnergyChannels EnergyChannelConfig { get; set; }
        public LoadSurvey LoadSurveyConfig { get; set; }
        public MetrologicalLED MetrLEDConfig { get; set; }
        public Display DisplayConfig { get; set; }
        public Events EventConfig { get; set; }
        public PersistenceTime PTimeConfig { get; set; }

        public ThresholdLimits ThresholdConfig { get; set; }

        public Alarms AlarmConfig { get; set; }

        public SwitchControl SwitchControlConfig { get; set; }

        public TimeAdjustment TimeAdjConfig { get; set; }

        public TokenEntry TokenConfig { get; set; }

        public DefaultTarIndex DefaultTarIndexConfig { get; set; }

        public ABCCodeGeneration ABCCodeGenerationConfig { get; set; }

        public TestModeValidity TestModeConfig { get; set; }

        public PrepaymentInfo PrepayConfig { get; set; }

        public DipSip DipSipConfig { get; set; }

        public BillingDates BillingDatesConfig { get; set; }

        public bool blnSaveDipSip;
        public int MAXBILLDATE;
        public string SCRIPTNAME;
        public int SELECTORINDEX;
        public string LoadTariffFileName { get; set; }
        public int SUPPORTOFYEAR;
        public string DIPValue;
        public int CurrentDIP;
        public string SIPValue;
        public int CurrentSIP;

        public bool IsOperationTypeLoad { get; set; }
        public bool IsOperationTypeAdd { get; set; }
        public bool Iscorrectxml { get; set; }
        public bool blnCorrectVarFile { get; set; }

       

        

        #region Common Members
        /// <summary>
        /// Shares the single process-wide command line arguments instance; it is not a copy for
        /// each product.
        /// </summary>
        public ObteVan.LibraryCommandLineArguments gSetArguments = VelriNex.GenricClass.Singleton<LibraryCommandLineArguments>.Instance;
        public List<string> DefaultDisplayLst = new List<string>();
        public Dictionary<string, string> DefaultDisplays = new Dictionary<string, string>();
        /// <summary>
        /// Eleven slots, matching the auto display list plus keys K0 to K9.
        /// </summary>
        public String[] MissingDisplayDetail = new string[11];
        #endregion

        public bool blnDLMSConfig;
        public bool IsImportSO;
    }
}

/*
 * Drives a meter configuration tool: it fills one shared Cfg_ConfigurationData from database
 * master tables via DataFilter, converts it to and from tariff bytes for files, and reads, writes
 * and queries meters through DLMS or PACT connection controllers chosen by DLMSMeterType.
 * Standalone must run first, since it creates the DataFilter that the database calls use. The
 * batch path runs InitializeOptionsSupported, LoadConfigurationFile, SetMeterInformation,
 * GetSupportedSectionDetails, LoadSectionData and SaveConfigurationFile in that order. Methods
 * that open a meter connection put a new controller in the shared objConnectionController field
 * and clear it in finally, so they must not overlap. Many methods log errors and return
 * MeterErrors codes.
 */
#region Using...

using DLMS;
using static DLMS.DataStructure;
using ESL.Hawk;
using TorreRo;
using VelriNex;
using VelriNex.CommonClass;
using VelriNex.ConfigurationData;
using VelriNex.FactoryConfig;
using DraroVia;
using DraroVia.Interface;
using EvmeTia;
using ZalviLin;
using static ZalviLin.ConstantDeclaration;
using SEMDLMSReading;
using SEMDLMSReading.Transaction;
using EvreRia;
using PelveLia;
using ObteVan;
using VALNOTRAMeterSecurity;
using JalveLio;
using LanmeVio;
using JalteMex;
using Spark.Extensions;
using Spark.Security;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using ConfigurationUtility = PririNo.ConfigurationUtility;
using GenricClass = VelriNex.GenricClass;
using DLMSMeterType = VelriNex.ConfigurationData.DLMSMeterType;

#endregion

namespace CyvoVex
{
    /// <summary>
    /// Controller
    /// </summary>
    public class ConfigurationController : GenricClass.Singleton<ConfigurationController>
    {
        private IConfigurationProvider iConfigurationProvider;
        /// <summary>
        /// The configuration object that nearly every method reads or fills: master lists, header
        /// data, the section list, communication settings and the per-section records. Replacing it
        /// through FObjConfigurationData changes what every later read, write, save and validation
        /// works on.
        /// </summary>
        private Cfg_ConfigurationData ObjConfigurationData;
        /// <summary>
        /// Turns database DataSets into master lists and section data; its FObj_MasterData fetch
        /// methods take ObjConfigurationData.FObjMasterConfig as their target, and it also assigns
        /// per-section data and limits.
        /// </summary>
        private Cfg_ConfigurationProvider ObjConfigurationProvider;
        /// <summary>
        /// Database access object. It is null until Standalone creates it, so every method here
        /// that queries the configuration or security database needs Standalone to have run first.
        /// GetSectionDataDetails also hands this same instance to the provider.
        /// </summary>
        public DataFilter ObjDataFilter;
        /// <summary>
        /// PACT key record for the meter being written in SetConfigurationDataPACT.
        /// FillMeterkeyInformation overwrites its fields from a database row and returns the same
        /// instance, so values from an earlier meter remain when no row is found.
        /// </summary>
        MeterKeyInformation objMeterkeyInformation;
        public AConnectionController objConnectionController = null;
        /// <summary>
        /// Shared DLMS credential record. Its SerialNumber is set from the meter after each DLMS
        /// connect and is the value the password and key lookups search by; Key and KeyIndex are
        /// chosen by DetermineCOP5PasswordLevelWise just before each handshake, which first resets
        /// Key from the custom password setting.
        /// </summary>
        DLMSCOP5KeyInformation objDLMSkeyInformation;
        /// <summary>
        /// Product name passed to the licence agent in GetHighKeyRefRecord.
        /// </summary>
        internal const string ProdName = "MCubed";
        /// <summary>
        /// Used twice in the security path: to derive the security database password, and,
        /// formatted as four uppercase hex digits, as the decryption input for stored keys; for
        /// example 26 becomes "001A" and 4660 becomes "1234".
        /// </summary>
        public int FCustomerCode { get; set; }
        /// <summary>
        /// When true, the PACT read and write refuse at once with METER_NOT_SUPPORTED_FOR_LICENSE,
        /// while the DLMS paths connect first and then check the meter's licence type and logical
        /// device name before going on.
        /// </summary>
        public bool FIsFreeLicense { get; set; }
        public string FPATTariffName { get; set; }
        /// <summary>
        /// Decides in GetVariantInfo whether the variant bits read from the meter are compared with
        /// the header (true, a mismatch fails the read) or copied into the header (false).
        /// </summary>
        public bool IsOperationTypeLoad { get; set; }
        public bool IsOfflineMode { get; set; }
        /// <summary>
        /// When false, the user's FPasswordLevel is ignored and the automatic level is used
        /// instead; DetermineCOP5PasswordLevelWise, IsConfigurationSupportedForAccessLevel and
        /// ReturnMeterStatusDetails all apply this same choice.
        /// </summary>
        public bool IsPasswordLevelOnConnectionGUI { get; set; }       
        /// <summary>
        /// Makes GetConfigurationDataUsingDLMSClient walk every logical section instead of one. It
        /// is cleared in the finally block of that method and of the billing, logger, meter-type,
        /// sort and FTP calls, so it lasts for one such call only.
        /// </summary>
        public bool IsReadAllConfiguration { get; set; }
        /// <summary>
        /// Starts true. While true, the DLMS configuration read reports only a family mismatch (as
        /// MeterModelMisMatch) and skips the version and class checks, and GetConfigurationData may
        /// first run the PACT-mode probe.
        /// </summary>
        public bool IsFirstTimeConnected { get; set; }
        public string MeterTypeDescription { get; set; }
        /// <summary>
        /// Chooses how credentials are found: false uses the security database and licence high
        /// key, true uses built-in default keys and skips password lookup.
        /// </summary>
        public bool IsStandaloneConfigview { get; set; }
        /// <summary>
        /// Set to COSEM3 by Standalone and replaced by the last character of the meter's protocol
        /// version string when the DLMS configuration read or PerformTimeSet connects. Profile,
        /// billing, sort and FTP calls pass it on without refreshing it, and
        /// SetConfigurationDataUsingDLMSClient uses it to choose the write access level.
        /// </summary>
        public DLMSProtocolVersion FDLMS_Version { get; set; }
        /// <summary>
        /// Collects interpreted profile readings from both profile-read methods;
        /// PrintDLMSReadingData reports from it.
        /// </summary>
        private DLMS_ReadingMasterData ObjDLMSReadingData;
        /// <summary>
        /// Builds the date-time set transaction in PerformTimeSet from the values assigned there.
        /// </summary>
        private DLMS_TimeSet ObjDLMSTimeSet;
        /// <summary>
        /// Filled by GetEthernetDetails and used by PerformEthernetConfiguration as the values to
        /// write, so settings read can be edited and sent back.
        /// </summary>
        private DLMS_EthernetConfiguration ObjDLMSEthernetConfig;
        
        /// <summary>
        /// Raw tariff bytes of the last loaded file. LoadSectionData and the batch path work from
        /// these bytes, so LoadConfigurationFile must run before them.
        /// </summary>
        public List<byte> TariffDataList = new List<byte>();
        /// <summary>
        /// Companion .txt path set by LoadConfigurationFile; LoadSectionData applies factory data
        /// from it only if the file exists and passes the CRC check.
        /// </summary>
        private string TextFileName = "";
        /// <summary>
        /// Product name used to filter the clem list in InitializeOptionsSupported and to match
        /// clem rows in the PACT probe; both comparisons ignore case.
        /// </summary>
        public string MeterProductName = "";

        #region Public Methods

        /// <summary>
        /// Configuration Controller to initalize Configuration Data and Provider
        /// </summary>
        public ConfigurationController()
        {
            // Creates every owned data object up front so later calls can use them without null
            // checks; only ObjDataFilter is left for Standalone to create.
            ObjConfigurationData = new Cfg_ConfigurationData();
            ObjConfigurationProvider = new Cfg_ConfigurationProvider();
            objMeterkeyInformation = new MeterKeyInformation();
            // The communication settings object must exist before any connection method reads
            // FObjComSettings.
            ObjConfigurationData.FObjComSettings = new Cfg_ComSettings();
            objDLMSkeyInformation = new DLMSCOP5KeyInformation();
            IsOperationTypeLoad = false;
            IsOfflineMode = false;
            IsReadAllConfiguration = false;
            // Starts true so the first DLMS read applies the looser first-connection family check.
            IsFirstTimeConnected = true;
            ObjDLMSReadingData = new DLMS_ReadingMasterData();
            ObjDLMSTimeSet = new DLMS_TimeSet();
            ObjDLMSEthernetConfig = new DLMS_EthernetConfiguration();
        }

        /// <summary>
        /// Standalone Flag value
        /// </summary>
        public void Standalone(bool IsStandalone)
        {
            // Each call builds a new DataFilter with the flag and then sets the same flag on its
            // property and on the configuration data, so the three agree.
            IsStandaloneConfigview = IsStandalone;
            ObjDataFilter = new DataFilter(IsStandaloneConfigview);
            ObjDataFilter.StandaloneConfigview = IsStandalone;
            ObjConfigurationData.FIsStandaloneConfigView = IsStandaloneConfigview;
            // Resets the protocol version to COSEM3 until a DLMS read or time set reads the real
            // one from the meter.
            FDLMS_Version = DLMSProtocolVersion.COSEM3;
        }

        public IConfigurationProvider FIConfigurationProvider
        {
            get { return iConfigurationProvider; }
            set { iConfigurationProvider = value; }
        }

        /// <summary>
        /// Public access to the shared configuration object; assigning a new one redirects every
        /// later operation, but the provider keeps the old one until GetLimitsDefinition runs
        /// again.
        /// </summary>
        public Cfg_ConfigurationData FObjConfigurationData
        {
            get { return ObjConfigurationData; }
            set { ObjConfigurationData = value; }
        }

        /// <summary>
        /// Exposes the provider whose fetch and section-assignment methods fill the configuration
        /// object.
        /// </summary>
        public Cfg_ConfigurationProvider FObjConfigurationProvider
        {
            get { return ObjConfigurationProvider; }
            set { ObjConfigurationProvider = value; }
        }

        /// <summary>
        /// Profile reads add to this object; replacing it gives later reads and
        /// PrintDLMSReadingData a different target.
        /// </summary>
        public DLMS_ReadingMasterData  FObjDLMSReadingData
        {
            get { return ObjDLMSReadingData; }
            set { ObjDLMSReadingData = value; }
        }

        /// <summary>
        /// The same object is filled by GetEthernetDetails and sent by
        /// PerformEthernetConfiguration.
        /// </summary>
        public DLMS_EthernetConfiguration FObjDLMSEthernetConfig
        {
            get { return ObjDLMSEthernetConfig; }
            set { ObjDLMSEthernetConfig = value; }
        }

        public void GetVersionListOfSelectedFamily()
        {
        }

        public void GetClemListSupported()
        {

        }

        /// <summary>
        /// Intialize Variant list from DB and fill the configuration provider
        /// </summary>
        public void GetVariantListFromDB()
        {
            // Failures are only logged, so on error the variant list stays as it was.
            try
            {
                // The variant DataSet is passed straight to the master data provider, which writes
                // into FObjMasterConfig.
                DataSet ds = ObjDataFilter.GetVariantListInformation();
                ObjConfigurationProvider.FObj_MasterData.FetchVariantInformationFromDataSet(ds, ObjConfigurationData.FObjMasterConfig);
            }
            catch (Exception ex)
            {
                Logger.Log("ConfigurationController", "GetVariantListFromDB - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// Initailize all the option lists from DB and fill the configuration provider
        /// </summary>

        public void InitializeOptionsSupported(bool FilterByProduct = false)
        {
            // One variable holds each query's DataSet in turn; the finally block disposes
            // whichever is held at the end and clears the variable.
            DataSet ds = null;
            try
            {
                //Obis Code Supported
                ds = ObjDataFilter.GetOBISCodeDetailSupported();
                // OBIS master data loads first. The clem list follows because the class query and
                // the reading OBIS query further down index its first row.
                ObjConfigurationProvider.FObj_MasterData.FetchOBISCodeMasterDataFromDataSet(ds, ObjConfigurationData.FObjMasterConfig);

                // FilterByProduct narrows the clem list to MeterProductName; the batch path passes
                // false and so loads the full list.
                if (FilterByProduct)
                {
                    ds = ObjDataFilter.GetClemListSupportedByProductName(MeterProductName);
                }
                else
                {
                    ds = ObjDataFilter.GetClemListSupported();
                }
                
                ObjConfigurationProvider.FObj_MasterData.FetchClemInformationFromDataSet(ds, ObjConfigurationData.FObjMasterConfig);

                //Get Class Type Master From list
                if ( ObjConfigurationData.FObjMasterConfig.FListClemDetailMaster != null )
                {
                    // Classes are loaded for the first clem row's ClemMstRefNo, not for a selected
                    // meter; an empty clem list makes the [0] index throw, which the catch logs
                    // and rethrows.
                    ds = ObjDataFilter.GetClassTypeOptionSupported (ObjConfigurationData.FObjMasterConfig.FListClemDetailMaster [ 0 ].ClemMstRefNo);
                }

                ObjConfigurationProvider.FObj_MasterData.FetchClassMasterDataFromDataSet(ds, ObjConfigurationData.FObjMasterConfig);

                // Get Family types Master
                ds = ObjDataFilter.GetFamilyTypeOptionSupported();
                // Family and meter type masters are independent of the clem row and load
                // unfiltered.
                ObjConfigurationProvider.FObj_MasterData.FetchFamilyMasterDataFromDataSet(ds, ObjConfigurationData.FObjMasterConfig);

                // Get MeterType types Master
                ds = ObjDataFilter.GetMeterTypeOptionsSuppported();
                ObjConfigurationProvider.FObj_MasterData.FetchMeterTypeMasterDataFromDataSet(ds, ObjConfigurationData.FObjMasterConfig);

                GetVersionListOfSelectedFamily();

                ds = ObjDataFilter.GetSummationTypeMasterList();
                ObjConfigurationProvider.FObj_MasterData.FetchSummationTypeDataFromDataSet(ds, ObjConfigurationData.FObjMasterConfig);

                // Get Language Info Master
                ds = ObjDataFilter.GetLanguageInfo();
                // Language info must be loaded here before the culture lookup just below, which
                // searches this list; the id found then filters the reading, parameter, billing
                // cause and load-survey status queries.
                ObjConfigurationProvider.FObj_MasterData.FetchLanguageInfoFromDataSet(ds, ObjConfigurationData.FObjMasterConfig);

                // Get Culture Specific LanguageID
                int cLanguageID = GetCultureSpecificLanguageID();

                // Get ReadingTypeMaster
                ds = ObjDataFilter.GetReadingOBISCodeDetailSupported(cLanguageID, ObjConfigurationData.FObjMasterConfig.FListClemDetailMaster[0].DLMSType);
                // Reading OBIS details are chosen by the DLMSType of the first clem row together
                // with the language id.
                ObjConfigurationProvider.FObj_MasterData.FetchReadingOBISCodeDataFromDataSet(ds, ObjConfigurationData.FObjMasterConfig);
           
                // Get OBISToParameterMapping
                ds = ObjDataFilter.GetOBISToParameterMapping();
                // Later fetches (OBIS-to-parameter, instantaneous and energy parameters, event
                // logs and reading events) do not depend on the language id.
                ObjConfigurationProvider.FObj_MasterData.FetchOBISCodeToParameterInfoFromDataSet(ds, ObjConfigurationData.FObjMasterConfig);

                // Get Reading Parameter List
                ds = ObjDataFilter.GetInstantaneousListParameterReading();
                ObjConfigurationProvider.FObj_MasterData.FetchReadingInstantaneousParameterlist(ds, ObjConfigurationData.FObjMasterConfig);

                //Get Energy Parameter List
                ds = ObjDataFilter.GetEnergyListParameterReading();
                ObjConfigurationProvider.FObj_MasterData.FetchReadingEnergyParameterlist(ds, ObjConfigurationData.FObjMasterConfig);
                
                // Get Event Log List
                ds = ObjDataFilter.GetEventLogList();
                ObjConfigurationProvider.FObj_MasterData.FetchEventLogDic(ds, ObjConfigurationData.FObjMasterConfig);

                // Get Obis Code To Event LogID List
                ds = ObjDataFilter.GetOBISCodeToEventLogIDList();
                ObjConfigurationProvider.FObj_MasterData.FetchOBISToEventLogDic(ds, ObjConfigurationData.FObjMasterConfig);

                // Get Reading Events List
                ds = ObjDataFilter.GetDLMSReadingEventsList();
                ObjConfigurationProvider.FObj_MasterData.FetchReadingEvents(ds, ObjConfigurationData.FObjMasterConfig);

                // Get Language Wise Reading Parameters
                ds = ObjDataFilter.GetLanguageWiseReadingParameter(cLanguageID);
                ObjConfigurationProvider.FObj_MasterData.FetchLanguageWiseReadingParamFromDataSet(ds, ObjConfigurationData.FObjMasterConfig);

                // Get Billing Cause
                ds = ObjDataFilter.GetBillingCause(cLanguageID);
                // Billing cause text, like the load-survey status flags just after, is loaded in
                // the culture's language.
                ObjConfigurationProvider.FObj_MasterData.FetchBillingCodeToDescription(ds, ObjConfigurationData.FObjMasterConfig);

                ds = ObjDataFilter.GetLoadSurveyStatusFlag(cLanguageID);
                ObjConfigurationProvider.FObj_MasterData.FetchLoadSurveyStatusFlagFromDataSet(ds, ObjConfigurationData.FObjMasterConfig);

                // Get Load Survey Days
                ds = ObjDataFilter.GetLoggerReadingParameterDaysSupported();
                // Load-survey day options are the last master list; any earlier failure skips it
                // and the rest.
                ObjConfigurationProvider.FObj_MasterData.FetchRaedingLoadsurveyDays(ds, ObjConfigurationData.FObjMasterConfig);
            }
            catch (Exception ex)
            {
                // Unlike the other loaders this one logs and then rethrows, so callers see a
                // failure in any of the master queries.
                Logger.Log("ConfigurationController", "InitializeOptionsSupported - On Exe: " + ex.Message);
                throw ex;
            }
            finally
            {
                // Runs on both success and failure.
                if (ds != null)
                {
                    ds.Dispose();
                }
                ds = null;
            }
        }

        /// <summary>
        /// To Get Language Id Based By Culture Name
        /// </summary>
        public int GetCultureSpecificLanguageID()
        {
            // Starts at 0, which is what callers get when no language matches.
            int cLanguageID = 0;
            try
            {
                System.Globalization.CultureInfo cul = System.Threading.Thread.CurrentThread.CurrentCulture;
                // Matches the current culture name exactly, for example "de-DE"; with no match
                // First throws, the catch logs it, and 0 is returned.
                cLanguageID = ObjConfigurationData.FObjMasterConfig.FListLanguageInfo.Where(a => a.LanguageCulture.Equals(cul.Name)).Select(a => a.LanguageID).First();
            }
            catch (Exception ex)
            {
                Logger.Log("ConfigurationController", "GetCultureSpecificLanguageID - On Exe: " + ex.Message);
            }
            return cLanguageID;
        }

        private int MultiLanguageData(string languagename)
        {
            // Fixed culture-to-id map used by GetSupportedSectionDetails; unknown cultures fall
            // back to 1, for example "it-IT" gives 1.
            int fLanguageID = 1;
            try
            {
                switch (languagename)
                {
                    case "en-GB":        //English
                        fLanguageID = 1;
                        break;
                    case "sv-SE":        //Swedish
                        fLanguageID = 2;
                        break;
                    case "de-DE":        //Deutch
                        fLanguageID = 3;
                        break;
                    case "fr-FR":        //French
                        fLanguageID = 4;
                        break;
                    case "es-ES":        //Spanish
                        fLanguageID = 5;
                        break;
                    default:
                        fLanguageID = 1;
                        break;
                }
            }
            catch ( System.Exception ex )
            {
                Logger.Log("ConfigurationController", "MultiLanguageData- On Exe: " + ex.Message);
            }
            return fLanguageID;
        }

        public void GetClassByClemRefNo(int ClemRefNo)
        {
            try
            {
                // Reloads the class master list for one clem reference; on failure the previous
                // list stays and only a log line is written.
                DataSet ds = ObjDataFilter.GetClassTypeOptionSupported(ClemRefNo);
                ObjConfigurationProvider.FObj_MasterData.FetchClassMasterDataFromDataSet(ds, ObjConfigurationData.FObjMasterConfig);
            }
            catch (Exception ex)
            {
                Logger.Log("ConfigurationController", "GetLimitsDefinition - On Exe: " + ex.Message);
            }
        }

        public void GetSubProductTypeByClemRefNo(int ClemRefNo)
        {
            try
            {
                // Reloads the sub-product master list for one clem reference, with the same
                // log-only error handling.
                DataSet ds = ObjDataFilter.GetSubProductTypeOptionSupported(ClemRefNo);
                ObjConfigurationProvider.FObj_MasterData.FetchSubProductMasterDataFromDataSet(ds, ObjConfigurationData.FObjMasterConfig);
            }
            catch (Exception ex)
            {
                Logger.Log("ConfigurationController", "GetLimitsDefinition - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// Intialize Limits from DB and fill the configuration provider
        /// </summary>
        public void GetLimitsDefinition()
        {
            try
            {
                //Fetching Limits Definition for SCO
                ObjConfigurationProvider.FObjConfigurationData_SCO = ObjConfigurationData;
                // The provider is given the current configuration object before the limits DataSet
                // is handed over; calling this again after FObjConfigurationData is replaced
                // points it at the new object.
                DataSet ds = ObjDataFilter.GetLimitsDefinition();
                ObjConfigurationProvider.InitializeLimitsDefinition(ds);
            }
            catch (Exception ex)
            {
                Logger.Log("ConfigurationController", "GetLimitsDefinition - On Exe: " + ex.Message);
            }
        }

        public DLMSCOP5KeyInformation FillDLMSkeyInformation(DataSet ds, bool aIsPassword)
        {
            // Reads only the first row of the first table; with no rows the record comes back
            // unchanged. It fills and returns the shared objDLMSkeyInformation itself.
            if (ds.Tables[0].Rows.Count != 0)
            {
                objDLMSkeyInformation.SerialNumber = ds.Tables[0].Rows[0]["SerialNumber"].ToString();
                // aIsPassword selects the MeterPassword and PasswordLevel columns; otherwise
                // MeterKey and KeyIndex are used. SerialNumber and CreationTime are read in both
                // cases.
                if (aIsPassword)
                {
                    objDLMSkeyInformation.Key = ds.Tables[0].Rows[0]["MeterPassword"].ToString();
                    objDLMSkeyInformation.KeyIndex = Convert.ToInt32(ds.Tables[0].Rows[0]["PasswordLevel"]);
                }
                else
                {
                    objDLMSkeyInformation.Key = ds.Tables[0].Rows[0]["MeterKey"].ToString();
                    objDLMSkeyInformation.KeyIndex = Convert.ToInt32(ds.Tables[0].Rows[0]["KeyIndex"]);
                }
                // CreationTime is parsed from the column's text with the current culture; text
                // that does not parse throws to the caller.
                objDLMSkeyInformation.CreationTime = Convert.ToDateTime(ds.Tables[0].Rows[0]["CreationTime"].ToString());
            }
            return objDLMSkeyInformation;
        }

        public MeterKeyInformation FillMeterkeyInformation(DataSet ds)
        {
            // Same pattern as the DLMS version: first row only, no rows leaves the shared record
            // unchanged, and the same instance is returned.
            if (ds.Tables[0].Rows.Count != 0)
            {
                objMeterkeyInformation.SerialNumber = ds.Tables[0].Rows[0]["SerialNumber"].ToString();
                objMeterkeyInformation.HighKey = ds.Tables[0].Rows[0]["HighKey"].ToString();
                objMeterkeyInformation.LowKey = ds.Tables[0].Rows[0]["LowKey"].ToString();
                objMeterkeyInformation.AccessCode = ds.Tables[0].Rows[0]["AccessCode"].ToString();
                // All three times are parsed from column text with the current culture; a bad
                // value throws to the caller.
                objMeterkeyInformation.ExpiryTime = Convert.ToDateTime(ds.Tables[0].Rows[0]["ExpiryTime"].ToString());
                objMeterkeyInformation.LastUsedTime = Convert.ToDateTime(ds.Tables[0].Rows[0]["LastUsedTime"].ToString());
                objMeterkeyInformation.LastUpdatedTime = Convert.ToDateTime(ds.Tables[0].Rows[0]["LastUpdatedTime"].ToString());
            }
            return objMeterkeyInformation;
        }

        public void SetMeterInformation()
        {
            // Copies header ids into the DataFilter's meter record, which later database queries
            // use.
            ObjDataFilter.FMeterInformation.FClemID = (long)ObjConfigurationData.FObjHeaderData.FClemTypeID;
            ObjDataFilter.FMeterInformation.FFamilyID = (long)ObjConfigurationData.FObjHeaderData.FFamilyTypeID;
            // The version id is the clem row whose version reference and family match the header;
            // no match gives 0 through FirstOrDefault.
            ObjDataFilter.FMeterInformation.FVersionID = (long)ObjConfigurationData.FObjMasterConfig.FListClemDetailMaster.Where ( row => row.VersionMstRefNo == ObjConfigurationData.FObjHeaderData.FVersionTypeID && row.FamilyID == ObjConfigurationData.FObjHeaderData.FFamilyTypeID ).Select ( row => row.VersionTypeID ).AsEnumerable ().FirstOrDefault ();
            ObjDataFilter.FMeterInformation.FMeterTypeID = (long)ObjConfigurationData.FObjHeaderData.FMeterTypeID;
            ObjDataFilter.FMeterInformation.FClassID = (long)ObjConfigurationData.FObjHeaderData.FClassTypeID;
            // DLMSMeterType is recomputed last, so call this after the header is set and before
            // anything that dispatches on the meter type.
            SetIsGlobalDLMSMeterProperty();
        }

        public void GetSectionDataDetailsMultilingual(int SecNo)
        {
            try
            {
                // Refills one struct section for the current meter variant; failures are only
                // logged.
                ObjConfigurationProvider.AssignDataToSections(SecNo, (int)FObjConfigurationData.FObjHeaderData.FMeterVariantCode);
            }
            catch (Exception ex)
            {
                Logger.Log("ConfigurationController", "GetSectionDataDetailsMultilingual - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// Intialize section details from DB and fill the configuration provider
        /// </summary>
        public void GetSupportedSectionDetails()
        {
            try
            {
                System.Globalization.CultureInfo cul = System.Threading.Thread.CurrentThread.CurrentCulture;
                // The language id here comes from the fixed map in MultiLanguageData, not from the
                // database language list.
                int fLanguageID = MultiLanguageData(cul.Name);

                //Get Logicalwise section detail for Supported only
                DataSet dsSecInfo = ObjDataFilter.GetLogicalSectionSupported((int)FObjConfigurationData.FObjHeaderData.FMeterVariantCode);

                //Get SectionwiseOption Detail for Supported only
                DataSet dsSecOptions = ObjDataFilter.GetSectionSupported(fLanguageID, (int)FObjConfigurationData.FObjHeaderData.FMeterVariantCode);

                //Get SuportedData For Struct Section
                DataSet dsStructSecInfo = ObjDataFilter.GetStructSubSectionSupported((int)FObjConfigurationData.FObjHeaderData.FMeterVariantCode);

                //Get Supported OptionData For Struct Section
                DataSet dsStructOptions = ObjDataFilter.GetSubSectionOptionsSupported((int)FObjConfigurationData.FObjHeaderData.FMeterVariantCode);

                //Get Suported List For SectionData
                ObjConfigurationData.FObjListSectionInformation = ObjConfigurationProvider.FObj_SectionData.FetchSectionSupportedData(dsSecInfo, dsSecOptions, dsStructSecInfo, dsStructOptions);

                //Get Supported data for section 
                DataSet ds = ObjDataFilter.GetMasterInfoOfSecAndSubSection();
                // FObjListSectionInformation has just been replaced as a whole; the master data
                // fetch, the limits and GetSectionDataDetails below all work on that new list.
                ObjConfigurationProvider.FObjSSSMDP.FetchSectionAndSubSectionData(ds, ObjConfigurationData);

                //Get limits definition (Limts for parameters on each page)
                GetLimitsDefinition();

                // Fills every struct section of the new list for the current variant.
                GetSectionDataDetails();

                // Closes the configuration database connection after all section queries; an
                // exception in an earlier step jumps to the catch and does not reach this call.
                ObjDataFilter.CloseConnectionToConfigViewDB();
            }
            catch (Exception ex)
            {
                Logger.Log("ConfigurationController", "GetSupportedSectionDetails - On Exe: " + ex.Message);
            }
        }

        public void GetSectionDataDetails()
        {
            // Gives the provider this DataFilter before any section is filled.
            ObjConfigurationProvider.FObjDataFilter = this.ObjDataFilter;
            try
            {
                int SecNo = 0;
                // Nested walk over logical sections and then their struct sections; for example
                // two logical sections with 3 and 2 struct sections give five AssignDataToSections
                // calls. An exception stops the walk and keeps what was filled before it.
                for (int LSecCount = 0; LSecCount < ObjConfigurationData.FObjListSectionInformation.Count; LSecCount++)
                {
                    for (int StructSecCount = 0; StructSecCount < ObjConfigurationData.FObjListSectionInformation[LSecCount].FObjStructSectionMaster.Count; StructSecCount++)
                    {
                        SecNo = ObjConfigurationData.FObjListSectionInformation[LSecCount].FObjStructSectionMaster[StructSecCount].FStructSectionNumber;
                        ObjConfigurationProvider.AssignDataToSections(SecNo, (int)FObjConfigurationData.FObjHeaderData.FMeterVariantCode);
                    }
                }
                // Factory-mode data is assigned once, after all sections.
                ObjConfigurationProvider.AssignFactoryModeInformation((int)FObjConfigurationData.FObjHeaderData.FMeterVariantCode);
            }
            catch (Exception ex)
            {
                Logger.Log("ConfigurationController", "GetSectionDataDetails - On Exe: " + ex.Message);
            }
        }

        public int SaveConfigurationFile(string AFileName)
        {
            IxmeLio.SectionValidation Objsection = GenricClass.Singleton<IxmeLio.SectionValidation>.Instance;
            // The result: 0 on success, a nonzero tariff length code, the factory code when the
            // user declines, the XML writer's result, or -1 after any exception.
            int ResultCode = 0;
            int fFactoryValidatation = 0;
            try
            {
                Collection<List<byte>> Cmd62TariffCollection = new Collection<List<byte>>();
                // The full tariff is built and padded once; the same collection then feeds the
                // factory wrapper, the XML writer and the TAR writer, so every output carries the
                // same bytes.
                Cmd62TariffCollection = ConfigurationToTar.SaveAllConfigurationData(this.FObjConfigurationData);
                CommonLibrary.PadBytestoCollection(Cmd62TariffCollection);

                // A nonzero length result stops the save before any file is deleted or written.
                ResultCode = ConfigurationUtility.ValidateTariffdataLength(ObjConfigurationData, Cmd62TariffCollection);
                if (ResultCode != 0)
                    return ResultCode;

                // Factory validation runs only when every section is configured and both clem
                // files exist; otherwise fFactoryValidatation stays 0.
                if (Objsection.IsAllSectionsConfigured(ObjConfigurationData) && File.Exists(ObjConfigurationData.FObjFactoryFilePath.FClemObjectFilePath) && File.Exists(ObjConfigurationData.FObjFactoryFilePath.FClemVariableFilePath))
                {
                    // Skipped when both the version type id and the meter version id are 0.
                    if ( ObjConfigurationData.FObjHeaderData.FVersionTypeID != 0 || ObjConfigurationData.FObjHeaderData.FMeterVersionId != 0)
                        fFactoryValidatation = ConfigurationUtility.Validatefactorydata(ObjConfigurationData);
                    // For result 259 the user decides: No returns 259 without touching files, Yes
                    // resets the code to 0 so the factory output is still written below.
                    if (fFactoryValidatation == 259)
                    {
                        if (MessageBox.Show("Minimum days for Logger is less than 22 days. Please refer BIS DLMS document for minimum logger days supported." + Environment.NewLine + "Do you want to continue? ",
                          "Information", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.No)
                            return fFactoryValidatation;
                        fFactoryValidatation = 0;
                    }
                }
                // Before writing, every file that shares the target's base name in its folder is
                // deleted, for example saving out.tar also removes out.xml and out.txt; delete
                // failures are ignored.
                if (File.Exists(AFileName))
                {
                    try
                    {
                        string dirPath = Path.GetDirectoryName(AFileName);
                        string nameWithoutExt = Path.GetFileNameWithoutExtension(AFileName);
                        string[] files = Directory.GetFiles(dirPath, nameWithoutExt + ".*");
                        foreach (string f in files)
                        {
                            File.Delete(f);
                        }
                    }
                    catch
                    {
                        //Ignore if file is opened may be by anotehr product.
                    }
                }
                // Same conditions as the validation block plus a zero factory code; only then is
                // FactoryWrapper asked to save its output for AFileName.
                if (Objsection.IsAllSectionsConfigured(ObjConfigurationData) && File.Exists(ObjConfigurationData.FObjFactoryFilePath.FClemObjectFilePath) && File.Exists(ObjConfigurationData.FObjFactoryFilePath.FClemVariableFilePath) && fFactoryValidatation == 0)
                {
                    FactoryWrapper objFactoryWrapper = new FactoryWrapper();
                    objFactoryWrapper.FTariffCollection = Cmd62TariffCollection;
                    objFactoryWrapper.SaveFactoryConfigurationFile(this.ObjConfigurationData, AFileName);
                }

                // The output format depends on DLMSMeterType: 2, 3 and 4 always write XML at
                // AFileName and then a TAR with the same base name, 1 does so only for certain
                // headers, and any other value writes a TAR at AFileName whatever its extension.
                switch (ObjConfigurationData.FObjMasterConfig.DLMSMeterType)
                {
                    case 4:  // All GMeters should save as Tar and Xml
                        {
                            // The XML goes to AFileName as given and the extension is then
                            // switched, so for example out.xml gives out.xml and out.TAR;
                            // ResultCode takes the XML writer's result, and the TAR is written
                            // either way.
                            ResultCode = WriteTariffToXMLFile(AFileName, Cmd62TariffCollection);
                            AFileName = Path.ChangeExtension(AFileName, "TAR");
                            CommonLibrary.WriteTariffToFile(AFileName, Cmd62TariffCollection);
                        }
                        break;
                    case 1:  // 7.7 Genus & Interface
                        {

                            List<byte> Command34Info = new List<byte>();
                            // Section 34 is rebuilt from the configuration on its own so that its
                            // byte 4 can be tested.
                            Command34Info = ConfigurationToTar.ConvertConfigurationStructureToTariff(this.FObjConfigurationData, 34);

                            // Both formats are written when the version type id is 0 with family
                            // PACK1, or when bit 5 of that section's byte 4 is set; otherwise one
                            // format is chosen by AFileName's extension.
                            if ( ( this.FObjConfigurationData.FObjHeaderData.FVersionTypeID == 0 
                                && this.FObjConfigurationData.FObjHeaderData.FFamilyTypeIdentifier == (int)ProductFamilyCode.PACK1
                                ) ||
                                LibraryListOperations.GetBit ( Command34Info [ 4 ] , 5 ) 
                               )//IF META-M & MONOBLOCK GENUS & INTERFACE METERS, we should save configfile as TAR,
                            {
                                ResultCode = WriteTariffToXMLFile(AFileName, Cmd62TariffCollection);
                                AFileName = Path.ChangeExtension(AFileName, "TAR");
                                CommonLibrary.WriteTariffToFile(AFileName, Cmd62TariffCollection);
                            }
                            else
                            {
                                // ".TAR" in any case writes a TAR; any other extension writes only
                                // the XML.
                                if (Path.GetExtension(AFileName).ToUpper() == ".TAR")
                                {
                                    CommonLibrary.WriteTariffToFile(AFileName, Cmd62TariffCollection);
                                }
                                else
                                {
                                    ResultCode = WriteTariffToXMLFile(AFileName, Cmd62TariffCollection);
                                }
                            }

                        }
                        break;

                    case 2: // 2.0 Meters should save as xml ,Tar

                        // Type 2, like type 3 below, writes XML and then the TAR beside it.
                        ResultCode = WriteTariffToXMLFile(AFileName, Cmd62TariffCollection);
                        AFileName = Path.ChangeExtension(AFileName, "TAR");
                        CommonLibrary.WriteTariffToFile(AFileName, Cmd62TariffCollection);
                    break;
                    case 3: // Meta meters

                    ResultCode = WriteTariffToXMLFile(AFileName, Cmd62TariffCollection);
                    AFileName = Path.ChangeExtension(AFileName, "TAR");
                    CommonLibrary.WriteTariffToFile(AFileName, Cmd62TariffCollection);
                    break;
                    default:
                        // Any other meter type writes the raw tariff to AFileName, even if it ends
                        // in .xml.
                        CommonLibrary.WriteTariffToFile(AFileName, Cmd62TariffCollection);
                        break;
                }
                // The report uses the last value of AFileName, so for XML-and-TAR types it is
                // named after the TAR path; its return value is not used.
                PrintConfigurationFile(AFileName, false);
            }
            catch (Exception ex)
            {
                // Any exception makes the result -1, even if some files were already written.
                Logger.Log("ConfigurationController", "SaveConfigurationFile - On Exe: " + ex.Message + Environment.NewLine + ex.StackTrace);
                ResultCode = -1;
            }
            return ResultCode;
        }

        private int WriteTariffToXMLFile(string AFileName, Collection<List<byte>> AColConfigTariff)
        {
            byte[] DLMSPassword = null;
            string fSetValueString = null;
            try
            {
                // A DLMS controller is created only to wrap the tariff with its header; it sits in
                // the shared field and is cleared in finally, so this must not run while a meter
                // operation holds that field.
                objConnectionController = new DLMSConnectionController(ObjConfigurationData.FObjMasterConfig);
                // On 0 the wrapped bytes come back in DLMSPassword and are written as one hex
                // string; any other result skips the XML write and is returned.
                int ResultCode = ((DLMSConnectionController)objConnectionController).GetDLMSTariffDataWithHeader(AColConfigTariff, out DLMSPassword);
                if (ResultCode == 0)
                {
                    fSetValueString = CommonLibrary.ByteArrayToHexString(DLMSPassword);
                    // Spaces are removed from the hex text, for example "0A FF 12" becomes
                    // "0AFF12".
                    fSetValueString = fSetValueString.Replace(" ", "");
                    // The hex string goes to the XML writer with a fixed object identifier and two
                    // fixed arguments.
                    CommonLibrary.WriteTariffToXMLFile(AFileName, fSetValueString, "0.0.10.1.132.255", "9", "2");
                }
                return ResultCode;
            }
            catch ( Exception ex )
            {
                Logger.Log("ConfigurationController" , "WriteTariffToXMLFile - " + ex.Message);
                // Logged and rethrown, so SaveConfigurationFile's catch turns it into -1.
                throw ex;
            }
            finally
            {
                if (objConnectionController != null)
                {
                   objConnectionController = null;
                }
            }
        }

        public int PrintConfigurationFile(string AFileName, bool OpenIt)
        {
            // A new PrintWrapper per call; the report is built from the whole configuration
            // object.
            PrintWrapper objPrintWrapper = new PrintWrapper();
            return objPrintWrapper.SavePDFReportFile(this.ObjConfigurationData, AFileName, OpenIt);
        }

        public int PrintDLMSReadingData(string AFileName, bool OpenIt, int sessionID, bool isEnergy , int dropname)
        {
            // The reading report combines the configuration with the collected profile readings
            // for the given session.
            PrintWrapper objPrintWrapper = new PrintWrapper();
            return objPrintWrapper.SavePDFReportFile(this.ObjConfigurationData, ObjDLMSReadingData, AFileName, OpenIt, sessionID, isEnergy, dropname);
        }

        public byte[] LoadFactoryConfigurationFile(string AFileName)
        {
            // Returns eight zero bytes when no .tar sibling exists or when loading fails.
            byte[] Cmd1List = new byte[8];
            try
            {
                // The path keeps AFileName's folder and base name with a lowercase .tar, for
                // example dir\\cfg.xml gives dir\\cfg.tar.
                string fTarFileName = Path.GetDirectoryName(AFileName) + "\\" + Path.GetFileNameWithoutExtension(AFileName) + ".tar";
                if (File.Exists(fTarFileName))
                {
                    // Loading it also replaces TariffDataList and TextFileName, as any call to
                    // LoadConfigurationFile does.
                    Cmd1List = LoadConfigurationFile(fTarFileName);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConfigurationController", "LoadFactoryConfigurationFile - On Exe: " + ex.Message);
            }
            return Cmd1List;
        }

        public string GetMeterWireTypeString ( uint MeterTypeCode , double Voltage , string sLDNName )
        {
            // The result is a prefix chosen from sLDNName and the meter code, followed by a
            // wire-type suffix, for example "LT(3p4W)".
            string MeterTypeString = string.Empty;
            string MeteringType = string.Empty;

            // The four 3p4W codes share one suffix, the two 1p2W codes share another, and any
            // unlisted code gives an empty suffix, so the result may be just a prefix such as
            // "HT".
            switch ( MeterTypeCode )
            {
                    case ( uint ) Meter.ThreePhaseThreeWire:
                    {
                        MeterTypeString = "(3p3W)";
                    }
                    break;
                    case ( uint ) Meter.ThreePhaseFourWire:
                case ( uint ) Meter.ThreePhaseFourWirePowerQuality:
                case ( uint ) Meter.ThreePhaseFourWireLT:
                case ( uint ) Meter.ThreePhaseFourWirePowerQualityWC:
                    {
                        MeterTypeString = "(3p4W)";
                    }
                    break;
                    case ( uint ) Meter.SinglePhaseTwoWire:
                case ( uint ) Meter.SinglePhaseTwoWirePowerQuality:
                    {
                        MeterTypeString = "(1p2W)";
                    }
                    break;
                default:
                    MeterTypeString = "";
                    break;
            }

            string SLDString = string.Empty;
            // sLDNName must be at least six characters long, since characters 3 to 5 and character
            // 5 are read; a shorter name throws to the caller.
            SLDString = sLDNName.Substring (3 , 3);
            // "E1E" at index 3 gives "Direct" at once, for example a 1p2W code gives
            // "Direct(1p2W)".
            if (  SLDString == "E1E" )
                {
                MeterTypeString = "Direct" + MeterTypeString;
                }
            else
            {
                // Otherwise the single character at index 5 chooses the prefix.
                SLDString = sLDNName.Substring(5, 1);
                if ( SLDString != "" )
                {
                    if (SLDString == "M" || SLDString == "V" || SLDString == "E" || SLDString == "E") //METRING
                    {
                        // For M, V and E: the LT code gives LT, the power-quality code gives HT,
                        // and other codes give LT only when Voltage is 0 and the character is E,
                        // otherwise HT. For example a 1p2W code with M and Voltage 0 gives
                        // "HT(1p2W)".
                        if (MeterTypeCode == (uint)Meter.ThreePhaseFourWireLT)
                        {
                            MeterTypeString = "LT" + MeterTypeString;
                        }
                        else if (MeterTypeCode == (uint)Meter.ThreePhaseFourWirePowerQuality)
                        {
                            MeterTypeString = "HT" + MeterTypeString;
                        }
                        else
                        {
                            if (Voltage == 0) //if 110v or 240v directly connected meter
                            {
                                if (  SLDString == "E" || SLDString == "E")
                                {
                                    MeterTypeString = "LT" + MeterTypeString;
                                }
                                else
                                {
                                    MeterTypeString = "HT" + MeterTypeString;
                                }
                            }
                            else
                            {
                                MeterTypeString = "HT" + MeterTypeString;
                            }
                        }
                    }
                    else if (SLDString == "T") //TRED
                    {
                        // T gives LT for any meter code.
                        MeterTypeString = "LT" + MeterTypeString;
                    }
                    else if (SLDString == "D" || SLDString == "L" || MeterTypeCode == (uint)Meter.ThreePhaseFourWirePowerQualityWC) //Direct Connected
                    {
                        // D or L gives WC, and so does the power-quality WC code with a character
                        // not matched by an earlier branch.
                        MeterTypeString = "WC" + MeterTypeString;
                    }
                    else if (SLDString == "C") //Direct Connected
                    {
                        // C gives Direct; any other character leaves only the suffix.
                        MeterTypeString = "Direct" + MeterTypeString;
                    }
                }
            }
            return MeterTypeString;
        }

        public byte[] LoadConfigurationFile(string AFileName)
        {
            // Returns the first eight tariff bytes, which the batch path reads by index as header
            // fields, or eight zeros when nothing could be loaded.
            byte[] Cmd1List = new byte[8];
            try
            {
                // The extension test ignores case: .xml or .XML loads through the XML reader,
                // anything else as a raw tariff file.
                if (Path.GetExtension(AFileName).ToUpper().Equals(".XML"))
                {
                    TariffDataList = CommonLibrary.LoadTariffFromXMLFile(AFileName);
                }
                else
                {
                    TariffDataList = CommonLibrary.LoadTariffFromFile(AFileName);
                }
                // With fewer than eight bytes loaded the copy throws; the catch logs it, returns
                // the array filled so far, and TextFileName is not updated.
                if (TariffDataList.Count > 0)
                {
                    for (int fList = 0; fList < Cmd1List.Length; fList++)
                    {
                        Cmd1List[fList] = TariffDataList[fList];
                    }
                }

                // Remembers the companion text path, for example cfg.tar gives cfg.txt, for
                // LoadSectionData.
                TextFileName = Path.ChangeExtension(AFileName, "txt");
            }
            catch (Exception ex)
            {
                Logger.Log("ConfigurationController", "LoadConfigurationFile - On Exe: " + ex.Message);
            }

            return Cmd1List;
        }

        public void LoadSectionData()
        {
            try
            {
                // Needs LoadConfigurationFile first: the converter is given the stored bytes and
                // then writes them into the configuration object, in that order.
                TarToConfigurationConverter.AssignTariffData(this.TariffDataList); // assign tariff data to converter list
                TarToConfigurationConverter.AssignConfigurationObject(ObjConfigurationData); //assign tariff to configuration data

                // Factory data from the .txt is applied only if the file exists and passes the CRC
                // check; a failed check shows a message and keeps the tariff-derived data.
                if (File.Exists(TextFileName))
                {
                    if ( CommonLibrary.CheckCRC ( TextFileName ) )
                    {
                        FactoryWrapper objFactoryWrapper = new FactoryWrapper();
                        objFactoryWrapper.GetConfigurationData(this.ObjConfigurationData, TextFileName);
                    }
                    else
                    {
                        MessageBox.Show("Factory configuration file cannot be uploaded");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConfigurationController", "LoadSectionData - On Exe: " + ex.Message);
            }
        }

        public int GetConfigurationData ( int[] AReadSections )
        {
            int Status = 0;
            try
            {
                // Sections are read in array order and the first nonzero status is returned at
                // once; an empty array returns 0 without touching the meter.
                for ( int AReadSectioncount = 0 ; AReadSectioncount < AReadSections.Length ; AReadSectioncount++ )
                {
                    // The DLMS read clears IsReadAllConfiguration in its finally block, so with
                    // several entries only the first one can read all sections.
                    Status = GetConfigurationData(AReadSections[AReadSectioncount]);
                    if (Status != 0)
                    {
                        return Status;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConfigurationController", "GetConfigurationData(Multiple) - On Exe: " + ex.Message);
            }

            return Status;
        }

        public bool CheckComport()
        {
            bool IsConnected = false;
            try
            {
                // A PACT connection is opened and closed only to test the port; the shared field
                // is null again afterwards.
                objConnectionController = new PACTConnectionController();
                objConnectionController.SetConnectionProviderBehaviour(this.ObjConfigurationData.FObjComSettings);
                // Closed only if the open succeeded; IsConnected is the result.
                IsConnected = objConnectionController.OpenConnection(true);
                if (IsConnected)
                {
                    objConnectionController.CloseConnection();
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConfigurationController", "CheckComport - On Exe: " + ex.Message);
            }
            finally
            {
                if (objConnectionController != null)
                {
                    objConnectionController = null;
                }
            }

            return IsConnected;
        }

        public bool CLoseConnectionOnDispose()
        {
            bool IsClosed = false;
            try
            {
                // Closes whatever controller an operation still holds in the shared field, then
                // clears the field.
                if (objConnectionController != null)
                {
                    objConnectionController.CloseConnection();
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConfigurationController", "CLoseConnectionOnDispose - On Exe: " + ex.Message);
            }
            finally
            {
                if (objConnectionController != null)
                {
                    objConnectionController = null;
                }
            }

            return IsClosed;
        }

        public bool CheckConnectionStatus()
        {
            bool IsConnected = false;
            try
            {
                // Between operations the field is null, since each operation clears it, so this
                // returns false without asking anything.
                if (objConnectionController != null)
                {
                    IsConnected = objConnectionController.CheckConnectionStatus();
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConfigurationController", "CheckConnectionStatus - On Exe: " + ex.Message);
            }
            return IsConnected;
        }

        public void SetIsGlobalDLMSMeterProperty()
        {
            // DLMSMeterType comes from the clem row matching both the header's variant number and
            // version reference; no match sets 0 through FirstOrDefault. Every later dispatch on
            // the meter type depends on this value.
            ObjConfigurationData.FObjMasterConfig.DLMSMeterType = ObjConfigurationData.FObjMasterConfig.FListClemDetailMaster
                .Where(row => row.CLEMVariantNo == ObjConfigurationData.FObjHeaderData.FCLEMVariantNo && row.VersionMstRefNo == ObjConfigurationData.FObjHeaderData.FVersionTypeID)
                .Select(row => row.DLMSType).AsEnumerable().FirstOrDefault();
        }
        
        private int GetConfigurationDataUsingDLMSClient(int ASectionNumber)
        {
            // Starts as UNABLE_TO_CONNECT so an exception before any step succeeds reports that.
            // Order: open, licence check, read protocol version and serial, disconnect, reopen for
            // IEC 1107, choose credentials, handshake, read section 34 to identify the meter, then
            // read the requested sections.
            int Status = (int)MeterErrors.UNABLE_TO_CONNECT;
            string ReadRegister = string.Empty;
            try
            {
                // The stored serial is cleared first, so a failed connect leaves it empty instead
                // of showing the previous meter's number.
                ObjConfigurationData.FObjMasterConfig.SerialNumber = string.Empty;
                Collection<List<byte>> readFromMeter = new Collection<List<byte>>();
                List<byte> ListData = new List<byte>();

                // The new controller is kept in the shared field for the whole read and cleared in
                // finally.
                objConnectionController = new DLMSConnectionController(this.ObjConfigurationData.FObjMasterConfig);
                if (!((DLMSConnectionController)objConnectionController).OpenDLMSConnection(this.ObjConfigurationData.FObjComSettings))
                {
                    Status = (int)MeterErrors.UNABLE_TO_CONNECT; return Status;
                }

                // With a free licence, only P1 or All licences go on, and only for logical device
                // names containing "EVNEVIO". Nil is refused. Any other licence type is reported as a
                // connection failure.
                if (FIsFreeLicense)
                {
                    int aLicenseType = ((DLMSConnectionController)objConnectionController).GetLicenseTypeValue();
                    string fLDN = ((DLMSConnectionController)objConnectionController).GetLogicalDeviceName();
                    string logicalchecker = fLDN.Substring(0, 3);
                    if (aLicenseType == (int)FactoryLicenses.P1 || aLicenseType == (int)FactoryLicenses.All)
                    {
                        if (!fLDN.Contains("EVNEVIO"))
                        {
                            Status = (int)MeterErrors.METER_NOT_SUPPORTED_FOR_LICENSE;
                            ((DLMSConnectionController)objConnectionController).SendDisconnect();
                            return Status;
                        }
                    }
                    else if (aLicenseType == (int)FactoryLicenses.Nil)
                    {
                        Status = (int)MeterErrors.METER_NOT_SUPPORTED_FOR_LICENSE;
                        return Status;
                    }
                    else
                    {
                        Status = (int)MeterErrors.UNABLE_TO_CONNECT;
                        return Status;
                    }
                }

                // The last character of the protocol version string is parsed as a
                // DLMSProtocolVersion; for example a string ending in "3" gives the member whose
                // value is 3. A character that is neither a number nor a member name throws, is
                // logged, and leaves Status as UNABLE_TO_CONNECT.
                string fSoftwareVersion = ((DLMSConnectionController)objConnectionController).GetDLMSProtocolVersion();
                fSoftwareVersion = fSoftwareVersion.Substring(fSoftwareVersion.Length - 1, 1);
                FDLMS_Version = (DLMSProtocolVersion)System.Enum.Parse(typeof(DLMSProtocolVersion), fSoftwareVersion);
                // The meter serial goes into the key record, where password and key lookups search
                // by it, and is copied to the master configuration.
                objDLMSkeyInformation.SerialNumber = this.objConnectionController.GetMeterSerialNumber();
                ObjConfigurationData.FObjMasterConfig.SerialNumber = objDLMSkeyInformation.SerialNumber;
                ((DLMSConnectionController)objConnectionController).SendDisconnect();

                // On the IEC 1107 port the first session is closed and a new DLMS session opened;
                // the controller's baud rate is copied into the settings before closing.
                if (ObjConfigurationData.FObjComSettings.FIsIEC1107Port)
                {
                    //Fix to maintain 9600 as default baud rate
                    ObjConfigurationData.FObjComSettings.FBaudRate = objConnectionController.CommSettings.FBaudRate;

                    objConnectionController.CloseConnection();

                    if (!((DLMSConnectionController)objConnectionController).OpenDLMSConnectionIEC1107(this.ObjConfigurationData.FObjComSettings))
                    {
                        Status = (int)MeterErrors.UNABLE_TO_CONNECT; return Status;
                    }
                }

                // Read credentials: level 1 without a key; in automatic mode this gives level 1
                // with password index 0 (see DetermineCOP5PasswordLevelWise).
                DetermineCOP5PasswordLevelWise(1, false);

                // Any handshake error is returned as it is; finally still closes the connection.
                Status = ((DLMSConnectionController)objConnectionController).PerformDLMSHandShaking();
                if (Status != (int)MeterErrors.NONE)
                    return Status;

                // Section 34 is read first to identify the meter; bytes 2, 3 and 5 of its
                // converted data are then compared with the header's family, version and class or
                // summation.
                Status = this.objConnectionController.ReadConfigurationFromMeter(34, readFromMeter);
                if (Status == (int)MeterErrors.NONE)
                {
                    ListData = ProductEngine.ConvertReadBackDataToTariff(readFromMeter);
                    CommonLibrary.PadBytesToMakeEightBytePacket(ListData);
                    TarToConfigurationConverter.AssignTariffData(ListData); // assign tariff data to converter list
                                
                    //Check If meter type is For Genus & Interface type then need to read type information from meter to
                    // check it has merged into Single version.
                    if (ObjConfigurationData.FObjMasterConfig.DLMSMeterType == 1)
                    {
                        // For DLMSMeterType 1, GetVariantInfo checks or fills the product and
                        // variant from byte 12 before the other checks; a mismatch returns at
                        // once.
                        Status = GetVariantInfo(ListData);
                        if (Status != (int)MeterErrors.NONE)
                            return Status;
                    }

                    // The identity checks and the conversion into the configuration run only when
                    // the meter's version byte (index 3) is in the clem list; otherwise Status
                    // stays NONE and the version comparison further down decides.
                    if (ObjConfigurationData.FObjMasterConfig.FListClemDetailMaster.Any(e => e.VersionMstRefNo == ListData[3]) == true)
                    {
                        // First connection: a family mismatch is reported as MeterModelMisMatch
                        // unless the meter family is PACK3 or PACK1; version and class are not
                        // checked here.
                        if (IsFirstTimeConnected == true && ObjConfigurationData.FObjHeaderData.FFamilyTypeIdentifier != ListData[2] && ListData[2] != (int)ProductFamilyCode.PACK3 && ListData[2] != (int)ProductFamilyCode.PACK1)
                            Status = (int)MeterErrors.MeterModelMisMatch;

                        if (IsFirstTimeConnected == false)
                        {
                            // Later connections: a family mismatch gives FAMILY_MISMATCH except
                            // for PACK3 and PACK1, and an equal family with a different version
                            // returns VARIANT_MISMATCH at once.
                            if (ObjConfigurationData.FObjHeaderData.FFamilyTypeIdentifier != ListData[2])
                            {
                                //In factory Edition, Meta meters are of same family. So Block only if mismatch.
                                if (ListData[2] != (int)ProductFamilyCode.PACK3 && ListData[2] != (int)ProductFamilyCode.PACK1)
                                    Status = (int)MeterErrors.FAMILY_MISMATCH;
                            }
                            else if (ObjConfigurationData.FObjHeaderData.FVersionTypeID != ListData[3])
                                return (int)MeterErrors.VARIANT_MISMATCH;

                            // Per type: GENUS_INTERFACE2 has no further check, META compares the
                            // summation type, and every other type compares the class.
                            switch ( ObjConfigurationData.FObjMasterConfig.DLMSMeterType )
                            {
                                    case ( int ) DLMSMeterType.GENUS_INTERFACE2:
                                    break;
                                    case ( int ) DLMSMeterType.META:
                                    {
                                        // The summation type is the upper four bits of byte 5, for
                                        // example 0x35 gives 3.
                                        if ( ObjConfigurationData.FObjHeaderData.FSummationTypeID != ( ListData [ 5 ] >> 4 ) )
                                        {
                                            Status = ( int ) MeterErrors.SUMMATION_MISMATCH;
                                        }
                                    }
                                    break;
                                default:
                                    {
                                        // The class is derived from byte 5 by
                                        // CommonLibrary.GetCategoryTypeId.
                                        if ( ObjConfigurationData.FObjHeaderData.FClassTypeID != CommonLibrary.GetCategoryTypeId ( ListData [ 5 ] ) )
                                        {
                                            Status = ( int ) MeterErrors.CLASSTYPE_MISMATCH;
                                        }
                                    }
                                    break;
                            }
                        }

                        // The meter's tariff is written into the configuration object only when
                        // every check passed.
                        if (Status == (int)MeterErrors.NONE)
                        {
                            TarToConfigurationConverter.AssignConfigurationObject(this.FObjConfigurationData); //assign tariff to configuration data
                        }
                    }
                }

                if (Status == (int)MeterErrors.NONE)
                {
                    // Sections are read only when the meter's version byte equals the header's
                    // version; otherwise the result is FW_SW_MISMATCH.
                    if ( ListData [ 3 ] == ObjConfigurationData.FObjHeaderData.FVersionTypeID )
                    {
                        // Asking for the header section stops after the identity read above.
                        if (ASectionNumber != (int)SectionNumber.HEADER_CD)
                        {
                            int LogicalCorrespondedSecno = 0;
                            // Read-all walks every logical section, each giving its own section
                            // number from FLogicalSectionOrderID; a single read maps
                            // ASectionNumber to its logical index and runs one pass.
                            int LSecTotal = IsReadAllConfiguration ? ObjConfigurationData.FObjListSectionInformation.Count : 1;
                            for (int LSecCount = 0; LSecCount < LSecTotal; LSecCount++)
                            {
                                if (IsReadAllConfiguration)
                                {          //Provides logical section no. This otherwise needs to be mapped from section no
                                    // Status is tested only when a new logical section starts, so
                                    // a failing struct section does not stop the remaining struct
                                    // sections of the same logical section.
                                    if (Status != (int)MeterErrors.NONE)
                                    {
                                        return Status;
                                    }
                                    LogicalCorrespondedSecno = LSecCount;
                                    ASectionNumber = ObjConfigurationData.FObjListSectionInformation[LogicalCorrespondedSecno].FLogicalSectionOrderID;                                
                                }
                                else
                                    LogicalCorrespondedSecno = ConfigurationUtility.GetLogicalSectionNo(ObjConfigurationData, ASectionNumber);

                                for (int StructSecCount = 0; StructSecCount < ObjConfigurationData.FObjListSectionInformation[LogicalCorrespondedSecno].FObjStructSectionMaster.Count; StructSecCount++)
                                {
                                    // The read buffer is emptied before each struct section so its
                                    // bytes are not mixed with the previous one's.
                                    readFromMeter.Clear();
                                    // Event alarm records are cleared once, at the first struct
                                    // section of load-survey setup, before that section is read
                                    // again.
                                    if (ASectionNumber == (int)SectionNumber.LOAD_SURVEY_SETUP_CB && StructSecCount == 0)
                                    {
                                        ObjConfigurationData.FObjEventEnable.FObjListEventAlarmRecord.Clear();
                                    }
                                    // Unsupported struct sections are skipped, except in read-all,
                                    // which reads each one.
                                    if ( ObjConfigurationData.FObjListSectionInformation[ LogicalCorrespondedSecno ].FObjStructSectionMaster[ StructSecCount ].FIsSupported || this.IsReadAllConfiguration )
                                    {
                                        // The meter-type test applies to all three section and
                                        // struct pairs inside the parentheses: energy setup,
                                        // instantaneous profile 1 and scaling setup.
                                        if (ObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)DLMSMeterType.GENUS_INTERFACE2 && (ASectionNumber == (int)SectionNumber.ENERGY_SETUP_CB && ObjConfigurationData.FObjListSectionInformation[LogicalCorrespondedSecno].FObjStructSectionMaster[StructSecCount].FStructSectionMstRefNo == (int)EnergySetupSectionNumber.ENERGY_SETUP_CD || ASectionNumber == (int)SectionNumber.INST_LOADPROFILE_1_CB && ObjConfigurationData.FObjListSectionInformation[LogicalCorrespondedSecno].FObjStructSectionMaster[StructSecCount].FStructSectionMstRefNo == (int)InstLoadProfile1SectionNumber.INST_PROFILE_1_CD || ASectionNumber == (int)SectionNumber.SCALER_SETUP_CB && ObjConfigurationData.FObjListSectionInformation[LogicalCorrespondedSecno].FObjStructSectionMaster[StructSecCount].FStructSectionMstRefNo == (int)ScalingSetupSectionNumber.SCALING_SETUP_CD))
                                        {
                                            //Inst profile1 & Energy Section are mergerd in 2.6.0 & should be read togther in PACT_CP format
                                            //de merging it into 2 in tariff
                                            continue;

                                        }
                                        // Instantaneous load setup inside load survey: section 34
                                        // is read again and applied, and the meter's IO variant
                                        // must be in the allowed list before the struct section
                                        // itself is read.
                                        if (ASectionNumber == (int)SectionNumber.LOAD_SURVEY_SETUP_CB && ObjConfigurationData.FObjListSectionInformation[LogicalCorrespondedSecno].FObjStructSectionMaster[StructSecCount].FStructSectionMstRefNo == (int)InstaneousLoadSetupSectionNumber.INST_LOAD_SETUP_CD)
                                        {
                                            Status = this.objConnectionController.ReadConfigurationFromMeter(34, readFromMeter);
                                            if (Status == (int)MeterErrors.NONE)
                                            {
                                                ListData = ProductEngine.ConvertReadBackDataToTariff(readFromMeter);

                                                CommonLibrary.PadBytesToMakeEightBytePacket(ListData);
                                                TarToConfigurationConverter.AssignTariffData(ListData); // assign tariff data to converter list
                                                TarToConfigurationConverter.AssignConfigurationObject(this.FObjConfigurationData); //assign tariff to configuration data
                                                readFromMeter.Clear();
                                                // An IO variant outside the allowed list returns
                                                // IO_MISMATCH.
                                                if (ObjConfigurationData.FObjIOTypeDefinition.FIOVariantType.Select(row => row.FIOVariantCode).AsEnumerable().Contains(ObjConfigurationData.FObjHeaderData.FIOVariantCodeInMeter))
                                                {
                                                    // With high-resolution IO support, the first struct
                                                    // section of DIGITAL_IO is read and applied first,
                                                    // and on success the IO options record that the
                                                    // measuring section was read with it.
                                                    if (ObjConfigurationData.FObjIOTypeDefinition.FObjOptions.FIsHighResolutionSupported)
                                                    {
                                                        int LogicCorrspndSecno = ConfigurationUtility.GetLogicalSectionNo(ObjConfigurationData, (int)SectionNumber.DIGITAL_IO_CB);
                                                        Status = objConnectionController.ReadConfigurationFromMeter(ObjConfigurationData.FObjListSectionInformation[LogicCorrspndSecno].FObjStructSectionMaster[0].FStructSectionNumber, readFromMeter);
                                                        if (Status == (int)MeterErrors.NONE)
                                                        {
                                                            ListData = ProductEngine.ConvertReadBackDataToTariff(readFromMeter);

                                                            CommonLibrary.PadBytesToMakeEightBytePacket(ListData);
                                                            TarToConfigurationConverter.AssignTariffData(ListData); // assign tariff data to converter list
                                                            TarToConfigurationConverter.AssignConfigurationObject(this.FObjConfigurationData); //assign tariff to configuration data
                                                            readFromMeter.Clear();
                                                            ObjConfigurationData.FObjIOTypeDefinition.FObjOptions.FIsReadWithMeasuringSection = true;
                                                        }
                                                    }
                                                    // Only after those steps is the instantaneous load
                                                    // struct section read; success marks it as read.
                                                    Status = this.objConnectionController.ReadConfigurationFromMeter(ObjConfigurationData.FObjListSectionInformation[LogicalCorrespondedSecno].FObjStructSectionMaster[StructSecCount].FStructSectionNumber, readFromMeter);
                                                    if (Status == (int)MeterErrors.NONE)    //To Enable Section With Read Configure
                                                    {
                                                        ObjConfigurationData.FObjListSectionInformation[LogicalCorrespondedSecno].FObjStructSectionMaster[StructSecCount].FIsLogicalGetFlag = true;
                                                        ListData = ProductEngine.ConvertReadBackDataToTariff(readFromMeter);

                                                        CommonLibrary.PadBytesToMakeEightBytePacket(ListData);
                                                        TarToConfigurationConverter.AssignTariffData(ListData); // assign tariff data to converter list
                                                        TarToConfigurationConverter.AssignConfigurationObject(this.FObjConfigurationData); //assign tariff to configuration data                                                                                               
                                                    }
                                                }
                                                else
                                                {
                                                    return (int)MeterErrors.IO_MISMATCH;
                                                }
                                            }
                                            readFromMeter.Clear();
                                        }
                                        else
                                        {
                                            // Every other struct section is read by its own number
                                            // and applied on success.
                                            Status = this.objConnectionController.ReadConfigurationFromMeter(ObjConfigurationData.FObjListSectionInformation[LogicalCorrespondedSecno].FObjStructSectionMaster[StructSecCount].FStructSectionNumber, readFromMeter);
                                            // For LOGGERS_CB, FIsReadConfiguration records whether
                                            // this struct read succeeded; with several struct
                                            // sections the last one decides.
                                            if (ASectionNumber == (int) SectionNumber.LOGGERS_CB)
                                            {
                                                ObjConfigurationData.FObjGCommsData.FIsReadConfiguration = Status == (int)MeterErrors.NONE ? true : false;
                                            }
                                            if (Status == (int)MeterErrors.NONE)    //To Enable Section With Read Configure
                                            {
                                                // FIsLogicalGetFlag marks that this struct section
                                                // was filled from the meter.
                                                ObjConfigurationData.FObjListSectionInformation[LogicalCorrespondedSecno].FObjStructSectionMaster[StructSecCount].FIsLogicalGetFlag = true;
                                                ListData = ProductEngine.ConvertReadBackDataToTariff(readFromMeter);

                                                CommonLibrary.PadBytesToMakeEightBytePacket(ListData);
                                                TarToConfigurationConverter.AssignTariffData(ListData); // assign tariff data to converter list
                                                TarToConfigurationConverter.AssignConfigurationObject(this.FObjConfigurationData); //assign tariff to configuration data
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                        Status = (int)MeterErrors.FW_SW_MISMATCH;
                }
                ((DLMSConnectionController)objConnectionController).SendDisconnect();
            }
            catch (Exception Ex)
            {
                // On the IEC 1107 port an exception also sends a disconnect before logging.
                if ( objConnectionController != null && ObjConfigurationData != null && ObjConfigurationData.FObjComSettings.FIsIEC1107Port )
                {
                    ( ( DLMSConnectionController ) objConnectionController ).SendDisconnect();
                }
                Logger.Log("ConfigurationController", "GetConfigurationDataUsingDLMSClient - On Exe: " + Ex.Message);
            }
            finally
            {
                if ( objConnectionController != null )
                {
                    if ( Status != ( int ) MeterErrors.UNABLE_TO_CONNECT || Status != ( int ) MeterErrors.INCORRECT_PARAMETER )
                    {
                        objConnectionController.CloseConnection ();
                    }

                    objConnectionController = null;
                }

                // Read-all is cleared on every exit path, so the next call reads one section
                // unless the flag is set again.
                if ( this.IsReadAllConfiguration )
                {
                    this.IsReadAllConfiguration = false;   //To make read all avoid calling other sections
                }
            }
            return Status;
        }

        public int GetConfigurationData(int ASectionNumber)
        {
            // For one product name, compared ignoring case, while IsFirstTimeConnected is true and
            // the link is not TCP/IP, the meter is probed in PACT mode to set DLMSMeterType before
            // dispatch; a probe error is returned.
            if ( MeterProductName.ToUpper ().Equals ( "APEX 100" ) && IsFirstTimeConnected && ObjConfigurationData.FObjComSettings.FConnectionType != eConnectionType.TCPIP )
            {
                int fResultCode = CheckAndValidateDLMSToPACTConnection ();
                if ( fResultCode != ( int ) MeterErrors.NONE )
                    return fResultCode;
            }

            // META, META2 and both GENUS types read over DLMS; any other value, including 0 from a
            // failed lookup, reads over PACT.
            switch ( ObjConfigurationData.FObjMasterConfig.DLMSMeterType )
            {
                case (int)DLMSMeterType.META:
                case (int)DLMSMeterType.META2:
                case (int)DLMSMeterType.GENUS_INTERFACE2:
                case ( int ) DLMSMeterType.GENUS_INTERFACE7:
                    return this.GetConfigurationDataUsingDLMSClient(ASectionNumber);
                default:
                    return this.GetConfigurationDataPACT(ASectionNumber);
            }
        }

        private int CheckAndValidateDLMSToPACTConnection()
        {
            // There is no catch, so exceptions reach the caller after finally has cleared the
            // shared field.
            int fStatus = ( int ) MeterErrors.UNABLE_TO_CONNECT;
            objConnectionController = new PACTConnectionController ();

            try
            {
                Collection<List<byte>> readFromMeter = new Collection<List<byte>>();
                List<byte> ListData = new List<byte>();

                objConnectionController = new PACTConnectionController ();
                objConnectionController.SetConnectionProviderBehaviour ( this.ObjConfigurationData.FObjComSettings );
                // Opens the PACT connection with false, as the PACT configuration read does.
                if ( !objConnectionController.OpenConnection (false) )
                {
                    fStatus = ( int ) MeterErrors.UNABLE_TO_CONNECT;
                    return fStatus;
                }

                // The meter is switched out of DLMS mode before reading; failure reports
                // UNABLE_TO_CONNECT.
                if ( !( ( PACTConnectionController ) objConnectionController ).ChangeModeFromDLMS () )
                {
                    fStatus = ( int ) MeterErrors.UNABLE_TO_CONNECT;
                    return fStatus;
                }

                fStatus = this.objConnectionController.ReadConfigurationFromMeter ( 34 , readFromMeter );
                if ( fStatus == ( int ) MeterErrors.NONE )
                {
                    ListData = ProductEngine.ConvertReadBackDataToTariff ( readFromMeter );
                    // DLMSMeterType is taken from the clem row matching the product name (ignoring
                    // case) and the meter's version byte; no match gives 0.
                    int FMeterType = ObjConfigurationData.FObjMasterConfig.FListClemDetailMaster 
                        .Where ( row => row.ProductName.ToUpper().Equals(MeterProductName.ToUpper()) && row.VersionMstRefNo == ListData[3])
                        .Select(row => row.DLMSType).AsEnumerable().FirstOrDefault();

                    ObjConfigurationData.FObjMasterConfig.DLMSMeterType = FMeterType;
                }
                else
                {
                    // If section 34 cannot be read in PACT mode the meter is taken as META2 and
                    // the probe counts as a success.
                    ObjConfigurationData.FObjMasterConfig.DLMSMeterType = (int) DLMSMeterType.META2;
                    fStatus = ( int ) MeterErrors.NONE;
                }
                ((PACTConnectionController)objConnectionController).ChangeModeFormPact();

            }
            finally
            {
                if ( objConnectionController != null )
                {
                    if ( fStatus != ( int ) MeterErrors.UNABLE_TO_CONNECT || fStatus != ( int ) MeterErrors.INCORRECT_PARAMETER )
                    {
                        objConnectionController.CloseConnection ();
                    }

                    objConnectionController = null;
                }
            }

            return fStatus;
        }

        private int GetConfigurationDataPACT(int ASectionNumber)
        {
            // Starts as UNABLE_TO_CONNECT; a free licence is refused before any connection is
            // opened.
            int Status = (int)MeterErrors.UNABLE_TO_CONNECT;
            string ReadRegister = string.Empty;
            try
            {
                if (FIsFreeLicense)
                {
                    Status = (int)MeterErrors.METER_NOT_SUPPORTED_FOR_LICENSE;
                    return Status;
                }
                Collection<List<byte>> ReadFromMeter = new Collection<List<byte>>();
                List<byte> ListData = new List<byte>();

                // New PACT controller in the shared field; opened with the configured settings and
                // switched out of DLMS mode.
                objConnectionController = new PACTConnectionController();
                objConnectionController.SetConnectionProviderBehaviour(this.ObjConfigurationData.FObjComSettings);
                if (!objConnectionController.OpenConnection(false))
                {
                    Status= (int)MeterErrors.UNABLE_TO_CONNECT;return Status;
                }

                ((PACTConnectionController)objConnectionController).ChangeModeFromDLMS();

                // The serial is stored straight into the master configuration; the DLMS key record
                // is not touched on this path.
                ObjConfigurationData.FObjMasterConfig.SerialNumber = this.objConnectionController.GetMeterSerialNumber();

                // Section 1 is read first; its converted bytes become the ListData whose byte 3 is
                // compared with the header version below.
                Status = this.objConnectionController.ReadConfigurationFromMeter(1, ReadFromMeter);
                if (Status == (int)MeterErrors.NONE)
                {
                    ListData = ProductEngine.ConvertReadBackDataToTariff(ReadFromMeter);

                    CommonLibrary.PadBytesToMakeEightBytePacket(ListData);
                    TarToConfigurationConverter.AssignTariffData(ListData); // assign tariff data to converter list
                }

                // For the header section, section 34 is read and applied and its bytes replace
                // ListData; failure returns UNABLE_TO_CONNECT.
                if (ASectionNumber == (int)SectionNumber.HEADER_CD)
                {
                    Status = this.objConnectionController.ReadConfigurationFromMeter(34, ReadFromMeter);
                    if (Status == (int)MeterErrors.NONE)
                    {
                        ListData = ProductEngine.ConvertReadBackDataToTariff(ReadFromMeter);

                        CommonLibrary.PadBytesToMakeEightBytePacket(ListData);
                        TarToConfigurationConverter.AssignTariffData(ListData); // assign tariff data to converter list
                        TarToConfigurationConverter.AssignConfigurationObject(this.FObjConfigurationData); //assign tariff to configuration data
                    }
                    else
                    {
                        Status = (int)MeterErrors.UNABLE_TO_CONNECT;
                        return Status;
                    }
                }

                // The version byte must match the header; otherwise FW_SW_MISMATCH and no section
                // is read.
                if (ListData[3] == ObjConfigurationData.FObjHeaderData.FVersionTypeID)
                {
                    if (ASectionNumber != (int)SectionNumber.HEADER_CD)
                    {
                        // Unlike the DLMS path, exactly one logical section is read and
                        // IsReadAllConfiguration is not consulted.
                        int LogicalCorrespondedSecno = ConfigurationUtility.GetLogicalSectionNo(ObjConfigurationData, ASectionNumber);
                        for (int StructSecCount = 0; StructSecCount < ObjConfigurationData.FObjListSectionInformation[LogicalCorrespondedSecno].FObjStructSectionMaster.Count; StructSecCount++)
                        {
                            ReadFromMeter.Clear();
                            if (ASectionNumber == (int)SectionNumber.LOAD_SURVEY_SETUP_CB && StructSecCount == 0)
                            {
                                ObjConfigurationData.FObjEventEnable.FObjListEventAlarmRecord.Clear();
                            }
                            // Only supported struct sections are read.
                            if (ObjConfigurationData.FObjListSectionInformation[LogicalCorrespondedSecno].FObjStructSectionMaster[StructSecCount].FIsSupported)
                            {
                                if (ASectionNumber == (int)SectionNumber.LOAD_SURVEY_SETUP_CB && ObjConfigurationData.FObjListSectionInformation[LogicalCorrespondedSecno].FObjStructSectionMaster[StructSecCount].FStructSectionMstRefNo == (int)InstaneousLoadSetupSectionNumber.INST_LOAD_SETUP_CD)
                                {
                                    Status = this.objConnectionController.ReadConfigurationFromMeter(34, ReadFromMeter);
                                    if (Status == (int)MeterErrors.NONE)
                                    {
                                        ListData = ProductEngine.ConvertReadBackDataToTariff(ReadFromMeter);

                                        CommonLibrary.PadBytesToMakeEightBytePacket(ListData);
                                        TarToConfigurationConverter.AssignTariffData(ListData); // assign tariff data to converter list
                                        TarToConfigurationConverter.AssignConfigurationObject(this.FObjConfigurationData); //assign tariff to configuration data
                                        ReadFromMeter.Clear();
                                        // After the section 34 reread, a NIL IO variant in the
                                        // meter returns NO_MEASURING_SECTION, an IO variant
                                        // outside the allowed list returns IO_MISMATCH, and only a
                                        // listed one reads the struct section.
                                        if (ObjConfigurationData.FObjHeaderData.FIOVariantCodeInMeter == (int)MeterIOVariantCode.NIL)
                                        {
                                            return (int)MeterErrors.NO_MEASURING_SECTION;
                                        }
                                        else if (ObjConfigurationData.FObjIOTypeDefinition.FIOVariantType.Select(row => row.FIOVariantCode).AsEnumerable().Contains(ObjConfigurationData.FObjHeaderData.FIOVariantCodeInMeter))
                                        {
                                            Status = this.objConnectionController.ReadConfigurationFromMeter(ObjConfigurationData.FObjListSectionInformation[LogicalCorrespondedSecno].FObjStructSectionMaster[StructSecCount].FStructSectionNumber, ReadFromMeter);
                                            if (Status == (int)MeterErrors.NONE)
                                            {
                                                ObjConfigurationData.FObjListSectionInformation[LogicalCorrespondedSecno].FObjStructSectionMaster[StructSecCount].FIsLogicalGetFlag = true;
                                                ListData = ProductEngine.ConvertReadBackDataToTariff(ReadFromMeter);

                                                CommonLibrary.PadBytesToMakeEightBytePacket(ListData);
                                                TarToConfigurationConverter.AssignTariffData(ListData); // assign tariff data to converter list
                                                TarToConfigurationConverter.AssignConfigurationObject(this.FObjConfigurationData); //assign tariff to configuration data
                                            }
                                        }
                                        else
                                        {
                                            return (int)MeterErrors.IO_MISMATCH;
                                        }

                                    }
                                    ReadFromMeter.Clear();
                                }
                                else
                                {
                                    // Other struct sections are read by number and applied, with
                                    // FIsLogicalGetFlag set on success.
                                    Status = this.objConnectionController.ReadConfigurationFromMeter(ObjConfigurationData.FObjListSectionInformation[LogicalCorrespondedSecno].FObjStructSectionMaster[StructSecCount].FStructSectionNumber, ReadFromMeter);
                                    if (Status == (int)MeterErrors.NONE)
                                    {
                                        ObjConfigurationData.FObjListSectionInformation[LogicalCorrespondedSecno].FObjStructSectionMaster[StructSecCount].FIsLogicalGetFlag = true;
                                        ListData = ProductEngine.ConvertReadBackDataToTariff(ReadFromMeter);

                                        CommonLibrary.PadBytesToMakeEightBytePacket(ListData);
                                        TarToConfigurationConverter.AssignTariffData(ListData); // assign tariff data to converter list
                                        TarToConfigurationConverter.AssignConfigurationObject(this.FObjConfigurationData); //assign tariff to configuration data
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    Status = (int)MeterErrors.FW_SW_MISMATCH;
                }                

            }
            catch (Exception Ex)
            {
                Logger.Log("ConfigurationController", "GetConfigurationData - On Exe: " + Ex.Message);
            }
            finally
            {
                // On close the meter is switched back from PACT mode before the connection closes.
                if (objConnectionController != null)
                {
                    if (Status != (int)MeterErrors.UNABLE_TO_CONNECT || Status != (int)MeterErrors.INCORRECT_PARAMETER)
                    {
                        ((PACTConnectionController)objConnectionController).ChangeModeFormPact();
                        objConnectionController.CloseConnection();
                    }

                    objConnectionController = null;
                }
            }
            return Status;
        }

        // Read Profile Data For single session ID Or for all Session Id's
        public int ReadProfieData(int ASessionID, int FromEntry = 0, int ToEntry = 0, int OBISCodeID = 0)
        {           
            // Only GENUS_INTERFACE2, GENUS_INTERFACE7 and META read profiles; META2 and any other
            // type get UNABLE_TO_CONNECT without connecting.
            switch ( ObjConfigurationData.FObjMasterConfig.DLMSMeterType )
            {
                case ( int ) DLMSMeterType.GENUS_INTERFACE2:
                case ( int ) DLMSMeterType.GENUS_INTERFACE7:
                case ( int ) DLMSMeterType.META:
                    return ReadProfileDataUsingDLMSClient ( ASessionID , FromEntry , ToEntry , OBISCodeID);
                case ( int ) DLMSMeterType.META2:
                        default:
                    return ( int ) MeterErrors.UNABLE_TO_CONNECT;
            }
        }

        /// <summary>
        /// Both dates default to DateTime.MinValue and the entry range to 0 when callers leave them
        /// out; the controller receives them unchanged.
        /// </summary>
        private int ReadProfileDataUsingDLMSClient(int ASessionID, int FromEntry = 0, int ToEntry = 0, int OBISCodeID = 0, DateTime FromDate = new DateTime(), DateTime ToDate = new DateTime())
        {
            // Same connect, licence, IEC 1107 and credential order as the configuration read, but
            // FDLMS_Version is not refreshed here, so it holds the value left by the last
            // version-reading call or COSEM3 from Standalone.
            int Status = (int)MeterErrors.UNABLE_TO_CONNECT;
            string ReadRegister = string.Empty;
            try
            {
                objConnectionController = new DLMSConnectionController(this.ObjConfigurationData.FObjMasterConfig);
                if (!((DLMSConnectionController)objConnectionController).OpenDLMSConnection(this.ObjConfigurationData.FObjComSettings))
                {
                    Status = (int)MeterErrors.UNABLE_TO_CONNECT; return Status;
                }

                if (FIsFreeLicense)
                {
                    int aLicenseType = ((DLMSConnectionController)objConnectionController).GetLicenseTypeValue();
                    if (aLicenseType == (int)FactoryLicenses.P1 || aLicenseType == (int)FactoryLicenses.All)
                    {
                        string fLDN = ((DLMSConnectionController)objConnectionController).GetLogicalDeviceName();
                        string logicalchecker = fLDN.Substring(0, 3);
                        if (!fLDN.Contains("EVNEVIO"))
                        {
                            Status = (int)MeterErrors.METER_NOT_SUPPORTED_FOR_LICENSE;
                            ((DLMSConnectionController)objConnectionController).SendDisconnect();
                            return Status;
                        }
                    }
                    else if (aLicenseType == (int)FactoryLicenses.Nil)
                    {
                        Status = (int)MeterErrors.METER_NOT_SUPPORTED_FOR_LICENSE;
                        return Status;
                    }
                    else
                    {
                        Status = (int)MeterErrors.UNABLE_TO_CONNECT;
                        return Status;
                    }
                }

                ((DLMSConnectionController)objConnectionController).SendDisconnect();

                // On the IEC 1107 port the baud rate is copied back, the first session closed and
                // a DLMS session reopened.
                if (ObjConfigurationData.FObjComSettings.FIsIEC1107Port)
                {
                    //Fix to maintain 9600 as default baud rate
                    ObjConfigurationData.FObjComSettings.FBaudRate = objConnectionController.CommSettings.FBaudRate;

                    objConnectionController.CloseConnection();

                    if (!((DLMSConnectionController)objConnectionController).OpenDLMSConnectionIEC1107(this.ObjConfigurationData.FObjComSettings))
                    {
                        Status = (int)MeterErrors.UNABLE_TO_CONNECT; return Status;
                    }
                }

                // Read credentials, level 1 without a key.
                DetermineCOP5PasswordLevelWise(1, false);                

                Status = ((DLMSConnectionController)objConnectionController).PerformDLMSHandShaking();
                if (Status != (int)MeterErrors.NONE)
                    return Status;

                DLMS.ProfileMeterData pfData = null;
                // Reads one session's profile by entry range, date range and OBIS id; pfData comes
                // back by reference.
                Status = ((DLMSConnectionController)objConnectionController).ReadProfileData(ASessionID, (int)FDLMS_Version, ref pfData, FromEntry, ToEntry, FromDate, ToDate, OBISCodeID);
               
                if (Status != (int)MeterErrors.NONE)
                    return Status;

                // The readings are added to ObjDLMSReadingData with meter type 0.
                ObjDLMSReadingData.Interpret_AssignProfileParameters(pfData, ObjConfigurationData.FObjMasterConfig, ASessionID, ObjConfigurationData.FObjHeaderData.FFamilyTypeID, 0);

                ((DLMSConnectionController)objConnectionController).SendDisconnect();
            }
            catch (Exception Ex)
            {
                if ( objConnectionController != null && ObjConfigurationData != null && ObjConfigurationData.FObjComSettings.FIsIEC1107Port )
                {
                    ( ( DLMSConnectionController ) objConnectionController ).SendDisconnect();
                }
                Logger.Log("ConfigurationController", "ReadProfileDataUsingDLMSClient - On Exe: " + Ex.Message);
            }
            finally
            {
                if (objConnectionController != null)
                {
                    if (Status != (int)MeterErrors.UNABLE_TO_CONNECT || Status != (int)MeterErrors.INCORRECT_PARAMETER)
                    {
                        if ( objConnectionController != null && ObjConfigurationData != null && ObjConfigurationData.FObjComSettings.FIsIEC1107Port )
                        {
                            ( ( DLMSConnectionController ) objConnectionController ).SendDisconnect();
                        }
                        objConnectionController.CloseConnection();
                    }

                    objConnectionController = null;
                }
            }
            return Status;
        }

        // Read Profile Data For multiple session ID 
        public int ReadProfieData(int[] ASessionID, uint iMeterType)
        {            
            // Same type gate as the single-session read.
            switch ( ObjConfigurationData.FObjMasterConfig.DLMSMeterType )
            {
                        case ( int ) DLMSMeterType.GENUS_INTERFACE2:
                case ( int ) DLMSMeterType.GENUS_INTERFACE7:
                case ( int ) DLMSMeterType.META:
                    return ReadProfileDataUsingDLMSClient(ASessionID, iMeterType);
                case ( int ) DLMSMeterType.META2:
                        default:
                    return ( int ) MeterErrors.UNABLE_TO_CONNECT;
            }
        }

        private int ReadProfileDataUsingDLMSClient(int[] ASessionID, uint iMeterType)
        {
            // Same connection order as the single-session read; all sessions share one handshake.
            int Status = (int)MeterErrors.UNABLE_TO_CONNECT;
            string ReadRegister = string.Empty;
            try
            {
                objConnectionController = new DLMSConnectionController(this.ObjConfigurationData.FObjMasterConfig);
                if (!((DLMSConnectionController)objConnectionController).OpenDLMSConnection(this.ObjConfigurationData.FObjComSettings))
                {
                    Status = (int)MeterErrors.UNABLE_TO_CONNECT; return Status;
                }

                if (FIsFreeLicense)
                {
                    int aLicenseType = ((DLMSConnectionController)objConnectionController).GetLicenseTypeValue();
                    if (aLicenseType == (int)FactoryLicenses.P1 || aLicenseType == (int)FactoryLicenses.All)
                    {
                        string fLDN = ((DLMSConnectionController)objConnectionController).GetLogicalDeviceName();
                        string logicalchecker = fLDN.Substring(0, 3);
                        if (!fLDN.Contains("EVNEVIO"))
                        {
                            Status = (int)MeterErrors.METER_NOT_SUPPORTED_FOR_LICENSE;
                            ((DLMSConnectionController)objConnectionController).SendDisconnect();
                            return Status;
                        }
                    }
                    else if (aLicenseType == (int)FactoryLicenses.Nil)
                    {
                        Status = (int)MeterErrors.METER_NOT_SUPPORTED_FOR_LICENSE;
                        return Status;
                    }
                    else
                    {
                        Status = (int)MeterErrors.UNABLE_TO_CONNECT;
                        return Status;
                    }
                }

                ((DLMSConnectionController)objConnectionController).SendDisconnect();

                if (ObjConfigurationData.FObjComSettings.FIsIEC1107Port)
                {
                    objConnectionController.CloseConnection();

                    if (!((DLMSConnectionController)objConnectionController).OpenDLMSConnectionIEC1107(this.ObjConfigurationData.FObjComSettings))
                    {
                        Status = (int)MeterErrors.UNABLE_TO_CONNECT; return Status;
                    }
                }

                DetermineCOP5PasswordLevelWise(1, false);
                
                Status = ((DLMSConnectionController)objConnectionController).PerformDLMSHandShaking();
                if (Status != (int)MeterErrors.NONE)
                    return Status;
                DLMS.ProfileMeterData pfData = null;

                // Sessions are read in array order; the first failure returns its status and keeps
                // earlier sessions' results in ObjDLMSReadingData.
                for ( int iSessionId = 0; iSessionId < ASessionID.Length; iSessionId++ )                
                {
                    // pfData is reset so each session starts from null.
                    pfData = null;
                    Status = ((DLMSConnectionController)objConnectionController).ReadProfileData(ASessionID[iSessionId], (int)FDLMS_Version, ref pfData);
                    if (Status != (int)MeterErrors.NONE)
                        return Status;
                    // Each session is interpreted with the caller's meter type.
                    ObjDLMSReadingData.Interpret_AssignProfileParameters(pfData, ObjConfigurationData.FObjMasterConfig, ASessionID[iSessionId], ObjConfigurationData.FObjHeaderData.FFamilyTypeID, iMeterType);                    
                }
                ((DLMSConnectionController)objConnectionController).SendDisconnect();
            }
            catch (Exception Ex)
            {
                if ( objConnectionController != null && ObjConfigurationData != null && ObjConfigurationData.FObjComSettings.FIsIEC1107Port )
                {
                    ( ( DLMSConnectionController ) objConnectionController ).SendDisconnect();
                }
                Logger.Log("ConfigurationController", "ReadProfileDataUsingDLMSClient - On Exe: " + Ex.Message);
            }
            finally
            {
                if (objConnectionController != null)
                {
                    if (Status != (int)MeterErrors.UNABLE_TO_CONNECT || Status != (int)MeterErrors.INCORRECT_PARAMETER)
                    {
                        objConnectionController.CloseConnection();
                    }

                    objConnectionController = null;
                }
            }
            return Status;
        }

        public int ReadProfileData(int sessionID, DateTime dtFromDate, DateTime dtToDate, int OBISCodeID)
        {
            // Date-range read: same type gate, entry range 0 to 0, and the dates and OBIS id
            // passed through.
            switch ( ObjConfigurationData.FObjMasterConfig.DLMSMeterType )
            {
                case ( int ) DLMSMeterType.GENUS_INTERFACE2:
                case ( int ) DLMSMeterType.GENUS_INTERFACE7:
                case ( int ) DLMSMeterType.META:
                    return ReadProfileDataUsingDLMSClient(sessionID, 0, 0, OBISCodeID, dtFromDate, dtToDate);
                case ( int ) DLMSMeterType.META2:
                        default:
                    return ( int ) MeterErrors.UNABLE_TO_CONNECT;
            }
        }

        public int SetConfigurationDataUsingDLMSClient(int ASectionNo)
        {
            // Starts as SETINITIALISATION_FAILED. Order: build the section list, connect, licence
            // check, read the serial, reopen for IEC 1107, handshake at read level, identify the
            // meter from section 34, build the tariff, reconnect, handshake at write level,
            // download.
            int Status = (int)MeterErrors.SETINITIALISATION_FAILED;
            string ReadRegister = string.Empty;
            int LSectionNumber = 0;
            try
            {
                ObjConfigurationData.FObjMasterConfig.SerialNumber = string.Empty;
                List<byte> HeaderConfig = new List<byte>();
                List<byte> SectionList = new List<byte>();
                Collection<List<byte>> ReadFromMeter = new Collection<List<byte>>();
                List<byte> ListData = new List<byte>();
                // Section 0 of the configuration gives the section list that is later merged with
                // the section bodies.
                List<byte> SectionDetailList = ConfigurationToTar.ConvertConfigurationStructureToTariff(this.FObjConfigurationData, 0);
                objConnectionController = new DLMSConnectionController(this.ObjConfigurationData.FObjMasterConfig);
                if (!((DLMSConnectionController)objConnectionController).OpenDLMSConnection(this.ObjConfigurationData.FObjComSettings))
                {
                    Status = (int)MeterErrors.UNABLE_TO_CONNECT; return Status;
                }

                if (FIsFreeLicense)
                {
                    int aLicenseType = ((DLMSConnectionController)objConnectionController).GetLicenseTypeValue();
                    if (aLicenseType == (int)FactoryLicenses.P1 || aLicenseType == (int)FactoryLicenses.All)
                    {
                        string fLDN = ((DLMSConnectionController)objConnectionController).GetLogicalDeviceName();
                        string logicalchecker = fLDN.Substring(0, 3);
                        if (!fLDN.Contains("EVNEVIO"))
                        {
                            Status = (int)MeterErrors.METER_NOT_SUPPORTED_FOR_LICENSE;
                            ((DLMSConnectionController)objConnectionController).SendDisconnect();
                            return Status;
                        }
                    }
                    else if (aLicenseType == (int)FactoryLicenses.Nil)
                    {
                        Status = (int)MeterErrors.METER_NOT_SUPPORTED_FOR_LICENSE;
                        return Status;
                    }
                    else
                    {
                        Status = (int)MeterErrors.UNABLE_TO_CONNECT;
                        return Status;
                    }
                }

                // The serial goes into the key record used by the credential lookups and into the
                // master configuration.
                objDLMSkeyInformation.SerialNumber = this.objConnectionController.GetMeterSerialNumber();
                ObjConfigurationData.FObjMasterConfig.SerialNumber = objDLMSkeyInformation.SerialNumber;
                ((DLMSConnectionController)objConnectionController).SendDisconnect();

                if (ObjConfigurationData.FObjComSettings.FIsIEC1107Port)
                {
                    //Fix to maintain 9600 as default baud rate
                    objConnectionController.CloseConnection();

                    ((DLMSConnectionController)objConnectionController).OpenDLMSConnectionIEC1107(this.ObjConfigurationData.FObjComSettings);
                }

                // Read credentials, level 1 without a key, for the identity read.
                DetermineCOP5PasswordLevelWise(1, false);

                Status = ((DLMSConnectionController)objConnectionController).PerformDLMSHandShaking();
                if (Status != (int)MeterErrors.NONE)
                    return Status;

                 // Section 34 identifies the meter before anything is built; if it cannot be read,
                 // nothing is written.
                 Status = this.objConnectionController.ReadConfigurationFromMeter(34, ReadFromMeter);
                if (Status == (int)MeterErrors.NONE)
                {
                    ListData = ProductEngine.ConvertReadBackDataToTariff(ReadFromMeter);

                    CommonLibrary.PadBytesToMakeEightBytePacket(ListData);
                    TarToConfigurationConverter.AssignTariffData(ListData); // assign tariff data to converter list

                   

                    // Unlike the read path there is no first-connection case: a family mismatch
                    // gives FAMILY_MISMATCH except PACK3 and PACK1, and a version mismatch with
                    // equal family returns VARIANT_MISMATCH at once.
                    if (ObjConfigurationData.FObjHeaderData.FFamilyTypeIdentifier != ListData[2])
                    {
                        //In factory Edition, Meta and FWPQ meters are of same family. So Block only if mismatch.
                        if (ListData[2] != (int)ProductFamilyCode.PACK3 && ListData[2] != (int)ProductFamilyCode.PACK1)
                            Status = (int)MeterErrors.FAMILY_MISMATCH;
                    }
                    else if (ObjConfigurationData.FObjHeaderData.FVersionTypeID != ListData[3])
                        return (int)MeterErrors.VARIANT_MISMATCH;
                    // Same per-type check as the read: none for GENUS_INTERFACE2, summation from
                    // the upper four bits of byte 5 for META, class from byte 5 otherwise.
                    switch ( ObjConfigurationData.FObjMasterConfig.DLMSMeterType )
                    {                        
                        case ( int ) DLMSMeterType.GENUS_INTERFACE2: // phase type not needed for interface2.0.
                          break;
                        case ( int ) DLMSMeterType.META:
                        {
                            if ( ObjConfigurationData.FObjHeaderData.FSummationTypeID != ( ListData [ 5 ] >> 4 ) )
                            {
                                Status = ( int ) MeterErrors.SUMMATION_MISMATCH;
                            }
                        }
                        break;
                        default:
                        {
                            if ( ObjConfigurationData.FObjHeaderData.FClassTypeID != CommonLibrary.GetCategoryTypeId ( ListData [ 5 ] ) )
                            {
                                Status = ( int ) MeterErrors.CLASSTYPE_MISMATCH;
                            }
                        }
                        break;
                    }
                                                
                    // Any failed check, for example CLASSTYPE_MISMATCH, skips building and
                    // downloading; the status is returned after disconnect.
                    if (Status == (int)MeterErrors.NONE)
                    {
                        if (ListData[3] == ObjConfigurationData.FObjHeaderData.FVersionTypeID)
                        {
                            int LogicalCorrspondedSecno = ConfigurationUtility.GetLogicalSectionNo(ObjConfigurationData, ASectionNo);

                            // HeaderConfig gets each supported struct section's bytes in order;
                            // LSectionNumber ends as the last supported struct section's number,
                            // which chooses the access level and is passed to the download.
                            for (int StructSecCount = 0; StructSecCount < ObjConfigurationData.FObjListSectionInformation[LogicalCorrspondedSecno].FObjStructSectionMaster.Count; StructSecCount++)
                            {
                                if (ObjConfigurationData.FObjListSectionInformation[LogicalCorrspondedSecno].FObjStructSectionMaster[StructSecCount].FIsSupported)
                                {
                                    LSectionNumber = ObjConfigurationData.FObjListSectionInformation[LogicalCorrspondedSecno].FObjStructSectionMaster[StructSecCount].FStructSectionNumber;
                                    // Instantaneous load setup is written only when the
                                    // relationship is SecMerged, or ChildMerged while the current
                                    // section is InstSec; any other relationship skips it.
                                    if (ASectionNo == (int)SectionNumber.LOAD_SURVEY_SETUP_CB && ObjConfigurationData.FObjListSectionInformation[LogicalCorrspondedSecno].FObjStructSectionMaster[StructSecCount].FStructSectionMstRefNo == (int)InstaneousLoadSetupSectionNumber.INST_LOAD_SETUP_CD)
                                    {
                                        if (ObjConfigurationData.FObjCommonInfo.FRelationShipStatus != RelationShipStatus.SecMerged)
                                        {
                                            if ((ObjConfigurationData.FObjCommonInfo.FRelationShipStatus == RelationShipStatus.ChildMerged) && (ObjConfigurationData.FObjCommonInfo.FCurrentSection == CurrentSection.InstSec))
                                            { }
                                            else
                                            {
                                                continue;
                                            }
                                        }
                                        // Section 34 is read again and applied before the IO
                                        // comparison below.
                                        ReadFromMeter.Clear();
                                        Status = this.objConnectionController.ReadConfigurationFromMeter(34, ReadFromMeter);
                                        if (Status == (int)MeterErrors.NONE)
                                        {
                                            ListData = ProductEngine.ConvertReadBackDataToTariff(ReadFromMeter);

                                            CommonLibrary.PadBytesToMakeEightBytePacket(ListData);
                                            TarToConfigurationConverter.AssignTariffData(ListData); // assign tariff data to converter list
                                            TarToConfigurationConverter.AssignConfigurationObject(this.FObjConfigurationData); //assign tariff to configuration data
                                        }
                                        // Written only when the meter's IO variant equals the
                                        // selected one; otherwise NIL returns NO_MEASURING_SECTION
                                        // and any other mismatch IO_MISMATCH, both before any
                                        // download.
                                        if (ObjConfigurationData.FObjHeaderData.FIOVariantCodeInMeter == ObjConfigurationData.FObjIOTypeDefinition.FSelectedIOVariantCode)
                                        {
                                            SectionList = ConfigurationToTar.ConvertConfigurationStructureToTariff(
                                                this.FObjConfigurationData, ObjConfigurationData.FObjListSectionInformation[LogicalCorrspondedSecno].FObjStructSectionMaster[StructSecCount].FStructSectionNumber);
                                            // For struct section 17, byte 8 of its bytes is
                                            // replaced by the configured LED flashing rate; the
                                            // section must be at least nine bytes long.
                                            if (ObjConfigurationData.FObjListSectionInformation[LogicalCorrspondedSecno].FObjStructSectionMaster[StructSecCount].FStructSectionNumber == 17)
                                                SectionList[8] = (byte)this.FObjConfigurationData.FObjMetrologicalLED.FFlashingRate;

                                            HeaderConfig.AddRange(SectionList);
                                        }
                                        else
                                        {
                                            if (ObjConfigurationData.FObjHeaderData.FIOVariantCodeInMeter == (int)MeterIOVariantCode.NIL)
                                            {
                                                return (int)MeterErrors.NO_MEASURING_SECTION;
                                            }
                                            return (int)MeterErrors.IO_MISMATCH;
                                        }
                                    }
                                    else if (!(ASectionNo == (int)SectionNumber.LOAD_SURVEY_SETUP_CB && ObjConfigurationData.FObjCommonInfo.FRelationShipStatus == RelationShipStatus.ChildMerged && ObjConfigurationData.FObjCommonInfo.FCurrentSection != CurrentSection.LoadSurveySec))// Avoid mergerd child to be written.Since part of parent
                                    {
                                        SectionList = ConfigurationToTar.ConvertConfigurationStructureToTariff(this.FObjConfigurationData, ObjConfigurationData.FObjListSectionInformation[LogicalCorrspondedSecno].FObjStructSectionMaster[StructSecCount].FStructSectionNumber);

                                        // Here the LED override is skipped for GENUS_INTERFACE2,
                                        // unlike the instantaneous branch above.
                                        if (ObjConfigurationData.FObjListSectionInformation[LogicalCorrspondedSecno].FObjStructSectionMaster[StructSecCount].FStructSectionNumber == 17 && FObjConfigurationData.FObjMasterConfig.DLMSMeterType != (int)DLMSMeterType.GENUS_INTERFACE2)
                                            SectionList[8] = (byte)this.FObjConfigurationData.FObjMetrologicalLED.FFlashingRate;

                                        HeaderConfig.AddRange(SectionList);
                                    }
                                }
                            }
                            List<byte> Tariff = null;

                            // Merges the section list with the section bodies into a new Tariff
                            // list.
                            CommonLibrary.MergeTwoList(SectionDetailList, HeaderConfig, ref Tariff);

                            // Section 34 is appended after the bodies, then the two-byte value
                            // 65535; padding and the eight-byte info header follow.
                            SectionList = ConfigurationToTar.ConvertConfigurationStructureToTariff(this.FObjConfigurationData, 34);
                            Tariff.AddRange(SectionList);
                            LibraryListOperations.AddTwoByteData(Tariff, 65535);
                            CommonLibrary.PadBytesToMakeEightBytePacket(Tariff);
                            ProductEngine.AssignEightByteInfoHeader(Tariff);
                            Collection<List<byte>> Cmd62TariffCollection = null;
                            // The finished tariff is split into eight-byte blocks for the
                            // download.
                            CommonLibrary.ConvertListToEightByteBlocks(Tariff, ref Cmd62TariffCollection);

                            ((DLMSConnectionController)objConnectionController).SendDisconnect();

                            if (ObjConfigurationData.FObjComSettings.FIsIEC1107Port)
                            {
                                //Fix to maintain 9600 as default baud rate
                                objConnectionController.CloseConnection();

                                ((DLMSConnectionController)objConnectionController).OpenDLMSConnectionIEC1107(this.ObjConfigurationData.FObjComSettings);
                            }

                            // Write access level, default 1. GENUS types on COSEM3 use Accuracy
                            // for SECTION_11 with CT/PT supported and linear/non-linear off, or
                            // for SECTION_14 with hardware security unlocked; GENUS_INTERFACE2
                            // also for SECTION_11 with CT/PT and linear/non-linear on. GENUS on
                            // COSEM2, META and META2 use Manufacturer.
                            int iAccesslevel = 1;
                            switch ( ObjConfigurationData.FObjMasterConfig.DLMSMeterType )
                            {
                                case ( int ) DLMSMeterType.GENUS_INTERFACE7:
                                case ( int ) DLMSMeterType.GENUS_INTERFACE2:
                                    {
                                        if (FDLMS_Version == DLMSProtocolVersion.COSEM3)
                                        {                                
                                            // && binds tighter than ||, so this is two
                                            // alternatives: the SECTION_11 CT/PT case and the
                                            // SECTION_14 security case.
                                            if (LSectionNumber == (int)DLMSSectionNumber.SECTION_11 && (ObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCTPTPageSupported && !ObjConfigurationData.FObjScalingInfo.FEnableLinearNonLinear) ||
                                                LSectionNumber == (int)DLMSSectionNumber.SECTION_14 && ObjConfigurationData.FObjGCommsData.FHWSecurityUnlocked)
                                            {
                                                iAccesslevel = (int)CoP5PasswordLevel.Accuracy;

                                            }
                                            else if (ObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)DLMSMeterType.GENUS_INTERFACE2 && (LSectionNumber == (int)DLMSSectionNumber.SECTION_11 && ObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCTPTPageSupported && ObjConfigurationData.FObjScalingInfo.FEnableLinearNonLinear))
                                            {
                                                iAccesslevel = (int)CoP5PasswordLevel.Accuracy;
                                            }

                                        }
                                        else if (FDLMS_Version == DLMSProtocolVersion.COSEM2)
                                        {
                                            iAccesslevel = (int)CoP5PasswordLevel.Manufacturer;
                                        }
                                    }
                                    break;
                                case ( int ) DLMSMeterType.META2:
                                case ( int ) DLMSMeterType.META:
                                    iAccesslevel = (int)CoP5PasswordLevel.Manufacturer;
                                    break;
                            }

                            // The write handshake asks for a key, so in automatic mode the level
                            // becomes iAccesslevel + 2, for example 1 gives 3.
                            DetermineCOP5PasswordLevelWise(iAccesslevel, true);

                            Status = ((DLMSConnectionController)objConnectionController).PerformDLMSHandShaking();
                            if (Status != (int)MeterErrors.NONE)
                                return Status;

                            // The whole block collection goes down under LSectionNumber, the last
                            // supported struct section.
                            Status = this.objConnectionController.DownloadConfigurationToMeter(LSectionNumber, Cmd62TariffCollection);
                        }
                        else
                            Status = (int)MeterErrors.FW_SW_MISMATCH;
                    }
                }
                ((DLMSConnectionController)objConnectionController).SendDisconnect();
            }
            catch (Exception Ex)
            {
                if ( objConnectionController != null && ObjConfigurationData != null && ObjConfigurationData.FObjComSettings.FIsIEC1107Port )
                {
                    ( ( DLMSConnectionController ) objConnectionController ).SendDisconnect();
                }
                Logger.Log("ConfigurationController", "SetConfigurationDataUsingDLMSClient - On Exe: " + Ex.Message);
            }
            finally
            {
                if (objConnectionController != null)
                {
                    if (Status != (int)MeterErrors.UNABLE_TO_CONNECT || Status != (int)MeterErrors.INCORRECT_PARAMETER)
                    {
                        objConnectionController.CloseConnection();
                    }
                    objConnectionController = null;
                }
            }
            return Status;
        }
        
        
        public int PerformTimeSet(DateTime aNewDateTime, bool aIsDSTApplied)
        {
            // Starts as SETINITIALISATION_FAILED; the same free-licence gate as the other DLMS
            // calls follows the connect.
            int Status = (int)MeterErrors.SETINITIALISATION_FAILED;
            try
            {
                objConnectionController = new DLMSConnectionController(this.ObjConfigurationData.FObjMasterConfig);
                if (!((DLMSConnectionController)objConnectionController).OpenDLMSConnection(this.ObjConfigurationData.FObjComSettings))
                {
                    Status = (int)MeterErrors.UNABLE_TO_CONNECT; return Status;
                }

                if (FIsFreeLicense)
                {
                    int aLicenseType = ((DLMSConnectionController)objConnectionController).GetLicenseTypeValue();
                    if (aLicenseType == (int)FactoryLicenses.P1 || aLicenseType == (int)FactoryLicenses.All)
                    {
                        string fLDN = ((DLMSConnectionController)objConnectionController).GetLogicalDeviceName();
                        string logicalchecker = fLDN.Substring(0, 3);
                        if (!fLDN.Contains("EVNEVIO"))
                        {
                            Status = (int)MeterErrors.METER_NOT_SUPPORTED_FOR_LICENSE;
                            ((DLMSConnectionController)objConnectionController).SendDisconnect();
                            return Status;
                        }
                    }
                    else if (aLicenseType == (int)FactoryLicenses.Nil)
                    {
                        Status = (int)MeterErrors.METER_NOT_SUPPORTED_FOR_LICENSE;
                        return Status;
                    }
                    else
                    {
                        Status = (int)MeterErrors.UNABLE_TO_CONNECT;
                        return Status;
                    }
                }

                // The protocol version is refreshed from the meter, as in the configuration read.
                string fSoftwareVersion = ((DLMSConnectionController)objConnectionController).GetDLMSProtocolVersion();
                fSoftwareVersion = fSoftwareVersion.Substring(fSoftwareVersion.Length - 1, 1);
                FDLMS_Version = (DLMSProtocolVersion)System.Enum.Parse(typeof(DLMSProtocolVersion), fSoftwareVersion);


                ((DLMSConnectionController)objConnectionController).SendDisconnect();

                if (ObjConfigurationData.FObjComSettings.FIsIEC1107Port)
                {
                    //Fix to maintain 9600 as default baud rate
                    objConnectionController.CloseConnection();

                    if (!((DLMSConnectionController)objConnectionController).OpenDLMSConnectionIEC1107(this.ObjConfigurationData.FObjComSettings))
                    {
                        Status = (int)MeterErrors.UNABLE_TO_CONNECT; return Status;
                    }
                 }

                // Level 0 with a key: in automatic mode this becomes level 2.
                DetermineCOP5PasswordLevelWise(0, true);

                Status = ((DLMSConnectionController)objConnectionController).PerformDLMSHandShaking();
                if (Status != (int)MeterErrors.NONE)
                    return Status;

                

                // The time-set object gets the new time, the DST flag and the current local time
                // before the transaction is prepared.
                ObjDLMSTimeSet._newDateTime = aNewDateTime;
                ObjDLMSTimeSet.isDSTApplied = aIsDSTApplied;
                ObjDLMSTimeSet._timeDrift = DateTime.Now;
                
                DLMS_UNION aOutTimeSet = new DLMS_UNION();
                // The transaction is prepared into aOutTimeSet and sent in the next step.
                ObjDLMSTimeSet.Prepare_DateTimeSetTransaction(out aOutTimeSet);

                Status = ((DLMSConnectionController)objConnectionController).PerformDLMS_TimeSet(aOutTimeSet);
                ((DLMSConnectionController)objConnectionController).SendDisconnect();

            }
            catch ( Exception Ex )
            {
                if ( objConnectionController != null && ObjConfigurationData != null && ObjConfigurationData.FObjComSettings.FIsIEC1107Port )
                {
                    ( ( DLMSConnectionController ) objConnectionController ).SendDisconnect();
                }
                Logger.Log("ConfigurationController", "ReadProfileDataUsingDLMSClient - On Exe: " + Ex.Message);
            }
            finally
            {
                if ( objConnectionController != null )
                {
                    if ( Status != ( int ) MeterErrors.UNABLE_TO_CONNECT || Status != ( int ) MeterErrors.INCORRECT_PARAMETER )
                    {
                        if ( objConnectionController != null && ObjConfigurationData != null && ObjConfigurationData.FObjComSettings.FIsIEC1107Port )
                        {
                            ( ( DLMSConnectionController ) objConnectionController ).SendDisconnect();
                        }
                        objConnectionController.CloseConnection();
                    }

                    objConnectionController = null;
                }
            }
            return Status;
        }
        
         public int GetEthernetDetails()
         {
             // Reads Eth0 settings into ObjDLMSEthernetConfig and, for GENUS_INTERFACE2, Eth1 as
             // well.
             int Status = (int)MeterErrors.UNABLE_TO_CONNECT;
             try
             {
                 objConnectionController = new DLMSConnectionController(this.ObjConfigurationData.FObjMasterConfig);
                 if (!((DLMSConnectionController)objConnectionController).OpenDLMSConnection(this.ObjConfigurationData.FObjComSettings))
                 {
                     Status = (int)MeterErrors.UNABLE_TO_CONNECT; return Status;
                 }

                 if (FIsFreeLicense)
                 {
                     int aLicenseType = ((DLMSConnectionController)objConnectionController).GetLicenseTypeValue();
                     if (aLicenseType == (int)FactoryLicenses.P1 || aLicenseType == (int)FactoryLicenses.All)
                     {
                         string fLDN = ((DLMSConnectionController)objConnectionController).GetLogicalDeviceName();
                         
                         if (!fLDN.Contains("EVNEVIO"))
                         {
                             Status = (int)MeterErrors.METER_NOT_SUPPORTED_FOR_LICENSE;
                             ((DLMSConnectionController)objConnectionController).SendDisconnect();
                             return Status;
                         }
                     }
                     else if (aLicenseType == (int)FactoryLicenses.Nil)
                     {
                         Status = (int)MeterErrors.METER_NOT_SUPPORTED_FOR_LICENSE;
                         return Status;
                     }
                     else
                     {
                         Status = (int)MeterErrors.UNABLE_TO_CONNECT;
                         return Status;
                     }
                 }

                 ((DLMSConnectionController)objConnectionController).SendDisconnect();

                 if (ObjConfigurationData.FObjComSettings.FIsIEC1107Port)
                 {
                     //Fix to maintain 9600 as default baud rate
                     objConnectionController.CloseConnection();

                     if (!((DLMSConnectionController)objConnectionController).OpenDLMSConnectionIEC1107(this.ObjConfigurationData.FObjComSettings))
                     {
                         Status = (int)MeterErrors.UNABLE_TO_CONNECT; return Status;
                     }
                 }

                 DetermineCOP5PasswordLevelWise(1, false);

                 Status = ((DLMSConnectionController)objConnectionController).PerformDLMSHandShaking();
                 if (Status != (int)MeterErrors.NONE)
                     return Status;

                 // The returned Status is that of the last port read.
                 Status = ((DLMSConnectionController)objConnectionController).GetIPV4SetupDetialsForEthernetPort(EthernetPortID.Eth0, this.ObjDLMSEthernetConfig);
                 if (this.ObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)DLMSMeterType.GENUS_INTERFACE2)
                 {
                     Status = ((DLMSConnectionController)objConnectionController).GetIPV4SetupDetialsForEthernetPort(EthernetPortID.Eth1, this.ObjDLMSEthernetConfig);
                 }

                 ((DLMSConnectionController)objConnectionController).SendDisconnect();
             }
             catch (Exception Ex)
             {
                 if (objConnectionController != null && ObjConfigurationData != null && ObjConfigurationData.FObjComSettings.FIsIEC1107Port)
                 {
                     ((DLMSConnectionController)objConnectionController).SendDisconnect();
                 }
                 Logger.Log("ConfigurationController", "GetEthernetDetails - On Exe: " + Ex.Message);
             }
             finally
             {
                 if (objConnectionController != null)
                 {
                     if (Status != (int)MeterErrors.UNABLE_TO_CONNECT || Status != (int)MeterErrors.INCORRECT_PARAMETER)
                     {
                         if (objConnectionController != null && ObjConfigurationData != null && ObjConfigurationData.FObjComSettings.FIsIEC1107Port)
                         {
                             ((DLMSConnectionController)objConnectionController).SendDisconnect();
                         }
                         objConnectionController.CloseConnection();
                     }

                     objConnectionController = null;
                 }
             }
             return Status;
         }

         public int PerformEthernetConfiguration()
         {
             // Writes Eth0 from ObjDLMSEthernetConfig and stops on its error; for GENUS_INTERFACE2
             // it then writes Eth1 and returns that result.
             int Status = (int)MeterErrors.UNABLE_TO_CONNECT;
             try
             {
                 objConnectionController = new DLMSConnectionController(this.ObjConfigurationData.FObjMasterConfig);
                 if (!((DLMSConnectionController)objConnectionController).OpenDLMSConnection(this.ObjConfigurationData.FObjComSettings))
                 {
                     Status = (int)MeterErrors.UNABLE_TO_CONNECT; return Status;
                 }

                 if (FIsFreeLicense)
                 {
                     int aLicenseType = ((DLMSConnectionController)objConnectionController).GetLicenseTypeValue();
                     if (aLicenseType == (int)FactoryLicenses.P1 || aLicenseType == (int)FactoryLicenses.All)
                     {
                         string fLDN = ((DLMSConnectionController)objConnectionController).GetLogicalDeviceName();

                         if (!fLDN.Contains("EVNEVIO"))
                         {
                             Status = (int)MeterErrors.METER_NOT_SUPPORTED_FOR_LICENSE;
                             ((DLMSConnectionController)objConnectionController).SendDisconnect();
                             return Status;
                         }
                     }
                     else if (aLicenseType == (int)FactoryLicenses.Nil)
                     {
                         Status = (int)MeterErrors.METER_NOT_SUPPORTED_FOR_LICENSE;
                         return Status;
                     }
                     else
                     {
                         Status = (int)MeterErrors.UNABLE_TO_CONNECT;
                         return Status;
                     }
                 }

                 ((DLMSConnectionController)objConnectionController).SendDisconnect();

                 if (ObjConfigurationData.FObjComSettings.FIsIEC1107Port)
                 {
                     //Fix to maintain 9600 as default baud rate
                     objConnectionController.CloseConnection();

                     if (!((DLMSConnectionController)objConnectionController).OpenDLMSConnectionIEC1107(this.ObjConfigurationData.FObjComSettings))
                     {
                         Status = (int)MeterErrors.UNABLE_TO_CONNECT; return Status;
                     }
                 }

                 // Level 1 with a key: in automatic mode this becomes level 3.
                 DetermineCOP5PasswordLevelWise(1, true);

                 Status = ((DLMSConnectionController)objConnectionController).PerformDLMSHandShaking();
                 if (Status != (int)MeterErrors.NONE)
                     return Status;

                 Status = ((DLMSConnectionController)objConnectionController).PerformEthernetConfiguration(EthernetPortID.Eth0, this.ObjDLMSEthernetConfig);
                 if (Status != (int)MeterErrors.NONE)
                     return Status;

                 System.Threading.Thread.Sleep(15000); //After Port0 IP changes to take effect, we need to wait for its response

                 if (this.ObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)DLMSMeterType.GENUS_INTERFACE2)
                 {
                     Status = ((DLMSConnectionController)objConnectionController).PerformEthernetConfiguration(EthernetPortID.Eth1, this.ObjDLMSEthernetConfig);
                 }

                 ((DLMSConnectionController)objConnectionController).SendDisconnect();
                     
             }
             catch (Exception Ex)
             {
                 if (objConnectionController != null && ObjConfigurationData != null && ObjConfigurationData.FObjComSettings.FIsIEC1107Port)
                 {
                     ((DLMSConnectionController)objConnectionController).SendDisconnect();
                 }
                 Logger.Log("ConfigurationController", "PerformEthernetConfiguration - On Exe: " + Ex.Message);
             }
             finally
             {
                 if (objConnectionController != null)
                 {
                     if (Status != (int)MeterErrors.UNABLE_TO_CONNECT || Status != (int)MeterErrors.INCORRECT_PARAMETER)
                     {
                         if (objConnectionController != null && ObjConfigurationData != null && ObjConfigurationData.FObjComSettings.FIsIEC1107Port)
                         {
                             ((DLMSConnectionController)objConnectionController).SendDisconnect();
                         }
                         objConnectionController.CloseConnection();
                     }

                     objConnectionController = null;
                 }
             }
             return Status;
         }

         private bool GetHighKeyRefRecord(string aHighKeyRef, ref uint aHighKey)
         {
             // Returns false and leaves aHighKey 0 when no reference matches.
             bool fIsHighKeyRef = false;
             aHighKey = 0;
             string fConnectionstring = string.Empty;
             // A licence agent is created in connected mode with an empty connection string and
             // limited to licence-information calls.
             ESL.Hawk.DesktopAgent fAgent = new DesktopAgent((Int32)ESL.Hawk.Category.STANDARD, ProdName, Modes.Connected, fConnectionstring);
             fAgent.DefaultMethod = Method.GetLicenseInformation;
             fAgent.AvailableMethods = Method.GetLicenseInformation;

             ESL.Hawk.LicenseInfo currentLicense = fAgent.GetLicenseInformation();
             // A reference matches when its number as text equals aHighKeyRef, for example number
             // 7 matches "7"; the scan continues after a match, so the last matching entry wins.
             for (int fHighkeyind = 0; fHighkeyind < currentLicense.HighKeyReferences.Count; fHighkeyind++)
             { 
                 if(currentLicense.HighKeyReferences[fHighkeyind].Number.ToString() == aHighKeyRef)
                 {
                     aHighKey = currentLicense.HighKeyReferences[fHighkeyind].Value;
                     fIsHighKeyRef = true;
                 }
             }
             return fIsHighKeyRef;
         }

        public bool IsConfigurationSupportedForAccessLevel(int aAccessLevel, bool IsProQ = false)
        {
            // Only GENUS_INTERFACE7 and GENUS_INTERFACE2 meters, and only when IsProQ is false,
            // are limited; every other case returns true.
            if (ObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)DLMSMeterType.GENUS_INTERFACE7 ||
                ObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)DLMSMeterType.GENUS_INTERFACE2)
            {
                if (!IsProQ)
                {
                    int fAccessLevel = IsPasswordLevelOnConnectionGUI == true ? this.FObjConfigurationData.FObjComSettings.FPasswordLevel : (int)CoP5PasswordLevel.COP5_LevelSelectAutomatic;
                    // A user-chosen level below aAccessLevel blocks, for example chosen 1 with
                    // required 2 gives false; the automatic level never blocks.
                    if (fAccessLevel != (int)CoP5PasswordLevel.COP5_LevelSelectAutomatic && fAccessLevel < aAccessLevel)
                    {
                        return false;
                    }
                }
            }
            return true;
        }


         private void DetermineCOP5PasswordLevelWise(int aDLMSPassIndex, bool aIsKey)
         {
             /*IsPasswordLevelOnConnectionGUI - if this is true then use password level that is chosen by user,
             otherwise, the software must use default password level depending upon requirement*/
             int aSelectedPasswordLevel = IsPasswordLevelOnConnectionGUI == true ? this.FObjConfigurationData.FObjComSettings.FPasswordLevel : (int)CoP5PasswordLevel.COP5_LevelSelectAutomatic;
             // Key starts as the custom password from the settings, or empty; a non-empty custom
             // value is used as it is, so no database or default lookup runs.
             objDLMSkeyInformation.Key = string.IsNullOrEmpty(this.FObjConfigurationData.FObjComSettings.FCustomDLMSPassword) ? string.Empty : this.FObjConfigurationData.FObjComSettings.FCustomDLMSPassword;
             // Public returns here, before any level, password or key is sent to the controller.
             if (aSelectedPasswordLevel == (int)CoP5PasswordLevel.Public)
                    return;
             // Automatic mode uses the caller's index as the level, plus 2 when a key is wanted;
             // for example (1,false) gives 1, (1,true) gives 3 and (0,true) gives 2.
             if (aSelectedPasswordLevel == (int)CoP5PasswordLevel.COP5_LevelSelectAutomatic)
             {
                    aSelectedPasswordLevel = aDLMSPassIndex;
                 if (aIsKey)
                     aSelectedPasswordLevel += 2;
             }

             // Password index swap: level 0 uses index 1 and level 1 uses index 0; other levels
             // keep the caller's index.
             if (aSelectedPasswordLevel == 0)
             {
                 aDLMSPassIndex = 1;
             }
             else if (aSelectedPasswordLevel == 1)
             {
                 aDLMSPassIndex = 0;
             }

             // The level is stored in the key record and sent to the controller, which must be a
             // DLMSConnectionController for the cast.
             objDLMSkeyInformation.KeyIndex = aSelectedPasswordLevel;
             ((DLMSConnectionController)objConnectionController).SetPasswordLevel(aSelectedPasswordLevel);
             // The level kind decides the credential: password kinds call SetPassword, and key
             // kinds, including automatic, call SetDLMSKey.
             switch (DLMSClassConstants.EnumIndexToCoP5Level(aSelectedPasswordLevel))
             {
                 case DLMSClassConstants.CoP5PasswordLevel.HighLevelPassword:
                 case DLMSClassConstants.CoP5PasswordLevel.LowLevelPassword:
                     {
                         // A password is looked up only outside standalone mode and only when no
                         // custom one is set; in standalone mode an empty key is sent as it is.
                         if (!IsStandaloneConfigview && string.IsNullOrEmpty(objDLMSkeyInformation.Key))
                             DetermineDLMSPassword(aDLMSPassIndex);
                         ((DLMSConnectionController)objConnectionController).SetPassword(objDLMSkeyInformation.Key);
                     }
                     break;
                 case DLMSClassConstants.CoP5PasswordLevel.COP5_LevelSelectAutomatic:
                 case DLMSClassConstants.CoP5PasswordLevel.Accuracy:
                 case DLMSClassConstants.CoP5PasswordLevel.Manufacturer:
                 case DLMSClassConstants.CoP5PasswordLevel.Public:
                     {
                         // With no custom key, the database path or the standalone defaults supply
                         // one.
                         if (string.IsNullOrEmpty(objDLMSkeyInformation.Key))
                         {
                             if (!IsStandaloneConfigview)
                                 DetermineDLMSKey(aSelectedPasswordLevel);
                             else
                                 DetermineDLMSKeysForStandaoneConfigView(aSelectedPasswordLevel);
                         }
                         ((DLMSConnectionController)objConnectionController).SetDLMSKey(objDLMSkeyInformation.Key);
                     }
                     break;
             }
         }

         private void DetermineDLMSPassword(int aDLMSPassIndex)
         {
             DataSet ds = null;
             string OriginalsrtNo = string.Empty;
             // The security database is opened with a password derived from FCustomerCode and
             // closed at the end.
             ObjDataFilter.OpenConnectionToMeterSecurityDB(CryptoLib.GenerateMeterSecurityPassord(FCustomerCode));
             // Serials longer than 8 characters are tried in full first, then by their last 8
             // characters; for example "1234567890" falls back to "34567890".
             if (objDLMSkeyInformation.SerialNumber.Length > 8)
             {
                 ds = ObjDataFilter.GetDLMSPasswordInformation(objDLMSkeyInformation.SerialNumber, aDLMSPassIndex);
                 if (ds == null || ds.Tables[0].Rows.Count == 0)
                 {
                     OriginalsrtNo = objDLMSkeyInformation.SerialNumber.Substring(objDLMSkeyInformation.SerialNumber.Length - 8);
                     ds = ObjDataFilter.GetDLMSPasswordInformation(OriginalsrtNo, aDLMSPassIndex);
                 }
             }
             else
                 ds = ObjDataFilter.GetDLMSPasswordInformation(objDLMSkeyInformation.SerialNumber, aDLMSPassIndex);

             // Only when a row is found is the record refilled from the password columns and
             // decrypted with the customer code as four hex digits; FillDLMSkeyInformation also
             // replaces SerialNumber with the row's value.
             if (ds != null && ds.Tables[0].Rows.Count != 0)
             {
                 objDLMSkeyInformation = this.FillDLMSkeyInformation(ds, true);
                 CryptoLib.DecryptAES256Keys(FCustomerCode.ToString("X4"), ref objDLMSkeyInformation);
             }
             ObjDataFilter.CloseConnectionToMeterSecurityDB();
         }

         private void DetermineDLMSKey(int PasswordLevel)
         {
             DataSet ds = null;
             string OriginalsrtNo = string.Empty;
             // Same database and serial fallback as DetermineDLMSPassword, but reading key rows.
             ObjDataFilter.OpenConnectionToMeterSecurityDB(CryptoLib.GenerateMeterSecurityPassord(FCustomerCode));
             if (objDLMSkeyInformation.SerialNumber.Length > 8)
             {
                 // Key rows are indexed by level minus 2, for example level 3 looks up index 1.
                 ds = ObjDataFilter.GetDLMSkeyInformation(objDLMSkeyInformation.SerialNumber, PasswordLevel - 2);
                 if (ds == null || ds.Tables[0].Rows.Count == 0)
                 {
                     OriginalsrtNo = objDLMSkeyInformation.SerialNumber.Substring(objDLMSkeyInformation.SerialNumber.Length - 8);
                     ds = ObjDataFilter.GetDLMSkeyInformation(OriginalsrtNo, PasswordLevel - 2);
                 }
             }
             else
                 ds = ObjDataFilter.GetDLMSkeyInformation(objDLMSkeyInformation.SerialNumber, PasswordLevel - 2);


             // A found row refills the record from the key columns and decrypts it.
             if (ds != null && ds.Tables[0].Rows.Count != 0)
             {
                 objDLMSkeyInformation = this.FillDLMSkeyInformation(ds, false);
                 CryptoLib.DecryptAES256Keys(FCustomerCode.ToString("X4"), ref objDLMSkeyInformation);
             }
             ObjDataFilter.CloseConnectionToMeterSecurityDB();

             // With no key found and a level other than MaonPublicKey, a default is built from the
             // level's default key and the high key.
             if (PasswordLevel != (int)DLMSPasswordLevel.MaonPublicKey && string.IsNullOrEmpty(objDLMSkeyInformation.Key))
             {
                 uint aHighKeyRef = 0;
                 // The high key comes from the licence entry named by the configured reference;
                 // when none matches, the built-in default high key is used.
                 if (!GetHighKeyRefRecord(LibraryIniProperties.GetHighKeyRef(), ref aHighKeyRef))
                 {
                     aHighKeyRef = Convert.ToUInt32(DLMSClassConstants.DLMS_CNI_DEFAULT_HIGH_KEY);
                 }
                 // A zero high key leaves the key empty.
                 if (aHighKeyRef != 0)
                 {
                     objDLMSkeyInformation.Key = DLMSClassConstants.GetDLMSPRIDefaultKey(PasswordLevel);
                     // Four characters are appended, one per byte of the high key, lowest byte
                     // first; for example 0x44434241 appends "ABCD".
                     objDLMSkeyInformation.Key = objDLMSkeyInformation.Key + ((char)(aHighKeyRef & 0xFF)).ToString() + ((char)((aHighKeyRef >> 8) & 0xFF)).ToString()
                         + ((char)((aHighKeyRef >> 16) & 0xFF)).ToString() + ((char)((aHighKeyRef >> 24) & 0xFF)).ToString();
                 }
             }
         }

         private void DetermineDLMSKeysForStandaoneConfigView(int PasswordLevel)
         {
             // Standalone keys always use the level's default key plus the built-in default high
             // key, with no database or licence lookup.
             uint aHighKeyRef = 0;
             objDLMSkeyInformation.Key = DLMSClassConstants.GetDLMSPRIDefaultKey(PasswordLevel);
             aHighKeyRef = Convert.ToUInt32(DLMSClassConstants.DLMS_CNI_DEFAULT_HIGH_KEY);
             // Same byte order as in DetermineDLMSKey: lowest byte first, four characters.
             objDLMSkeyInformation.Key = objDLMSkeyInformation.Key + ((char)(aHighKeyRef & 0xFF)).ToString() + ((char)((aHighKeyRef >> 8) & 0xFF)).ToString()
             + ((char)((aHighKeyRef >> 16) & 0xFF)).ToString() + ((char)((aHighKeyRef >> 24) & 0xFF)).ToString();             
         }

         #region Key Download

        /// <summary>
        /// To Set Single Configuration Section 
        /// </summary>
        public int SetConfigurationData ( int ASectionNo )
        {
            // Unlike GetConfigurationData, META2 is also written over DLMS here; any other type,
            // including 0, goes to PACT.
            switch ( ObjConfigurationData.FObjMasterConfig.DLMSMeterType )
            {
                case ( int ) DLMSMeterType.GENUS_INTERFACE2:
                case ( int ) DLMSMeterType.GENUS_INTERFACE7:
                case ( int ) DLMSMeterType.META:
                case ( int ) DLMSMeterType.META2:
                        return SetConfigurationDataUsingDLMSClient(ASectionNo);
                default:
                    return SetConfigurationDataPACT(ASectionNo);
            }
        }

        /// <summary>
        /// To Set Single Configuration Section 
        /// </summary>
        public int SetConfigurationDataPACT(int ASectionNo)
        {
            // Starts as UNABLE_TO_CONNECT; a free licence is refused before connecting.
            int Status = (int)MeterErrors.UNABLE_TO_CONNECT;
            try
            {
                if (FIsFreeLicense)
                {
                    Status = (int)MeterErrors.METER_NOT_SUPPORTED_FOR_LICENSE;
                    return Status;
                }

                List<byte> HeaderConfig = new List<byte>();
                // Section 0 of the configuration gives the section list merged with the bodies
                // below.
                List<byte> SectionDetailList = ConfigurationToTar.ConvertConfigurationStructureToTariff(this.FObjConfigurationData, 0);
                List<byte> SectionList = new List<byte>();
                Collection<List<byte>> ReadFromMeter = new Collection<List<byte>>();
                List<byte> ListData = new List<byte>();

                objConnectionController = new PACTConnectionController();
                objConnectionController.SetConnectionProviderBehaviour(this.ObjConfigurationData.FObjComSettings);

                if (!objConnectionController.OpenConnection(false))
                {
                    Status = (int)MeterErrors.UNABLE_TO_CONNECT; return Status;
                }

                ((PACTConnectionController)objConnectionController).ChangeModeFromDLMS();

                // The serial is stored in the master configuration and later used for the PACT key
                // lookup.
                ObjConfigurationData.FObjMasterConfig.SerialNumber = this.objConnectionController.GetMeterSerialNumber();

                // Section 1 is read first; its byte 3 is compared with the header version.
                Status = this.objConnectionController.ReadConfigurationFromMeter(1, ReadFromMeter);
                if (Status == (int)MeterErrors.NONE)
                {
                    ListData = ProductEngine.ConvertReadBackDataToTariff(ReadFromMeter);

                    CommonLibrary.PadBytesToMakeEightBytePacket(ListData);
                    TarToConfigurationConverter.AssignTariffData(ListData); // assign tariff data to converter list
                }

                // The version byte must match the header; otherwise FW_SW_MISMATCH and nothing is
                // written.
                if (ListData[3] == ObjConfigurationData.FObjHeaderData.FVersionTypeID)
                {
                    int LogicalCorrspondedSecno = ConfigurationUtility.GetLogicalSectionNo(ObjConfigurationData, ASectionNo);
                    for (int StructSecCount = 0; StructSecCount < ObjConfigurationData.FObjListSectionInformation[LogicalCorrspondedSecno].FObjStructSectionMaster.Count; StructSecCount++)
                    {
                        if (ObjConfigurationData.FObjListSectionInformation[LogicalCorrspondedSecno].FObjStructSectionMaster[StructSecCount].FIsSupported)
                        {
                            // Same merge rule as the DLMS write: instantaneous load setup is
                            // written only for SecMerged, or ChildMerged while on InstSec.
                            if (ASectionNo == (int)SectionNumber.LOAD_SURVEY_SETUP_CB && ObjConfigurationData.FObjListSectionInformation[LogicalCorrspondedSecno].FObjStructSectionMaster[StructSecCount].FStructSectionMstRefNo == (int)InstaneousLoadSetupSectionNumber.INST_LOAD_SETUP_CD)
                            {
                                if (ObjConfigurationData.FObjCommonInfo.FRelationShipStatus != RelationShipStatus.SecMerged)
                                {
                                    if ((ObjConfigurationData.FObjCommonInfo.FRelationShipStatus == RelationShipStatus.ChildMerged) && (ObjConfigurationData.FObjCommonInfo.FCurrentSection == CurrentSection.InstSec))
                                    { }
                                    else
                                    {
                                        continue;
                                    }
                                }
                                ReadFromMeter.Clear();
                                Status = this.objConnectionController.ReadConfigurationFromMeter(34, ReadFromMeter);
                                if (Status == (int)MeterErrors.NONE)
                                {
                                    ListData = ProductEngine.ConvertReadBackDataToTariff(ReadFromMeter);

                                    CommonLibrary.PadBytesToMakeEightBytePacket(ListData);
                                    TarToConfigurationConverter.AssignTariffData(ListData); // assign tariff data to converter list
                                    TarToConfigurationConverter.AssignConfigurationObject(this.FObjConfigurationData); //assign tariff to configuration data
                                }
                                // Written only when the meter's IO variant equals the selected
                                // one; otherwise NO_MEASURING_SECTION for NIL and IO_MISMATCH for
                                // any other value.
                                if (ObjConfigurationData.FObjHeaderData.FIOVariantCodeInMeter == ObjConfigurationData.FObjIOTypeDefinition.FSelectedIOVariantCode)
                                {
                                    SectionList = ConfigurationToTar.ConvertConfigurationStructureToTariff(this.FObjConfigurationData, ObjConfigurationData.FObjListSectionInformation[LogicalCorrspondedSecno].FObjStructSectionMaster[StructSecCount].FStructSectionNumber);
                                    // Here struct section 17 always gets the LED rate, with no
                                    // meter-type exception.
                                    if (ObjConfigurationData.FObjListSectionInformation[LogicalCorrspondedSecno].FObjStructSectionMaster[StructSecCount].FStructSectionNumber == 17)
                                        SectionList[8] = (byte)this.FObjConfigurationData.FObjMetrologicalLED.FFlashingRate;

                                    HeaderConfig.AddRange(SectionList);
                                }
                                else
                                {
                                    if (ObjConfigurationData.FObjHeaderData.FIOVariantCodeInMeter == (int)MeterIOVariantCode.NIL)
                                    {
                                        return (int)MeterErrors.NO_MEASURING_SECTION;
                                    }
                                    return (int)MeterErrors.IO_MISMATCH;
                                }
                            }
                            else if (!(ASectionNo == (int)SectionNumber.LOAD_SURVEY_SETUP_CB && ObjConfigurationData.FObjCommonInfo.FRelationShipStatus == RelationShipStatus.ChildMerged && ObjConfigurationData.FObjCommonInfo.FCurrentSection != CurrentSection.LoadSurveySec))// Avoid mergerd child to be written.Since part of parent
                            {
                                SectionList = ConfigurationToTar.ConvertConfigurationStructureToTariff(this.FObjConfigurationData, ObjConfigurationData.FObjListSectionInformation[LogicalCorrspondedSecno].FObjStructSectionMaster[StructSecCount].FStructSectionNumber);

                                if (ObjConfigurationData.FObjListSectionInformation[LogicalCorrspondedSecno].FObjStructSectionMaster[StructSecCount].FStructSectionNumber == 17)
                                    SectionList[8] = (byte)this.FObjConfigurationData.FObjMetrologicalLED.FFlashingRate;

                                HeaderConfig.AddRange(SectionList);
                            }
                        }
                    }

                    List<byte> fFinalCmd62List = null;

                    // Section list and bodies are merged; unlike the DLMS write, no section 34 is
                    // appended.
                    CommonLibrary.MergeTwoList(SectionDetailList, HeaderConfig, ref fFinalCmd62List);

                    // The two-byte value 65535, padding and the eight-byte info header follow, as
                    // in the DLMS write.
                    LibraryListOperations.AddTwoByteData(fFinalCmd62List, 65535);
                    CommonLibrary.PadBytesToMakeEightBytePacket(fFinalCmd62List);
                    ProductEngine.AssignEightByteInfoHeader(fFinalCmd62List);

                    // The meter's PACT keys are fetched by serial and decrypted; with no row the
                    // record keeps its previous values.
                    objMeterkeyInformation.SerialNumber = this.ObjConfigurationData.FObjMasterConfig.SerialNumber;
                    ObjDataFilter.OpenConnectionToMeterSecurityDB(CryptoLib.GenerateMeterSecurityPassord(FCustomerCode));
                    DataSet ds = ObjDataFilter.GetMeterkeyInformation(objMeterkeyInformation.SerialNumber);
                    if (ds != null && ds.Tables[0].Rows.Count != 0)
                    {
                        objMeterkeyInformation = FillMeterkeyInformation(ds);
                        CryptoLib.DecryptKeys(FCustomerCode.ToString("X4"), ref objMeterkeyInformation);
                    }
                    ObjDataFilter.CloseConnectionToMeterSecurityDB();

                    MaaKey fKeys = new MaaKey();
                    // Both keys are parsed as decimal integers from the stored text; a non-numeric
                    // value throws and is logged, leaving Status as it was.
                    fKeys.KeyHigh = Convert.ToInt32(objMeterkeyInformation.HighKey);
                    fKeys.KeyLow = Convert.ToInt32(objMeterkeyInformation.LowKey);
                    // An authenticator over the whole finished list is computed with these keys
                    // and appended, so it must come after every other byte is in place.
                    var fsetauthenticate = ProductEngine.GetAuthenticatorByteArray(ProductEngine.GetBlocksAuthenticator (fFinalCmd62List, fKeys));

                    fFinalCmd62List.AddRange(fsetauthenticate);

                    Collection<List<byte>> Cmd62TariffCollection = null;
                    // The authenticated list is split into eight-byte blocks and converted to the
                    // download format.
                    CommonLibrary.ConvertListToEightByteBlocks(fFinalCmd62List, ref Cmd62TariffCollection);
                    
                    ProductEngine.ConvertTariffToDownloadableFormat(Cmd62TariffCollection);

                    // The download uses ASectionNo itself, not a struct section number.
                    Status = objConnectionController.DownloadConfigurationToMeter(ASectionNo, Cmd62TariffCollection);
                }
                else
                    Status = (int)MeterErrors.FW_SW_MISMATCH;
            }
            catch (Exception Ex)
            {
                Logger.Log("ConfigurationController", "SetConfigurationData - On Exe: " + Ex.Message);
            }
            finally
            {
                // On close the meter is switched back from PACT mode before the connection closes.
                if (objConnectionController != null)
                {
                    if (Status != (int)MeterErrors.UNABLE_TO_CONNECT || Status != (int)MeterErrors.INCORRECT_PARAMETER)
                    {
                        ((PACTConnectionController)objConnectionController).ChangeModeFormPact();
                        objConnectionController.CloseConnection();
                    }

                    objConnectionController = null;
                }
            }
            return Status;
        }

        #endregion Key Download

         public bool SectionStatusBeforeApplyingTar(int LogicalSecID)
         {
             // Runs the full validation first and drops its codes in this overload.
             List<KeyValuePair<int, int>> ResultCodeList = new List<KeyValuePair<int, int>>();
             int LogicalSectionNo = ConfigurationUtility.GetLogicalSectionNo(this.FObjConfigurationData, LogicalSecID);
             
             GenricClass.Singleton<IxmeLio.SectionValidation>.Instance.GetValidationCode(this.FObjConfigurationData, ref ResultCodeList);

             // False if any supported struct section of the logical section is not configured;
             // unsupported ones never block, and a section with no struct sections gives true.
             for (int StructSecCount = 0; StructSecCount < ObjConfigurationData.FObjListSectionInformation[LogicalSectionNo].FObjStructSectionMaster.Count; StructSecCount++)
             {
                 if ((!this.ObjConfigurationData.FObjListSectionInformation[LogicalSectionNo].FObjStructSectionMaster[StructSecCount].FIsConfigured) && ObjConfigurationData.FObjListSectionInformation[LogicalSectionNo].FObjStructSectionMaster[StructSecCount].FIsSupported)
                 {
                     return false;
                 }
             }
             return true;
         }

         public bool SectionStatusBeforeApplyingTar(int LogicalSecID, ref List<KeyValuePair<int, int>> ResultCodeList)
         {
             // Same check as the overload above, with the validation codes handed back through
             // ResultCodeList.
             int LogicalSectionNo = ConfigurationUtility.GetLogicalSectionNo(this.FObjConfigurationData, LogicalSecID);

             GenricClass.Singleton<IxmeLio.SectionValidation>.Instance.GetValidationCode(this.FObjConfigurationData, ref ResultCodeList);

             for (int StructSecCount = 0; StructSecCount < ObjConfigurationData.FObjListSectionInformation[LogicalSectionNo].FObjStructSectionMaster.Count; StructSecCount++)
             {
                 if ((!this.ObjConfigurationData.FObjListSectionInformation[LogicalSectionNo].FObjStructSectionMaster[StructSecCount].FIsConfigured) && ObjConfigurationData.FObjListSectionInformation[LogicalSectionNo].FObjStructSectionMaster[StructSecCount].FIsSupported)
                 {
                     return false;
                 }
             }
             return true;
         }

         public bool SectionStatusBeforeApplyingTar(int LogicalSecID, int SectionNumer, ref List<KeyValuePair<int, int>> ResultCodeList)
         {
             int LogicalSectionNo = ConfigurationUtility.GetLogicalSectionNo(this.FObjConfigurationData, LogicalSecID);

             GenricClass.Singleton<IxmeLio.SectionValidation>.Instance.GetValidationCode(this.FObjConfigurationData, ref ResultCodeList);
             // The code for SectionNumer, or 0 when absent, since FirstOrDefault on a KeyValuePair
             // gives a default pair.
             int fResultCode = ResultCodeList.Where(row => row.Key == SectionNumer).Select(row => row.Value).FirstOrDefault();
                     
             // The IO definition section and the event-enable section pass at once when their code
             // is 0; any other case uses the configured check below.
             if (SectionNumer == ObjConfigurationData.FObjIOTypeDefinition.FObjSectionInfo.FStructSectionNumber && fResultCode == 0)
             {
                 return true;
             }
             else if (SectionNumer == ObjConfigurationData.FObjEventEnable.FObjSectionInfo.FStructSectionNumber && fResultCode == 0)
             {
                 return true;
             }
             else
             {
                 for (int StructSecCount = 0; StructSecCount < ObjConfigurationData.FObjListSectionInformation[LogicalSectionNo].FObjStructSectionMaster.Count; StructSecCount++)
                 {
                     if ((!this.ObjConfigurationData.FObjListSectionInformation[LogicalSectionNo].FObjStructSectionMaster[StructSecCount].FIsConfigured) && ObjConfigurationData.FObjListSectionInformation[LogicalSectionNo].FObjStructSectionMaster[StructSecCount].FIsSupported)
                     {
                         return false;
                     }
                 }
                 return true;
             }
             
         }

         #region
         public void AddUpdateHolidayRecord(HolidayRecord objRec)
         {
             try
             {
                 // Only "Single" is handled; any other validation type does nothing.
                 string fValidationType = objRec.FValidationType;
                 switch (fValidationType)
                 {
                     case "Single":
                         ConfigurationUtility.UpdateHolidayRecord(this.ObjConfigurationData, objRec);
                         break;
                 }
             }
             catch (Exception ex)
             {
                 Logger.Log("ConfigurationController", "AddUpdateHolidayRecord - On Exe: " + ex.Message);
             }
         }

         public void AddInstParamLoggerRecord(ValidateLoggerParameter AObjRecord, int ALoggerNo)
         {
             try
             {
                 // The last argument chooses add (true) here and delete (false) in
                 // DeleteInstParamLoggerRecord; both go to the same utility.
                 ConfigurationUtility.UpdateDeleteInstParamLoggerRecord(ObjConfigurationData, AObjRecord, ALoggerNo, true);
             }
             catch (Exception ex)
             {
                 Logger.Log("ConfigurationController", "AddUpdateInstParamLoggerRecord - On Exe: " + ex.Message);
             }
         }

         public void DeleteInstParamLoggerRecord(ValidateLoggerParameter AObjRecord, int ALoggerNo)
         {
             try
             {
                 ConfigurationUtility.UpdateDeleteInstParamLoggerRecord(ObjConfigurationData, AObjRecord, ALoggerNo, false);
             }
             catch (Exception ex)
             {
                 Logger.Log("ConfigurationController", "DeleteInstParamLoggerRecord - On Exe: " + ex.Message);
             }
         }

         public void UpdateDSTdateRecord(DSTDateRecord AObjNewRecord)
         {
             try
             {
                 // "Single" and "ForEveryYear" are handled; other types are ignored.
                 switch (AObjNewRecord.FValidationType)
                 {
                     case "Single":
                         ConfigurationUtility.UpdateDSTDateRecord(ObjConfigurationData, AObjNewRecord);
                         break;
                     case "ForEveryYear":
                         ConfigurationUtility.UpdateDSTDateRecordForEveryYear(ObjConfigurationData, AObjNewRecord);
                         break;
                 }
             }
             catch (Exception ex)
             {
                 Logger.Log("ConfigurationController", "UpdateDSTdateRecord - On Exe: " + ex.Message);
             }
         }
         #endregion
         

         #region MyRegion
         public void UpdateBillingRecord(DateTime Adt, string ApplyText, string ABillingStart, string Avalid)
         {
             try
             {
                 // The record is built from the arguments; ABillingStart goes to FDOWType.
                 BillingRecord objRec = new BillingRecord();
                 objRec.FBillDate = Adt;
                 objRec.FApplyType = ApplyText;
                 objRec.FDOWType = ABillingStart;
                 objRec.FValidationType = Avalid;

                 string fValidationType = objRec.FValidationType;
                 // "Single" and "ForEveryMonth" dispatch; any other value builds the record and
                 // drops it.
                 switch (fValidationType)
                 {
                     case "Single":
                         ConfigurationUtility.UpdateBillingRecord(this.ObjConfigurationData, objRec);
                         break;
                     case "ForEveryMonth":
                         ConfigurationUtility.UpdateBillingRecordForEveryMonth(this.ObjConfigurationData, objRec);
                         break;
                 }
             }
             catch (Exception ex)
             {
                 Logger.Log("ConfigurationController", "UpdateBillingRecord - On Exe: " + ex.Message);
             }
         }

         public void UpdateSeasonRecord(DateTime ASeasonDate, string ASeasonStart, bool[] AIsDayTypeArray, int ADayType)
         {
             try
             {
                 SeasonRecord objRec = new SeasonRecord();
                 objRec.FDOWType = ASeasonStart;
                 objRec.FSeasonDate = ASeasonDate;
                 // Index 0 is Monday through 6 Sunday; each true entry gets ADayType and the
                 // others keep the record's default. An array shorter than 7 throws and is logged.
                 if (AIsDayTypeArray[0])
                     objRec.FMonDayType = ADayType;
                 if (AIsDayTypeArray[1])
                     objRec.FTueDayType = ADayType;
                 if (AIsDayTypeArray[2])
                     objRec.FWedDayType = ADayType;
                 if (AIsDayTypeArray[3])
                     objRec.FThuDayType = ADayType;
                 if (AIsDayTypeArray[4])
                     objRec.FFriDayType = ADayType;
                 if (AIsDayTypeArray[5])
                     objRec.FSatDayType = ADayType;
                 if (AIsDayTypeArray[6])
                     objRec.FSunDayType = ADayType;

                 // The day flags are also passed on with the record.
                 ConfigurationUtility.UpdateSeasonRecord(objRec, ObjConfigurationData, AIsDayTypeArray);

             }
             catch (Exception ex)
             {
                 Logger.Log("ConfigurationController", "UpdateSeasonRecord - On Exe: " + ex.Message);
             }
         }

         public void UpdateDayTypeRecord(int Adaytype, int Astarttime, int AEndtime, int RateReg, List<int> MDList)
         {
             DayTypeRecord objRec = null;
             try
             {
                 // Start, end, rate register and MD list are stored as given; no range check is
                 // made here.
                 objRec = new DayTypeRecord();
                 objRec.FDayType = Adaytype;
                 objRec.FStartTimeMins = Astarttime;
                 objRec.FEndTimeMins = AEndtime;
                 objRec.FRateReg = RateReg;
                 objRec.FMDReg = MDList;

                 ConfigurationUtility.UpdateDayTypeRecord(objRec, ObjConfigurationData);

             }
             catch (Exception ex)
             {
                 Logger.Log("ConfigurationController", "UpdateDayTypeRecord - On Exe: " + ex.Message);
             }
         }

         public void DeleteDayTypeRecord(int AIndex)
         {
             try
             {
                 // Errors such as a bad index are only logged.
                 ConfigurationUtility.DeleteDayTypeRecord(ObjConfigurationData,AIndex);
             }
             catch (Exception ex)
             {
                 Logger.Log("ConfigurationController", "DeleteDayTypeRecord - On Exe: " + ex.Message);
             }
         }
         #endregion

         #region Validation

         public int ValidateRecord<T>(T Obj, int ASectionNo)
         {
             int Status = 0;
             try
             {
                 // Returns the validator's code for the record and section, or -1 when it throws.
                 Status = GenricClass.Singleton<IxmeLio.SectionValidation>.Instance.GetResultCode<T>(Obj, ASectionNo, ObjConfigurationData);
             }
             catch (Exception ex)
             {
                 Logger.Log("ConfigurationController", "ValidateRecord - On Exe: " + ex.Message);
                 Status = -1;
             }
             return Status;
         }

         public int GetOfflineResultCode<T> ( T Obj , int ASectionNo )
         {
             // No catch here, unlike ValidateRecord, so exceptions reach the caller.
             return GenricClass.Singleton<IxmeLio.SectionValidation>.Instance.GetOfflineValidationCode<T> ( Obj , ASectionNo );
         }

         #endregion

         public bool GetLogicalSectionCheck(ref string Sectionname, ref List<string> ASecList)
         {
             return VelriNex.GenricClass.Singleton<IxmeLio.SectionValidation>.Instance.GetLogicalSectionCheck(this.ObjConfigurationData, ref Sectionname, ref ASecList);
         }

         public void GetValidationCode()
         {
             // The result list is local and dropped; the batch path calls this before saving.
             List<KeyValuePair<int, int>> ResultCodeList = new List<KeyValuePair<int, int>>();
             
             VelriNex.GenricClass.Singleton<IxmeLio.SectionValidation>.Instance.GetValidationCode(ObjConfigurationData, ref ResultCodeList);
         }

         public bool GetLogicalSectionConfigured(ref string Sectionname, ref List<string> ASecList)
         {
             return VelriNex.GenricClass.Singleton<IxmeLio.SectionValidation>.Instance.GetLogicalSectionsConfigured(this.ObjConfigurationData, ref Sectionname, ref ASecList);
         }
         public void AddDisplayRecord(Display ObjRec, int Index, int ChildIndex)
         {
             // No catch: errors from the utility reach the caller.
             ConfigurationUtility.AddDisplayRecord(ObjRec, Index, this.ObjConfigurationData, ChildIndex);
         }

         public void UpdateTamperLimitValue(ValidateObjectForFactoryLmt ObjTemp)
         {
             try
             {
                 ConfigurationUtility.UpdateTamperLimitValue(this.ObjConfigurationData, ObjTemp);
             }
             catch (Exception ex)
             {
                 Logger.Log("ConfigurationController", "UpdateTamperLimitValue :-" + ex.Message);
             }
         }

         public void UpdateClemVarAndObjectFilePath(ValidateSingleParameter AObjVSP)
         {
             try
             {
                 ConfigurationUtility.UpdateClemVarAndObjectFilePath(this.ObjConfigurationData, AObjVSP);
             }
             catch (Exception ex)
             {
                 Logger.Log("ConfigurationController", "UpdateClemVarAndObjectFilePath :-" + ex.Message);
             }
         }

         public void UpdateMiscOptionValue(ValidateSingleParameter AObjVSP)
         {
             try
             {
                 ConfigurationUtility.UpdateMiscOptionValue(this.ObjConfigurationData, AObjVSP);
             }
             catch (Exception ex)
             {
                 Logger.Log("ConfigurationController", "UpdateMiscOptionValue :-" + ex.Message);
             }
         }

         public void AddAllDisplaysFromGroup(int AGroupno, int ParentIndex, int ChildIndex)
         {
             try
             {
                 ConfigurationUtility.AddAllDisplaysFromGroup(this.ObjConfigurationData, AGroupno, ParentIndex, ChildIndex);
             }
             catch (Exception ex)
             {
                 Logger.Log("ConfigurationController", "AddAllDisplaysFromGroup :-" + ex.Message);
             }
         }

         public void SwapDisplay(int ParentIndex, int ChildIndex, int SwapPos)
         {
             try
             {
                 ConfigurationUtility.SwapDisplay(this.ObjConfigurationData,ParentIndex,ChildIndex,SwapPos);
             }
             catch (Exception ex)
             {
                 Logger.Log("ConfigurationController", "SwapDisplay :-" + ex.Message);
             }
         }

         public void RemoveDisplay(int ParentIndex, int ChildIndex)
         {
             try
             {
                 ConfigurationUtility.RemoveDisplay(this.ObjConfigurationData, ParentIndex, ChildIndex);
             }
             catch (Exception ex)
             {
                 Logger.Log("ConfigurationController", "RemoveDisplay :-" + ex.Message);
             }
         }
         

        public bool DiagnoseScalingDetails()
        {            
            // Returns true without checking when scaling info is missing or its page is
            // unsupported.
            if (this.ObjConfigurationData.FObjScalingInfo == null || this.ObjConfigurationData.FObjScalingInfo.FObjOptions.FIsScallingPageSupported == false)//Since we need to disable the "Diagonse" when above conditions are not forfilled,otherwise not(!) is used for the condition(before)
                return true;
            return ConfigurationUtility.GetScalingDiagnosedValue(this.ObjConfigurationData);
        }

        public bool ScalingCalculatedPowerValue()
        {
            // Same guard as DiagnoseScalingDetails before asking for the calculated power value.
            if (this.ObjConfigurationData.FObjScalingInfo == null || this.ObjConfigurationData.FObjScalingInfo.FObjOptions.FIsScallingPageSupported == false)
                return true;
            return ConfigurationUtility.GetCalculatedPowerValue(this.ObjConfigurationData);
        }

        public void UpdateMDTriggerList(string AMDReg, string ATriggerParam)
        {
            // AMDReg must be a decimal integer string; otherwise Convert.ToInt32 throws, with no
            // catch here.
            ConfigurationUtility.UpdateMDTriggerList(this.ObjConfigurationData, Convert.ToInt32(AMDReg), ATriggerParam);
        }

        public void UpdateIORecord(IOConfigurationRecord AObjTemp)
        {   
            ConfigurationUtility.UpdateIORecord(this.ObjConfigurationData, AObjTemp);
        }

        /// <summary>
        /// To Make List of Section to be read
        /// </summary>
        /// <param name="ASectionNo"></param>
        public int[] MakeListOfSectionsToRead(int ASectionNo)
        {
            int[] ReadSectionsList = null;
            try
            {
                // Returns null if building the list fails.
                ReadSectionsList = ConfigurationUtility.GetReadSectionArray(ObjConfigurationData, ASectionNo);
            }
            catch (Exception ex)
            {
                Logger.Log("Configurationcontroller", "MakeListOfSectionsToRead " + ex.Message);
            }
            return ReadSectionsList;
        }

        public Dictionary<int, double> GetMeterConstantValues()
        {            
            return ConfigurationUtility.GetMeterConstantValues(this.ObjConfigurationData);
        }

        public void SetHeader(byte[] HeaderList)
        {
            // The header bytes are copied into a list and applied to the configuration object.
            TarToConfigurationConverter.AssignHeaderConfigurationObject(HeaderList.ToList(), FObjConfigurationData); //assign tariff to configuration data
        }

        public void SetVariantSection(byte[] VarList)
        {
            TarToConfigurationConverter.AssignVarSection(VarList.ToList(), FObjConfigurationData);
        }

        public byte[] GetSectionData(byte[] ATariffArray, int ASectionNo)
        {
            // Fills a map of section number to [start, size] from the tariff, then copies that
            // many bytes from start; for example an entry [40, 16] returns bytes 40 to 55.
            Dictionary<int, List<int>> ReceiveSectionSizeDic = new Dictionary<int, List<int>>();
            TarToConfigurationConverter.ExtractSectionNoAndSize(ATariffArray, ReceiveSectionSizeDic);
            byte[] SectionArray = null;
            if (ReceiveSectionSizeDic[ASectionNo] != null)
            {
                int ReceivedSecTariffStart = ReceiveSectionSizeDic[ASectionNo][0];
                int ReceivedSecTariffSize = ReceiveSectionSizeDic[ASectionNo][1];
                SectionArray = new byte[ReceivedSecTariffSize];
                for (int i = 0; i < SectionArray.Count(); i++)
                {
                    SectionArray[i] = ATariffArray[ReceivedSecTariffStart++];
                }
            }
            return SectionArray;
        }

        public int GetSelNoOfParameters(Cfg_ConfigurationData AObjCfgData)
        {
            return ConfigurationUtility.GetSelNoOfParameters(AObjCfgData);
        }

        public int GetMaxDayType(Cfg_ConfigurationData AObjCfgData)
        {
            return ConfigurationUtility.GetMaxDayType(AObjCfgData);
        }        
        
        public void UpdateIORecords(Cfg_ConfigurationData AObjCfgData)
        {
            ConfigurationUtility.UpdateIORecords(AObjCfgData);
        }
        public string ReturnMeterStatusDetails(Cfg_ConfigurationData ObjConfigurationData, bool IsOffline = false, bool isReading = false, string strReadingStatus = "")
        {
            // Labels follow the current culture: sv-SE and de-DE have their own text, any other
            // culture uses English.
            System.Globalization.CultureInfo cul = System.Threading.Thread.CurrentThread.CurrentCulture;

            string CommunicationLabel = "Communication Settings: ";
            string NoneLabel = "Access Level: None";
            string AutoLabel = "Access Level: Auto";
            string AccessLevel = "Access Level: ";
            string SerialNoLabel = "Serial Number: ";            
            
            
            if (cul.Name == "sv-SE")
            {
                CommunicationLabel = "Kommunikationsinställningar: ";
                NoneLabel = "Åtkomstnivå: Ingen";
                AutoLabel = "Åtkomstnivå: Auto";
                AccessLevel = "Åtkomstnivå: ";
                SerialNoLabel = "Serienummer: ";                
            }
            else if (cul.Name == "de-DE")
            {               
                CommunicationLabel = "Kommunikationseinstellungen: ";                
                NoneLabel = "Zugriffsebene: Keine";
                AutoLabel = "Zugriffsebene: Auto";
                AccessLevel = "Zugriffsebene: ";
                SerialNoLabel = "Ordnungsnummer: ";                
            }
            else
            {
                CommunicationLabel = "Communication Settings: ";                
                NoneLabel = "Access Level: None";
                AutoLabel = "Access Level: Auto";
                AccessLevel = "Access Level: ";
                SerialNoLabel = "Serial Number: ";                
            }

            StringBuilder sb = new StringBuilder();
            // Uses the ObjConfigurationData parameter, which hides the controller field of the
            // same name; null gives an empty string.
            if (ObjConfigurationData != null)
            {
                // Communication, access level and serial appear only when online; the
                // type-specific part below is added in both cases.
                if (!IsOffline)
                {
                    //When meter reading
                    if (isReading == true)
                    {
                        // During a reading the caller's status text comes first, followed by a
                        // spacer.
                        sb.Append(strReadingStatus);
                        sb.Append("      ");
                    }

                    // MODEM shows port and baud rate, TCPIP shows address and port; other
                    // connection types add no communication text.
                    if (ObjConfigurationData.FObjComSettings.FConnectionType == eConnectionType.MODEM)
                    {
                        sb.Append(CommunicationLabel);
                        sb.Append(ObjConfigurationData.FObjComSettings.FComPort);
                        sb.Append(":");
                        sb.Append(ObjConfigurationData.FObjComSettings.FBaudRate);
                        sb.Append(" bps");
                        sb.Append("      "); 
                    }
                    else if (ObjConfigurationData.FObjComSettings.FConnectionType == eConnectionType.TCPIP)
                    {
                        sb.Append(CommunicationLabel);
                        sb.Append(ObjConfigurationData.FObjComSettings.FIPAddress);
                        sb.Append(":");
                        sb.Append(ObjConfigurationData.FObjComSettings.FPort);
                        sb.Append("      ");
                    }

                    // The level's text form decides the label: "-2" None, "-1" Auto, and anything
                    // else the bare access-level label with no value after it.
                    string fPassword = IsPasswordLevelOnConnectionGUI == true ? ObjConfigurationData.FObjComSettings.FPasswordLevel.ToString() : ((int)CoP5PasswordLevel.COP5_LevelSelectAutomatic).ToString();
                    switch (fPassword)
                    {
                        case "-2":
                            {
                                sb.Append(NoneLabel);
                                break;
                            }
                        case "-1":
                            {
                                sb.Append(AutoLabel);
                                break;
                            }
                        default:
                            {
                                sb.Append(AccessLevel);
                                break;
                            }
                    }

                    sb.Append("      ");
                    sb.Append(SerialNoLabel);
                    // An empty serial shows "---".
                    if (ObjConfigurationData.FObjMasterConfig.SerialNumber != "")
                    {
                        sb.Append(ObjConfigurationData.FObjMasterConfig.SerialNumber);
                    }
                    else
                    {
                        sb.Append("---");
                    }
                }


                // META2 adds the category, and the product type when supported; META adds the
                // summation type; other types add "---".
                switch ( ObjConfigurationData.FObjMasterConfig.DLMSMeterType )
                {
                    case ( int ) DLMSMeterType.META2:
                    {
                        sb.Append ( "      " );
                        sb.Append ( "Category: " );
                        if ( ObjConfigurationData.FObjMasterConfig.FdicClassTypeOption != null && ObjConfigurationData.FObjMasterConfig.FdicClassTypeOption.Count > 0 )
                        {
                            // The category name is the key whose value equals the header class id;
                            // no match gives empty text.
                            string fTypeType = ObjConfigurationData.FObjMasterConfig.FdicClassTypeOption.Where ( c => c.Value == ObjConfigurationData.FObjHeaderData.FClassTypeID ).Select ( c => c.Key ).FirstOrDefault ();
                            sb.Append ( fTypeType == null ? "" : fTypeType );
                        }

                        if ( ObjConfigurationData.FObjHeaderData.FSubProductSupported )
                        {
                            sb.Append ( "      " );
                            sb.Append ( "Product Type: " );
                            string fproductType = ObjConfigurationData.FObjMasterConfig.FdicSubProductTypeOption.Where ( c => c.Value == ObjConfigurationData.FObjHeaderData.FSubProductTypeID ).Select ( c => c.Key ).FirstOrDefault ();
                            sb.Append ( fproductType == null ? "" : fproductType );
                        }
                    }
                    break;

                    case ( int ) DLMSMeterType.META:
                    {
                        sb.Append ( "      " );
                        sb.Append ( "Summation Type: " );
                        // The summation name must match both the summation type id and the switch
                        // summation type.
                        string fSummationType = ObjConfigurationData.FObjMasterConfig.FListSummationType.Where ( row => row.SummationTypeID == ObjConfigurationData.FObjHeaderData.FSummationTypeID && row.SwitchSummationType == ObjConfigurationData.FObjHeaderData.FSwitchSummationType ).Select ( row => row.SummationTypeName ).FirstOrDefault ();
                        sb.Append ( fSummationType == null ? "" : fSummationType );
                    }
                    break;
                default:
                    sb.Append ( "---" );
                    break;
            }
        }

            return sb.ToString();
        }


        public bool AllowIntegers(object sender, KeyPressEventArgs e)
        {
            // Returns true when the key should be blocked: anything outside ASCII 48 to 57 ('0' to
            // '9') other than 8 (backspace); for example 'a' gives true and '5' gives false.
            bool retval = false;
            try
            {
                //Number Condition.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                { retval = true; }
                else
                {
                    retval = false;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConfigurationController", "AllowIntegers :" + ex.Message);
            }

            return retval;
        }

      


        /// <summary>
        /// Batch SO Automation
        /// </summary>
        /// <param name="aSetNumber"></param>
        /// <param name="aProductName"></param>
        public void PerformBatchSOAutomation(int aSetNumber, string aProductName)
        {
            try
            {
                // The host starts batch mode on a fresh instance: the data filter the loads query is made here.
                Standalone(false);
                // Input files are every .Tar under the set's Input folder and its subfolders, for
                // example set 2 reads from "...\\Set 2\\Input".
                string[] fConfigTarFiles = Directory.GetFiles(LibraryRegistery.LocalConfigMasterPath + "\\Set " + aSetNumber + "\\Input", "*.Tar", SearchOption.AllDirectories);

                foreach ( string fConfigFile in fConfigTarFiles )
                {
                    // Each file is handled in turn; ExecuteLoadAndSaveTARFile catches its own
                    // errors, so one bad file does not stop the rest.
                    this.ExecuteLoadAndSaveTARFile ( aSetNumber , aProductName , fConfigFile );
                }
            }
            catch ( Exception ex )
            {
                Logger.Log("frmUnitTesting", "ExecuteLoadAndSaveTARFileForConfigMaster :" + ex.Message);
            }
        }
        private void ExecuteLoadAndSaveTARFile( int aSetNumber , string aProductName , string aConfigFilePath)
        {
            string fMeterMasterPath;
            string fSaveFileName = string.Empty;
            // Per-set folders: Output receives the saved files and Status.txt, Clem holds the clem
            // variable file; the saved file keeps the input's name.
            string fOutputFolderPath = LibraryRegistery.LocalConfigMasterPath + "\\Set " + aSetNumber + "\\Output";
            string fClemPath = LibraryRegistery.LocalConfigMasterPath + "\\Set " + aSetNumber + "\\Clem";
            string fStatusPath = fOutputFolderPath + "\\Status.txt";
            fSaveFileName = fOutputFolderPath + "\\" + Path.GetFileName(aConfigFilePath);
            try
            {
                // The master data is reloaded for every file.
                InitializeOptionsSupported(false);
                // cmd1List holds the first eight tariff bytes; the full tariff is then cut down to
                // its header section.
                byte[] cmd1List = LoadConfigurationFile(aConfigFilePath);
                byte[] LoadArray = this.TariffDataList.ToArray();
                byte[] Cmd34ss = GetSectionData(LoadArray, (int)SectionNumber.HEADER_CD);

                // The first *.V* file in the Clem folder is used; none makes the [0] index throw,
                // and the file is marked Fail.
                fMeterMasterPath = Directory.GetFiles(fClemPath, "*.V*", SearchOption.TopDirectoryOnly)[0].ToString();
                // The version number read from that file selects the clem row below.
                ulong VersionNo = CommonLibrary.ExtractVarValueFromClemFile("cfHdrVer", fMeterMasterPath);

                // The clem row must match the version and the product name, ignoring case; none
                // gives null.
                ClemListSupported fClemListSupported = ObjConfigurationData.FObjMasterConfig.FListClemDetailMaster
                    .Where(row => row.VersionMstRefNo == (int)VersionNo && row.ProductName.ToUpper().Equals(aProductName.ToUpper())).AsEnumerable().FirstOrDefault();


                // A fresh header replaces the old one; family and meter type ids are fixed at 1.
                ObjConfigurationData.FObjHeaderData = new Cfg_HeaderData();
                ObjConfigurationData.FObjHeaderData.FStructTypeIdentifier = (int)cmd1List[0];
                ObjConfigurationData.FObjHeaderData.FProcessorTypeIdentifier = (int)cmd1List[1];
                ObjConfigurationData.FObjHeaderData.FFamilyTypeIdentifier = (int)cmd1List[2];
                ObjConfigurationData.FObjHeaderData.FFamilyTypeID = 1;
                ObjConfigurationData.FObjHeaderData.FMeterTypeID = 1;
                // Class and summation come from byte 5 according to DLMSMeterType, which here
                // still holds the earlier value; SetMeterInformation recomputes it only further
                // down.
                switch ( ObjConfigurationData.FObjMasterConfig.DLMSMeterType )
                {
                        case ( int ) DLMSMeterType.META:
                        {
                            ObjConfigurationData.FObjHeaderData.FClassTypeID = ( int ) MeterPhaseType.PolyPhase;
                            int fSummationSwitchType = 0;
                            int fSummationType = 0;
                            // META derives summation type and switch type from byte 5 and fixes
                            // the class at PolyPhase.
                            CommonLibrary.GetSummationTypeValue ( cmd1List [ 5 ] , ref fSummationType , ref fSummationSwitchType );
                            ObjConfigurationData.FObjHeaderData.FSummationTypeID = fSummationType;
                            ObjConfigurationData.FObjHeaderData.FSwitchSummationType = fSummationSwitchType;
                        }
                    break;
                    case ( int ) DLMSMeterType.NONE:
                    case ( int ) DLMSMeterType.META2:
                        {
                            // For NONE and META2, bit 1 of byte 5 gives sub-product 1 and bit 3
                            // gives sub-product 2; the bit found is cleared before the class is
                            // derived from the byte.
                            if ( LibraryListOperations.GetBit ( cmd1List [ 5 ] , 1 ) )
                            {
                                ObjConfigurationData.FObjHeaderData.FSubProductTypeID = 1;
                                LibraryListOperations.SetBit ( ref cmd1List [ 5 ] , 1 , false );
                            }
                            else if ( LibraryListOperations.GetBit ( cmd1List [ 5 ] , 3 ) )
                            {
                                ObjConfigurationData.FObjHeaderData.FSubProductTypeID = 2;
                                LibraryListOperations.SetBit ( ref cmd1List [ 5 ] , 3 , false );
                            }

                            if ( ObjConfigurationData.FObjHeaderData.FSubProductTypeID != 0 )
                                ObjConfigurationData.FObjHeaderData.FSubProductSupported = true;

                            ObjConfigurationData.FObjHeaderData.FClassTypeID = CommonLibrary.GetCategoryTypeId ( cmd1List [ 5 ] );
                        }
                        break;
                    default:
                            ObjConfigurationData.FObjHeaderData.FClassTypeID = CommonLibrary.GetCategoryTypeId ( cmd1List [ 5 ] );
                            break;
                }
               
                // A matching clem row supplies version, variant and clem id; otherwise the version
                // comes from byte 3 and the clem id defaults to 1.
                if (fClemListSupported != null)
                {
                    ObjConfigurationData.FObjHeaderData.FVersionTypeID = fClemListSupported.VersionMstRefNo;
                    ObjConfigurationData.FObjHeaderData.FCLEMVariantNo = fClemListSupported.CLEMVariantNo;
                    ObjConfigurationData.FObjHeaderData.FClemTypeID = fClemListSupported.ClemID;
                }
                else
                {
                    ObjConfigurationData.FObjHeaderData.FVersionTypeID = (int)cmd1List[3];
                    ObjConfigurationData.FObjHeaderData.FClemTypeID = 1;
                    // With a header section of at least six bytes, the variant comes from its byte
                    // 4 and the clem id from the first row with that variant, or 0 if none.
                    if (Cmd34ss.Length >= 6)
                    {
                        ObjConfigurationData.FObjHeaderData.FCLEMVariantNo = (int)Cmd34ss[4];
                        ObjConfigurationData.FObjHeaderData.FClemTypeID = ObjConfigurationData.FObjMasterConfig.FListClemDetailMaster
                            .Where(row => row.CLEMVariantNo == ObjConfigurationData.FObjHeaderData.FCLEMVariantNo).Select(row => row.ClemID).AsEnumerable().FirstOrDefault();                        
                    }
                }

                // The IO variant is set only when a version id is nonzero: from header byte 6 if
                // present, otherwise DigITAL_SMARTMII for DLMS types and DigitalAnalog for others.
                if (ObjConfigurationData.FObjHeaderData.FVersionTypeID != 0 || ObjConfigurationData.FObjHeaderData.FMeterVersionId != 0)
                {
                    if (Cmd34ss.Length > 6)
                    {
                        ObjConfigurationData.FObjHeaderData.FIOVariantCodeInMeter = (int)Cmd34ss[6];
                    }
                    else
                    {
                        switch ( ObjConfigurationData.FObjMasterConfig.DLMSMeterType )
                        {
                            case ( int ) DLMSMeterType.GENUS_INTERFACE2:
                            case ( int ) DLMSMeterType.GENUS_INTERFACE7:
                            case ( int ) DLMSMeterType.META:
                            case ( int ) DLMSMeterType.META2:
                                ObjConfigurationData.FObjHeaderData.FIOVariantCodeInMeter = ( int ) MeterIOVariantCode.DigITAL_SMARTMII;
                                break;
                            default:
                                ObjConfigurationData.FObjHeaderData.FIOVariantCodeInMeter = ( int ) MeterIOVariantCode.DigitalAnalog;
                                break;
                        }
                    }
                }

                // Standard load order: meter info (which also sets DLMSMeterType), section lists,
                // factory file path, tariff conversion, scaling diagnosis and validation.
                SetMeterInformation();
                GetSupportedSectionDetails();
                // The clem variable file found above is used as the factory file path.
                LoadFactoryConfigurationObject(fMeterMasterPath);
                LoadSectionData();
                DiagnoseScalingDetails();
                GetValidationCode();

                if (!Directory.Exists(fOutputFolderPath))
                    Directory.CreateDirectory(fOutputFolderPath);

                // The save result is not used; success is judged by comparing the input and output
                // tariff files.
                SaveConfigurationFile(fSaveFileName);
                bool fCompareTariffFiles = CommonLibrary.CompareTariffFiles(aConfigFilePath, fSaveFileName);

                // Status.txt is overwritten for each file, so after a batch it holds only the last
                // file's line, "Success&" or "Fail&" followed by the saved path.
                using ( StreamWriter fSW = new StreamWriter ( fStatusPath ) )
                {
                    if ( fCompareTariffFiles )
                    {
                        fSW.WriteLine ( "Success&" + fSaveFileName );
                    }
                    else
                    {
                        fSW.WriteLine ( "Fail&" + fSaveFileName );
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in the steps above writes a Fail line for this file.
                using (StreamWriter fSW = new StreamWriter(fStatusPath))
                {
                    fSW.WriteLine("Fail&" + fSaveFileName);
                }
                Logger.Log("ConfigurartionController", "ExecuteLoadAndSaveTARFile :" + ex.Message);
            }
        }

        public bool IsEnergyPulseFunctionSelected()
        {
            bool IsEnergyPulseFunctionSelected = false;
            // Only with high-resolution IO support: true as soon as an output record or a
            // configurable IO record has a sub-function name containing "PULSE WEIGHT" in any
            // case.
            if ( ObjConfigurationData.FObjIOTypeDefinition.FObjOptions.FIsHighResolutionSupported )
            {
                for ( int Count = 0; Count < ObjConfigurationData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord.Count; Count++ )
                {
                    if ( ObjConfigurationData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[Count].FSubFunctionName.ToUpper ().Contains ( "PULSE WEIGHT" ) )
                        return true;
                }

                for ( int Count = 0; Count < ObjConfigurationData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord.Count; Count++ )
                {
                    if ( ObjConfigurationData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[Count].FSubFunctionName.ToUpper ().Contains ( "PULSE WEIGHT" ) )
                        return true;
                }
            }
            return IsEnergyPulseFunctionSelected;
        }

        public bool IsDigitalIOAndMeasuringSectionMandatory ()
        {
            bool IsDigitalIOAndMeasuringSectionMandatory = false;
            // For the GENUS types, true only when the IO section is configured, the scaling
            // section is not, and a pulse-weight function is selected; other types always give
            // false.
            switch ( ObjConfigurationData.FObjMasterConfig.DLMSMeterType )
            {
                case ( int ) DLMSMeterType.GENUS_INTERFACE7:
                case ( int ) DLMSMeterType.GENUS_INTERFACE2:
                {
                    if ( ObjConfigurationData.FObjIOTypeDefinition.FObjSectionInfo.FIsConfigured && !ObjConfigurationData.FObjScalingInfo.FObjSectionInfo.FIsConfigured )
                    {
                        IsDigitalIOAndMeasuringSectionMandatory = IsEnergyPulseFunctionSelected ();
                    }
                }
                break;
            }
            return IsDigitalIOAndMeasuringSectionMandatory;
        }

        public void LoadFactoryConfigurationObject(string aCLEMFilePath)
        {
            ValidateSingleParameter fObjSingleVarSP = new ValidateSingleParameter();
            // Option id 1 with the clem path goes to the same updater that
            // UpdateClemVarAndObjectFilePath uses.
            fObjSingleVarSP.FOptionId = 1;
            fObjSingleVarSP.FParameterName = aCLEMFilePath;
            ConfigurationUtility.UpdateClemVarAndObjectFilePath(ObjConfigurationData, fObjSingleVarSP);
            // Both factory pages are marked visited.
            this.FObjConfigurationData.FObjFactoryMiscMain.FIsVisited = true;
            this.FObjConfigurationData.FObjFactoryTamperMain.FIsVisited = true;
        }

        public int GetBillingHistory_Order_Count(ref int BillingHistoryCount, ref string sortMethod)
        {
            // Starts as PROFILE_UNAVAILABLE; there is no licence check on this path.
            int Status = (int)MeterErrors.PROFILE_UNAVAILABLE;
            try
            {
                objConnectionController = new DLMSConnectionController(this.ObjConfigurationData.FObjMasterConfig);
                if (!((DLMSConnectionController)objConnectionController).OpenDLMSConnection(this.ObjConfigurationData.FObjComSettings))
                {
                    Status = (int)MeterErrors.UNABLE_TO_CONNECT; return Status;
                }                

                ((DLMSConnectionController)objConnectionController).SendDisconnect();

                if (ObjConfigurationData.FObjComSettings.FIsIEC1107Port)
                {
                    //Fix to maintain 9600 as default baud rate
                    ObjConfigurationData.FObjComSettings.FBaudRate = objConnectionController.CommSettings.FBaudRate;

                    objConnectionController.CloseConnection();

                    if (!((DLMSConnectionController)objConnectionController).OpenDLMSConnectionIEC1107(this.ObjConfigurationData.FObjComSettings))
                    {
                        Status = (int)MeterErrors.UNABLE_TO_CONNECT; return Status;
                    }
                }

                DetermineCOP5PasswordLevelWise(1, false);

                Status = ((DLMSConnectionController)objConnectionController).PerformDLMSHandShaking();
                if (Status != (int)MeterErrors.NONE)
                    return Status;

                // Sort order and count are both queried in the same session before the disconnect.
                int iStatus = ((DLMSConnectionController)objConnectionController).GetOrderOfBillingHistory(this.FDLMS_Version, ref sortMethod);
                int iBillingHistoryCount = ((DLMSConnectionController)objConnectionController).GetAvailableBillingHistoryCount(ref BillingHistoryCount);
                
                ((DLMSConnectionController)objConnectionController).SendDisconnect();
                // NONE only when both queries succeed; any other pair gives PROFILE_UNAVAILABLE.
                if (iStatus == (int)MeterErrors.NONE && iBillingHistoryCount == (int)MeterErrors.NONE)
                {
                    Status = (int)MeterErrors.NONE;
                }
                else
                {
                    Status = (int)MeterErrors.PROFILE_UNAVAILABLE;
                }
            }
            catch (Exception Ex)
            {
                if ( objConnectionController != null && ObjConfigurationData != null && ObjConfigurationData.FObjComSettings.FIsIEC1107Port )
                {
                    ( ( DLMSConnectionController ) objConnectionController ).SendDisconnect();
                }
                Logger.Log("ConfigurationController", "GetOrder_Count_OfBillingHistory - On Exe: " + Ex.Message);
            }
            finally
            {
                if (objConnectionController != null)
                {
                    if (Status != (int)MeterErrors.UNABLE_TO_CONNECT || Status != (int)MeterErrors.INCORRECT_PARAMETER)
                    {
                        objConnectionController.CloseConnection();
                    }

                    objConnectionController = null;
                }

                if (IsReadAllConfiguration)
                {
                    IsReadAllConfiguration = false;
                }
            }

            return Status;
        }

        public int GetLoggerProfile_SIPInterval(OBISCodeDataID aLoggerProfile, ref int SIPInterval)
        {
            // Same connect, IEC 1107 and level-1 credential order as the billing query; the
            // interval comes back by reference.
            int Status = (int)MeterErrors.PROFILE_UNAVAILABLE;
            try
            {
                objConnectionController = new DLMSConnectionController(this.ObjConfigurationData.FObjMasterConfig);
                if (!((DLMSConnectionController)objConnectionController).OpenDLMSConnection(this.ObjConfigurationData.FObjComSettings))
                {
                    Status = (int)MeterErrors.UNABLE_TO_CONNECT; return Status;
                }


                ((DLMSConnectionController)objConnectionController).SendDisconnect();

                if (ObjConfigurationData.FObjComSettings.FIsIEC1107Port)
                {
                    //Fix to maintain 9600 as default baud rate
                    ObjConfigurationData.FObjComSettings.FBaudRate = objConnectionController.CommSettings.FBaudRate;

                    objConnectionController.CloseConnection();
                    if (!((DLMSConnectionController)objConnectionController).OpenDLMSConnectionIEC1107(this.ObjConfigurationData.FObjComSettings))
                    {
                        Status = (int)MeterErrors.UNABLE_TO_CONNECT; return Status;
                    }
                }

                DetermineCOP5PasswordLevelWise(1, false);

                Status = ((DLMSConnectionController)objConnectionController).PerformDLMSHandShaking();
                if (Status != (int)MeterErrors.NONE)
                    return Status;

                Status = ((DLMSConnectionController)objConnectionController).GetLoggerProfile_SIPInterval(aLoggerProfile, ref SIPInterval);
                ((DLMSConnectionController)objConnectionController).SendDisconnect();
            }
            catch (Exception Ex)
            {
                if ( objConnectionController != null && ObjConfigurationData != null && ObjConfigurationData.FObjComSettings.FIsIEC1107Port )
                {
                    ( ( DLMSConnectionController ) objConnectionController ).SendDisconnect();
                }
                Logger.Log("ConfigurationController", "GetLoggerProfile_SIPInterval - On Exe: " + Ex.Message);
            }
            finally
            {
                if (objConnectionController != null)
                {
                    if (Status != (int)MeterErrors.UNABLE_TO_CONNECT || Status != (int)MeterErrors.INCORRECT_PARAMETER)
                    {
                        objConnectionController.CloseConnection();
                    }
                    objConnectionController = null;
                }

                if (IsReadAllConfiguration)
                {
                    IsReadAllConfiguration = false;
                }
            }
            return Status;
        }

        public int GetMeterType ( OBISCodeDataID aMeterType_DataID , ref uint iMeterType)
        {
            // Same connection order; the meter type comes back by reference in iMeterType.
            int Status = (int)MeterErrors.PROFILE_UNAVAILABLE;
            try
            {
                objConnectionController = new DLMSConnectionController(this.ObjConfigurationData.FObjMasterConfig);
                if ( !( ( DLMSConnectionController ) objConnectionController ).OpenDLMSConnection ( this.ObjConfigurationData.FObjComSettings ) )
                {
                    Status = (int)MeterErrors.UNABLE_TO_CONNECT; return Status;
                }


                ( ( DLMSConnectionController ) objConnectionController ).SendDisconnect ();

                if (ObjConfigurationData.FObjComSettings.FIsIEC1107Port)
                {
                    //Fix to maintain 9600 as default baud rate
                    ObjConfigurationData.FObjComSettings.FBaudRate = objConnectionController.CommSettings.FBaudRate;

                    objConnectionController.CloseConnection();
                    if ( !( ( DLMSConnectionController ) objConnectionController ).OpenDLMSConnectionIEC1107 ( this.ObjConfigurationData.FObjComSettings ) )
                    {
                        Status = (int)MeterErrors.UNABLE_TO_CONNECT; return Status;
                    }
                }

                DetermineCOP5PasswordLevelWise ( 1 , false );

                Status = ( ( DLMSConnectionController ) objConnectionController ).PerformDLMSHandShaking ();
                if ( Status != ( int ) MeterErrors.NONE )
                    return Status;

                Status = ( ( DLMSConnectionController ) objConnectionController ).GetMeterType ( aMeterType_DataID ,ref iMeterType);
                ( ( DLMSConnectionController ) objConnectionController ).SendDisconnect ();
            }
            catch ( Exception Ex )
            {
                if ( objConnectionController != null && ObjConfigurationData != null && ObjConfigurationData.FObjComSettings.FIsIEC1107Port )
                {
                    ( ( DLMSConnectionController ) objConnectionController ).SendDisconnect ();
                }
                Logger.Log("ConfigurationController", "GetLoggerProfile_SIPInterval - On Exe: " + Ex.Message);
            }
            finally
            {
                if ( objConnectionController != null )
                {
                    if ( Status != ( int ) MeterErrors.UNABLE_TO_CONNECT || Status != ( int ) MeterErrors.INCORRECT_PARAMETER )
                    {
                        objConnectionController.CloseConnection ();
                    }
                    objConnectionController = null;
                }

                if ( IsReadAllConfiguration )
                {
                    IsReadAllConfiguration = false;
                }
            }
            return Status;
        }

        public int GetLoadSurveySortMethod ( int loggerID , ref string sortMethod )
        {
            // Same connection order; the sort method for the logger is returned by reference,
            // using the stored FDLMS_Version.
            int Status = ( int ) MeterErrors.UNABLE_TO_CONNECT;
            try
            {
                objConnectionController = new DLMSConnectionController(this.ObjConfigurationData.FObjMasterConfig);
                if ( !( ( DLMSConnectionController ) objConnectionController ).OpenDLMSConnection ( this.ObjConfigurationData.FObjComSettings ) )
                {
                    Status = (int)MeterErrors.UNABLE_TO_CONNECT; return Status;
                }


                ( ( DLMSConnectionController ) objConnectionController ).SendDisconnect ();

                if (ObjConfigurationData.FObjComSettings.FIsIEC1107Port)
                {
                    //Fix to maintain 9600 as default baud rate
                    ObjConfigurationData.FObjComSettings.FBaudRate = objConnectionController.CommSettings.FBaudRate;

                    objConnectionController.CloseConnection();
                    if ( !( ( DLMSConnectionController ) objConnectionController ).OpenDLMSConnectionIEC1107 ( this.ObjConfigurationData.FObjComSettings ) )
                    {
                        Status = (int)MeterErrors.UNABLE_TO_CONNECT; return Status;
                    }
                }

                DetermineCOP5PasswordLevelWise ( 1 , false );

                Status = ( ( DLMSConnectionController ) objConnectionController ).PerformDLMSHandShaking ();
                if ( Status != ( int ) MeterErrors.NONE )
                    return Status;

                Status = ( ( DLMSConnectionController ) objConnectionController ).GetLoadSurveySortOrder ( this.FDLMS_Version , loggerID , ref sortMethod );
                ( ( DLMSConnectionController ) objConnectionController ).SendDisconnect ();
            }
            catch ( Exception Ex )
            {
                if ( objConnectionController != null && ObjConfigurationData != null && ObjConfigurationData.FObjComSettings.FIsIEC1107Port )
                {
                    ( ( DLMSConnectionController ) objConnectionController ).SendDisconnect ();
                }
                Logger.Log("ConfigurationController", "GetOrder_Count_OfBillingHistory - On Exe: " + Ex.Message);
            }
            finally
            {
                if ( objConnectionController != null )
                {
                    if ( Status != ( int ) MeterErrors.UNABLE_TO_CONNECT || Status != ( int ) MeterErrors.INCORRECT_PARAMETER )
                    {
                        objConnectionController.CloseConnection ();
                    }
                    objConnectionController = null;
                }

                if ( IsReadAllConfiguration )
                {
                    IsReadAllConfiguration = false;
                }
            }
            return Status;
        }

        public int SetFTPTimeOut(FTPUser _ftpUser, short _timeOut)
        {
            int Status = (int)MeterErrors.UNABLE_TO_CONNECT;
            try
            {
                objConnectionController = new DLMSConnectionController(this.ObjConfigurationData.FObjMasterConfig);
                if (!((DLMSConnectionController)objConnectionController).OpenDLMSConnection(this.ObjConfigurationData.FObjComSettings))
                {
                    Status = (int)MeterErrors.UNABLE_TO_CONNECT; return Status;
                }


                ((DLMSConnectionController)objConnectionController).SendDisconnect();

                if (ObjConfigurationData.FObjComSettings.FIsIEC1107Port)
                {
                    //Fix to maintain 9600 as default baud rate
                    ObjConfigurationData.FObjComSettings.FBaudRate = objConnectionController.CommSettings.FBaudRate;

                    objConnectionController.CloseConnection();
                    if (!((DLMSConnectionController)objConnectionController).OpenDLMSConnectionIEC1107(this.ObjConfigurationData.FObjComSettings))
                    {
                        Status = (int)MeterErrors.UNABLE_TO_CONNECT; return Status;
                    }
                }

                // Users other than Normal: COSEM2 uses level 3 with a key and COSEM3 level 2 with
                // a key (automatic mode gives 5 or 4); any other version sets no credentials.
                if (_ftpUser != FTPUser.Normal)
                {
                    if (this.FDLMS_Version.Equals(DLMSProtocolVersion.COSEM2))
                        DetermineCOP5PasswordLevelWise(3, true);
                    else if (this.FDLMS_Version.Equals(DLMSProtocolVersion.COSEM3))
                        DetermineCOP5PasswordLevelWise(2, true);
                }
                else
                {
                    // Normal users start at level 3 with a key.
                    DetermineCOP5PasswordLevelWise(3, true);
                    // For version type 1, an empty key after that lookup returns
                    // UNABLE_TO_CONNECT, and COSEM3 then redoes the lookup at level 2.
                    if (ObjConfigurationData.FObjHeaderData.FVersionTypeID == 1)
                    {
                        if (objDLMSkeyInformation.Key == "")
                            return (int)MeterErrors.UNABLE_TO_CONNECT;
                        if (this.FDLMS_Version.Equals(DLMSProtocolVersion.COSEM3))
                            DetermineCOP5PasswordLevelWise(2, true);
                    }
                }

                Status = ((DLMSConnectionController)objConnectionController).PerformDLMSHandShaking();
                if (Status != (int)MeterErrors.NONE)
                    return Status;

                // The timeout goes to the controller only after a successful handshake.
                Status = ((DLMSConnectionController)objConnectionController).SetFTPTimeout(_ftpUser, _timeOut);
                ((DLMSConnectionController)objConnectionController).SendDisconnect();
            }
            catch ( Exception Ex )
            {
                if ( objConnectionController != null && ObjConfigurationData != null && ObjConfigurationData.FObjComSettings.FIsIEC1107Port )
                {
                    ( ( DLMSConnectionController ) objConnectionController ).SendDisconnect ();
                }
                Logger.Log("ConfigurationController", "SetFTPTimeOUT - On Exe: " + Ex.Message);
            }
            finally
            {
                if ( objConnectionController != null )
                {
                    if ( Status != ( int ) MeterErrors.UNABLE_TO_CONNECT || Status != ( int ) MeterErrors.INCORRECT_PARAMETER )
                    {
                        objConnectionController.CloseConnection ();
                    }
                    objConnectionController = null;
                }

                if ( IsReadAllConfiguration )
                {
                    IsReadAllConfiguration = false;
                }
            }
            return Status;
        }

        public int GetFTP_Password( FTPUser _ftpUser, ref string _password)
        {
            int Status = (int)MeterErrors.UNABLE_TO_CONNECT;
            try
            {
                objConnectionController = new DLMSConnectionController(this.ObjConfigurationData.FObjMasterConfig);
                if ( !( ( DLMSConnectionController ) objConnectionController ).OpenDLMSConnection ( this.ObjConfigurationData.FObjComSettings ) )
                {
                    Status = (int)MeterErrors.UNABLE_TO_CONNECT; return Status;
                }

                ( ( DLMSConnectionController ) objConnectionController ).SendDisconnect ();

                if ( ObjConfigurationData.FObjComSettings.FIsIEC1107Port )
                {
                    //Fix to maintain 9600 as default baud rate
                    ObjConfigurationData.FObjComSettings.FBaudRate = objConnectionController.CommSettings.FBaudRate;

                    objConnectionController.CloseConnection();
                    if ( !( ( DLMSConnectionController ) objConnectionController ).OpenDLMSConnectionIEC1107 ( this.ObjConfigurationData.FObjComSettings ) )
                    {
                        Status = (int)MeterErrors.UNABLE_TO_CONNECT; return Status;
                    }
                }

                // Same credential choice as SetFTPTimeOut: it depends on the FTP user, the
                // protocol version and the header version.
                if ( _ftpUser != FTPUser.Normal )
                {
                    if ( this.FDLMS_Version.Equals ( DLMSProtocolVersion.COSEM2 ) )
                        DetermineCOP5PasswordLevelWise ( 3 , true );
                    else if ( this.FDLMS_Version.Equals ( DLMSProtocolVersion.COSEM3 ) )
                        DetermineCOP5PasswordLevelWise ( 2 , true );
                }
                else
                {
                    DetermineCOP5PasswordLevelWise ( 3 , true );
                    if ( ObjConfigurationData.FObjHeaderData.FVersionTypeID == 1 )
                    {
                        if ( objDLMSkeyInformation.Key == "" )
                            return ( int ) MeterErrors.UNABLE_TO_CONNECT;
                        if ( this.FDLMS_Version.Equals ( DLMSProtocolVersion.COSEM3 ) )
                            DetermineCOP5PasswordLevelWise ( 2 , true );
                    }
                }
               
                Status = ( ( DLMSConnectionController ) objConnectionController ).PerformDLMSHandShaking ();
                if ( Status != ( int ) MeterErrors.NONE )
                    return Status;

                // The password comes back by reference after a successful handshake.
                Status = ( ( DLMSConnectionController ) objConnectionController ).GetFTP_Password ( _ftpUser , ref _password );
                ( ( DLMSConnectionController ) objConnectionController ).SendDisconnect ();
            }
            catch ( Exception Ex )
            {
                if ( objConnectionController != null && ObjConfigurationData != null && ObjConfigurationData.FObjComSettings.FIsIEC1107Port )
                {
                    ( ( DLMSConnectionController ) objConnectionController ).SendDisconnect ();
                }
                Logger.Log("ConfigurationController", "GetFTP_Password - On Exe: " + Ex.Message);
            }
            finally
            {
                if ( objConnectionController != null )
                {
                    if ( Status != ( int ) MeterErrors.UNABLE_TO_CONNECT || Status != ( int ) MeterErrors.INCORRECT_PARAMETER )
                    {
                        objConnectionController.CloseConnection ();
                    }
                    objConnectionController = null;
                }

                if ( IsReadAllConfiguration )
                {
                    IsReadAllConfiguration = false;
                }
            }
            return Status;
        }

        private int GetVariantInfo ( List<byte> listData )
        {
            // Starts as NONE; listData needs at least 13 bytes, since byte 12 carries the product
            // and variant bits.
            int Status = ( int ) MeterErrors.NONE;
            MeterVariantCode MeterType = default ( MeterVariantCode );
            ProductCode ProductType = default ( ProductCode );

            // Bit 5 of byte 12 marks PACT1000; otherwise the product stays the default.
            if ( LibraryListOperations.GetBit ( listData [ 12 ] , 5 ) )
            {
                ProductType = ProductCode.PACT1000;

            }            

            // A product different from the header's returns MeterModelMisMatch before the variant
            // is looked at.
            if ( ProductType != this.ObjConfigurationData.FObjHeaderData.FProductCode )
            {
                Status = ( int ) MeterErrors.MeterModelMisMatch;
                return Status;
            }

            // In load mode the variant from bit 0 (1), else bit 1 (2), else the default must equal
            // the header's, or MeterModelMisMatch is returned.
            if ( IsOperationTypeLoad )
            {
                if ( LibraryListOperations.GetBit ( listData [ 12 ] , 0 ) )
                {
                    MeterType = ( MeterVariantCode ) 1;
                }
                else if ( LibraryListOperations.GetBit ( listData [ 12 ] , 1 ) )
                {
                    MeterType = ( MeterVariantCode ) 2;
                }
                else
                {
                    MeterType = default ( MeterVariantCode );
                }

                if ( MeterType != this.ObjConfigurationData.FObjHeaderData.FMeterVariantCode )
                {
                    Status = ( int ) MeterErrors.MeterModelMisMatch;
                    return Status;
                }
            }
            else
            {
                // Otherwise the same bits are written into the header's variant code instead of
                // being compared.
                if ( LibraryListOperations.GetBit ( listData [ 12 ] , 0 ) )
                {
                    this.ObjConfigurationData.FObjHeaderData.FMeterVariantCode = ( MeterVariantCode ) 1;
                }
                else if ( LibraryListOperations.GetBit ( listData [ 12 ] , 1 ) )
                {
                    this.ObjConfigurationData.FObjHeaderData.FMeterVariantCode = ( MeterVariantCode ) 2;
                }
                else
                {
                    this.ObjConfigurationData.FObjHeaderData.FMeterVariantCode = default ( MeterVariantCode );
                }
            }
            return Status;
        }

        #endregion
    }
}

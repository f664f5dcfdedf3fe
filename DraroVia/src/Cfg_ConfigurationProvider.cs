/*
 * Builds one Cfg_ConfigurationData object, section by section, from DataSets returned by a
 * DataFilter. A caller first sets FObjConfigurationData_SCO and FObjDataFilter, may call
 * InitializeLimitsDefinition, and then calls AssignDataToSections once for each section number.
 * Each section routine turns the current thread culture into a numeric language code, queries the
 * filter, and passes each DataSet to a provider whose FetchParameters writes into the shared
 * configuration object. Most routines end by asking ConfigOptionProvider for the options that
 * section supports. Several branches depend on the DLMS meter type already held in the
 * configuration's master config, and the three public methods log exceptions instead of throwing
 * them.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Data;
using System.Threading;
using Spark.Extensions;
using VelriNex;
using EvreRia;
using EvreRia.Masters;
using VelriNex.ConfigurationData;
using VelriNex.FactoryConfig;
using DraroVia.ConfigurationProvider;
using BriviNex;
using DraroVia.FCTConfigurationProvider.MasterData;
using DraroVia.FCTConfigurationProvider.TamperData;
using DraroVia.FCTConfigurationProvider.MiscData;
using PririNo;

namespace DraroVia
{
    /// <summary>
    /// Holds the output object, the data filter and the helper providers that the section routines
    /// share. IConfigProvider and ObjConfigurationData_SCO are fields, so every routine on an
    /// instance works on the same state.
    /// </summary>
    public class Cfg_ConfigurationProvider
    {
        #region Private Variables

        /// <summary>
        /// Every provider writes into this object. The constructor does not create it, so it must
        /// be set through FObjConfigurationData_SCO before InitializeLimitsDefinition or any Assign
        /// call. Otherwise the first member access throws NullReferenceException, and the enclosing
        /// catch only logs it.
        /// </summary>
        private Cfg_ConfigurationData ObjConfigurationData_SCO;
        private SecAndSubsectionMasterDataProvider ObjSSSMDP;
        /// <summary>
        /// The constructor creates this once and each section routine reuses it.
        /// GetOptionsSupported is called with that section's ConfigSection value, usually as the
        /// last step after the data providers have run.
        /// </summary>
        private ConfigOptionProvider ObjConOptProv;
        /// <summary>
        /// This is a scratch reference. Each step creates a new provider, stores it here and calls
        /// FetchParameters once on it. After any routine returns, it holds only the last provider
        /// that routine used.
        /// </summary>
        private Interface.IConfigurationProvider IConfigProvider;
        private MasterDataProvider Obj_MasterData;
        /// <summary>
        /// SetMappingIndexOfSectionToList reaches this through FObj_SectionData, so replacing the
        /// property value changes which provider answers its index lookups.
        /// </summary>
        private SectionDataProvider Obj_SectionData;
        private MetrologicalDataProvider Obj_MetrologicalLED;
        /// <summary>
        /// The constructor does not create this, so FObj_LimitsDefDataProvider returns null until a
        /// caller sets it. InitializeLimitsDefinition creates its own LimitsDefDataProvider instead
        /// of using this field.
        /// </summary>
        private LimitsDefDataProvider Obj_LimitsDefDataProvider;

        #endregion


        #region Public Variables

        /// <summary>
        /// To Return the Refernce of the ObjSSSMDP object
        /// </summary>
        public SecAndSubsectionMasterDataProvider FObjSSSMDP
        {
            get
            {
                return ObjSSSMDP;
            }
            set
            {
                ObjSSSMDP = value;
            }
        }


        /// <summary>
        /// To Return the Refernce of the ObjConfigurationData_SCO object
        /// </summary>
        public Cfg_ConfigurationData FObjConfigurationData_SCO
        {
            get
            {
                return ObjConfigurationData_SCO;
            }
            set
            {
                ObjConfigurationData_SCO = value;
            }
        }


        /// <summary>
        /// To Return the Refernce of the ObjDataFilter object
        /// </summary>
        public DataFilter FObjDataFilter
        {
            // This has no default value. Every routine that runs a query dereferences it, so it
            // must be set before AssignDataToSections or AssignFactoryModeInformation. The
            // exceptions are CS_GENCONF, CS_PQ, CS_TIMEADJUST and CS_SUM, which only create
            // objects and fetch options.
            get;
            set;
        }

        /// <summary>
        ///  To Return the Refernce of the Obj_LimitsDefDataProvider object
        /// </summary>
        public LimitsDefDataProvider FObj_LimitsDefDataProvider
        {
            get
            {
                return Obj_LimitsDefDataProvider;
            }
            set
            {
                Obj_LimitsDefDataProvider = value;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Creates the section-data, master-data, metrological, section/subsection and option
        /// providers. The configuration object, the data filter and the limits provider stay null
        /// until a caller assigns them.
        /// </summary>
        public Cfg_ConfigurationProvider()
        {
            Obj_MasterData = new MasterDataProvider();
            Obj_SectionData = new SectionDataProvider();
            Obj_MetrologicalLED = new MetrologicalDataProvider();
            ObjSSSMDP = new SecAndSubsectionMasterDataProvider();
            ObjConOptProv = new ConfigOptionProvider();
        }

        #endregion

        #region Variables

        /// <summary>
        /// To Return the value of the ObjMasterData object
        /// </summary>
        public MasterDataProvider FObj_MasterData
        {
            get
            {
                return Obj_MasterData;
            }
            set
            {
                Obj_MasterData = value;
            }
        }

        /// <summary>
        /// To Return the value of the Obj_SectionData object
        /// </summary>
        public SectionDataProvider FObj_SectionData
        {
            get
            {
                return Obj_SectionData;
            }
            set
            {
                Obj_SectionData = value;
            }
        }


        /// <summary>
        /// To Return the value of the Obj_MetrologicalLED object
        /// </summary>
        public MetrologicalDataProvider FObj_MetrologicalLED
        {
            get
            {
                return Obj_MetrologicalLED;
            }
            set
            {
                Obj_MetrologicalLED = value;
            }
        }
        #endregion

        #region InitializeLimitsDefinition
        public void InitializeLimitsDefinition(DataSet ds)
        {
            // Replaces the limits definition with a new Cfg_LimitsDefinition, then has a fresh
            // LimitsDefDataProvider fill it from ds, so a second call drops the reference to the
            // earlier limits object. Any exception is logged and the method returns normally,
            // including a null configuration object or a DataSet the provider rejects.
            try
            {
                ObjConfigurationData_SCO.FObjLimitsDefinition = new Cfg_LimitsDefinition();
                IConfigProvider = new LimitsDefDataProvider();
                IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);
            }
            catch (Exception ex)
            {
                Logger.Log("ConfigurationProvider", "InitializeLimitsDefinition - On Exe: " + ex.Message);
            }
        }

        #endregion       

        #region ApplyDataToSections
        /// <summary>
        /// ApplyDataToSections
        /// </summary>
        /// <param name="ASectionNumber"></param>
        public void AssignDataToSections(Int32 ASectionNumber, Int32 MeterVariantCode)
        {
            // Routes one ConfigSection value to its routine. A number that matches no case does
            // nothing. MeterVariantCode is passed on only to the load survey, IO definition,
            // display and factory mode routines. The IEC 61850, PQ event logger, PQ, button,
            // scaling, IO definition and display routines have no catch of their own, so their
            // errors are logged here under AssignDataToSections and the rest of that section is
            // skipped.
            try
            {
                // The culture comes from the calling thread, so the language of every localized
                // query depends on which thread calls this method. Its Name, for example "de-DE",
                // is what MultiLanguageData receives.
                System.Globalization.CultureInfo currentculture = Thread.CurrentThread.CurrentCulture;

                switch (ASectionNumber)
                {
                    case (Int32)ConfigSection.CS_PLCONF:
                        AssignMetrologicalDataSection(currentculture.Name);
                        break;

                    case (Int32)ConfigSection.CS_GENCONF:

                        AssignConfigurationNameSection();
                        break;

                    case (Int32)ConfigSection.CS_MDNSNAP:
                        AssignMidnightSnapDataSection(currentculture.Name);
                        break;

                    case (Int32)ConfigSection.CS_LOADSUR:
                        AssignLoadSurveySection(currentculture.Name, MeterVariantCode);
                        break;

                    case (Int32)ConfigSection.CS_GCOMS:
                        AssignGCommsSection(currentculture.Name);
                        break;

                    case (Int32)ConfigSection.CS_EVENTLOG:
                        AssignEventAlarmSection(currentculture.Name);
                        break;

                    case (Int32)ConfigSection.CS_PTIME:
                        AssignPersistentTimeSection();
                        break;

                    case (Int32)ConfigSection.CS_HOLIDAY:
                        AssignHolidayDates(currentculture.Name);
                        break;

                    case (Int32)ConfigSection.CS_DATACOMM:
                        AssignDataCommunicationSection(currentculture.Name);
                        break;

                    case (Int32)ConfigSection.CS_TIMEADJUST:
                        AssignTimeAdjustmentSection();
                        break;

                    case (Int32)ConfigSection.CS_DSTDATES:
                        AssignDSTDateSection();
                        break;

                    case (Int32)ConfigSection.CS_BILLDATES:
                        AssignBillingSection(currentculture.Name);
                        break;

                    case (Int32)ConfigSection.CS_STOD:
                        AssignSTODSection(currentculture.Name);
                        break;

                    case (Int32)ConfigSection.CS_ENERGY:
                        AssignEnergyChannelSection(currentculture.Name);
                        break;

                    case (Int32)ConfigSection.CS_IODEF:
                        AssignIODefinition(currentculture.Name,MeterVariantCode);
                        break;

                    case (Int32)ConfigSection.CS_LC:
                        AssignScalingInformation();
                        break;        

                    // Both display section numbers use the same routine. The options section
                    // applied there (CS_DISPLAY or CS_DISPLAY_4B) depends on the meter type, not
                    // on which of these two numbers came in.
                    case (Int32)ConfigSection.CS_DISPLAY:
                    case (Int32)ConfigSection.CS_DISPLAY_4B:
                        AssignDisplayInformation(currentculture.Name,MeterVariantCode);
                        break;

                    case (Int32)ConfigSection.CS_BUTTON:
                        AssignButtonInformation();
                        break;
                    case (Int32)ConfigSection.CS_PQ:
                         AssignPowerQualityInformation();
                        break;
                    case (Int32)ConfigSection.CS_IEC61850:
                        AssignIEC61850Information();
                        break;
                    case (Int32)ConfigSection.CS_PQEN50160:
                        AssignPowerQualityEN50160Section(currentculture.Name);
                        break;
                    case (Int32)ConfigSection.CS_PQEVENTLOGGER:
                        AssignPowerQualityEventLogger(currentculture.Name);
                        break;
                    case (Int32)ConfigSection.CS_HTI: //CS_HTI configuration modified as FactoryModeInfo for Factory Mode
                        AssignFactoryModeInformation(MeterVariantCode);
                        break;
                    case (Int32)ConfigSection.CS_SUM:
                        AssignSummatorSection();
                        break;
                    case (Int32)ConfigSection.CS_IEEE519:
                        AssignIEEE519Section(currentculture.Name);
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConfigurationProvider", "AssignDataToSections - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// Resets the IEC 61850 data and loads the supported time-sync sources only for the DLMS
        /// and DLMSDirect meter types. CS_IEC61850 options are fetched for every meter type, so
        /// other types get options but no source list from this routine.
        /// </summary>
        private void AssignIEC61850Information()
        {
            ObjConfigurationData_SCO.FObjIEC61850Data = new VelriNex.ConfigurationData.Cfg_IEC61850Data();
            // FObjMasterConfig must already be filled in on the configuration object. If it is
            // null, this line throws and the catch in AssignDataToSections logs the error.
            Int32 iMeterType = ObjConfigurationData_SCO.FObjMasterConfig.DLMSMeterType;
            if (iMeterType == (Int32)MeterType.DLMS || iMeterType == (Int32)MeterType.DLMSDirect)
            {
                DataSet ds = FObjDataFilter.GetTimeSyncSourceListSupported();
                IConfigProvider = new IEC61850DataProvider();
                IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);
            }
            ObjConOptProv.GetOptionsSupported(ObjConfigurationData_SCO, (int)ConfigSection.CS_IEC61850);
        }


        /// <summary>
        /// Loads four lists for the power-quality event logger in a fixed order: all channels,
        /// event names, channels with cycle data, and events with limits. Only the cycle-data query
        /// takes no language code. Unlike most routines, this one does not create a new section
        /// object before fetching.
        /// </summary>
        private void AssignPowerQualityEventLogger(string currentlanguage)
        {
            int iLanguage = MultiLanguageData(currentlanguage);
            DataSet ds;
            ds = FObjDataFilter.GetAllChannel(iLanguage);
            IConfigProvider = new ChannelList();
            IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);

            ds = FObjDataFilter.GetPowerQualityEventName(iLanguage);
            IConfigProvider = new EventData();
            IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);


            ds = FObjDataFilter.GetAllChanelwithCycleData();
            IConfigProvider = new ChannelCount();
            IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);

            ds = FObjDataFilter.GetAllEventListwithLimit(iLanguage);
            IConfigProvider = new EnableEventList();
            IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);
            ObjConOptProv.GetOptionsSupported(ObjConfigurationData_SCO, (int)ConfigSection.CS_PQEVENTLOGGER);
        }

        /// <summary>
        /// No DataSet is queried here. The routine only replaces the power-quality object and
        /// fetches CS_PQ options for it.
        /// </summary>
        private void AssignPowerQualityInformation()
        {
            ObjConfigurationData_SCO.FObjPowerQuality = new VelriNex.ConfigurationData.Cfg_PowerQuality();
           
          
            ObjConOptProv.GetOptionsSupported(ObjConfigurationData_SCO, (int)ConfigSection.CS_PQ);
        }

        private void AssignButtonInformation()
        {
            // Button events and then button actions each go through their own provider. Both
            // finish before the CS_BUTTON options call, so an exception in either step also skips
            // the options.
            DataSet ds;
            //Events
            ds = FObjDataFilter.GetButtonEventsSupported();
            IConfigProvider = new ButtonEventdataProvider();
            IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);

            //Actions
            ds = FObjDataFilter.GetButtonActionsSupported();
            IConfigProvider = new ButtonActiondataProvider();
            IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);

            ObjConOptProv.GetOptionsSupported(ObjConfigurationData_SCO, (int)ConfigSection.CS_BUTTON);
        }

        private void AssignConfigurationNameSection()
        {
            // The general configuration section has no DataSet, only options. This method's own
            // catch logs failures under its name, so AssignDataToSections never sees them.
            try
            {
                ObjConOptProv.GetOptionsSupported(ObjConfigurationData_SCO, (int)ConfigSection.CS_GENCONF);
            }
            catch (Exception ex)
            {
                Logger.Log("ConfigurationProvider", "AssignConfigurationNameSection - On Exe: " + ex.Message);
            }
        }

        #region PowerQuality
        private void AssignPowerQualityEN50160Section(string currentlanguage)
        {
            // Fills the EN 50160 settings from four queries: report types, amplitude data through
            // the harmonic-voltage provider, weekday types in the current language, and supply
            // characteristics. The options call comes last, so an exception in any fetch also
            // skips the later fetches and the options.
            try
            {

                Int32 iLanguage = MultiLanguageData(currentlanguage);
                DataSet ds;
                ds = FObjDataFilter.GetReportTypeSection();
                IConfigProvider = new EN50160ProviderReportType();
                IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);


                //Amplitude tasks

                ds = FObjDataFilter.GetAllAmplitudeSection();
                IConfigProvider = new EN50160ProviderHarmonicVoltage();
                IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);

                ds = FObjDataFilter.GetWeekDayType(iLanguage);
                IConfigProvider = new EN50160ProviderWeekDay();
                IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);


                ds = FObjDataFilter.GetSupplyCharacteristic();
                IConfigProvider = new EN50160ProviderSupplyCharacteristic();
                IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);

                ObjConOptProv.GetOptionsSupported(ObjConfigurationData_SCO, (int)ConfigSection.CS_PQEN50160);
            }
            catch (Exception ex)
            {
                Logger.Log("Configurationprovider", "AssignPowerQualityEN50160Section- On Exe: " + ex.Message);
            }
        }
        #endregion



        /// <summary>
        /// Maps a culture name to the numeric language code used by the filter queries: "en-GB" 1,
        /// "sv-SE" 2, "de-DE" 3, "fr-FR" 4, "es-ES" 5. Any other name falls to the default of 1,
        /// including "en-US", a neutral "de" and null. The string switch is exact and
        /// case-sensitive, so "de-de" also gives 1.
        /// </summary>
        private Int32 MultiLanguageData(string languagename)
        {
            Int32 lan = 1;
            try
            {
                switch (languagename)
                {
                    case "en-GB":
                        lan = 1;
                        break;
                    case "sv-SE":
                        lan = 2;
                        break;
                    case "de-DE":
                        lan = 3;
                        break;
                    case "fr-FR":
                        lan = 4;
                        break;
                    case "es-ES":
                        lan = 5;
                        break;

                    default:
                        lan = 1;
                        break;
                }

            }
            catch (Exception ex)
            { Logger.Log("Configurationprovider", "MultiLanguageData- On Exe: " + ex.Message); }
            return lan;

        }
        #region LadSurveyMetrologicalLEDSection

        private void AssignMetrologicalDataSection(string currentlanguage)
        {
            // Loads the metrological LED section for the current language through a new
            // MetrologicalDataProvider instance, then fetches the CS_PLCONF options.
            try
            {
                Int32 iLanguage = MultiLanguageData(currentlanguage);
                DataSet ds = FObjDataFilter.GetMetrologicalLEDSection(iLanguage);
                
                IConfigProvider = new MetrologicalDataProvider();
                IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);

                ObjConOptProv.GetOptionsSupported(ObjConfigurationData_SCO, (int)ConfigSection.CS_PLCONF);
            }
            catch (Exception ex)
            { Logger.Log("Configurationprovider", "AssignMetrologicalDataSection- On Exe: " + ex.Message); }
        }

        #endregion

        #region Midnight Snap
        private void AssignMidnightSnapDataSection(string currentlanguage)
        {
            // Loads the energy snapshot data for the current language, then fetches the CS_MDNSNAP
            // options. A failed query or fetch is logged and the options are skipped.
            try
            {
                Int32 iLanguage = MultiLanguageData(currentlanguage);
                DataSet ds = FObjDataFilter.GetEnergySnapShotSectionData(iLanguage);
               
                IConfigProvider = new EnergySnapDataProvider();
                IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);

                ObjConOptProv.GetOptionsSupported(ObjConfigurationData_SCO, (int)ConfigSection.CS_MDNSNAP);
            }
            catch (Exception ex)
            { Logger.Log("Configurationprovider", "AssignMidnightSnapDataSection- On Exe: " + ex.Message); }

        }
        #endregion

        #region LoadSurve

        private void AssignLoadSurveySection(string currentlanguage, Int32 MeterVariantCode)
        {
            DataSet ds = null;
            // Rebuilds the load survey data. For DLMS types it adds a second logger, then runs the
            // channel, instantaneous, global instantaneous, SIP, SIP-validation and compression
            // providers in that order before the options call. The last two blocks test flags on
            // FObjLoadSurveyData.FObjOptions and run after the CS_LOADSUR options call. Any
            // exception stops the remaining steps and is logged.
            try
            {
                // Every provider below writes into this new Cfg_LoadSurveyData, not into one left
                // over from an earlier load of the section.
                ObjConfigurationData_SCO.FObjLoadSurveyData = new Cfg_LoadSurveyData();

                if (ObjConfigurationData_SCO.FObjMasterConfig.DLMSMeterType == (Int32)MeterType.DLMS || ObjConfigurationData_SCO.FObjMasterConfig.DLMSMeterType == (Int32)MeterType.DLMSDirect)
                {
                    // For MRI or MRIProQ meters other than the AntiTheft variant, LOGGER2 is
                    // added with empty lists, SIP selection 1, the logger enabled and cumulative
                    // logging off (the providers below fill logger 2 of these types). Dictionary.Add
                    // throws if LOGGER2 is already present, and the catch below would then skip the
                    // rest of the section.
                    if (MeterVariantCode != (int)VelriNex.ConfigurationData.MeterVariantCode.AntiTheft)
                    {
                        ObjConfigurationData_SCO.FObjLoadSurveyData.dicLoggerData.Add((Int32)LoggerType.LOGGER2, new VelriNex.ConfigurationData.Loggerdata());
                        ObjConfigurationData_SCO.FObjLoadSurveyData.dicLoggerData[(Int32)LoggerType.LOGGER2].FListSIPValues = new List<int>();
                        ObjConfigurationData_SCO.FObjLoadSurveyData.dicLoggerData[(Int32)LoggerType.LOGGER2].FObjListEnergyParam = new List<Cfg_Parameters>();
                        ObjConfigurationData_SCO.FObjLoadSurveyData.dicLoggerData[(Int32)LoggerType.LOGGER2].FObjListInstParam = new List<Cfg_Parameters>();
                        ObjConfigurationData_SCO.FObjLoadSurveyData.dicLoggerData[(Int32)LoggerType.LOGGER2].FObjListInstParamLogger = new List<InstParamGlobalRecord>();
                        ObjConfigurationData_SCO.FObjLoadSurveyData.dicLoggerData[(Int32)LoggerType.LOGGER2].FSIPSelValue = 1;
                        ObjConfigurationData_SCO.FObjLoadSurveyData.dicLoggerData[(Int32)LoggerType.LOGGER2].FIsDisableLogger = false;
                        ObjConfigurationData_SCO.FObjLoadSurveyData.dicLoggerData[(Int32)LoggerType.LOGGER2].FIsLogCumulativeEnergy = false;
                    }
                }

                // The language code is used by the channel query and the global instantaneous
                // query. The other load-survey queries take no language.
                Int32 iLanguage = MultiLanguageData(currentlanguage);
                ds = FObjDataFilter.GetSurveyChannelsSupported(iLanguage);
                
                IConfigProvider = new LoadSurveyEnergyChannelDataProvider();
                IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);


                ds = FObjDataFilter.GetInstantaneousParamSupported();
                
                IConfigProvider = new LoadSurveyInstDataProvider();
                IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);

                // This is an inclusive range test between DLMS and DLMSDirect, unlike the equality
                // test above, so any meter type whose value lies between the two also takes this
                // branch. Harmonic-voltage limits are stored for the whole range.
                // IntraHarmonicsCurrent limits go into ObjInterHarmonicsLimit only for DLMSDirect.
                if (ObjConfigurationData_SCO.FObjMasterConfig.DLMSMeterType >= (Int32)MeterType.DLMS && ObjConfigurationData_SCO.FObjMasterConfig.DLMSMeterType <= (Int32)MeterType.DLMSDirect)
                {
                    ObjConfigurationData_SCO.FObjLoadSurveyData.ObjHarmonicsLimit = ConfigurationUtility.GetLimitValues(ObjConfigurationData_SCO, (Int32)Cfg_LimitTypes.HarmonicsVoltage);
                    if (ObjConfigurationData_SCO.FObjMasterConfig.DLMSMeterType == (Int32)MeterType.DLMSDirect)
                    {
                        ObjConfigurationData_SCO.FObjLoadSurveyData.ObjInterHarmonicsLimit = ConfigurationUtility.GetLimitValues(ObjConfigurationData_SCO, (Int32)Cfg_LimitTypes.IntraHarmonicsCurrent);
                    }
                    
                    // The global instantaneous parameters are loaded only inside the DLMS range.
                    // Other meter types keep only the instantaneous parameters from the step
                    // above.
                    ds = FObjDataFilter.GetInstantaneousParamGlobalSupported(iLanguage);
                    IConfigProvider = new LoadSurveyInstDataProviderGlobal();
                    IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);
                }
                // SIP information is loaded before SIP validation information, and each goes to
                // its own provider.
                ds = FObjDataFilter.GetSIPInformationSupported();
                
                IConfigProvider = new LoadSurveySIPDataProvider();
                IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);

                ds = FObjDataFilter.GetSIPValidationInformation();
                IConfigProvider = new LoadSurveySIPValidationDataProvider();
                IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);

                //LoadSurvey Data Compression
                ds = FObjDataFilter.GetDataCompressionMethods();
                
                IConfigProvider = new LoadSurveyDataCompressionDataProvider();
                IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);

                ObjConOptProv.GetOptionsSupported(ObjConfigurationData_SCO, (int)ConfigSection.CS_LOADSUR);

                // The cumulative-energy exclusion is loaded only if either logger supports
                // cumulative energy. The stored value is the first cell of the first row,
                // converted to a string. A null or empty result leaves
                // FExcludeEnergyforCumulativeLogger as it was.
                if (ObjConfigurationData_SCO.FObjLoadSurveyData.FObjOptions.FIsCumulativeEnergySupportedLogger2 || ObjConfigurationData_SCO.FObjLoadSurveyData.FObjOptions.FIsCumulativeEnergySupportedLogger1)
                {
                    ds = FObjDataFilter.GetExcludeCumulativeEnergyList();
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                    {
                        ObjConfigurationData_SCO.FObjLoadSurveyData.FObjOptions.FExcludeEnergyforCumulativeLogger = ds.Tables[0].Rows[0][0].ToString();
                    }
                }

                // The parameter-days provider runs only when at least one logger supports header
                // parameter days and the query returns at least one row. Otherwise no
                // parameter-days data is fetched.
                if (ObjConfigurationData_SCO.FObjLoadSurveyData.FObjOptions.FIsHeaderParameterDaysSupportedLogger1 || ObjConfigurationData_SCO.FObjLoadSurveyData.FObjOptions.FIsHeaderParameterDaysSupportedLogger2)
                {
                    ds = FObjDataFilter.GetLoggerParameterDaysSupported();
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                    {
                        IConfigProvider = new LoadSurveyParameterDaysProvider();
                        IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);
                    }
                }
            }
            catch (Exception ex)
            { Logger.Log("Configurationprovider", "AssignLoadSurveySection- On Exe: " + ex.Message); }
        }



        #endregion

        #region EnergyChannel

        private void AssignEnergyChannelSection(string currentlanguage)
        {
            // Replaces the energy data, then loads energy definitions, billing channels,
            // quadrants, instantaneous parameters and energy limits, all before the CS_ENERGY
            // options call. Five of the six queries are localized; the instantaneous-parameter
            // query takes no language.
            try
            {
                Int32 iLanguage = MultiLanguageData(currentlanguage);
                ObjConfigurationData_SCO.FObjEnergyData = new Cfg_EnergyData();

                DataSet ds = FObjDataFilter.GetEnergyDefinitionSupported(iLanguage);
                IConfigProvider = new EnergyDefDataProvider();
                IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);

                
               

                // The billing step calls FetchEnergyParametersBilling on its own
                // EnergyDefDataProvider instead of going through IConfigProvider.
                // AssignDisplayInformation issues this same billing-channel query.
                ds = FObjDataFilter.GetEnergyBillingChannelData(iLanguage);
                EnergyDefDataProvider energyDefData = new EnergyDefDataProvider();
                energyDefData.FetchEnergyParametersBilling(ds, ObjConfigurationData_SCO);

                //Quadrant Logic
                ds = FObjDataFilter.GetQuadrantSupported(iLanguage);
                
                IConfigProvider = new QuadrantDataProvider();
                IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);

                ds = FObjDataFilter.GetEnergyInstantaneousParamSupported();
                
                IConfigProvider = new EnergyInstParamtersDataProvider();
                IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);

                ds = FObjDataFilter.GetEnergyLimitsDefinition(iLanguage);
                IConfigProvider = new EnergyLimitsDefDataProvider();
                IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);




                ObjConOptProv.GetOptionsSupported(ObjConfigurationData_SCO, (int)ConfigSection.CS_ENERGY);
            }
            catch (Exception ex)
            { Logger.Log("Configurationprovider", "AssignEnergyChannelSection- On Exe: " + ex.Message); }

        }
        #endregion

        #region GCommsSection

        private void AssignGCommsSection(string currentlanguage)
        {
            // Replaces the GComms data, then loads baud rates, protocol modes, the protocol master
            // list and the TCP protocol mapping, in that order. Hardware security options are
            // added for DLMS types, and the CS_GCOMS options come last.
            try
            {
                Int32 iLanguage = MultiLanguageData(currentlanguage);
                //Baudrate
                ObjConfigurationData_SCO.FObjGCommsData = new Cfg_GCommsData();
                DataSet ds = null;
                // DLMSDirect meters read the ProQ baud-rate list and every other meter type reads
                // the standard list. Both results go to the same GCommsBaudRateProvider.
                if (ObjConfigurationData_SCO.FObjMasterConfig.DLMSMeterType == (Int32)MeterType.DLMSDirect)
                {
                    ds = FObjDataFilter.GetGCommsBaudRateSupportedProQ();
                }
                else
                {
                    ds = FObjDataFilter.GetGCommsBaudRateSupported();
                }
                
                IConfigProvider = new GCommsBaudRateProvider();
                IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);

                //Protocol
                
                ds = FObjDataFilter.GetGCommsProtocolModeSupported(iLanguage);
                IConfigProvider = new GCommsProtocolTypeProvider();
                IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);

                //Protocol Master List
                ds = FObjDataFilter.GetGCommsProtocolMasterList(iLanguage);
                IConfigProvider = new GCommsProtocolMasterTypeProvider();
                IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);


                //TCP Protocol Mapping Details
                ds = FObjDataFilter.GetGCommsTCPProtocolMappingDetail(iLanguage);
                IConfigProvider = new GCommsTCPProtocolMappingProvider();
                IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);

                //Hardware Security Option
                if (ObjConfigurationData_SCO.FObjMasterConfig.DLMSMeterType == (Int32)MeterType.DLMS || ObjConfigurationData_SCO.FObjMasterConfig.DLMSMeterType == (Int32)MeterType.DLMSDirect)
                {
                    // Hardware security access levels are loaded only for the DLMS and DLMSDirect
                    // meter types. Other types skip this provider and go straight to the options
                    // call.
                    ds = FObjDataFilter.GetHWSecurityAccessLevelListSupported();
                    IConfigProvider = new GCommsHardwareSecurityOptionProvider();
                    IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);
                }

                ObjConOptProv.GetOptionsSupported(ObjConfigurationData_SCO, (int)ConfigSection.CS_GCOMS);
            }
            catch (Exception ex)
            { Logger.Log("Configurationprovider", "AssignGCommsSection- On Exe: " + ex.Message); }

        }
        #endregion

        #region EventAlarmSection

        private void AssignEventAlarmSection(string currentlanguage)
        {
            // Replaces the event-enable object, loads the event and alarm details for the current
            // language, then fetches the CS_EVENTLOG options.
            try
            {
                Int32 iLanguage = MultiLanguageData(currentlanguage);
                ObjConfigurationData_SCO.FObjEventEnable = new Cfg_EventEnable();
                DataSet ds = FObjDataFilter.GetEventAlarmDetails(iLanguage);
                
                IConfigProvider = new EvtEnbDataProvider();
                IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);

                ObjConOptProv.GetOptionsSupported(ObjConfigurationData_SCO, (int)ConfigSection.CS_EVENTLOG);
            }
            catch (Exception ex)
            { Logger.Log("Configurationprovider", "AssignEventAlarmSection- On Exe: " + ex.Message); }

        }
        #endregion

        #region PersistentTimeSection

        private void AssignPersistentTimeSection()
        {
            // Loads the supported persistent-time events, then the persistent-time types, neither
            // of which takes a language code, before fetching the CS_PTIME options. This routine
            // does not create a new section object before fetching.
            try
            {
                DataSet ds = FObjDataFilter.PersistentTimeEventsSupported();
                
                IConfigProvider = new PtimeEventDataProvider();
                IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);

                ds = FObjDataFilter.GetPersistentTimeTypeSupported();
                
                IConfigProvider = new PtimeTypeDataProvider();
                IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);

                ObjConOptProv.GetOptionsSupported(ObjConfigurationData_SCO, (int)ConfigSection.CS_PTIME);
            }
            catch (Exception ex)
            { Logger.Log("Configurationprovider", "AssignPersistentTimeSection- On Exe: " + ex.Message); }

        }
        #endregion

        #region Holiday

        private void AssignHolidayDates(string currentlanguage)
        {
            // Loads the supported holiday dates for the current language and then fetches the
            // CS_HOLIDAY options. An exception from either step is logged here.
            try
            {
                Int32 iLanguage = MultiLanguageData(currentlanguage);
                DataSet ds = FObjDataFilter.GetHolidayDatesSupported(iLanguage);
                IConfigProvider = new HolidayDatesDataProvider();
                IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);
                ObjConOptProv.GetOptionsSupported(ObjConfigurationData_SCO, (int)ConfigSection.CS_HOLIDAY);
            }
            catch (Exception ex)
            { Logger.Log("Configurationprovider", "AssignHolidayDates- On Exe: " + ex.Message); }
        }
        #endregion

        #region LSPFXSection

        /// <summary>
        /// SetMappingIndexOfSectionToList
        /// </summary>
        /// <param name="iIndex"></param>
        /// <param name="jIndex"></param>
        /// <param name="LogicalSecId"></param>
        /// <param name="SecID"></param>
        private void SetMappingIndexOfSectionToList(ref Int32 iIndex, ref Int32 jIndex, Int32 LogicalSecId, Int32 SecID)
        {
            // Resolves two positions in the section information list. iIndex is the order position
            // of LogicalSecId, and jIndex is looked up for SecID within that position, so jIndex
            // depends on iIndex being set first. On an exception the ref arguments keep whatever
            // was assigned before the throw, so iIndex may already be updated while jIndex is not.
            try
            {
                iIndex = FObj_SectionData.GetLogicalSectionOrderID(ObjConfigurationData_SCO.FObjListSectionInformation, LogicalSecId);
                jIndex = FObj_SectionData.GetSectionIDIndex(ObjConfigurationData_SCO.FObjListSectionInformation, iIndex, SecID);

            }
            catch (Exception ex)
            { Logger.Log("Configurationprovider", "SetMappingIndexOfSectionToList- On Exe: " + ex.Message); }
        }
        #endregion

        #region DataCommSection

        private void AssignDataCommunicationSection(string currentlanguage)
        {
            // Loads the data-communication flags for the current language and then fetches the
            // CS_DATACOMM options. Errors are logged here.
            try
            {
                Int32 iLanguage = MultiLanguageData(currentlanguage);
                DataSet ds = FObjDataFilter.GetDataCommunicationFlagsSupported(iLanguage);
                
                IConfigProvider = new DataCommunicationDataProvider();
                IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);

                ObjConOptProv.GetOptionsSupported(ObjConfigurationData_SCO, (int)ConfigSection.CS_DATACOMM);
            }
            catch (Exception ex)
            { Logger.Log("Configurationprovider", "AssignDataCommunicationSection- On Exe: " + ex.Message); }
        }
        #endregion

        #region TimeAdjustSection

        private void AssignTimeAdjustmentSection()
        {
            // Time adjustment needs no DataSet. The routine replaces the section object and
            // fetches the CS_TIMEADJUST options for it.
            try
            {
                ObjConfigurationData_SCO.FObjTimeAdjustment = new Cfg_TimeAdjustmentData();
                ObjConOptProv.GetOptionsSupported(ObjConfigurationData_SCO, (int)ConfigSection.CS_TIMEADJUST);
            }
            catch (Exception ex)
            { Logger.Log("Configurationprovider", "AssignTimeAdjustmentSection- On Exe: " + ex.Message); }
        }

        #endregion 

        #region DST 
        private void AssignDSTDateSection()
        {
            // Loads the supported DST date options, which take no language code, and then fetches
            // the CS_DSTDATES options.
            try
            {
                DataSet ds = FObjDataFilter.GetDSTDatesOptionsSupported();
                
                IConfigProvider = new DSTdateProvider();
                IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);

                ObjConOptProv.GetOptionsSupported(ObjConfigurationData_SCO, (int)ConfigSection.CS_DSTDATES);
            }
            catch (Exception ex)
            { Logger.Log("Configurationprovider", "AssignDSTDateSection- On Exe: " + ex.Message); }
        }
        #endregion

        #region BillingSection

        private void AssignBillingSection(string currentlanguage)
        {
            // Loads the billing date options for the current language and then fetches the
            // CS_BILLDATES options.
            try
            {
                Int32 iLanguage = MultiLanguageData(currentlanguage);
                DataSet ds = FObjDataFilter.GetBillingDatesOptionSupported(iLanguage);
                
                IConfigProvider = new BillingDataProvider();
                IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);
                ObjConOptProv.GetOptionsSupported(ObjConfigurationData_SCO, (int)ConfigSection.CS_BILLDATES);
            }
            catch (Exception ex)
            { Logger.Log("Configurationprovider", "AssignBillingSection- On Exe: " + ex.Message); }
        }
        #endregion

        #region Scaling Section

        private void AssignScalingInformation()
        {
                // Replaces the scaling object and fetches its options first, because the test
                // below reads FObjOptions on this new object. That test also guards against a null
                // FObjEnergyRegistersOptions.
                ObjConfigurationData_SCO.FObjScalingInfo = new Cfg_ScalingInformation();
                ObjConOptProv.GetOptionsSupported(ObjConfigurationData_SCO, (int)ConfigSection.CS_LC);

                if( ObjConfigurationData_SCO.FObjScalingInfo.FObjOptions.FObjEnergyRegistersOptions != null && ObjConfigurationData_SCO.FObjScalingInfo.FObjOptions.FObjEnergyRegistersOptions.FIsEnergyRegistersSupported)
                {
                    // Runs only when energy registers are supported. It loads the register unit
                    // list and then the derived-register mapping list, each through its own
                    // provider. This routine has no catch of its own, so errors surface in
                    // AssignDataToSections.
                    DataSet dsEnergyRegisterUnitList = FObjDataFilter.GetEnergyRegisterUnitList();
                    IConfigProvider = new EnergyRegisterUnitDataProvider();
                    IConfigProvider.FetchParameters(dsEnergyRegisterUnitList, ObjConfigurationData_SCO);

                    //Mapping List for Derived Registers
                    dsEnergyRegisterUnitList = FObjDataFilter.GetEnergyRegisterDerivedMappingList();
                    IConfigProvider = new EnergyRegisterFACIDMappingProvider();
                    IConfigProvider.FetchParameters(dsEnergyRegisterUnitList, ObjConfigurationData_SCO);
                }
        }

        #endregion


        #region STODSection

        private void AssignSTODSection(string currentlanguage)
        {
            try
            {
                // Loads the STOD energy channels and the STOD general information, then the MD
                // trigger parameters, all in the current language, before the CS_STOD options
                // call.
                Int32 iLanguage = MultiLanguageData(currentlanguage);
                DataSet ds = FObjDataFilter.GetSTODChannelsSupported(iLanguage);

                IConfigProvider = new STODEnergyChannelDataProvider();
                IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);

                ds = FObjDataFilter.GetSTODGeneralInfoSupported(iLanguage);

                IConfigProvider = new STODGenInfoDataProvider();
                IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);
                ds = FObjDataFilter.GetMDTriggerParameters(iLanguage);
                // The trigger provider runs only when the first table has at least one row.
                // ds.Tables[0] is indexed with no null or table-count check, so a null DataSet or
                // one with no tables throws here. The catch then logs it and the STOD options call
                // is skipped.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    IConfigProvider = new STODMDTriggerDataProvider();
                    IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);
                }
                ObjConOptProv.GetOptionsSupported(ObjConfigurationData_SCO, (int)ConfigSection.CS_STOD);
            }
            catch (Exception ex)
            { Logger.Log("Configurationprovider", "AssignSTODSection- On Exe: " + ex.Message); }

        }
        #endregion


        #region IODefinitionSection

        private void AssignIODefinition(string currentlanguage, int MeterVariantCode)
        {
            // Loads the IO function parameters first. For DLMS-range meter types it then loads the
            // default variant code, units, pulse lengths and pulse divisors. For every type it
            // next loads sub-functions, pulse-energy parameters, multipliers, and variant and pin
            // types filtered by MeterVariantCode, then fetches the options. Errors surface in
            // AssignDataToSections.
            Int32 iLanguage = MultiLanguageData(currentlanguage);
            DataSet ds = FObjDataFilter.GetIOFunctionParameters(iLanguage);
            IConfigProvider = new IOFunctionProvider();
            IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);
            if (ObjConfigurationData_SCO.FObjMasterConfig.DLMSMeterType >= (Int32)MeterType.DLMS && ObjConfigurationData_SCO.FObjMasterConfig.DLMSMeterType <= (Int32)MeterType.DLMSDirect)
            {
                        ds = FObjDataFilter.GetIODefaultVariantCode();

                        // The default variant code is set only when a DataSet with rows comes
                        // back. The first cell goes through Convert.ToInt32, so a cell holding 3
                        // or "3" gives 3, while a DBNull cell throws InvalidCastException.
                        if (ds != null && ds.Tables[0].Rows.Count > 0)

                        {
                            ObjConfigurationData_SCO.FObjIOTypeDefinition.FSelectedIOVariantCode = Convert.ToInt32(ds.Tables[0].Rows[0][0]);
                        }
                        ds = FObjDataFilter.GetIOUnitParameters();
                        IConfigProvider = new IOUnit();
                        IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);

                        ds = FObjDataFilter.GetIOPulseLengthMasterDetails();
                        IConfigProvider = new IOPulseLength();
                        IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);

                        ds = FObjDataFilter.GetIOPulseDivisorParameters();
                        IConfigProvider = new IOPulseDivisor();
                        IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);
            }

            ds = FObjDataFilter.GetIOSubFunctionParameters(iLanguage);
            IConfigProvider = new IOSubFunctionProvider();
            IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);

            ds = FObjDataFilter.GetIOPulseEnergyParameters(iLanguage);
            IConfigProvider = new IOPulseEnergyParamProvider();
            IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);

            ds = FObjDataFilter.GetIOMultiplierParameters();
            IConfigProvider = new IOMultiplier();
            IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);

            // Only the variant-type and pin-type queries take MeterVariantCode here, so these two
            // lists can differ between variants of the same meter type.
            ds = FObjDataFilter.GetIOVariantType(iLanguage, MeterVariantCode);
            IConfigProvider = new IOVariant();
            IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);

            ds = FObjDataFilter.GetIOPinTypeMasterDetails(iLanguage, MeterVariantCode);
            IConfigProvider = new IOPinType();
            IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);

            ObjConOptProv.GetOptionsSupported(ObjConfigurationData_SCO, (int)ConfigSection.CS_IODEF);
        }
        #endregion

        #region DisplaySection

        private void AssignDisplayInformation(string currentlanguage, int MeterVariantCode)
        {
            // Replaces the display data and queries the display definitions for the given variant.
            // DLMS-range meter types use the 4-byte provider, add the language list and fetch
            // CS_DISPLAY_4B options. Other types use DisplayDataProvider and fetch CS_DISPLAY
            // options. Both branches load the energy billing channel records.
            Int32 iLanguage = MultiLanguageData(currentlanguage);
            ObjConfigurationData_SCO.FObjDisplayData = new Cfg_DisplayData();
            
             DataSet ds;



             ds = FObjDataFilter.GetDisplayDefSupported(MeterVariantCode);
            
            if (ObjConfigurationData_SCO.FObjMasterConfig.DLMSMeterType >= (Int32)MeterType.DLMS && ObjConfigurationData_SCO.FObjMasterConfig.DLMSMeterType <= (Int32)MeterType.DLMSDirect)
            {
                        IConfigProvider = new Display4ByteDataProvider();
                        IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);

                        ds = FObjDataFilter.GetEnergyBillingChannelData(iLanguage);
                        
                        IConfigProvider = new DisplayEnergyRecordProvider();
                        IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);

                        
                        ds = FObjDataFilter.GetLanguageListSupported(iLanguage);
                        IConfigProvider = new LanguageMaster();
                        IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);

                        ObjConOptProv.GetOptionsSupported(ObjConfigurationData_SCO, (int)ConfigSection.CS_DISPLAY_4B);
            }
            else
            {
                        IConfigProvider = new DisplayDataProvider();
                        IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);

                        ds = FObjDataFilter.GetEnergyBillingChannelData(iLanguage);
                        
                        IConfigProvider = new DisplayEnergyRecordProvider();
                        IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);

                        ObjConOptProv.GetOptionsSupported(ObjConfigurationData_SCO, (int)ConfigSection.CS_DISPLAY);
            }
            // This is a second call to GetDisplayDefSupported, made after the providers have run.
            // FdsMaster therefore holds a separate DataSet from the one the display provider read
            // at the start.
            ObjConfigurationData_SCO.FObjDisplayData.FdsMaster = FObjDataFilter.GetDisplayDefSupported(MeterVariantCode);
        }

        #endregion

        #region Factory Mode Information

        public void AssignFactoryModeInformation(Int32 MeterVariantCode)
        {
            // Replaces the factory file path and loads the factory master sections. A ProQ factory
            // data object is added for DLMSDirect, then the tamper limit list, the tamper limit
            // options and the variant's misc options are loaded. Only DLMSDirect also fetches the
            // CS_HTI options. Exceptions are logged here whether the caller is
            // AssignDataToSections or this public method is called directly.
            try
            {
                ObjConfigurationData_SCO.FObjFactoryFilePath = new Cfg_FactoryFilePath();
                DataSet ds = FObjDataFilter.GetFactoryMasterSections();
                //Masters
                IConfigProvider = new FctMasterListProvider();
                IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);


                if (ObjConfigurationData_SCO.FObjMasterConfig.DLMSMeterType == (Int32)MeterType.DLMSDirect)
                {
                    ObjConfigurationData_SCO.FObjFactoryDataProQ = new VelriNex.ConfigurationData.Cfg_FactoryDataProQ();
                }


                //Tamper Settings - Limits List
                ObjConfigurationData_SCO.FObjFactoryTamperMain = new Cfg_FactoryTamperMain();
                // The provider is created before its query runs. The order of these two lines does
                // not matter, because the filter query does not touch IConfigProvider.
                IConfigProvider = new FctTamperListDataProvider();
                ds = FObjDataFilter.GetFactoryTamperLimitList();
                IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);

                //Tamper Settings - Limits List Options
                ObjConfigurationData_SCO.FObjFactoryMiscMain = new Cfg_FactoryMiscOptions();
                // FObjFactoryMiscMain is created here, ahead of both the limit-options provider
                // and the misc-options provider that follow.
                IConfigProvider = new FctTamperListLimitOptionProvider();
                ds = FObjDataFilter.GetFactoryTamperLimitOptions();
                IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);

                //Misc Options
                IConfigProvider = new FactoryMiscDataProvider();
                ds = FObjDataFilter.GetFactoryMiscOptions(MeterVariantCode);
                IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);

                if (ObjConfigurationData_SCO.FObjMasterConfig.DLMSMeterType == (Int32)MeterType.DLMSDirect)
                {

                    ObjConOptProv.GetOptionsSupported(ObjConfigurationData_SCO, (int)ConfigSection.CS_HTI);
                }
            }
            catch (Exception ex)
            { Logger.Log("Cfg_ConfigurationProvider", "AssignFactoryModeInformation :" + ex.Message); }
        }
        #endregion

        private void AssignSummatorSection()
        {
            // The summator section needs no DataSet. The routine replaces the summator object and
            // fetches the CS_SUM options for it.
            try
            {
                ObjConfigurationData_SCO.FObjSummatorData = new Cfg_SummatorData();
                ObjConOptProv.GetOptionsSupported(ObjConfigurationData_SCO, (int)ConfigSection.CS_SUM);
            }
            catch (Exception ex)
            { Logger.Log("Configurationprovider", "AssignSummatorSection- On Exe: " + ex.Message); }
        }
        private void AssignIEEE519Section(string currentlanguage)
        {
            try
            {
                // Replaces the IEEE 519 data and loads the weekday types for the current language,
                // the same query the EN 50160 routine uses. The result goes through
                // IEEE519DataProvider before the CS_IEEE519 options are fetched.
                Int32 iLanguage = MultiLanguageData(currentlanguage);
                ObjConfigurationData_SCO.FObjIEEE519Data = new Cfg_IEEE519Data();
                DataSet ds = FObjDataFilter.GetWeekDayType(iLanguage);
                IConfigProvider = new IEEE519DataProvider();
                IConfigProvider.FetchParameters(ds, ObjConfigurationData_SCO);
                ObjConOptProv.GetOptionsSupported(ObjConfigurationData_SCO, (int)ConfigSection.CS_IEEE519);
            }
            catch (Exception ex)
            { Logger.Log("Configurationprovider", "AssignIEEE519Section- On Exe: " + ex.Message); }
        }

        #endregion
    }
}

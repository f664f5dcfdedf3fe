using System;
using System.Linq;

namespace ZalviLin
{
    /// <summary>
    /// Static holder of fixed codes only. Many enums below have values that are stored or exchanged
    /// as plain integers, so changing an existing number changes what already-saved data means.
    /// </summary>
    public static class ConstantDeclaration
    {
        #region MyEntity
        /// <summary>
        /// Absolute Windows path used as-is; the verbatim string keeps the backslashes literal.
        /// </summary>
        public const string MYENTITY_PATH = @"C:\Documents and Settings\All Users\application data\My Entity";
        #endregion
        #region File filters

        /// <summary>
        /// Each filter follows the FileDialog.Filter form "description|pattern". Several patterns
        /// in one entry are separated by ';', and several filters are joined with another '|'.
        /// </summary>
        public const string ExtensionFilterForTarFile = "Tar files (*.TAR)|*.TAR";
        public const string ExtensionFilterForXmlFile = "Xml files (*.XML)|*.XML";
        /// <summary>
        /// One entry that matches both extensions; the ';' inside the pattern part makes the dialog
        /// accept either.
        /// </summary>
        public const string ExtensionFilterForXmlAndTarFile = "Tariff files (*.TAR, *.XML)|*.TAR;*.XML";
        public const string ExtensionFilterForXmlTarAndPdfFile = "Tariff files (*.TAR, *.XML,*.PDF)|*.TAR;*.XML;*.PDF";
        /// <summary>
        /// Extension case in the pattern does not affect matching on Windows.
        /// </summary>
        public const string ExtensionFilterForICDAndCIDFIle = "CID/ICD files (*.cid,*.icd)|*.cid;*.icd";
        public const string ExtensionFilterForCIDFile = "CID files (*.cid)|*.cid";
        public const string ExtensionFilterForICDFile = "ICD files (*.icd)|*.icd";

        #endregion
        #region Manufacturer codes

        /// <summary>
        /// Compared as strings. The value of rsMfgCode_CEWE is not the text of its name.
        /// </summary>
        public const string rsMfgCode_EHL = "EHL";
        public const string rsMfgCode_CEWE = "EVNEVIO";
        public const string rsMfgCode_Secure = "SECURE METERS LTD.";
        public const string rsLIFO = "LIFO";
        public const string rsFIFO1 = "FIFO";
        /// <summary>
        /// Single-letter codes compared as strings. R3E and P3E are both "E", so a value of "E"
        /// matches either constant.
        /// </summary>
        public const string E3M = "M";
        public const string E3T = "T";
        public const string E3V = "V";
        public const string W3D = "D";
        public const string R3E = "E";
        public const string P3E = "E";
        public const string E1C = "C";
        public const string E3L = "L";

        #endregion

        #region COP5 password level

        /// <summary>
        /// The negative members are selection modes, not access levels. Levels run from 0
        /// (Consumer) to 5, with 4 named MOP. EnumIndexToCoP5Level must be kept in step with this
        /// list.
        /// </summary>
        public enum CoP5PasswordLevel : int
        {
            COP5_LevelSelectNone = -2,
            COP5_LevelSelectAutomatic = -1,
            COP5_Consumer = 0, 
            COP5_Level1 = 1, 
            COP5_Level2 = 2,
            COP5_Level3 = 3, 
            COP5_MOP = 4,
            COP5_Level5 = 5,
            /// <summary>
            /// Key-based levels named by the DLMS back end. They sit in 2 to 5, where a key level
            /// lands (index plus 2), and keep the values of the twin names in
            /// DLMSClassConstants.CoP5PasswordLevel, because levels move between the two enums as
            /// plain ints. Which of 2 to 5 each one takes is a guess; Manufacturer is the highest.
            /// </summary>
            Public = 2,
            Accuracy = 4,
            Manufacturer = 5
        }

        /// <summary>
        /// Maps a stored integer to a password level. Only -2 through 5 are recognised. Any other
        /// value, such as 6 or -3, falls back to COP5_LevelSelectAutomatic rather than
        /// COP5_LevelSelectNone, so an out-of-range value never yields an enum member with no name.
        /// </summary>
        public static CoP5PasswordLevel EnumIndexToCoP5Level(int aValue)
        {
            switch (aValue)
            {
                case -2:
                    return CoP5PasswordLevel.COP5_LevelSelectNone;
                case -1:
                    return CoP5PasswordLevel.COP5_LevelSelectAutomatic;
                case 0:
                    return CoP5PasswordLevel.COP5_Consumer;
                case 1:
                    return CoP5PasswordLevel.COP5_Level1;
                case 2:
                    return CoP5PasswordLevel.COP5_Level2;
                case 3:
                    return CoP5PasswordLevel.COP5_Level3;
                case 4:
                    return CoP5PasswordLevel.COP5_MOP;
                case 5:
                    return CoP5PasswordLevel.COP5_Level5;
                // An unknown index is treated as automatic selection, not as an error.
                default:
                    return CoP5PasswordLevel.COP5_LevelSelectAutomatic;
            }
        }

        #endregion
        #region CONFIGURATION ID
        /// <summary>
        /// Numbered from 1; 0 is not a valid sub-product.
        /// </summary>
        public enum SubProductType : int
        {
            Apex100 = 1,
            Feeder100 = 2
        }

        /// <summary>
        /// Numbered from 0, unlike SubProductType.
        /// </summary>
        public enum ProductDLMSType : int
        {
            APEX_100 = 0,
            PROMETER_100 = 1,
            APEX_150 = 2,
            SUMMATOR_100 = 3,
            ProQ_100 = 4
        }

        #endregion
        #region condfile header

        /// <summary>
        /// Chooses how a reply is checked: 0 means no check, then string comparison, byte count, or
        /// a null-data check.
        /// </summary>
        public enum ValidationCode
        {
            RC_NOVALIDATION = 0,		
            RC_STRINGCOMPARISON = 1,	
            RC_REPLYBYTESCOUNT = 2,	
            RC_NULLDATACHECK = 3
        }
        public enum RelationShipStatus
        {
            None = 0,
            Single = 1,
            Dual = 2,
            /// <summary>
            /// States set by the configuration model, the validators and the save screen. No
            /// stored data gives their numbers, so each has its own; Invalid is the cleared state.
            /// </summary>
            Invalid = -1,
            FullyConfigured = 3,
            RelationShipStatus_Clustered = 4,
            ChildMerged = 5,
            SecMerged = 6,
            Pass1 = 7,
            Pass2 = 8,
            WithRelationShip = 9,
            WithOutRelationShip = 10,
            MDI_SELECTED = 11,
            MDI_NOT_SELECTED = 12
        }
        /// <summary>
        /// Header length as a count, used with the condition file header codes in this region.
        /// </summary>
        public const int HEADERSIZE = 8;

        #endregion
        #region ANALOGLOGIC - Parameter data conversion

        /// <summary>
        /// Selects how a raw parameter value is decoded. The numeric values are what get stored, so
        /// keep them fixed.
        /// </summary>
        public enum ParameterDataType
        {
            IEEE752 = 0, HEX = 1, BCD = 2, ASCII = 3
        }

        #endregion
        #region Configuration ERROR CODE

        public enum ResultCodes
        {
            RC_SUCCESS = 0,	                    // Represents success
            RC_HOLIDAY_DUPLICATEDATE = 1,	    // Same date is configured - Duplicates are not allowed
            RC_HOLIDAY_MAXIMUMDATES = 2,		// It is allowed to configure only 20 holiday dates.
            RC_HOLIDAY_DOWANDAPPLYNOTVAILD = 3,//What day of week column and apply column in the holiday grid must be filled
            RC_ENERGYCHANNELMAX = 4,		    //Maximum of only 10 channels is supported
            RC_ENERGYCHANNELFORBILLING = 5,	// Some energy channels defined for all the parameter under energy channel tab.
            RC_LOADSURVEYMAXIMUMCHANNEL = 6,	//Maximum of only 5 instantaneous parameters is supported
            RC_BILLING_MAXIMUMDATES = 7,		// It is allowed to configure only 6 billing date and time 
            RC_BILLING_DUPLICATEDATE = 8,		// Duplicate Dates Are Not Allowed 
            RC_BILLING_DOWANDAPPLYNOTVAILD = 9,//What day of week column and apply column in the billingdate grid must be filled
            RC_DST_MAXIMUMDATES = 10,		   // It is allowed to configure only of 1 to 5 DST DATES. 
            RC_DST_DUPLICATEDATE = 11,		   // Duplicate Dates Are Not Allowed 
            RC_ENERGYSNAPCHANNELMAX = 12,		// Maximum of only 10 channels is supported 
            RC_STODMDREGISTERMAX = 13,		// Maximum of only 10 channels is supported
            RC_STODRATEREGISTERMAX = 14,		// Maximum of only 5 channels is supported
            RC_STODSEASONMAX = 15,			// Maximum of only 3 channels is supported
            RC_STODSWITCHINGTIMEZONEMAX = 16,	//Maximum of only 6 channels is supported
            RC_STODSEASONDUPLICATEDATE = 17,	//Duplicate dates are not allowed
            RC_STODDAYTYPESTARTTIMESMALLER = 18,								//The start time of current row must be greater than the start time of the previous row
            RC_STODDUPLICATESWITCHINGTIME = 19,								//Duplicate switching time not allowed for the same day type 
            RC_STODSELECTVALIDSTARTTIME = 20,								//Please fill the START time column
            RC_MINPRIMARYCHNRATEREGISTER = 21,								//Primary channels must be selected for rate register energy channel
            RC_MINPRIMARYCHNMDREGISTER = 22,									//Primary channels must be selected for maximum demand register energy channel
            RC_DISPLAYAUTOPLUSMANUALMAX = 23,									//Maximum of 30 display parameters only can be configured in the Display section 
            RC_DISPLAYAUTONOTSELECTED = 24,									//At least one auto display parameter should be selected
            RC_DISPLAYMANUALNOTSELECTED = 25,									//At least one manual display parameter should be selected
            RC_DISPLAYPAGESEPARATORNOTINSEQUENCE = 26,						//Please make sure that the automatic parameters are selected before page separator
            RC_DISPLAYNODISPLAYSELECTED = 27,									//At least one display parameter should be selected
            RC_EVENTENABLENOEVENTSELECTED = 28,								//At least one event has to be selected to force write
            RC_PERSISTENTTIMENOTIMESELECTED = 29,								//At least one persistent time has to be selected to force write
            RC_DATACOMMNOFLAGSELECTED = 30,									//At least one Data communication flag has to be selected to force write
            RC_STODFIRSTDAYTYPE = 31,											//First day type must be selected as Day 0
            RC_STODNEWDAYTYPECUM = 32,										//You need to select any of the day type
            RC_EVERYYEARDIFF = 33,											//Selected dates are not matching day of weeks for respective years
            RC_OBJECTFILENOTFOUND = 34,										//Error in object file reading
            RC_HOLIDAYSAMEDAYDATENOTVALID = 35,								//All the dates should be same day of the week
            RC_INCOMPATIBLECLEM = 36,											//Incompatible clem selected
            /// <summary>
            /// Codes 100 and up form a separate block from the 0–36 range above, and 200 and up
            /// form another. Code 203 is not listed after 201.
            /// </summary>
            RC_OFLMINBILLDATES = 100,											//First entry in Billing date grid must be configured to "Midnight before 0000 hours" in accordance with Indian Electricity Grid Code
            RC_OFLMINHOLIDAYDATES = 101,										//First entry in Billing date grid must be configured to "Midnight before 0000 hours" in accordance with Indian Electricity Grid Code
            RC_OFLMINDSTDATES = 102,											//First entry in DST date grid must be configured to "Midnight before 0000 hours" in accordance with Indian Electricity Grid Code
            RC_OFLMININSTPARAM = 103,											//Minimum parameter V, I and kW must be selected in event enable
            RC_OFLMININSURVEYCHANNEL = 104,									//Minimum one energy channel, V, I, kW must be selected in load survey in accordance with Indian Electricity Grid Code 
            RC_OFLMINSNAPPARAM = 105,											//At least Phase Wise kWh must be selected to generate the bill snap in accordance with Indian Electricity Grid Code 
            RC_OFLENERGYSEL = 106,											//Minimum one energy parameter must be selected in energy channel in accordance with Indian Electricity Grid Code 
            RC_OFLMINSEASONDATES = 107,										//First entry in Season date grid must be configured to "Midnight before 0000 hours" in accordance with Indian Electricity Grid Code
            RC_OFLMINIODEFINITION = 108,                                      //Only one energy channel use individual energy channel based pulsing option in IO title Energy channel base selection is available
            RC_OFLFACTORYCLEMFILEPATH = 109,			//Factory Clem file location not exists
            RC_OFLSCALINGNOTCONFIGURED = 110,			//At Least one Scaling has to be configured
            RC_FACTLIMITINVALID = 111,			//Value should be between the limit values
            RC_FACTLIMITMAX = 112,					//Value should be less than the maximum limit value
            RC_FACTLIMITMIN = 113,					//Value should be greater than the minimum limit value
            RC_FACTRESERROR = 114,					//ERROR in Resolution Generation file loading
            RC_DISPLAYGROUPCONTAINMAXDATA = 115,	//Invalid Data id, please recheck the display setting
            RC_STODDAYTYPESNOTCONFIGURED = 116,	//Configure the Day type 
            RC_SCALINGVOLTAGEPRIMARY = 117,			//Voltage primary must be grater than voltage secondary 
            RC_SCALINGVOLTAGEPRIMARYLIMIT = 118,   	//Voltage Primary value limit error 
            RC_SCALINGCURRENTPRIMARY = 119,			//Max current must be greater than basic current 
            RC_SCALINGCURRENTPRIMARYLIMIT = 120,	//Max current less than primary limit 
            RC_SCALINGCURRENTBASIC = 121,				//Basic current must be greater than 0.1 and less than or equal max current
            RC_SCALINGCURRENTBASICLIMIT = 122,		//Basic current value limit error 
            RC_SCALINGCURRENTMAX = 123,				//Max current must be greater than basic current 
            RC_SCALINGCURRENTMAXLIMIT = 124, 			//Max current value limit error
            RC_SCALINGCURRENTMAXLTCURBASIC = 125,		//Max Current cannot be greater than 0.1 in Basic Current and Max Current is less than 20(Resolution)
            RC_STODSEASONDAYTYPENOTCONFIGURED = 126,	//Configure the Season and Day type 
            RC_SCALINGVOLTAGELSTHANSECONDARY = 127,
            RC_SCALINGPRMCURRENTMAXLTSECCURRENT = 128,
            RC_PDFFILEALREADYOPENED = 129,
            RC_INVALIDFILESELECTED = 130,
            RC_IODDUPLICATEIODEFINITION = 131,//Duplicate IO Definition Exists!
            RC_OFLIOMINCONFIGERROR = 132, //Facilities in accordance with Indian Electricity Grid Code: Pulse ASAP Inputs must be configured in the IO definition screen
            RC_IONOREGSELECTED = 133,// IO Definition_must have atleast one register registration
            RC_HOLIDAY_NOTVALIDFOREVERYMNTH = 200,           //Monthly extensions not supported for overall max datecount
            RC_HOLIDAY_EXCEEDLIMIT = 201,						//Holiday date count exceeds the limit
            /// <summary>
            /// 202 is not assigned; codes jump from 201 to 203.
            /// </summary>
            RC_BILLING_NOTVALIDFOREVERYMNTH = 203,			//Monthly extensions not supported for overall max datecount
            RC_BILLING_EXCEEDLIMIT = 204,						//Billing date count exceeds the limit 
            RC_BILLING_NOTVALIDFOREVERYYEAR = 205,			//Yearly extension allowed only once per date
            RC_HOLIDAY_NOTVALIDFOREVERYYEAR = 206,           //Yearly extension allowed only once per date
            RC_HOLIDAYDAYTYPECONFIGURED = 207,				//Invalid entry in holiday dates. Please remove day types entry in holiday dates screen and re-enquire from PNC plugin to load the configuration again.
            RC_PowerQuality_OCCURENCERESTORATION = 208,		//Restoration limit must be less than or equal to 97.76% of occurrence limit
            RC_SCALINGCALCULATEDVOLTAGEVALUE = 209,            			//Scaling should be less than the primary/secondary voltage converter limit values
            RC_PowerQuality_RESTORATIONOCCURENCE = 210,                    //Occurrence limit must be greater than or equal to 102.31% of restoration limit      
            /// <summary>
            /// Members from here on carry no explicit number and continue from 211.
            /// RC_LOGGER_DUPLICATEPARAM is 212, RC_IONOALARMSELECTED is 213 and so on, so inserting
            /// or removing a member here renumbers every later code.
            /// </summary>
            RC_NOTVALIDFOREVERYYEAR = 211,                                     //Yearly extension allowed only once per date

 							//Logger Validation & Messages
            RC_LOGGER_DUPLICATEPARAM,							//The energy is already seleceted as a load survey parameter
            RC_IONOALARMSELECTED,								//_Atleast one alarm has to be selected. 
	
	
							//APEX 100 Validation & Messages
					
            RC_CONFIGNAMEINVALID,
            RC_IONOVALUESELECTED,								//Atleast one value has to be selected for the output digital I/O
            RC_IO_HISTORICALPRD_MINMAXLIMIT,					//Historical period integration cannot be less than min.
            RC_IO_PLSINPT_OFFSETLIMIT,							//Pulse inout offset cannot be greater than max.		
            RC_IO_PLSINPT_WEIGHTLIMIT,							//Please enter weight between 1 and MaxWeight
            RC_STOD_TIMEINTERVALSMALLER,						//Time interval difference not matching with differnet
            RC_SCALINGCURRENTBASICLIMIT_5,						//Consider for 5 amps variant
										
	
             RC_DST_STARTDATESMALLER,							//End date must be greater than Start date
             RC_DST_OVERLAPPED,									//Overlapping Dates are not allowed
            RC_DISPLAY_CONFIGPAGEPASSWRD,                       //0 - 4 	Enter the numbers between 0 - 4 only in configuration page Password field, OR 
                                                                //Do not populate the contents in Configuration page Password field.
            RC_IO_HISTORICALPRD_MINSMALLERMAX,					//Min value must be less than its Max value.
            RC_DST_STARTEND_MONTHNOTSAME,
            RC_SCALING_COMPENSATIONINVALID,						// Invalid Compensation
            RC_GCOMMSPHYSICALIDLIMIT,							//"Valid range of Physical ID is 1-65535" and mysimpleid should be less than or equal to 99999 and should be greater than 0.
            RC_GCOMMSMODBUSIDLIMIT,								// Enter a number between 1 and 255 - SlaveID
            RC_GCOMMSMODBUSMODEMAX2,							// Accepted only for ComPort A type
            RC_DST_CURRENTYEAR,
	        RC_IO_ENERGYPULSE_SAMEHZVALUE,                      //High-speed Energy Pulses has to be higher than other energy pulses
            RC_DST_ONEYEARDIFFERENCE,
            RC_FACTMAXMIN_POWERQUALITY,
            RC_DATE_NOTVALIDFORSELECTEDYEAR,                    //Selected date is not valid for this year.
            RC_CONFIGNAMEMAXLIMIT,                              //Configuration Name should be more than 1 and less than 20.
                                                                //Enter the valid values for Configuration name.
            RC_FACT_TARIFFLENGTH_EXCEED,                        //Tariffid length should be less than 6
            RC_IO_MULTIPLIER_NOTSUPPORTED_PULSELENGTH,
            RC_VALUE_REQUIRED,
            RC_DELAY_MAX60,
            RC_DELAY_MIN,
            RC_SELECT_CONDITION,
            RC_ALARM_OUTPUT_PIN_PARTIALLY_DEFINED_IO,
            RC_ALARM_OUTPUT_PIN_PARTIALLY_DEFINED_EVENT,
            RC_SCALING_SECONDARYVOLTAGE_GREATER_THAN_DEFINED_VALUE,
            RC_SCALING_SECONDARYVOLTAGE_LESS_THAN_DEFINED_VALUE,
            RC_SCALING_ONLY_NUMBERS_ALLOWED,
            RC_ALARM_LED_PINS_NOT_DEFINED_IO,
            RC_ALARM_LED_PIN1_NOT_DEFINED_IO,
            RC_ALARM_LED_PIN2_NOT_DEFINED_IO,
            RC_ALARM_LED_PINS_NOT_DEFINED_EVENT,
            RC_ALARM_LED_PIN1_NOT_DEFINED_EVENT,
            RC_ALARM_LED_PIN2_NOT_DEFINED_EVENT,
            RC_ALARM_OUTPUT_PIN_ALREADY_DEFINED,
            RC_LOAD_SURVERY_ONLY_STATUS_FLAG_CHECKED,
            RC_ALARM_OUTPUT_PIN_MULTIPLE_NOT_SUPPORTED,
            RC_ALARM_OUTPUT_PIN_MULTIPLE_NOT_SAME,
            RC_EVENT_ALARM_PARAMETER_NOT_CONFIGURE,
            RC_EVENT_ALARMOUTPUT_PARAMETER_NOT_CONFIGURE,
            RC_FACTLIMITMIN_22DAYS,
            RC_MODBUSFAVORITE_INVALID_REGISTERLENGTH,
            RC_MODBUSFAVORITE_REGISTERLENGTH_EXCEEDED,
            RC_MODBUSFAVORITE_REGISTERLENGTH_EXCEEDED_GROUP_ENDADDRESS,
            RC_IEC61850_INVALID_IP,
            RC_IEC61850_FILEREQUIRED_FOR_UPGRADE,
            RC_IEC61850_INVALID_UTC_OFFSET,
            RC_IEC61850_INVALID_TIME_SYNC,
            RC_SCALING_ENERGYREGISTER_BUCKETLIMIT,
            RC_SCALING_ENERGYREGISTER_ROLlOVER,
            RC_IO_PULSEWEIGHTR_INVALID,
            RC_IO_PULSEWEIGHT_NOTSUPPORTED,
            RC_SUMMATOR_FEEDERSERIALNO,
            RC_SUMMATOR_MAXFEEDERLIMIT,
            RC_SUMMATOR_FEEDERMANDATE,
            RC_SUMMATOR_FACDIFFERENCE,
            RC_ENERGYDEFINITION_MDCLIMIT_INVALID,
            RC_SUMMATOR_FEEDERSERIAL_MINLIMIT,
            RC_GCOMM_WRONGEMAIL_ADDRESS,
            RC_GCOMM_WRONGPHONE_NUMBER,
            RC_EN50160_WRONGHARMONIC_NUMBER,
            RC_SCALINGVOLTAGEPRIMARYLIMITProQ,
            RC_SCALING_SECONDARYVOLTAGE_LEFT_BLANK,
            RC_EN50160_REPORTLIMIT,
            RC_EN50160_REPORTDAYTYPE,
            RC_PQEVENT_NOEVENT,
            RC_PQEVENT_NOCHANNEL_SELECT,
            RS_INVALID_IPADDRESS,
            RS_CTVTScaling_MINIMUM2ROWS_REQUIRED,
            RC_IO_ENERGYPULSING_OUTOFLIMIT,
	        RC_METROLOGY_INVALID__CONFIGURATION,
						
							//IEEE519
            RC_IEEE519_ISC_OUTOFLIMIT,
            RC_IEEE519_IL_OUTOFLIMIT,
            RC_IEEE519_SelectWeekDay,
            RC_Action_FWRECUST_PasswReterival_Fail
        }
        #endregion


        #region Configuration SECTIONS

        /// <summary>
        /// The numbers are fixed section identifiers and are not in declaration order. A section is
        /// found by value, so a new entry needs a value no other member uses. The compiler accepts
        /// duplicate enum values without warning.
        /// </summary>
        public enum SectionNames
        {
            HEADERDATA = 0,
            METROLOGICALLED = 17,
            CONFIGURATIONNAME = 1,
            MIDNIGHTSNAP = 33,
            LOADSURVEY = 10,
            GCOMMS = 14,
            EVENTENABLE = 36,
            PERSISTENTTIME = 30,
            HOLIDAYDATES = 4,
            DATACOMMUNICATION = 13,
            TIMEADJUSTMENT = 18,
            DSTDATES = 6,
            BILLDATES = 5,
            STOD = 3,
            ENERGYCHANNEL = 2,
            IODEFINITION = 7,
            SCALINGINFO = 11,
            DISPLAY = 9,
            FACTORYMODE = 100,
            FACTORYLIMITS = 101,
            VARSECTION = 34,
            BUTTON = 8,
            PowerQuality = 12,
            DISPLAY4Byte = 40,
            MODBUSFAVORITE = 41,
            IEC61850 = 42,
            PowerQualityEvent = 43,
            FactoryConfiguration = 126,
            PowerQualityEN50160 = 45,
            SUMMATOR = 47,
            IEEE519 = 46
        }
        
        /// <summary>
        /// Values count up implicitly from MISCELLANEOUS = 1, so FactoryConfiguration is 23.
        /// IEEE519 takes 24 and MODBUSFAVORITE takes 30 explicitly. A member added after
        /// FactoryConfiguration without a number would also get 24 and compare equal to IEEE519.
        /// </summary>
        public enum LogicalSectionOrder
        {
            MISCELLANEOUS = 1,
            MIDNIGHTSNAP,
            LOADSURVEY,
            GCOMMS,
            EVENTS,
            TARIFFRATEMD,
            Billing,
            TIME,
            IODEFINITION,
            SCALINGINFO,
            DISPLAY,
            CONFNAME,
            BUTTON,
            DATACOMMUNICATION,
            ENERGYCHANNEL,
            PERSISTENCETIME,
            PowerQuality,
            DSTDATE,
            IEC61850,
            SUMMATOR,
            PowerQualityEvent,
            ComplianceReport,
            FactoryConfiguration,
            /// <summary>
            /// Explicit values; the implicit run before this stops at 23.
            /// </summary>
            MODBUSFAVORITE = 30,
            IEEE519 = 24,
        }

        public enum SUBSECTIONNUMBER
        {
            SubSection1 = 1,
            SubSection2 = 2,
            SubSection3 = 3,
            SubSection4 = 4,
            SubSection5 = 5,
            SubSection6 = 6,
            SubSection7 = 7,
            SubSection8 = 8,
        }

        public enum SUBSECTIONOPTIONS
        {
            Option1 = 1,
            Option2 = 2,
            Option3 = 3,
            Option4 = 4,
            Option5 = 5,
            Option6 = 6,
            Option7 = 7,
            Option8 = 8,
        }

        #endregion

        #region CONFIGURATION MISCELLANEOUS FLAGS

        /// <summary>
        /// Option numbers are shared across the option enums in this region, which together form
        /// one numbering. The same number can appear in two enums, for example 157 here and in
        /// LOADSURVEYOPTIONS, or 153 in IODEFINITION and DisplayDataOptions. An option is therefore
        /// identified by its enum plus its value, not by the integer alone.
        /// </summary>
        public enum METROLOGICALLEDOPTIONS
        {
            LED1SUPPORT = 1,
            LED2SUPPORT = 2,
            FLASHINGSUPPORT = 3,
            METERCONSTANTOPTION = 141,
            USEMETERCONSTANTINOFFLINEFILE = 157
        }

        public enum CONFIGURATIONNAMEOPTIONS
        {
            INTERNALNAME = 4
        }

        public enum MIDNIGHTSNAPOPTIONS
        {
            SNAPHEADER = 5,
            SNAPTIME = 6,
            SNAPHEADEREXTENDEDBITMASK = 144,
            SNAPHEADEREXTENDEDBITMASK_APEX150 = 182
        }

        public enum LOADSURVEYOPTIONS
        {
            SIPINTERVAL = 7,
            SURVEYCHN = 8, 
            SSP = 9,
            EBITMASK = 10,
            INSTPARAM = 11,
            NONELECTRICALPARAM = 12,
            /// <summary>
            /// MaxLSDay sits among option numbers but names a limit of 90. It is used by value, so
            /// it must not be renumbered to fit the sequence.
            /// </summary>
            MaxLSDay = 90,
            INSTPARAMLOGGER1 = 100,
            INSTPARAMLOGGER2 = 101,
            NONELECPARAMLOGGER2 = 102,
            INDVHARMONICSLOGGER1 = 103,
            INDVHARMONICSLOGGER2 = 104,
            SIPBELOW5MINSUPPORTED = 129,
            CUMULATIVEENERGYFORLOOGER2 = 134,
            CUMULATIVEENERGYFORLOOGER1 = 139,
            ALLPARAMETERSFORCUMULATIVELOGGER2 = 140,
            EXTENDEDENERGYBITMASK = 142,
            HIGHRESOLUTIONSUPPORT = 148,
            DATACOMPRESSIONSUPPORT = 150,
            DATACOMPRESISIONBACKENDONLY = 156,
            CUMULATIVEENERGYSUPPORTED = 157,
            PARAMETERDAYSLOGGER1 = 179,
            PARAMETERDAYSLOGGER2 = 180

        }

        public enum EVTENABLEOPTIONS
        {
            SUBSEC1HEADER = 21,
            SUBSEC2HEADER = 22
        }

        public enum PTIMEOPTIONS
        {
            PTIME_BITMSK_SS1 = 23, 
            PTIME_PTYPE_SS1 = 24,
            PTIME_ALARM_EVT_SS1 = 25,
            PTIME_OCCURRENCE_SS2 = 26,
            PTIME_RESTORATION_SS2 = 27
        }
        public enum HOLIDAYOPTIONS
        {
            HOLIDAY_DT_SS1 = 28, 
            HOLIDAY_DOW_SS1 = 29,
            HOLIDAY_APPLY_SS1 = 30
        }

        public enum DATACOMMOPTIONS
        {
            FLAGS = 31, 
            MAXNOBILSET = 32, 
            LOCKOUTPERIOD = 120
        }

        public enum TIMEADJUSTMENT
        {
            TIMECHANGEAMOUNT = 33, 
            CRYSTLCONTROPT = 34,
            TIMESETATLEVEL1OPT = 147
        }

        public enum BILLDATEOPTIONS
        {
            BILLDATE = 41, 
            BILLDOW = 42,
            BILLTIME = 137
        }

        public enum DSTDATEOPTIONS
        {
            DSTDATE = 38, 
            BASETIME = 39, 
            OFFSETTIME = 40,
            DSTEVERYYEAR = 121,
            DSTDISABLE = 122,
            DSTLOGGEREVENT =133
        }

        public enum STODOPTIONS
        {
            DIPPeriod = 43, 
            STODOFFSET = 44, 
            Primary_Chn_Rate = 45,
            Primary_Chn_MD = 46, 
            Secondary_Chn_Rate = 47, 
            Secondary_Chn_MD = 48,
            SnapShot_logging = 49,
            TODSS2SeasonDate = 50, 
            TODSS2SeasonDOW = 51, 
            TODSS3DayType = 52,
            TODSS4StartIndex = 53, 
            TODSS5Time = 54, 
            TODSS5Rate = 55, 
            TODSS5MD = 56,
            TODSS6MD = 57,
			TODDSPPERIOD = 88
        }

        public enum IODEFINITION
        {
            MDREGCHANGES = 62, 
            RATEREGCHANGES = 63, 
            BILLINGACTION = 64, 
            DIPSTART = 65,
            TMSYNCSYPULSEOUTPUT = 66,
            TMSYNCOUPUTPULSE = 67,
            TMSYNCPULSEINPUT = 68,
            TMSYNCINPUTPULSE = 69,
            STODSWITCHING = 70,
            RATEREGCNTRL = 71,
            ALARMOUTPUT = 72,
            SIPSTART = 73, 
            ANYPHASEPTMISS =74,
            VOLTAGEUNBALANCE = 75, 
            CURRENTIMBALANCE = 76,
            MULTIPLEALARMOUTPUTSUPPORTED = 130,
            MULTIPLEALARMMULTIPLEOPSUPPORTED = 132,
            HIGHRESOLUTIONPSUPPORTED = 153,
            NOIOWITHDISABLEDSUPPORTED = 159
        }

        public enum SCALINGINFOOPTIONS
        {
            SCALING = 77, 
            LINEARADJUST = 78, 
            NONLINEARADJUST = 79,
            TRANSFORMERCOMPENSATION = 118,
            LINEARNONLINEARCORRECTION = 123,
            IMAXBASICRESOLUTION = 131,
            ENERGYREGISTEROPTION = 138,
            OPENVOLTAGERANGEOPTION = 146,
            DIONEOPTION = 151,
            LV4ForApex150 = 160,
            ScalingNONLINEARCTADJUSTProQ = 177,
            ScalingNONLINEARVTADJUSTProQ = 178
        }

        /// <summary>
        /// Two parallel sets. The _Display_SS1 members use option numbers for the display section,
        /// and the _Display4Byte_SS1 members use a separate range for the DISPLAY4Byte section
        /// (SectionNames 40). Code that reads one layout uses the matching set.
        /// </summary>
        public enum DisplayDataOptions
        {
            NormalTimeOut_Display_SS1 = 80,
            AutoTimeOut_Display_SS1 = 81,
            DisplayOffTimeOut_Display_SS1 = 82,
            StartAutoScolling_Display_SS1 = 83,
            FirstManParamIndex_Display_SS1 = 84,
            DisplayOBISCode_Display_SS1 = 89,
            DisplayImportExportSign_Display_SS1 = 99,
            DisplayRisingDemandTime_Display_SS1 = 153,
            DisplayLanguage_Display_SS1 = 175,
            ConfigurationPagePassword_Display_SS1 = 176,
            DisplayRisingDemandTime_Display4Byte_SS1 = 105,
            NormalTimeOut_Display4Byte_SS1 = 106,
            AutoTimeOut_Display4Byte_SS1 = 107,
            DisplayOffTimeOut_Display4Byte_SS1 = 108,
            StartAutoScolling_Display4Byte_SS1 = 109,
            FirstManParamIndex_Display4Byte_SS1 = 110,
            DisplayOBISCode_Display4Byte_SS1 = 111,
            DisplayImportExportSign_Display4Byte_SS1 = 112,
            DisplayLanguage_Display4Byte_SS1 = 116,
            ConfigurationPagePassword_Display4Byte_SS1 = 117,
            DisplayDateFormat_Display4Byte_SS1 = 125
        }

        public enum IEC61850OPTIONS
        {
            FIRMWAREUPDATE = 135, 
            UPDATECIDFILE = 136
        }

        public enum ENERGYDEFOPTIONS
        {
            ENERGYCHN = 35, 
            ACTIVEENENERGYQUAD = 36, 
            APPARENTENERGYQUAD = 37,
            NETACTIVEENENERGYQUAD = 124,
            NETREACTIVEHIGHENERGY = 126,
            APPARENTENERGYEXPORT = 127,
            ENERGYBILLINGEXTENDEDBITMASK = 143,
            ENERGYBILLINGSELECTIONDISABLED = 149,
            MDCCONFIGURATION = 158,
            NETREACTIVEENENERGYQUAD = 181,
            NETREACTIVELOWENERGY = 183
        }

        public enum ENERGYLIMITTYPE
        {
            Reactive_High_Voltage_Limit = 1,
            Reactive_Low_Voltage_Limit = 2,
            Low_Voltage_Limit = 3,
            Hysteresis = 4,
            Zero_Voltage_Limit = 5
        }

        
        /// <summary>
        /// Limit identifiers run from 1 to 80 with no gaps. A new limit gets the next number, 81,
        /// at the end.
        /// </summary>
        public enum LIMITSDEFINITION
        {
            STODDAYTYPE = 1, 
            STODRATEREGISTER = 2,
            STODMDREGISTER = 3,
            STODEnergyChannel_RateRegister = 4,
            STODEnergyChannel_MDRegister = 5,
            IOInputPort = 6, 
            IOOutputPort = 7, 
            LSEnergyChannel = 8,
            LSInstantaneousParameter = 9,
            EnergyDefChannelDef  = 10,
            MidnightSnapEnergyParam = 11,
            EventEnableEventName = 12,
            HolidayDatesDayType = 13,
            HolidayDatesNoOfDates = 14,
            BillingDatesNoOfDates = 15, 
            DSTDatesNoOfDates = 16, 
            PersistentTimeEvent = 17,
            EnergyDefChannelforBilling = 18,
            STODMaxSeason = 19, 
            STODMaxSwitchingTimeZone = 20,
            DisplayNormalTimeOutMax = 21,
            DisplayNormalTimeInterval = 22, 
            DisplayAutoScrollTimeOutMax = 23,
            DisplayAutoScrollTimeOutIn = 24,
            DisplayOffTimeOutMax = 25,
            DisplayOffTimeOutInterval = 26,
            FMLSDaysMax = 27, 
            FMMidnightEnergyDaysMax = 28,
            FMDailySnapLogTimeMax = 29, 
            FMDailySnapLogTimeIntervalMax = 30,
            FMVoltageLimitReactiveHMax = 31, 
            FMVoltageLimitReactiveHInterval = 32,
            FMVoltageLimitReactiveLMax = 33, 
            FMVoltageLimitReactiveLInterval = 34,
            FMVoltageLimitReactiveHLMax = 35,
            FMVoltageLimitReactiveHLInterval = 36,
            DisplayPageSeparator = 37, 
            PageSeparatorLength = 38,
            DisplaysMaxAutoPlusManual = 39,
            TimeAdjustmentLimit = 40,
            PTMISSVoltageLimitOccurrence = 41,
            PTMISSVoltageLimitRestoration = 42,
            PTMISSLineCurrentLimitOccurrence = 43,
            PTIMELIMIT=44,
            SURVEYSAMPLINGMAX = 45,
            DEMANDSAMPLINGMAX = 46,
            MAXIOOUTPUTPIN = 47,
            MAXIOINPUTPIN = 48,
            MAXMIDNIGHTSNAPSHOTTIME = 49,
            MIDNIGHTSNAPSHOTTIMEINTERVAL = 50,
            MAXIOCONFIGURABLEPIN = 51,
            MINLSPARAMETERS = 52,
            IOPULSEWEIGHTLIMIT = 53,
            IOPULSEOFFSETLIMIT = 54,
            GENCOMMMODBUSIDLIMIT = 55,
            GENCOMMPHYSICALIDLIMIT = 56,
            GENCOMMBATTERYMODEDISABLE = 57,
            DATACOMMSLOCKOUTHOURSLIMIT = 58,
            DATACOMMSLOCKOUTDAYSLIMIT = 59,
            HARMONICSLIMIT = 60,
            PowerQualtiySectionSize = 61,
            SNTPTIMESYNCLIMIT = 62,
            SNTPUTCOFFSETLIMIT = 63,
            ENERGYREGISTERDECIMALLIMIT = 64,
            ENERGYREGISTERBUCKETLIMIT = 65,
            ENERGYREGISTERROLLOVERLIMIT = 66,
            SUMMATORCONFIGFEEDERLIMIT = 67,
            ENERGYCHANNELMDCLIMIT = 68,
            MaxPowerQualtiyWaveformCycle = 69,
            MaxPowerQualtiyRMSCycle = 70,
            INTERHARMONICSLIMIT = 71,
            MaxFrequencyEN50160 = 72,
            MaxSupplyVoltageEN50160 = 73,
            MaxFlickerEN50160 = 74,
            MaxVoltageUnbalanceEN50160 = 75,
            MaxMainSignalingEN50160 = 76,
            MaxHarmonicVoltageEN50160 = 77,
            MainSignalVoltageChannels = 78,
            ISC_LIMIT = 79,
            IL_LIMIT = 80
        }

        /// <summary>
        /// Values 0–6 are fixed. OUTPUTNO and INPUTNO are distinct from OUTPUT and INPUT.
        /// </summary>
        public enum IODefinitionType
        {
            INPUT = 0,
            OUTPUT = 1,
            ENERGYCHANNEL = 2,
            MULTIPLIER = 3,
            OUTPUTNO = 4,
            INPUTNO = 5,
            PERIODS = 6
        }
        public enum IOSUBSECTION1FunctionCode
        {
            SIPStart = 1,
            MDRegLongPulse = 2,
            RateRegLongPulse = 3,
            BillingActionLongPulse = 4,
            DIPStart = 5,
            RemoteControl = 6
        }

        /// <summary>
        /// Values 5 and 7 are not assigned.
        /// </summary>
        public enum IOFunctionCode
        {
            Header = 1,
            EnergyPulse = 2,
            MDRegister = 3,
            RateRegister = 4,
            AlarmOutPut = 6,
            HealthyCondn = 8,
            TimeSync = 9,
            AlarmLED = 10,
            HistoricalPeriod = 11,
            PulseInput = 12
        }

        /// <summary>
        /// Each value is the multiplier times 20, which keeps fractions integral. ONE10TH is 0.1 ×
        /// 20 = 2, ONEHALF is 0.5 × 20 = 10, FIVE is 5 × 20 = 100, and TEEN is 10 × 20 = 200. A new
        /// multiplier must follow the same scale.
        /// </summary>
        public enum IOMULTIPLIERS
        {
            ONE10TH = 2,
            ONE5TH = 4,
            ONE4TH = 5,
            ONEHALF = 10,
            ONE = 20,
            TWO = 40,
            FOUR = 80,
            FIVE = 100,
            TEEN = 200
        }

        public enum IOSOURCEVALUE
        {
            RPHASE = 0,
            YPHASE = 1,
            BPHASE = 2,
            AVGPHASE = 3,
            ALLPHASE = 4,
            FRWQHEALTHY = 5
        }
        
        /// <summary>
        /// ENERGYPULSE and TIMESYNC share value 1. Converting 1 back to a name or switching on it
        /// cannot tell them apart.
        /// </summary>
        public enum IoFunctions
        {
            SIP = 0,
            ENERGYPULSE = 1, 
            TIMESYNC = 1,
            ANYPHASEPT = 2,
            VUNBALANCE = 3,
            CIMBALNCE = 4,
            RPHASE = 5, 
            YPHASE = 6, 
            BPHASE = 7,
            AVGPHASE = 8, 
            ALLPHASE = 9,
            FREQHEALTHY = 10,
            LNGPLSMDREGCHNG = 11,
            LNGPLSRATEREGCHNG = 12,
            LNGPLSBILLACTN = 13,
            LNGPLSDIPSTRT = 14,
        }

        public enum PowerQuality
        {
            Voltage = 91,
            Current = 92,
            VoltageSag = 93,
            VoltageSwell = 94,
            VoltageInter = 95,
            VoltageUnbalance = 96
        }

        #endregion

        #region Configuration COMMUNICATION

        /// <summary>
        /// Only BAUDRTCHANNELA is numbered. The next seven members take 14 through 20 in order, so
        /// reordering them changes their option numbers.
        /// </summary>
        public enum GCOMMSOPTIONS
        {
            /// <summary>
            /// Implicitly BAUDRTCHANNELB = 14 … PROTCHANNELTCP2 = 20. Later members use explicit
            /// numbers above 100, so they do not collide with this run.
            /// </summary>
            BAUDRTCHANNELA = 13, BAUDRTCHANNELB, BAUDRTCHANNELC, PROTCHANNELA, PROTCHANNELB, PROTCHANNELC, PROTCHANNELTCP1, PROTCHANNELTCP2,
            METERRDNGBATTERYMODE = 119,
            HARDWARESECURITYOPT = 128,
            HWSECURITYCALLIBLEDOPT = 145,
            SNTPCONFIGURATIONOPT = 152,
            DUALSNTPCONFIGURATIONOPT = 155
        }
        public enum EthernetPortID
        {
            Eth0 = 0, Eth1
        }
        #endregion
        #region Configuration temporary

        public const string HashAddressIOType = "#04 0031";

        /// <summary>
        /// Values count up from 1. MeterType_DataID is 22, so inserting a member in the middle
        /// shifts every data id after it.
        /// </summary>
        public enum OBISCodeDataID
        {
            SERIAL_NO_DATA_ID = 1,
            ASSOC_LN_DATA_ID,
            CLEM_NAME_DATA_ID,
            CONFIG_ALL_PASSIVE_DATA_ID,
            CONFIG_ALL_ACTIVE_DATA_ID,
            LOGICAL_DEVICE_NAME,
            FREE_LICENSE_BIT,
            BILLING_HISTORY_COUNT,
            DLMS_PROTOCOL_VERSION,
            BILLING_PROFILE,
            BILLING_PROFILE_GLOBALPROFILE,
            Logger1_SIP_Interval,
            Logger2_SIP_Interval,
            FTP_61850_TIMEOUT,
            FTP_FIRMWARE_UPGRADE_TIMEOUT,
            FTP_DIAGNOSTICS_LOG_TIMEOUT,
            FTP_SSH_TIMEOUT,
            FTP_61850_PASSWORD,
            FTP_FIRMWARE_UPGRADE_PASSWORD,
            FTP_DIAGNOSTICS_LOG_PASSWORD,
            FTP_SSH_PASSWORD,
            MeterType_DataID,
            /// <summary>
            /// Names the DLMS connection controller reads. Where the controller method shows which
            /// object is read (GetMeterSerialNumber, GetLogicalDeviceName, GetDLMSProtocolVersion,
            /// GetAvailableBillingHistoryCount, GetLicenseTypeValue, GetMeterType,
            /// GetLoggerProfile_SIPInterval), the name takes that object's data id. The four
            /// FTP users take the FTP_* ids in the order of FTPUser.
            /// </summary>
            DLMS_DEVICEID = SERIAL_NO_DATA_ID,
            DLMS_DEVICE_MANUFACTURER = LOGICAL_DEVICE_NAME,
            DLMS_DEVICE_TYPE = DLMS_PROTOCOL_VERSION,
            DLMS_DATE_OF_MANUFACTURE = BILLING_HISTORY_COUNT,
            DLMS_LICENSE_TYPE = FREE_LICENSE_BIT,
            LTorHT = MeterType_DataID,
            LoadSurveyLogger1 = Logger1_SIP_Interval,
            LoadSurveyLogger2 = Logger2_SIP_Interval,
            CELLO_TIMEOUT = FTP_61850_TIMEOUT,
            DATA_FLASHER_TIMEOUT = FTP_FIRMWARE_UPGRADE_TIMEOUT,
            VISION_TIMEOUT = FTP_DIAGNOSTICS_LOG_TIMEOUT,
            GO2SEE_TIMEOUT = FTP_SSH_TIMEOUT,
            CELLO_PASSWORD = FTP_61850_PASSWORD,
            DATA_FLASHER_PASSWORD = FTP_FIRMWARE_UPGRADE_PASSWORD,
            VISION_PASSWORD = FTP_DIAGNOSTICS_LOG_PASSWORD,
            GO2SEE_PASSWORD = FTP_SSH_PASSWORD,
            /// <summary>
            /// Objects with no counterpart above take the next free data ids, 23 to 26.
            /// </summary>
            DLMS_HandShake = 23,
            DLMS_CONFIGURATION_PACKING_WITH_HEADER = 24,
            DLMS_BILLING_ORDER = 25,
            DLMS_BILLING_ORDER_HEX = 26
        }
        /// <summary>
        /// Implicit values: idle 0, get 1, set 2.
        /// </summary>
        public enum OperationMode
        {
            RC_IDLEMODE,
            RC_GETMODE,
            RC_SETMODE
        }
        /// <summary>
        /// The operations carry no explicit values; each is its position from 0. Adding a member
        /// anywhere but the end renumbers the rest, which matters wherever these are stored or
        /// compared as integers. The two names after the last operation are second names of the
        /// I/O definition operations.
        /// </summary>
        public enum OperationType
        {
            RC_METERCONNECTION,
            RC_SET_LED_CONFIGURATION,
            RC_GET_LED_CONFIGURATION,
            RC_SET_MIDNIGHTSNAP_CONFIGURATION,
            RC_GET_MIDNIGHTSNAP_CONFIGURATION,
            RC_SET_LOADSURVEY_CONFIGURATION,
            RC_GET_LOADSURVEY_CONFIGURATION,
            RC_SET_GCOMMS_CONFIGURATION,
            RC_GET_GCOMMS_CONFIGURATION,
            RC_SET_EVTENABLE_CONFIGURATION,
            RC_GET_EVTENABLE_CONFIGURATION,
            RC_SET_HOLIDAY_DST_STOD_CONFIGURATION,
            RC_GET_HOLIDAY_DST_STOD_CONFIGURATION,
            RC_SET_DATACOMM_ENERGY_BILLING_CONFIGURATION,
            RC_GET_DATACOMM_ENERGY_BILLING_CONFIGURATION,
            RC_SET_TIMEADJSTMNT_CONFIGURATION,
            RC_GET_TIMEADJSTMNT_CONFIGURATION,
            RC_SET_IODEFINITION_CONFIGURATION,
            RC_GET_IODEFINITION_CONFIGURATION,
            RC_SET_SCALINGINFO_CONFIGURATION,
            RC_GET_SCALINGINFO_CONFIGURATION,
            RC_SET_DISPLAY_CONFIGURATION,
            RC_GET_DISPLAY_CONFIGURATION,
            RC_GET_CONFIGNAME_CONFIGURATION,
            RC_SET_CONFIGNAME_CONFIGURATION,
            RC_SET_HOLIDAY_CONFIGURATION,
            RC_GET_HOLIDAY_CONFIGURATION,
            RC_SET_BUTTON_CONFIGURATION,
            RC_GET_BUTTON_CONFIGURATION,
            RC_GET_METERINFORMATION,
            RC_GET_ENERGY_CONFIGURATION,
            RC_SET_ENERGY_CONFIGURATION,
            RC_GET_BILLING_CONFIGURATION,
            RC_SET_BILLING_CONFIGURATION,
            RC_GET_DATACOMMUNICATION_CONFIGURATION,
            RC_SET_DATACOMMUNICATION_CONFIGURATION,
            RC_SET_PTIME_CONFIGURATION,
            RC_GET_PTIME_CONFIGURATION,
            RC_SET_PowerQuality_CONFIGURATION,
            RC_GET_PowerQuality_CONFIGURATION,
            RC_SET_STOD_CONFIGURATION,
            RC_GET_STOD_CONFIGURATION,
            RC_SET_DST_CONFIGURATION,
            RC_GET_DST_CONFIGURATION,
            RC_GET_ALL_CONFIGURATION,
            RC_GET_LOAD_CONFIGURATION,
            RC_GET_MODBUSFAVORITE_CONFIGURATION,
            RC_SET_MODBUSFAVORITE_CONFIGURATION,
            RC_GET_IEC61850_CONFIGURATION,
            RC_SET_IEC61850_CONFIGURATION,
            RC_UPLOAD_FIRMWAREFILE,
            RC_GENERATE_CIDFILE,
            RC_OPEN_CIDFILE,
            RC_GET_SUMMATOR_CONFIGURATION,
            RC_SET_SUMMATOR_CONFIGURATION,
            RC_GET_PowerQualityEvent_CONFIGURATION,
            RC_SET_PowerQualityEvent_CONFIGURATION,
            RC_GET_EN50160_CONFIGURATION,
            RC_SET_EN50160_CONFIGURATION,
            RC_Read_InstantaneousProfile,
            RC_Read_EnergyProfile,
            RC_Read_EventProfile,
            RC_BillingProfile,
            RC_LoadSurveyProfile,
            RC_UPLOAD_FIRMWARE_UPGRADE_InProgress,
            RC_ACTION_TIMESET,
            RC_ACTION_EthernetConfiguration,
            RC_ACTION_FTPDIAGNOSTICS_LOG,
            RC_ACTION_TRANSACTION, 
            RC_ACTION_FTPSSHPSW,
            RC_UPLOAD_FIRMWARE_UPGRADE_InProgress_OfflineMode,
            RC_GET_IEEE519_CONFIGURATION,
            RC_SET_IEEE519_CONFIGURATION,
            RC_ACTION_FWRECUSTOMIZATION,
            RC_ACTION_METER_UNLOCK,
            RC_ACTION_FWRECUSTOMIZATION_VALIDATING,
            /// <summary>
            /// The digital I/O screen reads and writes its section under these names and under
            /// the numbers 18 and 17, so they are the I/O definition operations.
            /// </summary>
            ReadConfiguration = RC_GET_IODEFINITION_CONFIGURATION,
            WriteConfiguration = RC_SET_IODEFINITION_CONFIGURATION
        }
        #endregion

        public enum MessageType
        {
            RC_INFORMATION,
            RC_ERROR
        }

        /// <summary>
        /// Values 26 and 27 are not assigned; FAIL_DIGITALIO_REQUIRED (25) is followed by
        /// FAIL_EVENT_REQUIRED (28).
        /// </summary>
        public enum StatusMessages
        {
            SUCCESS = 0,
            FAIL_GETCONFIGURATION_CMD = 1,
            FAIL_GETCONFIGURATION_BLOCKREAD = 2,
            FAIL_SETCONFIGURATION_CMD = 3,
            FAIL_SETCONFIGURATION_BLOCKREAD = 4,
            FAIL_BINARY_CMD = 5,
            FAIL_ASCII_CMD = 6,
            FAIL_INITIALIZE_COMPORT = 7,
            FAIL_CONNECTION_TO_METER = 8,
            FAIL_IOVARIANTMISMATCH = 9,
            FAIL_VERSIONMISMATCH = 10,
            FAIL_IOSECNOTSUPPORTED = 11,
            FAIL_INVALID_IPADDRESS = 12,
            FAIL_FREE_LICENSE_NOT_SUPPORTED = 13,
            FAIL_INVALID_PASSWORD_ENTERED = 14,
            FAIL_CONFIGURATIONID = 15,
            FAIL_COP5_INCORRECT_PASSWORD = 16,
            FAIL_PORT_ACCESS_DENIED = 17,
            FAIL_TRANSACTION_DENIED_INSUFFICIENT_ACCESS = 18,
            FAIL_PRECHECK_VALIDATION = 19,
            FAIL_GCOMMS_MODBUSMODEMAX2 = 20,
            FAIL_STOD_HOLIDAYS_REQUIRED = 21,
            FAIL_IO_MULTIPLIER_NOTSUPPORTED_PULSELENGTH = 22,
            FAIL_GCOMMS_GCOMMSPHYSICALIDLIMIT = 23,
            FAIL_GCOMMS_GCOMMSMODBUSIDLIMIT = 24,
            FAIL_DIGITALIO_REQUIRED = 25,
            FAIL_EVENT_REQUIRED = 28,
            FAIL_ALARM_OUTPUT_FUNCTION_NOT_DEFINED_EVENT = 29,
            FAIL_ALARM_OUTPUT_FUNCTION_NOT_DEFINED_IO = 30,
            FAIL_ALARM_LED_FUNCTION_NOT_DEFINED_IO = 31,
            FAIL_ALARM_LED1_FUNCTION_NOT_DEFINED_IO = 32,
            FAIL_ALARM_LED2_FUNCTION_NOT_DEFINED_IO = 33,
            FAIL_ALARM_LED_FUNCTION_NOT_DEFINED_EVENT = 34,
            FAIL_ALARM_LED1_FUNCTION_NOT_DEFINED_EVENT = 35,
            FAIL_ALARM_LED2_FUNCTION_NOT_DEFINED_EVENT = 36,
            FAIL_VERSIONMISMATCH_WHILE_RECONNECTING = 37,
            FAIL_DIFFERENT_CLASS_WHILE_RECONNECTING = 38,
            FAIL_DIFFERENT_FAMILY_WHILE_RECONNECTING = 39,
            FAIL_LOAD_SURVEY_ONLY_STATUS_FLAG_CHECKED = 40,
            FAIL_ALARMLED_FUNCTION_NOT_DEFINED_IO = 41,
            FAIL_ALARMLED_FUNCTION_NOT_DEFINED_EVENT = 42,
            FAIL_INVALID_TARIFF_FILE = 43,
            FAIL_LOAD_CONFIGURATION = 44,
            FAIL_MODBUSFAVORITE = 45,
            FAIL_IEC61850_INVALID_UTCOFFSET = 46,
            FAIL_IEC61850_INVALID_IP = 47,
            FAIL_IEC61850_FILEREQUIRED_FOR_UPGRADE = 48,
            FAIL_IEC61850 = 49,
            FAIL_IEC61850_INVALID_TIMESYNC = 50,
            FAIL_IEC61850_SETCONFIGURATION = 51,
            FAIL_IEC61850_UNZIPFILEERROR = 52,
            FAIL_IEC61850_UPLOADFILEERROR = 53,
            FAIL_IEC61850_INVALIDFILE = 54,
            FAIL_IEC61850_IP_MANDATE = 55,
            FAIL_IEC61850_UPGRADE_BUSY = 56,
            FAIL_IEC61850_INVALID_SCLFILE = 57,
            FAIL_IEC61850_CONNECTION_ERROR = 58,
            FAIL_CID_IEDNAME_MANDATE = 59,
            FAIL_CID_CONFIGREV_MANDATE = 60,
            FAIL_CID_SAVEFILEERROR = 61,
            FAIL_CID_FILEMANDATORY = 62,
            FAIL_CID_DATASETNAME = 63,
            FAIL_CID_REPORTNAME = 64,
            FAIL_CID_REPORTID = 65,
            FAIL_CID_REPORTINTGPRD = 66,
            FAIL_CID_REPORTCONFREV = 67,
            FAIL_SCALING_ENERGYREGISTER_BUCKETLIMIT = 68,
            FAIL_SCALING_ENERGYREGISTER_ROLLOVER = 69,
            FAIL_IO_PULSEWEIGHT_INVALID = 70,
            FAIL_IO_PULSEWEIGHT_NOTSUPPORTED = 71,
            FAIL_IEC61850_PING_IPADDRESS_ERROR = 72,
            FAIL_SUMMATOR_FEEDERMANDATE = 73,
            FAIL_SUMMATOR_FEEDERLIMIT = 74,
            FAIL_SUMMATOR_FACDIFFERENCE = 75,
            FAIL_DIFFERENT_SUMMATIONTYPE_WHILE_RECONNECTING = 76,
            FAIL_EN50160_SETCONFIGURATION = 77,
            FAIL_POWERQUALITYEVENT_SETCONFIGURATION = 78,
            FAIL_PROFILE_READING = 79,
            FAIL_FirmwareUpgrade_IP_MANDATE = 80,
            FAIL_FirmwareUpgrade_INVALIDFILE = 81,
            FAIL_FirmwareUpgrade_UNZIPFILEERROR = 82,
            FAIL_FirmwareUpgrade_UPLOADFILEERROR = 83,
            FAIL_FirmwareUpgrade_CONNECTION_ERROR = 84,
            FAIL_FirmwareUpgrade_UPGRADE_BUSY = 85,
            FAIL_FirmwareUpgrade_FILEUNAVAILABLE = 86,
            FAIL_FirmwareUpgrade_LOWERVERSION = 87,
            FAIL_FirmwareUpgrade_EQUALVERSION = 88,
            FAIL_ETHERNET_INVALID_SUBNETMASK = 89,
            FAIL_FTP_DIAGNOSTIC_CONNECTION_ERROR = 90,
            FAIL_FTP_DIAGNOSTIC_FILEUNAVAILABLE = 91,
            FAIL_ACTION = 92,
            FAIL_METER_TEMPORARY_FAILURE = 93,
            FAIL_FirmwareUpgrade_MajorHigher = 94,
            FAIL_FirmwareUpgrade_MinorHigher = 95,
            FAIL_FirmwareUpgrade_RevisionLower = 96,
            FAIL_FirmwareUpgrade_BuildLower = 97,
            FAIL_FirmwareUpgrade_BuildEqual = 98,
            FAIL_FirmwareUpgrade_ReteriveFWVersion_BeforeUpload = 99,
            FAIL_IEEE519_SETCONFIGURATION = 100,
            FAIL_FW_RECUSTOMIZE = 101,
            FAIL_FW_RECUSTOMIZE_INVALID_FW_Image = 102,
            FAIL_FW_RECUSTOMIZE_INVALID_Tariff = 103,
            FAIL_FW_RECUSTOMIZE_UNZIPERROR = 104,
            FAIL_FW_RECUSTOMIZE_Pass_reterival = 105,
            FAIL_FW_RECUSTOMIZE_Unlock_Fail = 106,
            FAIL_FW_RECUSTOMIZE_TariffDownload_Unable = 107,
            FAIL_FW_RECUSTOMIZE_TimeSet_Unable = 108,
            FAIL_FW_RECUSTOMIZE_Lock_Unable = 109,
            FAIL_UnlockMeter_Pass_reterival = 110,
            FAIL_FW_RECUSTOMIZE_IOTError = 111,
            FAIL_FW_RECUSTOMIZE_OSVERError = 112,
            FAIL_FW_RECUSTOMIZE_PACT_Connection_Error = 113,
            FAIL_MeterUnlock_SO_MANDATE = 114,
            FAIL_MeterUnlock_LINENO_MANDATE = 115,
            FAIL_FW_RECUSTOMIZE_FWVersionNotMatching = 116,
            FAIL_FW_RECUSTOMIZE_RecustFail = 117,
            FAIL_Recust_Retry_Msg = 118,
            FAIL_FW_RECUSTOMIZE_Reboot = 119,
            FAIL_IEC61850_DISABLEINMETER = 120,
            FAIL_IOMETERVARIANTMISMATCH = 121
        }

        /// <summary>
        /// Numbers are help topic identifiers passed to the help system, so they must match the
        /// topic map. 127 is not assigned.
        /// </summary>
        public enum HelpContextID
        {
            About_ConfigView = 101,
            ConfigView_Menu_Bar = 102,
            Adding_a_Product_in_ConfigView = 103,
            Adding_a_Meter_in_ConfigView = 104,
            Prometer_100_Meter_Configuration = 105,
            Setting_Configuration_ID = 106,
            Measuring_Configuration = 107,
            Configuring_Calibration_LEDs = 108,
            Configuring_Communication_and_Security = 109,
            Configuring_Billing_Energy_Channels = 110,
            Configuring_Billing_Dates = 111,
            Configuring_TOU_and_Maximum_Demand = 112,
            Configuring_Special_Days = 113,
            Setting_Daylight_Saving_Time_DST = 114,
            Configuring_Loggers = 115,
            Configuring_Daily_Energy_Snapshot = 116,
            Configuring_Event = 117,
            Configuring_Display_Sequences = 118,
            Configuring_Digital_I_O_and_Alarms = 119,
            Configuring_Billing_Registers_and_Control = 120,
            Configuring_Clock_Adjustment_Limit = 121,
            Configuring_MD_Button_Control = 122,
            Printing_Configurations = 123,
            Saving_Opening_Downloading_Configurations = 124,
            Configuring_IEC_61850_parameters = 125,
            Configuring_Summator_Section = 126,
            Configuring_power_quality_events = 128,
            Configuring_power_quality_EN50160 = 129,
            Reading = 130,
            Reading_Instantaneous_Parameters = 131,
            Reading_Energy_Registers = 132,
            Reading_Events = 133,
            Reading_Billing_Registers = 134,
            Reading_Logger_Data = 135,
            Actions = 136,
            Reading_and_Setting_Meter_Time = 137,
            Configuring_Ethernet = 138,
            Upgrading_firmware = 139,
            Configuring_communication_settings = 140,
            Configuring_IEEE_519 = 141,
            Recustomising_meter = 142,
            Unlocking_meter = 143
        }

        #region ADDED FOR C-MCUBE

        public enum SummationType
        {
            Standard = 0,
            Arithmatic = 1,
            Differential = 2
        }

        public enum AlarmOutPutCode
        {
            AnyphasePTmiss = 1,
            VoltageUnbalance = 2,
            CurrentImbalance = 3,
            AuxiliarySupply = 4
        }

        /// <summary>
        /// FTP61850TimeOut and FTPDiagnosticsLogTimeOut share 60. ToString or Enum.GetName on that
        /// value returns one of the two names only.
        /// </summary>
        public enum FTPTimeOut
        {
            FTPDefaultTimeOut = 1,
            FTP61850TimeOut = 60,
            FTPFirmwareChangeTimeOut = 100,
            FTPDiagnosticsLogTimeOut = 60,
            FTPSSHTimeOut = 120
        }

        public enum FTPUser
        {
            FTP61850 = 0,
            FTPFirmwareChange = 1,
            FTPDiagnosticsLog = 2,
            FTPSSH = 3,
            /// <summary>
            /// The meter has these four FTP users only; the connection controller answers for the
            /// four names below and no others, so every name a screen passes is one of them. The
            /// order follows the FTP_* data ids (a guess); the screens' names follow the time-outs
            /// they set (60 for IEC 61850, 100 for firmware, 60 for diagnostics, SSH otherwise).
            /// </summary>
            Cello = FTP61850,
            Data_Flasher = FTPFirmwareChange,
            Vision = FTPDiagnosticsLog,
            Go2SEE = FTPSSH,
            FTP2 = FTP61850,
            ProMControl = FTPFirmwareChange,
            FTP_USER_ET = FTPDiagnosticsLog,
            SSHUser = FTPSSH,
            FTP_USER_FA = FTPSSH,
            AdminUser = FTPSSH,
            /// <summary>
            /// The ordinary user, which needs a different key level; none of the four above.
            /// </summary>
            Normal = 4
        }

        public enum IEC61850Actions
        {
            None = 0,
            Upgrade = 1,
            Rollback = 2
        }

        public enum MeterMode
        {
            PACT = 0, DLMS = 1, Modbus = 2
        }

        /// <summary>
        /// Starts at 0: HT3 is 0, HT4 is 1, LTCT is 2.
        /// </summary>
        public enum MeterType
        {
            mtHT3 = 0, 
            mtHT4 = 1, 
            mtLTCT = 2
        }

        /// <summary>
        /// The value is the last digit of the meter's protocol version string (parsed with
        /// Enum.Parse), so several names can stand for one digit.
        /// </summary>
        public enum DLMSProtocolVersion
        {
            BIS_DLMS = 2,
            IEC_DLMS = 4,
            Cop_1_v0 = 0,
            /// <summary>The last digit of "V3.1" (a guess).</summary>
            DLMS_V3_1_2014 = 1,
            Cop_1_v2 = 2,
            COSEM2 = 2,
            COSEM3 = 3
        }

        /// <summary>
        /// Selects the database schema: 0 for ConfigView, 1 for MCube.
        /// </summary>
        public enum DatabaseType
        {
            RC_CONFIGVIEW = 0,
            RC_MCUBE = 1
        }

        public enum CurrentSection
        {
            None = 0,
            DigitalIO = 1,
            Events = 2,
            PowerQualityEvent = 3,
            /// <summary>
            /// Further sections named by the model, the save screen and the controller; each has
            /// its own number. CurrentSectionInvalid is the cleared state.
            /// </summary>
            CurrentSectionInvalid = -1,
            Configuration = 4,
            CurrSec_Base = 5,
            CurrSec_Extended = 6,
            CurrSec_Instantaneous_Measurement = 7,
            LoadSurveySec = 8,
            InstSec = 9
        }

        #endregion

        #region DLMS configuration screens

        /// <summary>
        /// 0 means success for the meter operations the screens start; the controller returns 0
        /// when nothing went wrong.
        /// </summary>
        public const int SUCCESS = 0;
        public const int onSuccess = 0;

        /// <summary>
        /// Access levels asked of the controller before a write. Writing a section needs level 3
        /// (the general communication screen asks for 3, or 4 with hardware security unlocked).
        /// </summary>
        public enum AccessLevels
        {
            AccessLevel2 = 2,
            Write = 3
        }

        public const int ApplyIOsAccessLevel = (int)AccessLevels.Write;

        public enum MeterAccessLevel
        {
            LEVEL_1_GEN_CONFIG = 1
        }

        /// <summary>
        /// CfgEventAlarmsParameters is the section the event screen reads and writes; like the
        /// other screens it passes the logical section order number. The other members are the
        /// per-section statuses the write reports back, one number each.
        /// </summary>
        public enum ConfigurationSection
        {
            CfgEventAlarmsParameters = (int)LogicalSectionOrder.EVENTS,
            CfgLogicalDeviceName = 1001,
            CfgLimRecWindowSize = 1002,
            CfgOccurrenceLimitRecord = 1003,
            CfgRestorationLimitRecord = 1004,
            CfgFixedDigitalIOPins = 1005,
            CfgHarmonicThresholdDefinition = 1006,
            CfgThdHarmonicThresholdDefinition = 1007
        }

        /// <summary>
        /// The digital I/O screen reads and writes the I/O definition section (logical section 9,
        /// the number the I/O definition screen passes).
        /// </summary>
        public enum ConfigurationSectionBlock
        {
            IOs = (int)LogicalSectionOrder.IODEFINITION
        }

        /// <summary>
        /// Status codes shown through StatusMessageDescription. Success is 0; the port, access and
        /// write failures take the codes of the matching StatusMessages; the per-section write
        /// failures have no text there and take numbers of their own.
        /// </summary>
        public enum ErrorCodes
        {
            ResultOk = 0,
            MessageDialogSetSuccess = 0,
            MessageDialogPreSetFailed = (int)StatusMessages.FAIL_SETCONFIGURATION_CMD,
            MessageComPortBusy = (int)StatusMessages.FAIL_PORT_ACCESS_DENIED,
            MessageAccessLevelStatus = (int)StatusMessages.FAIL_TRANSACTION_DENIED_INSUFFICIENT_ACCESS,
            MessageSemNameStatus = 1001,
            MessageLimRecordWindow = 1002,
            MessageOccMoreQue = 1003,
            MessageOccMoreOneQue = 1004,
            MessageRestMoreQue = 1005,
            MessageRestMoreOneQue = 1006,
            MessageFixedIOStatus = 1007,
            MessageVoltageHarmonicStatus = 1008,
            MessageVoltageTHDStatus = 1009,
            MessageProblemInLoggingAlarm = 1010
        }

        /// <summary>
        /// Event code bits compared with the event list the database gives; the numbers are
        /// guesses and distinct within each enum.
        /// </summary>
        public enum DiagEventCode
        {
            FailureAvyling = 1,
            RestorationAvyling = 2,
            NeutralPhaseWiringMismatch = 3
        }

        public enum EventAlarmMajorCode
        {
            GeneralPhaseRMSLess = 1,
            GeneralVoltageRMSLess = 2
        }

        public enum GenericPrimeProfileBitNoInDiag
        {
            AmAvailability = 1
        }

        /// <summary>
        /// Returned from int methods, so plain int constants.
        /// </summary>
        public static class FUpdateSuccess_ErrCode
        {
            public const int SUCCESS = 0;
        }

        /// <summary>
        /// Results of the meter unlock steps; they are shown through StatusMessageDescription, so
        /// each takes the code of the matching StatusMessages text.
        /// </summary>
        public static class FactoryResetError_AppCode
        {
            public const int Success = 0;
            public const int Error = (int)StatusMessages.FAIL_ACTION;
            public const int InvalidSSHPassword = (int)StatusMessages.FAIL_UnlockMeter_Pass_reterival;
            public const int InvalidSONo = (int)StatusMessages.FAIL_MeterUnlock_SO_MANDATE;
            public const int InvalidLineNo = (int)StatusMessages.FAIL_MeterUnlock_LINENO_MANDATE;
        }

        /// <summary>
        /// Operation codes of the action screens, passed to OperationTypeDescription.
        /// </summary>
        public enum MeterOperationType
        {
            ETFTPLogFile = (int)OperationType.RC_ACTION_FTPDIAGNOSTICS_LOG,
            SSHPASSWORD = (int)OperationType.RC_ACTION_FTPSSHPSW
        }

        public enum OperationTypeDesc
        {
            SetProfileCapObject = (int)OperationType.RC_SET_EVTENABLE_CONFIGURATION,
            GetProfileCapObject = (int)OperationType.RC_GET_EVTENABLE_CONFIGURATION
        }

        /// <summary>
        /// Passed both boxed and as an int argument, so a plain int constant.
        /// </summary>
        public static class OptTypes
        {
            public const int MeterUnlock = (int)OperationType.RC_ACTION_METER_UNLOCK;
        }

        /// <summary>
        /// Meter type ids (compared with the configuration's DLMS meter type). No data gives them;
        /// they are distinct from each other and from the other meter type ids of this assembly.
        /// </summary>
        public enum MeterTypeNames
        {
            Apex = 601,
            Enactor500 = 602,
            Prime = 603,
            ProQ = 604,
            Summation = 605
        }

        public enum NumberDefine
        {
            ValidationZero = 0,
            ValidationOne = 1
        }

        /// <summary>
        /// Status codes of the meter operations on the event and digital I/O screens.
        /// GOOD_READ is the controller's success (0); the others take the code of the matching
        /// StatusMessages text where there is one, else numbers of their own.
        /// </summary>
        public enum ResultCode
        {
            GOOD_READ = 0,
            COMMS_FAILURE = (int)StatusMessages.FAIL_CONNECTION_TO_METER,
            RESULTCODE_CONFIG_ACCESSRIGHTS = (int)StatusMessages.FAIL_TRANSACTION_DENIED_INSUFFICIENT_ACCESS,
            RESULTCODE_NOIOCONFIGURATION = (int)StatusMessages.FAIL_DIGITALIO_REQUIRED,
            RESULTCODE_NOEVENTCONFIGURATION = (int)StatusMessages.FAIL_EVENT_REQUIRED,
            RESULTCODE_NODISPLAYCONFIGURATION = 1001,
            RESULTCODE_NODISPLAYCONFIGURATIONALARM = 1002,
            RESULTCODE_NOEVENTDISPLAYCONFIGURATION = 1003,
            RESULTCODE_NOEVENTDISPLAYCONFIGURATIONALARM = 1004,
            RESULTCODE_TARIFFFULLCONFIG = 1005,
            RESULTCODE_TARIFFTABLECONFIG = 1006,
            RESULTCODE_VALUE_ECEPTION = 1007,
            RESULTCODE_CONFIG_SECTION_NOT_VISITED = 1008
        }

        /// <summary>
        /// Reading session id of the load survey. The reading screens use 1 for energy, 2 for
        /// billing and 4 for events; 3, the one between, is a guess.
        /// </summary>
        public enum UsageType
        {
            LoadSurveySession = 3
        }

        #endregion
    }
}

using System.Windows.Forms;

namespace NorriLiaMeters.Common.SharedFunctions
{
    /// <summary>
    /// Numeric codes shared across the tool. The values may be stored or compared elsewhere, so
    /// they are not renumbered.
    /// </summary>
    public class ConstantDeclaration
    {
        /// <summary>
        /// Number of decimal places used for currency amounts.
        /// </summary>
        public enum CurrencyExponents :int
        {
            PRECISION_TWO =	2,	
            PRECISION_THREE	=	3
        };

        /// <summary>
        /// These trailing-digit values are each 3 more than the matching exponent: 2 gives 5 and 3
        /// gives 6.
        /// </summary>
        public enum CurrencyExpTrailingDigit :int
        {
           PRECISION_TWO_TRAILING_DIGIT =	5,	
           PRECISION_THREE_TRAILING_DIGIT = 6
	    };

        /// <summary>
        /// Currency numeric codes grouped by exponent. These use two decimals.
        /// </summary>
        public enum CurrencyExp2 : ushort
        {
            Pound = 826,
            Euro = 978,
            AUD = 36
        }

        /// <summary>
        /// This group uses three decimals.
        /// </summary>
        public enum CurrencyExp3 : ushort
        {
            OMR = 512
        }

        /// <summary>
        ///   collection of result codes to be used with responseparameter
        ///   \ref responseparameter
        /// </summary>
        /// <remarks><list type="table">
        /// <listheader>
        /// <term>C# Member </term> <description>Description</description>
        /// </listheader>
        /// <item> <term></term> <description> No Error returned </description></item>
        /// </list> </remarks> 
        public  enum ResultCodes :int 
	    { 
            /// <summary>
            /// The numbers in the trailing comments are the screens or commands that can return
            /// each code.
            /// </summary>
            RC_SUCCESS=	                                0	,	/* No Error returned  002050,002055,002056,003080,003081,003090,001040,004000,004010,005000,005010*/
            RC_HOLIDAY_DUPLICATEDATE	=               1	,	/* duplicate  time stamp in holiday table 002050,002055,002056*/
            RC_HOLIDAY_MAXIMUMDATES=	                2	,	/* maximum holiday dates  002050,002055,002056*/
            RC_HOLIDAY_DOWANDAPPLYNOTVAILD	=       3	,	/* maximum BillDates  002050,002055,002056*/
            RC_ENERGYCHANNELMAX	                =       4	,	/* maximum channel has been out of index   001040,004000,004010,005000,005010,003090,003080*/
            RC_ENERGYCHANNELFORBILLING	=               5	,	/* maximum channel has been out of index   002050,002055,002056*/
            RC_LOADSURVEYMAXIMUMCHANNEL	= 	            6	,	/* maximumchannel not configured */
            RC_BILLING_MAXIMUMDATES=	                7	,	/* maximum number of dates for billting  */
            RC_BILLING_DUPLICATEDATE	=               8	,	/* duplicate time stamp in Billing table */
            RC_BILLING_DOWANDAPPLYNOTVAILD	=       9	,	/* maximum BillDates  */
	
            RC_DST_MAXIMUMDATES	=                       10	,	/* maximum number of dates for Daylight Savings */
            RC_DST_DUPLICATEDATE=	                11	,	/* duplicate date found in DST table */
        
            RC_ENERGYSNAPCHANNELMAX	=               12	,	/* maximum number of energy for snap */
            RC_STODMDREGISTERMAX	=	        13	,   /* maximum number of energy for Tod MD register */
            RC_STODRATEREGISTERMAX=                     14	,	/* maximum number of tod rate register */

            RC_STODSEASONMAX	=               	15	,	/* max season has been configured*/
            RC_STODSWITCHINGTIMEZONEMAX=	        16	,	/* max switching time */
            RC_STODSEASONDUPLICATEDATE	=       	17	,	/* duplicate season date configured*/
            RC_STODDAYTYPESTARTTIMESMALLER=	        18	,	/* invalid starttime*/

            RC_STODDUPLICATESWITCHINGTIME=	        19	,	/* switch time is matching*/
            RC_STODSELECTVALIDSTARTTIME	=       	20	,	/*night time has to be selected*/

            RC_MINPRIMARYCHNRATEREGISTER=	        21	,	/*1090,1095,1096,1040*/		
	        RC_MINPRIMARYCHNMDREGISTER	=       	22	,	/*1090,1095,1096,1040*/ 
	
	        RC_DISPLAYAUTOPLUSMANUALMAX=	    	        23	,	/*2110*/ 
	        RC_DISPLAYAUTONOTSELECTED	=               24	,	/*2110*/ 						
	        RC_DISPLAYMANUALNOTSELECTED=	                25	,	/*2110*/	
	        RC_DISPLAYPAGESEPARATORNOTINSEQUENCE=           26	,	/*2110*/  
	        RC_DISPLAYNODISPLAYSELECTED	=               27	,	/*2111*/
	
	        RC_EVENTENABLENOEVENTSELECTED=	                28	,	/* 3080,3081,3090*/
	
	        RC_PERSISTENTTIMENOTIMESELECTED=	        29	,	/*5070,5080*/
	
            RC_DATACOMMNOFLAGSELECTED	=               30	,	/*7060,7070,7080*/
	
	        RC_STODFIRSTDAYTYPE	=     	                31	,	/* error for not selecting more than one daytype for secondday in itecom */
	        RC_STODNEWDAYTYPECUM =	                        32	,	/* error for selecting new dytype incombination of previous dytype in itecom */ 
	
	        /// <summary>
	        /// No gaps from 0 to 35, and other blocks start at 100 and 200. New codes belong inside
	        /// a block without reusing a value.
	        /// </summary>
	        RC_EVERYYEARDIFF    = 	                        33	,
	
	        RC_OBJECTFILENOTFOUND=	  	                34  ,	/* factvalidated, subcommand fails */
	        RC_HOLIDAYSAMEDAYDATENOTVALID =                 35  ,

        ///	 \name Office errors
        /// \{
	        RC_OFLMINBILLDATES  = 	                        100	,	/*Minimum Billing Date required*/
	        RC_OFLMINHOLIDAYDATES=  	                101  	,	/*Minimum Holiday Date required*/
	        RC_OFLMINDSTDATES	=   	                102	,	/*Minimum DST Date required*/
	        RC_OFLMININSTPARAM	=   	                103	,	/*Minimum Instantaneous Parameters required*/
	        RC_OFLMININSURVEYCHANNEL=   	                104	,	/*Minimum Parameter Separate Survey Channel required*/
	        RC_OFLMINSNAPPARAM	= 	                        105	,	/*Minimum Energy Snap Parameters required*/
	        RC_OFLENERGYSEL     =   	                106	,	/*Minimum One energy selection required*/
	        RC_OFLMINSEASONDATES=   	                107	,	/*Minimum Season Date required*/
	        RC_OFLMINIODEFINITION=          	        108	,	/*Minimum  IO Definition Needed */
	        RC_OFLFACTORYCLEMFILEPATH=      	        109	,	/*Factory C-LEM file path not set*/
	        RC_OFLSCALINGNOTCONFIGURED=	                110	,	/*ScalingLimits Not configured*/
            RC_FACTLIMITINVALID = 	                        111	,	/* The new limitvalue have to smaller then the real limit */ 
            RC_FACTLIMITMAX = 	                        112	,	/* The new limitvalue have to smaller then the real limit */ 
            /// <summary>
            /// 114 is declared before 113. Order does not matter in an enum, but each value has to
            /// stay unique.
            /// </summary>
            RC_FACTRESERROR = 	                        114	,	/* Error description found in error message */ 
            RC_FACTLIMITMIN     =	                        113	,	/* The new limitvalue have to smaller then the real limit */ 
            /// <summary>
            /// This code is returned when a display group holds more than 32 data items in its
            /// second list.
            /// </summary>
            RC_DISPLAYGROUPCONTAINMAXDATA =   		115	,   /* A display group cannot contain more than 32 data items in second list. refer BugID WIN-3602*/  
	        RC_STODDAYTYPESNOTCONFIGURED=           	116	,	/*Day Types not configured*/	

    	    RC_SCALINGVOLTAGEPRIMARY=	  		117	,	/*Voltage primary not configured */
	        RC_SCALINGVOLTAGEPRIMARYLIMIT=	  		118	,	/*Voltage primary less than blklimit 2*/
	
	        RC_SCALINGCURRENTPRIMARY=	  		119	,	/*Current primary not configured */
	        RC_SCALINGCURRENTPRIMARYLIMIT=	  		120	,	/*Current primary less than secondary limit2*/
	        RC_SCALINGCURRENTBASIC=		        	121	,	/*Current  basic  not configured*/
	        RC_SCALINGCURRENTBASICLIMIT=	        	122	,	/*Current basic less than secondary limt2*/
	        RC_SCALINGCURRENTMAX=			  	123	,	/*Current Max not configured*/
	        RC_SCALINGCURRENTMAXLIMIT=	  		124	,	/*Current max less than max limit2*/
	        RC_SCALINGCURRENTMAXLTCURBASIC	=	  	125	,	/*Current max has to be greater than current current*/
	
            RC_STODSEASONDAYTYPENOTCONFIGURED=     	126	,	/*Season with day types not configured*/
	         RC_SCALINGVOLATGELSTHANSECONDARY=  	        127	,	/* voltage primary less than CT Secondary  */
	         RC_SCALINGPRMCURRENTMAXLTSECCURRENT=  	        128	,	/* Current primary max greater than CT Secondary  */
	         RC_PDFFILEALREADYOPENED =                      129     ,	/* PDF file is opened. can't opened multiple */

	         RC_INVALIDFILESELECTED  =		 	130     ,	/* Invalid file selected for altering changes*/
	         RC_IODDUPLICATEIODEFINITION = 		 	131	, 	/* Duplicate IODefinition*/
             RC_OFLIOMINCONFIGERROR =                       132     ,       /* IORequest should be in ConfigScreen */
             RC_IONOREGSELECTED =                           133     ,       /*No reg selectd for ior config*/

        /// \}
             RC_HOLIDAY_NOTVALIDFOREVERYMNTH =              200     ,
             /// <summary>
             /// 202 is not used in this block.
             /// </summary>
             RC_HOLIDAY_EXCEEDLIMIT =                       201     ,
             RC_BILLING_NOTVALIDFOREVERYMNTH =              203     ,
             RC_BILLING_EXCEEDLIMIT =                       204     ,
             RC_BILLING_NOTVALIDFOREVERYYEAR =              205     ,
             RC_HOLIDAY_NOTVALIDFOREVERYYEAR =              206     ,
             RC_HOLIDAYDAYTYPECONFIGURED =                  207     ,
             RC_PowerQuality_OCCURENCERESTORATION =         208
        }

        /// <summary>
        ///   collection to contain sectionnames values, to be used with the sectionname     key, appended to a sctionprefix value. eg: meter.foo or cam.bar , as prepayment.foo
        /// </summary>
        public enum SectionNames :int
        {
            /// <summary>
            /// These numbers run from 1 to 62 without gaps. They may identify sections in saved
            /// data, so existing entries keep their values.
            /// </summary>
            METERTARIFFCONFIG = 1,				        				
            PARAMETERPROFILECONFIG = 2,
            EVENTSCONFIG = 3	,	
            DSTCONFIG = 4,
            DISPLAYCONFIG = 5	,
            SUPPLIERSECTION = 6,				       				
            TARIFFSECTION = 7,						    
            BILLINGSECTION = 8,						    	
            PRICESECTION = 9,						    	
            TOUCALENDARSECTION = 10,						
            PREPAYMENTSECTION = 11,					   			
            SPECIALDAYSSECTION = 12,				
            GASMETERCVCFSECTION = 13,				
            NEWCURRENCYSECTION  = 14,
            CO2SECTION  = 15,
            GENERALSECTION = 16	,
            SUPPLIERINFORMATION = 17,				
            TARIFFINFORMATION = 18	,	
            TARIFFSCHEMEIMPORT = 19	,
            TARIFFSCHEMEEXPORT = 20	,
            TARIFFBLOCKTHRESHOLDBLOCKIMPORT = 21,
            TARIFFBLOCKTHRESHOLDBLOCKEXPORT = 22,
            TARIFFBLOCKTHRESHOLDHYBRIDIMPORT = 23,
            TARIFFBLOCKTHRESHOLDHYBRIDEXPORT = 24,
            TARIFFTIERLABELIMPORT = 25,			    	
            TARIFFTIERLABELEXPORT = 26,		            
            TARIFFTOUCALENDAR = 27,	
            TARIFFTOUCALENDARDAYPROFILE = 28	,
            TARIFFBLOCKPERIODIMPORT = 29,				
            TARIFFBLOCKPERIODEXPORT = 30,				
            PRICEINFORMATION = 31,						
                        
            PRICEIMPORT = 32,
            PRICEEXPORT = 33,							
            PRICETAXINFORMATION = 34,					
            BILLINGINFORMATION = 35,					
            TOUSEASON = 36,
            TOUWEEK = 37,
            TOUDAYS = 38,							
            TOUSPECIALDAYS = 39,						
            PREPAYMENTINFORMATION = 40,				
            PREPAYMENTFRIENDLYCREDIT = 41,
            PREPAYMENTFRIENDLYCREDITDAYPROFILE = 42,	
            CVINFORMATION = 43,						
            CFINFORMATION = 44,
            NEWCURRENCYINFORMATION = 45,
            CO2IMPORTINFORMATION = 46,
            CO2EXPORTINFORMATION = 47,
            SUPPLYDISCONNECTIONCONTROLINFORMATION = 48,

            PTIMECONFIG = 49,
            TIMESYNCCONFIG = 50,
            BOMDCONFIG = 51,
            MPANMPRNCONFIG = 52	,
            TIMEZONECONFIG = 53	,
            DEMANDLIMITCONFIG = 54,
            TIMESYNCLOGTHCONFIG = 55,
            BOOSTNDIVERSITYCONFIG = 56,
            HEATPARAMCONFIG = 57,
            DIAGPROFILECONFIG = 58,
            METROLEDCONFIG = 59,
            TIMECONTROLCONFIG = 60,
            SETPASSWORD = 61,
            SETDISPLAYCONFIGURATION = 62
        };
    }
}

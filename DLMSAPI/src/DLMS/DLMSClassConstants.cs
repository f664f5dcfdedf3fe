/*
 * Collects the DLMS client's fixed values in one static class: a password-level enum, link and
 * association defaults, data-type tags, response and error codes, default passwords and keys,
 * calendar figures, and COSEM class, attribute and OBIS identifiers. Alongside the constants,
 * three helpers map a numeric level to an enum value or a default key string, and two pick the
 * larger or smaller of two ushorts. Several numeric groups reuse the same small values (1 is
 * DT_ARRAY, RES_GET_NORMAL and RC_HARDWARE_FAULT), so a code only has meaning next to the field or
 * response it came from. The arrays and key strings are public static fields without readonly, so
 * all users share one copy.
 */
namespace DLMS
{
    public static class DLMSClassConstants
    {
        /// <summary>
        /// COP5_Consumer follows -1 and so is 0, which makes COP5_Level1 to COP5_Level5 equal 1 to
        /// 5. Values repeat across the three naming sets (COP5_Consumer, LEVEL_0 and
        /// LowLevelPassword are all 0). ToString on a shared value may print any of its names, and
        /// a switch cannot list two names with the same value as separate cases.
        /// </summary>
        public enum CoP5PasswordLevel
        {
            /// <summary>
            /// The two negative values lie outside the 0 to 5 range that EnumIndexToCoP5Level
            /// returns, so that helper never yields them.
            /// </summary>
            COP5_LevelSelectNone = -2,
            COP5_LevelSelectAutomatic = -1,
            COP5_Consumer,
            COP5_Level1,
            COP5_Level2,
            COP5_Level3,
            COP5_MOP,
            COP5_Level5,
            /// <summary>
            /// The connection controller's names for the levels (client ids 16 to 96); level 6
            /// has no COP5 name.
            /// </summary>
            LEVEL_NO_SECURITY = COP5_LevelSelectNone,
            LEVEL_0 = COP5_Consumer,
            LEVEL_1 = COP5_Level1,
            LEVEL_2 = COP5_Level2,
            LEVEL_3 = COP5_Level3,
            LEVEL_4 = COP5_MOP,
            LEVEL_5 = COP5_Level5,
            /// <summary>
            /// 6 is one past COP5_Level5, and no other name in the enum has this value.
            /// </summary>
            LEVEL_6 = 6,
            /// <summary>
            /// The configuration controller's names: two password levels, then key levels with
            /// the values of the twin names in ZalviLin.ConstantDeclaration.CoP5PasswordLevel.
            /// </summary>
            LowLevelPassword = 0,
            HighLevelPassword = 1,
            Public = 2,
            /// <summary>
            /// Accuracy skips to 4, so in this naming set the value 3 has no name.
            /// </summary>
            Accuracy = 4,
            Manufacturer = 5
        }

        //general constants
        public const ushort DEFAULT_BASE_VALUE = 0;
        public const byte APP_CONTEXT = 0;
        public const int DEFAULT_CONNECTION_TIMEOUT = 10000;
        public const int RESPONSE_TIME_OUT = 10000; // Value changed for(5000 to 10000);Wait for first response from meter before assuming there is no meter
        public const int FRAME_TIME_OUT = 10000;    // Value changed for(5000 to 10000);wait between response from meter required a second time when meter does not understnad first command.
          
        public const int HDLC_BUFFER_SIZE = 2048;
        /// <summary>
        /// COSEM_BUFFER_SIZE is twelve times HDLC_BUFFER_SIZE (12 × 2048 = 24576).
        /// </summary>
        public const int COSEM_BUFFER_SIZE = 24576;

        public const string CLIENT_IP_ADDR = "";
        public const int CLIENTPORT = 0;
        public const string SERVER_IP_ADDR = "";
        public const int SERVERPORT = 0;
        public const string WCLIENT_ADDR = "";
        public const string WSERVER_ADDR = "";
        public const string DEVICE_ADDRESS = "";
        public const string IDENT = "E3Mxxx";
        public const int ADDRESS_SIZE = 1;
        public const int SERVER_ID = 1;
        /// <summary>
        /// PUBLIC_CLIENT_ID has the same value as FIRST_LEVEL_CLIENT_ID, so both names refer to the
        /// same client address.
        /// </summary>
        public const int PUBLIC_CLIENT_ID = 16;
        public const int DEVICE_ID = 256;
        public const bool NEGO_PARAMS = true;
        public const int WINDOW_RX = 1;
        public const int WINDOW_TX = 1;
        /// <summary>
        /// The receive and send information-field lengths are equal, and each is a quarter of
        /// HDLC_BUFFER_SIZE (512 × 4 = 2048).
        /// </summary>
        public const int INFO_FIELD_LEN_RX = 512;
        public const int INFO_FIELD_LEN_TX = 512;
        public const int APPL_CTXT = 1;
        public const int PASSWORD_LEN = 0;
        public const int DEFAULT_RETRY_COUNT = 3;
        public const int CONFORMANCE_BLOCK = 0x1D1800;

        //Added constant for access rights.
        public const int MAX_APDU_SIZE_RECV = 0xFFFF;
        /// <summary>
        /// The client ids do not step evenly: 16 and 24, then multiples of 16 from 32 up to 96.
        /// </summary>
        public const int FIRST_LEVEL_CLIENT_ID = 16;
        public const int FIRST_A_LEVEL_CLIENT_ID = 24;
        public const int SECOND_LEVEL_CLIENT_ID = 32;
        public const int THIRD_LEVEL_CLIENT_ID = 48;
        public const int FOURTH_LEVEL_CLIENT_ID = 64;
        public const int FIFTH_LEVEL_CLIENT_ID = 80;
        public const int SIXTH_LEVEL_CLIENT_ID = 96;
        public const int LOWEST_LEVEL_AUTH_MECH = 0;
        public const int LOW_LEVEL_AUTH_MECH = 1;
        public const int HIGH_LEVEL_AUTH_MECH = 2;
        //metersConstants.
        //Data type       it's --> Value   -- EN60862  Meter Value
        public const int DT_NULL_DATA = 0x00;    //---> 0        ---  00h      0
        public const int DT_ARRAY = 0x01;    //---> 1        ---  00h      1
        public const int DT_STRUCTURE = 0x02;    //---> 2        ---  00h      2
        public const int DT_BOOLEAN = 0x03;    //---> 3        ---  00h      3
        public const int DT_BIT_STRING = 0x04;    //---> 4        ---  00h      4
        public const int DT_DOUBLE_LONG = 0x05;    //---> 5        ---  00h      5
        public const int DT_DOUBLE_LONG_UNSIGNED = 0x06;    //---> 6        ---  00h      6
        public const int DT_FLOATING_POINT = 0x07;    //---> 7        ---  00h      7
        public const int DT_OCTET_STRING = 0x09;    //---> 9        ---  00h      9
        public const int DT_ASCII_STRING = 0x0A;    //---> 10       ---  00h      10
        public const int DT_TIME = 0x0B;    //---> 11       ---  00h      11
        public const int DT_BCD = 0x0D;    //---> 13       ---  00h      13
        public const int DT_INTEGER = 0x0F;    //---> 15       ---  00h      15
        public const int DT_LONG = 0x10;    //---> 16       ---  00h      16
        public const int DT_UNSIGNED = 0x11;    //---> 17       ---  00h      17
        public const int DT_LONG_UNSIGNED = 0x12;    //---> 18       ---  00h      18
        public const int DT_COMPACT_ARRAY = 0x13;    //---> 19       ---  00h      19
        public const int DT_LONG64 = 0x14;    //---> 20       ---  00h      20
        public const int DT_UNSIGNED_LONG64 = 0x15;    //---> 21       ---  00h      21
        public const int DT_ENUM = 0x16;    //---> 22       ---  00h      22
        public const int DT_REAL32 = 0x17;    //---> 23       ---  00h      23
        public const int DT_REAL64 = 0x18;    //---> 24       ---  00h      24
        /// <summary>
        /// DT_OBJECT_IDENTIFIER shares 0x06 with DT_DOUBLE_LONG_UNSIGNED, so a tag byte of 6 on its
        /// own cannot tell the two apart.
        /// </summary>
        public const int DT_OBJECT_IDENTIFIER = 0x06;// ---> Octet string in HDLC or APDU

        public const byte LITTLE_END = 0x00;//---> 0
        public const byte BIG_END = 0x01;//---> 1

        //get response types....EN60862  --Meter Value
        public const int RES_GET_NORMAL = 0x01;//---> 1 
        public const int RES_GET_WITH_BLOCK = 0x02;//---> 2
        //set response types
        public const int RES_SET_NORMAL = 0x03;//---> 3
        public const int RES_SET_WITH_BLOCK = 0x04;//---> 4
        public const int RES_SET_WITH_LAST_BLOCK = 0x05;//---> 5

        //action response types
        public const int RES_ACT_NORMAL = 0x06;//---> 6

        //Non DLMS types

        public const int RES_READ = 0x07;//---> 7
        //non dlms write response
        public const int RES_WRITE = 0x08;//---> 8

        public const int RES_RLRE = 0x09;//---> 9

        //get response results--Meter Value
		public const int AARQ_SUCCESS = 9;                                    //---> 9  
		public const int AARQ_NO_REASON_GIVEN = 1;                            //---> 1

        //SNRM response errors
        public const int SNRM_INVALID_ADDRESSING = 1;  //---> 1

        //response/ call errors
        public const int SUCCESS = 0;
        public const int FAILURE = 101;
        public const int RESPONSE_TIMEOUT = 102;
        public const int BAD_SEQ_NUMBER = 103;
        public const int UNKNOWN_FRAME = 104;
        public const int HDLC_UA = 105;
        public const int HDLC_DM = 106;
        public const int HDLC_RNR = 107;
        public const int HDLC_I = 108;
        public const int NO_SPACE_COSEM = 109;
        public const int BAD_LLC_HEADER = 110;
        public const int ENCODE_ERROR = 111;
        public const int BAD_INVOKEID = 112;
        public const int UNKNOWN_RESULT = 113;
        public const int BAD_SN_SEQ = 114;
        public const int BAD_BLOCKNO = 115;
        public const int BAD_RLRQREASON = 116;
        /// <summary>
        /// ABORTED and RC_ABORTED share the value 245, so a test against either name matches the
        /// same code.
        /// </summary>
        public const int ABORTED = 245;
        public const int WAITING_WINDOW = 253;
        public const int WAITING_BLOCK = 254;

        //release constants
        public const int RC_DISC_FAILURE = 124;
        public const int RC_CONNECTIONABORT = 125;

        //get response constants/old primitive constants
        public const int RC_HARDWARE_FAULT = 0x01;
        public const int RC_TEMPORARY_FAILURE = 0x02;
        public const int RC_READ_WRITE_DENIED = 0x03;
        public const int RC_OBJECT_UNDEFINED = 0x04;
        public const int RC_OBJECT_CLASS_INCONSISTENT = 0x09;
        public const int RC_OBJECT_UNAVAILABLE = 0x0B;
        public const int RC_TYPE_MISMATCHED = 0x0C;
        public const int RC_SCOPE_OF_ACCESS_VIOLATED = 0x0D;
        public const int RC_DATA_BLOCK_UNAVAILABLE = 0x0E;
        public const int RC_LONG_GET_ABORTED = 0x0F;
        public const int RC_NO_LONG_GET_IN_PROGRESS = 0x10;
        public const int RC_LONG_SET_ABORTED = 0x11;
        public const int RC_NO_LONG_SET_IN_PROGRESS = 0x12;
        public const int RC_OTHER_REASON = 0xFA;

        //set response constants
        public const int RC_ABORTED = 245;

        /// <summary>
        /// The odd values are the logical-name contexts and the even values the short-name
        /// contexts. The values 3 and 4 are the ciphered variants of 1 and 2.
        /// </summary>
        public const int APPCTXT_LN_NO_CIPHERING = 1;
        public const int APPCTXT_SN_NO_CIPHERING = 2;
        public const int APPCTXT_LN_CIPHERING = 3;
        public const int APPCTXT_SN_CIPHERING = 4;

        /// <summary>
        /// KDEFS_TRUE is 0 and KDEFS_FALSE is 1, so a flag must be tested against these names and
        /// not read as zero or non-zero.
        /// </summary>
        public const byte KDEFS_TRUE = 0;
        public const byte KDEFS_FALSE = 1;

        public const int SecondsinHour = 3600; //60*60
        /// <summary>
        /// SecondsinDay is 24 × SecondsinHour (24 × 3600 = 86400).
        /// </summary>
        public const int SecondsinDay = 86400;
        /// <summary>
        /// fourYears is a count of days, not seconds: 365 × 4 + 1 = 1461, one leap day per
        /// four-year block.
        /// </summary>
        public const int fourYears = 1461; //(365*4)+1;

        /// <summary>
        /// If x equals y, either branch returns the same value. For example, KDEFS_MAX(3, 7)
        /// returns 7 and KDEFS_MIN(3, 7) returns 3.
        /// </summary>
        public static ushort KDEFS_MAX(ushort x, ushort y)
        {

            return ((x < y) ? y : x);
        }

        public static ushort KDEFS_MIN(ushort x, ushort y)
        {
            return ((x > y) ? y : x);
        }

        /// <summary>
        /// The two default passwords are eight bytes each and differ only in their last byte.
        /// Writing into either array changes it for every later user.
        /// </summary>
        public static byte[] LEVEL_0_COP5_DEFAULT_PASSWORD = { 0x41, 0x42, 0x43, 0x44, 0x30, 0x30, 0x30, 0x32 };
        public static byte[] LEVEL_1_COP5_DEFAULT_PASSWORD = { 0x41, 0x42, 0x43, 0x44, 0x30, 0x30, 0x30, 0x31 };

        /// <summary>
        /// Each AES key is 16 bytes (128 bits) made of one repeated byte. The LEVEL_1 to LEVEL_8
        /// arrays differ only in that byte.
        /// </summary>
        public static byte[] LEVEL_1_AES_KEY = { 0x31, 0x31, 0x31, 0x31, 0x31, 0x31, 0x31, 0x31, 0x31, 0x31, 0x31, 0x31, 0x31, 0x31, 0x31, 0x31 };
        public static byte[] LEVEL_2_AES_KEY = { 0x32, 0x32, 0x32, 0x32, 0x32, 0x32, 0x32, 0x32, 0x32, 0x32, 0x32, 0x32, 0x32, 0x32, 0x32, 0x32 };
        public static byte[] LEVEL_3_AES_KEY = { 0x33, 0x33, 0x33, 0x33, 0x33, 0x33, 0x33, 0x33, 0x33, 0x33, 0x33, 0x33, 0x33, 0x33, 0x33, 0x33 };
        public static byte[] LEVEL_4_AES_KEY = { 0x34, 0x34, 0x34, 0x34, 0x34, 0x34, 0x34, 0x34, 0x34, 0x34, 0x34, 0x34, 0x34, 0x34, 0x34, 0x34 };
        public static byte[] LEVEL_5_AES_KEY = { 0x35, 0x35, 0x35, 0x35, 0x35, 0x35, 0x35, 0x35, 0x35, 0x35, 0x35, 0x35, 0x35, 0x35, 0x35, 0x35 };
        public static byte[] LEVEL_6_AES_KEY = { 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36, 0x36 };
        public static byte[] LEVEL_7_AES_KEY = { 0x37, 0x37, 0x37, 0x37, 0x37, 0x37, 0x37, 0x37, 0x37, 0x37, 0x37, 0x37, 0x37, 0x37, 0x37, 0x37 };
        public static byte[] LEVEL_8_AES_KEY = { 0x38, 0x38, 0x38, 0x38, 0x38, 0x38, 0x38, 0x38, 0x38, 0x38, 0x38, 0x38, 0x38, 0x38, 0x38, 0x38 };

        /// <summary>
        /// Each HLS key is eight bytes, and every byte equals its level number (LEVEL3_KEY is eight
        /// 0x03 bytes).
        /// </summary>
        public static byte[] LEVEL1_KEY = { 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01}; //HLS
        public static byte[] LEVEL2_KEY = { 0x02, 0x02, 0x02, 0x02, 0x02, 0x02, 0x02, 0x02}; //HLS
        public static byte[] LEVEL3_KEY = { 0x03, 0x03, 0x03, 0x03, 0x03, 0x03, 0x03, 0x03}; //HLS
        public static byte[] LEVEL4_KEY = { 0x04, 0x04, 0x04, 0x04, 0x04, 0x04, 0x04, 0x04}; //HLS
        public static byte[] LEVEL5_KEY = { 0x05, 0x05, 0x05, 0x05, 0x05, 0x05, 0x05, 0x05}; //HLS
        public static byte[] LEVEL6_KEY = { 0x06, 0x06, 0x06, 0x06, 0x06, 0x06, 0x06, 0x06}; //HLS
        public static byte[] LEVEL7_KEY = { 0x07, 0x07, 0x07, 0x07, 0x07, 0x07, 0x07, 0x07}; //HLS
        public static byte[] LEVEL8_KEY = { 0x08, 0x08, 0x08, 0x08, 0x08, 0x08, 0x08, 0x08}; //HLS

        /// <summary>
        /// GetDLMSPRIDefaultKey chooses among these three strings. Each one is twelve characters
        /// long.
        /// </summary>
        public static string DLMS_KEYS_PRI_Level1 = "333333333333"; //CRank
        public static string DLMS_KEYS_PRI_Level2 = "444444444444"; //CRank
        public static string DLMS_KEYS_PRI_Level3 = "555555555555"; //CRank
        public static string DLMS_CNI_DEFAULT_HIGH_KEY = "0000000000"; //Security Setup

        /// <summary>
        /// For inputs 0 to 5, the result has the same number as the input, so it works as a checked
        /// cast. Every other input, including -1, -2 and 6, falls to COP5_Level3; for example, 9
        /// returns COP5_Level3 (3).
        /// </summary>
        public static CoP5PasswordLevel EnumIndexToCoP5Level(int aValue)
        {
            switch (aValue)
            {      // CoP5DLMS Pasw Indexes                       
                case 0: return CoP5PasswordLevel.COP5_Consumer;
                case 1: return CoP5PasswordLevel.COP5_Level1;
                case 2: return CoP5PasswordLevel.COP5_Level2;
                case 3: return CoP5PasswordLevel.COP5_Level3;
                case 4: return CoP5PasswordLevel.COP5_MOP;
                case 5: return CoP5PasswordLevel.COP5_Level5;
                default: return CoP5PasswordLevel.COP5_Level3;       //Chang Rank down to 3
            }
        }

        /// <summary>
        /// The mapping is shifted by one: 2 gives DLMS_KEYS_PRI_Level1, 3 gives Level2 and 4 gives
        /// Level3. Any other value, including 0, 1, 5 and negatives, gives Level1. For example,
        /// (int)COP5_MOP is 4 and returns DLMS_KEYS_PRI_Level3.
        /// </summary>
        public static string GetDLMSPRIDefaultKey(int aPasswordLevel)
        {
            switch (aPasswordLevel)
            {      // CoP5DLMS Pasw Indexes                       
                case 2: return DLMS_KEYS_PRI_Level1;  //Implemented as 1   
                case 3: return DLMS_KEYS_PRI_Level2;  //Implemented as 2
                case 4: return DLMS_KEYS_PRI_Level3;  //Implemented as 3
                default: return DLMS_KEYS_PRI_Level1;
            }
        }

        /// <summary>
        /// Both branches decode LEVEL_3_AES_KEY as ASCII, so the argument does not change the
        /// result. Each call builds a new 16-character string from the shared array.
        /// </summary>
        public static string GetDLMSBISDeafultKey(int aPasswordLevel)
        {
            switch (aPasswordLevel)
            {      // BIS 
                case 2: return System.Text.ASCIIEncoding.ASCII.GetString(LEVEL_3_AES_KEY);        //BIS Level 2 
                default: return System.Text.ASCIIEncoding.ASCII.GetString(LEVEL_3_AES_KEY);
            }
        }

        /// <summary>
        /// Index 0 is January, so a month number m is read at m - 1. February holds 29, so the
        /// table gives the most days each month can have.
        /// </summary>
        public static int[] DaysinMonth = { 31,29,31,30,31,30,31,31,30,31,30,31 };

        /// <summary>
        /// Monday is 1 through Sunday at 7. System.DayOfWeek shares the values 1 to 6 for Monday to
        /// Saturday but gives Sunday 0, so Sunday is the one day that needs converting.
        /// </summary>
        public enum EN50160Days : int
        {
            Monday = 1,
            Tuesday,
            Wednesday,
            Thruday,
            Friday,
            Saturday,
            Sunday,
        }

        //Classes constants
        public const int INACTIVE = -1;
        public const int DISCONNECTED = 0;
        public const int CONNECTED = 1;
        public const int ASSOCIATED = 2;
        /// <summary>
        /// Each COSEM class id is paired with the attribute indices read from it. Attribute 2 is
        /// the value for data and register objects but the buffer for profile objects.
        /// </summary>
        public const int DATA_CLASS_ID = 1;
        public const int DATA_ATTR_ID_VALUE = 2;
        public const int REG_CLASS_ID = 3;
        public const int REG_ATTR_ID_VALUE = 2;
        public const int REG_ATTR_ID_SCALER_UNIT = 3;
        public const int SCALER_UNIT_STRUCTURE_ELEMENTS = 2;
        public const int EXTENDED_REG_CLASS_ID = 4;
        public const int EXTENDED_REG_ATTR_ID_VALUE = 2;
        public const int EXTENDED_REG_ATTR_ID_SCALER_UNIT = 3;
        public const int EXTENDED_REG_ATTR_ID_CAPTURE_TIME = 5;
        public const int PROFILE_CLASS_ID = 7;
        public const int PROFILE_ATTR_ID_CAPTURE_OBJECTS = 3;
        public const int PROFILE_ATTR_ID_BUFFER = 2;
        public const int PROFILE_ATTR_ID_SORT_METHOD = 5;
        public const int PROFILE_ATTR_ID_PROFILE_ENTRIES = 8;
        public const int PROFILE_ATTR_ID_PROFILE_ENTRIES_In_Use = 7;
        public const int CLOCK_CLASS_ID = 8;
        /// <summary>
        /// The OBIS codes are written as six decimal groups separated by dots.
        /// </summary>
        public const string CLOCK_OBIS_CODE = "0.0.1.0.0.255";
        public const int CLOCK_ATTR_ID = 2;
        public const int SCRIPT_CLASS_ID = 9;
        public const string BIS_BIILING_PERIOD_OBIS_CODE = "0.0.0.1.2.255";
        public const string BILLING_CAUSE = "0.0.0.1.12.255";

        /// <summary>
        /// The billing-type names are plain display strings, separate from the numeric codes.
        /// </summary>
        public const string sBillingTypePushButton = "Push Button";
        public const string sBillingTypeCommand = "Command";
        public const string sBillingTypeAuto = "Auto";
        public const string UNIX_DATE_TIME_OBIS_CODE = "0.0.1.2.0.255";

        public const int HDLC_SETUP_CLASS_ID = 23;
        public const string HDLC_SETUP_OBIS_CODE = "0.0.22.0.0.255";
        public const int HDLC_SETUP_ATTR_ID_DEVICE_ADDRESS = 9;
        public const string SUREYFLAG_OBIS_CODE = "1.0.96.5.4.255";

        public const int ETHERNET_SETTING_CLASS_ID = 42;
        public const string ETHERNET0_SETTING_OBIS_CODE = "0.0.25.1.0.255";
        public const string ETHERNET1_SETTING_OBIS_CODE = "0.1.25.1.0.255";
        public const int ETHERNET_SETTING_ATTR_ID_IP_ADDRESS = 3;
        public const int ETHERNET_SETTING_ATTR_ID_SUBNET_MASK = 6;
        public const int ETHERNET_SETTING_ATTR_ID_DEFAULT_GATEWAY = 7;

        /// <summary>
        /// This method index is invoked on the association object to answer a high-level
        /// authentication challenge.
        /// </summary>
        public const int ASSOC_LN_METH_ID_REPLY_TO_HLS = 1;

    }
}

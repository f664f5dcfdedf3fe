/*
 * Maps numeric addresses and lengths as constants. Enum_ParameterType pairs most parameter start
 * addresses with a _SIZE member giving the length in bytes, and each size matches the gap to the
 * next address. Enum_ReadingParameterType lists reading addresses laid out per phase. Enum_Wiring
 * codes the connection types and attaches display text to each. ThreePhaseParam holds
 * eight-character strings for four outputs. No code here runs: a member is used by casting it to
 * its integer, and several groups reuse the same numbers, so a raw value cannot always be mapped
 * back to one member.
 */
namespace PTransducer
{
    /// <summary>
    /// C# treats members with equal values as aliases. Enum.ToString or Enum.GetName on such a
    /// value returns one of the names, and which one is not specified, so convert names to numbers
    /// rather than numbers back to names.
    /// </summary>
    public enum Enum_ParameterType
    {

        //General Configurable Parameters
        CUST_SERIAL_NO = 0x1E0C,
        /// <summary>
        /// Size members are byte counts that match the address spacing: CUST_SERIAL_NO at 0x1E0C
        /// plus 8 ends at 0x1E13, and CONFIGURATION_VERSION starts at 0x1E14.
        /// </summary>
        CUST_SERIAL_NO_SIZE = 8,

        CONFIGURATION_VERSION = 0x1E14,
        CONFIGURATION_VERSION_SIZE = 2,
        /// <summary>
        /// GEN_MFG_DATE occupies 0x1E00–0x1E03 and GEN_CCA_SRNO 0x1E04–0x1E0B, so the general block
        /// runs without gaps from 0x1E00 up to the customer serial number.
        /// </summary>
        GEN_MFG_DATE = 0x1E00,
        GEN_MFG_DATE_SIZE = 4,

        GEN_CCA_SRNO = 0x1E04,
        GEN_CCA_SRNO_SIZE = 8,


        GEN_INFO_GP1_EDITFLAG = 0x1E1F,

        GEN_FW_VERSION = 0x1E4B,
        GEN_FW_VERSION_SIZE = 0x7,


        //Common parameters for FCP and FDCP
        FCP_BRAND_TYPE = 0x1E59,
        /// <summary>
        /// The FCP fields are one byte each, at consecutive addresses 0x1E59 through 0x1E5F.
        /// </summary>
        FCP_BRAND_TYPE_SIZE = 1,

        FCP_AUXTYPE = 0x1E5A,
        FCP_AUXTYPE_SIZE = 1,

        FCP_NO_OF_OUTPUTS = 0x1E5B,
        FCP_NO_OF_OUTPUTS_SIZE = 1,

        FCP_MEASUREMENT_ACCURACY = 0x1E5C,
        FCP_MEASUREMENT_ACCURACY_SIZE = 1,

        FCP_FUNCTION_TYPE = 0x1E5D,
        FCP_FUNCTION_TYPE_SIZE = 1,

        FCP_OUTPUT_TYPE = 0x1E5E,
        FCP_OUTPUT_TYPE_SIZE = 1,

        FCP_OP_FREQ_ID = 0x1E5F,
        FCP_OP_FREQ_ID_SIZE = 1,

        /// <summary>
        /// FCP_INFO_LASTBYTE equals FCP_OP_FREQ_ID, the final one-byte field, and marks the
        /// inclusive end of the FCP block rather than a field of its own.
        /// </summary>
        FCP_INFO_LASTBYTE = 0x1E5F,

        //FDCP Info Parameters - Generic
        FDCP_OP_MEASURAND_SIZE = 0x4,
        FDCP_OP_MEASURAND_TYPE_SIZE = 0x4,
        FDCP_OP_MIN_VAL_SIZE = 0x4,
        FDCP_OP_MAX_VAL_SIZE = 0x4,
        FDCP_IP_MIN_VAL_SIZE = 0x4,
        FDCP_IP_MAX_VAL_SIZE = 0x4,
        FDCP_BKP_IP_SIZE = 0x4,
        FDCP_BKP_OP_SIZE = 0x4,

        /// <summary>
        /// Each channel block is 8 fields of 4 bytes, 32 bytes in all, so channel 1 runs
        /// 0x1E60–0x1E7F. Within a block the input min and max come after the two BKP fields, at
        /// +0x18 and +0x1C, not next to the output limits.
        /// </summary>
        FDCP_OP_MEASURAND_CH1 = 0x1E60,
        FDCP_OP_MEASURETYPE_CH1 = 0x1E64,
        FDCP_OP_MIN_VAL_CH1 = 0x1E68,
        FDCP_OP_MAX_VAL_CH1 = 0x1E6C,
        FDCP_BKP_IP_CH1 = 0x1E70,
        FDCP_BKP_OP_CH1 = 0x1E74,
        FDCP_IP_MIN_VAL_CH1 = 0x1E78,
        FDCP_IP_MAX_VAL_CH1 = 0x1E7C,
        /// <summary>
        /// The *_LAST_BYTE members are inclusive ends at start + 0x1F, so a block length is
        /// LAST_BYTE - start + 1 = 32.
        /// </summary>
        FDCP_CH1_LAST_BYTE = 0x1E7F,

        FDCP_OP_MEASURAND_CH2 = 0x1E80,
        FDCP_OP_MEASURETYPE_CH2 = 0x1E84,
        FDCP_OP_MIN_VAL_CH2 = 0x1E88,
        FDCP_OP_MAX_VAL_CH2 = 0x1E8C,
        FDCP_BKP_IP_CH2 = 0x1E90,
        FDCP_BKP_OP_CH2 = 0x1E94,
        FDCP_IP_MIN_VAL_CH2 = 0x1E98,
        FDCP_IP_MAX_VAL_CH2 = 0x1E9C,
        FDCP_CH2_LAST_BYTE = 0x1E9F,

        /// <summary>
        /// Channels 3 and 4 start at 0x1EC0 and 0x1EE0, after the common group at 0x1EA0–0x1EBF,
        /// which sits between channel 2 and channel 3. The four channel starts are therefore not
        /// evenly spaced.
        /// </summary>
        FDCP_OP_MEASURAND_CH3 = 0x1EC0,
        FDCP_OP_MEASURETYPE_CH3 = 0x1EC4,
        FDCP_OP_MIN_VAL_CH3 = 0x1EC8,
        FDCP_OP_MAX_VAL_CH3 = 0x1ECC,
        FDCP_BKP_IP_CH3 = 0x1ED0,
        FDCP_BKP_OP_CH3 = 0x1ED4,
        FDCP_IP_MIN_VAL_CH3 = 0x1ED8,
        FDCP_IP_MAX_VAL_CH3 = 0x1EDC,
        FDCP_CH3_LAST_BYTE = 0x1EDF,

        FDCP_OP_MEASURAND_CH4 = 0x1EE0,
        FDCP_OP_MEASURETYPE_CH4 = 0x1EE4,
        FDCP_OP_MIN_VAL_CH4 = 0x1EE8,
        FDCP_OP_MAX_VAL_CH4 = 0x1EEC,
        FDCP_BKP_IP_CH4 = 0x1EF0,
        FDCP_BKP_OP_CH4 = 0x1EF4,
        FDCP_IP_MIN_VAL_CH4 = 0x1EF8,
        FDCP_IP_MAX_VAL_CH4 = 0x1EFC,
        FDCP_CH4_LAST_BYTE = 0x1EFF,

        /// <summary>
        /// Seven 4-byte fields fill 0x1EA0–0x1EBB. FDCP_COMMONGP_LAST_BYTE at 0x1EBF also takes in
        /// the four unnamed bytes after FDCP_RESP_TIME.
        /// </summary>
        FDCP_MEASURING_METHOD = 0x1EA0,
        FDCP_MEASURING_METHOD_SIZE = 0x4,

        FDCP_MUL_FACTOR = 0x1EA4,
        FDCP_MUL_FACTOR_SIZE = 0x4,

        FDCP_PRIMARY_VOLT = 0x1EA8,
        FDCP_PRIMARY_VOLT_SIZE = 0x4,

        FDCP_PRIMARY_CURR = 0x1EAC,
        FDCP_PRIMARY_CURR_SIZE = 0x4,

        FDCP_SEC_VOLT = 0x1EB0,
        FDCP_SEC_VOLT_SIZE = 0x4,

        FDCP_SEC_CURR = 0x1EB4,
        FDCP_SEC_CURR_SIZE = 0x4,

        FDCP_RESP_TIME = 0x1EB8,
        FDCP_RESP_TIME_SIZE = 0x4,

        FDCP_COMMONGP_LAST_BYTE = 0x1EBF,

        //For FDCP Calib DACREAD
        CALIB_IP_MODE = 0x0100,
        /// <summary>
        /// Mode, averaging cycles and DAC counts are 2-byte fields placed back to back at 0x100,
        /// 0x102 and 0x104.
        /// </summary>
        CALIB_IP_MODE_SIZE = 0x2,

        //For FDCP Calib DACREAD
        CALIB_IP_AVG_CYCLES = 0x0102,
        CALIB_IP_AVG_CYCLES_SIZE = 0x2,

        //For FDCP calib DACREAD
        CALIB_IP_COUNTS_DAC_SIZE = 0x2,
        CALIB_IP_COUNTS_DAC1 = 0x0104,
        CALIB_IP_COUNTS_DAC2 = 0x0104,
        CALIB_IP_COUNTS_DAC3 = 0x0104,
        CALIB_IP_COUNTS_DAC4 = 0x0104,

        //FDCP avarage operation value calib
        AVG_CALIB_OP_FREQ = 0x0200,
        AVG_CALIB_OP_FREQ_SIZE = 0x4,
        /// <summary>
        /// Each phase takes 12 bytes, angle then V then I. Phase 1 is at 0x204–0x20F,
        /// AVG_CALIB_MTRPRD_CNTS is at 0x210, phase 2 starts at 0x214 and phase 3 runs 0x220–0x22B.
        /// </summary>
        AVG_CALIB_OP_PH_VI1 = 0x0204,
        AVG_CALIB_OP_VI_ANGLE_SIZE = 0x4,
        AVG_CALIB_OP_V1 = 0x0208,
        AVG_CALIB_OP_V_SIZE = 0x4,
        AVG_CALIB_OP_I1 = 0x020C,
        AVG_CALIB_OP_I_SIZE = 0x4,
        AVG_CALIB_MTRPRD_CNTS = 0x0210,
        AVG_CALIB_OP_PH_VI2 = 0x0214,
        AVG_CALIB_OP_V2 = 0x0218,
        AVG_CALIB_OP_I2 = 0x021C,
        AVG_CALIB_OP_PH_VI3 = 0x0220,
        AVG_CALIB_OP_V3 = 0x0224,
        AVG_CALIB_OP_I3 = 0x0228,
        AVG_CALIB_OP_PH_VI_SIZE = 0x4,

        AVG_PWR_SIZE = 0x4,
        /// <summary>
        /// Active and apparent power alternate per phase in 4-byte steps, with phase n active at
        /// 0x1900 + (n-1)*8; for example, phase 3 active is at 0x1910.
        /// </summary>
        AVG_CALIB_OP_ACTPWR_PHASE1 = 0x1900,
        AVG_CALIB_OP_APPPWR_PHASE1 = 0x1904,
        AVG_CALIB_OP_ACTPWR_PHASE2 = 0x1908,
        AVG_CALIB_OP_APPPWR_PHASE2 = 0x190C,
        AVG_CALIB_OP_ACTPWR_PHASE3 = 0x1910,
        AVG_CALIB_OP_APPPWR_PHASE3 = 0x1914,


        //Calibration Configure Parameter

        // freuqncy
        CALIB_FREQ_SCALING_FACTOR_SIZE = 0x4,
        CALIB_V_SCALING_FACTOR_SIZE = 0x4,
        CALIB_I_SCALING_FACTOR_SIZE = 0x4,
        /// <summary>
        /// The frequency factor at 0x900 is followed directly by twelve 4-byte voltage factors,
        /// four per phase, so CALIB_V3_SCALING_FACTOR4 ends at 0x933.
        /// </summary>
        CALIB_FREQ_SCALING_FACTOR = 0x900,

        //voltage
        CALIB_V1_SCALING_FACTOR1 = 0x904,
        CALIB_V1_SCALING_FACTOR2 = 0x908,
        CALIB_V1_SCALING_FACTOR3 = 0x90C,
        CALIB_V1_SCALING_FACTOR4 = 0x910,
        CALIB_V2_SCALING_FACTOR1 = 0x914,
        CALIB_V2_SCALING_FACTOR2 = 0x918,
        CALIB_V2_SCALING_FACTOR3 = 0x91C,
        CALIB_V2_SCALING_FACTOR4 = 0x920,
        CALIB_V3_SCALING_FACTOR1 = 0x924,
        CALIB_V3_SCALING_FACTOR2 = 0x928,
        CALIB_V3_SCALING_FACTOR3 = 0x92C,
        CALIB_V3_SCALING_FACTOR4 = 0x930,

        //current
        CALIB_I1_SCALING_FACTOR1 = 0xA00,
        CALIB_I1_SCALING_FACTOR2 = 0xA04,
        CALIB_I1_SCALING_FACTOR3 = 0xA08,
        CALIB_I1_SCALING_FACTOR4 = 0xA0C,
        CALIB_I1_SCALING_FACTOR5 = 0xA10,
        CALIB_I1_SCALING_FACTOR6 = 0xA14,
        CALIB_I1_SCALING_FACTOR7 = 0xA18,
        CALIB_I1_SCALING_FACTOR8 = 0xA1C,
        CALIB_I1_SCALING_FACTOR9 = 0xA20,
        /// <summary>
        /// Each current phase has its own 0x100 page holding nine 4-byte factors, with phase n at
        /// 0x900 + n*0x100; for example, I2 fills 0xB00–0xB23.
        /// </summary>
        CALIB_I2_SCALING_FACTOR1 = 0xB00,
        CALIB_I2_SCALING_FACTOR2 = 0xB04,
        CALIB_I2_SCALING_FACTOR3 = 0xB08,
        CALIB_I2_SCALING_FACTOR4 = 0xB0C,
        CALIB_I2_SCALING_FACTOR5 = 0xB10,
        CALIB_I2_SCALING_FACTOR6 = 0xB14,
        CALIB_I2_SCALING_FACTOR7 = 0xB18,
        CALIB_I2_SCALING_FACTOR8 = 0xB1C,
        CALIB_I2_SCALING_FACTOR9 = 0xB20,
        CALIB_I3_SCALING_FACTOR1 = 0xC00,
        CALIB_I3_SCALING_FACTOR2 = 0xC04,
        CALIB_I3_SCALING_FACTOR3 = 0xC08,
        CALIB_I3_SCALING_FACTOR4 = 0xC0C,
        CALIB_I3_SCALING_FACTOR5 = 0xC10,
        CALIB_I3_SCALING_FACTOR6 = 0xC14,
        CALIB_I3_SCALING_FACTOR7 = 0xC18,
        CALIB_I3_SCALING_FACTOR8 = 0xC1C,
        CALIB_I3_SCALING_FACTOR9 = 0xC20,

        //phase
        CALIB_PH_LOAD_DEPENDENT_ADJ_MIN_SIZE = 0x4,
        CALIB_PH_LOAD_DEPENDENT_ADJ_SIN_SIZE = 0x4,
        CALIB_PH_LOAD_DEPENDENT_ADJ_COSINE_SIZE = 0x4,

        /// <summary>
        /// Each adjustment set holds MIN, SIN and COSINE for three phases, nine 4-byte entries. Set
        /// 1 starts at 0x500 and sets 2 to 4 at 0x1300, 0x1400 and 0x1500, with phase n's MIN at
        /// base + (n-1)*12; for example, PH2 MIN is 0x500 + 12 = 0x50C.
        /// </summary>
        CALIB_PH1_LOAD_DEPENDENT_ADJ1_MIN = 0x500,
        CALIB_PH1_LOAD_DEPENDENT_ADJ1_SIN = 0x504,
        CALIB_PH1_LOAD_DEPENDENT_ADJ1_COSINE = 0x508,
        CALIB_PH2_LOAD_DEPENDENT_ADJ1_MIN = 0x50C,
        CALIB_PH2_LOAD_DEPENDENT_ADJ1_SIN = 0x510,
        CALIB_PH2_LOAD_DEPENDENT_ADJ1_COSINE = 0x514,
        CALIB_PH3_LOAD_DEPENDENT_ADJ1_MIN = 0x518,
        CALIB_PH3_LOAD_DEPENDENT_ADJ1_SIN = 0x51C,
        CALIB_PH3_LOAD_DEPENDENT_ADJ1_COSINE = 0x520,

        CALIB_PH1_LOAD_DEPENDENT_ADJ2_MIN = 0x1300,
        CALIB_PH1_LOAD_DEPENDENT_ADJ2_SIN = 0x1304,
        CALIB_PH1_LOAD_DEPENDENT_ADJ2_COSINE = 0x1308,
        CALIB_PH2_LOAD_DEPENDENT_ADJ2_MIN = 0x130C,
        CALIB_PH2_LOAD_DEPENDENT_ADJ2_SIN = 0x1310,
        CALIB_PH2_LOAD_DEPENDENT_ADJ2_COSINE = 0x1314,
        CALIB_PH3_LOAD_DEPENDENT_ADJ2_MIN = 0x1318,
        CALIB_PH3_LOAD_DEPENDENT_ADJ2_SIN = 0x131C,
        CALIB_PH3_LOAD_DEPENDENT_ADJ2_COSINE = 0x1320,

        CALIB_PH1_LOAD_DEPENDENT_ADJ3_MIN = 0x1400,
        CALIB_PH1_LOAD_DEPENDENT_ADJ3_SIN = 0x1404,
        CALIB_PH1_LOAD_DEPENDENT_ADJ3_COSINE = 0x1408,
        CALIB_PH2_LOAD_DEPENDENT_ADJ3_MIN = 0x140C,
        CALIB_PH2_LOAD_DEPENDENT_ADJ3_SIN = 0x1410,
        CALIB_PH2_LOAD_DEPENDENT_ADJ3_COSINE = 0x1414,
        CALIB_PH3_LOAD_DEPENDENT_ADJ3_MIN = 0x1418,
        CALIB_PH3_LOAD_DEPENDENT_ADJ3_SIN = 0x141C,
        CALIB_PH3_LOAD_DEPENDENT_ADJ3_COSINE = 0x1420,

        CALIB_PH1_LOAD_DEPENDENT_ADJ4_MIN = 0x1500,
        CALIB_PH1_LOAD_DEPENDENT_ADJ4_SIN = 0x1504,
        CALIB_PH1_LOAD_DEPENDENT_ADJ4_COSINE = 0x1508,
        CALIB_PH2_LOAD_DEPENDENT_ADJ4_MIN = 0x150C,
        CALIB_PH2_LOAD_DEPENDENT_ADJ4_SIN = 0x1510,
        CALIB_PH2_LOAD_DEPENDENT_ADJ4_COSINE = 0x1514,
        CALIB_PH3_LOAD_DEPENDENT_ADJ4_MIN = 0x1518,
        CALIB_PH3_LOAD_DEPENDENT_ADJ4_SIN = 0x151C,
        CALIB_PH3_LOAD_DEPENDENT_ADJ4_COSINE = 0x1520,

        //Current
        CALIB_DC_CURR_SCALING_FACTOR_SIZE = 0x4,

        /// <summary>
        /// External-shunt factors fill 0x1000–0x100B, and the first three internal ones fill
        /// 0x100C–0x1017.
        /// </summary>
        CALIB_DC_CURR_EXTSHUNT_SCALING_FACTOR1 = 0x1000,
        CALIB_DC_CURR_EXTSHUNT_SCALING_FACTOR2 = 0x1004,
        CALIB_DC_CURR_EXTSHUNT_SCALING_FACTOR3 = 0x1008,
        CALIB_DC_CURR_INTSHUNT_SCALING_FACTOR1 = 0x100C,
        CALIB_DC_CURR_INTSHUNT_SCALING_FACTOR2 = 0x1010,
        CALIB_DC_CURR_INTSHUNT_SCALING_FACTOR3 = 0x1014,
        CALIB_DC_CURR_INTSHUNT_SCALING_FACTOR4 = 0x1300,
        CALIB_DC_CURR_INTSHUNT_SCALING_FACTOR5 = 0x1304,
        CALIB_DC_CURR_INTSHUNT_SCALING_FACTOR6 = 0x1308,

        /// <summary>
        /// Three constants per output in 4-byte steps; output 2 begins 12 bytes after output 1, at
        /// 0x160C.
        /// </summary>
        CALIB_VOUT1_CONSTANT1 = 0x1600,
        CALIB_VOUT1_CONSTANT2 = 0x1604,
        CALIB_VOUT1_CONSTANT3 = 0x1608,
        CALIB_VOUT2_CONSTANT1 = 0x160C,
        CALIB_VOUT2_CONSTANT2 = 0x1610,
        CALIB_VOUT2_CONSTANT3 = 0x1614,

        /// <summary>
        /// Same layout as the voltage constants above, on page 0x1700.
        /// </summary>
        CALIB_IOUT1_CONSTANT1 = 0x1700,
        CALIB_IOUT1_CONSTANT2 = 0x1704,
        CALIB_IOUT1_CONSTANT3 = 0x1708,
        CALIB_IOUT2_CONSTANT1 = 0x170C,
        CALIB_IOUT2_CONSTANT2 = 0x1710,
        CALIB_IOUT2_CONSTANT3 = 0x1714,

        //calib parameter added on 17 marh 2014
        CALIB_VOUT1_CONSTANT1_M = 0xD00,
        /// <summary>
        /// Each output has an M then C pair 4 bytes apart, and outputs step by 8 bytes. For
        /// constant k, output n's M sits at that constant's page base + (n-1)*8; for example,
        /// CALIB_VOUT3_CONSTANT2_M = 0xE00 + 16 = 0xE10.
        /// </summary>
        CALIB_VOUT1_CONSTANT1_C = 0xD04,
        CALIB_VOUT2_CONSTANT1_M = 0xD08,
        CALIB_VOUT2_CONSTANT1_C = 0xD0C,
        CALIB_VOUT3_CONSTANT1_M = 0xD10,
        CALIB_VOUT3_CONSTANT1_C = 0xD14,
        CALIB_VOUT4_CONSTANT1_M = 0xD18,
        CALIB_VOUT4_CONSTANT1_C = 0xD1C,
        CALIB_VOUT1_CONSTANT2_M = 0xE00,
        CALIB_VOUT1_CONSTANT2_C = 0xE04,
        CALIB_VOUT2_CONSTANT2_M = 0xE08,
        CALIB_VOUT2_CONSTANT2_C = 0xE0C,
        CALIB_VOUT3_CONSTANT2_M = 0xE10,
        CALIB_VOUT3_CONSTANT2_C = 0xE14,
        CALIB_VOUT4_CONSTANT2_M = 0xE18,
        CALIB_VOUT4_CONSTANT2_C = 0xE1C,
        CALIB_VOUT1_CONSTANT3_M = 0xF00,
        CALIB_VOUT1_CONSTANT3_C = 0xF04,
        CALIB_VOUT2_CONSTANT3_M = 0xF08,
        CALIB_VOUT2_CONSTANT3_C = 0xF0C,
        CALIB_VOUT3_CONSTANT3_M = 0xF10,
        CALIB_VOUT3_CONSTANT3_C = 0xF14,
        CALIB_VOUT4_CONSTANT3_M = 0xF18,
        CALIB_VOUT4_CONSTANT3_C = 0xF1C,
        CALIB_VOUT1_CONSTANT4_M = 0x1000,
        CALIB_VOUT1_CONSTANT4_C = 0x1004,
        CALIB_VOUT2_CONSTANT4_M = 0x1008,
        CALIB_VOUT2_CONSTANT4_C = 0x100C,
        CALIB_VOUT3_CONSTANT4_M = 0x1010,
        CALIB_VOUT3_CONSTANT4_C = 0x1014,
        CALIB_VOUT4_CONSTANT4_M = 0x1018,
        CALIB_VOUT4_CONSTANT4_C = 0x101C,

        /// <summary>
        /// Current pairs follow the same formula on pages 0x600, 0x700, 0x800 and 0x1600.
        /// </summary>
        CALIB_IOUT1_CONSTANT1_M = 0x600,
        CALIB_IOUT1_CONSTANT1_C = 0x604,
        CALIB_IOUT2_CONSTANT1_M = 0x608,
        CALIB_IOUT2_CONSTANT1_C = 0x60C,
        CALIB_IOUT3_CONSTANT1_M = 0x610,
        CALIB_IOUT3_CONSTANT1_C = 0x614,
        CALIB_IOUT4_CONSTANT1_M = 0x618,
        CALIB_IOUT4_CONSTANT1_C = 0x61C,
        CALIB_IOUT1_CONSTANT2_M = 0x700,
        CALIB_IOUT1_CONSTANT2_C = 0x704,
        CALIB_IOUT2_CONSTANT2_M = 0x708,
        CALIB_IOUT2_CONSTANT2_C = 0x70C,
        CALIB_IOUT3_CONSTANT2_M = 0x710,
        CALIB_IOUT3_CONSTANT2_C = 0x714,
        CALIB_IOUT4_CONSTANT2_M = 0x718,
        CALIB_IOUT4_CONSTANT2_C = 0x71C,
        CALIB_IOUT1_CONSTANT3_M = 0x800,
        CALIB_IOUT1_CONSTANT3_C = 0x804,
        CALIB_IOUT2_CONSTANT3_M = 0x808,
        CALIB_IOUT2_CONSTANT3_C = 0x80C,
        CALIB_IOUT3_CONSTANT3_M = 0x810,
        CALIB_IOUT3_CONSTANT3_C = 0x814,
        CALIB_IOUT4_CONSTANT3_M = 0x818,
        CALIB_IOUT4_CONSTANT3_C = 0x81C,
        CALIB_IOUT1_CONSTANT4_M = 0x1600,
        CALIB_IOUT1_CONSTANT4_C = 0x1604,
        CALIB_IOUT2_CONSTANT4_M = 0x1608,
        CALIB_IOUT2_CONSTANT4_C = 0x160C,
        CALIB_IOUT3_CONSTANT4_M = 0x1610,
        CALIB_IOUT3_CONSTANT4_C = 0x1614,
        CALIB_IOUT4_CONSTANT4_M = 0x1618,
        CALIB_IOUT4_CONSTANT4_C = 0x161C,

        //reload parameter
        RELOAD_CONFIG = 0xFFFF,
        RELAOD_BYTE = 0xFF,

        //calib parameter added on 17 marh for FDCP RT conn
        CALIB_2W3WPT100_M1 = 0x500,
        CALIB_2W3WPT100_C1 = 0x504,
        CALIB_2W3WPT100_M2 = 0x508,
        CALIB_2W3WPT100_C2 = 0x50C,
        CALIB_2W3WPT100_M3 = 0x510,
        CALIB_2W3WPT100_C3 = 0x514,
        CALIB_2W3WPT100_M4 = 0x518,
        CALIB_2W3WPT100_C4 = 0x51C,

        CALIB_4WPT100_M1 = 0x700,
        CALIB_4WPT100_C1 = 0x704,
        CALIB_4WPT100_M2 = 0x708,
        CALIB_4WPT100_C2 = 0x70C,
        CALIB_4WPT100_M3 = 0x710,
        CALIB_4WPT100_C3 = 0x714,
        CALIB_4WPT100_M4 = 0x718,
        CALIB_4WPT100_C4 = 0x71C,

        CALIB_2W3WPT1000_M1 = 0x800,
        CALIB_2W3WPT1000_C1 = 0x804,
        CALIB_2W3WPT1000_M2 = 0x808,
        CALIB_2W3WPT1000_C2 = 0x80C,
        CALIB_2W3WPT1000_M3 = 0x810,
        CALIB_2W3WPT1000_C3 = 0x814,
        CALIB_2W3WPT1000_M4 = 0x818,
        CALIB_2W3WPT1000_C4 = 0x81C,

        CALIB_4WPT1000_M1 = 0x900,
        CALIB_4WPT1000_C1 = 0x904,
        CALIB_4WPT1000_M2 = 0x908,
        CALIB_4WPT1000_C2 = 0x90C,
        CALIB_4WPT1000_M3 = 0x910,
        CALIB_4WPT1000_C3 = 0x914,
        CALIB_4WPT1000_M4 = 0x918,
        CALIB_4WPT1000_C4 = 0x91C,

        CALIB_2W3WRT15K_M1 = 0xB00,
        CALIB_2W3WRT15K_C1 = 0xB04,
        CALIB_2W3WRT15K_M2 = 0xB08,
        CALIB_2W3WRT15K_C2 = 0xB0C,
        CALIB_2W3WRT15K_M3 = 0xB10,
        CALIB_2W3WRT15K_C3 = 0xB14,
        CALIB_2W3WRT15K_M4 = 0xB18,
        CALIB_2W3WRT15K_C4 = 0xB1C,

        CALIB_4WRT15K_M1 = 0xC00,
        CALIB_4WRT15K_C1 = 0xC04,
        CALIB_4WRT15K_M2 = 0xC08,
        CALIB_4WRT15K_C2 = 0xC0C,
        CALIB_4WRT15K_M3 = 0xC10,
        CALIB_4WRT15K_C3 = 0xC14,
        CALIB_4WRT15K_M4 = 0xC18,
        CALIB_4WRT15K_C4 = 0xC1C,

        /// <summary>
        /// AVG_CALIB_RES shares 0x200 with AVG_CALIB_OP_FREQ, and CALIB_AVG_FLAG shares 0x610 with
        /// CALIB_IOUT3_CONSTANT1_M, so converting either number to a name may give the other
        /// member.
        /// </summary>
        AVG_CALIB_RES = 0x200,
        CALIB_AVG_FLAG = 0x610,
        CALIB_FLAG_VALUE = 0x1,


        //for RT CALIB
        RT_INST_VAL = 0x2004,
        /// <summary>
        /// RT_INST_VAL sits at 0x2004, the same number as AC_I1_INST below and Resistance in
        /// Enum_ReadingParameterType.
        /// </summary>
        RT_INST_VAL_SIZE = 0x4,
        CALIB_MEAS_MODE_RT = 0x2900,
        CALIB_RT_DataRate = 0x2010,
        CALIB_RT_DataRate_SIZE = 0x4,

        //for scalingfactor constant
        CALIB_V_COMMIS_CONST = 0x1800,
        /// <summary>
        /// 0x1808 has no name here. The output factors at 0x180C and 0x1810 have the same numbers
        /// as DAC_CurrentConstant and DAC_VoltageConstant in Enum_ReadingParameterType.
        /// </summary>
        CALIB_I_COMMIS_CONST = 0x1804,
        CALIB_VOUT_FACTOR = 0x1810,
        CALIB_IOUT_FACTOR = 0x180C,



        //continuous measure and Error flag 
        FLAG_SIZE = 0x1,
        /// <summary>
        /// FLAG_FACT and FLAG_FIELD are adjacent one-byte locations at 0x1FE0 and 0x1FE1, as
        /// FLAG_SIZE gives.
        /// </summary>
        FLAG_FACT = 0x00001FE0,
        FLAG_FIELD = 0x00001FE1,
        FLAG_NEW_DATA = 0xF,
        FLAG_OLD_DATA = 0x7,

        //Read Instantaneous Values period and frequency
        AC_FRQ_INST = 0x2018,

        //read reading parameter
        AC_V1_INST = 0x2000,
        /// <summary>
        /// AC_V1_INST and AC_PHASE1_INST share 0x2000. The phase entries mark pages 0x100 apart,
        /// matching the L1, L2 and L3 pages in Enum_ReadingParameterType.
        /// </summary>
        AC_I1_INST = 0x2004,
        AC_VI1_INST = 0x200C,
        DC_V1_INST = 0x2020,
        DC_I1_INST = 0x2024,
        AC_PHASE1_INST = 0x2000,
        AC_PHASE2_INST = 0x2100,
        AC_PHASE3_INST = 0x2200,

        //Read dc offset for average data
        DC_OFF_AVG_V1 = 0x300,
        /// <summary>
        /// Offsets are 2 bytes wide, but 0x304 carries no name, so V2 starts at 0x306 rather than
        /// 0x304.
        /// </summary>
        DC_OFF_AVG_I1 = 0x302,
        DC_OFF_AVG_V2 = 0x306,
        DC_OFF_AVG_I2 = 0x308,
        DC_OFF_AVG_V3 = 0x30A,
        DC_OFF_AVG_I3 = 0x30C,

        //Read dc offset for calibration
        DC_OFF_CALIB_V1 = 0x400,
        /// <summary>
        /// Same pattern as the averaging offsets, moved up to page 0x400.
        /// </summary>
        DC_OFF_CALIB_I1 = 0x402,
        DC_OFF_CALIB_V2 = 0x406,
        DC_OFF_CALIB_I2 = 0x408,
        DC_OFF_CALIB_V3 = 0x40A,
        DC_OFF_CALIB_I3 = 0x40C,


        //For isolated out parameters
        CALIB_IOUT_READ_OUTPUT1 = 17080104,
        /// <summary>
        /// These values are written in decimal, not hex like the rest, and None takes 17140205, one
        /// above CALIB_IOUT_WRITE_OUTPUT2.
        /// </summary>
        CALIB_IOUT_READ_OUTPUT2 = 17140104,
        CALIB_IOUT_WRITE_OUTPUT1 = 17080204,
        CALIB_IOUT_WRITE_OUTPUT2 = 17140204,
        None = 17140205
    }


    /// <summary>
    /// Per-phase readings share an offset within a 0x100 page: L1 at 0x20xx, L2 at 0x21xx and L3 at
    /// 0x22xx. For example, ActivePowerL2 = 0x2100 + 0x08 = 0x2108, while system-wide values sit in
    /// 0x23xx.
    /// </summary>
    public enum Enum_ReadingParameterType
    {
        VoltageL1 = 0x2000,
        VoltageL2 = 0x2100,
        VoltageL3 = 0x2200,
        VoltageL1_L2 = 0x2310,
        VoltageL2_L3 = 0x2314,
        VoltageL3_L1 = 0x2318,
        VoltageSystem = 0x2328,
        CurrrentL1 = 0x2004,
        CurrrentL2 = 0x2104,
        CurrrentL3 = 0x2204,
        CurrentSystem = 0x232C,
        ActivePowerSystem = 0x2300,
        ActivePowerL1 = 0x2008,
        ActivePowerL2 = 0x2108,
        ActivePowerL3 = 0x2208,
        ReactivePowerSystem = 0x2304,
        ReactivePowerL1 = 0x2010,
        ReactivePowerL2 = 0x2110,
        ReactivePowerL3 = 0x2210,
        ApparentPowerSystem = 0x2308,
        ApparentPowerL1 = 0x2014,
        ApparentPowerL2 = 0x2114,
        ApparentPowerL3 = 0x2214,
        FrequencyL1 = 0x2018,
        PowerFactorSystem = 0x230C,
        PowerFactorL1 = 0x201C,
        PowerFactorL2 = 0x211C,
        PowerFactorL3 = 0x221C,
        LoadPowerFactorSystem = 0x2330,
        LoadPowerFactorL1 = 0x2028,
        LoadPowerFactorL2 = 0x2128,
        LoadPowerFactorL3 = 0x2228,
        DC_VoltageL1 = 0x2020,
        DC_CurrentL1 = 0x2024,
        /// <summary>
        /// Resistance has the same value as CurrrentL1, so the two are aliases in any numeric
        /// comparison or name lookup.
        /// </summary>
        Resistance = 0x2004,

        /// <summary>
        /// DAC counts are 2 bytes apart, so the four outputs span 0x2400–0x2407.
        /// </summary>
        DAC_Count_OP1 = 0x2400,
        DAC_Count_OP2 = 0x2402,
        DAC_Count_OP3 = 0x2404,
        DAC_Count_OP4 = 0x2406,

        DAC_CurrentConstant = 0x180C,
        DAC_VoltageConstant = 0x1810,

        /// <summary>
        /// None is 0, the default value of any enum field, so an unassigned
        /// Enum_ReadingParameterType reads as None.
        /// </summary>
        None = 0x00000000

    }

    /// <summary>
    /// Values run 0x00 to 0x0B with no gaps, twelve members, so Enum.IsDefined is false for any
    /// other number cast to this type.
    /// </summary>
    public enum Enum_Wiring
    {
        /// <summary>
        /// Display text is attached through DescriptionAttribute and can only be read by
        /// reflection, so editing it changes the shown text but not the stored value.
        /// </summary>
        [System.ComponentModel.Description("L1")]
        L1 = 0x00,
        [System.ComponentModel.Description("asymmetric (D)")]
        AsymmetricD = 0x01,
        [System.ComponentModel.Description("balanced U12,U23,L1")]
        balancedU12_U23_L1 = 0x02,
        [System.ComponentModel.Description("asymmetric (Y)")]
        AsymmetricY = 0x03,
        [System.ComponentModel.Description("balanced")]
        balanced = 0x04,
        [System.ComponentModel.Description("balanced U12, L1")]
        balancedU12_L1 = 0x05,
        [System.ComponentModel.Description("balanced U23, L1")]
        balancedU23_L1 = 0x06,
        [System.ComponentModel.Description("balanced U31, L1")]
        balancedU31_L1 = 0x07,
        [System.ComponentModel.Description("PT100")]
        PT100 = 0x08,
        [System.ComponentModel.Description("PT500")]
        PT500 = 0x09,
        [System.ComponentModel.Description("PT1000")]
        PT1000 = 0x0A,
        [System.ComponentModel.Description("RT(0-14Kohm)")]
        RT_0_to_15Kohm = 0x0B

    }


    /// <summary>
    /// Const strings are copied into each compiled assembly that references them, so a change here
    /// takes effect only after those assemblies are rebuilt. Each output 1–4 has one READ and one
    /// WRITE string of eight characters.
    /// </summary>
    public static class ThreePhaseParam
    {
        public const string CALIB_3P_IOUT_READ_OUTPUT1 = "08040104";
        public const string CALIB_3P_IOUT_READ_OUTPUT2 = "080C0104";
        public const string CALIB_3P_IOUT_READ_OUTPUT3 = "08140104";
        public const string CALIB_3P_IOUT_READ_OUTPUT4 = "081C0104";
        public const string CALIB_3P_IOUT_WRITE_OUTPUT1 = "08040204";
        public const string CALIB_3P_IOUT_WRITE_OUTPUT2 = "080C0204";
        public const string CALIB_3P_IOUT_WRITE_OUTPUT3 = "08140204";
        public const string CALIB_3P_IOUT_WRITE_OUTPUT4 = "081C0204";

    }


}

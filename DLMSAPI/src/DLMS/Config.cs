/*
 * Gathers the numeric constants the DLMS code shares: tag values for encoded data types, response
 * PDU kinds, service and link status codes, application context and authentication levels, and
 * link connection states. It also holds two small ushort min/max helpers. Every member is static,
 * so callers read the values or call the helpers directly, with no setup and no call order to
 * follow.
 */
namespace DLMS
{
    static class Config
    {
        /// <summary>
        /// Declared as byte, unlike the int constants below, so it fits a byte field or buffer slot
        /// without a cast.
        /// </summary>
        public const byte APP_CONTEXT = 0;

        /* Data Types */

        public const int DT_NULL_DATA = 0x00;
        public const int DT_ARRAY = 0x01;
        public const int DT_STRUCTURE = 0x02;
        public const int DT_BOOLEAN = 0x03;
        public const int DT_BIT_STRING = 0x04;
        public const int DT_DOUBLE_LONG = 0x05;
        public const int DT_DOUBLE_LONG_UNSIGNED = 0x06;
        public const int DT_FLOATING_POINT = 0x07;
        public const int DT_OCTET_STRING = 0x09;
        public const int DT_VISIBLE_STRING = 0x0A;
        public const int DT_TIME = 0x0B;
        public const int DT_BCD = 0x0D;
        public const int DT_INTEGER = 0x0F;
        public const int DT_LONG = 0x10;
        public const int DT_UNSIGNED = 0x11;
        public const int DT_LONG_UNSIGNED = 0x12;
        public const int DT_COMPACT_ARRAY = 0x13;
        public const int DT_LONG64 = 0x14;
        public const int DT_UNSIGNED_LONG64 = 0x15;
        public const int DT_ENUM = 0x16;
        public const int DT_REAL32 = 0x17;
        public const int DT_REAL64 = 0x18;
        public const int DT_OBJECT_IDENTIFIER = 0x06;

        /* Response PDU Types */

        public const int RES_GET_NORMAL         = 0x01;
        public const int RES_GET_WITH_BLOCK     = 0x02;
        public const int RES_SET_NORMAL         = 0x03;
        public const int RES_SET_WITH_BLOCK     = 0x04;
        public const int RES_SET_WITH_LAST_BLOCK= 0x05;
        public const int RES_ACT_NORMAL         = 0x06;
        public const int RES_READ               = 0x07;
        public const int RES_WRITE              = 0x08;
        public const int RES_RLRE               = 0x09;

        /* Service Error Codes */

        public const int SUCCESS        = 0x00;
        public const int FAILURE        = 0x01;

        public const int SNRM_INVALID_ADDRESSING= 0x1;
        public const int RESPONSE_TIMEOUT       = 0x2;
        public const int BAD_SEQ_NUMBER         = 0x3;
        public const int UNKNOWN_FRAME          = 0x4;
        public const int HDLC_UA                = 0x5;
        public const int HDLC_DM                = 0x6;
        public const int HDLC_RNR               = 0x7;
        public const int HDLC_I                 = 0x8;
        public const int AARQ_SUCCESS           = 0x9;
        public const int AARQ_NO_REASON_GIVEN   = 0x1;
        public const int NO_SPACE_COSEM         = 0xA;
        public const int BAD_LLC_HEADER         = 0xB;
        public const int ENCODE_ERROR           = 0xC;
        public const int BAD_INVOKEID           = 0xD;
        public const int UNKNOWN_RESULT         = 0xE;
        public const int BAD_SN_SEQ             = 0xF;
        public const int BAD_BLOCKNO            = 0x10;
        public const int BAD_RLRQREASON         = 0x11;

        /// <summary>
        /// These sit near the top of the byte range, far above the 0x1 to 0x11 status codes, so
        /// they never share a value with any of them.
        /// </summary>
        public const int ABORTED                = 0xF5;
        public const int WAITING_BLOCK          = 0xFE;
        public const int WAITING_WINDOW         = 0xFD;

        /* Application Context Name */
        public const int APPCTXT_LN_NO_CIPHERING = 0x01;
        public const int APPCTXT_SN_NO_CIPHERING = 0x02;
        public const int APPCTXT_LN_CIPHERING    = 0x03;
        public const int APPCTXT_SN_CIPHERING    = 0x04;

        /* Authentication Mechanism */
        public const int AUTHMECH_LOWEST_LEVEL =0x00;
        public const int AUTHMECH_LOW_LEVEL    =0x01;
        public const int AUTHMECH_HIGH_LEVEL   =0x02;

        /* LLC Connection States */
        public const int INACTIVE      = -1;
        public const int DISCONNECTED  = 0;
        public const int CONNECTED     = 1;
        public const int ASSOCIATED    = 2;

        /// <summary>
        /// Returns the larger of the two; on a tie, x &lt; y is false, so x is returned. For
        /// example, KDEFS_MAX(3, 7) gives 7.
        /// </summary>
        public static ushort KDEFS_MAX(ushort x,ushort y)
        {
            return ((x) < (y)? (y) : (x));
        }

        /// <summary>
        /// Returns the smaller of the two, and equal inputs give x. For example, KDEFS_MIN(3, 7)
        /// gives 3.
        /// </summary>
        public static ushort KDEFS_MIN(ushort x, ushort y)
        {
            return ((x) > (y) ? (y) : (x));
        }
    }
}

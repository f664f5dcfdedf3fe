using VelriNex.ConfigurationData;
using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// Codes of the general comms screen.
    /// </summary>
    public static class CommonEnums
    {
        /// <summary>
        /// Operation codes shown in the status dialog (OperationTypeDescription); the read callback passes 8, the
        /// get twin of the write.
        /// </summary>
        public enum FormType
        {
            GENERALCOMM = (int)ConstantDeclaration.OperationType.RC_SET_GCOMMS_CONFIGURATION
        }

        /// <summary>
        /// Section whose validator (SectionValidation) checks one edited comms value.
        /// </summary>
        public enum OperationID
        {
            VALIDATEGENERALCOMMS = (int)ESectionNumber.eSecGCommunication
        }

        /// <summary>
        /// Sub option keys of the baud rate and protocol lists (VelriNex Cfg_SubOptionID) and the combo tags of the
        /// screen: 1-3 baud rate (and protocol list) of channels A, B, C; tags 4-6 the protocols of A, B, C; TIMESYNC
        /// the option the comms validator checks an IP address under.
        /// </summary>
        public enum OptionalID
        {
            GENERALCOMMS = (int)Cfg_SubOptionID.ProtocolChnA,
            CHANNELBCOMM = (int)Cfg_SubOptionID.ProtocolChnB,
            CHANNELCCOMM = (int)Cfg_SubOptionID.ProtocolChnC,
            EXTCOMM1 = (int)Cfg_SubOptionID.ProtocolChnTCP1,
            EXTCOMM2 = (int)Cfg_SubOptionID.ProtocolChnTCP2,
            EXTCOMM = (int)Cfg_SubOptionID.ProtocolChnTCP,
            GENERALCOMMSPROTOCOL = 4,
            CHANNELBCOMMPROTOCOL = 5,
            CHANNELCCOMMPROTOCOL = 6,
            TIMESYNC = 7
        }

        /// <summary>
        /// Result codes: OK is the controller's success; the others are the codes the pre-write check may give
        /// for the comms section (guesses: no data gives them, distinct and not 0).
        /// </summary>
        public enum StatusCode
        {
            OK = 0,
            MDM_ERROR_NEXT_BILLINGDATE = 1001,
            RTC_ERROR_WRONG_DAY_OF_WEEK = 1002,
            RTC_ERROR_INVALID_DAY_OF_WEEK = 1003,
            DLMS_LIMITED_SUPPORTED_TAG_NAME = 1004,
            DLMS_LIMITED_SUPPORTED_CONFG_OPTION = 1005
        }
    }
}

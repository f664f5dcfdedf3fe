/*
 * Turns an integer status code into the message text shown to the user, and gives names to a few
 * of those codes. GetStatusMessages is a single switch. Most cases read a static member of
 * Rx_StatusMessageDescription, and a few build the text inline, joining lines with
 * Environment.NewLine. COMM_PORT_INUSE and the nested enums only supply numbers; to get text for
 * one, a caller casts it to int and passes it in. Nothing is cached or shared, so there is no
 * required call order.
 */
using System;
using ZalviLin.ResourceFile;

namespace ZalviLin
{
    /// <summary>
    /// Holds only constants, nested enums and one static method, with no mutable fields, so
    /// repeated or concurrent calls always map the same code to the same text.
    /// </summary>
    public static class StatusMessageDescription
    {
        /// <summary>
        /// Port busy: the code the screens show when another operation holds the meter port
        /// (they pass 17 for the same case).
        /// </summary>
        public const int COMM_PORT_INUSE = (int)ConstantDeclaration.StatusMessages.FAIL_PORT_ACCESS_DENIED;

        /// <summary>
        /// Gives the port-busy code a second name. COMMS_BUSY has the same value as
        /// LeafAccessStatusCode.COMMUNICATION_BUSY, so either one cast to int selects the same case
        /// in GetStatusMessages.
        /// </summary>
        public enum StatusMessageEnum
        {
            /// <summary>
            /// An enum member may be initialised from COMM_PORT_INUSE because a cast of an enum
            /// member to int is a compile-time constant. A rebuild after FAIL_PORT_ACCESS_DENIED
            /// changes moves the const and both enums together, but other assemblies keep the
            /// number that was copied into them when they were compiled, until they are rebuilt.
            /// </summary>
            COMMS_BUSY = COMM_PORT_INUSE
        }

        /// <summary>
        /// COMMUNICATION_BUSY is the port-busy code; METER_TIME_NOT_REACHABLE reports that the
        /// meter could not be reached, with the meter connection failure text.
        /// </summary>
        public enum LeafAccessStatusCode
        {
            COMMUNICATION_BUSY = COMM_PORT_INUSE,
            /// <summary>
            /// The number comes from FAIL_CONNECTION_TO_METER, while GetStatusMessages matches on
            /// literal numbers. The text this member yields therefore depends on which literal case
            /// that value lands on.
            /// </summary>
            METER_TIME_NOT_REACHABLE = (int)ConstantDeclaration.StatusMessages.FAIL_CONNECTION_TO_METER
        }

        /// <summary>
        /// Failure codes of a meter transaction that the time set screen turns into
        /// METER_TIME_NOT_REACHABLE. No code in this assembly gives them; they have numbers of their
        /// own, distinct from each other and from the status codes above.
        /// </summary>
        public enum GeneralConfigureCode
        {
            /// <summary>
            /// GetStatusMessages has no case above 121, so passing 1001 or 1002 returns the empty
            /// string. A caller that shows these codes must supply its own text.
            /// </summary>
            DISCONNECTION_ERROR = 1001,
            DLMS_CONFIGURE_FAILED = 1002
        }

        /// <summary>
        /// RETRY_EXCEEDED continues the numbering from 1002 at 1003, keeping it clear of every
        /// literal case below. Like the configure codes, it maps to the empty string.
        /// </summary>
        public enum NetworkConnectionStatusCode
        {
            RETRY_EXCEEDED = 1003
        }

        /// <summary>
        /// Accepts any int and throws nothing for an unknown one. Each case assigns exactly one
        /// string and breaks, and a code with no case falls through to the initial value. For
        /// example, 2 gives RC_FAIL_GETCONFIGURATION_BLOCKREAD, while 5, 6, 26, 27, 45, 79, 86, 98,
        /// 101, any negative code, and anything above 121 give the empty string.
        /// </summary>
        public static string GetStatusMessages(int MessageCode)
        {
            // There is no default branch, so this starting value is the result for every code
            // without a case.
            string statusMessage = "";

            // The case labels are not in numeric order (8 follows 11, and 42 sits between 35 and
            // 36). Order has no effect, because C# rejects a repeated label at compile time.
            // Before adding a code, search for its number here.
            switch (MessageCode)
            {
                // 0 is the only success code in the table. Every other case yields failure or
                // warning text.
                case 0: statusMessage = Rx_StatusMessageDescription.RC_SUCCESS;
                    break;
                case 1: statusMessage = Rx_StatusMessageDescription.RC_FAIL_GETCONFIGURATION_CMD;
                    break;
                case 2: statusMessage = Rx_StatusMessageDescription.RC_FAIL_GETCONFIGURATION_BLOCKREAD;
                    break;
                case 3: statusMessage = Rx_StatusMessageDescription.RC_FAIL_SETCONFIGURATION_CMD;
                    break;
                case 4: statusMessage = Rx_StatusMessageDescription.RC_FAIL_SETCONFIGURATION_BLOCKREAD;
                    break;
                case 7: statusMessage = Rx_StatusMessageDescription.RC_FAIL_INITIALIZE_COMPORT;
                    break;
                case 9: statusMessage = Rx_StatusMessageDescription.RC_FAIL_IOVARIANTMISMATCH;
                    break;
                case 10: statusMessage = Rx_StatusMessageDescription.RC_FAIL_VERSIONMISMATCH;
                    break;
                case 11: statusMessage = Rx_StatusMessageDescription.RC_FAIL_IOSECNOTSUPPORTED;
                    break;
                // 8, the meter connection failure, is placed after 11 but behaves like any other
                // single case.
                case 8:
                    statusMessage = Rx_StatusMessageDescription.RC_FAIL_CONNECTION_TO_METER;
                    break;
                case 12: statusMessage = Rx_StatusMessageDescription.RC_FAIL_INVALID_IPADDRESS;
                    break;
                case 13: statusMessage = Rx_StatusMessageDescription.RC_FAIL_FREE_LICENSE_NOT_SUPPORTED;
                    break;
                case 14: statusMessage = Rx_StatusMessageDescription.RC_FAIL_INVALID_PASSWORD_ENTERED;
                    break;
                case 15: statusMessage = Rx_StatusMessageDescription.RC_FAIL_CONFIGURATIONID;
                    break;
                case 16: statusMessage = Rx_StatusMessageDescription.RC_FAIL_COP5_INCORRECT_PASSWORD;
                    break;
                case 17: statusMessage = Rx_StatusMessageDescription.RC_FAIL_PORT_ACCESS_DENIED;
                    break;
                case 18: statusMessage = Rx_StatusMessageDescription.RC_FAIL_TRANSACTION_DENIED_INSUFFICIENT_ACCESS;
                    break;
                case 19: statusMessage = Rx_StatusMessageDescription.RC_FAIL_PRECHECK_VALIDATION;
                    break;
                case 20: statusMessage = Rx_StatusMessageDescription.RC_FAIL_GCOMMS_MODBUSMODEMAX2;
                    break;
                case 21: statusMessage = Rx_StatusMessageDescription.RC_FAIL_STOD_HOLIDAYS_REQUIRED;
                    break;
                case 22: statusMessage = Rx_StatusMessageDescription.RC_FAIL_IO_MULTIPLIER_NOTSUPPORTED_PULSELENGTH;
                    break;
                case 23: statusMessage = Rx_StatusMessageDescription.RC_FAIL_GCOMMS_GCOMMSPHYSICALIDLIMIT;
                    break;
                case 24: statusMessage = Rx_StatusMessageDescription.RC_FAIL_GCOMMS_GCOMMSMODBUSIDLIMIT;
                    break;
                case 25: statusMessage = Rx_StatusMessageDescription.RC_FAIL_DIGITALIO_REQUIRED;
                    break;
                // The alarm codes come in two sets. 29, 34, 35, 36 and 42 are the event variants;
                // 30, 31, 32, 33 and 41 are the IO variants. Each set covers the alarm output, the
                // LED, LED1, LED2 and the ALARMLED member.
                case 29: 
                    statusMessage = Rx_StatusMessageDescription.RC_FAIL_ALARM_OUTPUT_FUNCTION_NOT_DEFINED_EVENT;
                    break;
                case 34: 
                    statusMessage = Rx_StatusMessageDescription.RC_FAIL_ALARM_LED_FUNCTION_NOT_DEFINED_EVENT;
                    break;
                case 35:
                    statusMessage = Rx_StatusMessageDescription.RC_FAIL_ALARM_LED1_FUNCTION_NOT_DEFINED_EVENT;
                    break;
                case 42:
                    statusMessage = Rx_StatusMessageDescription.RC_FAIL_ALARMLED_FUNCTION_NOT_DEFINED_EVENT;
                    break;
                case 36:
                    statusMessage = Rx_StatusMessageDescription.RC_FAIL_ALARM_LED2_FUNCTION_NOT_DEFINED_EVENT;
                    break;
                case 30:
                    statusMessage = Rx_StatusMessageDescription.RC_FAIL_ALARM_OUTPUT_FUNCTION_NOT_DEFINED_IO;
                    break;
                case 31:
                    statusMessage = Rx_StatusMessageDescription.RC_FAIL_ALARM_LED_FUNCTION_NOT_DEFINED_IO;
                    break;
                case 32:
                    statusMessage = Rx_StatusMessageDescription.RC_FAIL_ALARM_LED1_FUNCTION_NOT_DEFINED_IO;
                    break;
                case 41:
                    statusMessage = Rx_StatusMessageDescription.RC_FAIL_ALARMLED_FUNCTION_NOT_DEFINED_IO;
                    break;
                case 33:
                    statusMessage = Rx_StatusMessageDescription.RC_FAIL_ALARM_LED2_FUNCTION_NOT_DEFINED_IO;
                    break;
                // 28, the event-required message, is listed after the alarm block even though it
                // is numbered below it.
                case 28: statusMessage = Rx_StatusMessageDescription.RC_FAIL_EVENT_REQUIRED;
                    break;
                case 37: statusMessage = Rx_StatusMessageDescription.RC_FAIL_VERSIONMISMATCH_WHILE_RECONNECTING;
                    break;
                case 38: statusMessage = Rx_StatusMessageDescription.RC_FAIL_DIFFERENT_CLASS_WHILE_RECONNECTING;
                    break;
                case 39: statusMessage = Rx_StatusMessageDescription.RC_FAIL_DIFFERENT_FAMILY_WHILE_RECONNECTING;
                    break;
                case 40: statusMessage = Rx_StatusMessageDescription.RC_FAIL_LOAD_SURVEY_ONLY_STATUS_FLAG_CHECKED;
                    break;
                case 43: statusMessage = Rx_StatusMessageDescription.RC_FAIL_INVALID_TARIFF_FILE;
                    break;
                case 44: statusMessage = Rx_StatusMessageDescription.RC_FAIL_LOAD_CONFIGURATION;
                    break;
                // The IEC61850 codes 46 to 51 appear in the order 47, 46, 50, 48, 49, 51. Only the
                // label number decides which text is returned.
                case 47: statusMessage = Rx_StatusMessageDescription.RC_FAIL_IEC61850_INVALID_IP;
                    break;
                case 46: statusMessage = Rx_StatusMessageDescription.RC_FAIL_IEC61850_INVALID_UTCOFFSET;
                    break;
                case 50: statusMessage = Rx_StatusMessageDescription.RC_FAIL_IEC61850_INVALID_TIMESYNC;
                    break;
                case 48: statusMessage = Rx_StatusMessageDescription.RC_FAIL_IEC61850_FILEREQUIRED_FOR_UPGRADE;
                    break;
                case 49: statusMessage = Rx_StatusMessageDescription.RC_FAIL_IEC61850;
                    break;
                case 51: statusMessage = Rx_StatusMessageDescription.RC_FAIL_IEC61850_SETCONFIGURATION;
                    break;
                // Stacked labels share one body: 55 and 80 both give the IP-mandate text. C#
                // allows this only because the first label has no statements of its own, so both
                // codes must keep pointing at the same message.
                case 55:
                case 80: statusMessage = Rx_StatusMessageDescription.RC_FAIL_IEC61850_IP_MANDATE;
                    break;
                // 54 and 81 share the invalid-file text, and below them 52 and 82 share the
                // unzip-error text, following the same stacking rule.
                case 54:
                case 81: statusMessage = Rx_StatusMessageDescription.RC_FAIL_IEC61850_INVALIDFILE;
                    break;
                case 52:
                case 82: statusMessage = Rx_StatusMessageDescription.RC_FAIL_IEC61850_UNZIPFILEERROR;
                    break;
                // 53 and 56 both produce the upload-file error text.
                case 53:
                case 56: statusMessage = Rx_StatusMessageDescription.RC_FAIL_IEC61850_UPLOADFILEERROR;
                    break;
                // 120 sits among the fifties but is matched by value alone.
                case 120: statusMessage = Rx_StatusMessageDescription.FAIL_IEC61850_DISABLEINMETER;
                    break;
                case 58: statusMessage = Rx_StatusMessageDescription.RC_FAIL_IEC61850_CONNECTION_ERROR;
                    break;
                // 72 is built here rather than read from Rx_StatusMessageDescription, so its
                // wording changes in this file. The two sentences are joined with
                // Environment.NewLine, so the message shows on two lines.
                case 72: statusMessage = "Error in uploading file." + Environment.NewLine +
                    "Unable to connect to device. Please check proper connections and try again.";
                    break;
                case 59: statusMessage = Rx_StatusMessageDescription.RC_FAIL_CID_IEDNAME_MANDATE;
                    break;
                case 60: statusMessage = Rx_StatusMessageDescription.RC_FAIL_CID_CONFIGREV_MANDATE;
                    break;
                case 57: statusMessage = Rx_StatusMessageDescription.RC_FAIL_IEC61850_INVALID_SCLFILE;
                    break;
                case 61: statusMessage = Rx_StatusMessageDescription.RC_FAIL_CID_SAVEFILEERROR;
                    break;
                case 62: statusMessage = Rx_StatusMessageDescription.RC_FAIL_CID_FILEMANDATORY;
                    break;
                case 63: statusMessage = Rx_StatusMessageDescription.RC_FAIL_CID_DATASETNAME;
                    break;
                case 64: statusMessage = Rx_StatusMessageDescription.RC_FAIL_CID_REPORTNAME;
                    break;
                case 65: statusMessage = Rx_StatusMessageDescription.RC_FAIL_CID_REPORTID;
                    break;
                case 66: statusMessage = Rx_StatusMessageDescription.RC_FAIL_CID_REPORTINTGPRD;
                    break;
                case 67: statusMessage = Rx_StatusMessageDescription.RC_FAIL_CID_REPORTCONFREV;
                    break;
                case 78: statusMessage = Rx_StatusMessageDescription.RC_FAIL_POWERQUALITYEVENT_SETCONFIGURATION;
                    break;
                case 77: statusMessage = Rx_StatusMessageDescription.RC_FAIL_EN50160_SETCONFIGURATION;
                    break;
                // 83 and 85 share the firmware-upgrade upload error text.
                case 83:
                case 85: statusMessage = Rx_StatusMessageDescription.RC_FAIL_FirmwareUpgrade_UPLOADFILEERROR;
                    break;
                case 84: statusMessage = Rx_StatusMessageDescription.RC_FAIL_FirmwareUpgrade_CONNECTION_ERROR;
                    break;
                // The firmware version checks are 87, 88 and 94 to 97. Code 89, the Ethernet
                // subnet mask, is interleaved among them.
                case 87: statusMessage = Rx_StatusMessageDescription.RC_FAIL_FirmwareUpgrade_LOWERVERSION;
                    break;
                case 88: statusMessage = Rx_StatusMessageDescription.RC_FAIL_FirmwareUpgrade_EQUALVERSION;
                    break;
                case 94: statusMessage = Rx_StatusMessageDescription.RC_FAIL_FirmwareUpgrade_MajorHigher;
                    break;
                case 95: statusMessage = Rx_StatusMessageDescription.RC_FAIL_FirmwareUpgrade_MinorHigher;
                    break;
                case 96: statusMessage = Rx_StatusMessageDescription.RC_FAIL_FirmwareUpgrade_RevisionLower;
                    break;
                case 97: statusMessage = Rx_StatusMessageDescription.RC_FAIL_FirmwareUpgrade_BuildLower;
                    break;
                case 89: statusMessage = Rx_StatusMessageDescription.RC_FAIL_ETHERNET_INVALID_SUBNETMASK;
                    break;
                // 99 reports that the firmware version must be retrieved before an upload.
                case 99: statusMessage = Rx_StatusMessageDescription.RC_FAIL_FirmwareUpgrade_ReteriveFWVersion_BeforeUpload;
                    break;
                case 90: statusMessage = Rx_StatusMessageDescription.RC_FAIL_FTP_DIAGNOSTIC_CONNECTION_ERROR;
                    break;
                case 91: statusMessage = Rx_StatusMessageDescription.RC_FAIL_FTP_DIAGNOSTIC_FILEUNAVAILABLE;
                    break;
                case 92: statusMessage = Rx_StatusMessageDescription.RC_FAIL_ACTION;
                    break;
                case 93: statusMessage = Rx_StatusMessageDescription.RC_FAIL_METER_TEMPORARY_FAILURE;
                    break;
                // Codes 68 to 70 and 73 to 75 put a "PreCheck failed." line above the detail.
                // Environment.NewLine is a property, not a constant, so these strings are
                // concatenated at run time on each call.
                case 68: statusMessage = "PreCheck failed." + Environment.NewLine +
                    "Invalid energy register rollover value. Please change energy register parameters value.";
                    break;
                case 69:
                    statusMessage = "PreCheck failed." + Environment.NewLine +
                    "Configure the prefix for unit and number of decimals for energy registers ensuring that the capacity of energy registers should be a minimum of 20 years.";
                    break;
                case 70:
                    // 70 spans three lines, using two Environment.NewLine joins.
                    statusMessage = "PreCheck failed." + Environment.NewLine +
                   "Invalid pulse weight value. This is due to measuring parameters are changed after selecting energy pulse parameters." + Environment.NewLine +
                   "It is recommended to configure measuring section first and then select energy pulse parameters.";
                    break;
                case 71:
                    // Unlike 68 to 70, code 71 has no "PreCheck failed." header and stays on one
                    // line.
                    statusMessage = "Selected pulse weight is not valid for pulse length above 100 milliseconds";
                    break;
                case 73: statusMessage = "PreCheck failed." + Environment.NewLine +
                    "Atleast two feeder detail must be define.";
                    break;
                case 74: statusMessage = "PreCheck failed." + Environment.NewLine +
                   "One Summator can support maximum 7 feeder details.";
                    break;
                case 75: statusMessage = "PreCheck failed." + Environment.NewLine +
                   "Entered values are out of range for this feeder.";
                    break;
                case 76:
                    // 76 is a single inline sentence with no header line.
                    statusMessage = "Summation application type is not compatible. Please remove meter and proceed again.";
                    break;
                // 100 is the IEEE519 configuration failure. The next code, 101, has no case and
                // returns the empty string.
                case 100: statusMessage = Rx_StatusMessageDescription.RC_FAIL_IEEE519_SETCONFIGURATION;
                    break;
                // The recustomize failures are 102 to 109, 111 to 113, 116, 117 and 119. Codes
                // 110, 114 and 115 belong to meter unlock, and 118 is the retry message.
                case 102: statusMessage = Rx_StatusMessageDescription.RC_FAIL_FW_RECUSTOMIZE_FW_ImageNotFind;
                    break;
                case 103: statusMessage = Rx_StatusMessageDescription.RC_FAIL_FW_RECUSTOMIZE_TariffNotFind;
                    break;
                case 104: statusMessage = Rx_StatusMessageDescription.RC_FAIL_FW_RECUSTOMIZE_UnZipError;
                    break;
                case 111: statusMessage = Rx_StatusMessageDescription.RC_FAIL_FW_RECUSTOMIZE_IOTError;
                    break;
                case 112: statusMessage = Rx_StatusMessageDescription.RC_FAIL_FW_RECUSTOMIZE_OSVERError;
                    break;
                case 113: statusMessage = Rx_StatusMessageDescription.RC_FAIL_FW_RECUSTOMIZE_PACT_Connection_Error;
                    break;
                case 105: statusMessage = Rx_StatusMessageDescription.RC_FAIL_FW_RECUSTOMIZE_Pass_reterival;
                    break;
                case 106: statusMessage = Rx_StatusMessageDescription.RC_FAIL_FW_RECUSTOMIZE_Unlock_Fail;
                    break;
                case 107: statusMessage = Rx_StatusMessageDescription.RC_FAIL_FW_RECUSTOMIZE_TariffDownload_Unable;
                    break;
                case 108: statusMessage = Rx_StatusMessageDescription.RC_FAIL_FW_RECUSTOMIZE_TimeSet_Unable;
                    break;
                case 109: statusMessage = Rx_StatusMessageDescription.RC_FAIL_FW_RECUSTOMIZE_Lock_Unable;
                    break;
                case 115: statusMessage = Rx_StatusMessageDescription.RC_FAIL_MeterUnlock_LINENO_MANDATE;
                    break;
                case 114: statusMessage = Rx_StatusMessageDescription.RC_FAIL_MeterUnlock_SO_MANDATE;
                    break;
                case 110: statusMessage = Rx_StatusMessageDescription.RC_FAIL_UnlockMeter_Pass_reterival;
                    break;
                case 116: statusMessage = Rx_StatusMessageDescription.RC_FAIL_FW_RECUSTOMIZE_FWVersionMatching;
                    break;
                case 117: statusMessage = Rx_StatusMessageDescription.RC_FAIL_FW_RECUSTOMIZE_RecustFail;
                    break;
                case 118: statusMessage = Rx_StatusMessageDescription.RC_FAIL_Recust_Retry_Msg;
                    break;
                case 119: statusMessage = Rx_StatusMessageDescription.RC_FAIL_FW_RECUSTOMIZE_Reboot;
                    break;
                // 121 is the highest code with a case. Anything above it, including the enum
                // values 1001 to 1003, returns the empty string.
                case 121: statusMessage = "Meter Variant is not compatible";
                    break;
            }

            // Returns either the text chosen by a case or the initial value.
            return statusMessage;
        }
    }
}
